/*
 * Keeps an attachment's file name and shows one button that passes the name to Process.Start to
 * open it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.Pocket.Controls
{
    public class RunProcAttachmentViewer : BaseAttachmentViewer
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOpen;

        protected string mFileName = String.Empty;

        public RunProcAttachmentViewer(bool inAutoStart)
            : base(inAutoStart)
        {
            InitializeComponent();
        }


        /// <summary>
        /// Only records the name; nothing opens until the button is clicked.
        /// </summary>
        public override void Load(string inFileName)
        {
            mFileName = inFileName;
        }

        /// <summary>
        /// An empty or null name does nothing; any exception from Process.Start is caught, leaving
        /// the viewer as it was.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(mFileName))
                {
                    System.Diagnostics.Process.Start(mFileName);
                }
            }
            catch (Exception exp)
            {
                exp.ToString();
            }
        }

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
            this.btnOpen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(89, 47);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(136, 23);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = "Open Attachment";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.button1_Click);
            // 
            // RunProcAttachmentViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOpen);
            this.Name = "RunProcAttachmentViewer";
            this.ResumeLayout(false);
        }
    }
}
