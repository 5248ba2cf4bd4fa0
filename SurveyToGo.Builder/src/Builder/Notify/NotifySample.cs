/*
 * Shows a small fixed dialog with a mail subject box, an SMS check box and Notify and Cancel
 * buttons. The constructor builds the controls in InitializeComponent, which also wires both
 * button clicks. Either click closes the form, but Notify first shows a success message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.Builder.Notify
{
    public class NotifySample : System.Windows.Forms.Form
    {

        #region Declar variables here.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMailSubject;
        private System.Windows.Forms.TextBox textBoxSubject;
        private System.Windows.Forms.CheckBox chkSMS;
        private System.Windows.Forms.Button buttonNotify;
        private System.Windows.Forms.Button btnCancel;
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotifySample));
            this.lblMailSubject = new System.Windows.Forms.Label();
            this.textBoxSubject = new System.Windows.Forms.TextBox();
            this.chkSMS = new System.Windows.Forms.CheckBox();
            this.buttonNotify = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMailSubject
            // 
            this.lblMailSubject.AutoSize = true;
            this.lblMailSubject.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMailSubject.Location = new System.Drawing.Point(12, 9);
            this.lblMailSubject.Name = "lblMailSubject";
            this.lblMailSubject.Size = new System.Drawing.Size(65, 13);
            this.lblMailSubject.TabIndex = 123;
            this.lblMailSubject.Text = "Mail Subject";
            // 
            // textBoxSubject
            // 
            this.textBoxSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSubject.Location = new System.Drawing.Point(12, 25);
            this.textBoxSubject.Name = "textBoxSubject";
            this.textBoxSubject.Size = new System.Drawing.Size(393, 20);
            this.textBoxSubject.TabIndex = 124;
            // 
            // chkSMS
            // 
            this.chkSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkSMS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSMS.Location = new System.Drawing.Point(12, 54);
            this.chkSMS.Name = "chkSMS";
            this.chkSMS.Size = new System.Drawing.Size(128, 24);
            this.chkSMS.TabIndex = 154;
            this.chkSMS.Text = "Notify SMS";
            // 
            // buttonNotify
            // 
            this.buttonNotify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNotify.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonNotify.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.buttonNotify.Location = new System.Drawing.Point(128, 104);
            this.buttonNotify.Name = "buttonNotify";
            this.buttonNotify.Size = new System.Drawing.Size(136, 23);
            this.buttonNotify.TabIndex = 155;
            this.buttonNotify.Text = "&Notify";
            this.buttonNotify.Click += new System.EventHandler(this.buttonNotify_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnCancel.Location = new System.Drawing.Point(269, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(136, 23);
            this.btnCancel.TabIndex = 156;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // NotifySample
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(418, 147);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.buttonNotify);
            this.Controls.Add(this.chkSMS);
            this.Controls.Add(this.textBoxSubject);
            this.Controls.Add(this.lblMailSubject);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(426, 181);
            this.Name = "NotifySample";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Notify Sample";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public NotifySample()
        {
            InitializeComponent();
        }

        #region Methods Used to Notify
        private void buttonNotify_Click(object sender, System.EventArgs e)
        {
            // The message box is modal, so the form closes only after the user dismisses it.
            MessageBox.Show("Sample was notify successfully");           
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
