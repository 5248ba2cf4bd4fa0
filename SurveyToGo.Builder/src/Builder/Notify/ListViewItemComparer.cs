/*
 * Orders ListView rows by the text of one column, and setting the same column index twice in a row
 * flips between ascending and descending order.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace SurveyToGo.Builder.Notify
{
	public class ListViewItemComparer : IComparer
	{
		protected int mColIdx = 0 ;
		protected bool mAscending = true ;

		public int Compare(object x, object y) 
		{
			if (mAscending)
				return String.Compare(((ListViewItem)x).SubItems[mColIdx].Text, ((ListViewItem)y).SubItems[mColIdx].Text);
            else
                return String.Compare(((ListViewItem)y).SubItems[mColIdx].Text, ((ListViewItem)x).SubItems[mColIdx].Text);
		}

		public int ColIdx
		{
			get {return mColIdx ;}
			set 
			{
				// Only a repeat of the current index flips the order; moving to a new column keeps
				// whatever direction was last used.
				if (mColIdx == value)
					mAscending = !mAscending ;

				mColIdx = value;
			}
		}
	}
}
