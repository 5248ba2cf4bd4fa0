using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.ControlLib;

namespace SurveyToGo.UserLogic.Creator.UI
{
	/// <summary>
	/// Dialog that edits a survey's list sources: one row per list, its name and the expression
	/// that gives its values. OK checks every expression against the user logic and keeps the
	/// dialog open while one of them has errors.
	/// </summary>
	public class ListSourceEditor : Form
	{
		private EditableListView lstSources;
		private UserLogicCreator mUserLogic;
		private ListSourceData[] mResult;

		private ListSourceEditor(UserLogicCreator inUserLogic, ListSourceData[] inData)
		{
			mUserLogic = inUserLogic;

			Text = "List Sources";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(520, 300);

			lstSources = new EditableListView();
			lstSources.Dock = DockStyle.Fill;
			lstSources.ListName = "List Sources:";
			lstSources.SetParts(
				new EditableListViewPartText("Name", "<Set name>", null, false),
				new EditableListViewPartText("Expression", "<Set expression>", null, false));
			if (inData != null)
			{
				foreach (ListSourceData data in inData)
				{
					// The row keeps its ListSourceData, so an edited list keeps its ID.
					EditableListViewItem item = lstSources.AddNew();
					item.Tag = data;
					item.SetValues(lstSources.Parts, new object[] { data.Name, data.Expression });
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

			Controls.Add(lstSources);
			Controls.Add(buttons);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		/// <summary>
		/// Shows the editor for inData; true with the edited lists in outData when the user accepts
		/// (rows without a name or expression are left out), false with inData otherwise.
		/// </summary>
		public static bool EditListSources(IWin32Window inOwner, UserLogicCreator inUserLogic, ListSourceData[] inData, out ListSourceData[] outData)
		{
			outData = inData;
			using (ListSourceEditor editor = new ListSourceEditor(inUserLogic, inData))
			{
				if (editor.ShowDialog(inOwner) != DialogResult.OK)
					return false;
				outData = editor.mResult;
				return true;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			List<EditableListViewItem> rows = new List<EditableListViewItem>();
			foreach (EditableListViewItem item in lstSources.ListView.Items)
			{
				if (item.Values[0] == null || item.Values[1] == null)
					continue;
				string[] errors = mUserLogic.CheckListSource(((string)item.Values[1]).Trim());
				if (errors != null && errors.Length > 0)
				{
					MessageBox.Show(this, string.Format("List source \"{0}\":\n{1}", item.Values[0], string.Join("\n", errors)), "SurveyToGo");
					return;
				}
				rows.Add(item);
			}

			List<ListSourceData> result = new List<ListSourceData>();
			foreach (EditableListViewItem item in rows)
			{
				string name = ((string)item.Values[0]).Trim();
				string expression = ((string)item.Values[1]).Trim();
				ListSourceData data = item.Tag as ListSourceData;
				if (data == null)
				{
					data = new ListSourceData(name, expression);
				}
				else
				{
					data.Name = name;
					data.Expression = expression;
				}
				result.Add(data);
			}
			mResult = result.ToArray();
			DialogResult = DialogResult.OK;
		}
	}
}
