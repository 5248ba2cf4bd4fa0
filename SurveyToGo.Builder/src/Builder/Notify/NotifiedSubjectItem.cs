/*
 * Builds one list row for a subject: the store name becomes the row text, and the second cell
 * holds the subject's e-mail column value, or otherwise its tag column value or an empty string.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.Builder.Notify
{
	public class NotifiedSubjectItem : ListViewItem
	{
		private DataRow mSubjectRow = null ;
		private STGSubStore mSubStoreInfo = null ;
		
		public NotifiedSubjectItem(DataRow inSubjRow, STGSubStore inSubStore) : base()
		{
			mSubjectRow = inSubjRow ;
			mSubStoreInfo = inSubStore ;
			BuildItem() ;
		}
	
		public void BuildItem()
		{
			SubItems.Clear() ;
			Text = mSubStoreInfo.Name;

			if (mSubStoreInfo.EmailColName != String.Empty)
			{
				try
				{
					SubItems.Add(mSubjectRow[mSubStoreInfo.EmailColName].ToString()) ;
				}
				catch(Exception ex)
				{
					ex.ToString();
				}
			}

			// Fewer than two cells means no e-mail cell was added, either because the column name
			// was empty or because the lookup threw.
			if (SubItems.Count < 2)
			{
				if (mSubStoreInfo.TagColName != null)
				{
					try
					{
						SubItems.Add(mSubjectRow[mSubStoreInfo.TagColName].ToString()) ;
					}
					catch(Exception ex)
					{
						ex.ToString();
					}
				}
				else
				{
					SubItems.Add(String.Empty) ;
				}
			}

			this.ImageIndex=0;
		}
	}
}
