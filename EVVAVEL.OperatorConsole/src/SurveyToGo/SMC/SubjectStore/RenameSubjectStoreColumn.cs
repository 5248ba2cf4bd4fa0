/*
 * Dialog that renames one column of a subject store. The constructor loads the store's header
 * items and lists their code names in the same order, so the selected index also indexes mItems.
 * OK checks the new name and sets the chosen item's oldName to its code name and both of its names
 * to the new one. It then sends the whole item list as XML to RenameSubjectStoreColumns.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;
using SurveyToGo.SubjectStore.SubjStoreInterface;

namespace SurveyToGo.SMC.SubjectStore
{
	/// <summary>
	/// Renames one column of a subject store: the column keeps its data (its old code name goes to
	/// the server as oldName).
	/// </summary>
	public class RenameSubjectStoreColumn : Form
	{
		private APIProvider mAPI;
		private int mStoreID;
		/// <summary>
		/// Header items loaded once in the constructor; their order matches the entries of
		/// ddlColumns.
		/// </summary>
		private HeaderItem[] mItems;
		private ComboBox ddlColumns = new ComboBox { Width = 260, DropDownStyle = ComboBoxStyle.DropDownList };
		private TextBox txtName = new TextBox { Width = 260 };

		public RenameSubjectStoreColumn(APIProvider inAPI, int inStoreID)
		{
			mAPI = inAPI;
			mStoreID = inStoreID;
			Text = "Rename Column";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(290, 160);
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
			Button btnOK = new Button { Text = "OK" };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			btnOK.Click += new EventHandler(btnOK_Click);
			panel.Controls.AddRange(new Control[] { new Label { Text = "Column:", AutoSize = true }, ddlColumns,
				new Label { Text = "New name:", AutoSize = true }, txtName, btnOK, btnCancel });
			Controls.Add(panel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			// A null result is treated as no columns, which leaves the list empty, and OK then
			// asks for a column.
			mItems = EVVAVEL.OperatorConsole.GenUtils.GetLocationHeaderItems(inAPI, inStoreID) ?? new HeaderItem[0];
			foreach (HeaderItem item in mItems)
			{
				ddlColumns.Items.Add(item.codeName);
			}
			if (ddlColumns.Items.Count > 0)
			{
				ddlColumns.SelectedIndex = 0;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string name = txtName.Text.Trim();
			// SelectedIndex is -1 when the column list is empty.
			if (ddlColumns.SelectedIndex < 0 || name.Length == 0)
			{
				MessageBox.Show(this, "Please choose a column and enter its new name", Text);
				return;
			}
			foreach (HeaderItem item in mItems)
			{
				if (item.Equals(name))
				{
					MessageBox.Show(this, "The store already has a column named " + name, Text);
					return;
				}
			}
			// Changes the item inside mItems, so the XML sent carries the change. Renaming code
			// name City to Town sends that item with oldName City and name and codeName Town, with
			// the other items as loaded.
			HeaderItem renamed = mItems[ddlColumns.SelectedIndex];
			renamed.oldName = renamed.codeName;
			renamed.codeName = name;
			renamed.name = name;
			if (mAPI.STGSubjStoreService.RenameSubjectStoreColumns(mStoreID, HeaderItem.ToXML(mItems)))
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				// When the service refuses, its error message is shown and the dialog stays open.
				MessageBox.Show(this, "Could not rename the column.\n" + mAPI.STGSubjStoreService.AuthInfoHeaderValue.ErrorMessage, "SurveyToGo Management Console Error");
			}
		}
	}
}
