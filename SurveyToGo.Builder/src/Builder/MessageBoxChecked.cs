/*
 * OK/Cancel dialog showing a caption, a message and a "show again" check box that starts checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// An OK/Cancel message box with a "show this message again" check box; ShowAgain tells
	/// whether the user wants to see it next time.
	/// </summary>
	public class MessageBoxChecked : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.CheckBox chkShowAgain;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public MessageBoxChecked(string inCaption, string inMessage)
		{
			InitializeComponent();
			this.Text = inCaption;
			lblMessage.Text = inMessage;
		}

		/// <summary>
		/// Can be read after either button closes the dialog; it is independent of the
		/// DialogResult.
		/// </summary>
		public bool ShowAgain
		{
			get { return chkShowAgain.Checked; }
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.chkShowAgain = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Size = new System.Drawing.Size(320, 64);
			this.chkShowAgain.Checked = true;
			this.chkShowAgain.Location = new System.Drawing.Point(12, 84);
			this.chkShowAgain.Size = new System.Drawing.Size(200, 20);
			this.chkShowAgain.Text = "Show this message again";
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(176, 112);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(257, 112);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 147);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblMessage, this.chkShowAgain, this.btnOK, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
