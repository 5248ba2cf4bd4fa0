using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SPSGWrap
{
    public partial class UIWrapper
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created in the constructor, not in InitializeComponent. As a child control, it is
        /// disposed by base.Dispose.
        /// </summary>
        private SpreadsheetGear.Windows.Forms.WorkbookView mView;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code


        /// <summary>
        /// Only sets scaling and the default size. The workbook view is added by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UIWrapper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UIWrapper";
            this.Size = new System.Drawing.Size(379, 316);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
