using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.ControlLib;

namespace SurveyToGo.UserLogic.Creator.UI
{
	/// <summary>
	/// Dialog that edits a survey's custom actions: one row per action, its name, the code it runs
	/// and the check that tells whether it is available. OK checks every action against the user
	/// logic and keeps the dialog open while one of them has errors.
	/// </summary>
	public class CustomActionsEditor : Form
	{
		private EditableListView lstActions;
		private UserLogicCreator mUserLogic;
		private CustomActionData[] mResult;

		private CustomActionsEditor(UserLogicCreator inUserLogic, CustomActionData[] inData)
		{
			mUserLogic = inUserLogic;

			Text = "Custom Actions";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(620, 300);

			lstActions = new EditableListView();
			lstActions.Dock = DockStyle.Fill;
			lstActions.ListName = "Custom Actions:";
			lstActions.SetParts(
				new EditableListViewPartText("Name", "<Set name>", null, false),
				new EditableListViewPartText("Action", "<Set action>", null, false),
				new EditableListViewPartText("Check", "<Set check>", string.Empty, false));
			if (inData != null)
			{
				foreach (CustomActionData data in inData)
				{
					// The row keeps its CustomActionData, so an edited action keeps its ID.
					EditableListViewItem item = lstActions.AddNew();
					item.Tag = data;
					item.SetValues(lstActions.Parts, new object[] { data.Name, data.Expression, data.Check });
				}
			}

			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			buttons.Controls.Add(btnCancel);
			buttons.Controls.Add(btnOK);

			Controls.Add(lstActions);
			Controls.Add(buttons);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		/// <summary>
		/// Shows the editor for inData; true with the edited actions in outData when the user
		/// accepts (rows without a name or action are left out), false with inData otherwise.
		/// </summary>
		public static bool EditCustomActions(IWin32Window inOwner, UserLogicCreator inUserLogic, CustomActionData[] inData, out CustomActionData[] outData)
		{
			outData = inData;
			using (CustomActionsEditor editor = new CustomActionsEditor(inUserLogic, inData))
			{
				if (editor.ShowDialog(inOwner) != DialogResult.OK)
					return false;
				outData = editor.mResult;
				return true;
			}
		}

		private static string GetCheck(EditableListViewItem inItem)
		{
			string check = (string)inItem.Values[2];
			return check == null ? string.Empty : check.Trim();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			List<EditableListViewItem> rows = new List<EditableListViewItem>();
			foreach (EditableListViewItem item in lstActions.ListView.Items)
			{
				if (item.Values[0] == null || item.Values[1] == null)
					continue;
				string[] errors = mUserLogic.CheckCustomAction(((string)item.Values[1]).Trim(), GetCheck(item));
				if (errors != null && errors.Length > 0)
				{
					MessageBox.Show(this, string.Format("Custom action \"{0}\":\n{1}", item.Values[0], string.Join("\n", errors)), "SurveyToGo");
					return;
				}
				rows.Add(item);
			}

			List<CustomActionData> result = new List<CustomActionData>();
			foreach (EditableListViewItem item in rows)
			{
				string name = ((string)item.Values[0]).Trim();
				string expression = ((string)item.Values[1]).Trim();
				CustomActionData data = item.Tag as CustomActionData;
				if (data == null)
				{
					data = new CustomActionData(name, expression, GetCheck(item));
				}
				else
				{
					data.Name = name;
					data.Expression = expression;
					data.Check = GetCheck(item);
				}
				result.Add(data);
			}
			mResult = result.ToArray();
			DialogResult = DialogResult.OK;
		}
	}
}
