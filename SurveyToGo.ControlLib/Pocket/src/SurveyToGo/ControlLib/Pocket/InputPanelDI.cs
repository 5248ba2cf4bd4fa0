using System;
using System.Drawing;

namespace SurveyToGo.ControlLib.Pocket
{
	/// <summary>
	/// The device's soft input panel (on-screen keyboard). A desktop has none: Visible only keeps
	/// the state asked for, and the panel takes no room on the screen.
	/// </summary>
	public class InputPanelDI
	{
		private static bool sVisible;

		public static bool Visible
		{
			get { return sVisible; }
			set { sVisible = value; }
		}

		/// <summary>
		/// The screen area covered by the panel: empty, as there is no soft keyboard on a desktop.
		/// </summary>
		public Rectangle Bounds
		{
			get { return Rectangle.Empty; }
		}
	}
}
