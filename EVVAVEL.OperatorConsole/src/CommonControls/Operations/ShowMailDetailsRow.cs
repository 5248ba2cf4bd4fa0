/*
 * Read-only dialog for one IMailData: a header with recipient, time, method, SMS count when
 * positive, status or error, subject, then the scrolling body.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;

namespace CommonControls.Operations
{
    /// <summary>
    /// One mail (or SMS) sent about a subject: to whom, when, how, whether it went out (or why not), its
    /// subject and body.
    /// </summary>
    public class ShowMailDetailsRow : Form
    {
        public ShowMailDetailsRow(IMailData inMail)
        {
            InitializeComponent(inMail);
        }

        private void InitializeComponent(IMailData inMail)
        {
            TextBox txtHeader = new TextBox();
            TextBox txtBody = new TextBox();
            Button btnClose = new Button();
            this.SuspendLayout();
            txtHeader.Multiline = true;
            txtHeader.ReadOnly = true;
            txtHeader.Dock = DockStyle.Top;
            txtHeader.Height = 110;
            txtHeader.Text = string.Format("To: {0}\r\nSent at: {1}\r\nBy: {2}{3}\r\nStatus: {4}\r\nSubject: {5}",
                inMail.SentTo, inMail.SentAt, inMail.SendMethod,
                inMail.SmsCount > 0 ? " (" + inMail.SmsCount + " SMS)" : string.Empty,
                inMail.Error ? "Error: " + inMail.ErrorMessage : (inMail.Sent ? "Sent" : "Not sent"),
                inMail.Subject);
            txtBody.Multiline = true;
            txtBody.ReadOnly = true;
            txtBody.ScrollBars = ScrollBars.Both;
            txtBody.Dock = DockStyle.Fill;
            txtBody.Text = inMail.Body;
            btnClose.Text = "Close";
            btnClose.Dock = DockStyle.Bottom;
            btnClose.DialogResult = DialogResult.OK;
            this.Controls.Add(txtBody);
            this.Controls.Add(txtHeader);
            this.Controls.Add(btnClose);
            this.AcceptButton = btnClose;
            this.CancelButton = btnClose;
            this.ClientSize = new Size(480, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Mail details";
            this.ResumeLayout(false);
        }
    }
}
