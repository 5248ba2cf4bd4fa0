using System;
using System.Windows.Forms;
using STG.CommonControls.UI;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// The main window's "New" button: its text follows the item that the selected tree node
	/// creates by default.
	/// </summary>
	public class NewItemManager
	{
		private static NewItemManager sInstance = new NewItemManager();

		private ToolStripItem mMainNewButton;
		private eNewMenuItems? mCurrentItem;

		public static NewItemManager Instance
		{
			get { return sInstance; }
		}

		public bool Initialized
		{
			get { return mMainNewButton != null; }
		}

		public eNewMenuItems? CurrentItem
		{
			get { return mCurrentItem; }
		}

		public void Init(ToolStripItem inMainNewButton)
		{
			mMainNewButton = inMainNewButton;
		}

		public void DoMainNewButtonChange(eNewMenuItems? inItem)
		{
			mCurrentItem = inItem;
			mMainNewButton.Enabled = inItem.HasValue;
			mMainNewButton.Text = inItem.HasValue ? "New " + inItem.Value.ToString() : "New";
		}
	}
}
