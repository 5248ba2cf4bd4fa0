/*
 * Wizard page where the user picks the survey to export. The chosen survey is written into the
 * shared ExportInfo through SetSurvey, and that choice decides whether Next and the settings links
 * are enabled. When a survey ID is already known, the page either filters the list down to that
 * one ID on Load or waits for the storing control's Ready event and selects it on a one-shot timer
 * tick. For results exports, OnNext and the two settings links load saved export settings through
 * InitFromCache. With page skipping on, that method drops the provider page at index 2 and appends
 * the provider's own page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SurveyToGo.Storing;
using System.Data;
using System.IO;
using SurveyToGo.Providers;
using SurveyToGo.WebServices;
using SurveyToGo.Storing.GUI;
using Lorbenix.UILib.Wizard;

namespace SurveyToGo.ExportWizard
{
	public class WPageSelectSurvey : WizPage
	{
		private SurveyToGo.Storing.GUI.StoringControl storingControl1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.PictureBox pictureBox1;
        private Timer timerSelectSurvey;
        private bool mUseWS = false;
        private CheckBox checkSaveSettings;
        private Panel panelHiding;
        private ISurveyStore mStore;
        private LinkLabel lnkLoadSettings;
        private OpenFileDialog ofdSettings;
        private LinkLabel lnkEditSetting;
        protected ExportInfo mExportInfo;

        /// <summary>
        /// Set when the export info already holds a survey or an ID. It stops storingControl1_Ready
        /// from starting the timer and makes Load filter the list to that single ID.
        /// </summary>
        bool mNoTimer;

		public WPageSelectSurvey(ExportInfo inExportInfo, bool inUseWebService, ISurveyStore inStore)
		{
			//
			// Required for Windows Form Designer support
			//
            mUseWS = inUseWebService;
            mStore = inStore;
			InitializeComponent();
            storingControl1.SetStore(inStore);
            mExportInfo = inExportInfo;
            // A preset survey switches the storing control to a compact, name-only list with only
            // a level-up toolbar, which selects its first item.
            if (mExportInfo.HasSurvey || mExportInfo.SurveyID != Guid.Empty)
            {
                storingControl1.ShowNameAndNotPath = true;
                storingControl1.Text = "Select Survey: ";
                storingControl1.NoContextMenu = true;
                storingControl1.OpenSaveButtons = false;
                storingControl1.SelectFirstItem = true;
                storingControl1.ToolBarType = SurveyToGo.Storing.GUI.eToolBarType.etbtOnlyLvlUp;
                mNoTimer = true;
            }

            Anchor = (AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom);
		}

        public string StoringPath
        {
            get { return storingControl1.StoringPath; }
            set { storingControl1.StoringPath = value; }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPageSelectSurvey));
            this.storingControl1 = new SurveyToGo.Storing.GUI.StoringControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.timerSelectSurvey = new System.Windows.Forms.Timer(this.components);
            this.checkSaveSettings = new System.Windows.Forms.CheckBox();
            this.panelHiding = new System.Windows.Forms.Panel();
            this.lnkLoadSettings = new System.Windows.Forms.LinkLabel();
            this.ofdSettings = new System.Windows.Forms.OpenFileDialog();
            this.lnkEditSetting = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // storingControl1
            // 
            this.storingControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.storingControl1.BackColor = System.Drawing.SystemColors.Control;
            this.storingControl1.buttonOkText = "Open";
            this.storingControl1.DlgMode = SurveyToGo.Storing.GUI.eDlgMode.OpenSurvey;
            this.storingControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.storingControl1.Location = new System.Drawing.Point(0, 0);
            this.storingControl1.Name = "storingControl1";
            this.storingControl1.NoContextMenu = false;
            this.storingControl1.OnlyResults = false;
            this.storingControl1.OpenSaveButtons = false;
            this.storingControl1.SelectFirstItem = false;
            this.storingControl1.SelectFolder = false;
            this.storingControl1.ShowDeleted = false;
            this.storingControl1.ShowNameAndNotPath = false;
            this.storingControl1.ShowSurveyCombo = false;
            this.storingControl1.Size = new System.Drawing.Size(480, 160);
            this.storingControl1.TabIndex = 0;
            this.storingControl1.ToolBarType = SurveyToGo.Storing.GUI.eToolBarType.etbtAll;
            this.storingControl1.UseWebService = true;
            this.storingControl1.Ready += new System.EventHandler(this.storingControl1_Ready);
            this.storingControl1.OK += new System.EventHandler(this.storingControl1_OK);
            this.storingControl1.SelectedSurveyChanged += new System.EventHandler(this.storingControl1_SelectedSurveyChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.labelInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(8, 168);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(464, 56);
            this.panel1.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // labelInfo
            // 
            this.labelInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelInfo.Location = new System.Drawing.Point(40, 10);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(400, 30);
            this.labelInfo.TabIndex = 3;
            this.labelInfo.Text = "Select the survey who\'s results data you want to export to file. NOTE: The list c" +
                "ontains only surveys which has results.";
            // 
            // timerSelectSurvey
            // 
            this.timerSelectSurvey.Tick += new System.EventHandler(this.timerSelectSurvey_Tick);
            // 
            // checkSaveSettings
            // 
            this.checkSaveSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkSaveSettings.Checked = true;
            this.checkSaveSettings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSaveSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkSaveSettings.Location = new System.Drawing.Point(8, 152);
            this.checkSaveSettings.Name = "checkSaveSettings";
            this.checkSaveSettings.Size = new System.Drawing.Size(104, 16);
            this.checkSaveSettings.TabIndex = 2;
            this.checkSaveSettings.Text = "Save Settings";
            // 
            // panelHiding
            // 
            this.panelHiding.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelHiding.Location = new System.Drawing.Point(0, 0);
            this.panelHiding.Name = "panelHiding";
            this.panelHiding.Size = new System.Drawing.Size(480, 152);
            this.panelHiding.TabIndex = 3;
            // 
            // lnkLoadSettings
            // 
            this.lnkLoadSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkLoadSettings.AutoSize = true;
            this.lnkLoadSettings.Location = new System.Drawing.Point(353, 152);
            this.lnkLoadSettings.Name = "lnkLoadSettings";
            this.lnkLoadSettings.Size = new System.Drawing.Size(119, 13);
            this.lnkLoadSettings.TabIndex = 4;
            this.lnkLoadSettings.TabStop = true;
            this.lnkLoadSettings.Text = "Load Settings File...";
            this.lnkLoadSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLoadSettings_LinkClicked);
            // 
            // ofdSettings
            // 
            this.ofdSettings.Filter = "XML Files|*.xml";
            // 
            // lnkEditSetting
            // 
            this.lnkEditSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkEditSetting.AutoSize = true;
            this.lnkEditSetting.Location = new System.Drawing.Point(228, 153);
            this.lnkEditSetting.Name = "lnkEditSetting";
            this.lnkEditSetting.Size = new System.Drawing.Size(113, 13);
            this.lnkEditSetting.TabIndex = 5;
            this.lnkEditSetting.TabStop = true;
            this.lnkEditSetting.Text = "Edit Settings File...";
            this.lnkEditSetting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEditSetting_LinkClicked);
            // 
            // WPageSelectSurvey
            // 
            this.Controls.Add(this.lnkEditSetting);
            this.Controls.Add(this.lnkLoadSettings);
            this.Controls.Add(this.panelHiding);
            this.Controls.Add(this.checkSaveSettings);
            this.Controls.Add(this.storingControl1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Header = "Select Survey:";
            this.Name = "WPageSelectSurvey";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Load += new System.EventHandler(this.WPageSelectSurvey_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Replaces the page at index 2 with a fresh WPageSelectProvider whenever something else
        /// sits there, such as after InitFromCache removed the provider page.
        /// </summary>
        public override void OnBeforeShow(NavDirection Direction)
        {
            if (Direction == NavDirection.Forward)
            {
                if (!(Wizard.Pages[2] is WPageSelectProvider))
                {
                    Wizard.Pages.RemoveAt(2);
                    Wizard.Pages.Insert(2, new WPageSelectProvider(mExportInfo));
                }
            }

            // Saving settings only applies to results exports; for any other type the box is
            // disabled and unchecked.
            checkSaveSettings.Enabled = (mExportInfo.ExportType == ExportTypes.eetResult);
            checkSaveSettings.Checked = checkSaveSettings.Enabled && mExportInfo.mSaveSettings ;
            storingControl1.Enabled = true;
            panelHiding.Visible = false;
            Wizard.NextEnabled = mExportInfo.HasSurvey;
            lnkEditSetting.Enabled = lnkLoadSettings.Enabled = (mExportInfo.HasSurvey && mExportInfo.ExportType == ExportTypes.eetResult);
            // With a preset ID and a control that is not yet ready, the list is covered by
            // panelHiding and disabled until the timer tick selects the survey. Refresh paints the
            // wait message at once.
            if (mExportInfo.SurveyID != Guid.Empty && !storingControl1.IsReady)
            {
                this.labelInfo.Text = "Please wait while locating current survey...";
                storingControl1.Enabled = false;
                panelHiding.Visible = true;
                this.Refresh();
            }
            base.OnBeforeShow(Direction);
        }

        private void storingControl1_SelectedSurveyChanged(object sender, EventArgs e)
        {
            // A null selection disables Next but leaves the survey already stored in mExportInfo
            // unchanged.
            Wizard.NextEnabled = (storingControl1.SelectedSurvey != null);
            lnkEditSetting.Enabled = lnkLoadSettings.Enabled = (storingControl1.SelectedSurvey != null && mExportInfo.ExportType == ExportTypes.eetResult);
            if (storingControl1.SelectedSurvey != null)
            {
                mExportInfo.SetSurvey(storingControl1.SelectedSurvey);
            }
        }

        private void storingControl1_OK(object sender, EventArgs e)
        {
            // The control's OK event advances the wizard the same way the Next button does.
            OnNext();
        }

        private void timerSelectSurvey_Tick(object sender, EventArgs e)
        {
            // Disabled first so the selection runs only once per Ready event.
            timerSelectSurvey.Enabled = false;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            storingControl1.SelectSurveyByID(mExportInfo.SurveyID);
            storingControl1.Enabled = true;
            panelHiding.Visible = false;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            if (mExportInfo.HasSurvey)
            {
                Wizard.NextEnabled = true;
                lnkEditSetting.Enabled = lnkLoadSettings.Enabled = (mExportInfo.ExportType == ExportTypes.eetResult);
            }

            // Export types other than these two leave the label as it was, which may still be the
            // wait message.
            switch (mExportInfo.ExportType)
            {
                case ExportTypes.eetSurvey:
                    {
                        this.labelInfo.Text = "Select the survey who\'s data you want to export to file.";
                        break;
                    }
                case ExportTypes.eetResult:
                    {
                        this.labelInfo.Text = "Select the survey who\'s results data you want to export to file.";
                        break;
                    }
            }
        }

        public override void OnNext()
        {
            if (mExportInfo.ExportType == ExportTypes.eetResult)
                mExportInfo.mSaveSettings = checkSaveSettings.Checked;
            // Prompts only for a results export whose chosen survey already has cached settings.
            if ((mExportInfo.ExportType == ExportTypes.eetResult) && mExportInfo.HasSurvey && mExportInfo.Cache.IsCacheExist(mExportInfo.SurveyID))
            {
                // if the cache exist, and the user is using a results export, ask him if he wish to continue with the same settings.
                DialogResult res = MessageBox.Show(this, "The results of this survey has been exported before." +
                                                            "\nWould you like to use the same export settings?" +
                                                            "\nPress No to start with fresh settings","SurveyToGo", 
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                                                            MessageBoxDefaultButton.Button1);

                // Passing false as inSkipPages loads the cached settings but keeps the page list
                // as is. The returned success flag is not checked.
                bool errors = false;
                if (res != DialogResult.No)
                {            
                    this.InitFromCache(null, errors);
                }
            }
         	// Runs in every case, whether or not the prompt appeared or the cache loaded.
         	base.OnNext ();
        }


        /// <summary>
        /// Reads a DataSet from this survey's cache when inFileName is null, otherwise from the
        /// named file, and deserializes it into mExportInfo. Returns true only when deserialization
        /// succeeds; load errors are shown in a message box, not thrown. When it succeeds with
        /// skipping on, the provider page at index 2 is removed and the provider's file-select or
        /// custom export page is appended.
        /// </summary>
        public bool InitFromCache(string inFileName, bool inSkipPages)
        {
            bool res = false;
            string errorMessage;
            try
            {
                DataSet ds;
                if (inFileName == null)
                {
                    ds = mExportInfo.Cache.LoadSettings(mExportInfo.SurveyID);
                }
                else
                {
                    // The error text from this load is overwritten by DeSerialize's out parameter
                    // below.
                    ds = CacheSettingMgr.LoadSettings(inFileName, out errorMessage);
                }

                if (mExportInfo.DeSerialize(ds, true, out errorMessage))
                {
                    res = true;
                }
                else
                {
                    MessageBox.Show(this, "Could not load export settings. Please use the wizard. Error: " + errorMessage, "SurveyToGo");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Could not load export settings. Please use the wizard. Error: " + ex.ToString(), "SurveyToGo");
            }

            // Runs even when loading failed. A structure mismatch turns off page skipping but does
            // not change the returned result.
            if (!mExportInfo.SavedSettingsMatchSurvey)
            {
                if (inSkipPages)
                {
                    MessageBox.Show(this, "Saved settings do not match the current survey structure.\nYou must continue with editing mode.", "SurveyToGo");
                    inSkipPages = false;
                }
            }

            if (res)
            {
                if (inSkipPages)
                {
                    if (Wizard.Pages[2] is WPageSelectProvider)
                    {
                        Wizard.Pages.RemoveAt(2);
                    }

                    if (mExportInfo.Provider.UsesDefaultFileSave)
                    {
                        Wizard.Pages.Add(new WPageFileSelect(mExportInfo));
                    }
                    else
                    {
                        Wizard.Pages.Add(mExportInfo.Provider.GetExportPage(mExportInfo.ExportProps));
                    }
                }
            }
            return res;
        }

        private void storingControl1_Ready(object sender, EventArgs e)
        {
            if(mExportInfo.SurveyID != Guid.Empty)
            {
                // The timer starts only for a preset ID when Load has not already filtered the
                // list to it.
                timerSelectSurvey.Enabled = !mNoTimer;
            }
        }

        private void lnkLoadSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ofdSettings.ShowDialog(this) == DialogResult.OK)
            {
                // Settings that came from a file are not saved back.
                mExportInfo.mSaveSettings = false;
                // Advances only when the settings loaded; the page list has then already been
                // rearranged to skip ahead.
                if (InitFromCache(ofdSettings.FileName, true))
                {
                    base.OnNext();
                }
            }
        }

        private void lnkEditSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ofdSettings.ShowDialog(this) == DialogResult.OK)
            {
                mExportInfo.mSaveSettings = false;
                // Advances even if loading failed, and the page list is left unchanged.
                InitFromCache(ofdSettings.FileName, false);
                base.OnNext();
            }
        }

        private void WPageSelectSurvey_Load(object sender, EventArgs e)
        {
            if(mNoTimer)
            {
                // Restricts the storing control's list to the single preset survey ID, so the
                // timer-based selection is not needed.
                ISurveySearchFilter filt = storingControl1.CreateFilter();
                filt.SurveyIDs = new Guid[]{mExportInfo.SurveyID};
                storingControl1.Filter = filt;
                storingControl1.Enabled = true;
                panelHiding.Visible = false;
            }
        }
	}
}
