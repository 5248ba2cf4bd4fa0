using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// A colour drop-down button for forms: it shows the picked colour (and its name when
	/// ShowColorName is set) and opens the colour dialog when clicked.
	/// </summary>
	public class ColorPicker : ColorCombo
	{
		public Color Color
		{
			get { return PickedColor; }
			set { PickedColor = value; }
		}

		public bool ShowColorName
		{
			get { return ShowText; }
			set { ShowText = value; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = PickedColor;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					PickedColor = dialog.Color;
				}
			}
		}
	}
}
