/*
 * Dialog that adds one column to a subject store by sending the whole header again. OK reads the
 * store's current header items and checks the new name against each of them. It then appends an
 * item whose name and code name are both the typed name, with the chosen type, and sends the full
 * list as XML to AlterSubjectStore.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;
using SurveyToGo.SubjectStore.SubjStoreInterface;

namespace SurveyToGo.SMC.SubjectStore
{
	/// <summary>
	/// Adds a column (name and type) to a subject store; the rows keep their data and get the new
	/// column empty.
	/// </summary>
	public class AddSubjectStoreColumn : Form
	{
		private APIProvider mAPI;
		private int mStoreID;
		private TextBox txtName = new TextBox { Width = 260 };
		/// <summary>
		/// A drop-down list only, so the type is always one of the listed FieldType values.
		/// </summary>
		private ComboBox ddlType = new ComboBox { Width = 260, DropDownStyle = ComboBoxStyle.DropDownList };

		public AddSubjectStoreColumn(APIProvider inAPI, int inStoreID)
		{
			mAPI = inAPI;
			mStoreID = inStoreID;
			Text = "Add Column";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(290, 160);
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
			Button btnOK = new Button { Text = "OK" };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			btnOK.Click += new EventHandler(btnOK_Click);
			ddlType.Items.AddRange(FieldType.All);
			// Preselects the first type, so SelectedItem is set before the operator chooses.
			ddlType.SelectedIndex = 0;
			panel.Controls.AddRange(new Control[] { new Label { Text = "Column name:", AutoSize = true }, txtName,
				new Label { Text = "Type:", AutoSize = true }, ddlType, btnOK, btnCancel });
			Controls.Add(panel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string name = txtName.Text.Trim();
			if (name.Length == 0)
			{
				MessageBox.Show(this, "Please enter the column name", Text);
				return;
			}
			// A null result is treated as a store with no columns, so the new column becomes the
			// only one.
			HeaderItem[] items = EVVAVEL.OperatorConsole.GenUtils.GetLocationHeaderItems(mAPI, mStoreID) ?? new HeaderItem[0];
			foreach (HeaderItem item in items)
			{
				// Stops at the first existing item that Equals reports equal to the typed name.
				if (item.Equals(name))
				{
					MessageBox.Show(this, "The store already has a column named " + name, Text);
					return;
				}
			}
			HeaderItem added = new HeaderItem();
			added.name = name;
			added.codeName = name;
			added.type = (FieldType)ddlType.SelectedItem;
			// Copies the existing items and puts the new one last: three columns become four, with
			// the new one at index 3.
			HeaderItem[] all = new HeaderItem[items.Length + 1];
			items.CopyTo(all, 0);
			all[items.Length] = added;
			if (mAPI.STGSubjStoreService.AlterSubjectStore(mStoreID, HeaderItem.ToXML(all)))
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				// When the service refuses, its error message is shown and the dialog stays open.
				MessageBox.Show(this, "Could not add the column.\n" + mAPI.STGSubjStoreService.AuthInfoHeaderValue.ErrorMessage, "SurveyToGo Management Console Error");
			}
		}
	}
}
