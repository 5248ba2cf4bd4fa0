/*
 * Shows a PC-style preview of the current survey in the builder, with a toolbar to edit PC client
 * properties and to run the survey in a PC emulator. The constructor puts a PCQuestionForm inside
 * the placeholder panel. Init must be called afterwards to bind the SurveyEngine and
 * MainFormControl, reset the fonts and subscribe to engine and emulator events. Survey and
 * language changes ask the emulator proxy to restart the survey. The proxy's RestartEmulator event
 * then reloads the survey from the start, but only while this survey is the active one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.WebServices;
using SurveyToGo.ControlLib;
using SurveyToGo.Emulator;
using SurveyToGo.Client.PCEmulator;
using SurveyToGo.ControlLib.Pocket;
using static SurveyToGo.ControlLib.Pocket.FontLib;
using SurveyToGo.SurveyModel;
using SurveyToGo.Logic;

namespace SurveyToGo.Builder.PeviewControls
{
    public class PreviewControlPC : UserControl
    {
        /// <summary>
        /// Floor for the preview panel width applied by the Layout handler.
        /// </summary>
        private const int kMininimumWidth = 440;
        private const int kMinimumHeight = 450;
        private SurveyEngine mSurveyEngine;
        private MainFormControl mMainFormControl;
        private PCQuestionForm mQuestionControl;
        /// <summary>
        /// Kept in step with the inner question form through the IsActive setter.
        /// </summary>
        protected bool mIsActive;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pTop;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton mnuEditPCProps;
        private System.Windows.Forms.ToolStripButton mnuRunInEmulator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private SurveyToGo.ControlLib.Pocket.BodyPanel pPCPreview;
        private System.Windows.Forms.Panel pPlaceholder;


        public PreviewControlPC()
        {
            InitializeComponent();

            // Created after InitializeComponent because pPlaceholder must already exist to host
            // it.
            mQuestionControl = new PCQuestionForm();
            mQuestionControl.Dock = DockStyle.Fill;
            pPlaceholder.Controls.Add(mQuestionControl);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.IsActive = true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsActive
        {
            // Setting the flag also pushes it to the question form, while reading it returns only
            // the local field.
            set
            {
                mIsActive = value;
                mQuestionControl.IsActive = value;
            }
            get
            {
                return mIsActive;
            }
        }

        #region [Intialization]

        /// <summary>
        /// Must run before StartPCEmulator or any subscribed handler, since those dereference
        /// mSurveyEngine and mMainFormControl. Calling it twice attaches every handler twice.
        /// </summary>
        internal void Init(SurveyEngine inSurveyEngine, MainFormControl inMainFormControl)
        {
            PCTopicFonts.SetFontSize(eFontSize.normal);
            PCAnswerFonts.SetFontSize(eFontSize.normal);
            PCQuestionFonts.SetFontSize(eFontSize.normal);
            PCGeneralFonts.SetFontSize(eFontSize.normal);

            mSurveyEngine = inSurveyEngine;
            mMainFormControl = inMainFormControl;

            mSurveyEngine.SurveyChanged += new EventHandler(mSurveyEngine_SurveyChanged);
            mSurveyEngine.SurveyLanguageChanged += new EventHandler(mSurveyEngine_SurveyLanguageChanged);

            mSurveyEngine.SurveyLoaded += new EventHandler(mSurveyEngine_SurveyLoaded);
            mSurveyEngine.SurveySaved += new EventHandler(mSurveyEngine_SurveySaved);

            mQuestionControl.Init(inSurveyEngine);

            // This is a static event, so the subscription outlives the instance unless it is
            // removed in Dispose.
            PCEmulatorProxy.RestartEmulator += new EventHandler(EmulatorProxy_RestartEmulator);
        }

        void mSurveyEngine_SurveySaved(object sender, EventArgs e)
        {
            // The designer creates this button disabled, so it only becomes usable after a save or
            // a load.
            mnuEditPCProps.Enabled = true;
        }

        void mSurveyEngine_SurveyLoaded(object sender, EventArgs e)
        {
            // After a load, the button is enabled only when the engine has a store.
            if (mSurveyEngine.SurveyStore != null)
            {
                mnuEditPCProps.Enabled = true;
            }
        }
        void mSurveyEngine_SurveyLanguageChanged(object sender, EventArgs e)
        {
            PCEmulatorProxy.Instance.DoRestartSurvey();
        }

        public void InitOptions()
        {
            mQuestionControl.InitOptions();
        }
        #endregion

        #region [Helper Methods]
        /// <summary>
        /// inQuestionIdx is passed to the emulator as the starting question, and both callers here
        /// pass -1. When the saved file path is null or empty, the emulator is not started and no
        /// usage is reported, although the PC properties are still fetched.
        /// </summary>
        public void StartPCEmulator(int inQuestionIdx)
        {
            // save the xml as a file
            string filePath = EmulatorHelper.SaveSurveyToFile(mSurveyEngine);

            // getting the pc dataset
            DataSet dsPcProps = EmulatorHelper.GetPCProps(mSurveyEngine.InstanceID);

            if (!string.IsNullOrEmpty(filePath))
            {
                // start the emulator
                Cursor.Current = Cursors.WaitCursor;
                // The emulator is started with the current user id before any survey load request
                // is sent.
                ConnectionMessageData data = ConnectionMessageData.CreateFrom();
                data.UserId = DBMain.UserID;
                PCEmulatorProxy.Instance.Start(data);

                LoadSurveyData loadData = new LoadSurveyData();
                loadData.SurveyFullPath = filePath;
                loadData.CurrLangID = mSurveyEngine.Survey.CurrentLanguageID;
                loadData.QuestionIdx = inQuestionIdx;
                loadData.PCPropsData = dsPcProps;
                loadData.InstanceId = mSurveyEngine.InstanceID;

                // send an event to start the survey
                PCEmulatorProxy.Instance.LoadSurvey(loadData);
                // Usage is reported only after the load request has been sent.
                ReportRunEmu(inQuestionIdx);

                Cursor.Current = Cursors.Default;
            }
        }

        private void ReportRunEmu(int inQuestionIdx)
        {
            try
            {
                // For example, language 2 and index -1 produce "LANG[2] QIDX[-1]".
                string details = string.Format("LANG[{0}] QIDX[{1}]",
                                               mSurveyEngine.Survey.CurrentLanguageID,
                                               inQuestionIdx);
                // Any exception from reporting is swallowed, so a launch is never interrupted by
                // reporting.
                UsageHelper.ReportState(WebServices.Services.DBMain.eUsageState.RunInEmulator,
                                        mSurveyEngine.Survey,
                                        details);
            }
            catch
            {
            }
        }
        #endregion

        #region [Resizing and repositioning]

        private void PreviewControlPC_Layout(object sender, LayoutEventArgs e)
        {
            // For example, a control 600 wide gets a 590-wide panel at left 5, leaving a 5-pixel
            // margin on each side.
            pPCPreview.Width = Math.Max(this.Width - 10, kMininimumWidth);
            pPCPreview.Left = 5;
        }

        #endregion

        #region [EventHandlers]
        private void mSurveyEngine_SurveyChanged(object sender, EventArgs e)
        {
            PCEmulatorProxy.Instance.DoRestartSurvey();
        }

        #region [EmulatorProxy Events]
        void EmulatorProxy_RestartEmulator(object sender, EventArgs e)
        {
            // Inactive surveys ignore proxy restarts, and the active one restarts from the first
            // question.
            if (mMainFormControl.IsActiveSurvey)
            {
                StartPCEmulator(-1);
            }
        }
        #endregion
        private void mnuEditPCProps_Click(object sender, EventArgs e)
        {
            mMainFormControl.ShowPCProps();
        }

        private void mnuRunInEmulator_Click(object sender, EventArgs e)
        {
            StartPCEmulator(-1);
        }

        #endregion

        #region [Dispose]

        protected override void Dispose(bool disposing)
        {
            // The unsubscribe runs whenever disposing, even when components is null.
            if (disposing)
            {
                try
                {
                    // Removing with a fresh delegate works because delegates compare equal by
                    // target and method. A failure here is ignored so that the rest of disposal
                    // still runs.
                    PCEmulatorProxy.RestartEmulator -= new EventHandler(EmulatorProxy_RestartEmulator);
                }
                catch
                {
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base dispose runs whether or not disposing is true.
            base.Dispose(disposing);
        }
        #endregion

#region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.pTop = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.mnuEditPCProps = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRunInEmulator = new System.Windows.Forms.ToolStripButton();
            this.pPCPreview = new SurveyToGo.ControlLib.Pocket.BodyPanel();
            this.pPlaceholder = new System.Windows.Forms.Panel();
            this.pTop.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pPCPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // pTop
            // 
            this.pTop.Controls.Add(this.toolStrip1);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTop.Location = new System.Drawing.Point(0, 0);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(459, 32);
            this.pTop.TabIndex = 2;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditPCProps,
            this.toolStripSeparator1,
            this.mnuRunInEmulator});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(459, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStripPCPreview";
            // 
            // mnuEditPCProps
            // 
            this.mnuEditPCProps.Enabled = false;
            this.mnuEditPCProps.Image = global::SurveyToGo.Builder.STGBuilderResource.Computer;
            this.mnuEditPCProps.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuEditPCProps.Name = "mnuEditPCProps";
            this.mnuEditPCProps.Size = new System.Drawing.Size(113, 22);
            this.mnuEditPCProps.Text = "Edit PC Properties";
            this.mnuEditPCProps.ToolTipText = "Magane the PC client properties";
            this.mnuEditPCProps.Click += new System.EventHandler(this.mnuEditPCProps_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // mnuRunInEmulator
            // 
            this.mnuRunInEmulator.Image = global::SurveyToGo.Builder.STGBuilderResource.Pc;
            this.mnuRunInEmulator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuRunInEmulator.Name = "mnuRunInEmulator";
            this.mnuRunInEmulator.Size = new System.Drawing.Size(104, 22);
            this.mnuRunInEmulator.Text = "Run In Emulator";
            this.mnuRunInEmulator.ToolTipText = "Run the current survey in the PC Emulator.";
            this.mnuRunInEmulator.Click += new System.EventHandler(this.mnuRunInEmulator_Click);
            // 
            // pPCPreview
            // 
            this.pPCPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pPCPreview.BackColor = System.Drawing.Color.White;
            this.pPCPreview.BorderColor = System.Drawing.Color.Gray;
            this.pPCPreview.BorderWidth = 2;
            this.pPCPreview.Controls.Add(this.pPlaceholder);
            this.pPCPreview.Curvature = 10;
            this.pPCPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.pPCPreview.Location = new System.Drawing.Point(3, 40);
            this.pPCPreview.Name = "pPCPreview";
            this.pPCPreview.Padding = new System.Windows.Forms.Padding(5);
            this.pPCPreview.Size = new System.Drawing.Size(456, 530);
            this.pPCPreview.TabIndex = 3;
            this.pPCPreview.Text = "pPCPreview";
            // 
            // pPlaceholder
            // 
            this.pPlaceholder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pPlaceholder.Location = new System.Drawing.Point(12, 20);
            this.pPlaceholder.Name = "pPlaceholder";
            this.pPlaceholder.Size = new System.Drawing.Size(436, 500);
            this.pPlaceholder.TabIndex = 0;
            // 
            // PreviewControlPC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pPCPreview);
            this.Controls.Add(this.pTop);
            this.MaximumSize = new System.Drawing.Size(0, 580);
            this.MinimumSize = new System.Drawing.Size(459, 0);
            this.Name = "PreviewControlPC";
            this.Size = new System.Drawing.Size(459, 580);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.PreviewControlPC_Layout);
            this.pTop.ResumeLayout(false);
            this.pTop.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pPCPreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }
#endregion
    }
}
