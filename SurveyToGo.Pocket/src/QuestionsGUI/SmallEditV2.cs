/*
 * Dialog on the shared base form for editing one comment, with a text box above OK and Cancel
 * buttons. The caller passes the starting text and a right-to-left flag through the constructor or
 * Reset. Reset adjusts header and footer settings, then Init copies both values into the text box.
 * OK copies the edited text into mComment, which Comment exposes, and raises OKClick. Cancel only
 * raises CancelClick, so the stored comment keeps its earlier value. Both events are raised with a
 * null sender.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket.FormsV2;
using SurveyToGo.Pocket;

namespace SurveyToGo.QuestionsGUI
{
    public class SmallEditV2 : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        #region controls
        private RichTextBox txtComment;
        private LorbenixButton btnCancel;
        private LorbenixButton btnOK;
        #endregion

        protected bool mRightAlign = false;

        #region Translations
        protected string mComment = string.Empty;
        #endregion

        #region Custom codeps
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancel carries DialogResult.Cancel while btnOK has none, so OK does nothing beyond
        /// its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtComment = new System.Windows.Forms.RichTextBox();
            this.btnCancel = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.btnOK = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.pBaseForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBaseForm
            //     
            this.pBaseForm.Controls.Add(this.btnOK);
            this.pBaseForm.Controls.Add(this.btnCancel);
            this.pBaseForm.Controls.Add(this.txtComment);
            this.pBaseForm.Size = new System.Drawing.Size(506, 192);
            // 
            // txtComment
            // 
            this.txtComment.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtComment.Location = new System.Drawing.Point(12, 12);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(478, 138);
            this.txtComment.TabIndex = 0;
            this.txtComment.Text = "";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(126)))), ((int)(((byte)(169)))));
            this.btnCancel.CornerRadius = 15;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(264, 156);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RoundCorners = ((SurveyToGo.ControlLib.Pocket.Corners)((((SurveyToGo.ControlLib.Pocket.Corners.TopLeft | SurveyToGo.ControlLib.Pocket.Corners.TopRight)
                        | SurveyToGo.ControlLib.Pocket.Corners.BottomLeft)
                        | SurveyToGo.ControlLib.Pocket.Corners.BottomRight)));
            this.btnCancel.Size = new System.Drawing.Size(92, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(126)))), ((int)(((byte)(169)))));
            this.btnOK.CornerRadius = 15;            
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(151, 156);
            this.btnOK.Name = "btnOK";
            this.btnOK.RoundCorners = ((SurveyToGo.ControlLib.Pocket.Corners)((((SurveyToGo.ControlLib.Pocket.Corners.TopLeft | SurveyToGo.ControlLib.Pocket.Corners.TopRight)
                        | SurveyToGo.ControlLib.Pocket.Corners.BottomLeft)
                        | SurveyToGo.ControlLib.Pocket.Corners.BottomRight)));
            this.btnOK.Size = new System.Drawing.Size(92, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // SmallEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(520, 300);
            this.CloseButtonBox = true;
            this.FooterVisible = true;
            this.FormBorderStyle = SurveyToGo.Pocket.FormsV2.BaseForm.eFormBorderStyle.Fixed;
            this.MaximizeButtonBox = true;
            this.MinimizeButtonBox = true;
            this.MinimumSize = new System.Drawing.Size(520, 300);
            this.Name = "SmallEditV2";
            this.Text = "Question Comment";
            this.pBaseForm.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Events 
        public event EventHandler OKClick;
        public event EventHandler CancelClick;
        #endregion

        /// <summary>
        /// Leaves mComment empty and the text box blank until Reset is called.
        /// </summary>
        public SmallEditV2() : base()
        {
            InitializeComponent();
            this.HeaderVisible = false;
        }

        public string Comment
        {
            get { return mComment; }
        }

        public SmallEditV2(string inComment, bool inRightAlign)
        {
            InitializeComponent();
            Reset(inComment, inRightAlign);
        }

        /// <summary>
        /// Must run before showing the dialog again, because the text box keeps whatever was typed
        /// last until Init overwrites it.
        /// </summary>
        public void Reset(string inComment, bool inRTL)
        {
            mComment = inComment;
            this.mRightAlign = inRTL;

            this.pHeader.SetWelcomeMessage(this.Text);
            this.pHeader.SetUserName("");
            this.FooterVisible = true;
            this.SurveyNameVisible = false;
            this.ShowKeyboard = GenInfo.ShowKeyboard;

            Init();
        }

        private void Init()
        {
            this.txtComment.RightToLeft = mRightAlign ? RightToLeft.Yes : RightToLeft.No;
            this.txtComment.Text = mComment;
        }

        #region event handlers
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            mComment = txtComment.Text;

            if (OKClick != null) { OKClick(null, EventArgs.Empty); }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (CancelClick != null) { CancelClick(null, EventArgs.Empty); }
        }

        #endregion
    }
}
