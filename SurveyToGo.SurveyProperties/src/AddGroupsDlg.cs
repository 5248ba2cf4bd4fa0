/*
 * A modal dialog that lists groups and users which do not yet appear in the given AccessRights.
 * The lists are fetched from Security.Service when the form loads. Each row keeps its ID, name and
 * user-or-group kind in its Tag. Pressing OK adds each checked row to the AccessRights and closes
 * the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.Security;

namespace SurveyToGo.SurveyProperties
{
	/// <summary>
	/// Lists the organization's groups and users that are not on the survey's access list yet;
	/// OK adds the checked ones to it (with read access, uncommitted).
	/// </summary>
	public class AddGroupsDlg : Form
	{
		/// <summary>
		/// The access list being edited; candidates already in it are left out, and OK adds the
		/// checked ones to it.
		/// </summary>
		private AccessRights mAccessRights;
		private ListView listViewCandidates;

		public AddGroupsDlg(AccessRights inAccessRights)
		{
			mAccessRights = inAccessRights;

			Text = "Add Groups and Users";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(320, 320);

			listViewCandidates = new ListView();
			listViewCandidates.View = View.Details;
			listViewCandidates.CheckBoxes = true;
			listViewCandidates.FullRowSelect = true;
			listViewCandidates.Columns.Add("Name", 200);
			listViewCandidates.Columns.Add("Type", 80);
			listViewCandidates.Dock = DockStyle.Fill;

			Button buttonOK = new Button();
			buttonOK.Text = "OK";
			buttonOK.Click += new EventHandler(buttonOK_Click);
			Button buttonCancel = new Button();
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			buttons.Controls.Add(buttonCancel);
			// With a right-to-left flow, Cancel, added first, sits at the right edge and OK sits
			// to its left.
			buttons.Controls.Add(buttonOK);

			Controls.Add(listViewCandidates);
			Controls.Add(buttons);
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			// The fetch runs in Load, so on failure the catch can show its message box over this
			// form and cancel it.
			Load += new EventHandler(AddGroupsDlg_Load);
		}

		private void AddCandidate(string inID, string inName, bool inIsUser)
		{
			// A candidate is skipped when the list already holds that ID with the same kind.
			if (mAccessRights.Contains(inID, inIsUser))
				return;
			ListViewItem item = new ListViewItem(new string[] { inName, inIsUser ? "User" : "Group" });
			// The user flag is kept as its ToString text, and buttonOK_Click turns it back with
			// bool.Parse.
			item.Tag = new string[] { inID, inName, inIsUser.ToString() };
			listViewCandidates.Items.Add(item);
		}

		private void AddGroupsDlg_Load(object sender, EventArgs e)
		{
			try
			{
				Group[] groups = Security.Service.GetGroups(true);
				User[] users = Security.Service.GetUsers(true);
				// A null list from either call goes to ThrowServiceError; any exception in this
				// block reaches the catch, which shows the message and sets DialogResult to
				// Cancel, closing the modal dialog.
				if (groups == null || users == null)
					AccessRights.ThrowServiceError("Could not retrieve the groups and users");

				foreach (Group group in groups)
					AddCandidate(group.GroupID, group.GroupName, false);
				foreach (User user in users)
					AddCandidate(user.UserID, user.UserName, true);
			}
			catch (Exception exc)
			{
				MessageBox.Show(this, "Problems retrieving groups and users.\n" + exc.Message, "SurveyToGo");
				DialogResult = DialogResult.Cancel;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in listViewCandidates.CheckedItems)
			{
				string[] candidate = (string[])item.Tag;
				mAccessRights.Add(candidate[0], candidate[1], bool.Parse(candidate[2]));
			}
			// The OK button has no DialogResult of its own, so the adds above finish before this
			// assignment closes the dialog.
			DialogResult = DialogResult.OK;
		}
	}
}
