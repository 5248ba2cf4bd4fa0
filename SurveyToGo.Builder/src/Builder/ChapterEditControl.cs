/*
 * Edits one survey chapter in a tabbed WinForms control and writes each change straight back to
 * the chapter model. The host calls Init with the SurveyEngine and then assigns Chapter.
 * ChapterToGui then fills every control while mSendEvents is false, so the loading does not echo
 * into the model. After that, most controls have their own handler that copies one field into
 * mChapter. The text, description and code editors instead go through ControlValueChanged, which
 * saves the whole form with GuiToChapter, and either path ends in OnDataChange raising the
 * engine's DoChapterDataChanged. Scripts and rules are kept on the engine's ChapterAttachedData,
 * and iteration changes pass through a confirmation prompt that reloads the controls when it is
 * refused.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.SurveyModel;
using SurveyToGo.RegistryServices;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib;
using SurveyToGo;
using Lorbenix.GenericLib;

using Crownwood.DotNetMagic.Controls;
#endregion
namespace SurveyToGo.Builder
{
	/// <summary>
	/// Summary description for ChapterEditControl.
	/// </summary>
	public class ChapterEditControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Set by Init and read by the loaders, the code checkers and OnDataChange. The engine also
		/// holds ChapterAttachedData, where the chapter's scripts and rules are kept.
		/// </summary>
		protected SurveyEngine mSurveyEngine;
		/// <summary>
		/// The chapter being edited. ChapterToGui returns at once while it is null, and the change
		/// handlers write into it directly.
		/// </summary>
		protected Chapter mChapter;

        /// <summary>
        /// Shown only when the chapter iterates and its UseIterationEngine flag is off.
        /// SetIterationType and ShowItearionUI both recompute it.
        /// </summary>
        private System.Windows.Forms.Label lblNotUsingEngine;
        private System.Windows.Forms.CheckBox chkNoClearOnBack;
        private CheckBox chkForcePlain;
        private CheckBox chkDoNotRandomAsPart;
        /// <summary>
        /// Enabled by ChapterToGui only for a non-root chapter with no iterating parent and no
        /// iterating children.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TabPage tabPageIterate;
        private Label label10;
        private System.Windows.Forms.PictureBox pictureBox2;
        private PictureBox pictureBox6;
        private Crownwood.DotNetMagic.Controls.TabPage tabPageScripts;
        private Label label7;
        private PictureBox pictureBox5;
        private Crownwood.DotNetMagic.Controls.TabPage tabPage1;
        private Splitter splitter3;
        private Splitter splitter4;
        /// <summary>
        /// Holds ObjectString&lt;int&gt; items: a "&lt;NONE&gt;" entry with value -1 at index 0,
        /// then the engine's ScaleItems in their given order.
        /// </summary>
        private ComboBox cmbIterateScale;
        private RadioButton rdoIterateScale;
        /// <summary>
        /// The designer range is 1 to 9999, which is why stored counts are raised to at least 1
        /// before they are shown.
        /// </summary>
        private NumericUpDown nudIterateMax;
        private CheckBox chkIterateRandom;
        private RadioButton rdoIterateMax;
        /// <summary>
        /// The four iteration editors, like the entrance, start and end editors, reach
        /// ChapterAttachedData only through ControlValueChanged and GuiToChapter, never through a
        /// handler of their own.
        /// </summary>
        private SurveyToGo.CodeEditing.CodeEditor cdeIterationBreak;
        private SurveyToGo.CodeEditing.CodeEditor cdeIterationEntrance;
        /// <summary>
        /// Its Checked state is not stored on the chapter. It is rebuilt on load from whether the
        /// saved entrance rule is blank.
        /// </summary>
        private CheckBox chkUseIterationEntranceRule;
        private RadioButton rdoNoIterations;
        private CheckBox chkDoNoChapterLocator;
        private SurveyToGo.CodeEditing.CodeEditor cdeEndScript;
        private SurveyToGo.CodeEditing.CodeEditor cdeIterEnd;
        private SurveyToGo.CodeEditing.CodeEditor cdeIterStart;
        private SurveyToGo.CodeEditing.CodeEditor cdeStartScript;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        private CheckBox chkShowInLocator;
        private CheckBox chkPrintOnlyOneIter;
        private CheckBox chkIterCode;
        private CheckBox chkQAOnly;
        private CheckBox chkQuesCyclic;
        private CheckBox chkChapterCyclic;

        /// <summary>
        /// Enabled only while the panel height mode is the custom one. Its value is written to
        /// TextPanelHeight only in that case.
        /// </summary>
        private NumEdit numQPanel;
        private Label label21;
        private ComboBox cmbQPanel;
        /// <summary>
        /// Built once by PrepPanelSizeCombo and handed to cmbQPanel, so the combo's items are these
        /// same objects.
        /// </summary>
        private ObjectString<ePanelHeight>[] mPanelSizeList;
        private System.Windows.Forms.ImageList imageList1;
        private Crownwood.DotNetMagic.Controls.TabControl tabControl1;
        private Crownwood.DotNetMagic.Controls.TabPage tabPageView;
        private Crownwood.DotNetMagic.Controls.TabPage tabPageVariables;
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxMissingValue;
		private System.Windows.Forms.CheckBox checkRightAlign;
		private System.Windows.Forms.GroupBox groupBoxYesNo;
		private System.Windows.Forms.TextBox textBoxCodingNo;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxCodingYes;
        /// <summary>
        /// The three auto-complete combos get their AutoComplete and MaxCacheSize from OptionsMgr
        /// through InitOptions.
        /// </summary>
        private SurveyToGo.ControlLib.ComboAutoComplete comboBoxNewAnswer;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBoxCoding;
		private System.Windows.Forms.RadioButton radioOneVar;
		private System.Windows.Forms.RadioButton radioEachAnswer;
		private System.Windows.Forms.ListView listViewCoding;
		private System.Windows.Forms.ColumnHeader colAnswer;
		private System.Windows.Forms.ColumnHeader colCoding;
		private System.Windows.Forms.TextBox textBoxVarName;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button buttonEditLabelCoding;
		private System.Windows.Forms.ToolTip toolTip1;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageAdvanced;
		private System.Windows.Forms.CheckBox checkRandomQuestions;
		private System.Windows.Forms.Label labelRandomGroup;
		/// <summary>
		/// Enabled only for a non-root chapter that is included in a random group. Its value goes
		/// to RandomGroup.
		/// </summary>
		private System.Windows.Forms.NumericUpDown UpDownRandomGroup;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.CheckBox checkRandomedChapter;
		private System.Windows.Forms.GroupBox groupBoxRandom;
		private System.Windows.Forms.ColumnHeader colChkdCode;
		private System.Windows.Forms.Button buttonAnswerProps;
        private SurveyToGo.ControlLib.ComboAutoComplete comboIrrelevantText;
		private System.Windows.Forms.CheckBox checkRestrictSPSS;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox3;
        private SurveyToGo.ControlLib.ComboAutoComplete comboBoxNewTopic;
		private System.Windows.Forms.LinkLabel linkSetAllAnswerText;
        /// <summary>
        /// Designer container for the image list and tooltip. Dispose releases it when disposing is
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.LinkLabel linkResetrAutoCoding;
		private System.Windows.Forms.Panel panelAmericanCoding;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.LinkLabel linkSetOtherSpecVarName;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageRules;
		private SurveyToGo.CodeEditing.CodeEditor cdeEntranceRule;
		private System.Windows.Forms.CheckBox checkStartPage;
		private System.Windows.Forms.Label lblNewPageView;
		private System.Windows.Forms.Label lblNewPageVars;
		private System.Windows.Forms.Label lblNewPageAdvncd;
		private System.Windows.Forms.Label lblNewPageRules;
		private System.Windows.Forms.TextBox textBoxDesc;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
        /// <summary>
        /// Keeps the chapter text in HTML, RTF and plain forms. GuiToChapter reads all three, and
        /// ChapterToGui reloads them with SetTexts.
        /// </summary>
        private HtmlEditorControl textBoxText;
		private System.Windows.Forms.CheckBox checkBoxRenderHeader;
		private System.Windows.Forms.CheckBox checkShowInTOC;
		private System.Windows.Forms.TextBox txtScoreName;
		/// <summary>
		/// The designer sets no Minimum or Maximum here, so the NumericUpDown defaults of 0 to 100
		/// with no decimal places apply.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudWeight;
		private System.Windows.Forms.Label lblWeight;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox chkCountNotAnswered;
		private System.Windows.Forms.CheckBox checkRandomSubChapters;
		private System.Windows.Forms.CheckBox chkDoNotShowToSurveyor;
		private System.Windows.Forms.LinkLabel linkUDFs;
        private CheckBox chkIsRootCatscore;
        private System.Windows.Forms.CheckBox checkNotPrintable;
        private System.Windows.Forms.CheckBox checkHideTextInPrint;
        private CheckBox chkScoreCatHasWeight;
        private ColumnHeader colUnChkdCode;
        private Label label22;

        /// <summary>
        /// Guard for every handler that writes to the model. It is false while ChapterToGui or a
        /// revert fills the controls, so the Checked, Text and Value changes made in code neither
        /// write back to mChapter nor raise DoChapterDataChanged, and the iteration handlers do not
        /// show their confirmation prompt.
        /// </summary>
        protected bool mSendEvents = true;
        /// <summary>
        /// The list order is the order shown in cmbQPanel.
        /// </summary>
        private void PrepPanelSizeCombo()
        {
            // Each entry pairs a panel-height value with the label shown for it.
            List<ObjectString<ePanelHeight>> list = new List<ObjectString<ePanelHeight>>();
            list.Clear();
            list.Add(new ObjectString<ePanelHeight>(ePanelHeight.Inherit, "Inherit"));
            list.Add(new ObjectString<ePanelHeight>(ePanelHeight.Auto, "Auto"));
            list.Add(new ObjectString<ePanelHeight>(ePanelHeight.Small, "Small"));
            list.Add(new ObjectString<ePanelHeight>(ePanelHeight.Regular, "Regular"));
            list.Add(new ObjectString<ePanelHeight>(ePanelHeight.Big, "Big"));
            list.Add(new ObjectString<ePanelHeight>(ePanelHeight.Huge, "Huge"));
            list.Add(new ObjectString<ePanelHeight>(ePanelHeight.Custom, "Custom"));
            // Kept as an array so the constructor can add every entry with a single AddRange.
            mPanelSizeList = list.ToArray();
        }

		/// <summary>
		/// Assigning null keeps mChapter null but leaves the previous chapter's values on screen.
		/// </summary>
		public Chapter Chapter
		{
			get
			{
				return mChapter;
			}
			set
			{
				mChapter = value;
				if (mChapter != null)
				{
					// Loading runs only for a non-null chapter. ChapterToGui turns mSendEvents off
					// while it fills the controls.
					ChapterToGui();
				}
			}
		}

        /// <summary>
        /// The getter reads comboBoxNewAnswer only. The setter applies to all three combo boxes, as
        /// MaxCacheSize does.
        /// </summary>
        public bool AutoComplete
        {
            get
            {
                return comboBoxNewAnswer.AutoComplete ;
            }
            set
            {
                comboBoxNewAnswer.AutoComplete = value;
                comboBoxNewTopic.AutoComplete = value;
                comboIrrelevantText.AutoComplete = value;
            }
        }

        /// <summary>
        /// Same pattern as AutoComplete: the getter reports comboBoxNewAnswer, and the setter
        /// pushes the value to all three combos.
        /// </summary>
        public int MaxCacheSize
        {
            get
            {
                return comboBoxNewAnswer.MaxCacheSize;
            }
            set
            {
                comboBoxNewAnswer.MaxCacheSize = value;
                comboBoxNewTopic.MaxCacheSize = value;
                comboIrrelevantText.MaxCacheSize = value;
            }
        }

		/// <summary>
		/// Builds the controls, applies the stored options, opens on the first tab and fills the
		/// panel-height list. Init and then Chapter must still be called before the control edits
		/// anything.
		/// </summary>
		public ChapterEditControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Runs after InitializeComponent because it writes to the three combo boxes created
            // there.
            InitOptions();

			tabControl1.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
			// Overrides the designer's SelectedIndex of 1 so the control opens on the first page.
			tabControl1.SelectedIndex = 0;
			// Passing true turns on the RTF buttons. SetEditorControl later calls a two-argument
			// overload to decide the HTML switch.
			textBoxText.SetSwitchFromRTFHTML(true);     //paint RTF buttons
            // The list must exist before AddRange below.
            PrepPanelSizeCombo();
            cmbQPanel.Items.AddRange(mPanelSizeList);
		}

        /// <summary>
        /// Chooses how the text editor switches between RTF and HTML. With an engine that has a
        /// SurveyStore, the second argument is the negation of the survey's ShowHTMLEditor. Before
        /// Init, or without a store, null is passed.
        /// </summary>
        public void SetEditorControl()
        {
            if (mSurveyEngine != null && mSurveyEngine.SurveyStore != null)
            {
                this.textBoxText.SetSwitchFromRTFHTML(true, !this.mSurveyEngine.Survey.ShowHTMLEditor);
            }
            else
            {
                //Use only the Options for switching.
                this.textBoxText.SetSwitchFromRTFHTML(true, null);
            }
        }

        /// <summary>
        /// A chapter holds no field values of its own (the fields' values are the questions'): the
        /// link adds a user-defined field to the survey, as the survey properties' link does.
        /// </summary>
        private void linkUDFs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (mSurveyEngine == null || mSurveyEngine.SurveyStore == null)
            {
                MessageBox.Show(this, "Save the survey to the server first: its user-defined fields are kept there.", "SurveyToGo");
                return;
            }
            // The using block disposes the dialog. Only an OK result adds the descriptor, which is
            // wrapped in a one-element array.
            using (SurveyToGo.UserDefinedFields.GUI.UDFForm lForm = new SurveyToGo.UserDefinedFields.GUI.UDFForm(null, null, mSurveyEngine.SurveyStore))
                if (lForm.ShowDialog(this) == DialogResult.OK)
                    new SurveyToGo.UserDefinedFields.UDFManager(null).SetUDF(new SurveyToGo.UserDefinedFields.UDFDescriptor[] { lForm.Descriptor });
        }

        /// <summary>
        /// Public so the host can reapply the options after they change. The constructor calls it
        /// once.
        /// </summary>
        public void InitOptions()
        {
            AutoComplete = OptionsMgr.AutoComplete;
            MaxCacheSize = OptionsMgr.MaxCacheSize;
        }

        /// <summary>
        /// Must be called before Chapter is set. OnDataChange, ToggleAlignment, the CheckCode
        /// handlers and ChapterToGui all use mSurveyEngine.
        /// </summary>
        public void Init(SurveyEngine inSurveyEngine)
        {
            // Handlers are added, not replaced, so calling Init twice with the same engine would
            // run each handler twice per event.
            mSurveyEngine = inSurveyEngine;
            mSurveyEngine.SelectedItemChanged += new EventHandler(mSurveyEngine_SelectedItemChanged);
            mSurveyEngine.SurveyLanguageChanged += new EventHandler(mSurveyEngine_SurveyLanguageChanged);
            mSurveyEngine.ScalesChanged += new EventHandler(mSurveyEngine_ScalesChanged);
            mSurveyEngine.ULFlavorChanged += new EventHandler(mSurveyEngine_ULFlavorChanged);
        }

        /// <summary>
        /// All seven code editors take the same language, chosen by the engine's flavor.
        /// </summary>
        private void mSurveyEngine_ULFlavorChanged(object sender, EventArgs e)
        {
            // Runs on the engine's ULFlavorChanged event. Apart from the designer's Flow default,
            // nothing else in this control sets CodeType.
            CodeEditing.CodeEditor.eCodeType codeType = CodeEditing.CodeEditor.GetByFlavor(this.mSurveyEngine.Flavor);
            this.cdeStartScript.CodeType = codeType;
            this.cdeEndScript.CodeType = codeType;
            this.cdeEntranceRule.CodeType = codeType;

            this.cdeIterStart.CodeType = codeType;
            this.cdeIterEnd.CodeType = codeType;
            this.cdeIterationEntrance.CodeType = codeType;
            this.cdeIterationBreak.CodeType = codeType;
        }

        /// <summary>
        /// FillIterationScaleCombo reads mChapter, so the refresh is skipped until a chapter has
        /// been loaded.
        /// </summary>
        private void mSurveyEngine_ScalesChanged(object sender, EventArgs e)
        {
            if (this.mChapter != null)
            {
                FillIterationScaleCombo();
            }
        }

        /// <summary>
        /// Index 0 is always the "&lt;NONE&gt;" entry with value -1, so real scales start at index
        /// 1 and the counter starts at 1. Example: scales {5,"A"},{9,"B"} with IterationScaleID 9
        /// give selectedIdx 2. An ID of 0 or less, or one not in the list, selects "&lt;NONE&gt;".
        /// </summary>
        private void FillIterationScaleCombo()
        {
            // Cleared first so that repeated calls, such as those after ScalesChanged, do not
            // stack entries.
            cmbIterateScale.Items.Clear();

            // Value -1 marks the "no scale" entry. GuiToChapter and the combo handler store the
            // same -1 when nothing is selected.
            ObjectString<int> noneOS = new ObjectString<int>(-1, "<NONE>");
            cmbIterateScale.Items.Add(noneOS);

            ObjectString<int>[] scales = mSurveyEngine.ScaleItems;
            cmbIterateScale.Items.AddRange(scales);

            //select to curr scale
            int selectedIdx = 0;
            if (mChapter.IterationScaleID > 0)
            {
                int i = 1;
                foreach (ObjectString<int> os in scales)
                {
                    if (os.Value == mChapter.IterationScaleID)
                    {
                        selectedIdx = i;
                        break;
                    }
                    i++;
                }
            }

            // The previous flag is restored instead of set to true, because ChapterToGui calls
            // this while events are already off.
            bool oldSend = mSendEvents;
            mSendEvents = false;
            // Setting SelectedIndex raises cmbIterateScale_SelectedIndexChanged, which does
            // nothing because events are off.
            cmbIterateScale.SelectedIndex = selectedIdx;
            // "Iterate by scale" can be chosen only when at least one scale exists besides
            // "<NONE>".
            rdoIterateScale.Enabled = cmbIterateScale.Items.Count > 1;
            mSendEvents = oldSend;
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Every model-writing handler calls this after its write. While mSendEvents is false
        /// nothing is raised, so loading a chapter never reports it as changed.
        /// </summary>
        protected void OnDataChange()
        {
            if (mSendEvents)
            {
                mSurveyEngine.DoChapterDataChanged(mChapter);
            }
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChapterEditControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new Crownwood.DotNetMagic.Controls.TabControl();
            this.tabPageView = new Crownwood.DotNetMagic.Controls.TabPage();
            this.textBoxDesc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblNewPageView = new System.Windows.Forms.Label();
            this.checkRightAlign = new System.Windows.Forms.CheckBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxRenderHeader = new System.Windows.Forms.CheckBox();
            this.textBoxText = new SurveyToGo.ControlLib.HtmlEditorControl();
            this.tabPageRules = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lblNewPageRules = new System.Windows.Forms.Label();
            this.cdeEntranceRule = new SurveyToGo.CodeEditing.CodeEditor();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tabPageScripts = new Crownwood.DotNetMagic.Controls.TabPage();
            this.cdeEndScript = new SurveyToGo.CodeEditing.CodeEditor();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.cdeStartScript = new SurveyToGo.CodeEditing.CodeEditor();
            this.label7 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.tabPageAdvanced = new Crownwood.DotNetMagic.Controls.TabPage();
            this.chkNoClearOnBack = new System.Windows.Forms.CheckBox();
            this.chkDoNoChapterLocator = new System.Windows.Forms.CheckBox();
            this.chkForcePlain = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.numQPanel = new SurveyToGo.ControlLib.NumEdit();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbQPanel = new System.Windows.Forms.ComboBox();
            this.chkQAOnly = new System.Windows.Forms.CheckBox();
            this.chkScoreCatHasWeight = new System.Windows.Forms.CheckBox();
            this.checkHideTextInPrint = new System.Windows.Forms.CheckBox();
            this.checkNotPrintable = new System.Windows.Forms.CheckBox();
            this.chkIsRootCatscore = new System.Windows.Forms.CheckBox();
            this.chkDoNotShowToSurveyor = new System.Windows.Forms.CheckBox();
            this.linkUDFs = new System.Windows.Forms.LinkLabel();
            this.chkCountNotAnswered = new System.Windows.Forms.CheckBox();
            this.lblWeight = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.nudWeight = new System.Windows.Forms.NumericUpDown();
            this.txtScoreName = new System.Windows.Forms.TextBox();
            this.checkShowInTOC = new System.Windows.Forms.CheckBox();
            this.lblNewPageAdvncd = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBoxRandom = new System.Windows.Forms.GroupBox();
            this.chkChapterCyclic = new System.Windows.Forms.CheckBox();
            this.chkQuesCyclic = new System.Windows.Forms.CheckBox();
            this.chkDoNotRandomAsPart = new System.Windows.Forms.CheckBox();
            this.checkRandomSubChapters = new System.Windows.Forms.CheckBox();
            this.UpDownRandomGroup = new System.Windows.Forms.NumericUpDown();
            this.labelRandomGroup = new System.Windows.Forms.Label();
            this.checkRandomQuestions = new System.Windows.Forms.CheckBox();
            this.checkRandomedChapter = new System.Windows.Forms.CheckBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.checkStartPage = new System.Windows.Forms.CheckBox();
            this.tabPageIterate = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lblNotUsingEngine = new System.Windows.Forms.Label();
            this.chkIterCode = new System.Windows.Forms.CheckBox();
            this.chkPrintOnlyOneIter = new System.Windows.Forms.CheckBox();
            this.chkShowInLocator = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.cdeIterationBreak = new SurveyToGo.CodeEditing.CodeEditor();
            this.cdeIterStart = new SurveyToGo.CodeEditing.CodeEditor();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.cdeIterEnd = new SurveyToGo.CodeEditing.CodeEditor();
            this.cdeIterationEntrance = new SurveyToGo.CodeEditing.CodeEditor();
            this.rdoNoIterations = new System.Windows.Forms.RadioButton();
            this.chkUseIterationEntranceRule = new System.Windows.Forms.CheckBox();
            this.cmbIterateScale = new System.Windows.Forms.ComboBox();
            this.rdoIterateScale = new System.Windows.Forms.RadioButton();
            this.nudIterateMax = new System.Windows.Forms.NumericUpDown();
            this.chkIterateRandom = new System.Windows.Forms.CheckBox();
            this.rdoIterateMax = new System.Windows.Forms.RadioButton();
            this.tabPageVariables = new Crownwood.DotNetMagic.Controls.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.lblNewPageVars = new System.Windows.Forms.Label();
            this.textBoxMissingValue = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxVarName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkRestrictSPSS = new System.Windows.Forms.CheckBox();
            this.groupBoxCoding = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.listViewCoding = new System.Windows.Forms.ListView();
            this.colCoding = new System.Windows.Forms.ColumnHeader();
            this.colAnswer = new System.Windows.Forms.ColumnHeader();
            this.colUnChkdCode = new System.Windows.Forms.ColumnHeader();
            this.colChkdCode = new System.Windows.Forms.ColumnHeader();
            this.panelAmericanCoding = new System.Windows.Forms.Panel();
            this.linkSetAllAnswerText = new System.Windows.Forms.LinkLabel();
            this.radioEachAnswer = new System.Windows.Forms.RadioButton();
            this.linkResetrAutoCoding = new System.Windows.Forms.LinkLabel();
            this.radioOneVar = new System.Windows.Forms.RadioButton();
            this.linkSetOtherSpecVarName = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonEditLabelCoding = new System.Windows.Forms.Button();
            this.buttonAnswerProps = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBoxYesNo = new System.Windows.Forms.GroupBox();
            this.textBoxCodingNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxCodingYes = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage1 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.comboIrrelevantText = new SurveyToGo.ControlLib.ComboAutoComplete();
            this.comboBoxNewAnswer = new SurveyToGo.ControlLib.ComboAutoComplete();
            this.comboBoxNewTopic = new SurveyToGo.ControlLib.ComboAutoComplete();
            this.tabControl1.SuspendLayout();
            this.tabPageView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.tabPageRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabPageScripts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.tabPageAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWeight)).BeginInit();
            this.groupBoxRandom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownRandomGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tabPageIterate.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIterateMax)).BeginInit();
            this.tabPageVariables.SuspendLayout();
            this.groupBoxCoding.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelAmericanCoding.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBoxYesNo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.OfficeDockSides = false;
            this.tabControl1.PositionTop = true;
            this.tabControl1.SelectedIndex = 1;
            this.tabControl1.ShowDropSelect = false;
            this.tabControl1.Size = new System.Drawing.Size(376, 491);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tabPageView,
            this.tabPageRules,
            this.tabPageScripts,
            this.tabPageAdvanced,
            this.tabPageIterate});
            this.tabControl1.TextTips = true;
            // 
            // tabPageView
            // 
            this.tabPageView.BackColor = System.Drawing.Color.White;
            this.tabPageView.Controls.Add(this.textBoxDesc);
            this.tabPageView.Controls.Add(this.label2);
            this.tabPageView.Controls.Add(this.label4);
            this.tabPageView.Controls.Add(this.lblNewPageView);
            this.tabPageView.Controls.Add(this.checkRightAlign);
            this.tabPageView.Controls.Add(this.pictureBox4);
            this.tabPageView.Controls.Add(this.textBoxName);
            this.tabPageView.Controls.Add(this.label6);
            this.tabPageView.Controls.Add(this.checkBoxRenderHeader);
            this.tabPageView.Controls.Add(this.textBoxText);
            this.tabPageView.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageView.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageView.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageView.Location = new System.Drawing.Point(1, 24);
            this.tabPageView.Name = "tabPageView";
            this.tabPageView.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageView.Selected = false;
            this.tabPageView.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageView.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageView.Size = new System.Drawing.Size(374, 466);
            this.tabPageView.TabIndex = 0;
            this.tabPageView.TakeColorFromParent = true;
            this.tabPageView.Text = "View";
            this.tabPageView.Title = "View";
            this.tabPageView.ToolTip = "Page";
            // 
            // textBoxDesc
            // 
            this.textBoxDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDesc.Location = new System.Drawing.Point(8, 64);
            this.textBoxDesc.Multiline = true;
            this.textBoxDesc.Name = "textBoxDesc";
            this.textBoxDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDesc.Size = new System.Drawing.Size(358, 48);
            this.textBoxDesc.TabIndex = 4;
            this.toolTip1.SetToolTip(this.textBoxDesc, "The value of the answer when it was not answered by the subject");
            this.textBoxDesc.TextChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Description:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(8, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Chapter Name:";
            // 
            // lblNewPageView
            // 
            this.lblNewPageView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNewPageView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.lblNewPageView.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblNewPageView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewPageView.ForeColor = System.Drawing.Color.White;
            this.lblNewPageView.Location = new System.Drawing.Point(0, 0);
            this.lblNewPageView.Name = "lblNewPageView";
            this.lblNewPageView.Size = new System.Drawing.Size(350, 16);
            this.lblNewPageView.TabIndex = 0;
            this.lblNewPageView.Text = "This chapter always starts a new page";
            this.lblNewPageView.Visible = false;
            // 
            // checkRightAlign
            // 
            this.checkRightAlign.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkRightAlign.Location = new System.Drawing.Point(174, 116);
            this.checkRightAlign.Name = "checkRightAlign";
            this.checkRightAlign.Size = new System.Drawing.Size(192, 18);
            this.checkRightAlign.TabIndex = 6;
            this.checkRightAlign.Text = "&RTL";
            this.checkRightAlign.ThreeState = true;
            this.toolTip1.SetToolTip(this.checkRightAlign, "Right To Left Layout");
            this.checkRightAlign.CheckStateChanged += new System.EventHandler(this.checkRightAlign_CheckedChanged);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(283, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(91, 17);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 52;
            this.pictureBox4.TabStop = false;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(96, 24);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(136, 21);
            this.textBoxName.TabIndex = 2;
            this.textBoxName.TextChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Location = new System.Drawing.Point(8, 120);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Text:";
            // 
            // checkBoxRenderHeader
            // 
            this.checkBoxRenderHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxRenderHeader.Location = new System.Drawing.Point(64, 116);
            this.checkBoxRenderHeader.Name = "checkBoxRenderHeader";
            this.checkBoxRenderHeader.Size = new System.Drawing.Size(104, 18);
            this.checkBoxRenderHeader.TabIndex = 5;
            this.checkBoxRenderHeader.Text = "Visible in survey";
            this.toolTip1.SetToolTip(this.checkBoxRenderHeader, "If you check this option, the survey will display the chapter header at the begining of the chapter");
            this.checkBoxRenderHeader.CheckedChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // textBoxText
            // 
            this.textBoxText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxText.DesignTabSelected = false;
            this.textBoxText.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.textBoxText.Location = new System.Drawing.Point(8, 136);
            this.textBoxText.MainText = "{\\rtf1\\fbidis\\ansi\\ansicpg1255\\deff0\\deflang1037{\\fonttbl{\\f0\\fnil\\fcharset0 Tahoma;}}" +
                "\r\n\\viewkind4\\uc1\\pard\\ltrpar\\f0\\fs17\\par\r\n}\r\n";
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.PositionTop = true;
            this.textBoxText.Size = new System.Drawing.Size(358, 315);
            this.textBoxText.TabIndex = 8;
            this.textBoxText.ToolBarVisible = false;
            this.textBoxText.ContentModified += new System.EventHandler(this.ControlValueChanged);
            // 
            // tabPageRules
            // 
            this.tabPageRules.BackColor = System.Drawing.Color.White;
            this.tabPageRules.Controls.Add(this.lblNewPageRules);
            this.tabPageRules.Controls.Add(this.cdeEntranceRule);
            this.tabPageRules.Controls.Add(this.pictureBox2);
            this.tabPageRules.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageRules.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageRules.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageRules.Location = new System.Drawing.Point(1, 24);
            this.tabPageRules.Name = "tabPageRules";
            this.tabPageRules.Padding = new System.Windows.Forms.Padding(8, 16, 8, 8);
            this.tabPageRules.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageRules.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageRules.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageRules.Size = new System.Drawing.Size(374, 466);
            this.tabPageRules.TabIndex = 3;
            this.tabPageRules.TakeColorFromParent = true;
            this.tabPageRules.Title = "Rules";
            this.tabPageRules.ToolTip = "Page";
            // 
            // lblNewPageRules
            // 
            this.lblNewPageRules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNewPageRules.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.lblNewPageRules.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblNewPageRules.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewPageRules.ForeColor = System.Drawing.Color.White;
            this.lblNewPageRules.Location = new System.Drawing.Point(0, 0);
            this.lblNewPageRules.Name = "lblNewPageRules";
            this.lblNewPageRules.Size = new System.Drawing.Size(350, 16);
            this.lblNewPageRules.TabIndex = 0;
            this.lblNewPageRules.Text = "This chapter always starts a new page";
            this.lblNewPageRules.Visible = false;
            // 
            // cdeEntranceRule
            // 
            this.cdeEntranceRule.AuxLinkText = "Aux";
            this.cdeEntranceRule.CodeType = SurveyToGo.CodeEditing.CodeEditor.eCodeType.Flow;
            this.cdeEntranceRule.Dock = System.Windows.Forms.DockStyle.Top;
            this.cdeEntranceRule.Header = "Chapter Execution Rule:";
            this.cdeEntranceRule.Location = new System.Drawing.Point(8, 16);
            this.cdeEntranceRule.Name = "cdeEntranceRule";
            this.cdeEntranceRule.ShowAuxLink = false;
            this.cdeEntranceRule.ShowHelpLink = true;
            this.cdeEntranceRule.ShowLineNumbers = true;
            this.cdeEntranceRule.ShowValidateLink = true;
            this.cdeEntranceRule.Size = new System.Drawing.Size(358, 126);
            this.cdeEntranceRule.TabIndex = 1;
            this.cdeEntranceRule.TabStop = false;
            this.cdeEntranceRule.CodeChanged += new System.EventHandler(this.ControlValueChanged);
            this.cdeEntranceRule.CheckCode += new System.EventHandler<SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs>(this.cdeEntranceRule_CheckCode);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(283, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(91, 17);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 53;
            this.pictureBox2.TabStop = false;
            // 
            // tabPageScripts
            // 
            this.tabPageScripts.BackColor = System.Drawing.Color.White;
            this.tabPageScripts.Controls.Add(this.cdeEndScript);
            this.tabPageScripts.Controls.Add(this.splitter3);
            this.tabPageScripts.Controls.Add(this.cdeStartScript);
            this.tabPageScripts.Controls.Add(this.label7);
            this.tabPageScripts.Controls.Add(this.pictureBox5);
            this.tabPageScripts.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageScripts.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageScripts.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageScripts.Location = new System.Drawing.Point(1, 24);
            this.tabPageScripts.Name = "tabPageScripts";
            this.tabPageScripts.Padding = new System.Windows.Forms.Padding(8, 16, 8, 8);
            this.tabPageScripts.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageScripts.Selected = false;
            this.tabPageScripts.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageScripts.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageScripts.Size = new System.Drawing.Size(374, 466);
            this.tabPageScripts.TabIndex = 4;
            this.tabPageScripts.TakeColorFromParent = true;
            this.tabPageScripts.Title = "Scripts";
            this.tabPageScripts.ToolTip = "Page";
            // 
            // cdeEndScript
            // 
            this.cdeEndScript.AuxLinkText = "Aux";
            this.cdeEndScript.CodeType = SurveyToGo.CodeEditing.CodeEditor.eCodeType.Flow;
            this.cdeEndScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cdeEndScript.Header = "Chapter End Script: ";
            this.cdeEndScript.Location = new System.Drawing.Point(8, 236);
            this.cdeEndScript.Name = "cdeEndScript";
            this.cdeEndScript.ShowAuxLink = false;
            this.cdeEndScript.ShowHelpLink = true;
            this.cdeEndScript.ShowLineNumbers = true;
            this.cdeEndScript.ShowValidateLink = true;
            this.cdeEndScript.Size = new System.Drawing.Size(358, 222);
            this.cdeEndScript.TabIndex = 60;
            this.cdeEndScript.CodeChanged += new System.EventHandler(this.ControlValueChanged);
            this.cdeEndScript.CheckCode += new System.EventHandler<SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs>(this.cdeEndScript_CheckCode);
            // 
            // splitter3
            // 
            this.splitter3.BackColor = System.Drawing.Color.Gainsboro;
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(8, 232);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(358, 4);
            this.splitter3.TabIndex = 59;
            this.splitter3.TabStop = false;
            // 
            // cdeStartScript
            // 
            this.cdeStartScript.AuxLinkText = "Aux";
            this.cdeStartScript.CodeType = SurveyToGo.CodeEditing.CodeEditor.eCodeType.Flow;
            this.cdeStartScript.Dock = System.Windows.Forms.DockStyle.Top;
            this.cdeStartScript.Header = "Chapter Start Script: ";
            this.cdeStartScript.Location = new System.Drawing.Point(8, 16);
            this.cdeStartScript.Name = "cdeStartScript";
            this.cdeStartScript.ShowAuxLink = false;
            this.cdeStartScript.ShowHelpLink = true;
            this.cdeStartScript.ShowLineNumbers = true;
            this.cdeStartScript.ShowValidateLink = true;
            this.cdeStartScript.Size = new System.Drawing.Size(358, 216);
            this.cdeStartScript.TabIndex = 58;
            this.cdeStartScript.TabStop = false;
            this.cdeStartScript.CodeChanged += new System.EventHandler(this.ControlValueChanged);
            this.cdeStartScript.CheckCode += new System.EventHandler<SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs>(this.cdeStartScript_CheckCode);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(350, 16);
            this.label7.TabIndex = 54;
            this.label7.Text = "This chapter always starts a new page";
            this.label7.Visible = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(283, 0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(91, 17);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 55;
            this.pictureBox5.TabStop = false;
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.BackColor = System.Drawing.Color.White;
            this.tabPageAdvanced.Controls.Add(this.chkNoClearOnBack);
            this.tabPageAdvanced.Controls.Add(this.chkDoNoChapterLocator);
            this.tabPageAdvanced.Controls.Add(this.chkForcePlain);
            this.tabPageAdvanced.Controls.Add(this.label22);
            this.tabPageAdvanced.Controls.Add(this.numQPanel);
            this.tabPageAdvanced.Controls.Add(this.label21);
            this.tabPageAdvanced.Controls.Add(this.cmbQPanel);
            this.tabPageAdvanced.Controls.Add(this.chkQAOnly);
            this.tabPageAdvanced.Controls.Add(this.chkScoreCatHasWeight);
            this.tabPageAdvanced.Controls.Add(this.checkHideTextInPrint);
            this.tabPageAdvanced.Controls.Add(this.checkNotPrintable);
            this.tabPageAdvanced.Controls.Add(this.chkIsRootCatscore);
            this.tabPageAdvanced.Controls.Add(this.chkDoNotShowToSurveyor);
            this.tabPageAdvanced.Controls.Add(this.linkUDFs);
            this.tabPageAdvanced.Controls.Add(this.chkCountNotAnswered);
            this.tabPageAdvanced.Controls.Add(this.lblWeight);
            this.tabPageAdvanced.Controls.Add(this.label9);
            this.tabPageAdvanced.Controls.Add(this.nudWeight);
            this.tabPageAdvanced.Controls.Add(this.txtScoreName);
            this.tabPageAdvanced.Controls.Add(this.checkShowInTOC);
            this.tabPageAdvanced.Controls.Add(this.lblNewPageAdvncd);
            this.tabPageAdvanced.Controls.Add(this.label12);
            this.tabPageAdvanced.Controls.Add(this.groupBoxRandom);
            this.tabPageAdvanced.Controls.Add(this.pictureBox3);
            this.tabPageAdvanced.Controls.Add(this.checkStartPage);
            this.tabPageAdvanced.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageAdvanced.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageAdvanced.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageAdvanced.Location = new System.Drawing.Point(1, 24);
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageAdvanced.Selected = false;
            this.tabPageAdvanced.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageAdvanced.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageAdvanced.Size = new System.Drawing.Size(374, 466);
            this.tabPageAdvanced.TabIndex = 0;
            this.tabPageAdvanced.TakeColorFromParent = true;
            this.tabPageAdvanced.Text = "Advanced";
            this.tabPageAdvanced.Title = "Advanced";
            this.tabPageAdvanced.ToolTip = "Page";
            // 
            // chkNoClearOnBack
            // 
            this.chkNoClearOnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNoClearOnBack.Location = new System.Drawing.Point(189, 152);
            this.chkNoClearOnBack.Name = "chkNoClearOnBack";
            this.chkNoClearOnBack.Size = new System.Drawing.Size(161, 35);
            this.chkNoClearOnBack.TabIndex = 58;
            this.chkNoClearOnBack.Text = "Keep answers on back (advanced)";
            this.chkNoClearOnBack.CheckedChanged += new System.EventHandler(this.chkNoClearOnBack_CheckedChanged);
            // 
            // chkDoNoChapterLocator
            // 
            this.chkDoNoChapterLocator.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDoNoChapterLocator.Location = new System.Drawing.Point(12, 156);
            this.chkDoNoChapterLocator.Name = "chkDoNoChapterLocator";
            this.chkDoNoChapterLocator.Size = new System.Drawing.Size(140, 16);
            this.chkDoNoChapterLocator.TabIndex = 57;
            this.chkDoNoChapterLocator.Text = "Hide in chapter locator";
            this.chkDoNoChapterLocator.CheckedChanged += new System.EventHandler(this.chkDoNoChapterLocator_CheckedChanged);
            // 
            // chkForcePlain
            // 
            this.chkForcePlain.AutoSize = true;
            this.chkForcePlain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkForcePlain.Location = new System.Drawing.Point(189, 132);
            this.chkForcePlain.Name = "chkForcePlain";
            this.chkForcePlain.Size = new System.Drawing.Size(107, 18);
            this.chkForcePlain.TabIndex = 56;
            this.chkForcePlain.Text = "Force Plain text";
            this.toolTip1.SetToolTip(this.chkForcePlain, "Force Plain text");
            this.chkForcePlain.CheckedChanged += new System.EventHandler(this.chkForcePlain_CheckedChanged);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(288, 244);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(72, 40);
            this.label22.TabIndex = 55;
            this.label22.Text = "(for plain text acts as Maximum)";
            // 
            // numQPanel
            // 
            this.numQPanel.EmptyValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numQPanel.InputType = SurveyToGo.ControlLib.eSPNumEditType.Integer;
            this.numQPanel.Location = new System.Drawing.Point(237, 246);
            this.numQPanel.Max = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.numQPanel.Min = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numQPanel.Name = "numQPanel";
            this.numQPanel.Size = new System.Drawing.Size(45, 21);
            this.numQPanel.TabIndex = 54;
            this.numQPanel.ValidateOnKeyPressed = false;
            this.numQPanel.TextChanged += new System.EventHandler(this.numQPanel_TextChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(27, 249);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(117, 13);
            this.label21.TabIndex = 53;
            this.label21.Text = "Question Panel Height:";
            // 
            // cmbQPanel
            // 
            this.cmbQPanel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQPanel.FormattingEnabled = true;
            this.cmbQPanel.Location = new System.Drawing.Point(151, 245);
            this.cmbQPanel.MaxDropDownItems = 4;
            this.cmbQPanel.Name = "cmbQPanel";
            this.cmbQPanel.Size = new System.Drawing.Size(80, 21);
            this.cmbQPanel.TabIndex = 52;
            this.cmbQPanel.SelectedIndexChanged += new System.EventHandler(this.cmbQPanel_SelectedIndexChanged);
            // 
            // chkQAOnly
            // 
            this.chkQAOnly.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkQAOnly.Location = new System.Drawing.Point(12, 134);
            this.chkQAOnly.Name = "chkQAOnly";
            this.chkQAOnly.Size = new System.Drawing.Size(140, 16);
            this.chkQAOnly.TabIndex = 39;
            this.chkQAOnly.Text = "QA Only";
            this.chkQAOnly.CheckedChanged += new System.EventHandler(this.chkQAOnly_CheckedChanged);
            // 
            // chkScoreCatHasWeight
            // 
            this.chkScoreCatHasWeight.AutoSize = true;
            this.chkScoreCatHasWeight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkScoreCatHasWeight.Location = new System.Drawing.Point(189, 109);
            this.chkScoreCatHasWeight.Name = "chkScoreCatHasWeight";
            this.chkScoreCatHasWeight.Size = new System.Drawing.Size(135, 18);
            this.chkScoreCatHasWeight.TabIndex = 38;
            this.chkScoreCatHasWeight.Text = "Category Has Weight";
            this.toolTip1.SetToolTip(this.chkScoreCatHasWeight, "This chapter starts a new page");
            this.chkScoreCatHasWeight.CheckedChanged += new System.EventHandler(this.chkScoreCatHasWeight_CheckedChanged);
            // 
            // checkHideTextInPrint
            // 
            this.checkHideTextInPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkHideTextInPrint.Location = new System.Drawing.Point(12, 111);
            this.checkHideTextInPrint.Name = "checkHideTextInPrint";
            this.checkHideTextInPrint.Size = new System.Drawing.Size(140, 16);
            this.checkHideTextInPrint.TabIndex = 9;
            this.checkHideTextInPrint.Text = "Hide Text In Print";
            this.checkHideTextInPrint.CheckedChanged += new System.EventHandler(this.checkHideTextInPrint_CheckedChanged);
            // 
            // checkNotPrintable
            // 
            this.checkNotPrintable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkNotPrintable.Location = new System.Drawing.Point(189, 64);
            this.checkNotPrintable.Name = "checkNotPrintable";
            this.checkNotPrintable.Size = new System.Drawing.Size(118, 16);
            this.checkNotPrintable.TabIndex = 7;
            this.checkNotPrintable.Text = "Do Not Print";
            this.checkNotPrintable.CheckedChanged += new System.EventHandler(this.checkNotPrintable_CheckedChanged);
            // 
            // chkIsRootCatscore
            // 
            this.chkIsRootCatscore.AutoSize = true;
            this.chkIsRootCatscore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsRootCatscore.Location = new System.Drawing.Point(189, 87);
            this.chkIsRootCatscore.Name = "chkIsRootCatscore";
            this.chkIsRootCatscore.Size = new System.Drawing.Size(119, 18);
            this.chkIsRootCatscore.TabIndex = 5;
            this.chkIsRootCatscore.Text = "Is Score Catagory";
            this.toolTip1.SetToolTip(this.chkIsRootCatscore, "This chapter starts a new page");
            this.chkIsRootCatscore.CheckedChanged += new System.EventHandler(this.chkIsRootCatscore_CheckedChanged);
            // 
            // chkDoNotShowToSurveyor
            // 
            this.chkDoNotShowToSurveyor.AutoSize = true;
            this.chkDoNotShowToSurveyor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDoNotShowToSurveyor.Location = new System.Drawing.Point(12, 87);
            this.chkDoNotShowToSurveyor.Name = "chkDoNotShowToSurveyor";
            this.chkDoNotShowToSurveyor.Size = new System.Drawing.Size(156, 18);
            this.chkDoNotShowToSurveyor.TabIndex = 4;
            this.chkDoNotShowToSurveyor.Text = "Do Not Show To Surveyor";
            this.toolTip1.SetToolTip(this.chkDoNotShowToSurveyor, "This chapter starts a new page");
            this.chkDoNotShowToSurveyor.CheckedChanged += new System.EventHandler(this.chkDoNotShowToSurveyor_CheckedChanged);
            // 
            // linkUDFs
            // 
            this.linkUDFs.AutoSize = true;
            this.linkUDFs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.linkUDFs.LinkArea = new System.Windows.Forms.LinkArea(0, 24);
            this.linkUDFs.Location = new System.Drawing.Point(16, 447);
            this.linkUDFs.Name = "linkUDFs";
            this.linkUDFs.Size = new System.Drawing.Size(117, 13);
            this.linkUDFs.TabIndex = 16;
            this.linkUDFs.TabStop = true;
            this.linkUDFs.Text = "Edit user-defined fields";
            this.linkUDFs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUDFs_LinkClicked);
            // 
            // chkCountNotAnswered
            // 
            this.chkCountNotAnswered.AutoSize = true;
            this.chkCountNotAnswered.Location = new System.Drawing.Point(12, 64);
            this.chkCountNotAnswered.Name = "chkCountNotAnswered";
            this.chkCountNotAnswered.Size = new System.Drawing.Size(168, 17);
            this.chkCountNotAnswered.TabIndex = 2;
            this.chkCountNotAnswered.Text = "Score un-answered questions";
            this.chkCountNotAnswered.UseVisualStyleBackColor = true;
            this.chkCountNotAnswered.Visible = false;
            this.chkCountNotAnswered.CheckedChanged += new System.EventHandler(this.chkCountNotAnswered_CheckedChanged);
            // 
            // lblWeight
            // 
            this.lblWeight.AutoSize = true;
            this.lblWeight.Location = new System.Drawing.Point(228, 216);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(45, 13);
            this.lblWeight.TabIndex = 37;
            this.lblWeight.Text = "Weight:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(27, 217);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 13);
            this.label9.TabIndex = 36;
            this.label9.Text = "Score Name:";
            this.label9.Visible = false;
            // 
            // nudWeight
            // 
            this.nudWeight.Location = new System.Drawing.Point(277, 213);
            this.nudWeight.Name = "nudWeight";
            this.nudWeight.Size = new System.Drawing.Size(88, 21);
            this.nudWeight.TabIndex = 12;
            this.nudWeight.ValueChanged += new System.EventHandler(this.nudWeight_ValueChanged);
            // 
            // txtScoreName
            // 
            this.txtScoreName.Location = new System.Drawing.Point(101, 213);
            this.txtScoreName.Name = "txtScoreName";
            this.txtScoreName.Size = new System.Drawing.Size(100, 21);
            this.txtScoreName.TabIndex = 11;
            this.txtScoreName.Visible = false;
            this.txtScoreName.TextChanged += new System.EventHandler(this.txtScoreName_TextChanged);
            // 
            // checkShowInTOC
            // 
            this.checkShowInTOC.AutoSize = true;
            this.checkShowInTOC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkShowInTOC.Location = new System.Drawing.Point(189, 42);
            this.checkShowInTOC.Name = "checkShowInTOC";
            this.checkShowInTOC.Size = new System.Drawing.Size(93, 18);
            this.checkShowInTOC.TabIndex = 1;
            this.checkShowInTOC.Text = "Show in TOC";
            this.toolTip1.SetToolTip(this.checkShowInTOC, "This question starts a new page");
            this.checkShowInTOC.CheckedChanged += new System.EventHandler(this.checkShowInTOC_CheckedChanged);
            // 
            // lblNewPageAdvncd
            // 
            this.lblNewPageAdvncd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNewPageAdvncd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.lblNewPageAdvncd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblNewPageAdvncd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewPageAdvncd.ForeColor = System.Drawing.Color.White;
            this.lblNewPageAdvncd.Location = new System.Drawing.Point(0, 0);
            this.lblNewPageAdvncd.Name = "lblNewPageAdvncd";
            this.lblNewPageAdvncd.Size = new System.Drawing.Size(350, 16);
            this.lblNewPageAdvncd.TabIndex = 0;
            this.lblNewPageAdvncd.Text = "This chapter always starts a new page";
            this.lblNewPageAdvncd.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Enabled = false;
            this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label12.Location = new System.Drawing.Point(16, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(158, 13);
            this.label12.TabIndex = 1;
            this.label12.Text = "Advanced chapter options:";
            // 
            // groupBoxRandom
            // 
            this.groupBoxRandom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxRandom.Controls.Add(this.chkChapterCyclic);
            this.groupBoxRandom.Controls.Add(this.chkQuesCyclic);
            this.groupBoxRandom.Controls.Add(this.chkDoNotRandomAsPart);
            this.groupBoxRandom.Controls.Add(this.checkRandomSubChapters);
            this.groupBoxRandom.Controls.Add(this.UpDownRandomGroup);
            this.groupBoxRandom.Controls.Add(this.labelRandomGroup);
            this.groupBoxRandom.Controls.Add(this.checkRandomQuestions);
            this.groupBoxRandom.Controls.Add(this.checkRandomedChapter);
            this.groupBoxRandom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxRandom.Location = new System.Drawing.Point(19, 287);
            this.groupBoxRandom.Name = "groupBoxRandom";
            this.groupBoxRandom.Size = new System.Drawing.Size(346, 154);
            this.groupBoxRandom.TabIndex = 15;
            this.groupBoxRandom.TabStop = false;
            this.groupBoxRandom.Text = "Randomization:";
            // 
            // chkChapterCyclic
            // 
            this.chkChapterCyclic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkChapterCyclic.Location = new System.Drawing.Point(212, 40);
            this.chkChapterCyclic.Name = "chkChapterCyclic";
            this.chkChapterCyclic.Size = new System.Drawing.Size(93, 24);
            this.chkChapterCyclic.TabIndex = 7;
            this.chkChapterCyclic.Text = "Cyclic";
            this.chkChapterCyclic.CheckedChanged += new System.EventHandler(this.chkChapterCyclic_CheckedChanged);
            // 
            // chkQuesCyclic
            // 
            this.chkQuesCyclic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkQuesCyclic.Location = new System.Drawing.Point(212, 17);
            this.chkQuesCyclic.Name = "chkQuesCyclic";
            this.chkQuesCyclic.Size = new System.Drawing.Size(93, 24);
            this.chkQuesCyclic.TabIndex = 6;
            this.chkQuesCyclic.Text = "Cyclic";
            this.chkQuesCyclic.CheckedChanged += new System.EventHandler(this.chkQuesCyclic_CheckedChanged);
            // 
            // chkDoNotRandomAsPart
            // 
            this.chkDoNotRandomAsPart.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDoNotRandomAsPart.Location = new System.Drawing.Point(16, 61);
            this.chkDoNotRandomAsPart.Name = "chkDoNotRandomAsPart";
            this.chkDoNotRandomAsPart.Size = new System.Drawing.Size(217, 24);
            this.chkDoNotRandomAsPart.TabIndex = 5;
            this.chkDoNotRandomAsPart.Text = "Do not random (as part of a chapter)";
            this.chkDoNotRandomAsPart.CheckedChanged += new System.EventHandler(this.chkDoNotRandomAsPart_CheckedChanged);
            // 
            // checkRandomSubChapters
            // 
            this.checkRandomSubChapters.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkRandomSubChapters.Location = new System.Drawing.Point(16, 40);
            this.checkRandomSubChapters.Name = "checkRandomSubChapters";
            this.checkRandomSubChapters.Size = new System.Drawing.Size(176, 24);
            this.checkRandomSubChapters.TabIndex = 1;
            this.checkRandomSubChapters.Text = "Randomized sub-chapters";
            this.checkRandomSubChapters.CheckedChanged += new System.EventHandler(this.checkRandomSubChapters_CheckedChanged);
            // 
            // UpDownRandomGroup
            // 
            this.UpDownRandomGroup.Enabled = false;
            this.UpDownRandomGroup.Location = new System.Drawing.Point(104, 123);
            this.UpDownRandomGroup.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.UpDownRandomGroup.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.UpDownRandomGroup.Name = "UpDownRandomGroup";
            this.UpDownRandomGroup.Size = new System.Drawing.Size(40, 21);
            this.UpDownRandomGroup.TabIndex = 3;
            this.UpDownRandomGroup.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.UpDownRandomGroup.ValueChanged += new System.EventHandler(this.UpDownRandomGroup_ValueChanged);
            // 
            // labelRandomGroup
            // 
            this.labelRandomGroup.AutoSize = true;
            this.labelRandomGroup.Enabled = false;
            this.labelRandomGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelRandomGroup.Location = new System.Drawing.Point(16, 125);
            this.labelRandomGroup.Name = "labelRandomGroup";
            this.labelRandomGroup.Size = new System.Drawing.Size(82, 13);
            this.labelRandomGroup.TabIndex = 2;
            this.labelRandomGroup.Text = "Random &Group:";
            // 
            // checkRandomQuestions
            // 
            this.checkRandomQuestions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkRandomQuestions.Location = new System.Drawing.Point(16, 17);
            this.checkRandomQuestions.Name = "checkRandomQuestions";
            this.checkRandomQuestions.Size = new System.Drawing.Size(176, 24);
            this.checkRandomQuestions.TabIndex = 0;
            this.checkRandomQuestions.Text = "Ran&domized chapter questions";
            this.checkRandomQuestions.CheckedChanged += new System.EventHandler(this.checkRandomQuestions_CheckedChanged);
            // 
            // checkRandomedChapter
            // 
            this.checkRandomedChapter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkRandomedChapter.Location = new System.Drawing.Point(16, 81);
            this.checkRandomedChapter.Name = "checkRandomedChapter";
            this.checkRandomedChapter.Size = new System.Drawing.Size(265, 32);
            this.checkRandomedChapter.TabIndex = 2;
            this.checkRandomedChapter.Text = "&Include this chapter in a randomized chapter group";
            this.checkRandomedChapter.CheckedChanged += new System.EventHandler(this.checkRandomedChapter_CheckedChanged);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(283, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(91, 17);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 31;
            this.pictureBox3.TabStop = false;
            // 
            // checkStartPage
            // 
            this.checkStartPage.AutoSize = true;
            this.checkStartPage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkStartPage.Location = new System.Drawing.Point(12, 42);
            this.checkStartPage.Name = "checkStartPage";
            this.checkStartPage.Size = new System.Drawing.Size(120, 18);
            this.checkStartPage.TabIndex = 0;
            this.checkStartPage.Text = "Starts a new page";
            this.toolTip1.SetToolTip(this.checkStartPage, "This chapter starts a new page");
            this.checkStartPage.CheckedChanged += new System.EventHandler(this.checkStartPage_CheckedChanged);
            // 
            // tabPageIterate
            // 
            this.tabPageIterate.BackColor = System.Drawing.Color.White;
            this.tabPageIterate.Controls.Add(this.lblNotUsingEngine);
            this.tabPageIterate.Controls.Add(this.chkIterCode);
            this.tabPageIterate.Controls.Add(this.chkPrintOnlyOneIter);
            this.tabPageIterate.Controls.Add(this.chkShowInLocator);
            this.tabPageIterate.Controls.Add(this.splitContainer1);
            this.tabPageIterate.Controls.Add(this.rdoNoIterations);
            this.tabPageIterate.Controls.Add(this.chkUseIterationEntranceRule);
            this.tabPageIterate.Controls.Add(this.cmbIterateScale);
            this.tabPageIterate.Controls.Add(this.rdoIterateScale);
            this.tabPageIterate.Controls.Add(this.nudIterateMax);
            this.tabPageIterate.Controls.Add(this.chkIterateRandom);
            this.tabPageIterate.Controls.Add(this.rdoIterateMax);
            this.tabPageIterate.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageIterate.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageIterate.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageIterate.Location = new System.Drawing.Point(1, 24);
            this.tabPageIterate.Name = "tabPageIterate";
            this.tabPageIterate.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageIterate.Selected = false;
            this.tabPageIterate.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageIterate.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageIterate.Size = new System.Drawing.Size(374, 466);
            this.tabPageIterate.TabIndex = 5;
            this.tabPageIterate.TakeColorFromParent = true;
            this.tabPageIterate.Title = "Loops";
            this.tabPageIterate.ToolTip = "Page";
            // 
            // lblNotUsingEngine
            // 
            this.lblNotUsingEngine.AutoSize = true;
            this.lblNotUsingEngine.Location = new System.Drawing.Point(199, 11);
            this.lblNotUsingEngine.Name = "lblNotUsingEngine";
            this.lblNotUsingEngine.Size = new System.Drawing.Size(87, 13);
            this.lblNotUsingEngine.TabIndex = 15;
            this.lblNotUsingEngine.Text = "Not using engine";
            // 
            // chkIterCode
            // 
            this.chkIterCode.AutoSize = true;
            this.chkIterCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIterCode.Location = new System.Drawing.Point(293, 98);
            this.chkIterCode.Name = "chkIterCode";
            this.chkIterCode.Size = new System.Drawing.Size(65, 14);
            this.chkIterCode.TabIndex = 14;
            this.chkIterCode.Text = "Code (Adv.)";
            this.chkIterCode.UseVisualStyleBackColor = true;
            this.chkIterCode.CheckedChanged += new System.EventHandler(this.chkIterCode_CheckedChanged);
            // 
            // chkPrintOnlyOneIter
            // 
            this.chkPrintOnlyOneIter.AutoSize = true;
            this.chkPrintOnlyOneIter.Location = new System.Drawing.Point(172, 98);
            this.chkPrintOnlyOneIter.Name = "chkPrintOnlyOneIter";
            this.chkPrintOnlyOneIter.Size = new System.Drawing.Size(92, 17);
            this.chkPrintOnlyOneIter.TabIndex = 13;
            this.chkPrintOnlyOneIter.Text = "Print only one";
            this.chkPrintOnlyOneIter.UseVisualStyleBackColor = true;
            this.chkPrintOnlyOneIter.CheckedChanged += new System.EventHandler(this.chkPrintOnlyOneIter_CheckedChanged);
            // 
            // chkShowInLocator
            // 
            this.chkShowInLocator.AutoSize = true;
            this.chkShowInLocator.Location = new System.Drawing.Point(15, 79);
            this.chkShowInLocator.Name = "chkShowInLocator";
            this.chkShowInLocator.Size = new System.Drawing.Size(153, 17);
            this.chkShowInLocator.TabIndex = 12;
            this.chkShowInLocator.Text = "Include in Chapter Locator";
            this.chkShowInLocator.UseVisualStyleBackColor = true;
            this.chkShowInLocator.CheckedChanged += new System.EventHandler(this.chkShowInLocator_CheckedChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(3, 119);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(355, 348);
            this.splitContainer1.SplitterDistance = 174;
            this.splitContainer1.TabIndex = 11;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.cdeIterationBreak);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.cdeIterStart);
            this.splitContainer2.Size = new System.Drawing.Size(355, 174);
            this.splitContainer2.SplitterDistance = 73;
            this.splitContainer2.TabIndex = 0;
            // 
            // cdeIterationBreak
            // 
            this.cdeIterationBreak.AuxLinkText = "Aux";
            this.cdeIterationBreak.CodeType = SurveyToGo.CodeEditing.CodeEditor.eCodeType.Flow;
            this.cdeIterationBreak.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cdeIterationBreak.Header = "Iteration Break Rule";
            this.cdeIterationBreak.Location = new System.Drawing.Point(0, 0);
            this.cdeIterationBreak.Name = "cdeIterationBreak";
            this.cdeIterationBreak.ShowAuxLink = false;
            this.cdeIterationBreak.ShowHelpLink = true;
            this.cdeIterationBreak.ShowLineNumbers = false;
            this.cdeIterationBreak.ShowValidateLink = true;
            this.cdeIterationBreak.Size = new System.Drawing.Size(355, 73);
            this.cdeIterationBreak.TabIndex = 6;
            this.cdeIterationBreak.CodeChanged += new System.EventHandler(this.ControlValueChanged);
            this.cdeIterationBreak.CheckCode += new System.EventHandler<SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs>(this.cdeIterationBreak_CheckCode);
            // 
            // cdeIterStart
            // 
            this.cdeIterStart.AuxLinkText = "Aux";
            this.cdeIterStart.CodeType = SurveyToGo.CodeEditing.CodeEditor.eCodeType.Flow;
            this.cdeIterStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cdeIterStart.Header = "Iteration Start Script";
            this.cdeIterStart.Location = new System.Drawing.Point(0, 0);
            this.cdeIterStart.Name = "cdeIterStart";
            this.cdeIterStart.ShowAuxLink = false;
            this.cdeIterStart.ShowHelpLink = true;
            this.cdeIterStart.ShowLineNumbers = true;
            this.cdeIterStart.ShowValidateLink = true;
            this.cdeIterStart.Size = new System.Drawing.Size(355, 97);
            this.cdeIterStart.TabIndex = 9;
            this.cdeIterStart.CodeChanged += new System.EventHandler(this.ControlValueChanged);
            this.cdeIterStart.CheckCode += new System.EventHandler<SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs>(this.cdeIterStart_CheckCode);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.cdeIterEnd);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.cdeIterationEntrance);
            this.splitContainer3.Size = new System.Drawing.Size(355, 170);
            this.splitContainer3.SplitterDistance = 91;
            this.splitContainer3.TabIndex = 0;
            // 
            // cdeIterEnd
            // 
            this.cdeIterEnd.AuxLinkText = "Aux";
            this.cdeIterEnd.CodeType = SurveyToGo.CodeEditing.CodeEditor.eCodeType.Flow;
            this.cdeIterEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cdeIterEnd.Header = "Iteration End Script";
            this.cdeIterEnd.Location = new System.Drawing.Point(0, 0);
            this.cdeIterEnd.Name = "cdeIterEnd";
            this.cdeIterEnd.ShowAuxLink = false;
            this.cdeIterEnd.ShowHelpLink = true;
            this.cdeIterEnd.ShowLineNumbers = true;
            this.cdeIterEnd.ShowValidateLink = true;
            this.cdeIterEnd.Size = new System.Drawing.Size(355, 91);
            this.cdeIterEnd.TabIndex = 10;
            this.cdeIterEnd.CodeChanged += new System.EventHandler(this.ControlValueChanged);
            this.cdeIterEnd.CheckCode += new System.EventHandler<SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs>(this.cdeIterEnd_CheckCode);
            // 
            // cdeIterationEntrance
            // 
            this.cdeIterationEntrance.AuxLinkText = "Aux";
            this.cdeIterationEntrance.CodeType = SurveyToGo.CodeEditing.CodeEditor.eCodeType.Flow;
            this.cdeIterationEntrance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cdeIterationEntrance.Header = "Iteration Entrance Rule";
            this.cdeIterationEntrance.Location = new System.Drawing.Point(0, 0);
            this.cdeIterationEntrance.Name = "cdeIterationEntrance";
            this.cdeIterationEntrance.ShowAuxLink = false;
            this.cdeIterationEntrance.ShowHelpLink = true;
            this.cdeIterationEntrance.ShowLineNumbers = false;
            this.cdeIterationEntrance.ShowValidateLink = true;
            this.cdeIterationEntrance.Size = new System.Drawing.Size(355, 75);
            this.cdeIterationEntrance.TabIndex = 5;
            this.cdeIterationEntrance.CodeChanged += new System.EventHandler(this.ControlValueChanged);
            this.cdeIterationEntrance.CheckCode += new System.EventHandler<SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs>(this.cdeIterationEntrance_CheckCode);
            // 
            // rdoNoIterations
            // 
            this.rdoNoIterations.AutoSize = true;
            this.rdoNoIterations.Location = new System.Drawing.Point(15, 7);
            this.rdoNoIterations.Name = "rdoNoIterations";
            this.rdoNoIterations.Size = new System.Drawing.Size(86, 17);
            this.rdoNoIterations.TabIndex = 8;
            this.rdoNoIterations.TabStop = true;
            this.rdoNoIterations.Text = "No iterations";
            this.rdoNoIterations.UseVisualStyleBackColor = true;
            this.rdoNoIterations.CheckedChanged += new System.EventHandler(this.rdoNoIterations_CheckedChanged);
            // 
            // chkUseIterationEntranceRule
            // 
            this.chkUseIterationEntranceRule.AutoSize = true;
            this.chkUseIterationEntranceRule.Location = new System.Drawing.Point(172, 79);
            this.chkUseIterationEntranceRule.Name = "chkUseIterationEntranceRule";
            this.chkUseIterationEntranceRule.Size = new System.Drawing.Size(111, 17);
            this.chkUseIterationEntranceRule.TabIndex = 7;
            this.chkUseIterationEntranceRule.Text = "Use entrance rule";
            this.chkUseIterationEntranceRule.UseVisualStyleBackColor = true;
            this.chkUseIterationEntranceRule.CheckedChanged += new System.EventHandler(this.chkUseIterationEntranceRule_CheckedChanged);
            // 
            // cmbIterateScale
            // 
            this.cmbIterateScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbIterateScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIterateScale.FormattingEnabled = true;
            this.cmbIterateScale.Location = new System.Drawing.Point(199, 56);
            this.cmbIterateScale.Name = "cmbIterateScale";
            this.cmbIterateScale.Size = new System.Drawing.Size(159, 21);
            this.cmbIterateScale.TabIndex = 4;
            this.cmbIterateScale.SelectedIndexChanged += new System.EventHandler(this.cmbIterateScale_SelectedIndexChanged);
            // 
            // rdoIterateScale
            // 
            this.rdoIterateScale.AutoSize = true;
            this.rdoIterateScale.Location = new System.Drawing.Point(15, 57);
            this.rdoIterateScale.Name = "rdoIterateScale";
            this.rdoIterateScale.Size = new System.Drawing.Size(101, 17);
            this.rdoIterateScale.TabIndex = 3;
            this.rdoIterateScale.TabStop = true;
            this.rdoIterateScale.Text = "Iterate by scale";
            this.rdoIterateScale.UseVisualStyleBackColor = true;
            this.rdoIterateScale.CheckedChanged += new System.EventHandler(this.rdoIterateScale_CheckedChanged);
            // 
            // nudIterateMax
            // 
            this.nudIterateMax.Location = new System.Drawing.Point(199, 30);
            this.nudIterateMax.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudIterateMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudIterateMax.Name = "nudIterateMax";
            this.nudIterateMax.Size = new System.Drawing.Size(103, 21);
            this.nudIterateMax.TabIndex = 2;
            this.nudIterateMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudIterateMax.ValueChanged += new System.EventHandler(this.nudIterateMax_ValueChanged);
            // 
            // chkIterateRandom
            // 
            this.chkIterateRandom.AutoSize = true;
            this.chkIterateRandom.Location = new System.Drawing.Point(15, 98);
            this.chkIterateRandom.Name = "chkIterateRandom";
            this.chkIterateRandom.Size = new System.Drawing.Size(126, 17);
            this.chkIterateRandom.TabIndex = 1;
            this.chkIterateRandom.Text = "Randomize iterations";
            this.chkIterateRandom.UseVisualStyleBackColor = true;
            this.chkIterateRandom.CheckedChanged += new System.EventHandler(this.chkIterateRandom_CheckedChanged);
            // 
            // rdoIterateMax
            // 
            this.rdoIterateMax.AutoSize = true;
            this.rdoIterateMax.Location = new System.Drawing.Point(15, 32);
            this.rdoIterateMax.Name = "rdoIterateMax";
            this.rdoIterateMax.Size = new System.Drawing.Size(186, 17);
            this.rdoIterateMax.TabIndex = 0;
            this.rdoIterateMax.TabStop = true;
            this.rdoIterateMax.Text = "Iterate maximum number of times";
            this.rdoIterateMax.UseVisualStyleBackColor = true;
            this.rdoIterateMax.CheckedChanged += new System.EventHandler(this.rdoIterateMax_CheckedChanged);
            // 
            // tabPageVariables
            // 
            this.tabPageVariables.Controls.Add(this.label11);
            this.tabPageVariables.Controls.Add(this.lblNewPageVars);
            this.tabPageVariables.Controls.Add(this.textBoxMissingValue);
            this.tabPageVariables.Controls.Add(this.label3);
            this.tabPageVariables.Controls.Add(this.textBoxVarName);
            this.tabPageVariables.Controls.Add(this.label1);
            this.tabPageVariables.Controls.Add(this.checkRestrictSPSS);
            this.tabPageVariables.Controls.Add(this.groupBoxCoding);
            this.tabPageVariables.Controls.Add(this.pictureBox1);
            this.tabPageVariables.Controls.Add(this.groupBoxYesNo);
            this.tabPageVariables.Enabled = false;
            this.tabPageVariables.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageVariables.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageVariables.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageVariables.Location = new System.Drawing.Point(0, 25);
            this.tabPageVariables.Name = "tabPageVariables";
            this.tabPageVariables.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageVariables.Selected = false;
            this.tabPageVariables.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageVariables.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageVariables.Size = new System.Drawing.Size(360, 439);
            this.tabPageVariables.TabIndex = 1;
            this.tabPageVariables.TakeColorFromParent = true;
            this.tabPageVariables.Text = "Variables";
            this.tabPageVariables.Title = "Variables";
            this.tabPageVariables.ToolTip = "Page";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label11.Location = new System.Drawing.Point(30, 100);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(259, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "(NOTE: This will affect all the questions in this survey)";
            // 
            // lblNewPageVars
            // 
            this.lblNewPageVars.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNewPageVars.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.lblNewPageVars.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblNewPageVars.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewPageVars.ForeColor = System.Drawing.Color.White;
            this.lblNewPageVars.Location = new System.Drawing.Point(0, 0);
            this.lblNewPageVars.Name = "lblNewPageVars";
            this.lblNewPageVars.Size = new System.Drawing.Size(336, 16);
            this.lblNewPageVars.TabIndex = 0;
            this.lblNewPageVars.Text = "This chapter always starts a new page";
            this.lblNewPageVars.Visible = false;
            // 
            // textBoxMissingValue
            // 
            this.textBoxMissingValue.Location = new System.Drawing.Point(104, 46);
            this.textBoxMissingValue.Name = "textBoxMissingValue";
            this.textBoxMissingValue.Size = new System.Drawing.Size(120, 20);
            this.textBoxMissingValue.TabIndex = 4;
            this.toolTip1.SetToolTip(this.textBoxMissingValue, "The value of the answer when it was not answered by the subject");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(16, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "&Missing Value:";
            // 
            // textBoxVarName
            // 
            this.textBoxVarName.Location = new System.Drawing.Point(104, 14);
            this.textBoxVarName.Name = "textBoxVarName";
            this.textBoxVarName.Size = new System.Drawing.Size(120, 20);
            this.textBoxVarName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "&Variable Name:";
            // 
            // checkRestrictSPSS
            // 
            this.checkRestrictSPSS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkRestrictSPSS.Location = new System.Drawing.Point(16, 84);
            this.checkRestrictSPSS.Name = "checkRestrictSPSS";
            this.checkRestrictSPSS.Size = new System.Drawing.Size(260, 16);
            this.checkRestrictSPSS.TabIndex = 5;
            this.checkRestrictSPSS.Text = "&Restric variables to SPSS format.";
            // 
            // groupBoxCoding
            // 
            this.groupBoxCoding.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCoding.Controls.Add(this.panel3);
            this.groupBoxCoding.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxCoding.Location = new System.Drawing.Point(10, 130);
            this.groupBoxCoding.Name = "groupBoxCoding";
            this.groupBoxCoding.Size = new System.Drawing.Size(338, 302);
            this.groupBoxCoding.TabIndex = 7;
            this.groupBoxCoding.TabStop = false;
            this.groupBoxCoding.Text = "&Codings:";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.listViewCoding);
            this.panel3.Controls.Add(this.panelAmericanCoding);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 16);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(332, 283);
            this.panel3.TabIndex = 0;
            this.panel3.Padding = new System.Windows.Forms.Padding(7,0,7,0);
            // 
            // listViewCoding
            // 
            this.listViewCoding.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCoding,
            this.colAnswer,
            this.colUnChkdCode,
            this.colChkdCode});
            this.listViewCoding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewCoding.FullRowSelect = true;
            this.listViewCoding.HideSelection = false;
            this.listViewCoding.LabelEdit = true;
            this.listViewCoding.Location = new System.Drawing.Point(7, 78);
            this.listViewCoding.Name = "listViewCoding";
            this.listViewCoding.Size = new System.Drawing.Size(318, 172);
            this.listViewCoding.TabIndex = 1;
            this.listViewCoding.UseCompatibleStateImageBehavior = false;
            this.listViewCoding.View = System.Windows.Forms.View.Details;
            // 
            // colCoding
            // 
            this.colCoding.Text = "Variable Name";
            this.colCoding.Width = 83;
            // 
            // colAnswer
            // 
            this.colAnswer.Text = "Answer";
            this.colAnswer.Width = 94;
            // 
            // colUnChkdCode
            // 
            this.colUnChkdCode.Text = "Un-Checked Code";
            this.colUnChkdCode.Width = 103;
            // 
            // colChkdCode
            // 
            this.colChkdCode.Text = "Checked Code";
            this.colChkdCode.Width = 110;
            // 
            // panelAmericanCoding
            // 
            this.panelAmericanCoding.Controls.Add(this.linkSetAllAnswerText);
            this.panelAmericanCoding.Controls.Add(this.radioEachAnswer);
            this.panelAmericanCoding.Controls.Add(this.linkResetrAutoCoding);
            this.panelAmericanCoding.Controls.Add(this.radioOneVar);
            this.panelAmericanCoding.Controls.Add(this.linkSetOtherSpecVarName);
            this.panelAmericanCoding.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAmericanCoding.Location = new System.Drawing.Point(7, 0);
            this.panelAmericanCoding.Name = "panelAmericanCoding";
            this.panelAmericanCoding.Size = new System.Drawing.Size(318, 78);
            this.panelAmericanCoding.TabIndex = 0;
            // 
            // linkSetAllAnswerText
            // 
            this.linkSetAllAnswerText.AutoSize = true;
            this.linkSetAllAnswerText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.linkSetAllAnswerText.Location = new System.Drawing.Point(198, 2);
            this.linkSetAllAnswerText.Name = "linkSetAllAnswerText";
            this.linkSetAllAnswerText.Size = new System.Drawing.Size(114, 13);
            this.linkSetAllAnswerText.TabIndex = 1;
            this.linkSetAllAnswerText.TabStop = true;
            this.linkSetAllAnswerText.Text = "Set all to \'Answer Text\'";
            // 
            // radioEachAnswer
            // 
            this.radioEachAnswer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioEachAnswer.Location = new System.Drawing.Point(2, 52);
            this.radioEachAnswer.Name = "radioEachAnswer";
            this.radioEachAnswer.Size = new System.Drawing.Size(248, 16);
            this.radioEachAnswer.TabIndex = 4;
            this.radioEachAnswer.Text = "&Each answer is coded as a variable";
            // 
            // linkResetrAutoCoding
            // 
            this.linkResetrAutoCoding.AutoSize = true;
            this.linkResetrAutoCoding.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.linkResetrAutoCoding.Location = new System.Drawing.Point(198, 22);
            this.linkResetrAutoCoding.Name = "linkResetrAutoCoding";
            this.linkResetrAutoCoding.Size = new System.Drawing.Size(111, 13);
            this.linkResetrAutoCoding.TabIndex = 2;
            this.linkResetrAutoCoding.TabStop = true;
            this.linkResetrAutoCoding.Text = "Reset for Auto-Coding";
            // 
            // radioOneVar
            // 
            this.radioOneVar.Checked = true;
            this.radioOneVar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioOneVar.Location = new System.Drawing.Point(2, 2);
            this.radioOneVar.Name = "radioOneVar";
            this.radioOneVar.Size = new System.Drawing.Size(216, 30);
            this.radioOneVar.TabIndex = 0;
            this.radioOneVar.TabStop = true;
            this.radioOneVar.Text = "&Answers are coded in one variable (codes in list below)";
            // 
            // linkSetOtherSpecVarName
            // 
            this.linkSetOtherSpecVarName.AutoSize = true;
            this.linkSetOtherSpecVarName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.linkSetOtherSpecVarName.Location = new System.Drawing.Point(16, 32);
            this.linkSetOtherSpecVarName.Name = "linkSetOtherSpecVarName";
            this.linkSetOtherSpecVarName.Size = new System.Drawing.Size(144, 13);
            this.linkSetOtherSpecVarName.TabIndex = 3;
            this.linkSetOtherSpecVarName.TabStop = true;
            this.linkSetOtherSpecVarName.Text = "Set Other (specify) Var Name";
            this.linkSetOtherSpecVarName.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonEditLabelCoding);
            this.panel2.Controls.Add(this.buttonAnswerProps);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(7, 250);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(318, 33);
            this.panel2.TabIndex = 2;
            // 
            // buttonEditLabelCoding
            // 
            this.buttonEditLabelCoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonEditLabelCoding.BackColor = System.Drawing.SystemColors.Control;
            this.buttonEditLabelCoding.Enabled = false;
            this.buttonEditLabelCoding.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonEditLabelCoding.Location = new System.Drawing.Point(0, 5);
            this.buttonEditLabelCoding.Name = "buttonEditLabelCoding";
            this.buttonEditLabelCoding.Size = new System.Drawing.Size(64, 23);
            this.buttonEditLabelCoding.TabIndex = 0;
            this.buttonEditLabelCoding.Text = "E&dit";
            this.toolTip1.SetToolTip(this.buttonEditLabelCoding, "Edit the text of the selected item in the list");
            this.buttonEditLabelCoding.UseVisualStyleBackColor = false;
            // 
            // buttonAnswerProps
            // 
            this.buttonAnswerProps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAnswerProps.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAnswerProps.Enabled = false;
            this.buttonAnswerProps.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAnswerProps.Location = new System.Drawing.Point(72, 5);
            this.buttonAnswerProps.Name = "buttonAnswerProps";
            this.buttonAnswerProps.Size = new System.Drawing.Size(112, 23);
            this.buttonAnswerProps.TabIndex = 1;
            this.buttonAnswerProps.Text = "Answer &Properties";
            this.toolTip1.SetToolTip(this.buttonAnswerProps, "Edit the text of the selected item in the list");
            this.buttonAnswerProps.UseVisualStyleBackColor = false;
            this.buttonAnswerProps.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(269, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(91, 17);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 53;
            this.pictureBox1.TabStop = false;
            // 
            // groupBoxYesNo
            // 
            this.groupBoxYesNo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxYesNo.Controls.Add(this.textBoxCodingNo);
            this.groupBoxYesNo.Controls.Add(this.label5);
            this.groupBoxYesNo.Controls.Add(this.textBoxCodingYes);
            this.groupBoxYesNo.Controls.Add(this.label8);
            this.groupBoxYesNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxYesNo.Location = new System.Drawing.Point(10, 130);
            this.groupBoxYesNo.Name = "groupBoxYesNo";
            this.groupBoxYesNo.Size = new System.Drawing.Size(338, 302);
            this.groupBoxYesNo.TabIndex = 8;
            this.groupBoxYesNo.TabStop = false;
            this.groupBoxYesNo.Text = "Codings:";
            // 
            // textBoxCodingNo
            // 
            this.textBoxCodingNo.Location = new System.Drawing.Point(104, 54);
            this.textBoxCodingNo.Name = "textBoxCodingNo";
            this.textBoxCodingNo.Size = new System.Drawing.Size(104, 20);
            this.textBoxCodingNo.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(8, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Coding for \"&No\":";
            // 
            // textBoxCodingYes
            // 
            this.textBoxCodingYes.Location = new System.Drawing.Point(104, 22);
            this.textBoxCodingYes.Name = "textBoxCodingYes";
            this.textBoxCodingYes.Size = new System.Drawing.Size(104, 20);
            this.textBoxCodingYes.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label8.Location = new System.Drawing.Point(8, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Coding for \"&Yes\":";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(0, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(350, 16);
            this.label10.TabIndex = 54;
            this.label10.Text = "This chapter always starts a new page";
            this.label10.Visible = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(283, 0);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(91, 17);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox6.TabIndex = 55;
            this.pictureBox6.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.splitter4);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.pictureBox6);
            this.tabPage1.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPage1.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPage1.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPage1.Location = new System.Drawing.Point(1, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(8, 16, 8, 8);
            this.tabPage1.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPage1.Selected = false;
            this.tabPage1.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPage1.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPage1.Size = new System.Drawing.Size(374, 466);
            this.tabPage1.TabIndex = 6;
            this.tabPage1.TakeColorFromParent = true;
            this.tabPage1.Title = "Scripts";
            this.tabPage1.ToolTip = "Page";
            // 
            // splitter4
            // 
            this.splitter4.BackColor = System.Drawing.Color.Gainsboro;
            this.splitter4.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter4.Location = new System.Drawing.Point(8, 16);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(358, 4);
            this.splitter4.TabIndex = 59;
            this.splitter4.TabStop = false;
            // 
            // comboIrrelevantText
            // 
            this.comboIrrelevantText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboIrrelevantText.AutoComplete = true;
            this.comboIrrelevantText.CacheType = SurveyToGo.RegistryServices.eCacheType.ectTypedAnswers;
            this.comboIrrelevantText.LimitToList = false;
            this.comboIrrelevantText.Location = new System.Drawing.Point(114, 0);
            this.comboIrrelevantText.MaxCacheSize = 100;
            this.comboIrrelevantText.Name = "comboIrrelevantText";
            this.comboIrrelevantText.SaveOnDispose = true;
            this.comboIrrelevantText.Size = new System.Drawing.Size(200, 21);
            this.comboIrrelevantText.TabIndex = 60;
            this.comboIrrelevantText.TextChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // comboBoxNewAnswer
            // 
            this.comboBoxNewAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxNewAnswer.AutoComplete = true;
            this.comboBoxNewAnswer.CacheType = SurveyToGo.RegistryServices.eCacheType.ectTypedAnswers;
            this.comboBoxNewAnswer.LimitToList = false;
            this.comboBoxNewAnswer.Location = new System.Drawing.Point(0, 0);
            this.comboBoxNewAnswer.MaxCacheSize = 100;
            this.comboBoxNewAnswer.Name = "comboBoxNewAnswer";
            this.comboBoxNewAnswer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxNewAnswer.SaveOnDispose = true;
            this.comboBoxNewAnswer.Size = new System.Drawing.Size(284, 21);
            this.comboBoxNewAnswer.TabIndex = 10;
            // 
            // comboBoxNewTopic
            // 
            this.comboBoxNewTopic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxNewTopic.AutoComplete = true;
            this.comboBoxNewTopic.CacheType = SurveyToGo.RegistryServices.eCacheType.ectTypedAnswers;
            this.comboBoxNewTopic.LimitToList = false;
            this.comboBoxNewTopic.Location = new System.Drawing.Point(8, 16);
            this.comboBoxNewTopic.MaxCacheSize = 100;
            this.comboBoxNewTopic.Name = "comboBoxNewTopic";
            this.comboBoxNewTopic.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxNewTopic.SaveOnDispose = true;
            this.comboBoxNewTopic.Size = new System.Drawing.Size(296, 21);
            this.comboBoxNewTopic.TabIndex = 81;
            // 
            // ChapterEditControl
            // 
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Name = "ChapterEditControl";
            this.Size = new System.Drawing.Size(376, 491);
            this.tabControl1.ResumeLayout(false);
            this.tabPageView.ResumeLayout(false);
            this.tabPageView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.tabPageRules.ResumeLayout(false);
            this.tabPageRules.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabPageScripts.ResumeLayout(false);
            this.tabPageScripts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.tabPageAdvanced.ResumeLayout(false);
            this.tabPageAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWeight)).EndInit();
            this.groupBoxRandom.ResumeLayout(false);
            this.groupBoxRandom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownRandomGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tabPageIterate.ResumeLayout(false);
            this.tabPageIterate.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudIterateMax)).EndInit();
            this.tabPageVariables.ResumeLayout(false);
            this.tabPageVariables.PerformLayout();
            this.groupBoxCoding.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelAmericanCoding.ResumeLayout(false);
            this.panelAmericanCoding.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBoxYesNo.ResumeLayout(false);
            this.groupBoxYesNo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Handlers like this one write a single field and notify. They do not call GuiToChapter,
        /// so no other control is re-read.
        /// </summary>
        private void chkNoClearOnBack_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.DoNotClearAnswerWhenGoingBack = chkNoClearOnBack.Checked;
                OnDataChange();
            }
        }

        /// <summary>
        /// Each CheckCode handler fills OutErrors from the matching UserLogic checker, and the
        /// editor receives whatever that checker returns.
        /// </summary>
        private void cdeIterEnd_CheckCode(object inSender, SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs args)
        {
            args.OutErrors = mSurveyEngine.UserLogic.CheckIterationEnd(args.Code);
        }

        private void cdeIterStart_CheckCode(object inSender, SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs args)
        {
            args.OutErrors = mSurveyEngine.UserLogic.CheckIterationStart(args.Code);
        }

        private void cdeIterationEntrance_CheckCode(object inSender, SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs args)
        {
            // A blank entrance rule reports no errors without calling the checker. The start and
            // end checks always call it.
            args.OutErrors = args.Code != null && args.Code.Trim() != string.Empty ? mSurveyEngine.UserLogic.CheckIterationEnter(args.Code) : null;
        }

        private void cdeIterationBreak_CheckCode(object inSender, SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs args)
        {
            // Same blank-code shortcut as the entrance rule: the result is null errors, and
            // CheckIterationBreak is not called.
            args.OutErrors = args.Code != null && args.Code.Trim() != string.Empty ? mSurveyEngine.UserLogic.CheckIterationBreak(args.Code) : null;
        }

		/// <summary>
		/// Scripts and rules are stored on mSurveyEngine.ChapterAttachedData, not on mChapter.
		/// </summary>
		protected void GuiToChapter()
		{
			//General
			mChapter.TranslateName = textBoxName.Text.Trim();
            // The plain text is trimmed before it is stored, while the HTML and RTF forms are
            // stored as the editor returns them.
            mChapter.TranslatedText = textBoxText.Text.Trim();
			mChapter.TextHTML = textBoxText.Html;
			mChapter.TranslatedRtfText = textBoxText.RTF;
			mChapter.Description = textBoxDesc.Text.Trim();
			// The current flag is passed in, so ShouldUseRTF decides from the previous choice.
			mChapter.INTERNALHasRTF = textBoxText.ShouldUseRTF(mChapter.INTERNALHasRTF);
            // Read straight from the box, independent of the RTF choice made just above.
            mChapter.INTERNALDontUseRTF = chkForcePlain.Checked;
			mChapter.StartsANewPage = checkStartPage.Checked;
			// Writes RightAlign and DoNotUseSurveyRTL from the three-state RTL box.
			GetRTLCheck();
            mChapter.NotPrint = checkNotPrintable.Checked;
            mChapter.HideTextInPrint = checkHideTextInPrint.Checked;

			//Advanced
			mChapter.DontRender = !checkBoxRenderHeader.Checked;
			mChapter.ShowInTOC = checkShowInTOC.Checked;
			mChapter.ScoreName = txtScoreName.Text.Trim();	
			// nudWeight has no decimal places, so the conversion drops nothing.
			mChapter.Weight = decimal.ToInt32(nudWeight.Value);
			mChapter.ScoreForUnanswered = chkCountNotAnswered.Checked;
			// The randomization flags are copied as shown. The cyclic boxes are saved even while
			// they are disabled.
			mChapter.RandomizeQuestions = checkRandomQuestions.Checked;
			mChapter.RandomizeSubChapters = checkRandomSubChapters.Checked;
            mChapter.CyclicRandomizeSubChapters = chkChapterCyclic.Checked;
            mChapter.CyclicRandomizeQuestions = chkQuesCyclic.Checked;
			mChapter.DoNotRandom = chkDoNotRandomAsPart.Checked;
			mChapter.Randomed = checkRandomedChapter.Checked;
			mChapter.RandomGroup = (int)UpDownRandomGroup.Value;
			mChapter.DoNotShowToSurveyor = chkDoNotShowToSurveyor.Checked;
			// IsScoringCatagory and ScoreCatHasWeight are copied independently here. The coupling
			// between them lives in the two checkbox handlers.
			mChapter.IsScoringCatagory = chkIsRootCatscore.Checked;
            mChapter.ScoreCatHasWeight = chkScoreCatHasWeight.Checked;
            mChapter.QAOnly = chkQAOnly.Checked;
            mChapter.DoNotIncludeChapterInChapterUIPath = chkDoNoChapterLocator.Checked;
            // The checkbox means "include", while the model flag means "do not include".
            mChapter.DoNotIncludeIteartionName = !chkShowInLocator.Checked;

            // The mode is written before INTERNALUseCustomQPanelHeight is read, and
            // TextPanelHeight is stored only in that case.
            mChapter.INTERNALQuestionPanelHeightMode = GetSelectedQuestionPanelSize();
            if (mChapter.INTERNALUseCustomQPanelHeight)
            {
                mChapter.TextPanelHeight = (int)numQPanel.Value;
            }

            mChapter.DoNotClearAnswerWhenGoingBack = chkNoClearOnBack.Checked;

            //Iterations
            mChapter.MaxIteration = (int)nudIterateMax.Value;
            // The count just written is at least 1, because the box shows the larger of
            // MaxIteration and 1. A stored 0 is therefore saved back as 1 the first time this
            // method runs.
            ObjectString<int> selectedScale = (ObjectString<int>)cmbIterateScale.SelectedItem;
            // No selection is stored as -1, the same value as the "<NONE>" entry.
            mChapter.IterationScaleID = selectedScale != null ? selectedScale.Value : -1;
            mChapter.RandomizeIterations = chkIterateRandom.Checked;
            mChapter.PrintOnlyOneOfIteration = chkPrintOnlyOneIter.Checked;
            mChapter.IterationIDIsScaleCoding = chkIterCode.Checked;
            // Also recomputes lblNotUsingEngine from the type it writes.
            SetIterationType();

            //Attached Data
            mSurveyEngine.ChapterAttachedData.IterationStart = cdeIterStart.Code;
            mSurveyEngine.ChapterAttachedData.IterationEnd = cdeIterEnd.Code;
            mSurveyEngine.ChapterAttachedData.IterationBreak = cdeIterationBreak.Code;
            // Unchecking "Use entrance rule" discards the rule text on the next save. ChapterToGui
            // later derives the checkbox from whether this text is blank.
            mSurveyEngine.ChapterAttachedData.IterationEnter = chkUseIterationEntranceRule.Checked ? cdeIterationEntrance.Code : string.Empty;

            // The execution rule and both scripts are stored as typed. Only the iteration entrance
            // rule depends on a checkbox.
            mSurveyEngine.ChapterAttachedData.EntranceRule = cdeEntranceRule.Code;

            mSurveyEngine.ChapterAttachedData.StartScript = cdeStartScript.Code;
            mSurveyEngine.ChapterAttachedData.EndScript = cdeEndScript.Code;
		}

        /// <summary>
        /// If no radio is checked, the type falls back to NoIterations.
        /// </summary>
        private void SetIterationType()
        {
            eChapterIterationType iterType = eChapterIterationType.None;
            if (rdoNoIterations.Checked)
            {
                iterType = eChapterIterationType.None;
            }
            else if (rdoIterateMax.Checked)
            {
                iterType = eChapterIterationType.MaxIterations;
            }
            else if (rdoIterateScale.Checked)
            {
                iterType = eChapterIterationType.Scale;
            }
            // Only the type is written here. MaxIteration and IterationScaleID keep whatever
            // values they already hold.
            mChapter.IterationType = iterType;

            // Shown when the chapter iterates but UseIterationEngine is off.
            lblNotUsingEngine.Visible = (mChapter.HasIteration && !mChapter.UseIterationEngine);
        }

		/// <summary>
		/// Three states. Checked and Unchecked override the survey and set RightAlign.
		/// Indeterminate only clears DoNotUseSurveyRTL so the survey's direction is inherited, and
		/// it leaves RightAlign as it was.
		/// </summary>
		private void GetRTLCheck()
		{
			switch (checkRightAlign.CheckState)
			{
				case CheckState.Checked : mChapter.RightAlign = true;
					mChapter.DoNotUseSurveyRTL = true;
					break;
				case CheckState.Indeterminate : mChapter.DoNotUseSurveyRTL = false; break;
				case CheckState.Unchecked : mChapter.RightAlign = false;
					mChapter.DoNotUseSurveyRTL = true;	
					break;
			}
		}

		/// <summary>
		/// Copies every stored value into the controls. The handlers this raises make no model
		/// writes because mSendEvents is off. Their purely visual steps still run, such as the
		/// new-page banners, the editor alignment and the entrance editor's visibility.
		/// </summary>
		protected void ChapterToGui()
		{
			if (mChapter == null)
			{
				return ;
			}

            // Root chapters cannot join a random group or opt out of parent randomization.
            // UpDownRandomGroup.Enabled is set again below from Randomed.
            chkDoNotRandomAsPart.Enabled = checkRandomedChapter.Enabled = UpDownRandomGroup.Enabled = !mChapter.IsRoot;

			// Turned off only after the root-based enabling above, because changing Enabled raises
			// no CheckedChanged events.
			mSendEvents = false;
            // Loops are editable only on a non-root chapter that has no iterating parent and no
            // iterating children.
            tabPageIterate.Enabled = !mChapter.IsRoot && !mChapter.HasItreartiveParent && !mChapter.HasItreartiveChildren;
            // SetQPanelSize catches any exception itself, so a failure there leaves the height
            // controls as they were and the rest of the load continues.
            SetQPanelSize(mChapter.INTERNALQuestionPanelHeightMode);
            chkForcePlain.Checked = mChapter.INTERNALDontUseRTF;
            chkQAOnly.Checked = mChapter.QAOnly;
            chkDoNoChapterLocator.Checked = mChapter.DoNotIncludeChapterInChapterUIPath;
            chkShowInLocator.Checked = !mChapter.DoNotIncludeIteartionName;
            chkNoClearOnBack.Checked = mChapter.DoNotClearAnswerWhenGoingBack;

			//General
			checkStartPage.Checked = mChapter.StartsANewPage;
			if (mChapter.DoNotUseSurveyRTL)
			{
				// RightAlign is shown only when the chapter overrides the survey. Otherwise the
				// box is indeterminate, which matches the Indeterminate case in GetRTLCheck.
				checkRightAlign.CheckState = mChapter.RightAlign ? CheckState.Checked : CheckState.Unchecked;
			}
			else
			{
				checkRightAlign.CheckState = CheckState.Indeterminate;
			}	
			// The box label is rebuilt from the model. For example, an override with RightAlign
			// set gives "RTL (Yes)".
			SetChpaterRTLText();
			// Name and text come from the Translate properties, so they show the current survey
			// language. The language-change handler reloads just these.
			textBoxName.Text			= mChapter.TranslateName;
			checkNotPrintable.Checked	= mChapter.NotPrint;
            checkHideTextInPrint.Checked = mChapter.HideTextInPrint;

			//Advanced
			checkBoxRenderHeader.Checked	= !mChapter.DontRender;
			textBoxDesc.Text		= mChapter.Description;		
			checkShowInTOC.Checked  = mChapter.ShowInTOC;
			txtScoreName.Text		= mChapter.ScoreName;
			// Weight and RandomGroup must lie within the designer ranges of nudWeight and
			// UpDownRandomGroup. The NumericUpDown Value setter throws otherwise.
			nudWeight.Value			= (decimal)mChapter.Weight;
			chkCountNotAnswered.Checked = mChapter.ScoreForUnanswered;
			checkRandomQuestions.Checked = mChapter.RandomizeQuestions;
			checkRandomSubChapters.Checked = mChapter.RandomizeSubChapters;
            chkChapterCyclic.Checked = mChapter.CyclicRandomizeSubChapters;
            // Cyclic options are enabled only while the matching randomization is on. The handlers
            // below keep this rule in step.
            chkChapterCyclic.Enabled = mChapter.RandomizeSubChapters;
            chkQuesCyclic.Checked = mChapter.CyclicRandomizeQuestions;
            chkQuesCyclic.Enabled = mChapter.RandomizeQuestions;
			chkDoNotRandomAsPart.Checked = mChapter.DoNotRandom;
			checkRandomedChapter.Checked = mChapter.Randomed;
			UpDownRandomGroup.Value = (decimal)mChapter.RandomGroup;
			UpDownRandomGroup.Enabled = mChapter.Randomed;
            chkDoNotShowToSurveyor.Checked = mChapter.DoNotShowToSurveyor;
            chkIsRootCatscore.Checked = mChapter.IsScoringCatagory;
            chkScoreCatHasWeight.Checked = mChapter.ScoreCatHasWeight;
            // Weighting can be switched on only for a scoring category, and the weight box needs
            // both flags. chkIsRootCatscore_CheckedChanged and chkScoreCatHasWeight_CheckedChanged
            // keep similar rules while editing.
            chkScoreCatHasWeight.Enabled = mChapter.IsScoringCatagory;
            lblWeight.Enabled = nudWeight.Enabled = mChapter.IsScoringCatagory && mChapter.ScoreCatHasWeight;

            //Rules
            cdeEntranceRule.Code = mSurveyEngine.ChapterAttachedData.EntranceRule;

            //Scripts
            cdeStartScript.Code = mSurveyEngine.ChapterAttachedData.StartScript;
            cdeEndScript.Code = mSurveyEngine.ChapterAttachedData.EndScript;

			//View
			textBoxText.SetTexts(mChapter.TranslatedHtmlText, mChapter.TranslatedRtfText, mChapter.TranslatedText, mChapter.INTERNALHasRTF);

            //Iterations
            chkIterateRandom.Checked = mChapter.RandomizeIterations;
            chkPrintOnlyOneIter.Checked = mChapter.PrintOnlyOneOfIteration;
            chkIterCode.Checked = mChapter.IterationIDIsScaleCoding;

            cdeIterStart.Code = mSurveyEngine.ChapterAttachedData.IterationStart;
            cdeIterEnd.Code = mSurveyEngine.ChapterAttachedData.IterationEnd;
            cdeIterationBreak.Code = mSurveyEngine.ChapterAttachedData.IterationBreak;

            // The text is loaded even when it is blank, so checking the box later shows an empty
            // editor.
            cdeIterationEntrance.Code = mSurveyEngine.ChapterAttachedData.IterationEnter;
            // A null or whitespace-only rule counts as no rule.
            if (mSurveyEngine.ChapterAttachedData.IterationEnter != null && mSurveyEngine.ChapterAttachedData.IterationEnter.Trim() != string.Empty)
            {
                // Setting Checked also raises chkUseIterationEntranceRule_CheckedChanged, which
                // sets the same visibility whatever mSendEvents is.
                chkUseIterationEntranceRule.Checked = true;
                cdeIterationEntrance.Visible = true;
            }
            else
            {
                chkUseIterationEntranceRule.Checked = false;
                cdeIterationEntrance.Visible = false;
            }
            
            // Reads mChapter.IterationScaleID. It leaves mSendEvents false because it restores the
            // flag it found.
            FillIterationScaleCombo();

            // nudIterateMax.Minimum is 1, so a stored 0 is shown as 1. Assigning 0 would throw.
            nudIterateMax.Value = Math.Max(mChapter.MaxIteration, 1);

            // Setting the radio Checked state here raises the radio handlers, which do nothing
            // because mSendEvents is still false.
            ShowItearionUI();
            
			// Set to true, not restored, so ChapterToGui must not be called with events
			// deliberately off.
			mSendEvents = true;
		}

        /// <summary>
        /// Brings the radios and the enabled state of the count box and scale combo in line with
        /// IterationType. For example, Scale enables only cmbIterateScale and checks
        /// rdoIterateScale. A value outside the three cases changes only the banner.
        /// </summary>
        private void ShowItearionUI()
        {
            switch (mChapter.IterationType)
            {
                // Exactly one of the count box and the scale combo is enabled, according to the
                // iteration type.
                case eChapterIterationType.None:
                    nudIterateMax.Enabled = false;
                    cmbIterateScale.Enabled = false;
                    rdoNoIterations.Checked = true;
                    break;
                case eChapterIterationType.MaxIterations:
                    nudIterateMax.Enabled = true;
                    cmbIterateScale.Enabled = false;
                    rdoIterateMax.Checked = true;
                    break;
                case eChapterIterationType.Scale:
                    nudIterateMax.Enabled = false;
                    cmbIterateScale.Enabled = true;
                    rdoIterateScale.Checked = true;
                    break;
            }

            lblNotUsingEngine.Visible = (mChapter.HasIteration && !mChapter.UseIterationEngine);
        }

		/// <summary>
		/// Builds the RTL box label: "RTL (Yes)" or "RTL (No)" when the chapter overrides the
		/// survey, and "RTL (Inherit)" otherwise.
		/// </summary>
		private void SetChpaterRTLText()
		{
			if(mChapter.DoNotUseSurveyRTL)
			{
				checkRightAlign.Text = String.Format("RTL ({0})", 
					mChapter.RightAlign ? "Yes" : "No");
			}
			else
			{
				checkRightAlign.Text = "RTL (Inherit)";
			}
		}

		/// <summary>
		/// Shared by text, description, header and code editors. Each change saves the whole form
		/// through GuiToChapter.
		/// </summary>
		private void ControlValueChanged(object sender, System.EventArgs e)
		{
			// GuiToChapter writes every field, including the iteration type and the attached
			// scripts, so a single keystroke in the name box re-saves all of them.
			if (mSendEvents)
			{
				GuiToChapter();
				OnDataChange();
			}
		}

        /// <summary>
        /// Wired to CheckStateChanged, not CheckedChanged. Checked is true for both Checked and
        /// Indeterminate, so CheckedChanged would not fire when the box moves between those two
        /// states.
        /// </summary>
        private void checkRightAlign_CheckedChanged(object sender, EventArgs e)
        {
            // Editor alignment follows the box even during loading. The model is written only when
            // events are on.
            ToggleAlignment();
            if (mSendEvents)
            {
                // The model is written before the label is rebuilt, because SetChpaterRTLText
                // reads the flags just set.
                GetRTLCheck();
                SetChpaterRTLText();
                OnDataChange();
            }
        }

        /// <summary>
        /// Like the other single-field handlers, this writes only its own flag. Values pending in
        /// other controls reach the model on the next GuiToChapter.
        /// </summary>
        private void checkNotPrintable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.NotPrint = checkNotPrintable.Checked;
                OnDataChange();
            }
        }

        private void checkHideTextInPrint_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.HideTextInPrint = checkHideTextInPrint.Checked;
                OnDataChange();
            }
            
        }

        /// <summary>
        /// Selects the View page and puts the cursor in the chapter text editor.
        /// </summary>
        public void FocusChapter()
        {
            tabPageView.Selected = true ;
            textBoxText.FocusText();
        }

        /// <summary>
        /// Maps mChapter.InvalidError to the editor it names by plain substring search, so
        /// InvalidError must not be null here.
        /// </summary>
        public void FocusInvalidField()
        {
            // The first matching phrase wins, so "Execution Rule" is tested before the script
            // phrases. If none match, nothing happens.
            if (mChapter.InvalidError.IndexOf("Execution Rule") != -1)
            {
                tabControl1.SelectedTab = tabPageRules;
                this.cdeEntranceRule.Focus();
            }
            else if (mChapter.InvalidError.IndexOf("Start Script") != -1)
            {
                tabControl1.SelectedTab = tabPageScripts ;
                this.cdeStartScript.Focus();
            }
            else if (mChapter.InvalidError.IndexOf("End Script") != -1)
            {
                tabControl1.SelectedTab = tabPageScripts ;
                this.cdeEndScript.Focus();
            }
        }
        /// <summary>
        /// Calls the base first so that Validating subscribers run, then switches the text editor
        /// to its design tab.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating (e);
            FinalUpdate();
        }
        /// <summary>
        /// Runs before focus leaves and before another item is loaded, so the HTML editor is
        /// switched to its design tab first.
        /// </summary>
        protected void FinalUpdate()
        {
            textBoxText.DesignTabSelected = true;
        }

		/// <summary>
		/// Mirrors the RTL box state in the editor's alignment. For example, Indeterminate on a
		/// survey whose IsRTL is true aligns the text to the right.
		/// </summary>
		protected void ToggleAlignment()
		{
			switch (checkRightAlign.CheckState)
			{
				case CheckState.Checked : 
					textBoxText.TextAlign = HorizontalAlignment.Right; 
					break;
				case CheckState.Indeterminate : 
					// Needs mSurveyEngine, so Init must run before a chapter is assigned. Loading
					// a chapter sets CheckState, which reaches this method.
					textBoxText.TextAlign = mSurveyEngine.Survey.IsRTL ? 
						HorizontalAlignment.Right : HorizontalAlignment.Left;
					break;
				case CheckState.Unchecked : 
					textBoxText.TextAlign = HorizontalAlignment.Left; 
					break;
			}	
		}

        /// <summary>
        /// These fields are shared by all languages and can be edited only in the default language.
        /// </summary>
        private void LockNonTranslatedUI(bool inIsDefaultLanguage)
        {
            textBoxDesc.Enabled = inIsDefaultLanguage;
            checkBoxRenderHeader.Enabled = inIsDefaultLanguage;
            checkRightAlign.Enabled = inIsDefaultLanguage;
        }

        /// <summary>
        /// The editor is hidden for non-chapter items. Chapter is reassigned only when it is
        /// visible, so mChapter keeps the last chapter while hidden.
        /// </summary>
        private void mSurveyEngine_SelectedItemChanged(object sender, EventArgs e)
        {
            FinalUpdate();
            this.Visible = mSurveyEngine.SelectedItemType == eSelectedItemType.Chapter;
            if (this.Visible)
            {
                this.Chapter = mSurveyEngine.CurrChapter;
            }
        }

        /// <summary>
        /// Only per-language fields are reloaded. The non-translated ones are disabled unless the
        /// default language is set.
        /// </summary>
        private void mSurveyEngine_SurveyLanguageChanged(object sender, EventArgs e)
        {
            if (this.mChapter != null)
            {
                textBoxText.SetTexts(mChapter.TranslatedHtmlText, mChapter.TranslatedRtfText, mChapter.TranslatedText, mChapter.INTERNALHasRTF);

                textBoxName.Text = mChapter.TranslateName;
            }

            // Re-reads the survey's IsRTL for the inherited case, even when no chapter is loaded.
            ToggleAlignment();
            LockNonTranslatedUI(this.mSurveyEngine.IsDefaultLanguageSet());
        }

        private void checkStartPage_CheckedChanged(object sender, System.EventArgs e)
        {
            // The banners update even while loading, so they match the stored value.
            lblNewPageView.Visible = checkStartPage.Checked;
            lblNewPageVars.Visible = checkStartPage.Checked;
            lblNewPageAdvncd.Visible = checkStartPage.Checked;
            lblNewPageRules.Visible = checkStartPage.Checked;

            if (mSendEvents)
            {
                mChapter.StartsANewPage = checkStartPage.Checked;
                OnDataChange();
            }
        }

        private void checkShowInTOC_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.ShowInTOC = checkShowInTOC.Checked;
                OnDataChange();
            }
        }

        private void cdeStartScript_CheckCode(object inSender, SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs args)
        {
            args.OutErrors = mSurveyEngine.UserLogic.CheckChapterStart(args.Code);
        }

        private void cdeEndScript_CheckCode(object inSender, SurveyToGo.CodeEditing.CodeEditor.CheckScriptEventArgs args)
        {
            args.OutErrors = mSurveyEngine.UserLogic.CheckChapterEnd(args.Code);
        }

        /// <summary>
        /// The designer hides this box, so user typing cannot reach this handler. It stores the
        /// text untrimmed, whereas GuiToChapter trims the same field.
        /// </summary>
        private void txtScoreName_TextChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.ScoreName = txtScoreName.Text;
                OnDataChange();
            }
        }

        private void nudWeight_ValueChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.Weight = decimal.ToInt32(nudWeight.Value);
                OnDataChange();
            }
        }

        /// <summary>
        /// The designer hides this box, so this runs only when its state is set in code.
        /// ChapterToGui does that with events off.
        /// </summary>
        private void chkCountNotAnswered_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.ScoreForUnanswered = chkCountNotAnswered.Checked;
                OnDataChange();
            }
        }

        /// <summary>
        /// The questions' cyclic option is enabled to match the randomize flag, as ChapterToGui
        /// sets it on load.
        /// </summary>
        private void checkRandomQuestions_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.RandomizeQuestions = checkRandomQuestions.Checked;
                chkQuesCyclic.Enabled = mChapter.RandomizeQuestions;
                OnDataChange();
            }
        }

        private void checkRandomSubChapters_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.RandomizeSubChapters = checkRandomSubChapters.Checked;
                chkChapterCyclic.Enabled = mChapter.RandomizeSubChapters;
                OnDataChange();
            }
        }

        private void chkDoNotRandomAsPart_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.DoNotRandom = chkDoNotRandomAsPart.Checked;
                OnDataChange();
            }
        }

        /// <summary>
        /// The group number can be edited only while the chapter is in a random group.
        /// </summary>
        private void checkRandomedChapter_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.Randomed = checkRandomedChapter.Checked;
                UpDownRandomGroup.Enabled = mChapter.Randomed;
                OnDataChange();
            }
        }

        private void UpDownRandomGroup_ValueChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.RandomGroup = (int)UpDownRandomGroup.Value;
                OnDataChange();
            }
        }

        private void chkDoNotShowToSurveyor_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.DoNotShowToSurveyor = chkDoNotShowToSurveyor.Checked;
                OnDataChange();
            }
        }

        private void chkIsRootCatscore_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.IsScoringCatagory = chkIsRootCatscore.Checked;
                // Assigning Checked raises chkScoreCatHasWeight_CheckedChanged when the value
                // changes. Turning the category on therefore also turns on weighting and raises a
                // zero weight to 1.
                chkScoreCatHasWeight.Checked = mChapter.IsScoringCatagory;
                // Enabled follows the category, so weighting cannot be changed on a chapter that
                // is not a scoring category.
                chkScoreCatHasWeight.Enabled = mChapter.IsScoringCatagory;
                OnDataChange();
            }
        }

        private void chkScoreCatHasWeight_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.ScoreCatHasWeight = chkScoreCatHasWeight.Checked;
                // A weighted category never starts at weight 0. The new value raises
                // nudWeight_ValueChanged, which writes Weight as well.
                if (mChapter.ScoreCatHasWeight && nudWeight.Value == 0)
                {
                    nudWeight.Value = 1;
                }

                lblWeight.Enabled = nudWeight.Enabled = mChapter.ScoreCatHasWeight;
                OnDataChange();
            }
        }

        private void chkQAOnly_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.QAOnly = chkQAOnly.Checked;
                OnDataChange();
            }
        }

        /// <summary>
        /// Writes the mode from the selected entry, then enables the height box only for custom
        /// mode. Unlike SetQPanelSize, it neither clears nor reloads the box text.
        /// </summary>
        private void cmbQPanel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.INTERNALQuestionPanelHeightMode = GetSelectedQuestionPanelSize();
                numQPanel.Enabled = mChapter.INTERNALUseCustomQPanelHeight;
                OnDataChange();
            }
        }

        private void numQPanel_TextChanged(object sender, System.EventArgs e)
        {
            // Height typed while the mode is not custom is ignored.
            if (mSendEvents && mChapter.INTERNALUseCustomQPanelHeight)
            {
                mChapter.TextPanelHeight = (int)numQPanel.Value;
                OnDataChange();
            }
        }

        /// <summary>
        /// Returns Auto when nothing is selected or the item is not an
        /// ObjectString&lt;ePanelHeight&gt;.
        /// </summary>
        private ePanelHeight GetSelectedQuestionPanelSize()
        {
            ePanelHeight selectedPanelSize = ePanelHeight.Auto;
            if (cmbQPanel.SelectedIndex != -1)
            {
                try
                {
                    selectedPanelSize = ((ObjectString<ePanelHeight>)cmbQPanel.SelectedItem).Value;
                }
                catch
                {
                }
            }

            return selectedPanelSize;
        }

        /// <summary>
        /// Selects the entry for a mode, then enables and fills the height box from the model.
        /// </summary>
        private void SetQPanelSize(ePanelHeight inPanelSize)
        {
            try
            {
                // Selects by a fresh ObjectString built from the value alone, so the match against
                // mPanelSizeList rests on ObjectString's equality. Any exception silently skips
                // the remaining steps.
                cmbQPanel.SelectedItem = new ObjectString<ePanelHeight>(inPanelSize);
                // Reads the mode already on mChapter, not inPanelSize, so callers must pass the
                // chapter's own mode.
                numQPanel.Enabled = mChapter.INTERNALUseCustomQPanelHeight;
                if (mChapter.INTERNALUseCustomQPanelHeight)
                {
                    // Assigning Text raises numQPanel_TextChanged, which stores the height only
                    // when events are on and the mode is custom.
                    numQPanel.Text = mChapter.TextPanelHeight.ToString();
                }
                else
                {
                    // The height box is blanked when the height is not custom.
                    numQPanel.Text = string.Empty;
                }
            }
            catch
            {
            }
        }

        private void chkForcePlain_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.INTERNALDontUseRTF = chkForcePlain.Checked;
                OnDataChange();
            }
        }

        private void chkIterateRandom_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.RandomizeIterations = chkIterateRandom.Checked;
                OnDataChange();
            }
        }

        /// <summary>
        /// Only shows or hides the editor. The checkbox state reaches the model the next time
        /// GuiToChapter runs.
        /// </summary>
        private void chkUseIterationEntranceRule_CheckedChanged(object sender, System.EventArgs e)
        {
            cdeIterationEntrance.Visible = chkUseIterationEntranceRule.Checked;
        }

        private void chkDoNoChapterLocator_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.DoNotIncludeChapterInChapterUIPath = chkDoNoChapterLocator.Checked;
                OnDataChange();
            }
        }

        /// <summary>
        /// Asks for confirmation only when IsSurveyDengerous reports true; otherwise the change is
        /// always allowed. If the user answers No, each caller restores its control from the model
        /// with mSendEvents off, so the restore does not prompt a second time.
        /// </summary>
        private bool DoIterChange()
        {
            // Stays false unless one of the branches below allows the change.
            bool canIterChange = false;
            if (mSurveyEngine.IsSurveyDengerous())
            {
                // Only a Yes answer allows the change.
                if (MessageBox.Show(this.FindForm(), "Changing Iteration settings will compromise old results, Are you sure you would like to continue?", "SurveyToGo", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    canIterChange = true;
                }
            }
            else
            {
                canIterChange = true;
            }

            return canIterChange;
        }

        private void rdoNoIterations_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the radio that becomes checked acts. A radio switch raises CheckedChanged on
            // both the old and the new button, so the Checked test keeps it to one prompt and one
            // SetIterationType.
            if (mSendEvents && rdoNoIterations.Checked)
            {
                if (DoIterChange())
                {
                    nudIterateMax.Enabled = false;
                    cmbIterateScale.Enabled = false;

                    // SetIterationType reads the radios, so it must run after the Checked change
                    // that raised this handler.
                    SetIterationType();

                    OnDataChange();
                }
                else
                {
                    // Refused: the radios are re-checked from mChapter.IterationType. Events must
                    // be off, or setting Checked here would re-enter these handlers and prompt
                    // again.
                    mSendEvents = false;
                    ShowItearionUI();
                    mSendEvents = true;
                }
            }
        }

        /// <summary>
        /// Coming from another mode, the count box is re-seeded from the model, with a floor of 1.
        /// </summary>
        private void rdoIterateMax_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents && rdoIterateMax.Checked)
            {
                if (DoIterChange())
                {
                    nudIterateMax.Enabled = true;
                    nudIterateMax.Value = Math.Max(mChapter.MaxIteration, 1);

                    cmbIterateScale.Enabled = false;

                    SetIterationType();

                    OnDataChange();
                }
                else
                {
                    mSendEvents = false;
                    ShowItearionUI();
                    mSendEvents = true;
                }
            }
        }

        private void rdoIterateScale_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents && rdoIterateScale.Checked)
            {
                if (DoIterChange())
                {
                    nudIterateMax.Enabled = false;
                    // The scale combo keeps its current selection. IterationScaleID is written
                    // only by the combo handler or by the next GuiToChapter.
                    cmbIterateScale.Enabled = true;

                    SetIterationType();

                    OnDataChange();
                }
                else
                {
                    mSendEvents = false;
                    ShowItearionUI();
                    mSendEvents = true;
                }
            }
        }

        /// <summary>
        /// On a survey where IsSurveyDengerous is true, every step of the spin box prompts again.
        /// </summary>
        private void nudIterateMax_ValueChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                if (DoIterChange())
                {
                    mChapter.MaxIteration = (int)nudIterateMax.Value;
                    OnDataChange();
                }
                else
                {
                    // Refused: the previous count is put back with events off. Math.Max keeps it
                    // at or above nudIterateMax's Minimum of 1, which the Value setter would
                    // otherwise reject.
                    mSendEvents = false;
                    nudIterateMax.Value = Math.Max(mChapter.MaxIteration, 1);
                    mSendEvents = true;
                }
            }
        }

        private void cmbIterateScale_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                if (DoIterChange())
                {
                    ObjectString<int> selectedScale = (ObjectString<int>)cmbIterateScale.SelectedItem;
                    // Same "<NONE>" handling as GuiToChapter: no selection stores -1.
                    mChapter.IterationScaleID = selectedScale != null ? selectedScale.Value : -1;
                    OnDataChange();
                }
                else
                {
                    // Refused: refilling reselects the model's IterationScaleID with events
                    // suppressed, which undoes the user's pick.
                    FillIterationScaleCombo();
                }
            }
        }

        private void chkShowInLocator_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.DoNotIncludeIteartionName = !chkShowInLocator.Checked;
                OnDataChange();
            }
        }

        private void chkPrintOnlyOneIter_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.PrintOnlyOneOfIteration = chkPrintOnlyOneIter.Checked;
                OnDataChange();
            }
        }

        private void chkIterCode_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.IterationIDIsScaleCoding = chkIterCode.Checked;
                OnDataChange();
            }
        }

        /// <summary>
        /// Both cyclic boxes are enabled only while their randomization is on, so these handlers
        /// run only once that option is set.
        /// </summary>
        private void chkQuesCyclic_CheckedChanged(object sender, EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.CyclicRandomizeQuestions = chkQuesCyclic.Checked;
                OnDataChange();
            }
        }

        private void chkChapterCyclic_CheckedChanged(object sender, EventArgs e)
        {
            if (mSendEvents)
            {
                mChapter.CyclicRandomizeSubChapters = chkChapterCyclic.Checked;
                OnDataChange();
            }
        }

        /// <summary>
        /// Unlike the iteration entrance and break rules, blank entrance code is still passed to
        /// CheckChapterEntranceRule.
        /// </summary>
        private void cdeEntranceRule_CheckCode(object sender, CodeEditing.CodeEditor.CheckScriptEventArgs e)
        {
            e.OutErrors = mSurveyEngine.UserLogic.CheckChapterEntranceRule(e.Code);
        }
	}
}
