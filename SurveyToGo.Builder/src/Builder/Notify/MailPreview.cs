/*
 * Shows a given HTML string in a WebBrowser filling the form, then tries to delete a temporary
 * file when the form closes. The constructor only stores the source; the Load event calls
 * ShowPreview, which hands the string to the browser. On Closing, the path in mHtmlFileName is
 * passed to File.Delete, and any exception is caught and discarded, so the form still closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.Notify
{
    public class MailPreview : System.Windows.Forms.Form
    {
        private System.Windows.Forms.WebBrowser htmlControl;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Path of the temporary file removed on close. It starts empty, and File.Delete rejects an
        /// empty path with an exception that the Closing handler swallows.
        /// </summary>
        protected string mHtmlFileName = string.Empty;
        protected string mPreviewHTMLsource = string.Empty;

        public MailPreview(string inHtmlSource)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();


            // Nothing is rendered yet; the browser gets this text only when the form loads.
            this.mPreviewHTMLsource = inHtmlSource;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MailPreview));

            this.htmlControl = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();

            this.htmlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlControl.Location = new System.Drawing.Point(0, 0);
            this.htmlControl.Size = new System.Drawing.Size(688, 462);
            this.htmlControl.TabIndex = 1;

            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(688, 462);
            this.Controls.Add(this.htmlControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MailPreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "E-Mail Notify - Preview";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MailPreview_Closing);
            this.Load += new System.EventHandler(this.MailPreview_Load);
            this.ResumeLayout(false);

        }
        #endregion

        protected void ShowPreview()
        {
            // Setting DocumentText loads the HTML straight from the string, with no file needed.
            this.htmlControl.DocumentText = mPreviewHTMLsource;
        }

        private void MailPreview_Load(object sender, System.EventArgs e)
        {
            ShowPreview();
        }

        private void MailPreview_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Delete the temporary output file.
            try
            {
                System.IO.File.Delete(this.mHtmlFileName);
            }
            catch (Exception loErr)
            {
                // The exception text is built and thrown away, so a failed delete has no visible
                // effect.
                loErr.ToString();
            }
        }
    }
}
