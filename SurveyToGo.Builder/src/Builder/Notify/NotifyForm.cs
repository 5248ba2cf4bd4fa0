/*
 * A Windows Forms dialog edits email notification templates and can send them to survey subjects.
 * It has two modes, fixed at construction: a survey-instance mode backed by a SurveyEngine, and a
 * template-only mode with no engine. Init builds a NotifyByEMail object, and FillNotifyInfosCombo
 * and FillControls copy its current NotifyInfo into the controls. CommitEmailInfo copies the
 * controls back into that NotifyInfo in memory, and CommitInfoToServer validates and then calls
 * Commit. Switching templates through the combo goes through mLoading and
 * mComboIndexChangedFromFillNotifyInfosCombo, so refilling the list does not save or prompt.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using SurveyToGo.SurveyModel;
using SurveyToGo.ControlLib;
using SurveyToGo.Logic;
using System.IO;

namespace SurveyToGo.Builder.Notify
{
	/// <summary>
	/// The mode fields mEditTemplates and mEngine are set by the constructors before Init runs.
	/// Every later method branches on them rather than on the selected tab.
	/// </summary>
	public class NotifyForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the template list and the current NotifyInfo. Every fill, commit, preview, delete
		/// and send acts on NotifyInfo, so assigning a different info changes what the next
		/// FillControls shows.
		/// </summary>
		protected NotifyByEMail mNotifyByEmail;
		/// <summary>
		/// Non-null only in survey-instance mode. Notify, preview URLs and the subject-list forms
		/// read it.
		/// </summary>
		protected SurveyEngine mEngine;
		protected string mFullFileName;
		/// <summary>
		/// True only while FillNotifyInfosCombo runs.
		/// </summary>
		protected bool mLoading;
		protected bool mComboIndexChangedFromFillNotifyInfosCombo;
		/// <summary>
		/// String.Format substitutes the brand's top pane for {0}. Any literal braces added to this
		/// constant must be doubled.
		/// </summary>
		protected const string kBrandFormat = "<HTML>" +
			"<body marginheight=\"0\" marginwidth=\"0\" topmargin=\"0\" leftmargin=\"0\">" +
			"<TABLE width=\"100%\" " +
			"style=\"FONT-SIZE: 10pt\" " +
			"cellSpacing=\"0\" cellPadding=\"0\" border=\"0\" class=\"nospace\">" +
				"<TR><TD colSpan=\"3\">{0}</TD></TR>" +
			"</TABLE>" +
			"</BODY>" +
			"</HTML>";
		/// <summary>
		/// Used by buttonPreview_Click with the selected brand's top pane, or an empty string.
		/// Unlike kBrandFormat, its body tag carries no margin attributes.
		/// </summary>
		protected const string kFullPreviewFormat = "<HTML><BODY>" +
			"<TABLE width=\"100%\" style=\"FONT-SIZE: 10pt\" cellSpacing=\"0\" cellPadding=\"0\" border=\"0\" class=\"nospace\">" +
				"<TR><TD colSpan=\"3\">{0}</TD></TR>" +
			"</TABLE>" +
			"</BODY></HTML>";

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tabPageWebGeneral;
		private System.Windows.Forms.TabPage tabPageWebBrand;
		private System.Windows.Forms.Panel panelBroswer;
		private System.Windows.Forms.Splitter splitter1;
		private TreeViewBrands mTreeViewBrands;
		private System.Windows.Forms.ToolBar toolBarBrands;
		private System.Windows.Forms.TabPage tabPagePDA;
		private System.Windows.Forms.ToolBarButton tbBtnNew;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbBtnEdit;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbBtnRemove;
		private System.Windows.Forms.TabPage tabPageEmail;
		private System.Windows.Forms.TabPage tabPageSMS;
		private MailFieldsControl mailFieldsControl1;
		private System.Windows.Forms.TextBox textBoxReportTo;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBoxFrom;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxBCC;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxSubject;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBoxLinkText;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonAdvanced;
		private System.Windows.Forms.Button buttonAddLinkField;
		private System.Windows.Forms.Button buttonAdvancedFields;
		private System.Windows.Forms.CheckBox chkNotNotified;
		private System.Windows.Forms.CheckBox chkPartial;
		private System.Windows.Forms.CheckBox chkNotStarted;
		private System.Windows.Forms.CheckBox checkBoxRTL;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.CheckBox checkIsHTML;
		private System.Windows.Forms.Button buttonNotify;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonPreview;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Panel topPanel;
		private System.Windows.Forms.LinkLabel buttonShowNotified;
		private System.Windows.Forms.WebBrowser axWebBrowser1;
		private SurveyToGo.ControlLib.HtmlEditorControl htmlEditorControl;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.CheckBox checkHideSTG;
		private System.Windows.Forms.Button btnSaveAs;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.ComboBox comboBoxNotifies;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cmbBaseTemplate;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cmbType;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkNoHidden;
		private System.Windows.Forms.CheckBox chkNoUrl;
		/// <summary>
		/// Set only by the template-only constructor. It chooses which NotifyByEMail constructor is
		/// used, whether cmbBaseTemplate is bound and read, and whether the preview gets a survey
		/// URL.
		/// </summary>
		private bool mEditTemplates;


		/// <summary>
		/// InitializeComponent must run before Init, because Init binds and fills the designer's
		/// controls. The title shows the survey and instance names passed in.
		/// </summary>
		public NotifyForm(SurveyEngine inEngine, string inSurveyName, string inInstanceName, bool inByEmail)
		{
			InitializeComponent();

			this.Text = string.Format("Notfiy By Mail - Survey: {0}, Instance: {1}", inSurveyName, inInstanceName);

			mEngine = inEngine;

			Init();
			
			// Index 0 is the Email tab and index 1 is the PDA tab.
			tabControl1.SelectedIndex = (inByEmail ? 0 : 1);
		}


		/// <summary>
		/// mEditTemplates is set before Init because InitEmailGenrelTab reads it to decide how to
		/// build NotifyByEMail.
		/// </summary>
		public NotifyForm(bool inByEmail)
		{
			InitializeComponent();

			this.Text = "Edit Notification templates";
			mEditTemplates = true;

			cmbBaseTemplate.Enabled = false;
			buttonShowNotified.Visible = false;
			buttonNotify.Visible = false;
			// The height is also set to 0 so the docked tab control reclaims the space of the
			// subject filter panel.
			topPanel.Visible = false;
			topPanel.Height = 0;

			// In this mode there is no engine. Code that reads mEngine must check mEditTemplates,
			// as buttonPreview_Click does.
			mEngine = null;

			Init();

			tabControl1.SelectedIndex = (inByEmail ? 0 : 1);
		}

		
		/// <summary>
		/// The designer container owns imageList1, so disposing it here releases the image list
		/// along with the form's other components.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}



		#region Windows Form Designer generated code

		/// <summary>
		/// The constructors rely on the order of the tabControl1 pages (Email first, PDA second).
		/// tabControl1 is added to the form before topPanel, so topPanel docks at the top and the
		/// tab control fills the remaining space. mailFieldsControl1 starts hidden and overlaps the
		/// editor's right part until buttonAdvancedFields_Click resizes the editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotifyForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageEmail = new System.Windows.Forms.TabPage();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabPageWebGeneral = new System.Windows.Forms.TabPage();
			this.chkNoHidden = new System.Windows.Forms.CheckBox();
			this.chkNoUrl = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cmbType = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cmbBaseTemplate = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxNotifies = new System.Windows.Forms.ComboBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnSaveAs = new System.Windows.Forms.Button();
			this.checkHideSTG = new System.Windows.Forms.CheckBox();
			this.checkBoxRTL = new System.Windows.Forms.CheckBox();
			this.checkIsHTML = new System.Windows.Forms.CheckBox();
			this.textBoxReportTo = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxFrom = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxBCC = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxSubject = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxLinkText = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonAdvanced = new System.Windows.Forms.Button();
			this.buttonAddLinkField = new System.Windows.Forms.Button();
			this.buttonAdvancedFields = new System.Windows.Forms.Button();
			this.htmlEditorControl = new SurveyToGo.ControlLib.HtmlEditorControl();
			this.mailFieldsControl1 = new MailFieldsControl();
			this.tabPageWebBrand = new System.Windows.Forms.TabPage();
			this.panelBroswer = new System.Windows.Forms.Panel();
			this.axWebBrowser1 = new System.Windows.Forms.WebBrowser();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.mTreeViewBrands = new TreeViewBrands();
			this.toolBarBrands = new System.Windows.Forms.ToolBar();
			this.tbBtnNew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbBtnEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbBtnRemove = new System.Windows.Forms.ToolBarButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonShowNotified = new System.Windows.Forms.LinkLabel();
			this.buttonPreview = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonNotify = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.tabPagePDA = new System.Windows.Forms.TabPage();
			this.tabPageSMS = new System.Windows.Forms.TabPage();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.label5 = new System.Windows.Forms.Label();
			this.chkNotNotified = new System.Windows.Forms.CheckBox();
			this.chkPartial = new System.Windows.Forms.CheckBox();
			this.chkNotStarted = new System.Windows.Forms.CheckBox();
			this.topPanel = new System.Windows.Forms.Panel();
			this.tabControl1.SuspendLayout();
			this.tabPageEmail.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tabPageWebGeneral.SuspendLayout();
			this.tabPageWebBrand.SuspendLayout();
			this.panelBroswer.SuspendLayout();
			this.panel1.SuspendLayout();
			this.topPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject( "imageList1.ImageStream" )));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName( 0, "" );
			this.imageList1.Images.SetKeyName( 1, "" );
			this.imageList1.Images.SetKeyName( 2, "" );
			this.imageList1.Images.SetKeyName( 3, "" );
			this.imageList1.Images.SetKeyName( 4, "" );
			this.imageList1.Images.SetKeyName( 5, "" );
			this.imageList1.Images.SetKeyName( 6, "" );
			this.imageList1.Images.SetKeyName( 7, "" );
			this.imageList1.Images.SetKeyName( 8, "" );
			this.imageList1.Images.SetKeyName( 9, "" );
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add( this.tabPageEmail );
			this.tabControl1.Controls.Add( this.tabPagePDA );
			this.tabControl1.Controls.Add( this.tabPageSMS );
			this.tabControl1.Controls.Add( this.tabPage1 );
			this.tabControl1.Controls.Add( this.tabPage2 );
			this.tabControl1.Controls.Add( this.tabPage3 );
			this.tabControl1.Controls.Add( this.tabPage4 );
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.ImageList = this.imageList1;
			this.tabControl1.Location = new System.Drawing.Point(0, 48);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(688, 561);
			this.tabControl1.TabIndex = 40;
			// 
			// tabPageEmail
			// 
			this.tabPageEmail.Controls.Add( this.tabControl2 );
			this.tabPageEmail.Controls.Add( this.panel1 );
			this.tabPageEmail.ImageIndex = 0;
			this.tabPageEmail.Location = new System.Drawing.Point(4, 23);
			this.tabPageEmail.Name = "tabPageEmail";
			this.tabPageEmail.Size = new System.Drawing.Size(680, 534);
			this.tabPageEmail.TabIndex = 0;
			this.tabPageEmail.Text = "Email";
			// 
			// tabControl2
			// 
			this.tabControl2.Alignment = System.Windows.Forms.TabAlignment.Right;
			this.tabControl2.Controls.Add( this.tabPageWebGeneral );
			this.tabControl2.Controls.Add( this.tabPageWebBrand );
			this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl2.Location = new System.Drawing.Point(0, 0);
			this.tabControl2.Multiline = true;
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(680, 494);
			this.tabControl2.TabIndex = 10;
			// 
			// tabPageWebGeneral
			// 
			this.tabPageWebGeneral.Controls.Add( this.chkNoHidden );
			this.tabPageWebGeneral.Controls.Add( this.chkNoUrl );
			this.tabPageWebGeneral.Controls.Add( this.label9 );
			this.tabPageWebGeneral.Controls.Add( this.cmbType );
			this.tabPageWebGeneral.Controls.Add( this.label7 );
			this.tabPageWebGeneral.Controls.Add( this.cmbBaseTemplate );
			this.tabPageWebGeneral.Controls.Add( this.label6 );
			this.tabPageWebGeneral.Controls.Add( this.comboBoxNotifies );
			this.tabPageWebGeneral.Controls.Add( this.btnSave );
			this.tabPageWebGeneral.Controls.Add( this.btnDelete );
			this.tabPageWebGeneral.Controls.Add( this.btnNew );
			this.tabPageWebGeneral.Controls.Add( this.btnSaveAs );
			this.tabPageWebGeneral.Controls.Add( this.checkHideSTG );
			this.tabPageWebGeneral.Controls.Add( this.checkBoxRTL );
			this.tabPageWebGeneral.Controls.Add( this.checkIsHTML );
			this.tabPageWebGeneral.Controls.Add( this.textBoxReportTo );
			this.tabPageWebGeneral.Controls.Add( this.label11 );
			this.tabPageWebGeneral.Controls.Add( this.textBoxFrom );
			this.tabPageWebGeneral.Controls.Add( this.label1 );
			this.tabPageWebGeneral.Controls.Add( this.textBoxBCC );
			this.tabPageWebGeneral.Controls.Add( this.label2 );
			this.tabPageWebGeneral.Controls.Add( this.textBoxSubject );
			this.tabPageWebGeneral.Controls.Add( this.label3 );
			this.tabPageWebGeneral.Controls.Add( this.label8 );
			this.tabPageWebGeneral.Controls.Add( this.textBoxLinkText );
			this.tabPageWebGeneral.Controls.Add( this.label4 );
			this.tabPageWebGeneral.Controls.Add( this.buttonAdvanced );
			this.tabPageWebGeneral.Controls.Add( this.buttonAddLinkField );
			this.tabPageWebGeneral.Controls.Add( this.buttonAdvancedFields );
			this.tabPageWebGeneral.Controls.Add( this.htmlEditorControl );
			this.tabPageWebGeneral.Controls.Add( this.mailFieldsControl1 );
			this.tabPageWebGeneral.Location = new System.Drawing.Point(4, 4);
			this.tabPageWebGeneral.Name = "tabPageWebGeneral";
			this.tabPageWebGeneral.Size = new System.Drawing.Size(653, 486);
			this.tabPageWebGeneral.TabIndex = 0;
			this.tabPageWebGeneral.Text = "General";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(251, 51);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 33);
			this.label9.TabIndex = 165;
			this.label9.Text = "Notification Type:";
			// 
			// cmbType
			// 
			this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbType.FormattingEnabled = true;
			this.cmbType.Location = new System.Drawing.Point(314, 51);
			this.cmbType.Name = "cmbType";
			this.cmbType.Size = new System.Drawing.Size(121, 21);
			this.cmbType.TabIndex = 164;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 51);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 33);
			this.label7.TabIndex = 163;
			this.label7.Text = "Base Template:";
			// 
			// cmbBaseTemplate
			// 
			this.cmbBaseTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBaseTemplate.FormattingEnabled = true;
			this.cmbBaseTemplate.Location = new System.Drawing.Point(71, 51);
			this.cmbBaseTemplate.Name = "cmbBaseTemplate";
			this.cmbBaseTemplate.Size = new System.Drawing.Size(121, 21);
			this.cmbBaseTemplate.TabIndex = 162;
			// 
			// label6
			// 
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(8, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 32);
			this.label6.TabIndex = 160;
			this.label6.Text = "Notification Template:";
			// 
			// comboBoxNotifies
			// 
			this.comboBoxNotifies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxNotifies.Location = new System.Drawing.Point(72, 16);
			this.comboBoxNotifies.Name = "comboBoxNotifies";
			this.comboBoxNotifies.Size = new System.Drawing.Size(192, 21);
			this.comboBoxNotifies.TabIndex = 159;
			this.comboBoxNotifies.SelectedIndexChanged += new System.EventHandler(this.comboBoxNotifies_SelectedIndexChanged);
			// 
			// btnSave
			// 
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSave.Location = new System.Drawing.Point(565, 16);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 158;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDelete.Location = new System.Drawing.Point(293, 16);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 23);
			this.btnDelete.TabIndex = 157;
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnNew
			// 
			this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnNew.Location = new System.Drawing.Point(381, 16);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(80, 23);
			this.btnNew.TabIndex = 156;
			this.btnNew.Text = "New";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnSaveAs
			// 
			this.btnSaveAs.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSaveAs.Location = new System.Drawing.Point(469, 16);
			this.btnSaveAs.Name = "btnSaveAs";
			this.btnSaveAs.Size = new System.Drawing.Size(80, 23);
			this.btnSaveAs.TabIndex = 155;
			this.btnSaveAs.Text = "Save as";
			this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
			// 
			// checkHideSTG
			// 
			this.checkHideSTG.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.checkHideSTG.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkHideSTG.Location = new System.Drawing.Point(368, 431);
			this.checkHideSTG.Name = "checkHideSTG";
			this.checkHideSTG.Size = new System.Drawing.Size(128, 24);
			this.checkHideSTG.TabIndex = 153;
			this.checkHideSTG.Text = "Hide STG Image";
			this.checkHideSTG.CheckedChanged += new System.EventHandler(this.HideSTG);
			// 
			// checkBoxRTL
			// 
			this.checkBoxRTL.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.checkBoxRTL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxRTL.Location = new System.Drawing.Point(176, 431);
			this.checkBoxRTL.Name = "checkBoxRTL";
			this.checkBoxRTL.Size = new System.Drawing.Size(84, 24);
			this.checkBoxRTL.TabIndex = 127;
			this.checkBoxRTL.Text = "&RightToLeft";
			this.checkBoxRTL.CheckedChanged += new System.EventHandler(this.checkBoxRTL_CheckedChanged);
			// 
			// checkIsHTML
			// 
			this.checkIsHTML.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.checkIsHTML.Checked = true;
			this.checkIsHTML.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkIsHTML.Enabled = false;
			this.checkIsHTML.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkIsHTML.Location = new System.Drawing.Point(272, 431);
			this.checkIsHTML.Name = "checkIsHTML";
			this.checkIsHTML.Size = new System.Drawing.Size(88, 24);
			this.checkIsHTML.TabIndex = 152;
			this.checkIsHTML.Text = "Raw &HTML";
			this.checkIsHTML.Visible = false;
			// 
			// textBoxReportTo
			// 
			this.textBoxReportTo.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.textBoxReportTo.Location = new System.Drawing.Point(64, 91);
			this.textBoxReportTo.Name = "textBoxReportTo";
			this.textBoxReportTo.Size = new System.Drawing.Size(128, 20);
			this.textBoxReportTo.TabIndex = 113;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label11.Location = new System.Drawing.Point(8, 91);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(54, 13);
			this.label11.TabIndex = 111;
			this.label11.Text = "&Report to:";
			// 
			// textBoxFrom
			// 
			this.textBoxFrom.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.textBoxFrom.Location = new System.Drawing.Point(64, 122);
			this.textBoxFrom.Name = "textBoxFrom";
			this.textBoxFrom.Size = new System.Drawing.Size(472, 20);
			this.textBoxFrom.TabIndex = 120;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 122);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(33, 13);
			this.label1.TabIndex = 119;
			this.label1.Text = "&From:";
			// 
			// textBoxBCC
			// 
			this.textBoxBCC.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.textBoxBCC.Location = new System.Drawing.Point(254, 91);
			this.textBoxBCC.Name = "textBoxBCC";
			this.textBoxBCC.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxBCC.Size = new System.Drawing.Size(128, 20);
			this.textBoxBCC.TabIndex = 118;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(8, 154);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(46, 13);
			this.label2.TabIndex = 122;
			this.label2.Text = "&Subject:";
			// 
			// textBoxSubject
			// 
			this.textBoxSubject.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.textBoxSubject.Location = new System.Drawing.Point(64, 154);
			this.textBoxSubject.Name = "textBoxSubject";
			this.textBoxSubject.Size = new System.Drawing.Size(576, 20);
			this.textBoxSubject.TabIndex = 123;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(8, 180);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 13);
			this.label3.TabIndex = 124;
			this.label3.Text = "&Message:";
			// 
			// label8
			// 
			this.label8.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.label8.AutoSize = true;
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label8.Location = new System.Drawing.Point(8, 459);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(54, 13);
			this.label8.TabIndex = 129;
			this.label8.Text = "&Link Text:";
			// 
			// textBoxLinkText
			// 
			this.textBoxLinkText.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.textBoxLinkText.Location = new System.Drawing.Point(64, 459);
			this.textBoxLinkText.Name = "textBoxLinkText";
			this.textBoxLinkText.Size = new System.Drawing.Size(576, 20);
			this.textBoxLinkText.TabIndex = 130;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(208, 91);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(31, 13);
			this.label4.TabIndex = 117;
			this.label4.Text = "&BCC:";
			// 
			// buttonAdvanced
			// 
			this.buttonAdvanced.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAdvanced.Location = new System.Drawing.Point(552, 122);
			this.buttonAdvanced.Name = "buttonAdvanced";
			this.buttonAdvanced.Size = new System.Drawing.Size(88, 22);
			this.buttonAdvanced.TabIndex = 121;
			this.buttonAdvanced.Text = "&Advanced...";
			this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
			// 
			// buttonAddLinkField
			// 
			this.buttonAddLinkField.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.buttonAddLinkField.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAddLinkField.Location = new System.Drawing.Point(64, 431);
			this.buttonAddLinkField.Name = "buttonAddLinkField";
			this.buttonAddLinkField.Size = new System.Drawing.Size(100, 23);
			this.buttonAddLinkField.TabIndex = 126;
			this.buttonAddLinkField.Text = "A&dd \'Link\' Field";
			this.buttonAddLinkField.Click += new System.EventHandler(this.buttonAddLinkField_Click);
			// 
			// buttonAdvancedFields
			// 
			this.buttonAdvancedFields.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonAdvancedFields.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAdvancedFields.Location = new System.Drawing.Point(540, 431);
			this.buttonAdvancedFields.Name = "buttonAdvancedFields";
			this.buttonAdvancedFields.Size = new System.Drawing.Size(100, 23);
			this.buttonAdvancedFields.TabIndex = 128;
			this.buttonAdvancedFields.Text = "Show Fields >>";
			this.buttonAdvancedFields.Click += new System.EventHandler(this.buttonAdvancedFields_Click);
			// 
			// htmlEditorControl
			// 
			this.htmlEditorControl.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.htmlEditorControl.DesignTabSelected = false;
			this.htmlEditorControl.Location = new System.Drawing.Point(64, 180);
			this.htmlEditorControl.MainText = "{\\rtf1\\fbidis\\ansi\\ansicpg1255\\deff0\\deflang1037{\\fonttbl{\\f0\\fnil\\fcharse" +
				"t0 Tahoma;}}\r\n\\viewkind4\\uc1\\pard\\ltrpar\\b\\f0\\fs17\\par\r\n}\r\n";
			this.htmlEditorControl.Name = "htmlEditorControl";
			this.htmlEditorControl.PositionTop = true;
			this.htmlEditorControl.Size = new System.Drawing.Size(576, 224);
			this.htmlEditorControl.TabIndex = 125;
			this.htmlEditorControl.ToolBarVisible = false;
			// 
			// mailFieldsControl1
			// 
			this.mailFieldsControl1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.mailFieldsControl1.Fields = new string[0];
			this.mailFieldsControl1.Location = new System.Drawing.Point(528, 180);
			this.mailFieldsControl1.Name = "mailFieldsControl1";
			this.mailFieldsControl1.Size = new System.Drawing.Size(112, 224);
			this.mailFieldsControl1.TabIndex = 126;
			this.mailFieldsControl1.Visible = false;
			this.mailFieldsControl1.FieldRemoved += new MailFieldsControl.MailFieldsEventHandler(this.mailFieldsControl1_FieldRemoved);
			this.mailFieldsControl1.FieldAdded += new MailFieldsControl.MailFieldsEventHandler(this.mailFieldsControl1_FieldAdded);
			// 
			// tabPageWebBrand
			// 
			this.tabPageWebBrand.Controls.Add( this.panelBroswer );
			this.tabPageWebBrand.Controls.Add( this.splitter1 );
			this.tabPageWebBrand.Controls.Add( this.mTreeViewBrands );
			this.tabPageWebBrand.Controls.Add( this.toolBarBrands );
			this.tabPageWebBrand.Location = new System.Drawing.Point(4, 4);
			this.tabPageWebBrand.Name = "tabPageWebBrand";
			this.tabPageWebBrand.Size = new System.Drawing.Size(653, 486);
			this.tabPageWebBrand.TabIndex = 1;
			this.tabPageWebBrand.Text = "Branding";
			this.tabPageWebBrand.Visible = false;
			// 
			// panelBroswer
			// 
			this.panelBroswer.Controls.Add( this.axWebBrowser1 );
			this.panelBroswer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBroswer.Location = new System.Drawing.Point(124, 28);
			this.panelBroswer.Name = "panelBroswer";
			this.panelBroswer.Size = new System.Drawing.Size(529, 458);
			this.panelBroswer.TabIndex = 3;
			// 
			// axWebBrowser1
			// 
			this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axWebBrowser1.Location = new System.Drawing.Point(0, 0);
			this.axWebBrowser1.Size = new System.Drawing.Size(529, 458);
			this.axWebBrowser1.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(121, 28);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 458);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// mTreeViewBrands
			// 
			this.mTreeViewBrands.BrandID = -1;
			this.mTreeViewBrands.Dock = System.Windows.Forms.DockStyle.Left;
			this.mTreeViewBrands.HideSelection = false;
			this.mTreeViewBrands.Indent = 15;
			this.mTreeViewBrands.ItemHeight = 20;
			this.mTreeViewBrands.Location = new System.Drawing.Point(0, 28);
			this.mTreeViewBrands.Name = "mTreeViewBrands";
			this.mTreeViewBrands.Size = new System.Drawing.Size(121, 458);
			this.mTreeViewBrands.TabIndex = 0;
			this.mTreeViewBrands.Ready += new System.EventHandler(this.mTreeViewBrands_Ready);
			this.mTreeViewBrands.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mTreeViewBrands_AfterSelect);
			// 
			// toolBarBrands
			// 
			this.toolBarBrands.Buttons.AddRange( new System.Windows.Forms.ToolBarButton[] {
																															  this.tbBtnNew,
																															  this.toolBarButton1,
																															  this.tbBtnEdit,
																															  this.toolBarButton2,
																															  this.tbBtnRemove} );
			this.toolBarBrands.ButtonSize = new System.Drawing.Size(80, 20);
			this.toolBarBrands.DropDownArrows = true;
			this.toolBarBrands.Enabled = false;
			this.toolBarBrands.ImageList = this.imageList1;
			this.toolBarBrands.Location = new System.Drawing.Point(0, 0);
			this.toolBarBrands.Name = "toolBarBrands";
			this.toolBarBrands.ShowToolTips = true;
			this.toolBarBrands.Size = new System.Drawing.Size(653, 28);
			this.toolBarBrands.TabIndex = 1;
			this.toolBarBrands.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBarBrands.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarBrands_ButtonClick);
			// 
			// tbBtnNew
			// 
			this.tbBtnNew.Enabled = false;
			this.tbBtnNew.ImageIndex = 3;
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
			this.tbBtnEdit.ImageIndex = 4;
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
			this.tbBtnRemove.ImageIndex = 5;
			this.tbBtnRemove.Name = "tbBtnRemove";
			this.tbBtnRemove.Text = "Remove";
			this.tbBtnRemove.ToolTipText = "Deletes the specific brand from the server!";
			// 
			// panel1
			// 
			this.panel1.Controls.Add( this.buttonShowNotified );
			this.panel1.Controls.Add( this.buttonPreview );
			this.panel1.Controls.Add( this.buttonCancel );
			this.panel1.Controls.Add( this.buttonNotify );
			this.panel1.Controls.Add( this.buttonApply );
			this.panel1.Controls.Add( this.buttonOK );
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 494);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(680, 40);
			this.panel1.TabIndex = 11;
			// 
			// buttonShowNotified
			// 
			this.buttonShowNotified.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonShowNotified.AutoSize = true;
			this.buttonShowNotified.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonShowNotified.Location = new System.Drawing.Point(8, 12);
			this.buttonShowNotified.Name = "buttonShowNotified";
			this.buttonShowNotified.Size = new System.Drawing.Size(131, 13);
			this.buttonShowNotified.TabIndex = 156;
			this.buttonShowNotified.TabStop = true;
			this.buttonShowNotified.Text = "Show Notified Subject List";
			this.buttonShowNotified.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.buttonShowNotified_LinkClicked);
			// 
			// buttonPreview
			// 
			this.buttonPreview.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPreview.Location = new System.Drawing.Point(144, 8);
			this.buttonPreview.Name = "buttonPreview";
			this.buttonPreview.Size = new System.Drawing.Size(88, 23);
			this.buttonPreview.TabIndex = 100;
			this.buttonPreview.Text = "&Preview";
			this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(524, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 23);
			this.buttonCancel.TabIndex = 130;
			this.buttonCancel.Text = "&Cancel";
			// 
			// buttonNotify
			// 
			this.buttonNotify.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonNotify.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonNotify.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 177 ) ));
			this.buttonNotify.Location = new System.Drawing.Point(240, 8);
			this.buttonNotify.Name = "buttonNotify";
			this.buttonNotify.Size = new System.Drawing.Size(136, 23);
			this.buttonNotify.TabIndex = 110;
			this.buttonNotify.Text = "&Notify";
			this.buttonNotify.Click += new System.EventHandler(this.buttonNotify_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonApply.Location = new System.Drawing.Point(596, 8);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(64, 23);
			this.buttonApply.TabIndex = 140;
			this.buttonApply.Text = "&Apply";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(452, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(64, 23);
			this.buttonOK.TabIndex = 120;
			this.buttonOK.Text = "&OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// tabPagePDA
			// 
			this.tabPagePDA.ImageIndex = 2;
			this.tabPagePDA.Location = new System.Drawing.Point(4, 23);
			this.tabPagePDA.Name = "tabPagePDA";
			this.tabPagePDA.Size = new System.Drawing.Size(680, 534);
			this.tabPagePDA.TabIndex = 1;
			this.tabPagePDA.Text = "PDA";
			this.tabPagePDA.Visible = false;
			// 
			// tabPageSMS
			// 
			this.tabPageSMS.ImageIndex = 1;
			this.tabPageSMS.Location = new System.Drawing.Point(4, 23);
			this.tabPageSMS.Name = "tabPageSMS";
			this.tabPageSMS.Size = new System.Drawing.Size(680, 534);
			this.tabPageSMS.TabIndex = 3;
			this.tabPageSMS.Text = "SMS";
			this.tabPageSMS.Visible = false;
			// 
			// tabPage1
			// 
			this.tabPage1.ImageIndex = 6;
			this.tabPage1.Location = new System.Drawing.Point(4, 23);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(680, 534);
			this.tabPage1.TabIndex = 4;
			this.tabPage1.Text = "MSN Messenger";
			// 
			// tabPage2
			// 
			this.tabPage2.ImageIndex = 7;
			this.tabPage2.Location = new System.Drawing.Point(4, 23);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(680, 534);
			this.tabPage2.TabIndex = 5;
			this.tabPage2.Text = "ICQ";
			// 
			// tabPage3
			// 
			this.tabPage3.ImageIndex = 9;
			this.tabPage3.Location = new System.Drawing.Point(4, 23);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(680, 534);
			this.tabPage3.TabIndex = 6;
			this.tabPage3.Text = "AIM";
			// 
			// tabPage4
			// 
			this.tabPage4.ImageIndex = 8;
			this.tabPage4.Location = new System.Drawing.Point(4, 23);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(680, 534);
			this.tabPage4.TabIndex = 7;
			this.tabPage4.Text = "Yahoo Messenger";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(16, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(61, 13);
			this.label5.TabIndex = 112;
			this.label5.Text = "Notify Only:";
			// 
			// chkNotNotified
			// 
			this.chkNotNotified.Checked = true;
			this.chkNotNotified.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNotNotified.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkNotNotified.Location = new System.Drawing.Point(448, 12);
			this.chkNotNotified.Name = "chkNotNotified";
			this.chkNotNotified.Size = new System.Drawing.Size(232, 24);
			this.chkNotNotified.TabIndex = 30;
			this.chkNotNotified.Text = "Only Subjects that were not notified &yet";
			// 
			// chkPartial
			// 
			this.chkPartial.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkPartial.Location = new System.Drawing.Point(272, 12);
			this.chkPartial.Name = "chkPartial";
			this.chkPartial.Size = new System.Drawing.Size(176, 24);
			this.chkPartial.TabIndex = 20;
			this.chkPartial.Text = "Subjects that already be&gan";
			// 
			// chkNotStarted
			// 
			this.chkNotStarted.Checked = true;
			this.chkNotStarted.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNotStarted.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkNotStarted.Location = new System.Drawing.Point(88, 12);
			this.chkNotStarted.Name = "chkNotStarted";
			this.chkNotStarted.Size = new System.Drawing.Size(204, 24);
			this.chkNotStarted.TabIndex = 10;
			this.chkNotStarted.Text = "Subjects that have &not started";
			// 
			// topPanel
			// 
			this.topPanel.Controls.Add( this.chkNotNotified );
			this.topPanel.Controls.Add( this.chkPartial );
			this.topPanel.Controls.Add( this.label5 );
			this.topPanel.Controls.Add( this.chkNotStarted );
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(0, 0);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(688, 48);
			this.topPanel.TabIndex = 7;
			// 
			// chkNoUrl
			// 
			this.chkNoUrl.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.chkNoUrl.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkNoUrl.Location = new System.Drawing.Point(176, 410);
			this.chkNoUrl.Name = "chkNoUrl";
			this.chkNoUrl.Size = new System.Drawing.Size(88, 20);
			this.chkNoUrl.TabIndex = 166;
			this.chkNoUrl.Text = "Simple URL";
			// 
			// chkNoHidden
			// 
			this.chkNoHidden.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.chkNoHidden.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkNoHidden.Location = new System.Drawing.Point(272, 410);
			this.chkNoHidden.Name = "chkNoHidden";
			this.chkNoHidden.Size = new System.Drawing.Size(181, 20);
			this.chkNoHidden.TabIndex = 167;
			this.chkNoHidden.Text = "No Hidden Image (mail opened)";
			// 
			// NotifyForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(688, 609);
			this.Controls.Add( this.tabControl1 );
			this.Controls.Add( this.topPanel );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MinimizeBox = false;
			this.Name = "NotifyForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Notify Subjects";
			this.tabControl1.ResumeLayout( false );
			this.tabPageEmail.ResumeLayout( false );
			this.tabControl2.ResumeLayout( false );
			this.tabPageWebGeneral.ResumeLayout( false );
			this.tabPageWebGeneral.PerformLayout();
			this.tabPageWebBrand.ResumeLayout( false );
			this.tabPageWebBrand.PerformLayout();
			this.panelBroswer.ResumeLayout( false );
			this.panel1.ResumeLayout( false );
			this.panel1.PerformLayout();
			this.topPanel.ResumeLayout( false );
			this.topPanel.PerformLayout();
			this.ResumeLayout( false );

		}
		#endregion


		/// <summary>
		/// Called once by each constructor, after InitializeComponent and after the mode fields are
		/// set.
		/// </summary>
		private void Init()
		{
			// GetTempFileName creates an empty .tmp file, which is deleted at once. Only its
			// unique name is kept, with ".html" appended.
			mFullFileName = Path.GetTempFileName();
			File.Delete(mFullFileName);
			mFullFileName += ".html";
			
			InitEmailTab();
		}


		private void InitEmailTab()
		{
			InitEmailGenrelTab();
			// The branding tab reads mNotifyByEmail.NotifyInfo, so it must be initialised after
			// the general tab.
			InitBrandingTab();
		}


		/// <summary>
		/// Builds NotifyByEMail for the current mode and binds the two combos. It then calls
		/// FillNotifyInfosCombo, which shows the current template. The combos must be bound first
		/// because FillControls sets their SelectedValue.
		/// </summary>
		private void InitEmailGenrelTab()
		{
			if (mEditTemplates)
			{
				mNotifyByEmail = new NotifyByEMail();
			}
			else
			{
				mNotifyByEmail = new NotifyByEMail(mEngine);
			}
			// NotifyInfos and NotifyInfo are read only after this call, by FillNotifyInfosCombo
			// and InitBrandingTab.
			mNotifyByEmail.Init();

			if (!mEditTemplates)
			{
				List<NotifyByEMail.NotifyInfoBaseTemplate> baseTemplates = NotifyByEMail.GetBaseTemplates();
				// The -1 entry lets a template have no base template. It is appended after the
				// server list, so it is shown last.
				baseTemplates.Add(new NotifyByEMail.NotifyInfoBaseTemplate(-1, "<None>", null));
				
				// In template-only mode this binding is skipped, so cmbBaseTemplate stays empty
				// and disabled, and FillControls and CommitEmailInfo skip it too.
				cmbBaseTemplate.DataSource = baseTemplates;
				cmbBaseTemplate.ValueMember = "ID";
				cmbBaseTemplate.DisplayMember = "Name";
			}

			// These values round-trip through NotifyInfo.eType via FillControls and
			// CommitEmailInfo, so they must match that enum's numeric values.
			List<ObjectString<int>> types = new List<ObjectString<int>>();
			types.Add(new ObjectString<int>(0, "Unspecified"));
			types.Add(new ObjectString<int>(1, "Regular"));
			types.Add(new ObjectString<int>(2, "Reminder"));
			types.Add(new ObjectString<int>(3, "Not Started Reminder"));

			cmbType.DataSource = types;
			cmbType.ValueMember = "Value";
			cmbType.DisplayMember = "String";

			FillNotifyInfosCombo();
		}


		/// <summary>
		/// Passes the current template's BrandID so the tree can start from it. The tree later
		/// raises Ready and AfterSelect, which the handlers below use to enable the toolbar and
		/// show the brand.
		/// </summary>
		private void InitBrandingTab()
		{
			mTreeViewBrands.Init(mNotifyByEmail.NotifyInfo.BrandID, tabPageWebBrand);
		}


		/// <summary>
		/// Rebuilds the template list from mNotifyByEmail.NotifyInfos and selects the entry
		/// matching the current NotifyInfo. It runs after every create, delete, save-as and switch,
		/// so the combo always mirrors the current info.
		/// </summary>
		private void FillNotifyInfosCombo()
		{
			// mLoading stops mailFieldsControl1_FieldAdded from prompting while FillControls
			// assigns Fields. The catch swallows every exception, so the reset below is always
			// reached.
			mLoading = true;

			try
			{
				// The flag tells comboBoxNotifies_SelectedIndexChanged that selections made while
				// refilling must not save or prompt. The finally resets it even if the fill fails.
				mComboIndexChangedFromFillNotifyInfosCombo = true;

				comboBoxNotifies.Items.Clear();
			
				NotifyInfos infos = mNotifyByEmail.NotifyInfos;
				MailNotifyListItem item = null;
				// For example, with template IDs 5, 7 and 9 and current ID 7, the second item
				// becomes selected. If no ID matches, SelectedIndex stays -1 and the fallback
				// below runs.
				foreach (NotifyInfo info in infos)
				{
					item = new MailNotifyListItem(info);
					comboBoxNotifies.Items.Add(item);
					if (info.NotifyInfoID == mNotifyByEmail.NotifyInfo.NotifyInfoID)
					{
						comboBoxNotifies.SelectedItem = item;
					}
				}
				if (comboBoxNotifies.SelectedIndex == -1)
				{
					// Selecting index 0 raises SelectedIndexChanged for an item that is not
					// current. That handler then makes it current and calls this method again
					// while the flag is still set. If the list is empty, this line throws, and the
					// catch skips FillControls.
					comboBoxNotifies.SelectedIndex = 0;
				}

				FillControls();
			}
			catch (Exception ex) 
			{
				ex.ToString();
			}
			finally 
			{
				mComboIndexChangedFromFillNotifyInfosCombo = false;
			}

			mLoading = false;
		}


		/// <summary>
		/// Mirror of CommitEmailInfo, except that BrandID is not pushed back to the tree. An
		/// exception stops the remaining assignments silently, leaving those controls with their
		/// earlier values.
		/// </summary>
		private void FillControls()
		{
			try
			{
				textBoxReportTo.Text = mNotifyByEmail.NotifyInfo.ReportTo;
				textBoxSubject.Text = mNotifyByEmail.NotifyInfo.Subject;
				htmlEditorControl.MainText = mNotifyByEmail.NotifyInfo.Message;
				textBoxBCC.Text = mNotifyByEmail.NotifyInfo.BCC;
				textBoxFrom.Text = mNotifyByEmail.NotifyInfo.From;
				textBoxLinkText.Text = mNotifyByEmail.NotifyInfo.LinkText;
				// Setting Checked raises checkBoxRTL_CheckedChanged when the value changes, so the
				// text alignment follows the loaded template.
				checkBoxRTL.Checked = mNotifyByEmail.NotifyInfo.RTL;
				checkIsHTML.Checked = mNotifyByEmail.NotifyInfo.IsHTML;
				mailFieldsControl1.Fields = mNotifyByEmail.NotifyInfo.Fields;
				checkHideSTG.Checked = mNotifyByEmail.NotifyInfo.HideSTG;
				chkNoHidden.Checked = mNotifyByEmail.NotifyInfo.NoHiddenImage;
				chkNoUrl.Checked = mNotifyByEmail.NotifyInfo.NoUrls;

				if (!mEditTemplates)
				{
					cmbBaseTemplate.SelectedValue = mNotifyByEmail.NotifyInfo.BaseTemplate;
				}
				// The enum is cast to int so it compares equal to the boxed int values held by the
				// ObjectString<int> items.
				cmbType.SelectedValue = (int)mNotifyByEmail.NotifyInfo.Type;
			}
			catch (Exception ex) 
			{
				ex.ToString();
			}
		}


		/// <summary>
		/// Writes to the in-memory NotifyInfo only. Nothing reaches the server until Commit or
		/// Notify. btnNew_Click and buttonPreview_Click call it without validating.
		/// </summary>
		private void CommitEmailInfo()
		{
			if (!mEditTemplates)
			{
				// SelectedValue is unboxed as decimal, so the base template IDs, including the
				// "<None>" entry, must be boxed decimals or this cast throws.
				mNotifyByEmail.NotifyInfo.BaseTemplate = (decimal)cmbBaseTemplate.SelectedValue;
			}
			// The boxed value comes from ObjectString<int>, so it must be unboxed as int before
			// narrowing to short.
			mNotifyByEmail.NotifyInfo.Type = (NotifyInfo.eType)(short)(int)cmbType.SelectedValue;

			// A null Text is stored as an empty string, so the info never receives null for these
			// fields.
			mNotifyByEmail.NotifyInfo.ReportTo = (textBoxReportTo.Text != null ? textBoxReportTo.Text : string.Empty);
			mNotifyByEmail.NotifyInfo.Subject  = (textBoxSubject.Text   != null ? textBoxSubject.Text   : string.Empty);
			mNotifyByEmail.NotifyInfo.Message  = (htmlEditorControl.Html != null ? htmlEditorControl.Html : string.Empty);
			mNotifyByEmail.NotifyInfo.BCC      = (textBoxBCC.Text       != null ? textBoxBCC.Text       : string.Empty);
			mNotifyByEmail.NotifyInfo.From     = (textBoxFrom.Text      != null ? textBoxFrom.Text      : string.Empty);
			mNotifyByEmail.NotifyInfo.LinkText = (textBoxLinkText.Text  != null ? textBoxLinkText.Text  : string.Empty);
			mNotifyByEmail.NotifyInfo.RTL      = checkBoxRTL.Checked;
			mNotifyByEmail.NotifyInfo.IsHTML   = checkIsHTML.Checked;
			
			// The brand comes from the tree's current selection, not from the value loaded by
			// FillControls.
			mNotifyByEmail.NotifyInfo.BrandID  = mTreeViewBrands.BrandID;
			mNotifyByEmail.NotifyInfo.Fields   = mailFieldsControl1.Fields;

			mNotifyByEmail.NotifyInfo.HideSTG  = checkHideSTG.Checked;

			mNotifyByEmail.NotifyInfo.NoHiddenImage = chkNoHidden.Checked;
			mNotifyByEmail.NotifyInfo.NoUrls = chkNoUrl.Checked;
		}


		/// <summary>
		/// Both checks always run, so a message-parse failure and an empty From can each show a
		/// message box in one call.
		/// </summary>
		private bool ValidateEmailFields()
		{
			bool isValid = true;

			try 
			{
				// Checks the editor's HTML against the current field list. Any exception it raises
				// is reported and makes the result false.
				mNotifyByEmail.ValidateFields(htmlEditorControl.Html, mailFieldsControl1.Fields);
			}
			catch (Exception exc) 
			{
				MessageBox.Show(this, "Error while parsing message fields.\n" + exc.Message, "SurveyToGo");
				isValid = false;
			}

			// Only an empty string is rejected; whitespace passes.
			if (textBoxFrom.Text == string.Empty)
			{
				MessageBox.Show(this, "Please fill the 'From' field.", "SurveyToGo");
				textBoxFrom.Focus();
				isValid = false;
			}

			return isValid;
		}


		/// <summary>
		/// Shows the subjects matching the three filter checkboxes.
		/// </summary>
		private bool ApproveSend()
		{
			// The last argument is true here and false in buttonShowNotified_LinkClicked. The user
			// must confirm with OK before anything is sent.
			NotifiedSubjectsForm notifiedSubjectsForm = new NotifiedSubjectsForm(mEngine, chkNotStarted.Checked, chkPartial.Checked, chkNotNotified.Checked, true);
			return (notifiedSubjectsForm.ShowDialog(this) == DialogResult.OK);
		}

		/////////////////////////////////////////////////////////
		/// Events
		/////////////////////////////////////////////////////////
		
		private void buttonNotify_Click(object sender, System.EventArgs e)
		{
			// Validation and CommitEmailInfo both run before the approval dialog, so the edits
			// reach the in-memory info even when the user cancels.
			if (ValidateEmailFields())
			{
				CommitEmailInfo();

				try 
				{
					if (ApproveSend())
					{
						Cursor.Current = Cursors.WaitCursor;
						// The order here is partial, not started, not notified, which differs from
						// NotifiedSubjectsForm's constructor. Notify works on the in-memory info;
						// nothing on this path calls Commit.
						mNotifyByEmail.Notify(chkPartial.Checked, chkNotStarted.Checked, chkNotNotified.Checked);
						Cursor.Current = Cursors.Default;

						// When Report to is empty, nothing is appended. Otherwise a sentence
						// naming that address is appended to the confirmation.
						string sentToReportString = (textBoxReportTo.Text == string.Empty ? string.Empty : "\nA detailed report will be sent shortly to " + textBoxReportTo.Text + ".");

						MessageBox.Show(this, "Operation is now being proccessed by the STG server." + sentToReportString, "SurveyToGo");
					}
				}
				catch (Exception exc) 
				{
					// The wait cursor is reset on failure as well, since Notify may throw after it
					// was set.
					Cursor.Current = Cursors.Default;
					MessageBox.Show(this, exc.Message + "\nOperation Failed","SurveyToGo");
				}
			}
		}

		private void checkBoxRTL_CheckedChanged(object sender, System.EventArgs e)
		{
			// Subject and link text share one direction, and the editor only changes its
			// alignment.
			textBoxSubject.RightToLeft = textBoxLinkText.RightToLeft = (checkBoxRTL.Checked ? RightToLeft.Yes : RightToLeft.No);
			htmlEditorControl.TextAlign = (checkBoxRTL.Checked ? HorizontalAlignment.Right : HorizontalAlignment.Left);
		}

		private void buttonAdvanced_Click(object sender, System.EventArgs e)
		{
			// Works directly on the current NotifyInfo object. The dialog result is not checked.
			MailAdvanced mailAdvanced = new MailAdvanced(mNotifyByEmail.NotifyInfo);
			mailAdvanced.ShowDialog(this);
		}

		private void buttonAddLinkField_Click(object sender, System.EventArgs e)
		{
			// Appends the link tag with a trailing space, then puts the caret at the end of the
			// source text, whose length is taken from Html.
			htmlEditorControl.MainText += "@_@LINK@_@ ";
			htmlEditorControl.SourceTextBox.ScrollToCaret();
			htmlEditorControl.SourceTextBox.Select(htmlEditorControl.Html.Length,0);
			htmlEditorControl.FocusText();
		}

		private void buttonAdvancedFields_Click(object sender, System.EventArgs e)
		{
			// Visible is read before it is flipped at the end, so this branch handles hiding the
			// fields panel. It gives the width back: 456 + (112 + 8) = 576.
			if (mailFieldsControl1.Visible)
			{
				htmlEditorControl.Width += (mailFieldsControl1.Width + 8);
				buttonAdvancedFields.Text = "Show Fields >>";
			}
			else
			{
				// The editor gives up the panel's width plus an 8 px gap. With the designer sizes,
				// 576 - (112 + 8) = 456, so the editor's right edge moves from 640 to 520, just
				// left of the panel at 528.
				htmlEditorControl.Width -= (mailFieldsControl1.Width + 8);
				buttonAdvancedFields.Text = "Hide Fields <<";
			}

			// This keeps the button's right edge aligned with the editor. For example, 640 - 100 =
			// 540 when the fields are hidden and 420 when they are shown.
			buttonAdvancedFields.Left = htmlEditorControl.Right - buttonAdvancedFields.Width;
			mailFieldsControl1.Visible = !mailFieldsControl1.Visible;
		}

		/// <summary>
		/// Fires when the user adds a field in the panel. It is ignored during loading.
		/// </summary>
		private void mailFieldsControl1_FieldAdded(int inFieldIdx)
		{
			if (mLoading == false)
			{
				// The tag is the field index in braces; for example, index 2 gives "{2}".
				string field = "{" + inFieldIdx.ToString() + "}";
				string message = "Do you want to add '" + field + "' to your message now? (you will need to make sure to put it in each place you want this field to appear)";

				if (MessageBox.Show(this, message, "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// The tag goes at the end with a leading space. SelectTag then highlights its
					// first occurrence, which may be an earlier copy of the same tag.
					htmlEditorControl.MainText += " " + field;
					SelectTag(field);
				}
			}
		}

		private void mailFieldsControl1_FieldRemoved(int inFieldIdx)
		{
			// After a removal the fields are renumbered, so the tag that no longer exists is the
			// one numbered by the new count. For example, with {0}, {1} and {2}, removing {1}
			// leaves two fields, so "{2}" is the stale tag. The warning about updated indices
			// appears only when a field other than the last was removed.
			string field = "{" + mailFieldsControl1.Fields.Length.ToString() + "}";
			string message = string.Empty;
			// For example, removing index 2 of three fields leaves a count of 2, and 2 < 2 is
			// false, so no renumbering warning appears.
			if (inFieldIdx < mailFieldsControl1.Fields.Length)
			{
				message = "Please note that some of the field indices where updated.\n" +
					      "Don't forget to update the field tags in your message\n\n";
			}
			message += "Don't forget to remove all appearences of '" + field + "' in your message";
			MessageBox.Show(this, message, "SurveyToGo");
			SelectTag(field);
		}


		/// <summary>
		/// Highlights only the first occurrence of inTag in the editor's HTML source and focuses
		/// the source view.
		/// </summary>
		protected void SelectTag(string inTag)
		{
			string html = (htmlEditorControl.Html != null ? htmlEditorControl.Html : string.Empty);
			// If the tag is absent, IndexOf returns -1 and Select throws. The catch then leaves
			// the selection unchanged.
			int index = html.IndexOf(inTag);
			try 
			{
				htmlEditorControl.SourceTextBox.Select(index, inTag.Length);
				htmlEditorControl.SourceTextBox.ScrollToCaret();
				htmlEditorControl.FocusSource();
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}

		private void mTreeViewBrands_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ShowBrand();

			// Edit and Remove need a positive BrandID; -1 and 0 both disable them.
			tbBtnEdit.Enabled = mTreeViewBrands.BrandID > 0;
			tbBtnRemove.Enabled = mTreeViewBrands.BrandID > 0;
		}


		protected void ShowBrand()
		{
			// With no brand selected (-1), the browser keeps showing the previous brand.
			if (mTreeViewBrands.BrandID != -1)
			{
				// For example, for BrandID 0 the selected brand's top pane is still rendered, even
				// though Edit and Remove stay disabled.
				string topPane = String.Format(kBrandFormat, mTreeViewBrands.SelectedBrand.TopPane);
				this.axWebBrowser1.DocumentText = topPane;
			}
		}

		/// <summary>
		/// Only Remove is wrapped in a try, so its errors are shown to the user. Errors from
		/// CreateBrand or EditBrand propagate.
		/// </summary>
		private void toolBarBrands_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if( e.Button.Equals(tbBtnNew) ) mTreeViewBrands.CreateBrand();
			else if ( e.Button.Equals(tbBtnEdit) ) mTreeViewBrands.EditBrand();
			else if ( e.Button.Equals(tbBtnRemove) )
			{
				try 
				{
					mTreeViewBrands.RemoveBrand();
				}
				catch (Exception exc) 
				{
					MessageBox.Show(this, exc.Message, "SurveyToGo");
				}
			}
		}

		/// <summary>
		/// Only New is enabled here. Edit and Remove wait for a selection with a positive BrandID.
		/// </summary>
		private void mTreeViewBrands_Ready(object sender, System.EventArgs e)
		{
			toolBarBrands.Enabled = true;
			tbBtnNew.Enabled = true;
		}

		private void buttonShowNotified_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Uses the same filter checkboxes as Notify, with the last argument false. The dialog
			// result is ignored.
			NotifiedSubjectsForm notifiedSubjectsForm = new NotifiedSubjectsForm(mEngine, chkNotStarted.Checked, chkPartial.Checked, chkNotNotified.Checked, false);
			notifiedSubjectsForm.ShowDialog(this);
		}

		private void buttonPreview_Click(object sender, System.EventArgs e)
		{
			// With no brand selected, the banner cell is empty.
			string bannerHtml = String.Format(kFullPreviewFormat, (mTreeViewBrands.SelectedBrand != null ? (object)mTreeViewBrands.SelectedBrand.TopPane : string.Empty));
			// Copies the controls into NotifyInfo without validating or saving, so the preview
			// shows the unsaved edits and they stay in memory afterwards.
			CommitEmailInfo();

			string url = string.Empty;
			if (mEditTemplates == false)
			{
				// The link is the engine's web base URL followed by the survey page, carrying the
				// instance ID and the client user info. In template-only mode the URL stays empty.
				url = mEngine.ClientPropsWeb.Props.FullUrl + string.Format("SelectSurveyForm.aspx?iID={0}&userInfo={1}", mEngine.InstanceID, ClientPropsWeb.UrlUserInfo);
			}
			// The third argument asks for the STG image unless HideSTG is set.
			string mailHtml = mNotifyByEmail.GetMailHtml(bannerHtml, url, (mNotifyByEmail.NotifyInfo.HideSTG == false));
			MailPreview mailPreview = new MailPreview(mailHtml);
			mailPreview.ShowDialog(this);

			htmlEditorControl.FocusText();
		}


		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The form stays open when validation or the save fails, so the user can correct the
			// input.
			if (CommitInfoToServer())
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}


		protected bool CommitInfoToServer()
		{
			// The default form shows the "saved" message box.
			return CommitInfoToServer(true);
		}
		

		/// <summary>
		/// The silent form (false) is used when switching templates, so the user is not shown a
		/// message.
		/// </summary>
		protected bool CommitInfoToServer(bool inWithMessage)
		{
			bool commitSucceeded = false;
			// Nothing is committed when validation fails, and the result stays false.
			if (ValidateEmailFields())
			{
				CommitEmailInfo();

				try 
				{
					Cursor.Current = Cursors.WaitCursor;
					mNotifyByEmail.Commit();
					Cursor.Current = Cursors.Default;
					if (inWithMessage)
					{
						MessageBox.Show(this, "Notification settings and content were saved.", "SurveyToGo");
					}
					commitSucceeded = true;
				}
				catch (Exception exc) 
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(this, "Failed to save notification settings and contect.\n" + exc.Message, "SurveyToGo");
				}
			}

			return commitSucceeded;
		}


		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			// Apply and Save behave the same, and neither closes the form.
			CommitInfoToServer();
		}

		

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			CommitInfoToServer();
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			MailNotifyListItem item = null;

			if (comboBoxNotifies.SelectedIndex >= 0)
			{
				item = (MailNotifyListItem)comboBoxNotifies.SelectedItem;
				// The prompt names the combo's selected item, while Delete acts on the current
				// NotifyInfo. The two agree because a combo selection makes its template current.
				if (MessageBox.Show("Are you sure you want to delete " + item.Info.Name + "?", "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					if (mNotifyByEmail.Delete() == true)
					{
						MessageBox.Show("Email notification template deleted successfully.");
					}
					// The list is refilled whether or not Delete reported success.
					FillNotifyInfosCombo();
				}
			}
			else
			{
				MessageBox.Show("Please select the item you want to delete.", "SurveyToGo");
			}		
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			// ID -1 marks a template never saved to the server. Otherwise the current edits are
			// committed without running ValidateEmailFields.
			if (mNotifyByEmail.NotifyInfo.NotifyInfoID == -1)
			{
				SavePrevious(true, true, false);
			}
			else
			{
				try
				{
					CommitEmailInfo();
					mNotifyByEmail.Commit();
					// A saved template is committed first, and then the user names a new one.
					CreateNotifyInfo(true, false);
				}
				catch (Exception exc)
				{
					MessageBox.Show(this, "Failed to save notification settings and contect.\n" + exc.Message, "SurveyToGo");
				}
			}

			// Refills even when naming was cancelled or the save failed, so the combo shows
			// whatever is current.
			FillNotifyInfosCombo();
		}


		private void btnSaveAs_Click(object sender, System.EventArgs e)
		{
			if (mNotifyByEmail.NotifyInfo.NotifyInfoID == -1)
			{
				// Here the control values are copied into the newly created info, so the copy
				// keeps the unsaved edits.
				SavePrevious(false, true, true);
			}
			else
			{
				// A saved template is copied without committing it first. With inCommitEmailInfo
				// true, the new info receives the current control values.
				CreateNotifyInfo(false, true);
			}
			
			FillNotifyInfosCombo();
		}

		
		/// <summary>
		/// Returns false when the user cancels or the save fails. With inCreate false, a Yes answer
		/// also returns false.
		/// </summary>
		private bool SavePrevious(bool inIsNew, bool inCreate, bool inCommitEmailInfo)
		{
			bool success = true;

			NotifyInfo tempInfo = null;
			// The callers pass these flags: btnNew (true, true, false), btnSaveAs (false, true,
			// true) and the combo switch (false, false, false). A result of true lets the combo
			// switch go ahead.
			switch (MessageBox.Show("The Email notification template wasn't saved. Do you want to save?", "SurveyToGo", MessageBoxButtons.YesNoCancel))
			{
				case DialogResult.Yes:
					if (CommitInfoToServer() == true && inCreate == true)
					{
						CreateNotifyInfo(inIsNew, inCommitEmailInfo);
					}
					else
					{
						success = false;
					}
					break;

				case DialogResult.No:
					// The current info is captured before CreateNotifyInfo runs. This way the
					// unsaved template is what gets removed, not whatever is current afterwards.
					tempInfo = mNotifyByEmail.NotifyInfo;
					if (inCreate)
					{
						CreateNotifyInfo(inIsNew, inCommitEmailInfo);
					}
					// With inCreate false, the unsaved template is simply dropped from the list
					// and true is returned, so the switch proceeds without saving.
					mNotifyByEmail.RemoveFromList(tempInfo);
					break;

				case DialogResult.Cancel:
					success = false;
					break;
			}

			return success;
		}


		private void CreateNotifyInfo(bool inIsNew, bool inCommitEmailInfo)
		{
			// The dialog gets the existing list items.
			GetNotificationTemplateName getName = new GetNotificationTemplateName(comboBoxNotifies.Items);

			if (getName.ShowDialog(this) == DialogResult.OK)
			{
				// Create runs only when the user confirms a name. On cancel, nothing is created
				// and the current info is unchanged.
				mNotifyByEmail.Create(inIsNew, getName.NofiticationName);

				if (inCommitEmailInfo)
				{
					CommitEmailInfo();
				}
			}
			
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			getName.Dispose();
		}


		private void comboBoxNotifies_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			MailNotifyListItem item = comboBoxNotifies.SelectedItem as MailNotifyListItem;

			bool success = true;
			// Reselecting the current template does nothing. This absorbs the events raised while
			// FillNotifyInfosCombo sets SelectedItem.
			if (item != null && item.Info.NotifyInfoID != mNotifyByEmail.NotifyInfo.NotifyInfoID)
			{
				if (mComboIndexChangedFromFillNotifyInfosCombo == false)
				{
					// A saved template is committed silently before switching. An unsaved one (ID
					// -1) asks the user first.
					if (mNotifyByEmail.NotifyInfo.NotifyInfoID != -1)
					{
						success = CommitInfoToServer(false);
					}
					else
					{
						success = SavePrevious(false, false, false);
					}
				}

				// When saving fails, the current info is kept and the refill below reselects it,
				// so the combo reverts.
				if (success)
				{
					// The chosen template becomes current, and the refill below selects it and
					// loads its values into the controls.
					mNotifyByEmail.NotifyInfo = item.Info;
				}
				FillNotifyInfosCombo();
			}
		}
		

		private void HideSTG(object sender, System.EventArgs e)
		{
			
		}
		
	
		/// <summary>
		/// Binding looks up the properties named "Value" and "String" through ValueMember and
		/// DisplayMember, so renaming them breaks cmbType.
		/// </summary>
		public class ObjectString<T> 
		{
			public ObjectString(T inObject, string inString)
			{
				mObject = inObject;
				mString = inString;
			}

			/// <summary>
			/// The combo displays this text even when no DisplayMember is set.
			/// </summary>
			public override string ToString()
			{
				return mString;
			}

            public string String
            {
                get { return mString; } 
            }

            public T Value
            {
                get { return mObject; } 
            }
	
			private T mObject;
			private string mString;
		}
	}
}
