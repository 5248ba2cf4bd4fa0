using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.Builder.Attachments
{
    partial class ManageSurveyLogos
    {
        private IContainer components = null;

        private Button btnCancel;
        private Button btnOK;
        private Label lblHR;
        private Button btnLogoNew;
        private Button btnLogoExisting;
        private Button btnBGNew;
        private Button btnBGExisting;
        private Label lblSurveyLogoName;
        private GroupBox grpSurveyLogo;
        private GroupBox grpSurveyBG;
        private Label lblSurveyBGName;
        private Button btnLogoClear;
        private Button btnBGClear;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ManageSurveyLogos));
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lblHR = new Label();
            this.btnLogoNew = new Button();
            this.btnLogoExisting = new Button();
            this.btnBGNew = new Button();
            this.btnBGExisting = new Button();
            this.lblSurveyLogoName = new Label();
            this.grpSurveyLogo = new GroupBox();
            this.grpSurveyBG = new GroupBox();
            this.lblSurveyBGName = new Label();
            this.btnLogoClear = new Button();
            this.btnBGClear = new Button();
            this.grpSurveyLogo.SuspendLayout();
            this.grpSurveyBG.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(326, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(240, 214);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblHR
            // 
            this.lblHR.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblHR.BorderStyle = BorderStyle.Fixed3D;
            this.lblHR.Location = new Point(-1, 206);
            this.lblHR.Margin = new Padding(3);
            this.lblHR.Name = "lblHR";
            this.lblHR.Size = new Size(413, 2);
            this.lblHR.TabIndex = 2;
            // 
            // btnLogoNew
            // 
            this.btnLogoNew.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnLogoNew.Location = new Point(161, 67);
            this.btnLogoNew.Name = "btnLogoNew";
            this.btnLogoNew.Size = new Size(75, 23);
            this.btnLogoNew.TabIndex = 1;
            this.btnLogoNew.Text = "New";
            this.btnLogoNew.UseVisualStyleBackColor = true;
            this.btnLogoNew.Click += new System.EventHandler(this.btnLogoNew_Click);
            // 
            // btnLogoExisting
            // 
            this.btnLogoExisting.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnLogoExisting.Location = new Point(242, 67);
            this.btnLogoExisting.Name = "btnLogoExisting";
            this.btnLogoExisting.Size = new Size(75, 23);
            this.btnLogoExisting.TabIndex = 2;
            this.btnLogoExisting.Text = "Exisiting";
            this.btnLogoExisting.UseVisualStyleBackColor = true;
            this.btnLogoExisting.Click += new System.EventHandler(this.btnLogoExisting_Click);
            // 
            // btnBGNew
            // 
            this.btnBGNew.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBGNew.Location = new Point(161, 164);
            this.btnBGNew.Name = "btnBGNew";
            this.btnBGNew.Size = new Size(75, 23);
            this.btnBGNew.TabIndex = 4;
            this.btnBGNew.Text = "New";
            this.btnBGNew.UseVisualStyleBackColor = true;
            this.btnBGNew.Click += new System.EventHandler(this.btnBGNew_Click);
            // 
            // btnBGExisting
            // 
            this.btnBGExisting.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBGExisting.Location = new Point(242, 164);
            this.btnBGExisting.Name = "btnBGExisting";
            this.btnBGExisting.Size = new Size(75, 23);
            this.btnBGExisting.TabIndex = 5;
            this.btnBGExisting.Text = "Exisiting";
            this.btnBGExisting.UseVisualStyleBackColor = true;
            this.btnBGExisting.Click += new System.EventHandler(this.btnBGExisting_Click);
            // 
            // lblSurveyLogoName
            // 
            this.lblSurveyLogoName.AutoSize = true;
            this.lblSurveyLogoName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.lblSurveyLogoName.Location = new Point(6, 19);
            this.lblSurveyLogoName.Margin = new Padding(3);
            this.lblSurveyLogoName.Name = "lblSurveyLogoName";
            this.lblSurveyLogoName.Size = new Size(62, 13);
            this.lblSurveyLogoName.TabIndex = 8;
            this.lblSurveyLogoName.Text = "Logo Name";
            // 
            // grpSurveyLogo
            // 
            this.grpSurveyLogo.Controls.Add(this.lblSurveyLogoName);
            this.grpSurveyLogo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.grpSurveyLogo.ForeColor = Color.Black;
            this.grpSurveyLogo.Location = new Point(9, 12);
            this.grpSurveyLogo.Margin = new Padding(0, 3, 0, 3);
            this.grpSurveyLogo.Name = "grpSurveyLogo";
            this.grpSurveyLogo.Size = new Size(396, 49);
            this.grpSurveyLogo.TabIndex = 9;
            this.grpSurveyLogo.TabStop = false;
            this.grpSurveyLogo.Text = "Survey Logo";
            // 
            // grpSurveyBG
            // 
            this.grpSurveyBG.Controls.Add(this.lblSurveyBGName);
            this.grpSurveyBG.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.grpSurveyBG.ForeColor = Color.Black;
            this.grpSurveyBG.Location = new Point(9, 109);
            this.grpSurveyBG.Margin = new Padding(0, 3, 0, 3);
            this.grpSurveyBG.Name = "grpSurveyBG";
            this.grpSurveyBG.Size = new Size(396, 49);
            this.grpSurveyBG.TabIndex = 10;
            this.grpSurveyBG.TabStop = false;
            this.grpSurveyBG.Text = "Survey Background (only for PC):";
            // 
            // lblSurveyBGName
            // 
            this.lblSurveyBGName.AutoSize = true;
            this.lblSurveyBGName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.lblSurveyBGName.Location = new Point(6, 19);
            this.lblSurveyBGName.Margin = new Padding(3);
            this.lblSurveyBGName.Name = "lblSurveyBGName";
            this.lblSurveyBGName.Size = new Size(62, 13);
            this.lblSurveyBGName.TabIndex = 8;
            this.lblSurveyBGName.Text = "Logo Name";
            // 
            // btnLogoClear
            // 
            this.btnLogoClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnLogoClear.Location = new Point(323, 67);
            this.btnLogoClear.Name = "btnLogoClear";
            this.btnLogoClear.Size = new Size(75, 23);
            this.btnLogoClear.TabIndex = 11;
            this.btnLogoClear.Text = "Clear";
            this.btnLogoClear.UseVisualStyleBackColor = true;
            this.btnLogoClear.Click += new System.EventHandler(this.btnLogoClear_Click);
            // 
            // btnBGClear
            // 
            this.btnBGClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBGClear.Location = new Point(323, 164);
            this.btnBGClear.Name = "btnBGClear";
            this.btnBGClear.Size = new Size(75, 23);
            this.btnBGClear.TabIndex = 12;
            this.btnBGClear.Text = "Clear";
            this.btnBGClear.UseVisualStyleBackColor = true;
            this.btnBGClear.Click += new System.EventHandler(this.btnBGClear_Click);
            // 
            // ManageSurveyLogos
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(413, 243);
            this.Controls.Add(this.btnBGClear);
            this.Controls.Add(this.btnLogoClear);
            this.Controls.Add(this.grpSurveyBG);
            this.Controls.Add(this.grpSurveyLogo);
            this.Controls.Add(this.btnBGNew);
            this.Controls.Add(this.btnBGExisting);
            this.Controls.Add(this.btnLogoNew);
            this.Controls.Add(this.btnLogoExisting);
            this.Controls.Add(this.lblHR);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageSurveyLogos";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Manage Survey Logos";
            this.Load += new System.EventHandler(this.ManageSurveyLogos_Load);
            this.grpSurveyLogo.ResumeLayout(false);
            this.grpSurveyLogo.PerformLayout();
            this.grpSurveyBG.ResumeLayout(false);
            this.grpSurveyBG.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
