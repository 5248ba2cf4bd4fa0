namespace SurveyToGo.Pocket.FormsV2 {
    partial class BaseForm {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm));
            this.pBaseMainPanel = new System.Windows.Forms.Panel();
            this.pBaseForm = new SurveyToGo.ControlLib.Pocket.BodyPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pSeparateBottom = new System.Windows.Forms.Panel();
            this.pHeader = new SurveyToGo.Pocket.ControlsV2.HeaderPanel();
            this.pFooter = new SurveyToGo.Pocket.ControlsV2.FooterPanel();
            this.mCursorTimer = new System.Windows.Forms.Timer(this.components);
            this.pBaseMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBaseMainPanel
            // 
            this.pBaseMainPanel.Controls.Add(this.pBaseForm);
            this.pBaseMainPanel.Controls.Add(this.panel1);
            this.pBaseMainPanel.Controls.Add(this.pSeparateBottom);
            this.pBaseMainPanel.Controls.Add(this.pHeader);
            this.pBaseMainPanel.Controls.Add(this.pFooter);
            this.pBaseMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBaseMainPanel.Location = new System.Drawing.Point(7, 7);
            this.pBaseMainPanel.Name = "pBaseMainPanel";
            this.pBaseMainPanel.Size = new System.Drawing.Size(626, 466);
            this.pBaseMainPanel.TabIndex = 2;
            this.pBaseMainPanel.Text = "pBaseMainPanel";
            this.pBaseMainPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pBaseMainPanel_MouseMove);
            // 
            // pBaseForm
            // 
            this.pBaseForm.BackColor = System.Drawing.Color.White;
            this.pBaseForm.BorderColor = System.Drawing.Color.Gray;
            this.pBaseForm.BorderWidth = 2;
            this.pBaseForm.Curvature = 10;
            this.pBaseForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBaseForm.Location = new System.Drawing.Point(0, 49);
            this.pBaseForm.Name = "pBaseForm";
            this.pBaseForm.Size = new System.Drawing.Size(626, 372);
            this.pBaseForm.TabIndex = 1;
            this.pBaseForm.Text = "pBaseForm";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(626, 6);
            this.panel1.TabIndex = 4;
            // 
            // pSeparateBottom
            // 
            this.pSeparateBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pSeparateBottom.Location = new System.Drawing.Point(0, 421);
            this.pSeparateBottom.Name = "pSeparateBottom";
            this.pSeparateBottom.Size = new System.Drawing.Size(626, kKeyboardHeightOFF);
            this.pSeparateBottom.TabIndex = 3;
            // 
            // pHeader
            // 
            this.pHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pHeader.BackgroundImage")));
            this.pHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pHeader.ClockVisible = true;
            this.pHeader.CloseButtonBox = true;
            this.pHeader.ControlBoxVisible = true;
            this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.pHeader.Location = new System.Drawing.Point(0, 0);
            this.pHeader.LogoImageVisible = true;
            this.pHeader.Margin = new System.Windows.Forms.Padding(4);
            this.pHeader.MaximizeButton = true;
            this.pHeader.MaximumSize = new System.Drawing.Size(5000, 43);
            this.pHeader.MinimizeButton = true;
            this.pHeader.MinimumSize = new System.Drawing.Size(500, 43);
            this.pHeader.Name = "pHeader";
            this.pHeader.ResetButtonVisible = false;
            this.pHeader.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pHeader.Size = new System.Drawing.Size(626, 43);
            this.pHeader.TabIndex = 2;
            // 
            // pFooter
            // 
            this.pFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pFooter.Location = new System.Drawing.Point(0, 436);
            this.pFooter.MaximumSize = new System.Drawing.Size(0, 30);
            this.pFooter.MinimumSize = new System.Drawing.Size(586, 0);
            this.pFooter.Name = "pFooter";
            this.pFooter.PanelSerialVisible = false;
            this.pFooter.PanelSurveyNameVisible = true;
            this.pFooter.ShowKeyboard = true;
            this.pFooter.ShowSurveyName = true;
            this.pFooter.Size = new System.Drawing.Size(626, 30);
            this.pFooter.TabIndex = 1;
            this.pFooter.Keyboard_Click += new System.EventHandler(this.pFooter_Keyboard_Click);
            this.pFooter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pFooter_MouseMove);
            // 
            // mCursorTimer
            // 
            this.mCursorTimer.Interval = 50;
            this.mCursorTimer.Tick += new System.EventHandler(this.mCursor_Tick);
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.Controls.Add(this.pBaseMainPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "BaseForm";
            this.Padding = new System.Windows.Forms.Padding(7);
            this.Size = new System.Drawing.Size(640, 480);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BaseForm_Paint);
            this.pBaseMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        internal SurveyToGo.Pocket.ControlsV2.HeaderPanel pHeader;
        internal SurveyToGo.Pocket.ControlsV2.FooterPanel pFooter;
        protected SurveyToGo.ControlLib.Pocket.BodyPanel pBaseForm;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pSeparateBottom;
        private System.Windows.Forms.Panel pBaseMainPanel;
        private System.Windows.Forms.Timer mCursorTimer;
    }
}
