/*
 * Dialog that edits one extra page's HTML, starting from the given text. On OK the caller reads
 * HtmlText.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.Logic;
using SurveyToGo.ControlLib;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// Edits the HTML of one of the web client's extra pages (finish, cancel, error ...). After OK,
	/// HtmlText holds the edited HTML.
	/// </summary>
	public class ExtraPagesHtmlEditor : System.Windows.Forms.Form
	{
		private SurveyToGo.ControlLib.HtmlEditorControl htmlEditor;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public ExtraPagesHtmlEditor(eExtraPages inPage, string inHtmlText)
		{
			InitializeComponent();
			// The enum value's name becomes part of the caption, so the user can see which page is
			// open.
			this.Text = "Edit Page HTML - " + inPage.ToString();
			htmlEditor.MainText = inHtmlText;
		}

		public string HtmlText
		{
			// Read from the editor's Html at the time of the call, not from the text that was
			// passed in.
			get { return htmlEditor.Html; }
		}

		private void InitializeComponent()
		{
			this.htmlEditor = new SurveyToGo.ControlLib.HtmlEditorControl(false);
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.htmlEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.htmlEditor.Location = new System.Drawing.Point(8, 8);
			this.htmlEditor.Size = new System.Drawing.Size(576, 380);
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(428, 396);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(509, 396);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(592, 427);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.htmlEditor, this.btnOK, this.btnCancel });
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
