using System;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// The designer's main window: a menu and one tab per open survey (a MainFormControl each).
	/// </summary>
	public partial class MainForm : Form, IDesignerContainer
	{
		private MenuStrip mnuMain;
		private ToolStripMenuItem mnuFile;
		private ToolStripMenuItem mnuFileNew;
		private ToolStripMenuItem mnuFileOpen;
		private ToolStripMenuItem mnuFileSaveAs;
		private ToolStripMenuItem mnuFileClose;
		private ToolStripMenuItem mnuFileExit;
		private TabControl tabSurveys;
		private bool mSaveEnabled = true;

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
			this.mnuFileNew = new ToolStripMenuItem("&New Survey", null, new EventHandler(this.mnuFileNew_Click));
			this.mnuFileOpen = new ToolStripMenuItem("&Open Survey File...", null, new EventHandler(this.mnuFileOpen_Click));
			this.mnuFileSaveAs = new ToolStripMenuItem("Save Survey &As File...", null, new EventHandler(this.mnuFileSaveAs_Click));
			this.mnuFileClose = new ToolStripMenuItem("&Close Survey", null, new EventHandler(this.mnuFileClose_Click));
			this.mnuFileExit = new ToolStripMenuItem("E&xit", null, new EventHandler(this.mnuFileExit_Click));
			this.tabSurveys = new TabControl();
			this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] { this.mnuFileNew, this.mnuFileOpen, this.mnuFileSaveAs, this.mnuFileClose, new ToolStripSeparator(), this.mnuFileExit });
			this.mnuMain.Items.Add(this.mnuFile);
			this.tabSurveys.Dock = DockStyle.Fill;
			this.tabSurveys.SelectedIndexChanged += new EventHandler(this.tabSurveys_SelectedIndexChanged);
			this.Controls.Add(this.tabSurveys);
			this.Controls.Add(this.mnuMain);
			this.MainMenuStrip = this.mnuMain;
			this.ClientSize = new System.Drawing.Size(900, 640);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Name = "MainForm";
			this.Text = Program.cProgramName;
		}

		private MainFormControl ActiveControl_
		{
			get { return (null != tabSurveys.SelectedTab) ? (MainFormControl)tabSurveys.SelectedTab.Controls[0] : null; }
		}

		/// <summary>
		/// Opens a survey in a new tab; the engine must hold a loaded or new survey.
		/// </summary>
		public MainFormControl OpenSurvey(SurveyEngine inSurveyEngine)
		{
			MainFormControl lControl = new MainFormControl(this, inSurveyEngine);
			TabPage lPage = new TabPage(inSurveyEngine.Survey.mName);
			lPage.Tag = inSurveyEngine.Survey.ID;
			lControl.Dock = DockStyle.Fill;
			lPage.Controls.Add(lControl);
			tabSurveys.TabPages.Add(lPage);
			tabSurveys.SelectedTab = lPage;
			UpdateToolBarAndMenu();
			return lControl;
		}

		private TabPage FindPage(Guid inSurveyID)
		{
			foreach (TabPage lPage in tabSurveys.TabPages)
				if (inSurveyID.Equals(lPage.Tag))
					return lPage;
			return null;
		}

		private void mnuFileNew_Click(object sender, EventArgs e)
		{
			SurveyEngine lEngine = new SurveyEngine();
			lEngine.CreateNewSurvey();
			OpenSurvey(lEngine);
		}

		private void mnuFileOpen_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog lDlg = new OpenFileDialog())
			{
				lDlg.Filter = "Survey files (*.xml)|*.xml|All files (*.*)|*.*";
				if (DialogResult.OK == lDlg.ShowDialog(this))
				{
					System.Data.DataSet lData = new System.Data.DataSet("Surveys");
					lData.Locale = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
					lData.ReadXml(lDlg.FileName, System.Data.XmlReadMode.ReadSchema);
					SurveyEngine lEngine = new SurveyEngine();
					lEngine.LoadSurvey(lData, false);
					OpenSurvey(lEngine);
				}
			}
		}

		private void mnuFileSaveAs_Click(object sender, EventArgs e)
		{
			if (null == ActiveControl_)
				return;
			using (SaveFileDialog lDlg = new SaveFileDialog())
			{
				lDlg.Filter = "Survey files (*.xml)|*.xml";
				if (DialogResult.OK == lDlg.ShowDialog(this))
					ActiveControl_.SurveyEngine.SaveToFile(lDlg.FileName);
			}
		}

		private void mnuFileClose_Click(object sender, EventArgs e)
		{
			if (null != tabSurveys.SelectedTab)
			{
				TabPage lPage = tabSurveys.SelectedTab;
				tabSurveys.TabPages.Remove(lPage);
				lPage.Dispose();
				UpdateToolBarAndMenu();
			}
		}

		private void mnuFileExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void tabSurveys_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateToolBarAndMenu();
		}

		#region IDesignerContainer
		public void SyncExisitingWithStoring()
		{
		}

		public void UpdateToolBarAndMenu()
		{
			bool lHasSurvey = (null != tabSurveys.SelectedTab);
			mnuFileSaveAs.Enabled = lHasSurvey && mSaveEnabled;
			mnuFileClose.Enabled = lHasSurvey;
		}

		public void LockMenuItems(bool inIsDefaultLanguage)
		{
			mnuFileNew.Enabled = inIsDefaultLanguage;
			mnuFileOpen.Enabled = inIsDefaultLanguage;
		}

		public void SetAppVisibile(bool inVisible)
		{
			Visible = inVisible;
		}

		public void SetTitle(Guid inSurveyID, string inTitle)
		{
			TabPage lPage = FindPage(inSurveyID);
			if (null != lPage)
				lPage.Text = inTitle;
			if (IsActiveSurvey(inSurveyID))
				Text = Program.cProgramName + " - " + inTitle;
		}

		public bool DoSaveAs(Guid inSurveyID, bool inIsNewSurvey, eSurveyMode? inSurveyMode)
		{
			TabPage lPage = FindPage(inSurveyID);
			if (null == lPage)
				return false;
			tabSurveys.SelectedTab = lPage;
			using (SaveFileDialog lDlg = new SaveFileDialog())
			{
				lDlg.Filter = "Survey files (*.xml)|*.xml";
				if (DialogResult.OK != lDlg.ShowDialog(this))
					return false;
				((MainFormControl)lPage.Controls[0]).SurveyEngine.SaveToFile(lDlg.FileName);
			}
			return true;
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

		public void ShowQuotaEditor(Guid inSurveyID)
		{
			BringToFront(inSurveyID);
		}

		public void ShowFloatingHelp(eDesignerHelp inHelpTopic)
		{
			MessageBox.Show(this, inHelpTopic.ToString(), Program.cProgramName);
		}

		public void DoWebCommand(string inCommand)
		{
			System.Diagnostics.Process.Start(inCommand);
		}
		#endregion
	}
}
