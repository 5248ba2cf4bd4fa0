/*
 * Prompts for a non-empty template name that differs, ignoring case, from every item in the given
 * combo box collection.
 */
using System;
using System.Windows.Forms;

namespace SurveyToGo.Builder.Notify
{
	/// <summary>Asks a new notification template's name, one not yet in the list.</summary>
	public class GetNotificationTemplateName : Form
	{
		/// <summary>
		/// The combo box's own item collection, read when OK is pressed; items are compared by
		/// their ToString.
		/// </summary>
		private ComboBox.ObjectCollection mExisting;
		private TextBox textName;

		public GetNotificationTemplateName(ComboBox.ObjectCollection inExisting)
		{
			mExisting = inExisting;
			Text = "Notification template name";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(300, 75);
			textName = new TextBox();
			textName.SetBounds(10, 10, 280, 20);
			Button lOK = new Button();
			lOK.Text = "OK";
			lOK.SetBounds(130, 42, 75, 25);
			lOK.Click += new EventHandler(buttonOK_Click);
			Button lCancel = new Button();
			lCancel.Text = "Cancel";
			lCancel.DialogResult = DialogResult.Cancel;
			lCancel.SetBounds(215, 42, 75, 25);
			Controls.Add(textName);
			Controls.Add(lOK);
			Controls.Add(lCancel);
			AcceptButton = lOK;
			CancelButton = lCancel;
		}

		/// <summary>
		/// Trimmed, so a name made only of spaces counts as empty.
		/// </summary>
		public string NofiticationName
		{
			get { return textName.Text.Trim(); }
		}

		/// <summary>
		/// The OK button has no DialogResult, so returning early keeps the dialog open for another
		/// try.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (NofiticationName.Length == 0)
				return;
			foreach (object lItem in mExisting)
				if (string.Equals(lItem.ToString(), NofiticationName, StringComparison.OrdinalIgnoreCase))
				{
					MessageBox.Show(this, "A template of this name exists.", "SurveyToGo");
					return;
				}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
