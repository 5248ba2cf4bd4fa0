/*
 * Shows the open survey's header and turns edits made in it back into engine calls. Init stores a
 * SurveyEngine and subscribes to its events. Those handlers refresh the name, description, result
 * count, sealed icon and language combo, then call UpdateLocations to lay them out around a chat
 * browser docked on the right. The mode radio buttons, the language combo and the RTL check box
 * write back to the engine. Three mHandle… flags let code set those controls without their
 * handlers writing back. Two WinForms timers defer work: one merges bursts of activity events into
 * a single icon update, and the other reloads the chat page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.ControlLib;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// Header bar for the survey designer: name, description, result count, device icons, mode
	/// radio buttons, editing language and RTL flag, plus a chat panel docked on the right. Init
	/// must run before any engine event or layout method, since they all read mSurveyEngine.
	/// </summary>
	public class SurveyInfoBarControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Docked to fill, so it takes whatever width the right-docked browser leaves.
		/// </summary>
		private BGPanel pnlMain;
		private SurveyToGo.ControlLib.Pocket.PictureBoxUsurper pictBoxBG;
		/// <summary>
		/// These wrappers are created in InitTransControls, and the rest of the class reads and
		/// sets label text and position through them rather than through the plain labels.
		/// </summary>
		private SurveyToGo.ControlLib.LabelTrans lblSurveyNameTrans;
		private SurveyToGo.ControlLib.LabelTrans lblSurveyDescTrans;
		private SurveyToGo.ControlLib.LabelTrans lblCurrentResultsTrans;
		private SurveyToGo.ControlLib.LabelTrans lblActiveInTrans;
		private SurveyToGo.ControlLib.LabelTrans lblResultsCountTrans;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblSurveyName;
		private System.Windows.Forms.PictureBox pictBoxSurveySealed;
		private System.Windows.Forms.Label lblSurveyDesc;
		private System.Windows.Forms.Label lblResultsCount;
		private System.Windows.Forms.Label lblCurrentResults;
		private System.Windows.Forms.Label lblActiveIn;
		private System.Windows.Forms.PictureBox pictBoxPC;
		private System.Windows.Forms.PictureBox pictBoxWeb;
		private System.Windows.Forms.PictureBox pictBoxPDA;
		private System.Windows.Forms.PictureBox pictBoxMobile;
		/// <summary>
		/// The load, seal and active-on events enable this timer, and its tick runs
		/// UpdateActiveStates. No interval is set, so the WinForms default of 100 ms applies.
		/// </summary>
		private System.Windows.Forms.Timer timerResetActive;
		private System.Windows.Forms.Label lblMode;
		private System.Windows.Forms.RadioButton rbDraft;
		private System.Windows.Forms.RadioButton rbTest;
		private System.Windows.Forms.RadioButton rbProduction;
		private System.Windows.Forms.RadioButton rbClosed;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.LinkLabel lnkRefresh;
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.ComboBox ddlLanguage;
		private System.Windows.Forms.CheckBox chkIsRTL;
		/// <summary>
		/// Designed 201 px wide and hidden. It becomes visible only when a top-level page completes
		/// while mShowLivePerson is true.
		/// </summary>
		private ExtendedWebBrowser wb;
		private System.Windows.Forms.Timer timerLivePerson;

		/// <summary>
		/// SafeChangeSurveyMode picks one of these prompts, according to the mode button that has
		/// just been checked.
		/// </summary>
		protected const string kMoveToDraft = "You have chosen to move the survey back to draft mode. This will remove the survey from the device.\r\nAre you sure you want to move the survey back to draft mode?";
		protected const string kMoveToTest = "You have chosen to move the survey to test mode. In test mode the survey is synched to the device & results are marked as test. You can accumulate up to 10 test results. Any result after 10 will override the previous results.\r\nAre you sure you want to move the survey to test mode?";
		protected const string kMoveToProduction = "You have chosen to move the survey to production mode. In production mode the survey is synched to the device and results are marked as live.\r\nAre you sure you want to move the survey to production mode?";
		protected const string kMoveToClosed = "You have chosen to move the survey back to closed mode. This will remove the survey from the device.\r\nAre you sure you want to move the survey to closed mode?";

		/// <summary>
		/// Stays null until Init runs.
		/// </summary>
		protected SurveyEngine mSurveyEngine;
		/// <summary>
		/// Any SurveyChanged sets it and SurveySaved clears it, so it marks whether the "*" rename
		/// has already happened since the last save.
		/// </summary>
		protected bool mDirtySurvey;
		/// <summary>
		/// Holds the mode last loaded or accepted. A cancelled prompt reverts to it, and the
		/// promptless path compares against it.
		/// </summary>
		protected eSurveyMode mLastSurveyMode;
		/// <summary>
		/// While false, SurveyMode_Change ignores CheckedChanged, so code can move the radio
		/// buttons without prompting or saving.
		/// </summary>
		protected bool mHandleSurveyModeChange = true;
		/// <summary>
		/// While false, ddlLanguage_SelectedIndexChanged does nothing, so a rebuild of the combo
		/// does not change CurrentLanguageID.
		/// </summary>
		protected bool mHandleLanguageChange = true;
		/// <summary>
		/// SetIsRTL clears this while it updates the check box, so chkIsRTL_CheckedChanged does not
		/// write the shown value back.
		/// </summary>
		protected bool mHandleRTLChange = true;
        /// <summary>
        /// Holds the out value from UrlHelper.GetURL. wb_DocumentCompleted later applies it to
        /// wb.Visible.
        /// </summary>
        private bool mShowLivePerson = false;

		public SurveyInfoBarControl()
		{
			InitializeComponent();

			// Must follow InitializeComponent, because it wraps labels that InitializeComponent
			// creates.
			InitTransControls();
		}

		/// <summary>
		/// Call once per engine; each call adds another set of handlers, so every event would then
		/// be handled twice.
		/// </summary>
		public void Init(SurveyEngine inSurveyEngine)
		{
			mSurveyEngine = inSurveyEngine;
			mSurveyEngine.ResultsChanged += new EventHandler(mSurveyEngine_ResultsChanged);
			mSurveyEngine.SealedChanged += new EventHandler(mSurveyEngine_SealedChanged);
			mSurveyEngine.SurveyChanged += new EventHandler(mSurveyEngine_SurveyChanged);
			mSurveyEngine.SurveyLoaded += new EventHandler(mSurveyEngine_SurveyLoaded);
			mSurveyEngine.SurveyRenamed += new EventHandler(mSurveyEngine_SurveyRenamed);
			mSurveyEngine.SurveySaved += new EventHandler(mSurveyEngine_SurveySaved);
			mSurveyEngine.ActiveOnChanged += new EventHandler(mSurveyEngine_ActiveOnChanged);
			mSurveyEngine.SurveyUpdateLanguages += new EventHandler(mSurveyEngine_SurveyUpdateLanguages);

            // If no survey is loaded yet, this does nothing. The page is then first loaded when
            // UpdateName sees the name change on SurveyLoaded.
            LoadLivePerson();
        }

        /// <summary>
        /// Asks UrlHelper for the chat address for the current survey name, along with whether the
        /// panel should show. An empty address leaves the current page and the timer as they were.
        /// </summary>
        private void LoadLivePerson()
        {
            try
            {
                if (mSurveyEngine.Survey != null)
                {
                    bool showLivePerson;
                    string realUrl = UrlHelper.GetURL(SurveyToGo.WebServices.Services.DBMain.eUrlType.LIVE_PERSON, string.Empty, mSurveyEngine.Survey.mName, -1, out showLivePerson);
                    // Navigation is opened only for this load; wb_DocumentCompleted closes it
                    // again, so the loaded page cannot navigate the panel.
                    wb.AllowNavigation = true;
                    mShowLivePerson = showLivePerson;

                    if (!string.IsNullOrEmpty(realUrl))
                    {
                        // Reloads every 300000 ms (5 minutes) through timerLivePerson_Tick.
                        timerLivePerson.Enabled = true;
                        wb.Navigate(realUrl);
                    }
                }
            }
            catch (Exception)
            {
                // On any failure the panel is hidden and the layout reclaims its width.
                wb.Visible = false;
                UpdateLocations();
            }
        }

        /// <summary>
        /// The designer's background picture and its PictureBoxUsurper wrapper are both hidden
        /// here, so pnlMain's white background shows instead.
        /// </summary>
        protected void InitTransControls()
		{
			pictBoxBG = new PictureBoxUsurper(pictureBox1, Color.White, Color.White);

			pictureBox1.Visible = false;
			pictBoxBG.Visible = false;

			lblSurveyDescTrans = new LabelTrans(lblSurveyDesc);
			lblSurveyNameTrans = new LabelTrans(lblSurveyName);
			lblCurrentResultsTrans = new LabelTrans(lblCurrentResults);
			lblActiveInTrans = new LabelTrans(lblActiveIn);
			lblResultsCountTrans = new LabelTrans(lblResultsCount);
		}


		//Populate the Languages Combo box with the survey's languages
		private void InitLanguages(int inSelectedLanguageID)
		{
			// The finished item order is an optional "(Default)" placeholder, then each survey
			// language in SurveyLanguages order, then "<New Language>".
			int itemIndex = -1;
			int selectItemIndex = 0;
			bool haveDefault = false;
			bool foundSelected = false;

			ddlLanguage.Items.Clear();

			// -999 means "use the survey's current language if one is set". Otherwise the given ID
			// is matched, and no match selects index 0.
			if(inSelectedLanguageID == -999 && mSurveyEngine.Survey.CurrentLanguageID != -1)
			{
				inSelectedLanguageID = mSurveyEngine.Survey.CurrentLanguageID;
			}
			foreach(SurveyLanguage surveyLanguage in mSurveyEngine.Survey.SurveyLanguages)
			{
				itemIndex = ddlLanguage.Items.Add(new LangComboItem(surveyLanguage));
				
				if(surveyLanguage.LangID == inSelectedLanguageID)
				{
					selectItemIndex = itemIndex;
					foundSelected = true;
				}
				// ddlLanguage_SelectedIndexChanged maps index 0 to CurrentLanguageID -1 whichever
				// item sits there, so a LangID of -1 marks the default language.
				if(surveyLanguage.LangID == -1)
				{
					haveDefault = true;
				}
			}
			// The last item always means "create a language"; ddlLanguage_SelectedIndexChanged
			// relies on that position.
			ddlLanguage.Items.Add(new LangComboItem("<New Language>"));
			// Index 0 must be the default language. When no language has LangID -1, a placeholder
			// is inserted there and a found selection shifts by one. For example, with [A(3),
			// B(5)] and 5 selected, B moves from 1 to 2.
			if(!haveDefault == true)
			{
				ddlLanguage.Items.Insert(0, new LangComboItem("(Default)"));
				if(foundSelected)
				{
					selectItemIndex++;
				}
			}
			// Raises SelectedIndexChanged. Callers clear mHandleLanguageChange first, so this does
			// not write back to the survey.
			ddlLanguage.SelectedIndex = selectItemIndex;

			// Runs after the selection is set, because SetIsRTL reads the selected item.
			SetIsRTL();
		}

		/// <summary>
		/// Reads the radio buttons rather than the engine, so after a click it reports the newly
		/// picked mode.
		/// </summary>
		public eSurveyMode GetSurveyMode()
		{
			// With no button checked this reports draft.
			eSurveyMode returnSurveyMode = eSurveyMode.Draft;

			if(rbDraft.Checked)
			{
				returnSurveyMode = eSurveyMode.Draft;
			}
			else if(rbProduction.Checked)
			{
				returnSurveyMode = eSurveyMode.Production;
			}
			else if(rbTest.Checked)
			{
				returnSurveyMode = eSurveyMode.Test;
			}
			else if(rbClosed.Checked)
			{
				returnSurveyMode = eSurveyMode.Closed;
			}

			return returnSurveyMode;
		}

		public void DoExternalSetSurveyMode(eSurveyMode inSurveyMode)
		{
			// Saved so the caller's setting is the one in force when the method returns.
			bool prevHandleSurveyModeChange = mHandleSurveyModeChange;
			mHandleSurveyModeChange = false;
			// Clearing all four first means that checking the target raises CheckedChanged even
			// when that button was already checked.
			rbTest.Checked = false;
			rbProduction.Checked = false;
			rbDraft.Checked = false;
			rbClosed.Checked = false;
			// Handling comes back to the caller's setting before the target button is checked.
			// Only the clearing above is always silent; the new selection goes through
			// SurveyMode_Change as a click would, unless the caller had turned handling off.
			mHandleSurveyModeChange = prevHandleSurveyModeChange;

			switch(inSurveyMode)
			{
				case eSurveyMode.Draft :
				{
					rbDraft.Checked = true;
					break;
				}
				case eSurveyMode.Test :
				{
					rbTest.Checked = true;
					break;
				}
				case eSurveyMode.Production :
				{
					rbProduction.Checked = true;
					break;
				}
				case eSurveyMode.Closed :
				{
					rbClosed.Checked = true;
					break;
				}
			}
			mHandleSurveyModeChange = prevHandleSurveyModeChange;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns both timers, so disposing it stops them.
			if (disposing)
			{
				if(components != null)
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurveyInfoBarControl));
            this.timerResetActive = new System.Windows.Forms.Timer(this.components);
            this.wb = new ExtendedWebBrowser();
            this.pnlMain = new SurveyToGo.Builder.BGPanel();
            this.chkIsRTL = new System.Windows.Forms.CheckBox();
            this.ddlLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.lnkRefresh = new System.Windows.Forms.LinkLabel();
            this.rbClosed = new System.Windows.Forms.RadioButton();
            this.rbProduction = new System.Windows.Forms.RadioButton();
            this.rbTest = new System.Windows.Forms.RadioButton();
            this.rbDraft = new System.Windows.Forms.RadioButton();
            this.lblMode = new System.Windows.Forms.Label();
            this.pictBoxMobile = new System.Windows.Forms.PictureBox();
            this.pictBoxPDA = new System.Windows.Forms.PictureBox();
            this.pictBoxWeb = new System.Windows.Forms.PictureBox();
            this.pictBoxPC = new System.Windows.Forms.PictureBox();
            this.lblResultsCount = new System.Windows.Forms.Label();
            this.lblActiveIn = new System.Windows.Forms.Label();
            this.lblCurrentResults = new System.Windows.Forms.Label();
            this.lblSurveyDesc = new System.Windows.Forms.Label();
            this.pictBoxSurveySealed = new System.Windows.Forms.PictureBox();
            this.lblSurveyName = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timerLivePerson = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMobile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxPDA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxWeb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxPC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxSurveySealed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // timerResetActive
            // 
            this.timerResetActive.Tick += new System.EventHandler(this.timerResetActive_Tick);
            // 
            // wb
            // 
            this.wb.AllowNavigation = false;
            this.wb.AllowWebBrowserDrop = false;
            this.wb.Dock = System.Windows.Forms.DockStyle.Right;
            this.wb.IsWebBrowserContextMenuEnabled = false;
            this.wb.Location = new System.Drawing.Point(799, 0);
            this.wb.MinimumSize = new System.Drawing.Size(20, 20);
            this.wb.Name = "wb";
            this.wb.ScriptErrorsSuppressed = true;
            this.wb.ScrollBarsEnabled = false;
            this.wb.Size = new System.Drawing.Size(201, 89);
            this.wb.TabIndex = 1;
            this.wb.Visible = false;
            this.wb.WebBrowserShortcutsEnabled = false;
            this.wb.NewWindow2 += new System.EventHandler<NewWindow2EventArgs>(this.OnNewWebBrowser);
            this.wb.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wb_DocumentCompleted);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.chkIsRTL);
            this.pnlMain.Controls.Add(this.ddlLanguage);
            this.pnlMain.Controls.Add(this.lblLanguage);
            this.pnlMain.Controls.Add(this.lnkRefresh);
            this.pnlMain.Controls.Add(this.rbClosed);
            this.pnlMain.Controls.Add(this.rbProduction);
            this.pnlMain.Controls.Add(this.rbTest);
            this.pnlMain.Controls.Add(this.rbDraft);
            this.pnlMain.Controls.Add(this.lblMode);
            this.pnlMain.Controls.Add(this.pictBoxMobile);
            this.pnlMain.Controls.Add(this.pictBoxPDA);
            this.pnlMain.Controls.Add(this.pictBoxWeb);
            this.pnlMain.Controls.Add(this.pictBoxPC);
            this.pnlMain.Controls.Add(this.lblResultsCount);
            this.pnlMain.Controls.Add(this.lblActiveIn);
            this.pnlMain.Controls.Add(this.lblCurrentResults);
            this.pnlMain.Controls.Add(this.lblSurveyDesc);
            this.pnlMain.Controls.Add(this.pictBoxSurveySealed);
            this.pnlMain.Controls.Add(this.lblSurveyName);
            this.pnlMain.Controls.Add(this.pictureBox1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(799, 89);
            this.pnlMain.TabIndex = 0;
            // 
            // chkIsRTL
            // 
            this.chkIsRTL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsRTL.AutoSize = true;
            this.chkIsRTL.BackColor = System.Drawing.Color.Transparent;
            this.chkIsRTL.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIsRTL.Location = new System.Drawing.Point(730, 39);
            this.chkIsRTL.Name = "chkIsRTL";
            this.chkIsRTL.Size = new System.Drawing.Size(62, 17);
            this.chkIsRTL.TabIndex = 15;
            this.chkIsRTL.Text = "Is RTL";
            this.chkIsRTL.UseVisualStyleBackColor = false;
            this.chkIsRTL.CheckedChanged += new System.EventHandler(this.chkIsRTL_CheckedChanged);
            // 
            // ddlLanguage
            // 
            this.ddlLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLanguage.DropDownWidth = 111;
            this.ddlLanguage.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlLanguage.FormattingEnabled = true;
            this.ddlLanguage.Location = new System.Drawing.Point(609, 59);
            this.ddlLanguage.Name = "ddlLanguage";
            this.ddlLanguage.Size = new System.Drawing.Size(180, 21);
            this.ddlLanguage.TabIndex = 14;
            this.ddlLanguage.SelectedIndexChanged += new System.EventHandler(this.ddlLanguage_SelectedIndexChanged);
            // 
            // lblLanguage
            // 
            this.lblLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguage.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanguage.Location = new System.Drawing.Point(609, 39);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(67, 13);
            this.lblLanguage.TabIndex = 13;
            this.lblLanguage.Text = "Language:";
            // 
            // lnkRefresh
            // 
            this.lnkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkRefresh.AutoSize = true;
            this.lnkRefresh.BackColor = System.Drawing.Color.Transparent;
            this.lnkRefresh.LinkArea = new System.Windows.Forms.LinkArea(1, 7);
            this.lnkRefresh.Location = new System.Drawing.Point(742, 3);
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.Size = new System.Drawing.Size(50, 17);
            this.lnkRefresh.TabIndex = 12;
            this.lnkRefresh.TabStop = true;
            this.lnkRefresh.Text = "[Refresh]";
            this.lnkRefresh.UseCompatibleTextRendering = true;
            this.lnkRefresh.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRefresh_LinkClicked);
            // 
            // rbClosed
            // 
            this.rbClosed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbClosed.AutoSize = true;
            this.rbClosed.BackColor = System.Drawing.Color.Transparent;
            this.rbClosed.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbClosed.Location = new System.Drawing.Point(471, 62);
            this.rbClosed.Name = "rbClosed";
            this.rbClosed.Size = new System.Drawing.Size(68, 18);
            this.rbClosed.TabIndex = 3;
            this.rbClosed.TabStop = true;
            this.rbClosed.Text = "Closed";
            this.rbClosed.UseVisualStyleBackColor = false;
            this.rbClosed.CheckedChanged += new System.EventHandler(this.SurveyMode_Change);
            // 
            // rbProduction
            // 
            this.rbProduction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbProduction.AutoSize = true;
            this.rbProduction.BackColor = System.Drawing.Color.Transparent;
            this.rbProduction.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbProduction.Location = new System.Drawing.Point(283, 62);
            this.rbProduction.Name = "rbProduction";
            this.rbProduction.Size = new System.Drawing.Size(165, 18);
            this.rbProduction.TabIndex = 2;
            this.rbProduction.TabStop = true;
            this.rbProduction.Text = "Production [Deployed]";
            this.rbProduction.UseVisualStyleBackColor = false;
            this.rbProduction.CheckedChanged += new System.EventHandler(this.SurveyMode_Change);
            // 
            // rbTest
            // 
            this.rbTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbTest.AutoSize = true;
            this.rbTest.BackColor = System.Drawing.Color.Transparent;
            this.rbTest.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTest.Location = new System.Drawing.Point(135, 62);
            this.rbTest.Name = "rbTest";
            this.rbTest.Size = new System.Drawing.Size(125, 18);
            this.rbTest.TabIndex = 1;
            this.rbTest.TabStop = true;
            this.rbTest.Text = "Test [Deployed]";
            this.rbTest.UseVisualStyleBackColor = false;
            this.rbTest.CheckedChanged += new System.EventHandler(this.SurveyMode_Change);
            // 
            // rbDraft
            // 
            this.rbDraft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbDraft.AutoSize = true;
            this.rbDraft.BackColor = System.Drawing.Color.Transparent;
            this.rbDraft.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDraft.Location = new System.Drawing.Point(56, 62);
            this.rbDraft.Name = "rbDraft";
            this.rbDraft.Size = new System.Drawing.Size(56, 18);
            this.rbDraft.TabIndex = 0;
            this.rbDraft.TabStop = true;
            this.rbDraft.Text = "Draft";
            this.rbDraft.UseVisualStyleBackColor = false;
            this.rbDraft.CheckedChanged += new System.EventHandler(this.SurveyMode_Change);
            // 
            // lblMode
            // 
            this.lblMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMode.AutoSize = true;
            this.lblMode.BackColor = System.Drawing.Color.Transparent;
            this.lblMode.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMode.Location = new System.Drawing.Point(3, 61);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(47, 16);
            this.lblMode.TabIndex = 11;
            this.lblMode.Text = "Mode";
            this.lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictBoxMobile
            // 
            this.pictBoxMobile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxMobile.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxMobile.Image = ((System.Drawing.Image)(resources.GetObject("pictBoxMobile.Image")));
            this.pictBoxMobile.Location = new System.Drawing.Point(779, 20);
            this.pictBoxMobile.Name = "pictBoxMobile";
            this.pictBoxMobile.Size = new System.Drawing.Size(16, 16);
            this.pictBoxMobile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictBoxMobile.TabIndex = 10;
            this.pictBoxMobile.TabStop = false;
            this.pictBoxMobile.Visible = false;
            // 
            // pictBoxPDA
            // 
            this.pictBoxPDA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxPDA.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxPDA.Image = ((System.Drawing.Image)(resources.GetObject("pictBoxPDA.Image")));
            this.pictBoxPDA.Location = new System.Drawing.Point(763, 20);
            this.pictBoxPDA.Name = "pictBoxPDA";
            this.pictBoxPDA.Size = new System.Drawing.Size(16, 16);
            this.pictBoxPDA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictBoxPDA.TabIndex = 9;
            this.pictBoxPDA.TabStop = false;
            this.pictBoxPDA.Visible = false;
            // 
            // pictBoxWeb
            // 
            this.pictBoxWeb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxWeb.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxWeb.Image = ((System.Drawing.Image)(resources.GetObject("pictBoxWeb.Image")));
            this.pictBoxWeb.Location = new System.Drawing.Point(743, 20);
            this.pictBoxWeb.Name = "pictBoxWeb";
            this.pictBoxWeb.Size = new System.Drawing.Size(16, 16);
            this.pictBoxWeb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictBoxWeb.TabIndex = 8;
            this.pictBoxWeb.TabStop = false;
            this.pictBoxWeb.Visible = false;
            // 
            // pictBoxPC
            // 
            this.pictBoxPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxPC.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxPC.Image = ((System.Drawing.Image)(resources.GetObject("pictBoxPC.Image")));
            this.pictBoxPC.Location = new System.Drawing.Point(723, 20);
            this.pictBoxPC.Name = "pictBoxPC";
            this.pictBoxPC.Size = new System.Drawing.Size(16, 16);
            this.pictBoxPC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictBoxPC.TabIndex = 7;
            this.pictBoxPC.TabStop = false;
            this.pictBoxPC.Visible = false;
            // 
            // lblResultsCount
            // 
            this.lblResultsCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblResultsCount.AutoSize = true;
            this.lblResultsCount.BackColor = System.Drawing.Color.Transparent;
            this.lblResultsCount.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResultsCount.Location = new System.Drawing.Point(719, 3);
            this.lblResultsCount.Name = "lblResultsCount";
            this.lblResultsCount.Size = new System.Drawing.Size(14, 13);
            this.lblResultsCount.TabIndex = 6;
            this.lblResultsCount.Text = "0";
            // 
            // lblActiveIn
            // 
            this.lblActiveIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblActiveIn.AutoSize = true;
            this.lblActiveIn.BackColor = System.Drawing.Color.Transparent;
            this.lblActiveIn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActiveIn.Location = new System.Drawing.Point(609, 20);
            this.lblActiveIn.Name = "lblActiveIn";
            this.lblActiveIn.Size = new System.Drawing.Size(63, 13);
            this.lblActiveIn.TabIndex = 5;
            this.lblActiveIn.Text = "Active In:";
            // 
            // lblCurrentResults
            // 
            this.lblCurrentResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrentResults.AutoSize = true;
            this.lblCurrentResults.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentResults.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentResults.Location = new System.Drawing.Point(609, 4);
            this.lblCurrentResults.Name = "lblCurrentResults";
            this.lblCurrentResults.Size = new System.Drawing.Size(101, 13);
            this.lblCurrentResults.TabIndex = 4;
            this.lblCurrentResults.Text = "Current Results:";
            // 
            // lblSurveyDesc
            // 
            this.lblSurveyDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSurveyDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblSurveyDesc.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSurveyDesc.Location = new System.Drawing.Point(157, 6);
            this.lblSurveyDesc.Name = "lblSurveyDesc";
            this.lblSurveyDesc.Size = new System.Drawing.Size(439, 53);
            this.lblSurveyDesc.TabIndex = 3;
            this.lblSurveyDesc.Text = "A survey to find out which restaurant Lorbenix wants to eat at.";
            this.lblSurveyDesc.UseMnemonic = false;
            // 
            // pictBoxSurveySealed
            // 
            this.pictBoxSurveySealed.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxSurveySealed.Image = global::SurveyToGo.Builder.STGBuilderResource.pda_blue_32x321;
            this.pictBoxSurveySealed.Location = new System.Drawing.Point(1, 4);
            this.pictBoxSurveySealed.Name = "pictBoxSurveySealed";
            this.pictBoxSurveySealed.Size = new System.Drawing.Size(32, 32);
            this.pictBoxSurveySealed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictBoxSurveySealed.TabIndex = 2;
            this.pictBoxSurveySealed.TabStop = false;
            this.pictBoxSurveySealed.Visible = false;
            // 
            // lblSurveyName
            // 
            this.lblSurveyName.AutoSize = true;
            this.lblSurveyName.BackColor = System.Drawing.Color.DodgerBlue;
            this.lblSurveyName.Font = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSurveyName.ForeColor = System.Drawing.Color.White;
            this.lblSurveyName.Location = new System.Drawing.Point(35, 2);
            this.lblSurveyName.Name = "lblSurveyName";
            this.lblSurveyName.Size = new System.Drawing.Size(119, 32);
            this.lblSurveyName.TabIndex = 1;
            this.lblSurveyName.Text = "SrvTest";
            this.lblSurveyName.UseMnemonic = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(799, 89);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // timerLivePerson
            // 
            this.timerLivePerson.Interval = 300000;
            this.timerLivePerson.Tick += new System.EventHandler(this.timerLivePerson_Tick);
            // 
            // SurveyInfoBarControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.wb);
            this.Name = "SurveyInfoBarControl";
            this.Size = new System.Drawing.Size(1000, 89);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMobile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxPDA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxWeb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxPC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxSurveySealed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}


        private void OnNewWebBrowser(object sender, NewWindow2EventArgs e)
        {
            e.Cancel = true;
            ExtendedWebBrowserForm dialog = new ExtendedWebBrowserForm();
            dialog.webBrowser1.cookie = (sender as ExtendedWebBrowser).cookie;
            // StatusText supplies the popup's address. The popup opens in a separate form that
            // shares this browser's cookie, and the in-panel window is cancelled.
            dialog.webBrowser1.Url = new Uri((sender as WebBrowser).StatusText);

            dialog.Text = "Chat with SurveyToGo support";
            // Passing ParentForm as owner keeps the non-modal chat window above the builder
            // window.
            dialog.Show(ParentForm);
        }

        #endregion

        protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);

			// Repaints the control and its children right after each resize.
			Refresh();
		}

		/// <summary>
		/// pnlMain fills the control and wb docks on the right, so between them they cover the
		/// whole area.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Don't allow the background to paint
		}

		private void mSurveyEngine_ResultsChanged(object sender, EventArgs e)
		{
			// The count label sizes itself to its digits, so the layout is rerun to keep the label
			// right-aligned.
			lblResultsCountTrans.Text = mSurveyEngine.SurveyStore.SubjectsCount.ToString();

			UpdateLocations();
		}

		private void mSurveyEngine_SealedChanged(object sender, EventArgs e)
		{
			pictBoxSurveySealed.Visible = mSurveyEngine.SurveyIsDeployed;

			// The sealed icon's visibility moves the name label. The device icons also depend on
			// SurveyIsDeployed, so they are refreshed through the timer.
			UpdateLocations();

			timerResetActive.Enabled = true;
		}

		/// <summary>
		/// Only the first change after a save renames (adds "*") and relays out; mDirtySurvey
		/// suppresses that until mSurveyEngine_SurveySaved clears it.
		/// </summary>
		private void mSurveyEngine_SurveyChanged(object sender, EventArgs e)
		{
			// The description and sealed icon are refreshed on every change, even after the first
			// one.
			lblSurveyDescTrans.Text = mSurveyEngine.Survey.mDescription;
			pictBoxSurveySealed.Visible = mSurveyEngine.SurveyIsDeployed;
			if(mDirtySurvey == false)
			{
				UpdateName();
				UpdateLocations();
			}

			mDirtySurvey = true;
		}

		private void mSurveyEngine_SurveyLoaded(object sender, EventArgs e)
		{
			// Off while the combo is rebuilt, so loading does not set CurrentLanguageID or fire
			// language-change events.
			mHandleLanguageChange = false;
			UpdateName();
			UpdateSurveyMode(mSurveyEngine.SurveyMode);
			lblSurveyDescTrans.Text = mSurveyEngine.Survey.mDescription;
			pictBoxSurveySealed.Visible = mSurveyEngine.SurveyIsDeployed;
			if(mSurveyEngine.SurveyStore != null)
			{
				lblResultsCountTrans.Text = mSurveyEngine.SurveyStore.SubjectsCount.ToString();
			}

			// Runs after the name, sealed icon and count are set, because the layout is computed
			// from all three.
			UpdateLocations();


			InitLanguages(-999);

			timerResetActive.Enabled = true;

			// Baseline that a rejected mode prompt reverts to.
			mLastSurveyMode = mSurveyEngine.SurveyMode;

			mHandleLanguageChange = true;
		}

		private void mSurveyEngine_SurveyRenamed(object sender, EventArgs e)
		{
			UpdateName();
			UpdateLocations();
		}

		private void mSurveyEngine_SurveySaved(object sender, EventArgs e)
		{
			UpdateName();
			UpdateLocations();

			mDirtySurvey = false;
		}

		private void mSurveyEngine_ActiveOnChanged(object sender, EventArgs e)
		{
			timerResetActive.Enabled = true;
		}

		/// <summary>
		/// Rebuilds the combo and keeps the survey's current language selected. Handling is off, so
		/// the rebuild writes nothing back.
		/// </summary>
		private void mSurveyEngine_SurveyUpdateLanguages(object sender, EventArgs e)
		{
			mHandleLanguageChange = false;
			int currentLanguageID = mSurveyEngine.Survey.CurrentLanguageID;
			InitLanguages(currentLanguageID);
			mHandleLanguageChange = true;
		}

		/// <summary>
		/// The label shows the survey name, with "*" appended while SurveyIsDirty is set. For
		/// example, "Poll" becomes "Poll*".
		/// </summary>
		protected void UpdateName()
		{
			string dirtyChar = "";
			if(mSurveyEngine.SurveyIsDirty)
			{
				dirtyChar = "*";
			}
			string beforeText = lblSurveyNameTrans.Text;
            lblSurveyNameTrans.Text = mSurveyEngine.Survey.mName + dirtyChar;

            try
            {
                // The chat page is reloaded only when the name really changed; "*" is stripped on
                // both sides so a dirty-flag flip alone does not reload. Failures are ignored so
                // the rename still shows.
                if (string.Compare(beforeText.Replace("*", string.Empty), (mSurveyEngine.Survey.mName + dirtyChar).Replace("*", string.Empty)) != 0)
                {
                    LoadLivePerson();
                }
            }
            catch 
            {
            }
		}

		/// <summary>
		/// Places the labels in order (name, then description, then count), since each left edge is
		/// derived from the one before. UpdateActiveStates places the device icons separately.
		/// </summary>
		protected void UpdateLocations()
		{
			// Leaves 32 px for the sealed icon when deployed; otherwise the name starts where the
			// hidden icon sits.
			lblSurveyNameTrans.Left = (mSurveyEngine.SurveyIsDeployed ? 32 : pictBoxSurveySealed.Left);

			int left = lblSurveyNameTrans.Left + lblSurveyNameTrans.Width + 6;
			lblSurveyDescTrans.Left = left;
			// The description fills from 6 px after the name to 80 px before "Current Results:".
			// For example, with a name ending at 150 and that label at 609, the description gets
			// left 156 and width 373.
			int width = lblCurrentResultsTrans.Left - 80 - lblSurveyDescTrans.Left;
			lblSurveyDescTrans.Width  = width;

			// Right-aligned 58 px from the edge, minus the chat panel when shown. For example,
			// 1000 - 58 - 14 - 201 = 727.
			lblResultsCountTrans.Left = Width - 58 - lblResultsCountTrans.Width - (wb.Visible ? wb.Width : 0);

			Refresh();
		}

		protected void UpdateActiveStates()
		{
			// An icon shows only when the instance store reports active, the survey is deployed
			// and that client type is active.
			bool isActive = false;
			// A null InstanceStore leaves isActive false, which also keeps IsActiveOn from being
			// called below.
			if(mSurveyEngine.InstanceStore != null)
			{
				isActive = mSurveyEngine.InstanceStore.IsActive && mSurveyEngine.SurveyIsDeployed;
			}

			// Icons run left to right from 76 px before the right edge. Each visible 16 px icon
			// advances 20 px and hidden ones take no space. For example, at width 1000 they sit at
			// 924, 944 and so on.
			int Left = Width - 76;

			bool visible;
			visible = isActive && mSurveyEngine.InstanceStore.IsActiveOn(eClientTypes.Web);
			pictBoxWeb.Visible = visible;
			pictBoxWeb.Left = Left;
			Left += visible ? pictBoxWeb.Width + 4 : 0;

			visible = isActive && mSurveyEngine.InstanceStore.IsActiveOn(eClientTypes.PC);
			pictBoxPC.Visible = visible;
			pictBoxPC.Left = Left;
			Left += visible ? pictBoxPC.Width + 4 : 0;

			visible = isActive && mSurveyEngine.InstanceStore.IsActiveOn(eClientTypes.PDA);
			pictBoxPDA.Visible = visible;
			pictBoxPDA.Left = Left;
			Left += visible ? pictBoxPDA.Width + 4 : 0;

			// This is the last icon in the row, so no further advance follows it.
			visible = isActive && mSurveyEngine.InstanceStore.IsActiveOn(eClientTypes.SmartPhone);
			pictBoxMobile.Visible = visible;
			pictBoxMobile.Left = Left;
		}

		protected void UpdateSurveyMode(eSurveyMode inSurveyMode)
		{
			// Clears and sets the buttons without prompting or saving. The flag ends true, not at
			// its previous value.
			mHandleSurveyModeChange = false;
			rbTest.Checked = false;
			rbProduction.Checked = false;
			rbDraft.Checked = false;
			rbClosed.Checked = false;
			switch(inSurveyMode)
			{
				case eSurveyMode.Closed :
				{
					rbClosed.Checked = true;
					break;
				}
				case eSurveyMode.Draft :
				{
					rbDraft.Checked = true;
					break;
				}
				case eSurveyMode.Production :
				{
					rbProduction.Checked = true;
					break;
				}
				case eSurveyMode.Test :
				{
					rbTest.Checked = true;
					break;
				}
			}
			mHandleSurveyModeChange = true;
		}

		protected void SafeChangeSurveyMode()
		{
			string message = string.Empty;

			// Because GetSurveyMode reads the button that is already checked, the prompt names the
			// mode being moved to.
			switch(GetSurveyMode())
			{
				case eSurveyMode.Draft :
				{
					message = kMoveToDraft;
					break;
				}
				case eSurveyMode.Production :
				{
					message = kMoveToProduction;
					break;
				}
				case eSurveyMode.Test :
				{
					message = kMoveToTest;
					break;
				}
				case eSurveyMode.Closed :
				{
					message = kMoveToClosed;
					break;
				}
			}
	
			// ShowAgain is read from this dialog after it closes.
			MessageBoxChecked messageBox = new MessageBoxChecked("Survey Mode", message);
			DialogResult result = messageBox.ShowDialog();
			if(result == DialogResult.OK)
			{
				ChangeSurveyMode();
			}
			else
			{
				// A cancel puts the buttons back silently.
				UpdateSurveyMode(mLastSurveyMode);
			}
			// The "show again" choice applies to all later mode changes; when off,
			// SurveyMode_Change saves without asking.
			OptionsMgr.ShowMoveToAlert = messageBox.ShowAgain;
		}

		/// <summary>
		/// A combo entry. It either wraps a SurveyLanguage and shows its Name, or it is a text-only
		/// placeholder whose Item is null. The combo displays ToString.
		/// </summary>
		private class LangComboItem
		{
			private string mText;
			private SurveyLanguage mLang;

			public LangComboItem(string inText)
			{
				mText = inText;
			}
			public SurveyLanguage Item
			{
				get
				{
					return mLang;
				}
			}

			public LangComboItem(SurveyLanguage inLang)
			{
				mLang = inLang;
				mText = inLang.Name;
			}
			public override string ToString()
			{
				return mText;
			}
		}

		/// <summary>
		/// Reached from ddlLanguage_SelectedIndexChanged with handling on. On OK, the rebuild's
		/// selection of the new language goes through that handler again before the engine hears
		/// that the language list and the survey changed.
		/// </summary>
		private void CreateNewLanguage()
		{
			NewLanguage formNewLanguage = new NewLanguage(mSurveyEngine);
			if(formNewLanguage.ShowDialog() == DialogResult.OK)
			{
				InitLanguages(formNewLanguage.NewLangID);
				mSurveyEngine.DoSurveyUpdateLanguages();
				mSurveyEngine.DoSurveyChanged();
			}
			else
			{
				// Cancelling falls back to index 0, which re-enters the change handler and selects
				// the default language.
				ddlLanguage.SelectedIndex = 0;
			}
		}

		private void SetIsRTL()
		{
			mHandleRTLChange = false;
			// Reads the combo's current selection, so the check box follows whichever item the
			// combo has just selected.
			LangComboItem langComboItem = ddlLanguage.SelectedItem as LangComboItem;
			// "(Default)" and "<New Language>" carry no SurveyLanguage, so they show the
			// survey-level flag.
			if(langComboItem.Item == null)
			{
				chkIsRTL.Checked = mSurveyEngine.Survey.IsSurveyRTL;
			}
			else
			{
				chkIsRTL.Checked = langComboItem.Item.IsRTL;
			}
			mHandleRTLChange = true;
		}

		private void chkIsRTL_CheckedChanged(object sender, System.EventArgs e)
		{
			if(mHandleRTLChange == true)
			{
				LangComboItem langComboItem = ddlLanguage.SelectedItem as LangComboItem;
				if(langComboItem.Item == null)
				{
					mSurveyEngine.Survey.IsSurveyRTL = chkIsRTL.Checked;
				}
				else
				{
					langComboItem.Item.IsRTL = chkIsRTL.Checked;
					// The default language's flag is mirrored to the survey-level flag so the two
					// stay equal.
					if(langComboItem.Item.IsDefault == true)
					{
						mSurveyEngine.Survey.IsSurveyRTL = chkIsRTL.Checked;
					}
				}
				// The listeners are told after the flag is written, so they read the new value.
				mSurveyEngine.DoSurveyLanguageChanged();
				mSurveyEngine.DoSurveyChanged();
			}
		}

		private void ddlLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(mHandleLanguageChange == true)
			{
				// Raised before CurrentLanguageID changes.
				mSurveyEngine.DoBeforeSurveyLangChange();
				// Index 0 is the default language and the last index is "<New Language>". Any
				// index between them is a real survey language.
				if(ddlLanguage.SelectedIndex > 0)
				{
					if(ddlLanguage.SelectedIndex == ddlLanguage.Items.Count-1)
					{
						CreateNewLanguage();
					}
					else
					{
						SurveyLanguage surveyLanguage = ((LangComboItem)ddlLanguage.SelectedItem).Item;
						mSurveyEngine.Survey.CurrentLanguageID = surveyLanguage.LangID;
					}
				}
				else
				{
					mSurveyEngine.Survey.CurrentLanguageID = -1;
				}

				// Follows the selection so that the check box shows the flag of the language now
				// chosen.
				SetIsRTL();
				mSurveyEngine.DoSurveyLanguageChanged();
			}
		}

		private void lnkRefresh_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The [Refresh] link asks the engine to sync with storage. Any label updates come
			// through the engine's events.
			mSurveyEngine.SyncWithStoring();
		}

		private void timerResetActive_Tick(object sender, System.EventArgs e)
		{
			// One-shot: several events before the tick give a single icon update.
			timerResetActive.Enabled = false;
			UpdateActiveStates();
		}

		private void SurveyMode_Change(object sender, System.EventArgs e)
		{
			if(mHandleSurveyModeChange == true)
			{
				if(OptionsMgr.ShowMoveToAlert == true)
				{
					RadioButton radButton = sender as RadioButton;
					// A switch raises CheckedChanged on both buttons; only the newly checked one
					// prompts.
					if(radButton.Checked == true)
					{
						SafeChangeSurveyMode();
					}
				}
				else
				{
					// Without the prompt, the first event that sees a new mode only records it,
					// and the next event, finding it recorded, saves.
					if(mLastSurveyMode != GetSurveyMode())
					{
						mLastSurveyMode = GetSurveyMode();
					}
					else
					{
						ChangeSurveyMode();
					}
				}
			}
		}

		private void ChangeSurveyMode()
		{
			// Saves before recording the mode, so mLastSurveyMode follows what was saved.
			mSurveyEngine.DoSurveySave();

			// GetSurveyMode still reports the checked button here, which is the mode that was just
			// saved.
			mLastSurveyMode = GetSurveyMode();

			// Reports the new mode by its enum name, for example "Production".
			UsageHelper.ReportState(WebServices.Services.DBMain.eUsageState.BUILDER_CHANGED_SURVEY_MODE, mSurveyEngine.Survey, mLastSurveyMode.ToString());
		}

        private void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                // Any exception in this handler leaves the panel's visibility and layout
                // unchanged.
                wb.AllowNavigation = false;

                // Frames raise DocumentCompleted too. Only the top document decides whether the
                // panel shows, and the layout then makes room for it.
                if (wb.Document.Url == e.Url)
                {
                    wb.Visible = mShowLivePerson;
                    UpdateLocations();
                }
            }
            catch
            {
            }
        }

        private void timerLivePerson_Tick(object sender, EventArgs e)
        {
            // Reloads using the survey's current name. This also re-reads whether the panel should
            // show.
            LoadLivePerson();
        }

    }
}
