/*
 * A BaseAttachmentViewer that shows only a fixed bold label; Load does nothing with the file name,
 * so the control displays the same text whatever is passed to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.Pocket.Controls
{
    /// <summary>
    /// Summary description for UnknownAttachmentViewer.
    /// </summary>
    public class UnknownAttachmentViewer : BaseAttachmentViewer
    {
        /// <summary>
        /// The auto-start flag goes straight to the base class, and InitializeComponent then builds
        /// the single label.
        /// </summary>
        public UnknownAttachmentViewer(bool inAutoStart): base(inAutoStart)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Leaves the control unchanged, so calling it once or many times, with any path or null,
        /// has no effect.
        /// </summary>
        public override void Load(string inFileName)
        {
            
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAttachName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            //lblAttachName
            //
            this.lblAttachName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblAttachName.Location = new System.Drawing.Point(3, 18);
            this.lblAttachName.Name = "lblAttachName";
            this.lblAttachName.Size = new System.Drawing.Size(160, 73);
            this.lblAttachName.Text = "Unknown Attachment Type ";
            // 
            // UnknownAttachmentViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblAttachName);
            this.Name = "UnknownAttachmentViewer";
            this.Size = new System.Drawing.Size(192, 150);
            this.ResumeLayout(false);

        }
        #endregion

        #region Private members
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the explicit-dispose path releases the container; the base class is always
            // given its turn afterwards.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Nothing in this class assigns it, so it stays null and the check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblAttachName;
        #endregion
    }
}
