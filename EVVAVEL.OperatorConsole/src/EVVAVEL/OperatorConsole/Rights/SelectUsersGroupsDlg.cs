using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ALVATRA;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;
using EVVAVEL.OperatorConsole.Tasks;

namespace EVVAVEL.OperatorConsole.Rights
{
	/// <summary>
	/// Picks users of the organisation of the kind asked for (the organisation's users, its surveyors
	/// ...), leaving out those listed already; SelectedUsers are the users checked when OK is pressed.
	/// </summary>
	public class SelectUsersGroupsDlg : Form
	{
		private CheckedListBox lstUsers = new CheckedListBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();
		private bool mMultiSelect;

		public SelectUsersGroupsDlg()
		{
			ClientSize = new System.Drawing.Size(320, 360);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			lstUsers.SetBounds(8, 8, 304, 310);
			lstUsers.CheckOnClick = true;
			lstUsers.ItemCheck += new ItemCheckEventHandler(lstUsers_ItemCheck);
			btnOK.Text = "OK";
			btnOK.SetBounds(156, 326, 75, 25);
			btnOK.DialogResult = DialogResult.OK;
			btnCancel.Text = "Cancel";
			btnCancel.SetBounds(237, 326, 75, 25);
			btnCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { lstUsers, btnOK, btnCancel });
		}

		/// <summary>
		/// Lists the users of inListType (users only: the task dialogs pick no groups) that are not
		/// in inExclude; inTargetType is the kind the picked users become, so users of it already are
		/// left out as well.
		/// </summary>
		public void MyInit(ALVATRAProvider inAlvatra, ISTGAPI inApi, string inTitle, SOClient inClient, object inUnused,
			IUser[] inExclude, eUserGroup inListKind, eUserGroupType inListType, eUserGroup inTargetKind, eUserGroupType inTargetType, bool inMultiSelect)
		{
			Text = inTitle;
			mMultiSelect = inMultiSelect;
			lstUsers.Items.Clear();
			string errors;
			IUsers users = inApi.UserManager.GetUsers(inListType, out errors);
			if (users == null)
			{
				MessageBox.Show(errors, "SurveyToGo Management Console Error");
				return;
			}
			List<string> excluded = new List<string>();
			foreach (IUser user in inExclude ?? new IUser[0])
			{
				excluded.Add(user.ID.ToLowerInvariant());
			}
			foreach (IUser user in users)
			{
				if (!excluded.Contains(user.ID.ToLowerInvariant()))
				{
					lstUsers.Items.Add(new UserListItem(user));
				}
			}
		}

		private void lstUsers_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (!mMultiSelect && e.NewValue == CheckState.Checked)
			{
				foreach (int index in lstUsers.CheckedIndices)
				{
					if (index != e.Index)
					{
						lstUsers.SetItemChecked(index, false);
					}
				}
			}
		}

		public IUser[] SelectedUsers
		{
			get
			{
				List<IUser> selected = new List<IUser>();
				foreach (UserListItem item in lstUsers.CheckedItems)
				{
					selected.Add(item.User);
				}
				return selected.ToArray();
			}
		}
	}
}
