/*
 * Three modal dialogs built in code: one shows a block of links read-only for copying, one edits
 * an AnonymousSubj's name and mailing list in place, and one turns typed lines into EmailSubj
 * objects. Each sets DialogResult to OK only after its checks pass. A caller should read results
 * only after ShowDialog returns OK. The Cancel buttons close through DialogResult.Cancel and touch
 * no data.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.Builder.Assigning
{
	/// <summary>The links of the listed subjects, as text the user can copy.</summary>
	public class LinksListDlg : Form
	{
		private TextBox textLinks;
		private Button buttonClose;

		public LinksListDlg(string inLinks)
		{
			textLinks = new TextBox();
			textLinks.Multiline = true;
			textLinks.ReadOnly = true;
			textLinks.ScrollBars = ScrollBars.Both;
			textLinks.WordWrap = false;
			textLinks.Location = new Point(8, 8);
			textLinks.Size = new Size(584, 320);
			textLinks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// A null input shows an empty box. Line endings are normalized in two steps: every
			// CRLF first folds to LF, then every LF becomes CRLF, because the multiline TextBox
			// breaks lines only on CRLF. For example "a\nb\r\nc" becomes "a\r\nb\r\nc", and no
			// CRLF is doubled.
			textLinks.Text = (inLinks ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n");
			buttonClose = new Button();
			buttonClose.Text = "&Close";
			// The only way out of this view-only dialog, so it returns Cancel; being the
			// CancelButton, Esc does the same.
			buttonClose.DialogResult = DialogResult.Cancel;
			buttonClose.Location = new Point(517, 336);
			buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.Add(textLinks);
			Controls.Add(buttonClose);
			CancelButton = buttonClose;
			ClientSize = new Size(600, 368);
			StartPosition = FormStartPosition.CenterParent;
			Text = "Subjects Links";
		}
	}

	/// <summary>The name and mailing list of an anonymous execute.</summary>
	public class AnonymousSubjectForm : Form
	{
		/// <summary>
		/// The subject edited in place; it is written only by a valid OK, never on cancel.
		/// </summary>
		private AnonymousSubj mSubject;
		private TextBox textName;
		private TextBox textMailingList;

		public AnonymousSubjectForm(AnonymousSubj inSubject)
		{
			mSubject = inSubject;
			Label labelName = new Label();
			labelName.Text = "Execute &Name:";
			labelName.Location = new Point(8, 12);
			labelName.AutoSize = true;
			textName = new TextBox();
			textName.Location = new Point(110, 8);
			textName.Width = 220;
			// The subject is read here, so a null inSubject throws at construction.
			textName.Text = inSubject.Name;
			Label labelList = new Label();
			labelList.Text = "&Mailing List:";
			labelList.Location = new Point(8, 42);
			labelList.AutoSize = true;
			textMailingList = new TextBox();
			textMailingList.Location = new Point(110, 38);
			textMailingList.Width = 220;
			textMailingList.Text = inSubject.MailingList;
			Button buttonOK = new Button();
			buttonOK.Text = "&OK";
			buttonOK.Location = new Point(174, 72);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			Button buttonCancel = new Button();
			buttonCancel.Text = "&Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(255, 72);
			Controls.AddRange(new Control[] { labelName, textName, labelList, textMailingList, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(340, 104);
			StartPosition = FormStartPosition.CenterParent;
			Text = "Anonymous Execute";
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// A name that is empty after trimming keeps the dialog open and writes nothing to the
			// subject.
			if (textName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please enter a name for the execute.", "SurveyToGo");
				return;
			}
			mSubject.Name = textName.Text.Trim();
			mSubject.MailingList = textMailingList.Text.Trim();
			// BuildItem runs only after both trimmed fields are assigned, and before the dialog
			// closes with OK.
			mSubject.BuildItem();
			DialogResult = DialogResult.OK;
		}
	}

	/// <summary>New subjects outside any store, one a line: a name and an e-mail address.</summary>
	public class FreeSubjectForm : Form
	{
		private TextBox textSubjects;
		/// <summary>
		/// Starts as an empty array so SubjectItems is never null, even after cancel or a rejected
		/// OK.
		/// </summary>
		private EmailSubj[] mSubjectItems = new EmailSubj[0];

		public EmailSubj[] SubjectItems
		{
			get { return mSubjectItems; }
		}

		public FreeSubjectForm()
		{
			Label label = new Label();
			label.Text = "One subject a line: name, e-mail address";
			label.Location = new Point(8, 8);
			label.AutoSize = true;
			textSubjects = new TextBox();
			textSubjects.Multiline = true;
			textSubjects.AcceptsReturn = true;
			textSubjects.ScrollBars = ScrollBars.Vertical;
			textSubjects.Location = new Point(8, 28);
			textSubjects.Size = new Size(384, 200);
			Button buttonOK = new Button();
			buttonOK.Text = "&OK";
			buttonOK.Location = new Point(236, 236);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			Button buttonCancel = new Button();
			buttonCancel.Text = "&Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(317, 236);
			Controls.AddRange(new Control[] { label, textSubjects, buttonOK, buttonCancel });
			CancelButton = buttonCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(400, 268);
			StartPosition = FormStartPosition.CenterParent;
			Text = "Add Non-Store Subjects";
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			ArrayList items = new ArrayList();
			foreach (string line in textSubjects.Lines)
			{
				if (line.Trim().Length == 0)
					continue;
				int comma = line.LastIndexOf(',');
				string name = comma < 0 ? string.Empty : line.Substring(0, comma).Trim();
				// With no comma the whole trimmed line is taken as the address and the name is
				// empty.
				string email = (comma < 0 ? line : line.Substring(comma + 1)).Trim();
				// The '@' must be present and not first: "x" (-1) and "@x" (0) are rejected. One
				// bad line aborts the whole OK, and the earlier SubjectItems stay as they were.
				if (email.IndexOf('@') <= 0)
				{
					MessageBox.Show(this, "Not an e-mail address: " + email, "SurveyToGo");
					return;
				}
				// An empty name falls back to the address.
				items.Add(new EmailSubj(name.Length > 0 ? name : email, email));
			}
			// Only blank lines give an empty array, yet still close with OK.
			mSubjectItems = (EmailSubj[])items.ToArray(typeof(EmailSubj));
			DialogResult = DialogResult.OK;
		}
	}
}
