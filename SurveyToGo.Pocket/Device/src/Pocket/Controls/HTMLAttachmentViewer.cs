/*
 * Shows an HTML file inside a web browser control that fills this viewer. InitializeComponent,
 * called from the constructor, creates the browser. Load reads the whole file into a byte array,
 * decodes it as UTF-8 and passes the text to the browser. Any exception thrown while reading is
 * caught inside Load and goes no further.
 */
using System;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.Pocket.Controls
{
    /// <summary>
    /// HTMLAttachmentViewer is a control used to view HTML attachments inside execute.
    /// </summary>
    public class HTMLAttachmentViewer : BaseAttachmentViewer
    {
        #region Members

        private IContainer components;

        #endregion Members

        #region Constructors

        public HTMLAttachmentViewer(bool inAutoStart)
            : base(inAutoStart)
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Public Methods

        public override void Load(string inFileName)
        {
            try
            {
                // A missing file leaves whatever the browser already shows unchanged.
                if (File.Exists(inFileName))
                {
                    // FileShare.ReadWrite lets the file open even while another handle has it open
                    // for reading or writing.
                    using (FileStream inFile = new FileStream(inFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        byte[] htmlBytes = new byte[inFile.Length];
                        inFile.Read(htmlBytes, 0, (int)inFile.Length);

                        webBrowser.DocumentText = Encoding.UTF8.GetString(htmlBytes, 0, htmlBytes.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                string visibleException = ex.ToString();
            }
        }

        #endregion Public Methods

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// The browser is docked to Fill, so it resizes with the viewer.
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(178, 196);
            // 
            // HTMLAttachmentViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.webBrowser);
            this.Name = "HTMLAttachmentViewer";
            this.Size = new System.Drawing.Size(178, 196);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser webBrowser;
        #endregion Private Methods
    }
}
