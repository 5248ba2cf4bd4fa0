/*
 * Base row type for folder and survey rows, which must support cut marking, with a column
 * comparison that places folders before surveys.
 */
using System;

namespace SurveyToGo.Storing.GUI
{
	public abstract class StoringItem : System.Windows.Forms.ListViewItem
	{
		public abstract void Cut();
		public abstract void CancelCut();

		public int Compare(StoringItem inToCompre, int inColIdx)
		{
			int xRetVal = 0;

			// A survey against a folder returns 1 and a folder against a survey returns -1; rows
			// of the same kind compare the column's text, and a column index past this row's
			// subitems gives 0.
			if ((this is SurveyItem)&&(inToCompre is FolderItem))
			{
				xRetVal = 1;
			}
			else if ((this is FolderItem)&&(inToCompre is SurveyItem))
			{
				xRetVal = -1;
			}
			else if (inColIdx < SubItems.Count)
				xRetVal = String.Compare(SubItems[inColIdx].Text, inToCompre.SubItems[inColIdx].Text);
		
			return xRetVal;
		}
	}
}
