using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.SurveyModel;

namespace SurveyToGo.SurveyProperties
{
	/// <summary>
	/// Asks where a new chapter goes (after the current chapter or inside it) and adds it to the
	/// survey on OK; the engine names it and moves to it.
	/// </summary>
	public class NewChapterDlg : Form
	{
		private SurveyEngine mSurveyEngine;
		private RadioButton radioSibling;
		private RadioButton radioChild;

		public NewChapterDlg(SurveyEngine inSurveyEngine)
		{
			mSurveyEngine = inSurveyEngine;

			Text = "New Chapter";
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(300, 110);

			radioSibling = new RadioButton();
			radioSibling.Text = "After the current chapter";
			radioSibling.Location = new Point(12, 12);
			radioSibling.Size = new Size(270, 20);
			radioSibling.Checked = true;
			radioChild = new RadioButton();
			radioChild.Text = "Inside the current chapter (sub-chapter)";
			radioChild.Location = new Point(12, 36);
			radioChild.Size = new Size(270, 20);

			Button buttonOK = new Button();
			buttonOK.Text = "OK";
			buttonOK.Location = new Point(126, 72);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			Button buttonCancel = new Button();
			buttonCancel.Text = "Cancel";
			buttonCancel.Location = new Point(210, 72);
			buttonCancel.DialogResult = DialogResult.Cancel;

			Controls.AddRange(new Control[] { radioSibling, radioChild, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The engine returns null when the chapter cannot go there; the dialog stays open then.
			if (mSurveyEngine.AddNewChapter(radioChild.Checked) != null)
				DialogResult = DialogResult.OK;
			else
				MessageBox.Show(this, "The chapter cannot be added there.", "SurveyToGo");
		}
	}
}
