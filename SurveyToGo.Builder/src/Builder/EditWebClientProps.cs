/*
 * Loads a survey's web client settings and its instance execution options into one dialog, then
 * validates them and saves them back. InitTabWeb fills the controls from mPropsWeb.Props and
 * mEngine.Instance. OK runs CommitWebProps, which copies the controls into mPropsWeb.Props and
 * calls mPropsWeb.Commit, and then CommitInstance, which writes mEngine.Instance and calls
 * SaveInstance. Preview also runs CommitWebProps and then opens PreviewWebClient with URLs built
 * from the stored props, so closing with Cancel calls mPropsWeb.Revert. Selecting a brand writes
 * the brand's four panes into a temp HTML file, which the embedded browser then loads. The four
 * font fields hold the fonts chosen in the font dialogs until commit, and mFullFileName is shared
 * by Init, ShowBrand and the Closing handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// Edits the web client settings of the engine's survey instance. OK saves the settings,
	/// Preview commits them early, and Cancel reverts them.
	/// </summary>
	public class EditWebClientProps : System.Windows.Forms.Form
	{
		/// <summary>
		/// Placeholders: {0} is the top pane across all three columns. {1} and {2} are the left and
		/// right 20% columns around an empty 60% middle. {3} is the bottom pane.
		/// </summary>
		protected const string kFullPreviewFormat = "<HTML><body marginheight=\"0\" marginwidth=\"0\" topmargin=\"0\" leftmargin=\"0\"><TABLE width=\"100%\" style=\"FONT-SIZE: 10pt\" cellSpacing=\"0\" cellPadding=\"0\" border=\"0\" class=\"nospace\"><TR><TD colSpan=\"3\">{0}</TD></TR><TR><TD width=\"20%\">{1}</TD><TD width=\"60%\"></TD><TD width=\"20%\">{2}</TD></TR><TR><TD colSpan=\"3\">{3}</TD></TR></TABLE></body></HTML>";
		/// <summary>
		/// Supplies the survey, the instance options, the web props object, and the instance store
		/// that reports whether the survey is active on the web.
		/// </summary>
		protected SurveyEngine mEngine;
		protected string mSurveyName;
		/// <summary>
		/// Path of the temp brand preview file. Init sets it, ShowBrand rewrites it on each brand
		/// selection, and the Closing handler deletes it.
		/// </summary>
		protected string mFullFileName;
		/// <summary>
		/// The working set of web props. Controls are copied into its Props, Commit stores them,
		/// and Revert runs when the dialog closes with Cancel.
		/// </summary>
		protected ClientPropsWeb mPropsWeb;
		/// <summary>
		/// Read by Preview. It is cleared after the "not set yet" message so that a later Preview
		/// goes straight to WebPreview.
		/// </summary>
		protected bool mAutoPreview;
		/// <summary>
		/// Together with mAutoPreview, decides in Preview whether WebPreview runs.
		/// </summary>
		protected bool mWebPropsExists;
		/// <summary>
		/// Passed to every GetPage call in WebPreview.
		/// </summary>
		protected bool mIsHebrew;
        /// <summary>
        /// These four fonts are deserialized in InitTabWeb, replaced only when a font dialog
        /// returns OK, and serialized again in CommitWebProps.
        /// </summary>
        private Font mDefaultFont;
        private Font mQuestionFont;
        private Font mAnswerFont;
        private Font mTopicFont;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageWeb;
		private System.Windows.Forms.TabPage tabPagePDA;
		private System.Windows.Forms.TabPage tabPagePC;
		private System.Windows.Forms.TabPage tabPageMobile;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPageWebGeneral;
        private System.Windows.Forms.TextBox textBoxFinishPage;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkOneRun;
        private System.Windows.Forms.CheckBox checkAutoConduct;
        private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxURL;
        private System.Windows.Forms.TextBox textBoxErrorPage;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxNonActive;
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tabPageWebBrand;
		/// <summary>
		/// Its BrandID drives the brand preview and the toolbar state, and CommitWebProps saves it.
		/// The designer starts it at -1.
		/// </summary>
		private TreeViewBrands mTreeViewBrands;
        private System.Windows.Forms.ToolBar toolBarBrands;
        private System.Windows.Forms.ToolBarButton tbBtnNew;
        private System.Windows.Forms.ToolBarButton tbBtnEdit;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelBroswer;
		private System.Windows.Forms.WebBrowser axWebBrowser1;
		private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonWebPreview;
        private System.Windows.Forms.Button buttonWebOK;
        private System.Windows.Forms.Button buttonWebCancel;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbBtnRemove;
        /// <summary>
        /// Its Tick runs a one-shot auto preview that hides the form, previews and closes with
        /// Cancel. The designer sets a 50 ms interval.
        /// </summary>
        private System.Windows.Forms.Timer timerAutoPreview;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkDefualtExtraPages;
        private System.Windows.Forms.Panel panelExtraPages;
        private System.Windows.Forms.CheckBox checkAllowModify;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupProgressBar;
        private System.Windows.Forms.CheckBox chkOwnNumInPage;
        /// <summary>
        /// The designer gives it a range of 1..1. InitTabWeb widens that before setting Value.
        /// </summary>
        private System.Windows.Forms.NumericUpDown upDownMaxQuesInPage;
        private System.Windows.Forms.CheckBox checkMinimumSpaces;
        private System.Windows.Forms.CheckBox checkHideQuestionsNumber;
        private System.Windows.Forms.CheckBox checkBorderLessSurvey;
        private System.Windows.Forms.CheckBox checkBorderLess;
        private System.Windows.Forms.CheckBox checkShowClear;
        private System.Windows.Forms.CheckBox checkProgressBar;
        private System.Windows.Forms.Panel panelProgressBar;
        private SurveyToGo.ControlLib.ColorPicker colorPickerProgressBack;
        private SurveyToGo.ControlLib.ColorPicker colorPickerProgressFore;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupNavigator;
        private System.Windows.Forms.CheckBox checkHideBack;
        private System.Windows.Forms.ComboBox comboPosFormat;
        private System.Windows.Forms.CheckBox checkShowHomeEnd;
        private System.Windows.Forms.CheckBox checkShowCancel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBorderLessNavBar;
        private System.Windows.Forms.TextBox textBoxFilterPage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxCancelPage;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkBoxShowHelpLink;
        private System.Windows.Forms.TextBox textBoxHelpLink;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.GroupBox groupBoxDefaultFont;
        private System.Windows.Forms.Button buttonDefaultFont;
        private System.Windows.Forms.CheckBox checkMaxQuota;
        private System.Windows.Forms.TextBox textBoxMaxQuota;
        private System.Windows.Forms.CheckBox checkCATIMode;
        private System.Windows.Forms.CheckBox chkNoRestart;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxAlreadyConductedPage;
        private System.Windows.Forms.CheckBox chkUseQuotas;
        private System.Windows.Forms.CheckBox chkQuotaMustFill;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtMinQuotaCheck;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtMaxRestart;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Each of these three editors is loaded from a CustomButton object that GetBtn returns,
        /// and writes back into one in CommitWebProps.
        /// </summary>
        private Controls.CustomButtonEdit cbeNextButton;
        private Controls.CustomButtonEdit cbePrevButton;
        private Controls.CustomButtonEdit cbeFinishButton;
        private System.Windows.Forms.Button btnFinishHtmlEdit;
        private System.Windows.Forms.CheckBox chkMyFinishHtml;
        private System.Windows.Forms.Button btnFilerHtmlEdit;
        private System.Windows.Forms.CheckBox chkMyFilterHtml;
        private System.Windows.Forms.Button btnCancelHtmlEdit;
        private System.Windows.Forms.CheckBox chkMyCancelHtml;
        private System.Windows.Forms.Button btnAlreadyHtmlEdit;        
        private System.Windows.Forms.CheckBox chkMyAlreadyHtml;        
        private System.Windows.Forms.Button btnErrorHtmlEdit;
        private System.Windows.Forms.CheckBox chkMyErrorHtml;
        private System.Windows.Forms.Button btnNonActiveHtmlEdit;
        private System.Windows.Forms.CheckBox chkMyNonActiveHtml;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnTopicFont;
        private System.Windows.Forms.Button btnAnswerFont;
        private System.Windows.Forms.Button btnQuestionFont;
		/// <summary>
		/// Owns imageList1 and timerAutoPreview, which Dispose releases through this container.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public EditWebClientProps(SurveyEngine inEngine, eClientTypes inClientType, bool inAutoPreview, bool inIsHebrew)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The engine fields are set after InitializeComponent, because InitTabWeb writes into
			// the designer's controls, and before Init, which reads mEngine.ClientPropsWeb and
			// mEngine.Instance.
			mEngine = inEngine;
			mSurveyName = mEngine.Survey.mName;
			mAutoPreview = inAutoPreview;
			mIsHebrew = inIsHebrew;

			Init(mEngine.InstanceID, inClientType);
		}

		#region Implementation Methods
		/// <summary>
		/// Any exception is shown to the user and makes this return false. The constructor ignores
		/// the result, so the dialog still opens. An unknown client type keeps the designer's
		/// selected tab.
		/// </summary>
		protected bool Init(decimal inInstanceID, eClientTypes inClientType)
		{
			// Stays false unless every step up to the tab switch finishes without throwing.
			bool result = false;

			try
			{
				// GetTempFileName creates an empty file to reserve a unique name. That file is
				// deleted at once and only the name is kept, with ".html" added so the browser
				// renders it as HTML. The .html file itself is not created until ShowBrand writes
				// it.
				mFullFileName = System.IO.Path.GetTempFileName();
				System.IO.File.Delete(mFullFileName);
				mFullFileName += ".html";

				// Every later read and write of web settings goes through this reference, so it
				// must be set before InitTabWeb runs.
				mPropsWeb = mEngine.ClientPropsWeb;

				// An exception thrown in here skips the tab switch, and the catch below shows its
				// message.
				InitTabWeb();

				// Only the top-level tab is chosen here. The Web page also holds the three inner
				// tabs that this dialog edits.
				switch(inClientType)
				{
					case eClientTypes.Web:
						tabControl1.SelectedTab = tabPageWeb;
						break;
					case eClientTypes.SmartPhone:
						tabControl1.SelectedTab = tabPageMobile;
						break;
					case eClientTypes.PDA:
						tabControl1.SelectedTab = tabPagePDA;
						break;
					case eClientTypes.PC:
						tabControl1.SelectedTab = tabPagePC;
						break;
					default:
						// Keep default tab selected
						break;
				}

				result = true;
			}
			catch (System.Exception e)
			{
                MessageBox.Show(this, e.Message, "SurveyToGo");
			}

			return result;
		}

		protected bool InitTabWeb()
		{
			// Captured once when the dialog opens and set again after a successful commit. Preview
			// uses it to tell whether web props were ever saved.
			mWebPropsExists = mPropsWeb.Exists;

            // checkOneRun and checkAutoConduct are disabled in the designer. They show the stored
            // values, and CommitWebProps writes those values back unchanged.
            checkOneRun.Checked = mPropsWeb.Props.OneRun;
            checkAutoConduct.Checked = mPropsWeb.Props.AutoConduct;
            checkShowHomeEnd.Checked = mPropsWeb.Props.ShowHomeEnd;
            checkShowCancel.Checked = mPropsWeb.Props.ShowCancel;
            textBoxFinishPage.Text = mPropsWeb.Props.FinishPage;
            textBoxErrorPage.Text = mPropsWeb.Props.ErrorPage;
            textBoxAlreadyConductedPage.Text = mPropsWeb.Props.AlreadyConductedPage;
            textBoxNonActive.Text = mPropsWeb.Props.NonActivePage;
            textBoxCancelPage.Text = mPropsWeb.Props.CancelPage;
            textBoxFilterPage.Text = mPropsWeb.Props.FilterPage;
			textBoxURL.Text = mPropsWeb.Props.FullUrl;
            // The combo holds three items in a fixed order. The ePositionFormat values must match
            // indexes 0 to 2, because the same cast is reversed when saving.
            comboPosFormat.SelectedIndex = (int)mPropsWeb.Props.PositionFormat;
            // The designer leaves this checked. Loading false fires the handler that disables
            // panelProgressBar, while loading true raises no event and the panel stays enabled.
            checkProgressBar.Checked = mPropsWeb.Props.ShowProgressBar;
            // The round trip through a Win32 colour keeps only R, G and B, so the picker always
            // gets an opaque colour. Example: stored ARGB 0x00FF0000 becomes 0xFFFF0000.
            colorPickerProgressBack.Color = ColorTranslator.FromWin32(ColorTranslator.ToWin32(Color.FromArgb(mPropsWeb.Props.ProgressBackColor)));
            colorPickerProgressFore.Color = ColorTranslator.FromWin32(ColorTranslator.ToWin32(Color.FromArgb(mPropsWeb.Props.ProgressForeColor)));
            checkShowClear.Checked = mPropsWeb.Props.ShowClearButton;
            checkBorderLess.Checked = mPropsWeb.Props.BorderlessQuestions;
            checkBorderLessSurvey.Checked = mPropsWeb.Props.BorderlessSurvey;
            checkBorderLessNavBar.Checked = mPropsWeb.Props.BorderlessNavBar;
            checkAllowModify.Checked = mPropsWeb.Props.AllowModify;
            checkHideBack.Checked = mPropsWeb.Props.NoShowBack;
            checkMinimumSpaces.Checked = mPropsWeb.Props.MinimumSpaces;
            checkHideQuestionsNumber.Checked = mPropsWeb.Props.HideQuestionNumber;
            // -1 in QuestionsInPage means the page size is not set here. Both the checkbox and the
            // up-down follow that.
            upDownMaxQuesInPage.Enabled = chkOwnNumInPage.Checked = (mPropsWeb.Props.QuestionsInPage != -1);
            // Maximum is raised before Value is set, because Value must lie within
            // Minimum..Maximum. The designer leaves both at 1. Example: 10 questions give a
            // maximum of 11.
            upDownMaxQuesInPage.Maximum = mEngine.Survey.Questions.Count + 1;
            // With no questions, Questions.Count + 1 is 1, so Maximum and Minimum are both 1 and
            // Value is forced to 1.
            upDownMaxQuesInPage.Minimum = 1;
            // A stored -1 means "no own count". Math.Max lifts it to 1 so the value stays within
            // Minimum, and Math.Min keeps it within Maximum.
            upDownMaxQuesInPage.Value = Math.Min(upDownMaxQuesInPage.Maximum, Math.Max(1, mPropsWeb.Props.QuestionsInPage));
            // Setting Checked fires CheckedChanged only when the value differs from the designer
            // default (checked). The panel state is therefore set explicitly on the next line. If
            // the value does change, the handler only fills boxes left empty, because the page
            // text boxes above were loaded first.
            checkDefualtExtraPages.Checked = this.UsingDefaults();
            panelExtraPages.Enabled = !(checkDefualtExtraPages.Checked);
            // Checking a "My HTML" box fires its handler, which disables the matching page text
            // box.
            chkMyFinishHtml.Checked = mPropsWeb.Props.UseMyFinishHtml;
            chkMyCancelHtml.Checked = mPropsWeb.Props.UseMyCancelHtml;
            chkMyFilterHtml.Checked = mPropsWeb.Props.UseMyFilterHtml;
            chkMyNonActiveHtml.Checked = mPropsWeb.Props.UseMyNonActiveHtml;
            chkMyErrorHtml.Checked = mPropsWeb.Props.UseMyErrorHtml;
            chkMyAlreadyHtml.Checked = mPropsWeb.Props.UseMyAlreadyConductedHtml;
            // Checking this fires the handler that enables textBoxHelpLink, which the designer
            // leaves disabled.
            checkBoxShowHelpLink.Checked = mPropsWeb.Props.ShowHelpLink;
            // The text is loaded even when the link is hidden. CommitWebProps clears it if the box
            // is still unchecked on save.
            textBoxHelpLink.Text = mPropsWeb.Props.HelpLink;


            // One serializer is reused for all four fonts. Each SetFromString call comes before
            // the matching ConvertToFont.
            FontSerializer fs = new FontSerializer();
            // Each SetFromString overwrites the serializer's state, so the order pairs every
            // stored string with its own font field.
            fs.SetFromString(mPropsWeb.Props.DefaultFont);
            mDefaultFont = fs.ConvertToFont();

            fs.SetFromString(mPropsWeb.Props.QuestionFont);
            mQuestionFont = fs.ConvertToFont();

            fs.SetFromString(mPropsWeb.Props.AnswerFont);
            mAnswerFont = fs.ConvertToFont();

            fs.SetFromString(mPropsWeb.Props.TopicFont);
            mTopicFont = fs.ConvertToFont();

            //Execution Options
            if (mEngine.Instance.MaxQuota != -1)
            {
                checkMaxQuota.Checked = true;
                textBoxMaxQuota.Text = mEngine.Instance.MaxQuota.ToString();
            }
            else
            {
                checkMaxQuota.Checked = false;
                textBoxMaxQuota.Text = string.Empty;
            }

            // Both times are shown even when their option is off. CommitInstance then stores 0 for
            // them.
            txtMinQuotaCheck.Text = mEngine.Instance.MinTimeQuotaRecheck.ToString();
            txtMaxRestart.Text = mEngine.Instance.MaxTimeReturnSubject.ToString();

            checkCATIMode.Checked = mEngine.Instance.CATIMode;

            chkNoRestart.Checked = mEngine.Instance.CantStopContinue;
            chkUseQuotas.Checked = mEngine.Instance.UseQuotas;
            chkQuotaMustFill.Checked = mEngine.Instance.MustFillOneOfQuotas;

            // The enable states are set directly because CheckedChanged does not fire when the
            // loaded value matches the designer default. Without this, txtMaxRestart would stay
            // enabled while chkNoRestart is unchecked.
            txtMaxRestart.Enabled = chkNoRestart.Checked;
            txtMinQuotaCheck.Enabled = chkQuotaMustFill.Enabled = chkUseQuotas.Checked;            
            // The same three buttons are fetched again in CommitWebProps, and the editors fill
            // them back there.
            WebInstanceProp.CustomButton btn = mPropsWeb.Props.GetBtn(eCustomButton.Next);
            this.cbeNextButton.SetCustomButton(btn);

            btn = mPropsWeb.Props.GetBtn(eCustomButton.Done);
            cbeFinishButton.SetCustomButton(btn);

            btn = mPropsWeb.Props.GetBtn(eCustomButton.Back);
            cbePrevButton.SetCustomButton(btn);
                        
			// Runs last, after every control on the General and Display tabs is filled.
			InitTabBrand();

            // This method returns only true. A failure shows up as an exception that Init's catch
            // reports.
            return true;
		}

        /// <summary>
        /// Accepts only non-empty text holding a whole number from 0 to int.MaxValue, and 0 is
        /// accepted. "2.5" fails the Floor test. "2.0" passes it, but int.Parse then throws, so it
        /// fails too. "3000000000" overflows int.Parse. Every parse exception is swallowed and
        /// gives false with outNumber 0. Parsing uses the current culture.
        /// </summary>
        private bool ValidateNumeric(string inText, out int outNumber)
        {
            bool result = false;
            outNumber = 0;

            try
            {
                double d = 0;
                int i = 0;
                
                // Text that is exactly empty skips parsing and returns false. Text of only spaces
                // reaches double.Parse and fails there.
                if (inText != string.Empty)
                {
                    // double.Parse and int.Parse accept different forms. Under a culture with ","
                    // as group separator, "1,000" parses as 1000 here, but int.Parse rejects it,
                    // so the result is false. "1e3" behaves the same way.
                    d = double.Parse(inText);
                    if (Math.Floor(d) == d)
                    {
                        i = int.Parse(inText);
                        // "-5" gets through both parses and is rejected here, so negative input
                        // returns false.
                        if (i >= 0 && i > int.MinValue)
                        {
                            outNumber = i;
                            result = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string test = e.ToString();
            }
            
            return result;
        }

		protected void InitTabBrand()
		{
            // The stored BrandID and the Branding page are handed to the tree. The Ready and
            // AfterSelect events it raises later drive the toolbar and the preview.
            mTreeViewBrands.Init(mPropsWeb.Props.BrandID,  this.tabPageWebBrand);
		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			// components holds only the container-managed items created in InitializeComponent.
			// The child controls are disposed through base.Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditWebClientProps));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageWeb = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPageWebGeneral = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBoxHelpLink = new System.Windows.Forms.TextBox();
            this.checkBoxShowHelpLink = new System.Windows.Forms.CheckBox();
            this.textBoxURL = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtMaxRestart = new System.Windows.Forms.TextBox();
            this.chkQuotaMustFill = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtMinQuotaCheck = new System.Windows.Forms.TextBox();
            this.chkUseQuotas = new System.Windows.Forms.CheckBox();
            this.chkNoRestart = new System.Windows.Forms.CheckBox();
            this.checkCATIMode = new System.Windows.Forms.CheckBox();
            this.textBoxMaxQuota = new System.Windows.Forms.TextBox();
            this.checkMaxQuota = new System.Windows.Forms.CheckBox();
            this.checkOneRun = new System.Windows.Forms.CheckBox();
            this.checkAllowModify = new System.Windows.Forms.CheckBox();
            this.checkAutoConduct = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkDefualtExtraPages = new System.Windows.Forms.CheckBox();
            this.panelExtraPages = new System.Windows.Forms.Panel();
            this.btnAlreadyHtmlEdit = new System.Windows.Forms.Button();
            this.chkMyAlreadyHtml = new System.Windows.Forms.CheckBox();
            this.btnErrorHtmlEdit = new System.Windows.Forms.Button();
            this.chkMyErrorHtml = new System.Windows.Forms.CheckBox();
            this.btnNonActiveHtmlEdit = new System.Windows.Forms.Button();
            this.chkMyNonActiveHtml = new System.Windows.Forms.CheckBox();
            this.btnFilerHtmlEdit = new System.Windows.Forms.Button();
            this.chkMyFilterHtml = new System.Windows.Forms.CheckBox();
            this.btnCancelHtmlEdit = new System.Windows.Forms.Button();
            this.chkMyCancelHtml = new System.Windows.Forms.CheckBox();
            this.btnFinishHtmlEdit = new System.Windows.Forms.Button();
            this.chkMyFinishHtml = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxAlreadyConductedPage = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxCancelPage = new System.Windows.Forms.TextBox();
            this.textBoxFilterPage = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxErrorPage = new System.Windows.Forms.TextBox();
            this.textBoxFinishPage = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxNonActive = new System.Windows.Forms.TextBox();
            this.tabPageWebBrand = new System.Windows.Forms.TabPage();
            this.panelBroswer = new System.Windows.Forms.Panel();
            this.axWebBrowser1 = new System.Windows.Forms.WebBrowser();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.toolBarBrands = new System.Windows.Forms.ToolBar();
            this.tbBtnNew = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbBtnEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbBtnRemove = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.mTreeViewBrands = new TreeViewBrands();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnTopicFont = new System.Windows.Forms.Button();
            this.btnAnswerFont = new System.Windows.Forms.Button();
            this.btnQuestionFont = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbePrevButton = new SurveyToGo.Builder.Controls.CustomButtonEdit();
            this.cbeFinishButton = new SurveyToGo.Builder.Controls.CustomButtonEdit();
            this.cbeNextButton = new SurveyToGo.Builder.Controls.CustomButtonEdit();
            this.groupBoxDefaultFont = new System.Windows.Forms.GroupBox();
            this.buttonDefaultFont = new System.Windows.Forms.Button();
            this.groupProgressBar = new System.Windows.Forms.GroupBox();
            this.chkOwnNumInPage = new System.Windows.Forms.CheckBox();
            this.upDownMaxQuesInPage = new System.Windows.Forms.NumericUpDown();
            this.checkMinimumSpaces = new System.Windows.Forms.CheckBox();
            this.checkHideQuestionsNumber = new System.Windows.Forms.CheckBox();
            this.checkBorderLessSurvey = new System.Windows.Forms.CheckBox();
            this.checkBorderLess = new System.Windows.Forms.CheckBox();
            this.checkShowClear = new System.Windows.Forms.CheckBox();
            this.checkProgressBar = new System.Windows.Forms.CheckBox();
            this.panelProgressBar = new System.Windows.Forms.Panel();
            this.colorPickerProgressBack = new SurveyToGo.ControlLib.ColorPicker();
            this.colorPickerProgressFore = new SurveyToGo.ControlLib.ColorPicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupNavigator = new System.Windows.Forms.GroupBox();
            this.checkHideBack = new System.Windows.Forms.CheckBox();
            this.comboPosFormat = new System.Windows.Forms.ComboBox();
            this.checkShowHomeEnd = new System.Windows.Forms.CheckBox();
            this.checkShowCancel = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBorderLessNavBar = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonWebPreview = new System.Windows.Forms.Button();
            this.buttonWebOK = new System.Windows.Forms.Button();
            this.buttonWebCancel = new System.Windows.Forms.Button();
            this.tabPagePDA = new System.Windows.Forms.TabPage();
            this.tabPagePC = new System.Windows.Forms.TabPage();
            this.tabPageMobile = new System.Windows.Forms.TabPage();
            this.timerAutoPreview = new System.Windows.Forms.Timer(this.components);
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.tabControl1.SuspendLayout();
            this.tabPageWeb.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPageWebGeneral.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelExtraPages.SuspendLayout();
            this.tabPageWebBrand.SuspendLayout();
            this.panelBroswer.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxDefaultFont.SuspendLayout();
            this.groupProgressBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownMaxQuesInPage)).BeginInit();
            this.panelProgressBar.SuspendLayout();
            this.groupNavigator.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageWeb);
            this.tabControl1.Controls.Add(this.tabPagePDA);
            this.tabControl1.Controls.Add(this.tabPagePC);
            this.tabControl1.Controls.Add(this.tabPageMobile);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(652, 613);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageWeb
            // 
            this.tabPageWeb.Controls.Add(this.tabControl2);
            this.tabPageWeb.Controls.Add(this.panel1);
            this.tabPageWeb.ImageIndex = 0;
            this.tabPageWeb.Location = new System.Drawing.Point(4, 23);
            this.tabPageWeb.Name = "tabPageWeb";
            this.tabPageWeb.Size = new System.Drawing.Size(644, 586);
            this.tabPageWeb.TabIndex = 0;
            this.tabPageWeb.Text = "Web";
            // 
            // tabControl2
            // 
            this.tabControl2.Alignment = System.Windows.Forms.TabAlignment.Right;
            this.tabControl2.Controls.Add(this.tabPageWebGeneral);
            this.tabControl2.Controls.Add(this.tabPageWebBrand);
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Multiline = true;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(644, 538);
            this.tabControl2.TabIndex = 0;
            // 
            // tabPageWebGeneral
            // 
            this.tabPageWebGeneral.Controls.Add(this.groupBox3);
            this.tabPageWebGeneral.Controls.Add(this.textBoxURL);
            this.tabPageWebGeneral.Controls.Add(this.label6);
            this.tabPageWebGeneral.Controls.Add(this.groupBox2);
            this.tabPageWebGeneral.Controls.Add(this.groupBox1);
            this.tabPageWebGeneral.Location = new System.Drawing.Point(4, 4);
            this.tabPageWebGeneral.Name = "tabPageWebGeneral";
            this.tabPageWebGeneral.Size = new System.Drawing.Size(616, 530);
            this.tabPageWebGeneral.TabIndex = 0;
            this.tabPageWebGeneral.Text = "General";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.textBoxHelpLink);
            this.groupBox3.Controls.Add(this.checkBoxShowHelpLink);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(8, 460);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(593, 58);
            this.groupBox3.TabIndex = 612;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Help Link";
            // 
            // textBoxHelpLink
            // 
            this.textBoxHelpLink.Enabled = false;
            this.textBoxHelpLink.Location = new System.Drawing.Point(124, 22);
            this.textBoxHelpLink.Name = "textBoxHelpLink";
            this.textBoxHelpLink.Size = new System.Drawing.Size(372, 21);
            this.textBoxHelpLink.TabIndex = 1;
            // 
            // checkBoxShowHelpLink
            // 
            this.checkBoxShowHelpLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxShowHelpLink.Location = new System.Drawing.Point(10, 22);
            this.checkBoxShowHelpLink.Name = "checkBoxShowHelpLink";
            this.checkBoxShowHelpLink.Size = new System.Drawing.Size(112, 24);
            this.checkBoxShowHelpLink.TabIndex = 0;
            this.checkBoxShowHelpLink.Text = "Show Help Link";
            this.checkBoxShowHelpLink.CheckedChanged += new System.EventHandler(this.checkBoxShowHelpLink_CheckedChanged);
            // 
            // textBoxURL
            // 
            this.textBoxURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxURL.Location = new System.Drawing.Point(8, 24);
            this.textBoxURL.Name = "textBoxURL";
            this.textBoxURL.Size = new System.Drawing.Size(593, 21);
            this.textBoxURL.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Location = new System.Drawing.Point(8, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(321, 13);
            this.label6.TabIndex = 100;
            this.label6.Text = "STG &Web Client URL (i.e. http://www.surveyhost.example/STG/)";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.txtMaxRestart);
            this.groupBox2.Controls.Add(this.chkQuotaMustFill);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.txtMinQuotaCheck);
            this.groupBox2.Controls.Add(this.chkUseQuotas);
            this.groupBox2.Controls.Add(this.chkNoRestart);
            this.groupBox2.Controls.Add(this.checkCATIMode);
            this.groupBox2.Controls.Add(this.textBoxMaxQuota);
            this.groupBox2.Controls.Add(this.checkMaxQuota);
            this.groupBox2.Controls.Add(this.checkOneRun);
            this.groupBox2.Controls.Add(this.checkAllowModify);
            this.groupBox2.Controls.Add(this.checkAutoConduct);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(8, 295);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(593, 160);
            this.groupBox2.TabIndex = 611;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Survey Execution Options";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(465, 128);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(62, 13);
            this.label14.TabIndex = 14;
            this.label14.Text = "(minutes)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(386, 94);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(62, 13);
            this.label13.TabIndex = 13;
            this.label13.Text = "(minutes)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(253, 127);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(131, 13);
            this.label12.TabIndex = 12;
            this.label12.Text = "Max. Time To restart:";
            // 
            // txtMaxRestart
            // 
            this.txtMaxRestart.Location = new System.Drawing.Point(396, 124);
            this.txtMaxRestart.Name = "txtMaxRestart";
            this.txtMaxRestart.Size = new System.Drawing.Size(65, 21);
            this.txtMaxRestart.TabIndex = 11;
            // 
            // chkQuotaMustFill
            // 
            this.chkQuotaMustFill.AutoSize = true;
            this.chkQuotaMustFill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkQuotaMustFill.Location = new System.Drawing.Point(465, 90);
            this.chkQuotaMustFill.Name = "chkQuotaMustFill";
            this.chkQuotaMustFill.Size = new System.Drawing.Size(113, 18);
            this.chkQuotaMustFill.TabIndex = 10;
            this.chkQuotaMustFill.Text = "Must fill Quota";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(175, 90);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(134, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Min. Time To recheck:";
            // 
            // txtMinQuotaCheck
            // 
            this.txtMinQuotaCheck.Location = new System.Drawing.Point(318, 90);
            this.txtMinQuotaCheck.Name = "txtMinQuotaCheck";
            this.txtMinQuotaCheck.Size = new System.Drawing.Size(65, 21);
            this.txtMinQuotaCheck.TabIndex = 8;
            // 
            // chkUseQuotas
            // 
            this.chkUseQuotas.AutoSize = true;
            this.chkUseQuotas.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkUseQuotas.Location = new System.Drawing.Point(10, 90);
            this.chkUseQuotas.Name = "chkUseQuotas";
            this.chkUseQuotas.Size = new System.Drawing.Size(97, 18);
            this.chkUseQuotas.TabIndex = 7;
            this.chkUseQuotas.Text = "Use Quotas";
            this.chkUseQuotas.CheckedChanged += new System.EventHandler(this.chkUseQuotas_CheckedChanged);
            // 
            // chkNoRestart
            // 
            this.chkNoRestart.AutoSize = true;
            this.chkNoRestart.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNoRestart.Location = new System.Drawing.Point(10, 124);
            this.chkNoRestart.Name = "chkNoRestart";
            this.chkNoRestart.Size = new System.Drawing.Size(233, 18);
            this.chkNoRestart.TabIndex = 6;
            this.chkNoRestart.Text = "Do not allow subject to stop && start";
            this.chkNoRestart.CheckedChanged += new System.EventHandler(this.chkNoContinue_CheckedChanged);
            // 
            // checkCATIMode
            // 
            this.checkCATIMode.AutoSize = true;
            this.checkCATIMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkCATIMode.Location = new System.Drawing.Point(178, 60);
            this.checkCATIMode.Name = "checkCATIMode";
            this.checkCATIMode.Size = new System.Drawing.Size(95, 18);
            this.checkCATIMode.TabIndex = 5;
            this.checkCATIMode.Text = "CATI Mode";
            // 
            // textBoxMaxQuota
            // 
            this.textBoxMaxQuota.Enabled = false;
            this.textBoxMaxQuota.Location = new System.Drawing.Point(94, 61);
            this.textBoxMaxQuota.Name = "textBoxMaxQuota";
            this.textBoxMaxQuota.Size = new System.Drawing.Size(65, 21);
            this.textBoxMaxQuota.TabIndex = 4;
            // 
            // checkMaxQuota
            // 
            this.checkMaxQuota.AutoSize = true;
            this.checkMaxQuota.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkMaxQuota.Location = new System.Drawing.Point(10, 60);
            this.checkMaxQuota.Name = "checkMaxQuota";
            this.checkMaxQuota.Size = new System.Drawing.Size(93, 18);
            this.checkMaxQuota.TabIndex = 3;
            this.checkMaxQuota.Text = "Max Quota";
            this.checkMaxQuota.CheckedChanged += new System.EventHandler(this.checkMaxQuota_CheckedChanged);
            // 
            // checkOneRun
            // 
            this.checkOneRun.AutoSize = true;
            this.checkOneRun.Checked = true;
            this.checkOneRun.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkOneRun.Enabled = false;
            this.checkOneRun.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkOneRun.Location = new System.Drawing.Point(10, 28);
            this.checkOneRun.Name = "checkOneRun";
            this.checkOneRun.Size = new System.Drawing.Size(149, 18);
            this.checkOneRun.TabIndex = 0;
            this.checkOneRun.Text = "Only one survey &run";
            // 
            // checkAllowModify
            // 
            this.checkAllowModify.AutoSize = true;
            this.checkAllowModify.Checked = true;
            this.checkAllowModify.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkAllowModify.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkAllowModify.Location = new System.Drawing.Point(354, 28);
            this.checkAllowModify.Name = "checkAllowModify";
            this.checkAllowModify.Size = new System.Drawing.Size(103, 18);
            this.checkAllowModify.TabIndex = 2;
            this.checkAllowModify.Text = "Allow Modify";
            // 
            // checkAutoConduct
            // 
            this.checkAutoConduct.AutoSize = true;
            this.checkAutoConduct.Checked = true;
            this.checkAutoConduct.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkAutoConduct.Enabled = false;
            this.checkAutoConduct.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkAutoConduct.Location = new System.Drawing.Point(178, 28);
            this.checkAutoConduct.Name = "checkAutoConduct";
            this.checkAutoConduct.Size = new System.Drawing.Size(132, 18);
            this.checkAutoConduct.TabIndex = 1;
            this.checkAutoConduct.Text = "A&uto-start survey";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.checkDefualtExtraPages);
            this.groupBox1.Controls.Add(this.panelExtraPages);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 48);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(593, 241);
            this.groupBox1.TabIndex = 400;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Extra Web Pages";
            // 
            // checkDefualtExtraPages
            // 
            this.checkDefualtExtraPages.Checked = true;
            this.checkDefualtExtraPages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDefualtExtraPages.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkDefualtExtraPages.Location = new System.Drawing.Point(10, 20);
            this.checkDefualtExtraPages.Name = "checkDefualtExtraPages";
            this.checkDefualtExtraPages.Size = new System.Drawing.Size(102, 16);
            this.checkDefualtExtraPages.TabIndex = 0;
            this.checkDefualtExtraPages.Text = "Use &Defaults";
            this.checkDefualtExtraPages.CheckedChanged += new System.EventHandler(this.checkDefualtExtraPages_CheckedChanged);
            // 
            // panelExtraPages
            // 
            this.panelExtraPages.Controls.Add(this.btnAlreadyHtmlEdit);
            this.panelExtraPages.Controls.Add(this.chkMyAlreadyHtml);
            this.panelExtraPages.Controls.Add(this.btnErrorHtmlEdit);
            this.panelExtraPages.Controls.Add(this.chkMyErrorHtml);
            this.panelExtraPages.Controls.Add(this.btnNonActiveHtmlEdit);
            this.panelExtraPages.Controls.Add(this.chkMyNonActiveHtml);
            this.panelExtraPages.Controls.Add(this.btnFilerHtmlEdit);
            this.panelExtraPages.Controls.Add(this.chkMyFilterHtml);
            this.panelExtraPages.Controls.Add(this.btnCancelHtmlEdit);
            this.panelExtraPages.Controls.Add(this.chkMyCancelHtml);
            this.panelExtraPages.Controls.Add(this.btnFinishHtmlEdit);
            this.panelExtraPages.Controls.Add(this.chkMyFinishHtml);
            this.panelExtraPages.Controls.Add(this.label8);
            this.panelExtraPages.Controls.Add(this.textBoxAlreadyConductedPage);
            this.panelExtraPages.Controls.Add(this.label7);
            this.panelExtraPages.Controls.Add(this.textBoxCancelPage);
            this.panelExtraPages.Controls.Add(this.textBoxFilterPage);
            this.panelExtraPages.Controls.Add(this.label5);
            this.panelExtraPages.Controls.Add(this.label10);
            this.panelExtraPages.Controls.Add(this.textBoxErrorPage);
            this.panelExtraPages.Controls.Add(this.textBoxFinishPage);
            this.panelExtraPages.Controls.Add(this.label4);
            this.panelExtraPages.Controls.Add(this.label1);
            this.panelExtraPages.Controls.Add(this.textBoxNonActive);
            this.panelExtraPages.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelExtraPages.Location = new System.Drawing.Point(3, 42);
            this.panelExtraPages.Name = "panelExtraPages";
            this.panelExtraPages.Size = new System.Drawing.Size(587, 196);
            this.panelExtraPages.TabIndex = 200;
            // 
            // btnAlreadyHtmlEdit
            // 
            this.btnAlreadyHtmlEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAlreadyHtmlEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAlreadyHtmlEdit.Location = new System.Drawing.Point(451, 160);
            this.btnAlreadyHtmlEdit.Name = "btnAlreadyHtmlEdit";
            this.btnAlreadyHtmlEdit.Size = new System.Drawing.Size(75, 23);
            this.btnAlreadyHtmlEdit.TabIndex = 315;
            this.btnAlreadyHtmlEdit.Tag = "30";
            this.btnAlreadyHtmlEdit.Text = "Edit...";
            this.btnAlreadyHtmlEdit.Click += new System.EventHandler(this.btnAlreadyHtmlEdit_Click);
            // 
            // chkMyAlreadyHtml
            // 
            this.chkMyAlreadyHtml.AutoSize = true;
            this.chkMyAlreadyHtml.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMyAlreadyHtml.Location = new System.Drawing.Point(366, 162);
            this.chkMyAlreadyHtml.Name = "chkMyAlreadyHtml";
            this.chkMyAlreadyHtml.Size = new System.Drawing.Size(82, 18);
            this.chkMyAlreadyHtml.TabIndex = 316;
            this.chkMyAlreadyHtml.Text = "My HTML";
            this.chkMyAlreadyHtml.CheckedChanged += new System.EventHandler(this.chkMyAlreadyHtml_CheckedChanged);
            // 
            // btnErrorHtmlEdit
            // 
            this.btnErrorHtmlEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnErrorHtmlEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnErrorHtmlEdit.Location = new System.Drawing.Point(451, 129);
            this.btnErrorHtmlEdit.Name = "btnErrorHtmlEdit";
            this.btnErrorHtmlEdit.Size = new System.Drawing.Size(75, 23);
            this.btnErrorHtmlEdit.TabIndex = 313;
            this.btnErrorHtmlEdit.Tag = "30";
            this.btnErrorHtmlEdit.Text = "Edit...";
            this.btnErrorHtmlEdit.Click += new System.EventHandler(this.btnErrorHtmlEdit_Click);
            // 
            // chkMyErrorHtml
            // 
            this.chkMyErrorHtml.AutoSize = true;
            this.chkMyErrorHtml.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMyErrorHtml.Location = new System.Drawing.Point(366, 131);
            this.chkMyErrorHtml.Name = "chkMyErrorHtml";
            this.chkMyErrorHtml.Size = new System.Drawing.Size(82, 18);
            this.chkMyErrorHtml.TabIndex = 314;
            this.chkMyErrorHtml.Text = "My HTML";
            this.chkMyErrorHtml.CheckedChanged += new System.EventHandler(this.chkMyErrorHtml_CheckedChanged);
            // 
            // btnNonActiveHtmlEdit
            // 
            this.btnNonActiveHtmlEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNonActiveHtmlEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNonActiveHtmlEdit.Location = new System.Drawing.Point(451, 98);
            this.btnNonActiveHtmlEdit.Name = "btnNonActiveHtmlEdit";
            this.btnNonActiveHtmlEdit.Size = new System.Drawing.Size(75, 23);
            this.btnNonActiveHtmlEdit.TabIndex = 311;
            this.btnNonActiveHtmlEdit.Tag = "30";
            this.btnNonActiveHtmlEdit.Text = "Edit...";
            this.btnNonActiveHtmlEdit.Click += new System.EventHandler(this.btnNonActiveHtmlEdit_Click);
            // 
            // chkMyNonActiveHtml
            // 
            this.chkMyNonActiveHtml.AutoSize = true;
            this.chkMyNonActiveHtml.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMyNonActiveHtml.Location = new System.Drawing.Point(366, 100);
            this.chkMyNonActiveHtml.Name = "chkMyNonActiveHtml";
            this.chkMyNonActiveHtml.Size = new System.Drawing.Size(82, 18);
            this.chkMyNonActiveHtml.TabIndex = 312;
            this.chkMyNonActiveHtml.Text = "My HTML";
            this.chkMyNonActiveHtml.CheckedChanged += new System.EventHandler(this.chkMyNonActiveHtml_CheckedChanged);
            // 
            // btnFilerHtmlEdit
            // 
            this.btnFilerHtmlEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilerHtmlEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFilerHtmlEdit.Location = new System.Drawing.Point(451, 67);
            this.btnFilerHtmlEdit.Name = "btnFilerHtmlEdit";
            this.btnFilerHtmlEdit.Size = new System.Drawing.Size(75, 23);
            this.btnFilerHtmlEdit.TabIndex = 309;
            this.btnFilerHtmlEdit.Tag = "30";
            this.btnFilerHtmlEdit.Text = "Edit...";
            this.btnFilerHtmlEdit.Click += new System.EventHandler(this.btnFilerHtmlEdit_Click);
            // 
            // chkMyFilterHtml
            // 
            this.chkMyFilterHtml.AutoSize = true;
            this.chkMyFilterHtml.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMyFilterHtml.Location = new System.Drawing.Point(366, 69);
            this.chkMyFilterHtml.Name = "chkMyFilterHtml";
            this.chkMyFilterHtml.Size = new System.Drawing.Size(82, 18);
            this.chkMyFilterHtml.TabIndex = 310;
            this.chkMyFilterHtml.Text = "My HTML";
            this.chkMyFilterHtml.CheckedChanged += new System.EventHandler(this.chkMyFilterHtml_CheckedChanged);
            // 
            // btnCancelHtmlEdit
            // 
            this.btnCancelHtmlEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelHtmlEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancelHtmlEdit.Location = new System.Drawing.Point(451, 36);
            this.btnCancelHtmlEdit.Name = "btnCancelHtmlEdit";
            this.btnCancelHtmlEdit.Size = new System.Drawing.Size(75, 23);
            this.btnCancelHtmlEdit.TabIndex = 307;
            this.btnCancelHtmlEdit.Tag = "30";
            this.btnCancelHtmlEdit.Text = "Edit...";
            this.btnCancelHtmlEdit.Click += new System.EventHandler(this.btnCancelHtmlEdit_Click);
            // 
            // chkMyCancelHtml
            // 
            this.chkMyCancelHtml.AutoSize = true;
            this.chkMyCancelHtml.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMyCancelHtml.Location = new System.Drawing.Point(366, 38);
            this.chkMyCancelHtml.Name = "chkMyCancelHtml";
            this.chkMyCancelHtml.Size = new System.Drawing.Size(82, 18);
            this.chkMyCancelHtml.TabIndex = 308;
            this.chkMyCancelHtml.Text = "My HTML";
            this.chkMyCancelHtml.CheckedChanged += new System.EventHandler(this.chkMyCancelHtml_CheckedChanged);
            // 
            // btnFinishHtmlEdit
            // 
            this.btnFinishHtmlEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinishHtmlEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFinishHtmlEdit.Location = new System.Drawing.Point(451, 5);
            this.btnFinishHtmlEdit.Name = "btnFinishHtmlEdit";
            this.btnFinishHtmlEdit.Size = new System.Drawing.Size(75, 23);
            this.btnFinishHtmlEdit.TabIndex = 3;
            this.btnFinishHtmlEdit.Tag = "30";
            this.btnFinishHtmlEdit.Text = "Edit...";
            this.btnFinishHtmlEdit.Click += new System.EventHandler(this.btnFinishHtmlEdit_Click);
            // 
            // chkMyFinishHtml
            // 
            this.chkMyFinishHtml.AutoSize = true;
            this.chkMyFinishHtml.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMyFinishHtml.Location = new System.Drawing.Point(366, 7);
            this.chkMyFinishHtml.Name = "chkMyFinishHtml";
            this.chkMyFinishHtml.Size = new System.Drawing.Size(82, 18);
            this.chkMyFinishHtml.TabIndex = 1;
            this.chkMyFinishHtml.Text = "My HTML";
            this.chkMyFinishHtml.CheckedChanged += new System.EventHandler(this.chkMyFinishHtml_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label8.Location = new System.Drawing.Point(6, 161);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(153, 13);
            this.label8.TabIndex = 306;
            this.label8.Text = "&Already Conducted Page:";
            // 
            // textBoxAlreadyConductedPage
            // 
            this.textBoxAlreadyConductedPage.Location = new System.Drawing.Point(164, 161);
            this.textBoxAlreadyConductedPage.Name = "textBoxAlreadyConductedPage";
            this.textBoxAlreadyConductedPage.Size = new System.Drawing.Size(196, 21);
            this.textBoxAlreadyConductedPage.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Location = new System.Drawing.Point(4, 37);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 13);
            this.label7.TabIndex = 305;
            this.label7.Text = "&Cancel Page:";
            // 
            // textBoxCancelPage
            // 
            this.textBoxCancelPage.Location = new System.Drawing.Point(164, 37);
            this.textBoxCancelPage.Name = "textBoxCancelPage";
            this.textBoxCancelPage.Size = new System.Drawing.Size(196, 21);
            this.textBoxCancelPage.TabIndex = 1;
            // 
            // textBoxFilterPage
            // 
            this.textBoxFilterPage.Location = new System.Drawing.Point(164, 68);
            this.textBoxFilterPage.Name = "textBoxFilterPage";
            this.textBoxFilterPage.Size = new System.Drawing.Size(196, 21);
            this.textBoxFilterPage.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(4, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 13);
            this.label5.TabIndex = 302;
            this.label5.Text = "Fil&ter Page:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label10.Location = new System.Drawing.Point(4, 130);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 13);
            this.label10.TabIndex = 300;
            this.label10.Text = "&Error Page:";
            // 
            // textBoxErrorPage
            // 
            this.textBoxErrorPage.Location = new System.Drawing.Point(164, 130);
            this.textBoxErrorPage.Name = "textBoxErrorPage";
            this.textBoxErrorPage.Size = new System.Drawing.Size(196, 21);
            this.textBoxErrorPage.TabIndex = 4;
            // 
            // textBoxFinishPage
            // 
            this.textBoxFinishPage.Location = new System.Drawing.Point(164, 6);
            this.textBoxFinishPage.Name = "textBoxFinishPage";
            this.textBoxFinishPage.Size = new System.Drawing.Size(196, 21);
            this.textBoxFinishPage.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(6, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 100;
            this.label4.Text = "&Finish Page:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(6, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 200;
            this.label1.Text = "Non-&Active Page:";
            // 
            // textBoxNonActive
            // 
            this.textBoxNonActive.Location = new System.Drawing.Point(164, 99);
            this.textBoxNonActive.Name = "textBoxNonActive";
            this.textBoxNonActive.Size = new System.Drawing.Size(196, 21);
            this.textBoxNonActive.TabIndex = 3;
            // 
            // tabPageWebBrand
            // 
            this.tabPageWebBrand.Controls.Add(this.panelBroswer);
            this.tabPageWebBrand.Controls.Add(this.splitter1);
            this.tabPageWebBrand.Controls.Add(this.toolBarBrands);
            this.tabPageWebBrand.Controls.Add(this.mTreeViewBrands);
            this.tabPageWebBrand.Location = new System.Drawing.Point(4, 4);
            this.tabPageWebBrand.Name = "tabPageWebBrand";
            this.tabPageWebBrand.Size = new System.Drawing.Size(617, 530);
            this.tabPageWebBrand.TabIndex = 1;
            this.tabPageWebBrand.Text = "Branding";
            // 
            // panelBroswer
            // 
            this.panelBroswer.Controls.Add(this.axWebBrowser1);
            this.panelBroswer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBroswer.Location = new System.Drawing.Point(124, 28);
            this.panelBroswer.Name = "panelBroswer";
            this.panelBroswer.Size = new System.Drawing.Size(493, 502);
            this.panelBroswer.TabIndex = 3;
            // 
            // axWebBrowser1
            // 
            this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWebBrowser1.Location = new System.Drawing.Point(0, 0);
            this.axWebBrowser1.Name = "axWebBrowser1";
            this.axWebBrowser1.Size = new System.Drawing.Size(493, 502);
            this.axWebBrowser1.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(121, 28);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 502);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // toolBarBrands
            // 
            this.toolBarBrands.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbBtnNew,
            this.toolBarButton1,
            this.tbBtnEdit,
            this.toolBarButton2,
            this.tbBtnRemove});
            this.toolBarBrands.ButtonSize = new System.Drawing.Size(80, 20);
            this.toolBarBrands.DropDownArrows = true;
            this.toolBarBrands.Enabled = false;
            this.toolBarBrands.ImageList = this.imageList1;
            this.toolBarBrands.Location = new System.Drawing.Point(121, 0);
            this.toolBarBrands.Name = "toolBarBrands";
            this.toolBarBrands.ShowToolTips = true;
            this.toolBarBrands.Size = new System.Drawing.Size(496, 28);
            this.toolBarBrands.TabIndex = 1;
            this.toolBarBrands.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBarBrands.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarBrands_ButtonClick);
            // 
            // tbBtnNew
            // 
            this.tbBtnNew.Enabled = false;
            this.tbBtnNew.ImageIndex = 5;
            this.tbBtnNew.Name = "tbBtnNew";
            this.tbBtnNew.Text = "New";
            this.tbBtnNew.ToolTipText = "Create new html branding";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbBtnEdit
            // 
            this.tbBtnEdit.Enabled = false;
            this.tbBtnEdit.ImageIndex = 6;
            this.tbBtnEdit.Name = "tbBtnEdit";
            this.tbBtnEdit.Text = "Edit";
            this.tbBtnEdit.ToolTipText = "Edit this html branding";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Name = "toolBarButton2";
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbBtnRemove
            // 
            this.tbBtnRemove.Enabled = false;
            this.tbBtnRemove.ImageIndex = 7;
            this.tbBtnRemove.Name = "tbBtnRemove";
            this.tbBtnRemove.Text = "Remove";
            this.tbBtnRemove.ToolTipText = "Deletes the specific brand from the server!";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            this.imageList1.Images.SetKeyName(10, "");
            this.imageList1.Images.SetKeyName(11, "");
            this.imageList1.Images.SetKeyName(12, "");
            // 
            // mTreeViewBrands
            // 
            this.mTreeViewBrands.BrandID = -1;
            this.mTreeViewBrands.Dock = System.Windows.Forms.DockStyle.Left;
            this.mTreeViewBrands.HideSelection = false;
            this.mTreeViewBrands.Indent = 15;
            this.mTreeViewBrands.ItemHeight = 20;
            this.mTreeViewBrands.Location = new System.Drawing.Point(0, 0);
            this.mTreeViewBrands.Name = "mTreeViewBrands";
            this.mTreeViewBrands.Size = new System.Drawing.Size(121, 530);
            this.mTreeViewBrands.TabIndex = 0;
            this.mTreeViewBrands.Ready += new System.EventHandler(this.mTreeViewBrands_Ready);
            this.mTreeViewBrands.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mTreeViewBrands_AfterSelect);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBoxDefaultFont);
            this.tabPage1.Controls.Add(this.groupProgressBar);
            this.tabPage1.Controls.Add(this.groupNavigator);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(616, 530);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Display";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.btnTopicFont);
            this.groupBox5.Controls.Add(this.btnAnswerFont);
            this.groupBox5.Controls.Add(this.btnQuestionFont);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(162, 232);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(442, 48);
            this.groupBox5.TabIndex = 302;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Specific Fonts";
            // 
            // btnTopicFont
            // 
            this.btnTopicFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTopicFont.Location = new System.Drawing.Point(262, 18);
            this.btnTopicFont.Name = "btnTopicFont";
            this.btnTopicFont.Size = new System.Drawing.Size(88, 23);
            this.btnTopicFont.TabIndex = 2;
            this.btnTopicFont.Text = "Topic Font";
            this.btnTopicFont.Click += new System.EventHandler(this.btnTopicFont_Click);
            // 
            // btnAnswerFont
            // 
            this.btnAnswerFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAnswerFont.Location = new System.Drawing.Point(147, 18);
            this.btnAnswerFont.Name = "btnAnswerFont";
            this.btnAnswerFont.Size = new System.Drawing.Size(88, 23);
            this.btnAnswerFont.TabIndex = 1;
            this.btnAnswerFont.Text = "Answer Font";
            this.btnAnswerFont.Click += new System.EventHandler(this.btnAnswerFont_Click);
            // 
            // btnQuestionFont
            // 
            this.btnQuestionFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnQuestionFont.Location = new System.Drawing.Point(32, 18);
            this.btnQuestionFont.Name = "btnQuestionFont";
            this.btnQuestionFont.Size = new System.Drawing.Size(88, 23);
            this.btnQuestionFont.TabIndex = 0;
            this.btnQuestionFont.Text = "Question Font";
            this.btnQuestionFont.Click += new System.EventHandler(this.btnQuestionFont_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.cbePrevButton);
            this.groupBox4.Controls.Add(this.cbeFinishButton);
            this.groupBox4.Controls.Add(this.cbeNextButton);
            this.groupBox4.Location = new System.Drawing.Point(8, 296);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(596, 221);
            this.groupBox4.TabIndex = 302;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Navigation Buttons";
            // 
            // cbePrevButton
            // 
            this.cbePrevButton.BtnName = "Prev Button";
            this.cbePrevButton.Location = new System.Drawing.Point(6, 148);
            this.cbePrevButton.Name = "cbePrevButton";
            this.cbePrevButton.Padding = new System.Windows.Forms.Padding(3);
            this.cbePrevButton.Size = new System.Drawing.Size(576, 68);
            this.cbePrevButton.TabIndex = 305;
            // 
            // cbeFinishButton
            // 
            this.cbeFinishButton.BtnName = "Finish Button";
            this.cbeFinishButton.Location = new System.Drawing.Point(6, 82);
            this.cbeFinishButton.Name = "cbeFinishButton";
            this.cbeFinishButton.Padding = new System.Windows.Forms.Padding(3);
            this.cbeFinishButton.Size = new System.Drawing.Size(576, 68);
            this.cbeFinishButton.TabIndex = 304;
            // 
            // cbeNextButton
            // 
            this.cbeNextButton.BtnName = "Next Button";
            this.cbeNextButton.Location = new System.Drawing.Point(6, 13);
            this.cbeNextButton.Name = "cbeNextButton";
            this.cbeNextButton.Padding = new System.Windows.Forms.Padding(3);
            this.cbeNextButton.Size = new System.Drawing.Size(576, 68);
            this.cbeNextButton.TabIndex = 303;
            // 
            // groupBoxDefaultFont
            // 
            this.groupBoxDefaultFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDefaultFont.Controls.Add(this.buttonDefaultFont);
            this.groupBoxDefaultFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxDefaultFont.Location = new System.Drawing.Point(8, 232);
            this.groupBoxDefaultFont.Name = "groupBoxDefaultFont";
            this.groupBoxDefaultFont.Size = new System.Drawing.Size(148, 48);
            this.groupBoxDefaultFont.TabIndex = 301;
            this.groupBoxDefaultFont.TabStop = false;
            this.groupBoxDefaultFont.Text = "Default Font";
            // 
            // buttonDefaultFont
            // 
            this.buttonDefaultFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonDefaultFont.Location = new System.Drawing.Point(32, 18);
            this.buttonDefaultFont.Name = "buttonDefaultFont";
            this.buttonDefaultFont.Size = new System.Drawing.Size(88, 23);
            this.buttonDefaultFont.TabIndex = 0;
            this.buttonDefaultFont.Text = "Choose Font";
            this.buttonDefaultFont.Click += new System.EventHandler(this.buttonDefaultFont_Click);
            // 
            // groupProgressBar
            // 
            this.groupProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupProgressBar.Controls.Add(this.chkOwnNumInPage);
            this.groupProgressBar.Controls.Add(this.upDownMaxQuesInPage);
            this.groupProgressBar.Controls.Add(this.checkMinimumSpaces);
            this.groupProgressBar.Controls.Add(this.checkHideQuestionsNumber);
            this.groupProgressBar.Controls.Add(this.checkBorderLessSurvey);
            this.groupProgressBar.Controls.Add(this.checkBorderLess);
            this.groupProgressBar.Controls.Add(this.checkShowClear);
            this.groupProgressBar.Controls.Add(this.checkProgressBar);
            this.groupProgressBar.Controls.Add(this.panelProgressBar);
            this.groupProgressBar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupProgressBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupProgressBar.Location = new System.Drawing.Point(8, 97);
            this.groupProgressBar.Name = "groupProgressBar";
            this.groupProgressBar.Size = new System.Drawing.Size(596, 124);
            this.groupProgressBar.TabIndex = 300;
            this.groupProgressBar.TabStop = false;
            this.groupProgressBar.Text = "View Settings";
            // 
            // chkOwnNumInPage
            // 
            this.chkOwnNumInPage.Checked = true;
            this.chkOwnNumInPage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOwnNumInPage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOwnNumInPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkOwnNumInPage.Location = new System.Drawing.Point(354, 86);
            this.chkOwnNumInPage.Name = "chkOwnNumInPage";
            this.chkOwnNumInPage.Size = new System.Drawing.Size(134, 16);
            this.chkOwnNumInPage.TabIndex = 206;
            this.chkOwnNumInPage.Text = "&Questions in Page:";
            this.chkOwnNumInPage.CheckedChanged += new System.EventHandler(this.chkOwnNumInPage_CheckedChanged);
            // 
            // upDownMaxQuesInPage
            // 
            this.upDownMaxQuesInPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.upDownMaxQuesInPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.upDownMaxQuesInPage.Location = new System.Drawing.Point(490, 86);
            this.upDownMaxQuesInPage.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownMaxQuesInPage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownMaxQuesInPage.Name = "upDownMaxQuesInPage";
            this.upDownMaxQuesInPage.Size = new System.Drawing.Size(48, 20);
            this.upDownMaxQuesInPage.TabIndex = 205;
            this.upDownMaxQuesInPage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkMinimumSpaces
            // 
            this.checkMinimumSpaces.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkMinimumSpaces.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.checkMinimumSpaces.Location = new System.Drawing.Point(354, 22);
            this.checkMinimumSpaces.Name = "checkMinimumSpaces";
            this.checkMinimumSpaces.Size = new System.Drawing.Size(122, 16);
            this.checkMinimumSpaces.TabIndex = 203;
            this.checkMinimumSpaces.Text = "M&inimum Spaces";
            // 
            // checkHideQuestionsNumber
            // 
            this.checkHideQuestionsNumber.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkHideQuestionsNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.checkHideQuestionsNumber.Location = new System.Drawing.Point(178, 48);
            this.checkHideQuestionsNumber.Name = "checkHideQuestionsNumber";
            this.checkHideQuestionsNumber.Size = new System.Drawing.Size(166, 16);
            this.checkHideQuestionsNumber.TabIndex = 202;
            this.checkHideQuestionsNumber.Text = "Hide Questions &Number";
            // 
            // checkBorderLessSurvey
            // 
            this.checkBorderLessSurvey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBorderLessSurvey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.checkBorderLessSurvey.Location = new System.Drawing.Point(178, 22);
            this.checkBorderLessSurvey.Name = "checkBorderLessSurvey";
            this.checkBorderLessSurvey.Size = new System.Drawing.Size(156, 16);
            this.checkBorderLessSurvey.TabIndex = 201;
            this.checkBorderLessSurvey.Text = "B&orderless Survey";
            // 
            // checkBorderLess
            // 
            this.checkBorderLess.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBorderLess.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.checkBorderLess.Location = new System.Drawing.Point(10, 22);
            this.checkBorderLess.Name = "checkBorderLess";
            this.checkBorderLess.Size = new System.Drawing.Size(156, 16);
            this.checkBorderLess.TabIndex = 50;
            this.checkBorderLess.Text = "Borderless &Questions";
            // 
            // checkShowClear
            // 
            this.checkShowClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkShowClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.checkShowClear.Location = new System.Drawing.Point(10, 48);
            this.checkShowClear.Name = "checkShowClear";
            this.checkShowClear.Size = new System.Drawing.Size(138, 16);
            this.checkShowClear.TabIndex = 70;
            this.checkShowClear.Text = "Show 'Clear' Bu&tton";
            // 
            // checkProgressBar
            // 
            this.checkProgressBar.Checked = true;
            this.checkProgressBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkProgressBar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkProgressBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.checkProgressBar.Location = new System.Drawing.Point(354, 48);
            this.checkProgressBar.Name = "checkProgressBar";
            this.checkProgressBar.Size = new System.Drawing.Size(134, 16);
            this.checkProgressBar.TabIndex = 100;
            this.checkProgressBar.Text = "Show &Progress Bar";
            this.checkProgressBar.CheckedChanged += new System.EventHandler(this.checkProgressBar_CheckedChanged);
            // 
            // panelProgressBar
            // 
            this.panelProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelProgressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelProgressBar.Controls.Add(this.colorPickerProgressBack);
            this.panelProgressBar.Controls.Add(this.colorPickerProgressFore);
            this.panelProgressBar.Controls.Add(this.label2);
            this.panelProgressBar.Controls.Add(this.label3);
            this.panelProgressBar.Location = new System.Drawing.Point(10, 70);
            this.panelProgressBar.Name = "panelProgressBar";
            this.panelProgressBar.Size = new System.Drawing.Size(340, 46);
            this.panelProgressBar.TabIndex = 200;
            // 
            // colorPickerProgressBack
            // 
            this.colorPickerProgressBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.colorPickerProgressBack.Color = System.Drawing.Color.LightGray;
            this.colorPickerProgressBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerProgressBack.Location = new System.Drawing.Point(176, 20);
            this.colorPickerProgressBack.Name = "colorPickerProgressBack";
            this.colorPickerProgressBack.ShowColorName = true;
            this.colorPickerProgressBack.Size = new System.Drawing.Size(152, 18);
            this.colorPickerProgressBack.TabIndex = 201;
            // 
            // colorPickerProgressFore
            // 
            this.colorPickerProgressFore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.colorPickerProgressFore.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerProgressFore.Location = new System.Drawing.Point(6, 20);
            this.colorPickerProgressFore.Name = "colorPickerProgressFore";
            this.colorPickerProgressFore.ShowColorName = true;
            this.colorPickerProgressFore.Size = new System.Drawing.Size(152, 18);
            this.colorPickerProgressFore.TabIndex = 101;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(6, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 100;
            this.label2.Text = "F&ore Color:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(176, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 200;
            this.label3.Text = "Bac&k Color:";
            // 
            // groupNavigator
            // 
            this.groupNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupNavigator.Controls.Add(this.checkHideBack);
            this.groupNavigator.Controls.Add(this.comboPosFormat);
            this.groupNavigator.Controls.Add(this.checkShowHomeEnd);
            this.groupNavigator.Controls.Add(this.checkShowCancel);
            this.groupNavigator.Controls.Add(this.label9);
            this.groupNavigator.Controls.Add(this.checkBorderLessNavBar);
            this.groupNavigator.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupNavigator.Location = new System.Drawing.Point(8, 8);
            this.groupNavigator.Name = "groupNavigator";
            this.groupNavigator.Size = new System.Drawing.Size(596, 78);
            this.groupNavigator.TabIndex = 200;
            this.groupNavigator.TabStop = false;
            this.groupNavigator.Text = "Navigation Bar";
            // 
            // checkHideBack
            // 
            this.checkHideBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkHideBack.Location = new System.Drawing.Point(354, 20);
            this.checkHideBack.Name = "checkHideBack";
            this.checkHideBack.Size = new System.Drawing.Size(184, 16);
            this.checkHideBack.TabIndex = 302;
            this.checkHideBack.Text = "Hide 'Bac&k' button";
            // 
            // comboPosFormat
            // 
            this.comboPosFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPosFormat.Items.AddRange(new object[] {
            "[Empty] (No indication at all)",
            "[Small] Page X",
            "[Full] Page X of Y"});
            this.comboPosFormat.Location = new System.Drawing.Point(234, 44);
            this.comboPosFormat.Name = "comboPosFormat";
            this.comboPosFormat.Size = new System.Drawing.Size(212, 21);
            this.comboPosFormat.TabIndex = 301;
            // 
            // checkShowHomeEnd
            // 
            this.checkShowHomeEnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkShowHomeEnd.Location = new System.Drawing.Point(10, 16);
            this.checkShowHomeEnd.Name = "checkShowHomeEnd";
            this.checkShowHomeEnd.Size = new System.Drawing.Size(162, 24);
            this.checkShowHomeEnd.TabIndex = 100;
            this.checkShowHomeEnd.Text = "&Show 'Home' and 'End'";
            // 
            // checkShowCancel
            // 
            this.checkShowCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkShowCancel.Location = new System.Drawing.Point(10, 42);
            this.checkShowCancel.Name = "checkShowCancel";
            this.checkShowCancel.Size = new System.Drawing.Size(158, 24);
            this.checkShowCancel.TabIndex = 200;
            this.checkShowCancel.Text = "Show '&Cancel Survey'";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label9.Location = new System.Drawing.Point(178, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(52, 13);
            this.label9.TabIndex = 300;
            this.label9.Text = "&Format:";
            // 
            // checkBorderLessNavBar
            // 
            this.checkBorderLessNavBar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBorderLessNavBar.Location = new System.Drawing.Point(178, 20);
            this.checkBorderLessNavBar.Name = "checkBorderLessNavBar";
            this.checkBorderLessNavBar.Size = new System.Drawing.Size(94, 16);
            this.checkBorderLessNavBar.TabIndex = 202;
            this.checkBorderLessNavBar.Text = "&Borderless";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonWebPreview);
            this.panel1.Controls.Add(this.buttonWebOK);
            this.panel1.Controls.Add(this.buttonWebCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 538);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(644, 48);
            this.panel1.TabIndex = 22;
            // 
            // buttonWebPreview
            // 
            this.buttonWebPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonWebPreview.Location = new System.Drawing.Point(16, 13);
            this.buttonWebPreview.Name = "buttonWebPreview";
            this.buttonWebPreview.Size = new System.Drawing.Size(75, 23);
            this.buttonWebPreview.TabIndex = 0;
            this.buttonWebPreview.Tag = "20";
            this.buttonWebPreview.Text = "Preview";
            this.buttonWebPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // buttonWebOK
            // 
            this.buttonWebOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonWebOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonWebOK.Location = new System.Drawing.Point(460, 13);
            this.buttonWebOK.Name = "buttonWebOK";
            this.buttonWebOK.Size = new System.Drawing.Size(75, 23);
            this.buttonWebOK.TabIndex = 1;
            this.buttonWebOK.Tag = "30";
            this.buttonWebOK.Text = "OK";
            this.buttonWebOK.Click += new System.EventHandler(this.buttonWebOK_Click);
            // 
            // buttonWebCancel
            // 
            this.buttonWebCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonWebCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonWebCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonWebCancel.Location = new System.Drawing.Point(548, 13);
            this.buttonWebCancel.Name = "buttonWebCancel";
            this.buttonWebCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonWebCancel.TabIndex = 2;
            this.buttonWebCancel.Tag = "40";
            this.buttonWebCancel.Text = "Cancel";
            this.buttonWebCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tabPagePDA
            // 
            this.tabPagePDA.ImageIndex = 1;
            this.tabPagePDA.Location = new System.Drawing.Point(4, 23);
            this.tabPagePDA.Name = "tabPagePDA";
            this.tabPagePDA.Size = new System.Drawing.Size(644, 586);
            this.tabPagePDA.TabIndex = 1;
            this.tabPagePDA.Text = "PDA";
            // 
            // tabPagePC
            // 
            this.tabPagePC.ImageIndex = 2;
            this.tabPagePC.Location = new System.Drawing.Point(4, 23);
            this.tabPagePC.Name = "tabPagePC";
            this.tabPagePC.Size = new System.Drawing.Size(644, 586);
            this.tabPagePC.TabIndex = 2;
            this.tabPagePC.Text = "PC";
            // 
            // tabPageMobile
            // 
            this.tabPageMobile.ImageIndex = 3;
            this.tabPageMobile.Location = new System.Drawing.Point(4, 23);
            this.tabPageMobile.Name = "tabPageMobile";
            this.tabPageMobile.Size = new System.Drawing.Size(644, 586);
            this.tabPageMobile.TabIndex = 3;
            this.tabPageMobile.Text = "Mobile";
            // 
            // timerAutoPreview
            // 
            this.timerAutoPreview.Interval = 50;
            this.timerAutoPreview.Tick += new System.EventHandler(this.timerAutoPreview_Tick);
            // 
            // EditWebClientProps
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.buttonWebCancel;
            this.ClientSize = new System.Drawing.Size(652, 613);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(568, 528);
            this.Name = "EditWebClientProps";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Client Properties";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ClientProps_Closing);
            this.tabControl1.ResumeLayout(false);
            this.tabPageWeb.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPageWebGeneral.ResumeLayout(false);
            this.tabPageWebGeneral.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panelExtraPages.ResumeLayout(false);
            this.panelExtraPages.PerformLayout();
            this.tabPageWebBrand.ResumeLayout(false);
            this.tabPageWebBrand.PerformLayout();
            this.panelBroswer.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBoxDefaultFont.ResumeLayout(false);
            this.groupProgressBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.upDownMaxQuesInPage)).EndInit();
            this.panelProgressBar.ResumeLayout(false);
            this.panelProgressBar.PerformLayout();
            this.groupNavigator.ResumeLayout(false);
            this.groupNavigator.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers
		private void mTreeViewBrands_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Every selection rewrites and reloads the preview, including a reselection of the
			// same brand.
			ShowBrand();
			// Edit and Remove need a BrandID above 0. A selection with ID 0 or -1 can be viewed
			// but not edited or removed.
			tbBtnEdit.Enabled = (mTreeViewBrands.BrandID > 0);
			tbBtnRemove.Enabled = (mTreeViewBrands.BrandID > 0);
		}

		/// <summary>
		/// A BrandID of -1 means no brand is selected and nothing is shown. The previous preview
		/// file is deleted first, ignoring errors such as when the file does not exist yet. The
		/// four brand panes are then written into kFullPreviewFormat.
		/// </summary>
		protected void ShowBrand()
		{
			if (mTreeViewBrands.BrandID != -1)
			{
                try
                {
                    System.IO.File.Delete(mFullFileName);
                }
                catch
                {
                }

				// The writer creates the file again at mFullFileName after the delete above.
				System.IO.StreamWriter sw = new System.IO.StreamWriter(mFullFileName);
				// The pane texts are passed as Format arguments, so braces inside a pane are
				// copied as they are and are not read as placeholders.
				string wholehtml = string.Format(kFullPreviewFormat, mTreeViewBrands.SelectedBrand.TopPane, mTreeViewBrands.SelectedBrand.LeftPane, mTreeViewBrands.SelectedBrand.RightPane, mTreeViewBrands.SelectedBrand.BottomPane);
				sw.Write(wholehtml);
				// Closing the writer before Navigate flushes the HTML to disk, so the browser does
				// not load a partly written file.
				sw.Close();
				axWebBrowser1.Navigate(mFullFileName);
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it. The Closing handler then sees Cancel
			// and reverts.
			this.DialogResult = DialogResult.Cancel;
		}

		private bool Commit()
		{
			// The && means the instance is not saved when the web props step returns false, for
			// example when the user declines the blank-page warning.
			return (CommitWebProps() && CommitInstance());
		}

		protected void WebPreview()
		{
			// The current dialog values are committed to mPropsWeb before previewing, so the
			// preview shows them. This writes to the store, which is why Cancel has to Revert, and
			// why the caller asks first when the survey is active.
			CommitWebProps();

            // These six hold the page parts that GetPage returns. Each one is joined below to the
            // matching base prefix.
            string kFinish = string.Empty;
            string kError = string.Empty;
            string kAlready = string.Empty;
            string kNonActive = string.Empty;
            string kFilter = string.Empty;
            string kCancel = string.Empty;

            string kFull = this.mPropsWeb.Props.FinishPage.StartsWith("http://") ? string.Empty : this.mPropsWeb.Props.FullUrl;
            string kFullError = this.mPropsWeb.Props.ErrorPage.StartsWith("http://") ? string.Empty : this.mPropsWeb.Props.FullUrl;
            string kFullAlready = this.mPropsWeb.Props.AlreadyConductedPage.StartsWith("http://") ? string.Empty : this.mPropsWeb.Props.FullUrl;
            string kFullNonActive = this.mPropsWeb.Props.NonActivePage.StartsWith("http://") ? string.Empty : this.mPropsWeb.Props.FullUrl;
            string kFullFilter = this.mPropsWeb.Props.FilterPage.StartsWith("http://") ? string.Empty : this.mPropsWeb.Props.FullUrl;
            string kFullCancel = this.mPropsWeb.Props.CancelPage.StartsWith("http://") ? string.Empty : this.mPropsWeb.Props.FullUrl;

            // mIsHebrew is passed with every page kind, so all six pages use the same language
            // choice.
            kFinish = this.mPropsWeb.Props.GetPage(eExtraPages.GenericFinishPage, mIsHebrew);
            kError = this.mPropsWeb.Props.GetPage(eExtraPages.GenericErrorPage, mIsHebrew);
            kAlready = this.mPropsWeb.Props.GetPage(eExtraPages.GenericAlreadyConductedPage, mIsHebrew);
            kNonActive = this.mPropsWeb.Props.GetPage(eExtraPages.GenericNonActivePage, mIsHebrew);
            kFilter = this.mPropsWeb.Props.GetPage(eExtraPages.GenericFilterPage, mIsHebrew);
            kCancel = this.mPropsWeb.Props.GetPage(eExtraPages.GenericCancelPage, mIsHebrew);

            // FullUrl is joined straight to "SelectSurveyForm.aspx" with no separator added, so
            // its trailing slash decides the path. The query carries InstanceID,
            // ClientPropsWeb.UrlUserInfo and the engine's current language code.
            PreviewWebClient dlg = new PreviewWebClient(mSurveyName,
                                                        mEngine.Instance.InstanceName,
                                                        this.mPropsWeb.Props.FullUrl + string.Format("SelectSurveyForm.aspx?iID={0}&userInfo={1}&sLang={2}", this.mPropsWeb.Props.InstanceID.ToString(), ClientPropsWeb.UrlUserInfo,  this.mEngine.GetCurrentLanguageNetCode()  ),
                                                        kFull + kFinish,
                                                        kFullError+ kError,
                                                        kFullNonActive + kNonActive,
                                                        kFullCancel + kCancel,
                                                        kFullFilter + kFilter,
                                                        kFullAlready + kAlready
                                                        );

            // Modal, so WebPreview returns only after the preview window closes.
            dlg.ShowDialog();
		}

		private void Revert()
		{
			// Called only from the Closing handler when DialogResult is Cancel. It undoes the
			// commits made by Preview, and by OK if it got that far.
			mPropsWeb.Revert();
		}

		private bool CommitWebProps()
		{
            bool result = false;
            // panelExtraPages is enabled exactly when "Use Defaults" is unchecked, so this test
            // follows that checkbox.
            if (panelExtraPages.Enabled)
            {
                // Strict validation applies only when the user has chosen their own pages. One
                // blank box is enough to raise the warning.
                if (ValidatePages(false))
                {
                    result = true;
                }
                else
                {
                    // Answering No leaves result false, so nothing below is copied or committed,
                    // and OK keeps the dialog open.
                    result = (System.Windows.Forms.MessageBox.Show("There is at least one blank URL, which can cause an error. \r\n Do you want to continue?", "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes);
                }
            }
            else
            {
                //Default !!
                if (!ValidatePages(true))
                {
                    result = (System.Windows.Forms.MessageBox.Show("There is at least one filled page, which will not be saved when using default pages. \r\n Do you want to continue?", "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes);
                }
                else
                {
                    result = true;
                }
            }
            if (result)
            {
                // With default pages chosen, the stored page values are kept and the text boxes
                // are ignored.
                mPropsWeb.Props.ErrorPage = this.checkDefualtExtraPages.Checked ? mPropsWeb.Props.ErrorPage : textBoxErrorPage.Text.Trim();
                mPropsWeb.Props.AlreadyConductedPage = checkDefualtExtraPages.Checked ? mPropsWeb.Props.AlreadyConductedPage : textBoxAlreadyConductedPage.Text.Trim();
                mPropsWeb.Props.FinishPage = checkDefualtExtraPages.Checked ? mPropsWeb.Props.FinishPage : textBoxFinishPage.Text.Trim();
                mPropsWeb.Props.NonActivePage = checkDefualtExtraPages.Checked ? mPropsWeb.Props.NonActivePage : textBoxNonActive.Text.Trim();
                mPropsWeb.Props.CancelPage = this.checkDefualtExtraPages.Checked ? mPropsWeb.Props.CancelPage : textBoxCancelPage.Text.Trim();
                mPropsWeb.Props.FilterPage = this.checkDefualtExtraPages.Checked ? mPropsWeb.Props.FilterPage : textBoxFilterPage.Text.Trim();
                // When the box is unchecked, the up-down value is ignored and -1 is stored.
                if (chkOwnNumInPage.Checked)
                {
                    // The count is capped at Questions.Count + 1, the same bound used for the
                    // up-down maximum.
                    mPropsWeb.Props.QuestionsInPage = Math.Min((int)upDownMaxQuesInPage.Value, mEngine.Survey.Questions.Count + 1);
                }
                else
                {
                    // InitTabWeb reads -1 back as an unchecked "Questions in Page" box.
                    mPropsWeb.Props.QuestionsInPage = -1;
                }
                #region save fonts
                // This mirrors the four deserializations in InitTabWeb. Each SetFromFont comes
                // before its own ConvertToString.
                FontSerializer fs = new FontSerializer();
                fs.SetFromFont(mDefaultFont);
                mPropsWeb.Props.DefaultFont = fs.ConvertToString();

                fs.SetFromFont(mQuestionFont);
                mPropsWeb.Props.QuestionFont = fs.ConvertToString();

                fs.SetFromFont(mAnswerFont);
                mPropsWeb.Props.AnswerFont = fs.ConvertToString();

                fs.SetFromFont(mTopicFont);
                mPropsWeb.Props.TopicFont = fs.ConvertToString();
                #endregion

                mPropsWeb.Props.ShowHelpLink = checkBoxShowHelpLink.Checked;
                // The help link is cleared whenever it is not shown, so a hidden link is never
                // saved.
                mPropsWeb.Props.HelpLink = checkBoxShowHelpLink.Checked ? textBoxHelpLink.Text : String.Empty;

                //Use Default
                mPropsWeb.Props.UseDefaultPages = this.checkDefualtExtraPages.Checked;

                // Only the flags are saved here. The HTML text itself was written to Props earlier
                // by the Edit buttons, when their editors returned OK.
                mPropsWeb.Props.UseMyFinishHtml = this.chkMyFinishHtml.Checked;
                mPropsWeb.Props.UseMyCancelHtml = this.chkMyCancelHtml.Checked;
                mPropsWeb.Props.UseMyFilterHtml = this.chkMyFilterHtml.Checked;
                mPropsWeb.Props.UseMyNonActiveHtml = this.chkMyNonActiveHtml.Checked;
                mPropsWeb.Props.UseMyErrorHtml = this.chkMyErrorHtml.Checked;
                mPropsWeb.Props.UseMyAlreadyConductedHtml = this.chkMyAlreadyHtml.Checked;

                // Both source checkboxes are disabled in the designer, so these two values
                // round-trip the loaded ones.
                mPropsWeb.Props.AutoConduct = checkAutoConduct.Checked;
                mPropsWeb.Props.OneRun = checkOneRun.Checked;
                mPropsWeb.Props.ShowCancel = checkShowCancel.Checked;
                mPropsWeb.Props.ShowHomeEnd = checkShowHomeEnd.Checked;
                mPropsWeb.Props.ShowProgressBar = checkProgressBar.Checked;
                mPropsWeb.Props.BorderlessQuestions = checkBorderLess.Checked;
                mPropsWeb.Props.BorderlessSurvey = checkBorderLessSurvey.Checked;
                mPropsWeb.Props.BorderlessNavBar = checkBorderLessNavBar.Checked;
                mPropsWeb.Props.AllowModify = checkAllowModify.Checked;
                mPropsWeb.Props.ShowClearButton = checkShowClear.Checked;
                mPropsWeb.Props.NoShowBack = checkHideBack.Checked;
                mPropsWeb.Props.HideQuestionNumber = checkHideQuestionsNumber.Checked;
                mPropsWeb.Props.MinimumSpaces = checkMinimumSpaces.Checked;
                // FullUrl is stored as typed, without trimming.
                mPropsWeb.Props.FullUrl = textBoxURL.Text;
                // The pickers were loaded with opaque colours, so ToArgb normally stores an alpha
                // of 255. Example: red is stored as 0xFFFF0000.
                mPropsWeb.Props.ProgressBackColor = colorPickerProgressBack.Color.ToArgb();
                mPropsWeb.Props.ProgressForeColor = colorPickerProgressFore.Color.ToArgb();
                // This reverses the cast in InitTabWeb. A combo index of 0, 1 or 2 maps to the
                // enum value with that number.
                mPropsWeb.Props.PositionFormat = (ePositionFormat)comboPosFormat.SelectedIndex;
                // The brand saved is whatever the tree currently has selected, including -1.
                mPropsWeb.Props.BrandID = mTreeViewBrands.BrandID;

                // GetBtn with true returns the object that the editor then fills. The same call
                // with one argument is used when loading.
                WebInstanceProp.CustomButton btn = mPropsWeb.Props.GetBtn(eCustomButton.Next, true);
                this.cbeNextButton.GetCustomButton(btn);

                btn = mPropsWeb.Props.GetBtn(eCustomButton.Done, true);
                this.cbeFinishButton.GetCustomButton(btn);

                btn = mPropsWeb.Props.GetBtn(eCustomButton.Back, true);
                this.cbePrevButton.GetCustomButton(btn);


                // A failure here is only reported. result keeps the value decided by the page
                // checks above.
                try
                {
                    mPropsWeb.Commit();
                    // Set only when Commit does not throw. After that, auto-preview in Preview no
                    // longer shows the "not set yet" message.
                    mWebPropsExists = true;
                }
                catch (Exception e)
                {
                    MessageBox.Show(this, e.Message, "SurveyToGo");
                }
            }

            return result;
		}

		/// <summary>
		/// An invalid field shows its own message and blocks the save, but the fields checked after
		/// it are still validated and assigned. Values already written to mEngine.Instance stay
		/// there even when this returns false. An unchecked option stores -1 for MaxQuota and 0 for
		/// the two times.
		/// </summary>
		private bool CommitInstance()
		{
			// Stays false when anything below throws. The catch shows the message and the false is
			// returned.
			bool result = false;

            try
            {
                // Cleared by any invalid field. The later fields are still validated and assigned,
                // so the user sees one message per bad field.
                bool bSucc = true;

                if (checkMaxQuota.Checked)
                {
                    int iVal = 0;
                    if (!ValidateNumeric(textBoxMaxQuota.Text, out iVal))
                    {
                        MessageBox.Show(this, "Max quota is not a valid positive whole number.", "SurveyToGo");
                        // Example: "abc" here while Use Quotas is checked with a valid "5". The
                        // max quota message shows, MinTimeQuotaRecheck is still set to 5,
                        // SaveInstance is skipped, and false is returned.
                        bSucc = false;
                    }
                    else
                    {
                        mEngine.Instance.MaxQuota = iVal;
                    }
                }
                else
                {
                    // -1 is the "no limit" value that InitTabWeb tests for when loading.
                    mEngine.Instance.MaxQuota = -1;
                }

                if (chkUseQuotas.Checked)
                {
                    int iVal = 0;
                    if (!ValidateNumeric(this.txtMinQuotaCheck.Text, out iVal))
                    {
                        MessageBox.Show(this, "Min. time to recheck quota is not a valid positive whole number.", "SurveyToGo");
                        bSucc = false;
                    }
                    else
                    {
                        mEngine.Instance.MinTimeQuotaRecheck = iVal;
                    }
                }
                else
                {
                    // 0 is stored when quotas are off. The next load shows "0" in the disabled
                    // box.
                    mEngine.Instance.MinTimeQuotaRecheck = 0;
                }

                if (chkNoRestart.Checked)
                {
                    int iVal = 0;
                    if (!ValidateNumeric(this.txtMaxRestart.Text, out iVal))
                    {
                        MessageBox.Show(this, "Max. time to restart survey is not a valid positive whole number.", "SurveyToGo");
                        bSucc = false;
                    }
                    else
                    {
                        mEngine.Instance.MaxTimeReturnSubject = iVal;
                    }
                }
                else
                {
                    // As with the quota recheck, 0 is stored when the option is off.
                    mEngine.Instance.MaxTimeReturnSubject = 0;
                }

                // These four flags are written whatever bSucc is, so they change in
                // mEngine.Instance even when the save is skipped.
                mEngine.Instance.CATIMode = checkCATIMode.Checked;
                mEngine.Instance.CantStopContinue = chkNoRestart.Checked;
                mEngine.Instance.UseQuotas = chkUseQuotas.Checked;
                mEngine.Instance.MustFillOneOfQuotas = chkQuotaMustFill.Checked;

                
                // When a field failed, the && stops SaveInstance from being called and result
                // becomes false.
                if (bSucc && !mEngine.SaveInstance())
                {
                    MessageBox.Show(this, "Failed to save instance properties.", "SurveyToGo");
                    result = false;
                }
                else
                {
                    // Reached either when a field failed, which gives false without saving, or
                    // when SaveInstance succeeded, which gives true.
                    result = bSucc;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, "SurveyToGo");
            }
            return result;
		}

        /// <summary>
        /// All six page boxes must be non-blank after trimming, including boxes disabled by their
        /// "My HTML" option. With defaults in use this always returns true.
        /// </summary>
        private bool ValidatePages(bool inUseDefault)
        {
            bool result = false;
            if (inUseDefault)
            {
                result = true;
            }
            else
            {
                // Trimming makes a box holding only spaces count as blank. Example: "  " in the
                // Cancel box makes the whole check false.
                result = (textBoxCancelPage.Text.Trim() != string.Empty &&
                          textBoxAlreadyConductedPage.Text.Trim() != string.Empty &&
                          textBoxErrorPage.Text.Trim() != string.Empty &&
                          textBoxFilterPage.Text.Trim() != string.Empty &&
                          textBoxFinishPage.Text.Trim() != string.Empty &&
                          textBoxNonActive.Text.Trim() != string.Empty);
            }

            return result;
        }

		private void buttonWebOK_Click(object sender, System.EventArgs e)
		{
			// If the user cancels the warning on an active survey, the dialog closes as Cancel,
			// and Closing reverts any earlier preview commits. If Commit returns false,
			// DialogResult is left unset and the dialog stays open.
			if (mEngine.InstanceStore.IsActiveOn(eClientTypes.Web) &&
				MessageBox.Show(this, "This is an active survey. Any changes you have made will take effect immediately.",
				"SurveyToGo", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
			{
				DialogResult = DialogResult.Cancel;
			}
			else if (Commit())
			{
				// An OK result makes the Closing handler skip Revert, so both commits stay in
				// place.
				DialogResult = DialogResult.OK;
			}
		}

        private void buttonPreview_Click(object sender, System.EventArgs e)
		{
			// The designer wires this handler only to buttonWebPreview, so clicks from that button
			// pass this test.
			if (sender.Equals(buttonWebPreview))
			{
				// For an active survey the user must confirm before preview, because WebPreview
				// commits the current values.
				if (!mEngine.InstanceStore.IsActiveOn(eClientTypes.Web) ||
					MessageBox.Show(this, "This is an active survey. To preview, the survey needs to be changed.\nAny changes you have made will take effect immediately.\n(After previewing, you may still revert the changes by canceling the main dialog form.)",
					"SurveyToGo", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
				{
					// Preview handles the auto-preview rules and then calls WebPreview, which
					// commits before it opens the preview.
					Preview(eClientTypes.Web);
				}
			}
		}

		private void toolBarBrands_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are matched by reference. Clicks on the two separators match none of the
			// branches and do nothing.
			if (e.Button.Equals(tbBtnNew))
			{
				// Create and Edit are handled by the tree itself. Selecting the new or changed
				// brand goes back through AfterSelect to refresh the preview.
				mTreeViewBrands.CreateBrand();
			}
			else if (e.Button.Equals(tbBtnEdit))
			{
				mTreeViewBrands.EditBrand();
			}
			else if (e.Button.Equals(tbBtnRemove))
			{
				try 
				{
					// Button2, which is No, is the default button, so pressing Enter does not
					// delete. An exception from the delete is caught below and shown.
					if (MessageBox.Show("Are you sure you want to permanently delete this branding file from the server?\n" +
						"(This operation can not be undo!)", "SurveyToGo", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						mTreeViewBrands.RemoveBrand();
					}
				}
				catch (System.Exception ex)
				{
                    MessageBox.Show(this, ex.Message, "SurveyToGo");
				}
			}
		}

		/// <summary>
		/// A modal form closed from the title bar also ends with DialogResult.Cancel, so that path
		/// reverts too. Revert undoes commits made by Preview before OK. Errors while deleting the
		/// temp preview file are ignored, including when it was never written.
		/// </summary>
		private void ClientProps_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (DialogResult == DialogResult.Cancel)
			{
				Revert();
			}

            try
            {
                // Runs on every close, whatever the result, so the preview file is removed after
                // OK as well.
                System.IO.File.Delete(mFullFileName);
            }
            catch
            {
            }
		}

		/// <summary>
		/// The timer is disabled first so that it ticks only once. Preview opens modal dialogs
		/// whose message loop would otherwise let the timer fire again. Closing with Cancel makes
		/// ClientProps_Closing revert whatever the preview committed.
		/// </summary>
		private void timerAutoPreview_Tick(object sender, System.EventArgs e)
		{
			timerAutoPreview.Enabled = false;
			
			// The form is hidden before Preview, so only the preview windows or the "not set yet"
			// path show on screen.
			this.Hide();

			Preview(eClientTypes.Web);
			// DialogResult is set before Close, so the Closing handler sees Cancel and reverts the
			// commit made by WebPreview.
			DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion

		#region Public Methods
		public void Preview(eClientTypes inClientType)
		{
			// The switch takes eClientTypes, but only the Web case has any effect.
			switch (inClientType)
			{
				case eClientTypes.Web:
					// The preview runs only if web props were saved at some point or this is not
					// an auto-preview. Otherwise the user is told and this dialog opens modally.
					// mAutoPreview is cleared first, so a Preview from inside that dialog goes
					// straight to WebPreview. Client types other than Web do nothing.
					if (mWebPropsExists || !mAutoPreview)
					{
						WebPreview();
					}
					else if (mAutoPreview)
					{
                        MessageBox.Show("WebClient properties was not set yet.", "SurveyToGo");
						mAutoPreview = false;
						// This opens this same form modally so the user can enter the settings. A
						// Preview from inside it now goes straight to WebPreview.
						ShowDialog();
					}
					break;

				default:
					break;
			}
		}

		#endregion

		private void mTreeViewBrands_Ready(object sender, System.EventArgs e)
		{
			// New is enabled only after the tree reports it is ready, since the toolbar starts
			// disabled.
			toolBarBrands.Enabled = true;
			// Edit and Remove stay disabled until AfterSelect finds a BrandID above 0.
			tbBtnNew.Enabled = true;
		}

		private void checkProgressBar_CheckedChanged(object sender, System.EventArgs e)
		{
			// Disabling the panel also disables both colour pickers inside it. Their colours are
			// still saved by CommitWebProps.
			panelProgressBar.Enabled = this.checkProgressBar.Checked;
		}

		private void checkDefualtExtraPages_CheckedChanged(object sender, System.EventArgs e)
		{
			// The panel is enabled only when defaults are off. Boxes that are exactly empty are
			// then seeded with the default page names, while boxes holding only spaces are left as
			// they are.
			bool enabled =this.panelExtraPages.Enabled = !(this.checkDefualtExtraPages.Checked);
			if (enabled)
			{
                // Example: a Finish box holding "" gets the GetDefPage name. A box holding "  " is
                // not equal to empty and keeps its spaces.
                if (this.textBoxFinishPage.Text == string.Empty)
                {
                    this.textBoxFinishPage.Text = WebInstanceProp.GetDefPage(eExtraPages.GenericFinishPage);
                }
                if (this.textBoxErrorPage.Text == string.Empty)
                {
                    this.textBoxErrorPage.Text = WebInstanceProp.GetDefPage(eExtraPages.GenericErrorPage);
                }
                if (this.textBoxAlreadyConductedPage.Text == string.Empty)
                {
                    this.textBoxAlreadyConductedPage.Text = WebInstanceProp.GetDefPage(eExtraPages.GenericAlreadyConductedPage);
                }
                if (this.textBoxNonActive.Text == string.Empty)
                {
                    this.textBoxNonActive.Text = WebInstanceProp.GetDefPage(eExtraPages.GenericNonActivePage);
                }
                if (this.textBoxCancelPage.Text == string.Empty)
                {
                    this.textBoxCancelPage.Text = WebInstanceProp.GetDefPage(eExtraPages.GenericCancelPage);
                }
                if (this.textBoxFilterPage.Text == string.Empty)
                {
                    this.textBoxFilterPage.Text = WebInstanceProp.GetDefPage(eExtraPages.GenericFilterPage);
                }
			}
		}

		protected bool UsingDefaults()
		{
            // This reads the stored flag, not the checkbox, so it shows the saved state when
            // InitTabWeb runs.
            return (this.mPropsWeb.Props.UseDefaultPages);
		}

        private void chkOwnNumInPage_CheckedChanged(object sender, EventArgs e)
        {
            // Turning this off keeps the up-down value, but CommitWebProps then stores -1.
            this.upDownMaxQuesInPage.Enabled = this.chkOwnNumInPage.Checked;
        }

        private void checkBoxShowHelpLink_CheckedChanged(object sender, EventArgs e)
        {
            // Only the enabled state changes. The text stays until CommitWebProps clears it for a
            // hidden link.
            this.textBoxHelpLink.Enabled = this.checkBoxShowHelpLink.Checked; 
        }

        private void buttonDefaultFont_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current font. Only OK replaces it, and the result is
            // serialized on commit.
            this.fontDialog1.Font = mDefaultFont;
 
            if (this.fontDialog1.ShowDialog() == DialogResult.OK)
            {
                mDefaultFont = fontDialog1.Font;
            }
        }

        private void checkMaxQuota_CheckedChanged(object sender, EventArgs e)
        {
            // The text box keeps its text when disabled. CommitInstance ignores it and stores -1.
            textBoxMaxQuota.Enabled = checkMaxQuota.Checked;
        }

        private void chkNoContinue_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to chkNoRestart in InitializeComponent. The restart time is used only while
            // that box is checked.
            this.txtMaxRestart.Enabled = this.chkNoRestart.Checked;
        }

        private void chkUseQuotas_CheckedChanged(object sender, EventArgs e)
        {
            // Use Quotas enables the recheck time and the "Must fill" box together, matching what
            // InitTabWeb sets on load.
            this.txtMinQuotaCheck.Enabled = this.chkQuotaMustFill.Enabled = this.chkUseQuotas.Checked;
        }

        private void btnFinishHtmlEdit_Click(object sender, EventArgs e)
        {
            // The edited HTML goes straight into mPropsWeb.Props when the editor returns OK,
            // without waiting for this dialog's OK.
            ExtraPagesHtmlEditor dlg = new ExtraPagesHtmlEditor(eExtraPages.GenericFinishPage, mPropsWeb.Props.FinishHtmlText);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A Cancel in the editor leaves FinishHtmlText unchanged.
                mPropsWeb.Props.FinishHtmlText = dlg.HtmlText;
            }
        }

        private void chkMyFinishHtml_CheckedChanged(object sender, EventArgs e)
        {
            // While disabled, the page name stays in the box, and CommitWebProps still saves and
            // validates it.
            this.textBoxFinishPage.Enabled = !(this.chkMyFinishHtml.Checked);
        }

        private void chkMyCancelHtml_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the Finish page: the page name is kept and saved while the box is disabled.
            this.textBoxCancelPage.Enabled = !(this.chkMyCancelHtml.Checked);
        }

        private void chkMyFilterHtml_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the Finish page, applied to the filter page box.
            this.textBoxFilterPage.Enabled = !(this.chkMyFilterHtml.Checked);
        }

        private void chkMyNonActiveHtml_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the Finish page, applied to the non-active page box.
            this.textBoxNonActive.Enabled = !(this.chkMyNonActiveHtml.Checked);
        }

        private void chkMyErrorHtml_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the Finish page, applied to the error page box.
            this.textBoxErrorPage.Enabled = !(this.chkMyErrorHtml.Checked);
        }

        private void chkMyAlreadyHtml_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the Finish page, applied to the already-conducted page box.
            this.textBoxAlreadyConductedPage.Enabled = !(this.chkMyAlreadyHtml.Checked);
        }

        private void btnCancelHtmlEdit_Click(object sender, EventArgs e)
        {
            // Works like the Finish editor. OK writes CancelHtmlText straight into Props.
            ExtraPagesHtmlEditor dlg = new ExtraPagesHtmlEditor(eExtraPages.GenericCancelPage, mPropsWeb.Props.CancelHtmlText);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                mPropsWeb.Props.CancelHtmlText = dlg.HtmlText;
            }
        }

        private void btnFilerHtmlEdit_Click(object sender, EventArgs e)
        {
            // Works like the Finish editor, for FilterHtmlText.
            ExtraPagesHtmlEditor dlg = new ExtraPagesHtmlEditor(eExtraPages.GenericFilterPage, mPropsWeb.Props.FilterHtmlText);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                mPropsWeb.Props.FilterHtmlText = dlg.HtmlText;
            }
        }

        private void btnNonActiveHtmlEdit_Click(object sender, EventArgs e)
        {
            // Works like the Finish editor, for NonActiveHtmlText.
            ExtraPagesHtmlEditor dlg = new ExtraPagesHtmlEditor(eExtraPages.GenericNonActivePage, mPropsWeb.Props.NonActiveHtmlText);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                mPropsWeb.Props.NonActiveHtmlText = dlg.HtmlText;
            }
        }

        private void btnErrorHtmlEdit_Click(object sender, EventArgs e)
        {
            // Works like the Finish editor, for ErrorHtmlText.
            ExtraPagesHtmlEditor dlg = new ExtraPagesHtmlEditor(eExtraPages.GenericErrorPage, mPropsWeb.Props.ErrorHtmlText);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                mPropsWeb.Props.ErrorHtmlText = dlg.HtmlText;
            }

        }

        private void btnAlreadyHtmlEdit_Click(object sender, EventArgs e)
        {
            // Works like the Finish editor, for AlreadyConductedHtmlText.
            ExtraPagesHtmlEditor dlg = new ExtraPagesHtmlEditor(eExtraPages.GenericAlreadyConductedPage, mPropsWeb.Props.AlreadyConductedHtmlText);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                mPropsWeb.Props.AlreadyConductedHtmlText = dlg.HtmlText;
            }
        }

        private void btnQuestionFont_Click(object sender, EventArgs e)
        {
            // Uses the same pattern as the default font. The choice stays in the field until
            // CommitWebProps serializes it.
            this.fontDialog1.Font = mQuestionFont;

            if (this.fontDialog1.ShowDialog() == DialogResult.OK)
            {
                mQuestionFont = fontDialog1.Font;
            }
        }

        private void btnAnswerFont_Click(object sender, EventArgs e)
        {
            // One FontDialog is shared by all four font buttons. Its Font is reset here to the
            // answer font before it opens.
            this.fontDialog1.Font = mAnswerFont;

            if (this.fontDialog1.ShowDialog() == DialogResult.OK)
            {
                mAnswerFont = fontDialog1.Font;
            }
        }

        private void btnTopicFont_Click(object sender, EventArgs e)
        {
            // The last of the four buttons that share fontDialog1. Only OK replaces mTopicFont.
            this.fontDialog1.Font = mTopicFont;

            if (this.fontDialog1.ShowDialog() == DialogResult.OK)
            {
                mTopicFont = fontDialog1.Font;
            }
        }

	}
}
