/*
 * Shows a device-style preview of the survey being built and launches the external emulator. The
 * constructor places a power ImageButton that borrows images from three hidden picture boxes. Init
 * must then be called with a SurveyEngine and MainFormControl: it subscribes to engine events and
 * hands the engine to the summary and question panels. Survey or language changes ask the emulator
 * proxy to restart the survey. The proxy's RestartEmulator event starts the emulator again while
 * the main form has an active survey. The power button toggles IsActive, which covers the screen
 * area with a grey panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using SurveyToGo.SurveyModel;
using SurveyToGo.SurveyProperties;
using SurveyToGo.ControlLib.Pocket;



namespace SurveyToGo.Builder.PeviewControls
{
    public class PeviewControlPPC : UserControl
    {
        private SurveyEngine mSurveyEngine;
        private MainFormControl mMainFormControl;
        private Panel panelInsidePreview;
        private Label labelCancel;
        private SurveySummaryPanel mSurveySummaryControl;
        private QuestionPanel mQuestionControl;
        private Panel panelDisabled;
        private PictureBox pictPowerOff;
        private PictureBox pictPowerOn;
        private PictureBox pictPowerOver;
        private Button btnFullPreview;
        private System.ComponentModel.Container components;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsActive 
        { 
            // When inactive, the grey panelDisabled is shown and the button image is swapped; the
            // question panel receives the same flag. BringToFront is needed because panelDisabled
            // was added last by the designer, which puts it behind the summary and question
            // panels.
            set
            {

                mIsActive = value;
                panelDisabled.Visible = !mIsActive;
                panelDisabled.BringToFront();
                btnPower.Image = mIsActive ? pictPowerOn.Image : pictPowerOff.Image;
                btnPower.Refresh();
                mQuestionControl.IsActive = value;
            } 

            get{ return mIsActive;}
        
        }
        protected bool mIsActive = true;
        /// <summary>
        /// Created outside the designer, so the constructor sets its position, size and images by
        /// hand.
        /// </summary>
        private ImageButton btnPower = new ImageButton();

        public PeviewControlPPC()
        {
            InitializeComponent();

            btnPower.DisposeOfImages = false;
            // The button takes the position of the power picture boxes (139, 3) and their 51x46
            // size.
            btnPower.Location = pictPowerOff.Location;

            btnPower.DisposeOfImages = false;
            btnPower.Size = pictPowerOn.Size;

            btnPower.PressedImage = pictPowerOver.Image;
            btnPower.DisabledImage = pictPowerOn.Image;
            btnPower.Image = pictPowerOn.Image;

            btnPower.Click += new EventHandler(btnPower_Click);

            // A control added after InitializeComponent goes to the back of the z-order, so
            // BringToFront lifts it above the designer's controls.
            panelInsidePreview.Controls.Add(btnPower);
            btnPower.BringToFront();
            btnPower.Refresh();
        }

        /// <summary>
        /// Must run before the engine or the emulator proxy raises events, since every handler uses
        /// mSurveyEngine or mMainFormControl.
        /// </summary>
        public void Init(SurveyEngine inSurveyEngine, MainFormControl inMainFormControl)
        {
            mSurveyEngine = inSurveyEngine;
            mMainFormControl = inMainFormControl;
            mSurveyEngine.SelectedItemChanged += new EventHandler(mSurveyEngine_SelectedItemChanged);
            mSurveyEngine.SurveyChanged += new EventHandler(mSurveyEngine_SurveyChanged);
            mSurveyEngine.SurveyLanguageChanged += new EventHandler(mSurveyEngine_SurveyLanguageChanged);

            mSurveySummaryControl.Init(inSurveyEngine);

            mQuestionControl.Init(inSurveyEngine);

            Emulator.EmulatorProxy.RestartEmulator += new EventHandler(EmulatorProxy_RestartEmulator);
        }

        public void InitOptions()
        {
            mQuestionControl.InitOptions();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    // A new delegate for the same target and method compares equal, so this
                    // removes the one added in Init. Any failure is ignored so disposal continues.
                    Emulator.EmulatorProxy.RestartEmulator -= new EventHandler(EmulatorProxy_RestartEmulator);
                }
                catch (Exception)
                { }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeviewControlPPC));
            this.panelInsidePreview = new System.Windows.Forms.Panel();
            this.pictPowerOver = new System.Windows.Forms.PictureBox();
            this.labelCancel = new System.Windows.Forms.Label();
            this.mSurveySummaryControl = new SurveyToGo.Builder.SurveySummaryPanel();
            this.mQuestionControl = new SurveyToGo.Builder.QuestionPanel();
            this.pictPowerOn = new System.Windows.Forms.PictureBox();
            this.pictPowerOff = new System.Windows.Forms.PictureBox();
            this.panelDisabled = new System.Windows.Forms.Panel();
            this.btnFullPreview = new System.Windows.Forms.Button();
            this.panelInsidePreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictPowerOver)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictPowerOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictPowerOff)).BeginInit();
            this.SuspendLayout();
            // 
            // panelInsidePreview
            // 
            this.panelInsidePreview.BackColor = System.Drawing.Color.LightGray;
            this.panelInsidePreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelInsidePreview.BackgroundImage")));
            this.panelInsidePreview.Controls.Add(this.pictPowerOver);
            this.panelInsidePreview.Controls.Add(this.labelCancel);
            this.panelInsidePreview.Controls.Add(this.mSurveySummaryControl);
            this.panelInsidePreview.Controls.Add(this.mQuestionControl);
            this.panelInsidePreview.Controls.Add(this.pictPowerOn);
            this.panelInsidePreview.Controls.Add(this.pictPowerOff);
            this.panelInsidePreview.Controls.Add(this.panelDisabled);
            this.panelInsidePreview.Location = new System.Drawing.Point(0, 44);
            this.panelInsidePreview.Name = "panelInsidePreview";
            this.panelInsidePreview.Size = new System.Drawing.Size(326, 536);
            this.panelInsidePreview.TabIndex = 41;
            // 
            // pictPowerOver
            // 
            this.pictPowerOver.BackColor = System.Drawing.Color.Transparent;
            this.pictPowerOver.Image = ((System.Drawing.Image)(resources.GetObject("pictPowerOver.Image")));
            this.pictPowerOver.Location = new System.Drawing.Point(139, 3);
            this.pictPowerOver.Name = "pictPowerOver";
            this.pictPowerOver.Size = new System.Drawing.Size(51, 46);
            this.pictPowerOver.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictPowerOver.TabIndex = 10;
            this.pictPowerOver.TabStop = false;
            this.pictPowerOver.Visible = false;
            // 
            // labelCancel
            // 
            this.labelCancel.BackColor = System.Drawing.Color.Transparent;
            this.labelCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelCancel.ForeColor = System.Drawing.Color.Black;
            this.labelCancel.Location = new System.Drawing.Point(45, 354);
            this.labelCancel.Name = "labelCancel";
            this.labelCancel.Size = new System.Drawing.Size(85, 16);
            this.labelCancel.TabIndex = 5;
            this.labelCancel.Text = "Cancel Survey";
            this.labelCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelCancel.Visible = false;
            this.labelCancel.MouseLeave += new System.EventHandler(this.labelCancel_MouseLeave);
            this.labelCancel.Click += new System.EventHandler(this.labelCancel_Click);
            this.labelCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelCancel_MouseDown);
            this.labelCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelCancel_MouseUp);
            this.labelCancel.MouseEnter += new System.EventHandler(this.labelCancel_MouseEnter);
            // 
            // mSurveySummaryControl
            // 
            this.mSurveySummaryControl.BackColor = System.Drawing.Color.White;
            this.mSurveySummaryControl.Location = new System.Drawing.Point(44, 82);
            this.mSurveySummaryControl.Name = "mSurveySummaryControl";
            this.mSurveySummaryControl.Size = new System.Drawing.Size(241, 267);
            this.mSurveySummaryControl.SurveyName = "New Survey";
            this.mSurveySummaryControl.TabIndex = 6;
            // 
            // mQuestionControl
            // 
            this.mQuestionControl.BackColor = System.Drawing.Color.White;
            this.mQuestionControl.IsActive = true;
            this.mQuestionControl.Location = new System.Drawing.Point(44, 82);
            this.mQuestionControl.Name = "mQuestionControl";
            this.mQuestionControl.Text = "mQuestionControl";
            this.mQuestionControl.Size = new System.Drawing.Size(241, 267);
            this.mQuestionControl.TabIndex = 0;
            // 
            // pictPowerOn
            // 
            this.pictPowerOn.BackColor = System.Drawing.Color.Transparent;
            this.pictPowerOn.Image = ((System.Drawing.Image)(resources.GetObject("pictPowerOn.Image")));
            this.pictPowerOn.Location = new System.Drawing.Point(139, 3);
            this.pictPowerOn.Name = "pictPowerOn";
            this.pictPowerOn.Size = new System.Drawing.Size(51, 46);
            this.pictPowerOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictPowerOn.TabIndex = 9;
            this.pictPowerOn.TabStop = false;
            this.pictPowerOn.Visible = false;
            // 
            // pictPowerOff
            // 
            this.pictPowerOff.BackColor = System.Drawing.Color.Transparent;
            this.pictPowerOff.Image = ((System.Drawing.Image)(resources.GetObject("pictPowerOff.Image")));
            this.pictPowerOff.Location = new System.Drawing.Point(139, 3);
            this.pictPowerOff.Name = "pictPowerOff";
            this.pictPowerOff.Size = new System.Drawing.Size(51, 46);
            this.pictPowerOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictPowerOff.TabIndex = 8;
            this.pictPowerOff.TabStop = false;
            this.pictPowerOff.Visible = false;
            // 
            // panelDisabled
            // 
            this.panelDisabled.BackColor = System.Drawing.Color.DimGray;
            this.panelDisabled.Location = new System.Drawing.Point(41, 56);
            this.panelDisabled.Name = "panelDisabled";
            this.panelDisabled.Size = new System.Drawing.Size(246, 320);
            this.panelDisabled.TabIndex = 7;
            this.panelDisabled.Visible = false;
            // 
            // btnFullPreview
            // 
            this.btnFullPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.btnFullPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFullPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnFullPreview.Image = global::SurveyToGo.Builder.STGBuilderResource.pda_blue_32x321;
            this.btnFullPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFullPreview.Location = new System.Drawing.Point(91, 0);
            this.btnFullPreview.Name = "btnFullPreview";
            this.btnFullPreview.Size = new System.Drawing.Size(180, 41);
            this.btnFullPreview.TabIndex = 42;
            this.btnFullPreview.Text = "Run In Emulator";
            this.btnFullPreview.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFullPreview.UseVisualStyleBackColor = true;
            this.btnFullPreview.Click += new System.EventHandler(this.btnFullPreview_Click);
            // 
            // PeviewControlPPC
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnFullPreview);
            this.Controls.Add(this.panelInsidePreview);
            this.Name = "PeviewControlPPC";
            this.Size = new System.Drawing.Size(326, 580);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.PeviewControlPPC_Layout);
            this.panelInsidePreview.ResumeLayout(false);
            this.panelInsidePreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictPowerOver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictPowerOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictPowerOff)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Centres the phone panel horizontally. It is centred vertically only when the control is
        /// taller than the panel, and never placed above y=44. The button is centred in the band
        /// above the panel, at least 3 pixels down. For example, a height of 700 gives 350-268=82
        /// for the panel and 41-20=21 for the button. A height of 580 gives 22, raised to 44, and
        /// the button lands at 3.
        /// </summary>
        private void PeviewControlPPC_Layout(object sender, LayoutEventArgs e)
        {
            int Left = ((this.Width / 2) - (panelInsidePreview.Width / 2));
            int Top = ((this.Height / 2) - (panelInsidePreview.Height / 2));

            //*** Center the Panel ***
            panelInsidePreview.Left = Left;
            if (this.Height > panelInsidePreview.Height)
            {
                panelInsidePreview.Top = Math.Max(44, Top);
            }

            //*** Center the Full Preview Button Horizontally ***
            Left = ((this.Width / 2) - (btnFullPreview.Width / 2));
            Top = (panelInsidePreview.Top / 2) - (btnFullPreview.Height / 2);

            //*** Set Button in Postion ***
            this.btnFullPreview.Left = Left;
            this.btnFullPreview.Top = Math.Max(3, Top);
        }

        #region Power Button Handler

        private void labelCancel_MouseEnter(object sender, EventArgs e)
        {
            this.labelCancel.BackColor = Color.WhiteSmoke;
        }

        private void labelCancel_MouseDown(object sender, MouseEventArgs e)
        {
           this.labelCancel.BackColor = Color.LightGray;
        }

        private void labelCancel_MouseUp(object sender, MouseEventArgs e)
        {
            this.labelCancel.BackColor = Color.WhiteSmoke;
        }

        private void labelCancel_MouseLeave(object sender, EventArgs e)
        {
            labelCancel.BackColor = Color.Transparent;
        }

        private void labelCancel_Click(object sender, EventArgs e)
        {
            mSurveyEngine.GotoSurvey();
        }

        /// <summary>
        /// The Cancel Survey label is visible only while something other than the survey itself is
        /// selected.
        /// </summary>
        private void mSurveyEngine_SelectedItemChanged(object sender, EventArgs e)
        {
            labelCancel.Visible = (mSurveyEngine.SelectedItemType != eSelectedItemType.Survey);
        }

        private void btnPower_Click(object sender, EventArgs e)
        {
            this.IsActive = !this.mIsActive;
        }

        #endregion

        #region Options Events

        /// <summary>
        /// Every survey edit asks the emulator proxy singleton to restart the survey.
        /// </summary>
        private void mSurveyEngine_SurveyChanged(object sender, EventArgs e)
        {
            Emulator.EmulatorProxy.Instance.DoRestartSurvey();
        }

        private void mSurveyEngine_SurveyLanguageChanged(object sender, EventArgs e)
        {
            Emulator.EmulatorProxy.Instance.DoRestartSurvey();
        }

        #endregion

        #region Emulator Events

		private void btnFullPreview_Click(object sender, EventArgs e)
		{
			// The restart handler uses the same -1 question index.
			this.StartEmulator(-1);
		}

        /// <summary>
        /// Saves the survey to a file first; a null or empty path stops here with nothing started.
        /// Otherwise it starts the emulator with the current user's ID. It then loads the saved
        /// file with the current language, the given question index and the engine's instance ID,
        /// and finally reports usage. The file must be written before LoadSurvey, whose message
        /// carries only its path.
        /// </summary>
        public void StartEmulator(int inQuestionIdx)
        {
            string filePath = EmulatorHelper.SaveSurveyToFile(mSurveyEngine);
            
            
            if (!string.IsNullOrEmpty(filePath))
            {
                Cursor.Current = Cursors.WaitCursor;
                
                SurveyToGo.Client.Emulator.ConnectionMessageData cmdData = Client.Emulator.ConnectionMessageData.CreateFrom();
                cmdData.UserId = WebServices.DBMain.UserID;
                Emulator.EmulatorProxy.Instance.Start(cmdData);

                Client.Emulator.LoadSurveyData lsData = new SurveyToGo.Client.Emulator.LoadSurveyData();
                lsData.FullSurveyPath = filePath;
                lsData.CurrLangID = this.mSurveyEngine.Survey.CurrentLanguageID;
				lsData.QuestionIdx = inQuestionIdx;
                lsData.InstanceId = mSurveyEngine.InstanceID;
                Emulator.EmulatorProxy.Instance.LoadSurvey(lsData);
                ReportRunEmu(inQuestionIdx);                
                
                Cursor.Current = Cursors.Default;
            }
        }

        private void EmulatorProxy_RestartEmulator(object sender, EventArgs e)
        {
            // Outside an active survey the restart request is dropped.
            if (mMainFormControl.IsActiveSurvey)
            {
                StartEmulator(-1);
            }
        }

        /// <summary>
        /// Sends a RUN_EMU usage record whose parameter reads, for example, LANG[2] QIDX[-1]. Any
        /// failure is swallowed, so reporting never interrupts the emulator launch.
        /// </summary>
        private void ReportRunEmu(int inQuestionIdx)
        {
            try
            {
                string param = string.Format("LANG[{0}] QIDX[{1}]", mSurveyEngine.Survey.CurrentLanguageID, inQuestionIdx);
                UsageHelper.ReportState(WebServices.Services.DBMain.eUsageState.RUN_EMU, mSurveyEngine.Survey, param);
            }
            catch
            {
                
            }
        }

        #endregion

    }

}
