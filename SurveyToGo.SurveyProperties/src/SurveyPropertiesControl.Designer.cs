using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.CodeEditing;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.UserLogic.Creator.UI;

namespace SurveyToGo.SurveyProperties
{
	/// <summary>
	/// The survey properties panel of the designer's main window: the survey's general data,
	/// its checked properties and page settings, question counts, on-screen texts, user logic,
	/// quotas and access rights. It edits the survey through its SurveyEngine and asks the host
	/// for the editors it does not hold itself through SurveyPropsAction.
	/// </summary>
	public partial class SurveyPropertiesControl : System.Windows.Forms.UserControl
	{
		#region Fields
		private System.ComponentModel.IContainer components = null;

		private SurveyEngine mSurveyEngine;
		private SurveyTextsObject mSurveyTextsObject;
		private AccessRights mAccessRights = new AccessRights();
		private int mTotalSubjects;
		// Set while the controls are filled from the survey, so their change handlers do not
		// write the values back.
		private bool mInUpdateMode;
		private bool mDefaultLanguageCreated;
		private bool mIgnoreCheck;
		private bool mGeneralIgnoreCheck;
		private bool mIgnoreCheckEvents;

		/// <summary>
		/// The display texts of eCheckedProperties, at the positions of their values.
		/// </summary>
		protected static string[] CheckedPropertiesStr = new string[]
		{
			"Show top panel",
			"Do not allow early completion",
			"Chapters navigate freely",
			"Run in loop",
			"Short ID as index",
			"Do not auto generate report index",
			"Hide back button",
			"Review",
			"Description in title",
			"Invisible in list",
			"Do not allow to modify",
			"Accept multimedia",
			"Add shortcut",
			"Chapter locator",
			"Show question numbers",
			"Show serial indicator",
			"Prompt on submit",
			"Prompt on cancel",
			"Prompt on filter",
			"Do not allow surveyor save",
			"Hide yellow note",
			"Hide save button",
			"Do not allow cancel",
			"Hide fast forward button",
			"Hide end button",
			"Print rules",
			"Do not print question numbers",
			"Do not show collect multimedia",
			"Do not show number of questions",
			"Allow fast switching",
			"Disallow deleting results",
			"Show question instructions",
			"Hide child survey menu",
			"Result attachments start as do not report",
			"Do not modify filtered",
			"Do not prompt any message on cancel",
			"Do not prompt any message on filter"
		};

		private TabControl tabControl1;
		private TabPage tabPageSecurity;
		private Label labelName;
		private TextBox txtSurveyID;
		private TextBox txtVersion;
		private TextBox textBoxCreator;
		private TextBox textBoxDescription;
		private RadioButton radioEditable;
		private RadioButton radioDeployed;
		private Label labelTimeCreated;
		private Label labelTimeModified;
		private Label labelTimeSealed;
		private Label labelSTGVersion;
		private Label labelSubjects;
		private TextBox txtClientData;
		private ClientPlatform clientPlatform1;
		private CheckedListBox lstSurveyProps;
		private NumericUpDown upDownMaxQuesInPage;
		private CheckBox chkPC;
		private NumericUpDown nudPC;
		private CheckBox chkPDA;
		private NumericUpDown nudPDA;
		private ComboBox cmbQPanel;
		private NumericUpDown numQPanel;
		private ComboBox cmbAPanel;
		private NumericUpDown numAPanel;
		private CheckBox chkUseHtmlEditor;
		private Label labelQuestion;
		private Label labelYesNo;
		private Label labelAmerican;
		private Label labelNumeric;
		private Label labelFreeText;
		private Label labelMultiSelect;
		private Label labelRating;
		private Label labelScale;
		private Label labelMatrix;
		private Label labelNoQuestion;
		private Label labelMultiTopics;
		private Label labelDateTime;
		private Label labelCounters;
		private Label labelStopper;
		private Label labelExpression;
		private Label lblMultiText;
		private Label lblMultiNumeric;
		private Label lblMultimedia;
		private PropertyGrid propSurveyTexts;
		private ConstListView constListView1;
		private BucketListView bucketListView1;
		private CodeEditor cdeInitCode;
		private CheckBox chkUseGlobal;
		private CheckBox chkUseLiveQuotas;
		private Button btnEditDefaultQuotas;
		private WebBrowser wb;
		private ListView listViewGroups;
		private GroupBox groupBoxRights;
		private Button buttonRemove;
		private Button buttonUpdate;
		private Button buttonRevert;
		#endregion

		#region Construction
		/// <summary>
		/// A panel over inSurveyEngine; without an engine it only shows what UpdateInfo is given
		/// and has no security tab.
		/// </summary>
		public SurveyPropertiesControl(SurveyEngine inSurveyEngine)
		{
			InitializeComponent();
			PrepPanelSizeCombo();

			mSurveyEngine = inSurveyEngine;
			if (mSurveyEngine != null)
			{
				bucketListView1.UserLogic = mSurveyEngine.UserLogic;
				mSurveyEngine.SurveyLoaded += new EventHandler(mSurveyEngine_SurveyLoaded);
				mSurveyEngine.SurveySaved += new EventHandler(mSurveyEngine_SurveySaved);
				mSurveyEngine.SurveyRenamed += new EventHandler(mSurveyEngine_SurveyRenamed);
				mSurveyEngine.SealedChanged += new EventHandler(mSurveyEngine_SealedChanged);
				mSurveyEngine.ResultsChanged += new EventHandler(mSurveyEngine_ResultsChanged);
				mSurveyEngine.SelectedItemChanged += new EventHandler(mSurveyEngine_SelectedItemChanged);
				mSurveyEngine.SurveyLanguageChanged += new EventHandler(mSurveyEngine_SurveyLanguageChanged);
				mSurveyEngine.UserLogicChanged += new EventHandler(mSurveyEngine_UserLogicChanged);
				mSurveyEngine.InvalidSurvey += new SurveyEngine.SurveyErrorEventHandler(mSurveyEngine_InvalidSurvey);
				// The question counts follow every change of the survey's questions.
				mSurveyEngine.QuestionAdded += new SurveyEngine.QuestionEventHandler(RefreshQuestions);
				mSurveyEngine.QuestionRemoved += new SurveyEngine.QuestionEventHandler(RefreshQuestions);
				mSurveyEngine.QuestionTypeChanged += new SurveyEngine.QuestionEventHandler(RefreshQuestions);
				mSurveyEngine.QuestionExclutionChanged += new SurveyEngine.QuestionEventHandler(RefreshQuestions);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region Host interaction
		/// <summary>
		/// Raised for the actions the host carries out (editors it holds, help, web commands).
		/// </summary>
		public event EventHandler<SurveyPropsControlArgs> SurveyPropsAction;

		protected void DoAction(eSurveyPropsAction inAction)
		{
			DoAction(inAction, null);
		}

		protected void DoAction(eSurveyPropsAction inAction, string inCommand)
		{
			if (SurveyPropsAction != null)
				SurveyPropsAction(this, new SurveyPropsControlArgs(inAction, inCommand));
		}

		/// <summary>
		/// The survey being edited; null without an engine or survey.
		/// </summary>
		public Survey Survey
		{
			get { return mSurveyEngine != null ? mSurveyEngine.Survey : null; }
		}

		/// <summary>
		/// The number of results (subjects) the survey has, as shown on the general tab.
		/// </summary>
		public int TotalSubjects
		{
			get { return mTotalSubjects; }
			set
			{
				mTotalSubjects = value;
				labelSubjects.Text = value.ToString();
			}
		}
		#endregion

		#region Component Designer generated code
		private static Label AddLabel(Control inParent, string inText, int inX, int inY)
		{
			Label label = new Label();
			label.Text = inText;
			label.Location = new Point(inX, inY + 3);
			label.AutoSize = true;
			inParent.Controls.Add(label);
			return label;
		}

		private static T Place<T>(Control inParent, T inControl, int inX, int inY, int inWidth) where T : Control
		{
			inControl.Location = new Point(inX, inY);
			inControl.Width = inWidth;
			inParent.Controls.Add(inControl);
			return inControl;
		}

		private static void AddLink(FlowLayoutPanel inParent, string inText, LinkLabelLinkClickedEventHandler inHandler)
		{
			LinkLabel link = new LinkLabel();
			link.Text = inText;
			link.AutoSize = true;
			link.LinkClicked += inHandler;
			inParent.Controls.Add(link);
		}

		private static FlowLayoutPanel AddLinkPanel(Control inParent)
		{
			FlowLayoutPanel links = new FlowLayoutPanel();
			links.Dock = DockStyle.Bottom;
			links.Height = 72;
			inParent.Controls.Add(links);
			return links;
		}

		private static NumericUpDown NewUpDown(int inMinimum, int inMaximum)
		{
			NumericUpDown upDown = new NumericUpDown();
			upDown.Minimum = inMinimum;
			upDown.Maximum = inMaximum;
			return upDown;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl1 = new TabControl();
			TabPage tabPageGeneral = new TabPage("General");
			TabPage tabPageProps = new TabPage("Properties");
			TabPage tabPageStats = new TabPage("Statistics");
			TabPage tabPageTexts = new TabPage("Texts");
			TabPage tabPageLogic = new TabPage("User Logic");
			TabPage tabPageQuotas = new TabPage("Quotas");
			this.tabPageSecurity = new TabPage("Security");
			this.SuspendLayout();

			// General
			AddLabel(tabPageGeneral, "Name:", 8, 8);
			this.labelName = Place(tabPageGeneral, new Label(), 100, 11, 260);
			AddLabel(tabPageGeneral, "Survey ID:", 8, 32);
			this.txtSurveyID = Place(tabPageGeneral, new TextBox(), 100, 32, 260);
			this.txtSurveyID.ReadOnly = true;
			AddLabel(tabPageGeneral, "Version:", 8, 56);
			this.txtVersion = Place(tabPageGeneral, new TextBox(), 100, 56, 80);
			this.txtVersion.ReadOnly = true;
			AddLabel(tabPageGeneral, "Creator:", 8, 80);
			this.textBoxCreator = Place(tabPageGeneral, new TextBox(), 100, 80, 260);
			this.textBoxCreator.TextChanged += new EventHandler(this.textBoxCreator_TextChanged);
			AddLabel(tabPageGeneral, "Description:", 8, 104);
			this.textBoxDescription = Place(tabPageGeneral, new TextBox(), 100, 104, 260);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Height = 48;
			this.textBoxDescription.TextChanged += new EventHandler(this.textBoxDescription_TextChanged);
			// The status is shown, not chosen here.
			this.radioEditable = Place(tabPageGeneral, new RadioButton(), 100, 158, 90);
			this.radioEditable.Text = "Editable";
			this.radioEditable.AutoCheck = false;
			this.radioDeployed = Place(tabPageGeneral, new RadioButton(), 200, 158, 90);
			this.radioDeployed.Text = "Deployed";
			this.radioDeployed.AutoCheck = false;
			AddLabel(tabPageGeneral, "Created:", 8, 184);
			this.labelTimeCreated = Place(tabPageGeneral, new Label(), 100, 187, 90);
			AddLabel(tabPageGeneral, "Modified:", 200, 184);
			this.labelTimeModified = Place(tabPageGeneral, new Label(), 270, 187, 90);
			AddLabel(tabPageGeneral, "Sealed:", 8, 208);
			this.labelTimeSealed = Place(tabPageGeneral, new Label(), 100, 211, 90);
			AddLabel(tabPageGeneral, "STG version:", 200, 208);
			this.labelSTGVersion = Place(tabPageGeneral, new Label(), 270, 211, 90);
			AddLabel(tabPageGeneral, "Results:", 8, 232);
			this.labelSubjects = Place(tabPageGeneral, new Label(), 100, 235, 90);
			AddLabel(tabPageGeneral, "Client data:", 8, 256);
			this.txtClientData = Place(tabPageGeneral, new TextBox(), 100, 256, 260);
			this.txtClientData.TextChanged += new EventHandler(this.txtClientData_TextChanged);
			this.clientPlatform1 = Place(tabPageGeneral, new ClientPlatform(), 8, 282, 352);
			this.clientPlatform1.PlatformChanged += new EventHandler(this.clientPlatform1_PlatformChanged);
			this.clientPlatform1.HelpClicked += new EventHandler(this.clientPlatform1_HelpClicked);
			FlowLayoutPanel generalLinks = AddLinkPanel(tabPageGeneral);
			AddLink(generalLinks, "Languages...", this.lnkEditLanguages_LinkClicked);
			AddLink(generalLinks, "Attachments...", this.lnkAttach_LinkClicked);
			AddLink(generalLinks, "Logos...", this.lnkSurveyLogos_LinkClicked);
			AddLink(generalLinks, "Child surveys...", this.lnkEditChildSurveys_LinkClicked);
			AddLink(generalLinks, "Report groups...", this.lnkEditReportGroups_LinkClicked);
			AddLink(generalLinks, "Subject stores...", this.lnkEditSubjectStores_LinkClicked);
			Button buttonAddChapter = new Button();
			buttonAddChapter.Text = "Add chapter...";
			buttonAddChapter.AutoSize = true;
			buttonAddChapter.Click += new EventHandler(this.buttonAddChapter_Click);
			generalLinks.Controls.Add(buttonAddChapter);

			// Properties
			this.lstSurveyProps = new CheckedListBox();
			this.lstSurveyProps.CheckOnClick = true;
			this.lstSurveyProps.Dock = DockStyle.Fill;
			this.lstSurveyProps.ItemCheck += new ItemCheckEventHandler(this.lstSurveyProps_ItemCheck);
			Panel pageSettings = new Panel();
			pageSettings.Dock = DockStyle.Bottom;
			pageSettings.Height = 150;
			AddLabel(pageSettings, "Questions per page:", 8, 4);
			this.upDownMaxQuesInPage = Place(pageSettings, NewUpDown(1, 1), 150, 4, 60);
			this.upDownMaxQuesInPage.ValueChanged += new EventHandler(this.upDownMaxQuesInPage_TextChanged);
			this.chkPC = Place(pageSettings, new CheckBox(), 8, 28, 140);
			this.chkPC.Text = "On PC:";
			this.chkPC.CheckedChanged += new EventHandler(this.chkPC_CheckedChanged);
			this.nudPC = Place(pageSettings, NewUpDown(1, 1), 150, 28, 60);
			this.nudPC.ValueChanged += new EventHandler(this.nudPC_ValueChanged);
			this.chkPDA = Place(pageSettings, new CheckBox(), 8, 52, 140);
			this.chkPDA.Text = "On handheld:";
			this.chkPDA.CheckedChanged += new EventHandler(this.chkPDA_CheckedChanged);
			this.nudPDA = Place(pageSettings, NewUpDown(1, 1), 150, 52, 60);
			this.nudPDA.ValueChanged += new EventHandler(this.nudPDA_ValueChanged);
			AddLabel(pageSettings, "Question panel:", 8, 76);
			this.cmbQPanel = Place(pageSettings, new ComboBox(), 150, 76, 100);
			this.cmbQPanel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbQPanel.SelectedIndexChanged += new EventHandler(this.cmbQPanel_SelectedIndexChanged);
			this.numQPanel = Place(pageSettings, NewUpDown(0, 2000), 260, 76, 60);
			this.numQPanel.ValueChanged += new EventHandler(this.numQPanel_TextChanged);
			AddLabel(pageSettings, "Answer panel:", 8, 100);
			this.cmbAPanel = Place(pageSettings, new ComboBox(), 150, 100, 100);
			this.cmbAPanel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbAPanel.SelectedIndexChanged += new EventHandler(this.cmbAPanel_SelectedIndexChanged);
			this.numAPanel = Place(pageSettings, NewUpDown(0, 2000), 260, 100, 60);
			this.numAPanel.ValueChanged += new EventHandler(this.numAPanel_TextChanged);
			this.chkUseHtmlEditor = Place(pageSettings, new CheckBox(), 8, 124, 240);
			this.chkUseHtmlEditor.Text = "Use the HTML editor";
			this.chkUseHtmlEditor.CheckedChanged += new EventHandler(this.chkUseHtmlEditor_CheckedChanged);
			tabPageProps.Controls.Add(this.lstSurveyProps);
			tabPageProps.Controls.Add(pageSettings);

			// Statistics
			AddLabel(tabPageStats, "Questions:", 8, 8);
			this.labelQuestion = Place(tabPageStats, new Label(), 160, 11, 60);
			string[] types = { "Yes/No", "American", "Numeric", "Free text", "Multi select", "Rating", "Scale", "Matrix", "No question", "Multi topics", "Date/Time", "Counters", "Stopper", "Expression", "Multi text", "Multi numeric", "Multimedia" };
			Label[] counts = new Label[types.Length];
			for (int i = 0; i < types.Length; i++)
			{
				AddLabel(tabPageStats, types[i] + ":", 8, 32 + i * 20);
				counts[i] = Place(tabPageStats, new Label(), 160, 35 + i * 20, 60);
			}
			this.labelYesNo = counts[0];
			this.labelAmerican = counts[1];
			this.labelNumeric = counts[2];
			this.labelFreeText = counts[3];
			this.labelMultiSelect = counts[4];
			this.labelRating = counts[5];
			this.labelScale = counts[6];
			this.labelMatrix = counts[7];
			this.labelNoQuestion = counts[8];
			this.labelMultiTopics = counts[9];
			this.labelDateTime = counts[10];
			this.labelCounters = counts[11];
			this.labelStopper = counts[12];
			this.labelExpression = counts[13];
			this.lblMultiText = counts[14];
			this.lblMultiNumeric = counts[15];
			this.lblMultimedia = counts[16];

			// Texts
			this.propSurveyTexts = new PropertyGrid();
			this.propSurveyTexts.Dock = DockStyle.Fill;
			this.propSurveyTexts.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propSurveyTexts_PropertyValueChanged);
			tabPageTexts.Controls.Add(this.propSurveyTexts);

			// User logic
			this.cdeInitCode = new CodeEditor();
			this.cdeInitCode.Header = "Survey init code:";
			this.cdeInitCode.CodeType = CodeEditor.eCodeType.Flow;
			this.cdeInitCode.ShowValidateLink = true;
			this.cdeInitCode.Dock = DockStyle.Fill;
			this.cdeInitCode.CodeChanged += new EventHandler(this.cdeInitCode_TextChanged);
			this.cdeInitCode.CheckCode += new EventHandler<CodeEditor.CheckScriptEventArgs>(this.cdeInitCode_CheckCode);
			this.bucketListView1 = new BucketListView();
			this.bucketListView1.Dock = DockStyle.Top;
			this.bucketListView1.Height = 120;
			this.bucketListView1.ContentsChanged += new EventHandler(this.bucketListView1_ContentsChanged);
			this.constListView1 = new ConstListView();
			this.constListView1.Dock = DockStyle.Top;
			this.constListView1.Height = 120;
			this.constListView1.ContentsChanged += new EventHandler(this.constListView1_ContentsChanged);
			tabPageLogic.Controls.Add(this.cdeInitCode);
			tabPageLogic.Controls.Add(this.bucketListView1);
			tabPageLogic.Controls.Add(this.constListView1);
			FlowLayoutPanel logicLinks = AddLinkPanel(tabPageLogic);
			AddLink(logicLinks, "User defined fields...", this.linkUDFs_LinkClicked);
			AddLink(logicLinks, "Question UDFs...", this.lnkQuestionUDFEdit_LinkClicked);
			AddLink(logicLinks, "Variables...", this.lnkVars_LinkClicked);
			AddLink(logicLinks, "Set variables to text", this.lnkSetVarsToText_LinkClicked);
			AddLink(logicLinks, "Reset variables", this.lnkResetVars_LinkClicked);
			AddLink(logicLinks, "Set short IDs...", this.lnkSetShortIDs_LinkClicked);
			AddLink(logicLinks, "Reset short IDs", this.lnkResetShortIDs_LinkClicked);
			AddLink(logicLinks, "Regenerate report indices", this.lnkRegenRepIdx_LinkClicked);
			AddLink(logicLinks, "Scores...", this.lnkEditScores_LinkClicked);
			AddLink(logicLinks, "Scales...", this.lnkEditScales_LinkClicked);
			AddLink(logicLinks, "QA score...", this.linkLabel1_LinkClicked);
			AddLink(logicLinks, "General jump...", this.linkLabel2_LinkClicked);
			AddLink(logicLinks, "List sources...", this.lnkListSource_LinkClicked);
			AddLink(logicLinks, "Custom actions...", this.lnkCustomAction_LinkClicked);
			AddLink(logicLinks, "Advanced rules...", this.lnkAdvancedRules_LinkClicked);

			// Quotas
			Panel quotaSettings = new Panel();
			quotaSettings.Dock = DockStyle.Top;
			quotaSettings.Height = 84;
			this.chkUseGlobal = Place(quotaSettings, new CheckBox(), 8, 4, 240);
			this.chkUseGlobal.Text = "Use global quotas";
			this.chkUseGlobal.CheckedChanged += new EventHandler(this.chkUseGlobal_CheckedChanged);
			this.chkUseLiveQuotas = Place(quotaSettings, new CheckBox(), 8, 28, 240);
			this.chkUseLiveQuotas.Text = "Use live quotas";
			this.chkUseLiveQuotas.CheckedChanged += new EventHandler(this.chkUseLiveQuotas_CheckedChanged);
			this.btnEditDefaultQuotas = Place(quotaSettings, new Button(), 8, 54, 140);
			this.btnEditDefaultQuotas.Text = "Default quotas...";
			this.btnEditDefaultQuotas.Enabled = false;
			this.btnEditDefaultQuotas.Click += new EventHandler(this.btnEditDefaultQuotas_Click);
			LinkLabel lnkHelpQuota = Place(quotaSettings, new LinkLabel(), 160, 58, 80);
			lnkHelpQuota.Text = "Help";
			lnkHelpQuota.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkHelpQuota_LinkClicked);
			this.wb = new WebBrowser();
			this.wb.Dock = DockStyle.Fill;
			this.wb.Navigating += new WebBrowserNavigatingEventHandler(this.wb_Navigating);
			tabPageQuotas.Controls.Add(this.wb);
			tabPageQuotas.Controls.Add(quotaSettings);

			// Security
			this.listViewGroups = Place(this.tabPageSecurity, new ListView(), 8, 8, 352);
			this.listViewGroups.Height = 160;
			this.listViewGroups.View = View.List;
			this.listViewGroups.HideSelection = false;
			this.listViewGroups.SelectedIndexChanged += new EventHandler(this.listViewGroups_SelectedIndexChanged);
			Button buttonAdd = Place(this.tabPageSecurity, new Button(), 8, 174, 80);
			buttonAdd.Text = "Add...";
			buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			this.buttonRemove = Place(this.tabPageSecurity, new Button(), 96, 174, 80);
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.Enabled = false;
			this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
			this.buttonUpdate = Place(this.tabPageSecurity, new Button(), 184, 174, 80);
			this.buttonUpdate.Text = "Update";
			this.buttonUpdate.Enabled = false;
			this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
			this.buttonRevert = Place(this.tabPageSecurity, new Button(), 272, 174, 80);
			this.buttonRevert.Text = "Revert";
			this.buttonRevert.Enabled = false;
			this.buttonRevert.Click += new EventHandler(this.buttonRevert_Click);
			this.groupBoxRights = Place(this.tabPageSecurity, new GroupBox(), 8, 206, 352);
			this.groupBoxRights.Text = "Rights";
			this.groupBoxRights.Height = 110;
			this.groupBoxRights.Enabled = false;
			// Every control in the box is a right's checkbox whose Tag is its eAccessIndices value.
			string[] rights = { "Read", "Write", "Execute", "Read results", "Delete results", "Read aggregated results" };
			for (int i = 0; i < rights.Length; i++)
			{
				CheckBox checkRight = Place(this.groupBoxRights, new CheckBox(), 8 + (i % 2) * 170, 20 + (i / 2) * 26, 165);
				checkRight.Text = rights[i];
				checkRight.Tag = ((int)(eAccessIndices)i).ToString();
				checkRight.CheckedChanged += new EventHandler(this.checkRights_CheckedChanged);
			}

			this.tabControl1.Dock = DockStyle.Fill;
			this.tabControl1.TabPages.AddRange(new TabPage[] { tabPageGeneral, tabPageProps, tabPageStats, tabPageTexts, tabPageLogic, tabPageQuotas, this.tabPageSecurity });
			this.Controls.Add(this.tabControl1);
			this.Name = "SurveyPropertiesControl";
			this.Size = new Size(380, 560);
			this.Load += new EventHandler(this.SurveyProperties_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Turns to the page of the survey's quota list, where each quota's default target is set
		/// (the host's quota editor, IDesignerContainer.ShowQuotaEditor).
		/// </summary>
		public void ShowQuotas()
		{
			this.tabControl1.SelectedTab = (TabPage)this.bucketListView1.Parent;
		}
	}
}
