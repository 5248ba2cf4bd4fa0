/*
 * Attachment viewer for files that are not displayed in place: Load only remembers the path, and
 * the Open Attachment button hands that path to the system shell through Process.Start with no
 * arguments. Any error from starting the process is swallowed, so a file with no associated
 * program produces no message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.Pocket.Controls
{
    public class RunProcAttachmentViewer : BaseAttachmentViewer
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOpenAttachment;

        protected String mFileName = String.Empty;
        #region constructors
        public RunProcAttachmentViewer(bool inAutoStart)
            : base(inAutoStart)
        {
            InitializeComponent();
        }

        #endregion
        #region overrides
        public override void Load(string inFileName)
        {
            mFileName = inFileName;
        }

        #endregion

        #region handlers
        private void btnOpenAttachment_Click(object sender, EventArgs e)
        {
            try
            {
                // A null or empty path, meaning Load was never called or was given nothing, makes
                // the button do nothing.
                if ((mFileName != null) && (mFileName != String.Empty))
                {
                    System.Diagnostics.Process.Start(mFileName, String.Empty);
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        #endregion


        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOpenAttachment = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOpenAttachment
            // 
            this.btnOpenAttachment.Location = new System.Drawing.Point(3, 14);
            this.btnOpenAttachment.Name = "btnOpenAttachment";
            this.btnOpenAttachment.Size = new System.Drawing.Size(144, 20);
            this.btnOpenAttachment.TabIndex = 0;
            this.btnOpenAttachment.Text = "Open Attachment";
            this.btnOpenAttachment.Click += new System.EventHandler(this.btnOpenAttachment_Click);
            // 
            // RunProcAttachmentViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnOpenAttachment);
            this.Name = "RunProcAttachmentViewer";
            this.ResumeLayout(false);

        }

        #endregion


    }
}
