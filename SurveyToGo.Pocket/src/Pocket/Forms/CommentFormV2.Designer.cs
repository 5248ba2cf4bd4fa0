namespace SurveyToGo.Pocket.Forms
{
    partial class CommentFormV2
    {
        private System.Windows.Forms.TextBox txtComment;
        private System.ComponentModel.IContainer components;
        private SurveyToGo.ControlLib.Pocket.LorbenixButton btnSave;
        private SurveyToGo.ControlLib.Pocket.LorbenixButton btnCancel;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommentFormV2));
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnSave = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.btnCancel = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.pBaseForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBaseForm
            // 
            this.pBaseForm.AccessibleDescription = null;
            this.pBaseForm.AccessibleName = null;
            resources.ApplyResources(this.pBaseForm, "pBaseForm");
            this.pBaseForm.BackgroundImage = null;
            this.pBaseForm.Controls.Add(this.btnCancel);
            this.pBaseForm.Controls.Add(this.btnSave);
            this.pBaseForm.Controls.Add(this.txtComment);
            this.pBaseForm.Font = null;
            // 
            // txtComment
            // 
            this.txtComment.AccessibleDescription = null;
            this.txtComment.AccessibleName = null;
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.BackColor = System.Drawing.Color.Yellow;
            this.txtComment.BackgroundImage = null;
            this.txtComment.Font = null;
            this.txtComment.Name = "txtComment";
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(35, 129, 51);
            this.btnSave.BackgroundImage = null;
            this.btnSave.Checked = false;
            this.btnSave.CornerRadius = 15;
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Name = "btnSave";
            this.btnSave.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.All;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(162, 9, 14);
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Checked = false;
            this.btnCancel.CornerRadius = 15;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.All;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CommentFormV2
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.ClockVisible = true;
            this.CloseButtonBox = true;
            this.ControlBoxVisible = true;
            this.FooterVisible = true;
            this.HeaderVisible = true;
            this.MaximizeButtonBox = true;
            this.MinimizeButtonBox = true;
            this.Name = "CommentFormV2";
            this.ShowKeyboard = true;
            this.SurveyNameVisible = true;
            this.Load += new System.EventHandler(this.CommentForm_Load);
            this.pBaseForm.ResumeLayout(false);
            this.pBaseForm.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
