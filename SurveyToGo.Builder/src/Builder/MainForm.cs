using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using SurveyToGo.About;
using SurveyToGo.Builder.Billing;
using SurveyToGo.ExportWizard;
using SurveyToGo.Logic;
using SurveyToGo.Print;
using SurveyToGo.Storing.GUI;
using SurveyToGo.SurveyModel;
using SurveyToGo.WebServices;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// The designer's main window: a menu, a toolbar and one tab per open survey (a MainFormControl
	/// each). It holds the one survey clipboard that all open surveys cut, copy and paste through.
	/// Surveys are opened from and saved to the server store (038's dialogs over 039) or a survey
	/// file (the survey's XML).
	/// </summary>
	public partial class MainForm : Form, IDesignerContainer, ISurveyClipboardHolder
	{
		private MenuStrip mnuMain;
		private ToolStripMenuItem mnuFile;
		private ToolStripMenuItem mnuFileNew;
		private ToolStripMenuItem mnuFileOpen;
		private ToolStripMenuItem mnuFileOpenFile;
		private ToolStripMenuItem mnuFileSave;
		private ToolStripMenuItem mnuFileSaveAs;
		private ToolStripMenuItem mnuFileSaveAsFile;
		private ToolStripMenuItem mnuFileClose;
		private ToolStripMenuItem mnuFilePrintPreview;
		private ToolStripMenuItem mnuFilePrint;
		private ToolStripMenuItem mnuFileExport;
		private ToolStripMenuItem mnuFileExit;
		private ToolStripMenuItem mnuSurvey;
		private ToolStripMenuItem mnuSurveyAddChapter;
		private ToolStripMenuItem mnuSurveyAddQuestion;
		private ToolStripMenuItem mnuSurveyLanguages;
		private ToolStripMenuItem mnuSurveyProperties;
		private ToolStripMenuItem mnuSurveyRunPC;
		private ToolStripMenuItem mnuSurveyRunPPC;
		private ToolStripMenuItem mnuTools;
		private ToolStripMenuItem mnuToolsBilling;
		private ToolStripMenuItem mnuToolsUpdate;
		private ToolStrip tbMain;
		private ToolStripButton tbNew;
		private ToolStripButton tbOpen;
		private ToolStripButton tbSave;
		private ToolStripButton tbPrint;
		private TabControl tabSurveys;
		private bool mSaveEnabled = true;
		private SurveyClipBoard mSurveyClipBoard = new SurveyClipBoard();

		public MainForm()
		{
			InitializeComponent();
			InitSurveyToolsMenu();
			UpdateToolBarAndMenu();
		}

		private void InitializeComponent()
		{
			this.mnuMain = new MenuStrip();
			this.mnuFile = new ToolStripMenuItem("&File");
			this.mnuFileNew = new ToolStripMenuItem("&New Survey", null, new EventHandler(this.mnuFileNew_Click), Keys.Control | Keys.N);
			this.mnuFileOpen = new ToolStripMenuItem("&Open Survey...", null, new EventHandler(this.mnuFileOpen_Click), Keys.Control | Keys.O);
			this.mnuFileOpenFile = new ToolStripMenuItem("Open Survey &File...", null, new EventHandler(this.mnuFileOpenFile_Click));
			this.mnuFileSave = new ToolStripMenuItem("&Save Survey", null, new EventHandler(this.mnuFileSave_Click), Keys.Control | Keys.S);
			this.mnuFileSaveAs = new ToolStripMenuItem("Save Survey &As...", null, new EventHandler(this.mnuFileSaveAs_Click));
			this.mnuFileSaveAsFile = new ToolStripMenuItem("Save Survey As Fi&le...", null, new EventHandler(this.mnuFileSaveAsFile_Click));
			this.mnuFileClose = new ToolStripMenuItem("&Close Survey", null, new EventHandler(this.mnuFileClose_Click));
			this.mnuFilePrintPreview = new ToolStripMenuItem("Print Pre&view...", null, new EventHandler(this.mnuFilePrintPreview_Click));
			this.mnuFilePrint = new ToolStripMenuItem("&Print...", null, new EventHandler(this.mnuFilePrint_Click), Keys.Control | Keys.P);
			this.mnuFileExport = new ToolStripMenuItem("&Export Results...", null, new EventHandler(this.mnuFileExport_Click));
			this.mnuFileExit = new ToolStripMenuItem("E&xit", null, new EventHandler(this.mnuFileExit_Click));
			this.mnuSurvey = new ToolStripMenuItem("&Survey");
			this.mnuSurveyAddChapter = new ToolStripMenuItem("Add &Chapter", null, new EventHandler(this.mnuSurveyAddChapter_Click));
			this.mnuSurveyAddQuestion = new ToolStripMenuItem("Add &Question", null, new EventHandler(this.mnuSurveyAddQuestion_Click));
			this.mnuSurveyLanguages = new ToolStripMenuItem("&Languages...", null, new EventHandler(this.mnuSurveyLanguages_Click));
			this.mnuSurveyProperties = new ToolStripMenuItem("&Properties", null, new EventHandler(this.mnuSurveyProperties_Click));
			this.mnuSurveyRunPC = new ToolStripMenuItem("Run in PC &Emulator", null, new EventHandler(this.mnuSurveyRunPC_Click));
			this.mnuSurveyRunPPC = new ToolStripMenuItem("Run in Pocket PC E&mulator", null, new EventHandler(this.mnuSurveyRunPPC_Click));
			this.mnuTools = new ToolStripMenuItem("&Tools");
			this.mnuToolsBilling = new ToolStripMenuItem("&Billing Report...", null, new EventHandler(this.mnuToolsBilling_Click));
			this.mnuToolsUpdate = new ToolStripMenuItem("Check for &Updates...", null, new EventHandler(this.mnuToolsUpdate_Click));
			this.tbMain = new ToolStrip();
			this.tbNew = new ToolStripButton("New", null, new EventHandler(this.mnuFileNew_Click));
			this.tbOpen = new ToolStripButton("Open", null, new EventHandler(this.mnuFileOpen_Click));
			this.tbSave = new ToolStripButton("Save", null, new EventHandler(this.mnuFileSave_Click));
			this.tbPrint = new ToolStripButton("Print", null, new EventHandler(this.mnuFilePrintPreview_Click));
			this.tabSurveys = new TabControl();
			this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
				this.mnuFileNew, this.mnuFileOpen, this.mnuFileOpenFile, new ToolStripSeparator(),
				this.mnuFileSave, this.mnuFileSaveAs, this.mnuFileSaveAsFile, this.mnuFileClose, new ToolStripSeparator(),
				this.mnuFilePrintPreview, this.mnuFilePrint, this.mnuFileExport, new ToolStripSeparator(), this.mnuFileExit });
			this.mnuSurvey.DropDownItems.AddRange(new ToolStripItem[] {
				this.mnuSurveyAddChapter, this.mnuSurveyAddQuestion, this.mnuSurveyLanguages, this.mnuSurveyProperties,
				new ToolStripSeparator(), this.mnuSurveyRunPC, this.mnuSurveyRunPPC });
			this.mnuTools.DropDownItems.AddRange(new ToolStripItem[] { this.mnuToolsBilling, this.mnuToolsUpdate });
			this.mnuMain.Items.AddRange(new ToolStripItem[] { this.mnuFile, this.mnuSurvey, this.mnuTools });
			this.tbMain.Items.AddRange(new ToolStripItem[] { this.tbNew, this.tbOpen, this.tbSave, new ToolStripSeparator(), this.tbPrint });
			this.tabSurveys.Dock = DockStyle.Fill;
			this.tabSurveys.SelectedIndexChanged += new EventHandler(this.tabSurveys_SelectedIndexChanged);
			this.Controls.Add(this.tabSurveys);
			this.Controls.Add(this.tbMain);
			this.Controls.Add(this.mnuMain);
			this.MainMenuStrip = this.mnuMain;
			this.ClientSize = new System.Drawing.Size(1200, 760);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Name = "MainForm";
			this.Text = Program.cProgramName;
		}

		/// <summary>
		/// The survey clipboard shared by every open survey.
		/// </summary>
		public SurveyClipBoard SurveyClipBoard
		{
			get { return mSurveyClipBoard; }
		}

		/// <summary>
		/// The survey shown in the selected tab (null when none is open).
		/// </summary>
		public MainFormControl ActiveSurveyControl
		{
			get { return (null != tabSurveys.SelectedTab) ? (MainFormControl)tabSurveys.SelectedTab.Controls[0] : null; }
		}

		/// <summary>
		/// A new tab with its own survey engine, every panel joined to it; the caller creates or
		/// loads the survey into the engine.
		/// </summary>
		private MainFormControl AddSurveyTab()
		{
			MainFormControl lControl = new MainFormControl(this, this);
			TabPage lPage = new TabPage();
			lPage.Tag = lControl.UIKey;
			lControl.Dock = DockStyle.Fill;
			lPage.Controls.Add(lControl);
			tabSurveys.TabPages.Add(lPage);
			tabSurveys.SelectedTab = lPage;
			return lControl;
		}

		private void CloseSurveyTab(TabPage inPage)
		{
			// Another survey is shown first, and the survey goes before its page: removing the shown page
			// (not the last), Mono's tab control neither shows the next one nor tells of it, and a focus
			// still inside a removed page moves to the tab control while it points at that page (moving
			// the focus away first does not hold: the chapter editor takes it back as it validates).
			if (inPage == tabSurveys.SelectedTab && tabSurveys.TabCount > 1)
				tabSurveys.SelectedIndex = (0 == tabSurveys.SelectedIndex) ? 1 : tabSurveys.SelectedIndex - 1;
			MainFormControl lControl = (MainFormControl)inPage.Controls[0];
			lControl.SurveyEngine.Close();
			// Mono's web browsers all fail once one is disposed, save those made already (as a window's
			// disabling makes them): the window is disabled and enabled again before the survey's go.
			Enabled = false;
			Enabled = true;
			lControl.Dispose();
			tabSurveys.TabPages.Remove(inPage);
			inPage.Dispose();
			UpdateToolBarAndMenu();
		}

		private TabPage FindPage(Guid inUIKey)
		{
			foreach (TabPage lPage in tabSurveys.TabPages)
				if (inUIKey.Equals(lPage.Tag))
					return lPage;
			return null;
		}

		private TabPage FindPageBySurvey(Guid inSurveyID)
		{
			foreach (TabPage lPage in tabSurveys.TabPages)
				if (inSurveyID.Equals(((MainFormControl)lPage.Controls[0]).SurveyEngine.Survey.ID))
					return lPage;
			return null;
		}

		private void ShowError(string inWhat, Exception inError)
		{
			MessageBox.Show(this, inWhat + "\n" + inError.Message, Program.cProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		#region File
		private void mnuFileNew_Click(object sender, EventArgs e)
		{
			AddSurveyTab().SurveyEngine.CreateNewSurvey();
			UpdateToolBarAndMenu();
		}

		/// <summary>
		/// Opens a survey from the server store; a survey already open is brought to the front.
		/// </summary>
		private void mnuFileOpen_Click(object sender, EventArgs e)
		{
			using (OpenSurveyDlg lDlg = new OpenSurveyDlg())
			{
				if (DialogResult.OK != lDlg.ShowDialog(this) || null == lDlg.SelectedSurvey)
					return;
				TabPage lOpen = FindPageBySurvey(lDlg.SelectedSurvey.ID);
				if (null != lOpen)
				{
					tabSurveys.SelectedTab = lOpen;
					return;
				}
				MainFormControl lControl = AddSurveyTab();
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					lControl.SurveyEngine.LoadSurvey(lDlg.SelectedSurvey);
				}
				catch (Exception ex)
				{
					CloseSurveyTab(tabSurveys.SelectedTab);
					ShowError("Could not open the survey.", ex);
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
				UpdateToolBarAndMenu();
			}
		}

		/// <summary>
		/// Opens a survey file (a survey's XML, as Save Survey As File writes it).
		/// </summary>
		private void mnuFileOpenFile_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog lDlg = new OpenFileDialog())
			{
				lDlg.Filter = "Survey files (*.xml)|*.xml|All files (*.*)|*.*";
				if (DialogResult.OK == lDlg.ShowDialog(this))
					OpenSurveyFile(lDlg.FileName);
			}
		}

		public void OpenSurveyFile(string inFileName)
		{
			DataSet lData = new DataSet("Surveys");
			lData.Locale = CultureInfo.CreateSpecificCulture("en-US");
			try
			{
				lData.ReadXml(inFileName, XmlReadMode.ReadSchema);
			}
			catch (Exception ex)
			{
				ShowError("Could not read " + inFileName, ex);
				return;
			}
			AddSurveyTab().SurveyEngine.LoadSurvey(lData, false);
			UpdateToolBarAndMenu();
		}

		/// <summary>
		/// Saves to the server store; a survey not stored yet is saved as a new one.
		/// </summary>
		private void mnuFileSave_Click(object sender, EventArgs e)
		{
			MainFormControl lControl = ActiveSurveyControl;
			if (null == lControl || !mSaveEnabled)
				return;
			if (null == lControl.SurveyEngine.SurveyStore)
			{
				// A new survey is stored in the mode it has (a new one is a draft).
				DoSaveAs(lControl.UIKey, true, lControl.SurveyEngine.SurveyMode);
				return;
			}
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				lControl.SurveyEngine.SaveSurvey(null);
			}
			catch (Exception ex)
			{
				ShowError("Could not save the survey.", ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void mnuFileSaveAs_Click(object sender, EventArgs e)
		{
			MainFormControl lControl = ActiveSurveyControl;
			if (null != lControl)
				DoSaveAs(lControl.UIKey, null == lControl.SurveyEngine.SurveyStore, (null == lControl.SurveyEngine.SurveyStore) ? lControl.SurveyEngine.SurveyMode : (eSurveyMode?)null);
		}

		/// <summary>
		/// Writes the survey's XML to a file once its questions, chapters, rules and scripts are
		/// validated and compiled into it.
		/// </summary>
		private void mnuFileSaveAsFile_Click(object sender, EventArgs e)
		{
			MainFormControl lControl = ActiveSurveyControl;
			if (null == lControl)
				return;
			using (SaveFileDialog lDlg = new SaveFileDialog())
			{
				lDlg.Filter = "Survey files (*.xml)|*.xml";
				lDlg.FileName = lControl.SurveyEngine.Survey.mName + ".xml";
				if (DialogResult.OK == lDlg.ShowDialog(this))
					SaveSurveyFile(lControl, lDlg.FileName);
			}
		}

		public bool SaveSurveyFile(MainFormControl inControl, string inFileName)
		{
			if (null == inControl.SurveyEngine.GetSurveyForEmulator())
				return false;
			inControl.SurveyEngine.SaveToFile(inFileName);
			return true;
		}

		private void mnuFileClose_Click(object sender, EventArgs e)
		{
			if (null != tabSurveys.SelectedTab)
				CloseSurveyTab(tabSurveys.SelectedTab);
		}

		private PrintEngine CreatePrintEngine()
		{
			SurveyEngine lEngine = ActiveSurveyControl.SurveyEngine;
			PrintEngine lPrint = new PrintEngine();
			lPrint.SetSurvey(lEngine.Survey, lEngine.UserLogic);
			return lPrint;
		}

		private void mnuFilePrintPreview_Click(object sender, EventArgs e)
		{
			if (null != ActiveSurveyControl)
				CreatePrintEngine().PrintPreview(this);
		}

		private void mnuFilePrint_Click(object sender, EventArgs e)
		{
			if (null != ActiveSurveyControl)
				CreatePrintEngine().Print(this);
		}

		/// <summary>
		/// The export wizard (016), on the active survey when it is in the server store.
		/// </summary>
		private void mnuFileExport_Click(object sender, EventArgs e)
		{
			MainFormControl lControl = ActiveSurveyControl;
			Guid lSurveyID = (null != lControl && null != lControl.SurveyEngine.SurveyStore) ? lControl.SurveyEngine.Survey.ID : Guid.Empty;
			int lExportType;
			Survey lSurvey;
			string lProviderName;
			ExportWizardHelper.StartUIExport(this, true, lSurveyID, out lExportType, out lSurvey, out lProviderName);
		}

		private void mnuFileExit_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion

		#region Survey
		private void mnuSurveyAddChapter_Click(object sender, EventArgs e)
		{
			if (null != ActiveSurveyControl)
				ActiveSurveyControl.SurveyEngine.AddNewChapter(false);
		}

		private void mnuSurveyAddQuestion_Click(object sender, EventArgs e)
		{
			if (null != ActiveSurveyControl)
				ActiveSurveyControl.AddQuestion();
		}

		private void mnuSurveyLanguages_Click(object sender, EventArgs e)
		{
			if (null != ActiveSurveyControl)
				EditLanguages.DoEditLanguages(this, ActiveSurveyControl.SurveyEngine);
		}

		private void mnuSurveyProperties_Click(object sender, EventArgs e)
		{
			if (null != ActiveSurveyControl)
				ActiveSurveyControl.SurveyEngine.GotoSurvey();
		}

		private void mnuSurveyRunPC_Click(object sender, EventArgs e)
		{
			if (null != ActiveSurveyControl)
				ActiveSurveyControl.PreviewPC.StartPCEmulator(-1);
		}

		private void mnuSurveyRunPPC_Click(object sender, EventArgs e)
		{
			if (null != ActiveSurveyControl)
				ActiveSurveyControl.PreviewPPC.StartEmulator(-1);
		}
		#endregion

		#region Tools
		private void mnuToolsBilling_Click(object sender, EventArgs e)
		{
			try
			{
				using (AccountBillingReportForm lForm = new AccountBillingReportForm(Program.User.OrgEnglishName, DBMain.OrgID))
					lForm.ShowDialog(this);
			}
			catch (Exception ex)
			{
				ShowError("Could not get the billing report.", ex);
			}
		}

		private void mnuToolsUpdate_Click(object sender, EventArgs e)
		{
			switch (VerUpdateMgr.StatCheckForUpdates())
			{
				case eVerStatuses.UpToDate:
					MessageBox.Show(this, "You have the latest version (" + AboutForm.GetMainVersion() + ").", Program.cProgramName);
					break;
				case eVerStatuses.NewVerOfProg:
					if (DialogResult.Yes == MessageBox.Show(this, "A newer version is available. Download it now?", Program.cProgramName, MessageBoxButtons.YesNo))
					{
						VerUpdateMgr lUpdate = new VerUpdateMgr(new DBMain());
						lUpdate.GetNewestMsi();
					}
					break;
				default:
					MessageBox.Show(this, "Could not check for updates: the server could not be asked.", Program.cProgramName);
					break;
			}
		}
		#endregion

		private void tabSurveys_SelectedIndexChanged(object sender, EventArgs e)
		{
			MainFormControl lControl = ActiveSurveyControl;
			Text = (null != lControl && null != lControl.SurveyEngine.Survey) ? Program.cProgramName + " - " + lControl.Title : Program.cProgramName;
			UpdateToolBarAndMenu();
		}

		#region IDesignerContainer
		/// <summary>
		/// Each open survey checks that its store still holds it.
		/// </summary>
		public void SyncExisitingWithStoring()
		{
			foreach (TabPage lPage in tabSurveys.TabPages)
				((MainFormControl)lPage.Controls[0]).SurveyEngine.SyncWithStoring();
		}

		public void UpdateToolBarAndMenu()
		{
			bool lHasSurvey = (null != tabSurveys.SelectedTab);
			mnuFileSave.Enabled = tbSave.Enabled = lHasSurvey && mSaveEnabled;
			mnuFileSaveAs.Enabled = lHasSurvey && mSaveEnabled;
			mnuFileSaveAsFile.Enabled = lHasSurvey;
			mnuFileClose.Enabled = lHasSurvey;
			mnuFilePrintPreview.Enabled = mnuFilePrint.Enabled = tbPrint.Enabled = lHasSurvey;
			mnuSurvey.Enabled = lHasSurvey;
			// New, open and add follow the language of the survey shown (all free with none open).
			MainFormControl lControl = ActiveSurveyControl;
			LockMenuItems(!lHasSurvey || null == lControl.SurveyEngine.Survey || lControl.SurveyEngine.IsDefaultLanguageSet());
		}

		public void LockMenuItems(bool inIsDefaultLanguage)
		{
			mnuFileNew.Enabled = tbNew.Enabled = inIsDefaultLanguage;
			mnuFileOpen.Enabled = tbOpen.Enabled = inIsDefaultLanguage;
			mnuFileOpenFile.Enabled = inIsDefaultLanguage;
			mnuSurveyAddChapter.Enabled = inIsDefaultLanguage;
			mnuSurveyAddQuestion.Enabled = inIsDefaultLanguage;
		}

		public void SetAppVisibile(bool inVisible)
		{
			Visible = inVisible;
		}

		public void SetTitle(Guid inUIKey, string inTitle)
		{
			TabPage lPage = FindPage(inUIKey);
			if (null != lPage)
				lPage.Text = inTitle;
			if (IsActiveSurvey(inUIKey))
				Text = Program.cProgramName + " - " + inTitle;
		}

		/// <summary>
		/// Saves the survey into a folder of the server store under a name the user picks (038's
		/// save dialog): a new survey is stored anew, a stored one is copied there.
		/// </summary>
		public bool DoSaveAs(Guid inUIKey, bool inIsNewSurvey, eSurveyMode? inSurveyMode)
		{
			TabPage lPage = FindPage(inUIKey);
			if (null == lPage)
				return false;
			tabSurveys.SelectedTab = lPage;
			SurveyEngine lEngine = ((MainFormControl)lPage.Controls[0]).SurveyEngine;
			using (SaveSurveyDlg lDlg = new SaveSurveyDlg())
			{
				if (DialogResult.OK != lDlg.ShowDialog(this) || null == lDlg.SelectedFolder)
					return false;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					if (inIsNewSurvey || null == lEngine.SurveyStore)
						return lEngine.SaveNew(lDlg.SelectedFolder, lDlg.SelectedSurveyName, inSurveyMode);
					return lEngine.SaveSurveyAs(lDlg.SelectedFolder, lDlg.SelectedSurveyName, inSurveyMode);
				}
				catch (Exception ex)
				{
					ShowError("Could not save the survey.", ex);
					return false;
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			}
		}

		public bool SaveEnabled
		{
			get { return mSaveEnabled; }
			set { mSaveEnabled = value; UpdateToolBarAndMenu(); }
		}

		public bool IsActiveSurvey(Guid UIKEY)
		{
			return (null != tabSurveys.SelectedTab) && UIKEY.Equals(tabSurveys.SelectedTab.Tag);
		}

		public void BringToFront(Guid UIKEY)
		{
			TabPage lPage = FindPage(UIKEY);
			if (null != lPage)
				tabSurveys.SelectedTab = lPage;
			Activate();
		}

		/// <summary>
		/// The default quotas are set on the survey's properties, in its quota list (the buckets'
		/// default quotas).
		/// </summary>
		public void ShowQuotaEditor(Guid inUIKey)
		{
			BringToFront(inUIKey);
			MainFormControl lControl = (MainFormControl)tabSurveys.SelectedTab.Controls[0];
			lControl.ShowPCProps();
			lControl.SurveyProperties.ShowQuotas();
		}

		/// <summary>
		/// The help pages are not shipped with the suite: a page Help/&lt;topic&gt;.htm beside the program is
		/// opened when there is one (as the console's HelpHelper looks for them).
		/// </summary>
		public void ShowFloatingHelp(eDesignerHelp inHelpTopic)
		{
			string lPage = System.IO.Path.Combine(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help"), inHelpTopic + ".htm");
			if (System.IO.File.Exists(lPage))
				DoWebCommand(new Uri(lPage).AbsoluteUri);
		}

		public void DoWebCommand(string inCommand)
		{
			try
			{
				System.Diagnostics.Process.Start(inCommand);
			}
			catch (Exception ex)
			{
				ShowError("Could not open " + inCommand, ex);
			}
		}
		#endregion
	}
}
