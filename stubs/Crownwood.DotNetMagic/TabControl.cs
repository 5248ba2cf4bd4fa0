// Stand-in for Crownwood DotNetMagic's TabControl, written from its caller (009 ChapterEditControl):
// WinForms' own tab control, with the library's settings mapped onto it where WinForms has the same
// thing (tabs on top or bottom, tool tips) and kept as they are otherwise.
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
	public class TabControl : System.Windows.Forms.TabControl
	{
		private VisualStyle mStyle = VisualStyle.Office2003;
		private bool mOfficeDockSides;
		private bool mShowDropSelect;

		public VisualStyle Style
		{
			get { return mStyle; }
			set { mStyle = value; }
		}

		/// <summary>
		/// True shows the tabs above the pages, false below them.
		/// </summary>
		public bool PositionTop
		{
			get { return Alignment != TabAlignment.Bottom; }
			set { Alignment = value ? TabAlignment.Top : TabAlignment.Bottom; }
		}

		/// <summary>
		/// Shows the pages' tool tips on their tabs.
		/// </summary>
		public bool TextTips
		{
			get { return ShowToolTips; }
			set { ShowToolTips = value; }
		}

		public bool OfficeDockSides
		{
			get { return mOfficeDockSides; }
			set { mOfficeDockSides = value; }
		}

		public bool ShowDropSelect
		{
			get { return mShowDropSelect; }
			set { mShowDropSelect = value; }
		}
	}
}
