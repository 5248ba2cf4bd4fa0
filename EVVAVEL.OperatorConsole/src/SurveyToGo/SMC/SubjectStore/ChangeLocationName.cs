/*
 * Dialog that asks for a store's new name, prefilled with the current one. It closes with OK only
 * when the trimmed name is not empty, and the caller then reads StoreName.
 */
using System;
using System.Windows.Forms;

namespace SurveyToGo.SMC.SubjectStore
{
	/// <summary>
	/// Asks for a store's new name; OK only with a name that is not empty.
	/// </summary>
	public class ChangeLocationName : Form
	{
		private TextBox txtName = new TextBox { Width = 260 };

		public ChangeLocationName(string inStoreName)
		{
			Text = "Rename Store";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(290, 110);
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
			Button btnOK = new Button { Text = "OK" };
			// Cancel closes through its DialogResult; OK closes only when its handler sets one.
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			btnOK.Click += new EventHandler(btnOK_Click);
			txtName.Text = inStoreName;
			panel.Controls.AddRange(new Control[] { new Label { Text = "New name:", AutoSize = true }, txtName, btnOK, btnCancel });
			Controls.Add(panel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		/// <summary>
		/// Trimmed on every read, so "  Sales " reads as "Sales" and a name of only spaces reads as
		/// empty.
		/// </summary>
		public string StoreName
		{
			get { return txtName.Text.Trim(); }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Checks the same trimmed value the caller reads, so an accepted name is never empty.
			if (StoreName.Length == 0)
			{
				MessageBox.Show(this, "Please enter a name", "Rename Store");
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
