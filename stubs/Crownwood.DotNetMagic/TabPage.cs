// Stand-in for Crownwood DotNetMagic's TabPage, written from its caller (009 ChapterEditControl):
// WinForms' own tab page; Title is its tab text, ToolTip its tab's tool tip, Selected selects it in
// its tab control. The selected/inactive colours are kept: WinForms draws the tabs itself.
using System.Drawing;

namespace Crownwood.DotNetMagic.Controls
{
	public class TabPage : System.Windows.Forms.TabPage
	{
		private Color mInactiveBackColor;
		private Color mInactiveTextBackColor;
		private Color mInactiveTextColor;
		private Color mSelectBackColor;
		private Color mSelectTextBackColor;
		private Color mSelectTextColor;
		private bool mTakeColorFromParent;

		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		public string ToolTip
		{
			get { return ToolTipText; }
			set { ToolTipText = value; }
		}

		/// <summary>
		/// Setting true selects the page in the tab control that holds it.
		/// </summary>
		public bool Selected
		{
			get
			{
				System.Windows.Forms.TabControl parent = Parent as System.Windows.Forms.TabControl;
				return parent != null && parent.SelectedTab == this;
			}
			set
			{
				System.Windows.Forms.TabControl parent = Parent as System.Windows.Forms.TabControl;
				if (value && parent != null)
					parent.SelectedTab = this;
			}
		}

		public bool TakeColorFromParent
		{
			get { return mTakeColorFromParent; }
			set { mTakeColorFromParent = value; }
		}

		public Color InactiveBackColor
		{
			get { return mInactiveBackColor; }
			set { mInactiveBackColor = value; }
		}

		public Color InactiveTextBackColor
		{
			get { return mInactiveTextBackColor; }
			set { mInactiveTextBackColor = value; }
		}

		public Color InactiveTextColor
		{
			get { return mInactiveTextColor; }
			set { mInactiveTextColor = value; }
		}

		public Color SelectBackColor
		{
			get { return mSelectBackColor; }
			set { mSelectBackColor = value; }
		}

		public Color SelectTextBackColor
		{
			get { return mSelectTextBackColor; }
			set { mSelectTextBackColor = value; }
		}

		public Color SelectTextColor
		{
			get { return mSelectTextColor; }
			set { mSelectTextColor = value; }
		}
	}
}
