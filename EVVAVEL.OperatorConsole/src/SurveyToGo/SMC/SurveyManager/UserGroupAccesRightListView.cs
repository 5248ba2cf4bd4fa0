/*
 * Shows a survey's access list as one row per user or group, with a second column that spells out
 * the granted rights. Init(ISurvey) stores the survey, which RefreshList and DeleteSelected need,
 * so it must be called before either. RefreshList rebuilds every row from the survey's current
 * access list. Deleting rows removes rights by setting each selected entry's access to NONE and
 * then reloading.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVVAVEL.OperatorConsole;


using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Surveys;

using SurveyToGo.ClientAPI;

using SurveyToGo.SMC.UI;

namespace SurveyToGo.SMC.SurveyManager
{
	public class UserGroupAccesRightListView : ListViewSpecial
	{
		#region AccessUserGroupListViewItem 

		/// <summary>
		/// One row for a user or a group, holding its access flags so the rights column can be
		/// redrawn when they change.
		/// </summary>
		private class AccessUserGroupListViewItem : UserGroupListViewItem
		{
			private eSTGAccessType mAccess;

			public AccessUserGroupListViewItem(IUser inUser, eSTGAccessType inAccess) : base(inUser, eInstanceStatus.Active)
			{
				Init(inAccess);
			}

			public AccessUserGroupListViewItem(IGroup inGroup, eSTGAccessType inAccess) : base(inGroup, eInstanceStatus.Unknown)
			{
				Init(inAccess);
			}

			private void Init(eSTGAccessType inAccess)
			{
				mAccess = inAccess;
				SubItems.Add(GetAccessString(mAccess));
			}

			public void Refresh()
			{
				// Assumes the rights text added by Init sits at sub-item index 1.
				SubItems[1].Text = GetAccessString(mAccess);
			}

			private string GetAccessString(eSTGAccessType inAccess)
			{
				List<string> aString = new List<string>();
				if ((inAccess & eSTGAccessType.READ) != 0) aString.Add("Read");
				if ((inAccess & eSTGAccessType.WRITE) != 0) aString.Add("Write");
				if ((inAccess & eSTGAccessType.EXECUTE) != 0) aString.Add("Execute");
				if ((inAccess & eSTGAccessType.RESULTS_READ) != 0) aString.Add("Retrieve Results");
				if ((inAccess & eSTGAccessType.RESULTS_DELETE) != 0) aString.Add("Delete Results");
				if ((inAccess & eSTGAccessType.RESULTS_AGGR_READ) != 0) aString.Add("Retrieve Aggregated Results");
				if (aString.Count == 0) aString.Add("None");
				// Flags are listed in a fixed order, so READ with WRITE gives "Read | Write", and
				// no matching flag gives "None".
				return String.Join(" | ", aString.ToArray());
			}

			public eSTGAccessType AccessType
			{
				get
				{
					return mAccess;
				}

				set
				{
					mAccess = value;
					// Redraws the rights column so the row never shows stale access.
					Refresh();
				}
			}
		}
		#endregion

		#region Public Methods

		private ISurvey mSurvey;

		public UserGroupAccesRightListView() : base () { }

		public void Init(ISurvey inSurvey)
		{
			mSurvey = inSurvey;
			Init();
		}

		#endregion

		#region Overridden Public Members

		public override bool HasNew { get { return false; } }

		public override bool HasProperties { get { return false; } }

		public override string DeleteText { get { return "Are you sure you wanted to permanently remove the selected rights?"; } }

		public override bool HasDelete { get { return true; } }

		public override void RefreshList()
		{
			base.RefreshList();

			IAccessList lst = mSurvey.GetAccessList();
			// Existing rows are dropped and rebuilt, so every row matches the survey's current
			// access list.
			Items.Clear();

			eSTGAccessType oAccess;
			foreach (IAccessEntry oEntry in lst)
			{
				oAccess = oEntry.AccessType;
				
				if (oEntry.IsUser)
				{
					Items.Add(new AccessUserGroupListViewItem(oEntry.User, oAccess));
				}
				else
				{
					Items.Add(new AccessUserGroupListViewItem(oEntry.Group, oAccess));
				}
			}
		}

		public override void DeleteSelected()
		{
			base.DeleteSelected();
			// The cast holds because RefreshList adds only this row type.
			foreach (AccessUserGroupListViewItem oViewItem in this.SelectedItems)
			{
				if (oViewItem.IsUser)
				{
					// A NONE access entry stands for removing the right.
					mSurvey.AddEntry(oViewItem.User, eSTGAccessType.NONE);
				}
				else
				{
					mSurvey.AddEntry(oViewItem.Group, eSTGAccessType.NONE);
				}
			}
			// Reloads so the rows match the survey's updated access list.
			RefreshList();
		}

		public override void ShowProperties()
		{
			base.ShowProperties();
		}
            #endregion
    }
}
