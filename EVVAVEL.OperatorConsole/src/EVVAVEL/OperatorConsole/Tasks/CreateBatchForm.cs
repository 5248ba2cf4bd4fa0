/*
 * Runs a modal wizard that creates a task batch, copies one, or adds tasks to an existing batch,
 * and writes those tasks through the SurveyToGo client API. Each of the three public static entry
 * points builds the form, sets the mode flags, picks the first page and returns the batch only
 * when the dialog closes with OK. Page moves go through btnNext_Click and btnBack_Click. They work
 * out the target page from eWizardPageIndex, refresh the buttons with HandleButtonsEnability and
 * switch pages with SetTabIndex, and a tab change made any other way is reverted. Finish
 * dispatches on the mode flags to DoCopyBatch, ImportBatch or CreateOrAppendBatch, which all read
 * the survey, dates and comment from page 2. They write tasks in groups through
 * StartCreateMultiTaskOperation, AddTask and EndCreateMultiTaskOperation, which must be called in
 * that order.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ALVATRA;
using System.Collections.Generic;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Tasks;
using SurveyToGo.ClientInterface.Misc;


namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>
	/// The constructor is private, so instances come only from CreateBatch, CopyBatch and
	/// AppendBatch, each of which shows the form modally and reads mNewBatch afterwards.
	/// </summary>
	public class CreateBatchForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// These values must match the order in which the tab pages are added to wizardNewBatch in
        /// InitializeComponent. They are cast to and from SelectedIndex, and btnNext_Click and
        /// btnBack_Click also use them as bare numbers (0, 2, 3, 4, 5, 6).
        /// </summary>
        private enum eWizardPageIndex 
        {
            /// <summary>
            /// Append mode starts on this page, which holds the list of the project's existing
            /// batches.
            /// </summary>
            SelectBatch = 0,
            SelectName = 1,
            SetDefaults = 2,
            SelectCreateMode = 3,
            ExcelImport = 4,
            /// <summary>
            /// SetPoints and ExcelImport are both reached only from SelectCreateMode; btnNext_Click
            /// picks one of them from the radio buttons on that page.
            /// </summary>
            SetPoints = 5,
            /// <summary>
            /// Reached only in copy mode, directly from SetDefaults, and it is the last page of
            /// that path.
            /// </summary>
            CopyAssigments = 6,
        }

		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Shown by DoCancel; only a Yes answer closes the dialog.
        /// </summary>
        private const string kCancelAlert = "Are you sure you want to exit this wizard without saving new batch?";

        /// <summary>
        /// Spreadsheet column headers read by ImportBatch and written by lnkNewFile_LinkClicked;
        /// the text of lblColumns lists the same names.
        /// </summary>
        private const string kLocationCode = "LocationCode";
        /// <summary>
        /// In the import, LocationName is the lookup key only when the table has no LocationCode
        /// column; otherwise it is used only to check for a mismatch.
        /// </summary>
        private const string kLocationName = "LocationName";
        private const string kStartDate = "StartDate";
        private const string kDueDate = "DueDate";
        private const string kSurveyorName = "SurveyorName";
        private const string kComment = "Comment";
        /// <summary>
        /// Optional in the import; an empty cell gives the task the Name that a fresh
        /// TaskCreateParams starts with.
        /// </summary>
        private const string kName = "Name";

        /// <summary>
        /// Grid of store locations, filled once by InitPoints; CreateOrAppendBatch reads its
        /// selected rows and a visit count for each row.
        /// </summary>
        private SurveyToGo.ControlLib.TasksOpening tasksPoints;
        private WizardPages wizardNewBatch;
        private System.Windows.Forms.TabPage tabBatchName;
        private System.Windows.Forms.Panel pImageStep1;
        private System.Windows.Forms.PictureBox picStep1;
        private System.Windows.Forms.Label lblFillingStep1;
        private System.Windows.Forms.Label lblTitleStep1;
        private System.Windows.Forms.TabPage tabSelectPoints;
        private System.Windows.Forms.TextBox txtBatchDesc;
        private System.Windows.Forms.TextBox txtBatchName;
        private System.Windows.Forms.Label lblBatchDesc;
        private System.Windows.Forms.Label lblBatchName;
        private System.Windows.Forms.Panel pImageStep3;
        private System.Windows.Forms.PictureBox picStep3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitleSelectPoints;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label lblTitleDefaults;
        private System.Windows.Forms.Panel pImageStep2;
        private System.Windows.Forms.PictureBox picStep2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblSetDefaults;
        private System.Windows.Forms.DateTimePicker dateDefDueDate;
        private System.Windows.Forms.Label lblDefSurvey;
        private System.Windows.Forms.ComboBox ddlDefSurvey;
        private System.Windows.Forms.Label lblNoteDefaults;
        private System.Windows.Forms.Label lblDefDueDate;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabPage tabCopyAssigments;
        private System.Windows.Forms.Label lblCopyAssigments;
        private System.Windows.Forms.Label lblTitleCopy;
        private System.Windows.Forms.Panel pImageStep4;
        private System.Windows.Forms.PictureBox picStep4;
        private System.Windows.Forms.CheckBox chkCopyAssigments;

        /// <summary>
        /// Result of GetTaskLocationData; its table goes to tasksPoints only when the set holds
        /// exactly one table.
        /// </summary>
        private DataSet mDataSet = null;

        /// <summary>
        /// Supplies the project ID that is written as ExtRefNum on batches and tasks, the location
        /// store ID, and the project name used in the default batch name.
        /// </summary>
        private ALVATRA.SOProject mProject = null;
        private SurveyToGo.ClientAPI.APIProvider mProv = null;

        /// <summary>
        /// Set by Finish to the created or chosen batch and returned by the static entry points on
        /// OK. It stays null until a creation path reaches MakeNewBatch or picks a listed batch.
        /// </summary>
        private ITaskBatch mNewBatch = null;
        /// <summary>
        /// Set only by CopyBatch and read only by DoCopyBatch, which takes every task from it.
        /// </summary>
        private ITaskBatch mOrigBatch = null;

        /// <summary>
        /// Holds tasks not yet written. Each StartCreateMultiTaskOperation replaces it, and each
        /// flush in AddTask empties it.
        /// </summary>
        private ITaskList mTaskList = null;

        /// <summary>
        /// Set when a file is picked on the import page and cleared when the points path is chosen
        /// on page 3. btnFinish_Click takes the import path only when mExportData is also set.
        /// </summary>
        private bool mExportMode = false;
        private System.Windows.Forms.TabPage tabSelectBatch;
        private System.Windows.Forms.LinkLabel lnkNewBatch;
        private System.Windows.Forms.Label lblBatch;
        private System.Windows.Forms.ComboBox ddlBatches;
        private System.Windows.Forms.Label lblCreateNew;
        private System.Windows.Forms.Label lblTitleSelectBatch;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label lblDefaultComment;
        /// <summary>
        /// All three creation paths read it as the comment for every task, except that ImportBatch
        /// uses a row's own comment when the row has one.
        /// </summary>
        private System.Windows.Forms.TextBox tbDefaultComment;
        /// <summary>
        /// Filled together with dateDefDueDate by SetDefautlts, with the first and last day of next
        /// month.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateDefStartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.TabPage tabCreateMode;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabPage tabExcelImport;
        /// <summary>
        /// On page 3 its Checked state alone decides whether Next goes to the import page;
        /// rbSelectPoints starts checked, so the points page is the default.
        /// </summary>
        private System.Windows.Forms.RadioButton rbExcelImport;
        private System.Windows.Forms.RadioButton rbSelectPoints;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label1;
        private OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnOpenXls;
        private TextBox tbFilePath;
        private Label label2;
        private Label label3;
        /// <summary>
        /// First table of the loaded spreadsheet. It is kept only when it has a LocationCode or
        /// LocationName column, and ImportBatch later reads its rows.
        /// </summary>
        private DataTable mExportData = null;
        private LinkLabel lnkNewFile;
        private Label lblColumns;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Builds the seven wizard pages and adds them to wizardNewBatch in eWizardPageIndex order.
		/// It also wires the four wizard buttons, the two links, the file button and the
		/// page-change handler.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateBatchForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.wizardNewBatch = new WizardPages();
            this.tabSelectBatch = new System.Windows.Forms.TabPage();
            this.lnkNewBatch = new System.Windows.Forms.LinkLabel();
            this.lblBatch = new System.Windows.Forms.Label();
            this.ddlBatches = new System.Windows.Forms.ComboBox();
            this.lblCreateNew = new System.Windows.Forms.Label();
            this.lblTitleSelectBatch = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.tabBatchName = new System.Windows.Forms.TabPage();
            this.txtBatchDesc = new System.Windows.Forms.TextBox();
            this.txtBatchName = new System.Windows.Forms.TextBox();
            this.lblBatchDesc = new System.Windows.Forms.Label();
            this.lblBatchName = new System.Windows.Forms.Label();
            this.pImageStep1 = new System.Windows.Forms.Panel();
            this.picStep1 = new System.Windows.Forms.PictureBox();
            this.lblFillingStep1 = new System.Windows.Forms.Label();
            this.lblTitleStep1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dateDefStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.tbDefaultComment = new System.Windows.Forms.TextBox();
            this.lblDefaultComment = new System.Windows.Forms.Label();
            this.dateDefDueDate = new System.Windows.Forms.DateTimePicker();
            this.lblDefSurvey = new System.Windows.Forms.Label();
            this.ddlDefSurvey = new System.Windows.Forms.ComboBox();
            this.lblNoteDefaults = new System.Windows.Forms.Label();
            this.lblSetDefaults = new System.Windows.Forms.Label();
            this.lblTitleDefaults = new System.Windows.Forms.Label();
            this.pImageStep2 = new System.Windows.Forms.Panel();
            this.picStep2 = new System.Windows.Forms.PictureBox();
            this.lblDefDueDate = new System.Windows.Forms.Label();
            this.tabCreateMode = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.rbExcelImport = new System.Windows.Forms.RadioButton();
            this.rbSelectPoints = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.tabExcelImport = new System.Windows.Forms.TabPage();
            this.lnkNewFile = new System.Windows.Forms.LinkLabel();
            this.lblColumns = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbFilePath = new System.Windows.Forms.TextBox();
            this.btnOpenXls = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.tabSelectPoints = new System.Windows.Forms.TabPage();
            this.lblTitleSelectPoints = new System.Windows.Forms.Label();
            this.pImageStep3 = new System.Windows.Forms.Panel();
            this.picStep3 = new System.Windows.Forms.PictureBox();
            this.tasksPoints = new SurveyToGo.ControlLib.TasksOpening();
            this.tabCopyAssigments = new System.Windows.Forms.TabPage();
            this.chkCopyAssigments = new System.Windows.Forms.CheckBox();
            this.lblCopyAssigments = new System.Windows.Forms.Label();
            this.lblTitleCopy = new System.Windows.Forms.Label();
            this.pImageStep4 = new System.Windows.Forms.Panel();
            this.picStep4 = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.wizardNewBatch.SuspendLayout();
            this.tabSelectBatch.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tabBatchName.SuspendLayout();
            this.pImageStep1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.pImageStep2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep2)).BeginInit();
            this.tabCreateMode.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.tabExcelImport.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.tabSelectPoints.SuspendLayout();
            this.pImageStep3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep3)).BeginInit();
            this.tabCopyAssigments.SuspendLayout();
            this.pImageStep4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep4)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = global::OperatorConsole.Resource1.WizardWelcome;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(160, 400);
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.InitialImage = global::OperatorConsole.Resource1.WizardWelcome;
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(160, 400);
            this.pictureBox2.TabIndex = 14;
            this.pictureBox2.TabStop = false;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Location = new System.Drawing.Point(464, 533);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 7;
            this.btnBack.Text = "< Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(544, 533);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 8;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinish.Location = new System.Drawing.Point(626, 533);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 9;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(706, 533);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // wizardNewBatch
            // 
            this.wizardNewBatch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardNewBatch.Controls.Add(this.tabSelectBatch);
            this.wizardNewBatch.Controls.Add(this.tabBatchName);
            this.wizardNewBatch.Controls.Add(this.tabPage2);
            this.wizardNewBatch.Controls.Add(this.tabCreateMode);
            this.wizardNewBatch.Controls.Add(this.tabExcelImport);
            this.wizardNewBatch.Controls.Add(this.tabSelectPoints);
            this.wizardNewBatch.Controls.Add(this.tabCopyAssigments);
            this.wizardNewBatch.Location = new System.Drawing.Point(0, 1);
            this.wizardNewBatch.Multiline = true;
            this.wizardNewBatch.Name = "wizardNewBatch";
            this.wizardNewBatch.SelectedIndex = 0;
            this.wizardNewBatch.Size = new System.Drawing.Size(794, 526);
            this.wizardNewBatch.TabIndex = 6;
            this.wizardNewBatch.SelectedIndexChanged += new System.EventHandler(this.wizardNewBatch_SelectedIndexChanged);
            // 
            // tabSelectBatch
            // 
            this.tabSelectBatch.Controls.Add(this.lnkNewBatch);
            this.tabSelectBatch.Controls.Add(this.lblBatch);
            this.tabSelectBatch.Controls.Add(this.ddlBatches);
            this.tabSelectBatch.Controls.Add(this.lblCreateNew);
            this.tabSelectBatch.Controls.Add(this.lblTitleSelectBatch);
            this.tabSelectBatch.Controls.Add(this.panel1);
            this.tabSelectBatch.Location = new System.Drawing.Point(4, 22);
            this.tabSelectBatch.Name = "tabSelectBatch";
            this.tabSelectBatch.Padding = new System.Windows.Forms.Padding(3);
            this.tabSelectBatch.Size = new System.Drawing.Size(786, 500);
            this.tabSelectBatch.TabIndex = 7;
            this.tabSelectBatch.Text = "Select Batch";
            this.tabSelectBatch.UseVisualStyleBackColor = true;
            // 
            // lnkNewBatch
            // 
            this.lnkNewBatch.AutoSize = true;
            this.lnkNewBatch.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkNewBatch.Location = new System.Drawing.Point(363, 143);
            this.lnkNewBatch.Name = "lnkNewBatch";
            this.lnkNewBatch.Size = new System.Drawing.Size(82, 14);
            this.lnkNewBatch.TabIndex = 1;
            this.lnkNewBatch.TabStop = true;
            this.lnkNewBatch.Text = "Create New";
            this.lnkNewBatch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNewBatch_LinkClicked);
            // 
            // lblBatch
            // 
            this.lblBatch.AutoSize = true;
            this.lblBatch.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatch.Location = new System.Drawing.Point(186, 110);
            this.lblBatch.Name = "lblBatch";
            this.lblBatch.Size = new System.Drawing.Size(47, 14);
            this.lblBatch.TabIndex = 36;
            this.lblBatch.Text = "Batch:";
            // 
            // ddlBatches
            // 
            this.ddlBatches.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlBatches.FormattingEnabled = true;
            this.ddlBatches.Location = new System.Drawing.Point(256, 108);
            this.ddlBatches.Name = "ddlBatches";
            this.ddlBatches.Size = new System.Drawing.Size(189, 21);
            this.ddlBatches.TabIndex = 0;
            // 
            // lblCreateNew
            // 
            this.lblCreateNew.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreateNew.Location = new System.Drawing.Point(180, 36);
            this.lblCreateNew.Name = "lblCreateNew";
            this.lblCreateNew.Size = new System.Drawing.Size(335, 52);
            this.lblCreateNew.TabIndex = 34;
            this.lblCreateNew.Text = "Select the batch from list or click the link to create a new batch.";
            // 
            // lblTitleSelectBatch
            // 
            this.lblTitleSelectBatch.AutoSize = true;
            this.lblTitleSelectBatch.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleSelectBatch.Location = new System.Drawing.Point(166, 8);
            this.lblTitleSelectBatch.Name = "lblTitleSelectBatch";
            this.lblTitleSelectBatch.Size = new System.Drawing.Size(116, 18);
            this.lblTitleSelectBatch.TabIndex = 33;
            this.lblTitleSelectBatch.Text = "Select Batch";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(160, 502);
            this.panel1.TabIndex = 26;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.InitialImage = null;
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(160, 400);
            this.pictureBox3.TabIndex = 14;
            this.pictureBox3.TabStop = false;
            // 
            // tabBatchName
            // 
            this.tabBatchName.Controls.Add(this.txtBatchDesc);
            this.tabBatchName.Controls.Add(this.txtBatchName);
            this.tabBatchName.Controls.Add(this.lblBatchDesc);
            this.tabBatchName.Controls.Add(this.lblBatchName);
            this.tabBatchName.Controls.Add(this.pImageStep1);
            this.tabBatchName.Controls.Add(this.lblFillingStep1);
            this.tabBatchName.Controls.Add(this.lblTitleStep1);
            this.tabBatchName.Location = new System.Drawing.Point(4, 22);
            this.tabBatchName.Name = "tabBatchName";
            this.tabBatchName.Size = new System.Drawing.Size(786, 500);
            this.tabBatchName.TabIndex = 3;
            this.tabBatchName.Text = "ProjMode";
            this.tabBatchName.UseVisualStyleBackColor = true;
            // 
            // txtBatchDesc
            // 
            this.txtBatchDesc.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBatchDesc.Location = new System.Drawing.Point(272, 137);
            this.txtBatchDesc.MaxLength = 500;
            this.txtBatchDesc.Multiline = true;
            this.txtBatchDesc.Name = "txtBatchDesc";
            this.txtBatchDesc.Size = new System.Drawing.Size(234, 67);
            this.txtBatchDesc.TabIndex = 1;
            // 
            // txtBatchName
            // 
            this.txtBatchName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBatchName.Location = new System.Drawing.Point(272, 87);
            this.txtBatchName.MaxLength = 250;
            this.txtBatchName.Name = "txtBatchName";
            this.txtBatchName.Size = new System.Drawing.Size(234, 22);
            this.txtBatchName.TabIndex = 0;
            // 
            // lblBatchDesc
            // 
            this.lblBatchDesc.AutoSize = true;
            this.lblBatchDesc.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatchDesc.Location = new System.Drawing.Point(180, 120);
            this.lblBatchDesc.Name = "lblBatchDesc";
            this.lblBatchDesc.Size = new System.Drawing.Size(120, 14);
            this.lblBatchDesc.TabIndex = 29;
            this.lblBatchDesc.Text = "Batch description:";
            // 
            // lblBatchName
            // 
            this.lblBatchName.AutoSize = true;
            this.lblBatchName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatchName.Location = new System.Drawing.Point(180, 90);
            this.lblBatchName.Name = "lblBatchName";
            this.lblBatchName.Size = new System.Drawing.Size(86, 14);
            this.lblBatchName.TabIndex = 28;
            this.lblBatchName.Text = "Batch name:";
            // 
            // pImageStep1
            // 
            this.pImageStep1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pImageStep1.BackColor = System.Drawing.Color.White;
            this.pImageStep1.Controls.Add(this.picStep1);
            this.pImageStep1.Location = new System.Drawing.Point(0, 0);
            this.pImageStep1.Name = "pImageStep1";
            this.pImageStep1.Size = new System.Drawing.Size(160, 502);
            this.pImageStep1.TabIndex = 25;
            // 
            // picStep1
            // 
            this.picStep1.Image = ((System.Drawing.Image)(resources.GetObject("picStep1.Image")));
            this.picStep1.InitialImage = null;
            this.picStep1.Location = new System.Drawing.Point(0, 0);
            this.picStep1.Name = "picStep1";
            this.picStep1.Size = new System.Drawing.Size(160, 400);
            this.picStep1.TabIndex = 14;
            this.picStep1.TabStop = false;
            // 
            // lblFillingStep1
            // 
            this.lblFillingStep1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFillingStep1.Location = new System.Drawing.Point(180, 35);
            this.lblFillingStep1.Name = "lblFillingStep1";
            this.lblFillingStep1.Size = new System.Drawing.Size(249, 33);
            this.lblFillingStep1.TabIndex = 11;
            this.lblFillingStep1.Text = "Please fill the task batch name.";
            // 
            // lblTitleStep1
            // 
            this.lblTitleStep1.AutoSize = true;
            this.lblTitleStep1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleStep1.Location = new System.Drawing.Point(166, 7);
            this.lblTitleStep1.Name = "lblTitleStep1";
            this.lblTitleStep1.Size = new System.Drawing.Size(169, 18);
            this.lblTitleStep1.TabIndex = 10;
            this.lblTitleStep1.Text = "Task Batch Details";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dateDefStartDate);
            this.tabPage2.Controls.Add(this.lblStartDate);
            this.tabPage2.Controls.Add(this.tbDefaultComment);
            this.tabPage2.Controls.Add(this.lblDefaultComment);
            this.tabPage2.Controls.Add(this.dateDefDueDate);
            this.tabPage2.Controls.Add(this.lblDefSurvey);
            this.tabPage2.Controls.Add(this.ddlDefSurvey);
            this.tabPage2.Controls.Add(this.lblNoteDefaults);
            this.tabPage2.Controls.Add(this.lblSetDefaults);
            this.tabPage2.Controls.Add(this.lblTitleDefaults);
            this.tabPage2.Controls.Add(this.pImageStep2);
            this.tabPage2.Controls.Add(this.lblDefDueDate);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(786, 500);
            this.tabPage2.TabIndex = 5;
            this.tabPage2.Text = "BatchDefaults";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dateDefStartDate
            // 
            this.dateDefStartDate.CalendarFont = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateDefStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateDefStartDate.Location = new System.Drawing.Point(320, 140);
            this.dateDefStartDate.Name = "dateDefStartDate";
            this.dateDefStartDate.Size = new System.Drawing.Size(167, 20);
            this.dateDefStartDate.TabIndex = 38;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartDate.Location = new System.Drawing.Point(186, 142);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(125, 14);
            this.lblStartDate.TabIndex = 37;
            this.lblStartDate.Text = "Default Start date:";
            // 
            // tbDefaultComment
            // 
            this.tbDefaultComment.Location = new System.Drawing.Point(320, 206);
            this.tbDefaultComment.Name = "tbDefaultComment";
            this.tbDefaultComment.Size = new System.Drawing.Size(167, 20);
            this.tbDefaultComment.TabIndex = 36;
            // 
            // lblDefaultComment
            // 
            this.lblDefaultComment.AutoSize = true;
            this.lblDefaultComment.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDefaultComment.Location = new System.Drawing.Point(186, 208);
            this.lblDefaultComment.Name = "lblDefaultComment";
            this.lblDefaultComment.Size = new System.Drawing.Size(121, 14);
            this.lblDefaultComment.TabIndex = 35;
            this.lblDefaultComment.Text = "Default Comment:";
            // 
            // dateDefDueDate
            // 
            this.dateDefDueDate.CalendarFont = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateDefDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateDefDueDate.Location = new System.Drawing.Point(320, 172);
            this.dateDefDueDate.Name = "dateDefDueDate";
            this.dateDefDueDate.Size = new System.Drawing.Size(167, 20);
            this.dateDefDueDate.TabIndex = 1;
            // 
            // lblDefSurvey
            // 
            this.lblDefSurvey.AutoSize = true;
            this.lblDefSurvey.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDefSurvey.Location = new System.Drawing.Point(186, 110);
            this.lblDefSurvey.Name = "lblDefSurvey";
            this.lblDefSurvey.Size = new System.Drawing.Size(104, 14);
            this.lblDefSurvey.TabIndex = 34;
            this.lblDefSurvey.Text = "Default Survey:";
            // 
            // ddlDefSurvey
            // 
            this.ddlDefSurvey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlDefSurvey.FormattingEnabled = true;
            this.ddlDefSurvey.Location = new System.Drawing.Point(320, 108);
            this.ddlDefSurvey.Name = "ddlDefSurvey";
            this.ddlDefSurvey.Size = new System.Drawing.Size(167, 21);
            this.ddlDefSurvey.TabIndex = 0;
            // 
            // lblNoteDefaults
            // 
            this.lblNoteDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblNoteDefaults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNoteDefaults.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoteDefaults.Location = new System.Drawing.Point(183, 271);
            this.lblNoteDefaults.Name = "lblNoteDefaults";
            this.lblNoteDefaults.Size = new System.Drawing.Size(262, 51);
            this.lblNoteDefaults.TabIndex = 32;
            this.lblNoteDefaults.Text = "* This values are fully editibale and can be modified when editing this batch";
            // 
            // lblSetDefaults
            // 
            this.lblSetDefaults.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetDefaults.Location = new System.Drawing.Point(180, 35);
            this.lblSetDefaults.Name = "lblSetDefaults";
            this.lblSetDefaults.Size = new System.Drawing.Size(335, 52);
            this.lblSetDefaults.TabIndex = 31;
            this.lblSetDefaults.Text = "Select the default due date and the default survey for this batch.\r\nYou can leave" +
                " the values empty and fill them later.";
            // 
            // lblTitleDefaults
            // 
            this.lblTitleDefaults.AutoSize = true;
            this.lblTitleDefaults.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleDefaults.Location = new System.Drawing.Point(166, 7);
            this.lblTitleDefaults.Name = "lblTitleDefaults";
            this.lblTitleDefaults.Size = new System.Drawing.Size(194, 18);
            this.lblTitleDefaults.TabIndex = 30;
            this.lblTitleDefaults.Text = "Task Batch Defaults*";
            // 
            // pImageStep2
            // 
            this.pImageStep2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pImageStep2.BackColor = System.Drawing.Color.White;
            this.pImageStep2.Controls.Add(this.picStep2);
            this.pImageStep2.Location = new System.Drawing.Point(0, 0);
            this.pImageStep2.Name = "pImageStep2";
            this.pImageStep2.Size = new System.Drawing.Size(160, 502);
            this.pImageStep2.TabIndex = 29;
            // 
            // picStep2
            // 
            this.picStep2.Image = ((System.Drawing.Image)(resources.GetObject("picStep2.Image")));
            this.picStep2.InitialImage = global::OperatorConsole.Resource1.WizardWelcome;
            this.picStep2.Location = new System.Drawing.Point(0, 0);
            this.picStep2.Name = "picStep2";
            this.picStep2.Size = new System.Drawing.Size(160, 400);
            this.picStep2.TabIndex = 14;
            this.picStep2.TabStop = false;
            // 
            // lblDefDueDate
            // 
            this.lblDefDueDate.AutoSize = true;
            this.lblDefDueDate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDefDueDate.Location = new System.Drawing.Point(186, 174);
            this.lblDefDueDate.Name = "lblDefDueDate";
            this.lblDefDueDate.Size = new System.Drawing.Size(119, 14);
            this.lblDefDueDate.TabIndex = 28;
            this.lblDefDueDate.Text = "Default Due date:";
            // 
            // tabCreateMode
            // 
            this.tabCreateMode.Controls.Add(this.label2);
            this.tabCreateMode.Controls.Add(this.rbExcelImport);
            this.tabCreateMode.Controls.Add(this.rbSelectPoints);
            this.tabCreateMode.Controls.Add(this.panel2);
            this.tabCreateMode.Location = new System.Drawing.Point(4, 22);
            this.tabCreateMode.Name = "tabCreateMode";
            this.tabCreateMode.Size = new System.Drawing.Size(786, 500);
            this.tabCreateMode.TabIndex = 8;
            this.tabCreateMode.Text = "Creat mode";
            this.tabCreateMode.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(178, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(179, 18);
            this.label2.TabIndex = 34;
            this.label2.Text = "Select Create Mode";
            // 
            // rbExcelImport
            // 
            this.rbExcelImport.AutoSize = true;
            this.rbExcelImport.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbExcelImport.Location = new System.Drawing.Point(255, 94);
            this.rbExcelImport.Name = "rbExcelImport";
            this.rbExcelImport.Size = new System.Drawing.Size(135, 18);
            this.rbExcelImport.TabIndex = 32;
            this.rbExcelImport.Text = "Import from excel";
            this.rbExcelImport.UseVisualStyleBackColor = true;
            // 
            // rbSelectPoints
            // 
            this.rbSelectPoints.AutoSize = true;
            this.rbSelectPoints.Checked = true;
            this.rbSelectPoints.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSelectPoints.Location = new System.Drawing.Point(255, 53);
            this.rbSelectPoints.Name = "rbSelectPoints";
            this.rbSelectPoints.Size = new System.Drawing.Size(106, 18);
            this.rbSelectPoints.TabIndex = 31;
            this.rbSelectPoints.TabStop = true;
            this.rbSelectPoints.Text = "Select points";
            this.rbSelectPoints.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.pictureBox4);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(160, 502);
            this.panel2.TabIndex = 30;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.InitialImage = global::OperatorConsole.Resource1.WizardWelcome;
            this.pictureBox4.Location = new System.Drawing.Point(0, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(160, 400);
            this.pictureBox4.TabIndex = 14;
            this.pictureBox4.TabStop = false;
            // 
            // tabExcelImport
            // 
            this.tabExcelImport.Controls.Add(this.lnkNewFile);
            this.tabExcelImport.Controls.Add(this.lblColumns);
            this.tabExcelImport.Controls.Add(this.label3);
            this.tabExcelImport.Controls.Add(this.tbFilePath);
            this.tabExcelImport.Controls.Add(this.btnOpenXls);
            this.tabExcelImport.Controls.Add(this.label1);
            this.tabExcelImport.Controls.Add(this.panel3);
            this.tabExcelImport.Location = new System.Drawing.Point(4, 22);
            this.tabExcelImport.Name = "tabExcelImport";
            this.tabExcelImport.Size = new System.Drawing.Size(786, 500);
            this.tabExcelImport.TabIndex = 9;
            this.tabExcelImport.Text = "Excel import";
            this.tabExcelImport.UseVisualStyleBackColor = true;
            // 
            // lnkNewFile
            // 
            this.lnkNewFile.AutoSize = true;
            this.lnkNewFile.Location = new System.Drawing.Point(224, 142);
            this.lnkNewFile.Name = "lnkNewFile";
            this.lnkNewFile.Size = new System.Drawing.Size(77, 13);
            this.lnkNewFile.TabIndex = 38;
            this.lnkNewFile.TabStop = true;
            this.lnkNewFile.Text = "Create new file";
            this.lnkNewFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNewFile_LinkClicked);
            // 
            // lblColumns
            // 
            this.lblColumns.AutoSize = true;
            this.lblColumns.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColumns.Location = new System.Drawing.Point(222, 97);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.Size = new System.Drawing.Size(534, 28);
            this.lblColumns.TabIndex = 37;
            this.lblColumns.Text = "The excel file should incllude these columns:\r\nName, LocationCode, LocationName, " +
                "StartDate, DueDate, Comment, SurveyorName";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(175, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 18);
            this.label3.TabIndex = 35;
            this.label3.Text = "Excel Export";
            // 
            // tbFilePath
            // 
            this.tbFilePath.Location = new System.Drawing.Point(358, 52);
            this.tbFilePath.Name = "tbFilePath";
            this.tbFilePath.ReadOnly = true;
            this.tbFilePath.Size = new System.Drawing.Size(393, 20);
            this.tbFilePath.TabIndex = 34;
            // 
            // btnOpenXls
            // 
            this.btnOpenXls.Location = new System.Drawing.Point(300, 50);
            this.btnOpenXls.Name = "btnOpenXls";
            this.btnOpenXls.Size = new System.Drawing.Size(44, 23);
            this.btnOpenXls.TabIndex = 33;
            this.btnOpenXls.Text = "...";
            this.btnOpenXls.UseVisualStyleBackColor = true;
            this.btnOpenXls.Click += new System.EventHandler(this.btnOpenXls_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(222, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 14);
            this.label1.TabIndex = 32;
            this.label1.Text = "Import file";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.pictureBox5);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(160, 502);
            this.panel3.TabIndex = 31;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.InitialImage = global::OperatorConsole.Resource1.WizardWelcome;
            this.pictureBox5.Location = new System.Drawing.Point(0, 0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(160, 400);
            this.pictureBox5.TabIndex = 14;
            this.pictureBox5.TabStop = false;
            // 
            // tabSelectPoints
            // 
            this.tabSelectPoints.Controls.Add(this.lblTitleSelectPoints);
            this.tabSelectPoints.Controls.Add(this.pImageStep3);
            this.tabSelectPoints.Controls.Add(this.tasksPoints);
            this.tabSelectPoints.Location = new System.Drawing.Point(4, 22);
            this.tabSelectPoints.Name = "tabSelectPoints";
            this.tabSelectPoints.Padding = new System.Windows.Forms.Padding(3);
            this.tabSelectPoints.Size = new System.Drawing.Size(786, 500);
            this.tabSelectPoints.TabIndex = 4;
            this.tabSelectPoints.Text = "SelectPoints";
            this.tabSelectPoints.UseVisualStyleBackColor = true;
            // 
            // lblTitleSelectPoints
            // 
            this.lblTitleSelectPoints.AutoSize = true;
            this.lblTitleSelectPoints.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleSelectPoints.Location = new System.Drawing.Point(166, 9);
            this.lblTitleSelectPoints.Name = "lblTitleSelectPoints";
            this.lblTitleSelectPoints.Size = new System.Drawing.Size(151, 18);
            this.lblTitleSelectPoints.TabIndex = 27;
            this.lblTitleSelectPoints.Text = "Set Batch Points";
            // 
            // pImageStep3
            // 
            this.pImageStep3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pImageStep3.BackColor = System.Drawing.Color.White;
            this.pImageStep3.Controls.Add(this.picStep3);
            this.pImageStep3.Location = new System.Drawing.Point(0, 0);
            this.pImageStep3.Name = "pImageStep3";
            this.pImageStep3.Size = new System.Drawing.Size(160, 500);
            this.pImageStep3.TabIndex = 26;
            // 
            // picStep3
            // 
            this.picStep3.Image = ((System.Drawing.Image)(resources.GetObject("picStep3.Image")));
            this.picStep3.InitialImage = global::OperatorConsole.Resource1.WizardWelcome;
            this.picStep3.Location = new System.Drawing.Point(0, 0);
            this.picStep3.Name = "picStep3";
            this.picStep3.Size = new System.Drawing.Size(160, 400);
            this.picStep3.TabIndex = 14;
            this.picStep3.TabStop = false;
            // 
            // tasksPoints
            // 
            this.tasksPoints.AllowUserToAddRows = false;
            this.tasksPoints.AllowUserToDeleteRows = false;
            this.tasksPoints.AllowUserToOrderColumns = true;
            this.tasksPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tasksPoints.Location = new System.Drawing.Point(169, 42);
            this.tasksPoints.Name = "tasksPoints";
            this.tasksPoints.ReadOnly = false;
            this.tasksPoints.Size = new System.Drawing.Size(608, 452);
            this.tasksPoints.TabIndex = 4;
            this.tasksPoints.UseExtandedCaptionFormat = false;
            // 
            // tabCopyAssigments
            // 
            this.tabCopyAssigments.Controls.Add(this.chkCopyAssigments);
            this.tabCopyAssigments.Controls.Add(this.lblCopyAssigments);
            this.tabCopyAssigments.Controls.Add(this.lblTitleCopy);
            this.tabCopyAssigments.Controls.Add(this.pImageStep4);
            this.tabCopyAssigments.Location = new System.Drawing.Point(4, 22);
            this.tabCopyAssigments.Name = "tabCopyAssigments";
            this.tabCopyAssigments.Padding = new System.Windows.Forms.Padding(3);
            this.tabCopyAssigments.Size = new System.Drawing.Size(786, 500);
            this.tabCopyAssigments.TabIndex = 6;
            this.tabCopyAssigments.Text = "Copy Assignments";
            this.tabCopyAssigments.UseVisualStyleBackColor = true;
            // 
            // chkCopyAssigments
            // 
            this.chkCopyAssigments.AutoSize = true;
            this.chkCopyAssigments.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCopyAssigments.Location = new System.Drawing.Point(198, 104);
            this.chkCopyAssigments.Name = "chkCopyAssigments";
            this.chkCopyAssigments.Size = new System.Drawing.Size(209, 18);
            this.chkCopyAssigments.TabIndex = 0;
            this.chkCopyAssigments.Text = "Copy Surveyors Assignments";
            this.chkCopyAssigments.UseVisualStyleBackColor = true;
            // 
            // lblCopyAssigments
            // 
            this.lblCopyAssigments.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyAssigments.Location = new System.Drawing.Point(180, 38);
            this.lblCopyAssigments.Name = "lblCopyAssigments";
            this.lblCopyAssigments.Size = new System.Drawing.Size(335, 52);
            this.lblCopyAssigments.TabIndex = 32;
            this.lblCopyAssigments.Text = "Check this option if you wish to copy the assignments from the original batch.";
            // 
            // lblTitleCopy
            // 
            this.lblTitleCopy.AutoSize = true;
            this.lblTitleCopy.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleCopy.Location = new System.Drawing.Point(166, 10);
            this.lblTitleCopy.Name = "lblTitleCopy";
            this.lblTitleCopy.Size = new System.Drawing.Size(167, 18);
            this.lblTitleCopy.TabIndex = 28;
            this.lblTitleCopy.Text = "Copy Assignments";
            // 
            // pImageStep4
            // 
            this.pImageStep4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pImageStep4.BackColor = System.Drawing.Color.White;
            this.pImageStep4.Controls.Add(this.picStep4);
            this.pImageStep4.Location = new System.Drawing.Point(0, 0);
            this.pImageStep4.Name = "pImageStep4";
            this.pImageStep4.Size = new System.Drawing.Size(160, 500);
            this.pImageStep4.TabIndex = 27;
            // 
            // picStep4
            // 
            this.picStep4.Image = ((System.Drawing.Image)(resources.GetObject("picStep4.Image")));
            this.picStep4.InitialImage = global::OperatorConsole.Resource1.WizardWelcome;
            this.picStep4.Location = new System.Drawing.Point(0, 0);
            this.picStep4.Name = "picStep4";
            this.picStep4.Size = new System.Drawing.Size(160, 400);
            this.picStep4.TabIndex = 14;
            this.picStep4.TabStop = false;
            // 
            // CreateBatchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 568);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.wizardNewBatch);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateBatchForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create Batch";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.wizardNewBatch.ResumeLayout(false);
            this.tabSelectBatch.ResumeLayout(false);
            this.tabSelectBatch.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tabBatchName.ResumeLayout(false);
            this.tabBatchName.PerformLayout();
            this.pImageStep1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStep1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.pImageStep2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStep2)).EndInit();
            this.tabCreateMode.ResumeLayout(false);
            this.tabCreateMode.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.tabExcelImport.ResumeLayout(false);
            this.tabExcelImport.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.tabSelectPoints.ResumeLayout(false);
            this.tabSelectPoints.PerformLayout();
            this.pImageStep3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStep3)).EndInit();
            this.tabCopyAssigments.ResumeLayout(false);
            this.tabCopyAssigments.PerformLayout();
            this.pImageStep4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStep4)).EndInit();
            this.ResumeLayout(false);

		}
		
        /// <summary>
        /// -1 means no batch is preselected in the append list.
        /// </summary>
        private int mDefaultBatch = -1;

        /// <summary>
        /// Set only by CopyBatch. It makes Next on SetDefaults jump to the copy page and makes
        /// Finish call DoCopyBatch.
        /// </summary>
        private bool mCopyMode = false;
        /// <summary>
        /// Set only by AppendBatch. It makes the wizard start on the batch list, enables Back on
        /// the name page and lets Finish reuse the selected batch.
        /// </summary>
        private bool mAppendMode = false;

        /// <summary>
        /// True only while SetTabIndex changes the page; any other tab change is reverted.
        /// </summary>
        private bool mCanChangeTabPage = false;

        /// <summary>
        /// True means Finish creates a new batch; false means Finish adds tasks to the batch chosen
        /// on page 0.
        /// </summary>
        private bool mNewBathCreatedOnAppend = false;

		/// <summary>
		/// Init runs after InitializeComponent because it fills controls that exist only once that
		/// method has run. The callers set the mode flags after construction, and Init does not
		/// read them.
		/// </summary>
		private CreateBatchForm(ALVATRA.SOProject inProject)
		{
            InitializeComponent();
            Init(inProject);
        }

        /// <summary>
        /// Returns true only when the dialog ends with OK; outNewBatch is null otherwise.
        /// </summary>
        public static bool CreateBatch(IWin32Window inParent, ALVATRA.SOProject inProject, out ITaskBatch outNewBatch)
        {
            // Neither append nor copy mode is set. The wizard therefore starts on the name page,
            // and CreateOrAppendBatch or ImportBatch always makes a new batch because mAppendMode
            // is false.
            CreateBatchForm cbf = new CreateBatchForm(inProject);
            cbf.Text = "Create Batch";

            // Makes Back from SetDefaults return to the name page rather than page 0.
            cbf.mNewBathCreatedOnAppend = true;

            cbf.SetFirstWizardPage();

            outNewBatch = null;

            bool bRes = false;
            // The dialog returns OK only when btnFinish_Click sets DialogResult after a successful
            // write; Cancel and closing the window leave outNewBatch null.
            if (cbf.ShowDialog(inParent) == DialogResult.OK)
            {
                bRes = true;
                outNewBatch = cbf.mNewBatch;
            }

            return bRes;
        }

        /// <summary>
        /// inOrigBatch supplies every task to copy. Its locations and ExtRefNum are kept, while
        /// dates, comment and survey come from the wizard.
        /// </summary>
        public static bool CopyBatch(IWin32Window inParent, ALVATRA.SOProject inProject, 
            ITaskBatch inOrigBatch, out ITaskBatch outNewBatch)
        {
            bool bRes = false;

            // The path is name, defaults, then the copy page, because Next on SetDefaults jumps to
            // index 6 when mCopyMode is set.
            CreateBatchForm cbf = new CreateBatchForm(inProject);
            cbf.Text = "Copy Batch";
            cbf.mCopyMode = true;
            cbf.mOrigBatch = inOrigBatch;

            cbf.SetFirstWizardPage();

            outNewBatch = null;

            if (cbf.ShowDialog(inParent) == DialogResult.OK)
            {
                bRes = true;
                outNewBatch = cbf.mNewBatch;
            }

            return bRes;
        }

        /// <summary>
        /// Opens on the batch list. The user can add tasks to an existing batch or follow the link
        /// to make a new one.
        /// </summary>
        public static bool AppendBatch(IWin32Window inParent, ALVATRA.SOProject inProject, int inDefaultBatchID, 
            out ITaskBatch outNewBatch)
        {
            bool bRes = false;

            outNewBatch = null;
            // inDefaultBatchID is compared against batch IDs in LoadProjectTaskBatches; -1 selects
            // nothing.
            CreateBatchForm cbf = new CreateBatchForm(inProject);
            cbf.Text = "Append Batch";
            cbf.mAppendMode = true;
            cbf.mDefaultBatch = inDefaultBatchID;

            // Loaded before the first page is shown so the default batch is already selected
            // there. Only append mode loads the list.
            cbf.LoadProjectTaskBatches();
           
            cbf.SetFirstWizardPage();

            if (cbf.ShowDialog(inParent) == DialogResult.OK)
            {
                outNewBatch = cbf.mNewBatch;
                bRes = true;
            }

            return bRes;
        }

        /// <summary>
        /// Must run after the mode flags are set, because it reads mAppendMode and
        /// HandleButtonsEnability reads it too for the name page. Buttons are set for the target
        /// page before the page is switched.
        /// </summary>
        private void SetFirstWizardPage()
        {
            // Append mode starts on the batch list; create and copy modes start on the name page.
            eWizardPageIndex inx = mAppendMode ? eWizardPageIndex.SelectBatch : eWizardPageIndex.SelectName;
            HandleButtonsEnability(inx);
            SetTabIndex((int)inx);
        }

        /// <summary>
        /// Runs once for each form. It loads the default name and dates, the point grid and the
        /// survey list, but not the batch list, which only AppendBatch loads.
        /// </summary>
        private void Init(ALVATRA.SOProject inProject)
        {
            // mProv must be set before InitPoints and LoadProjectsurveys, which both use it.
            mDataSet = null;
            mProv = StaticUtils.STGAPI;
            mProject = inProject;
            SetDefautlts();
            InitPoints();
            LoadProjectsurveys();
        }

        /// <summary>
        /// Fills ddlBatches with the batches whose ExtRefNum is this project's ID, in the order
        /// TaskBatchListItem sorts them, and selects mDefaultBatch when it is in the list.
        /// </summary>
        private void LoadProjectTaskBatches()
        {
            ddlBatches.Items.Clear();
            List<TaskBatchListItem> lst = new List<TaskBatchListItem>();

            try
            {

                // Any error while loading is swallowed. The list then stays empty or partly
                // filled, and page 0 cannot proceed until a batch is selected or a new one is
                // requested.
                SurveyToGo.ClientInterface.Tasks.ITaskBatchesFilter fltr
                    = (SurveyToGo.ClientInterface.Tasks.ITaskBatchesFilter)
                    StaticUtils.STGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftTaskBatchFilter);

                // A single value, so only batches tagged with this project's ID match;
                // MakeNewBatch writes the same string on every batch it creates.
                fltr.ExtRefNums = new string[] { this.mProject.ID.ToString() };

                SurveyToGo.ClientInterface.Tasks.ITaskBatches batches =
                    StaticUtils.STGAPI.TaskManager.GetTaskBatches(fltr);

                if (batches != null)
                {
                    foreach (SurveyToGo.ClientInterface.Tasks.ITaskBatch batch in batches)
                    {
                        lst.Add(new TaskBatchListItem(batch));
                    }
                    // Sorted before being added, so the index found by the loop below refers to
                    // the sorted order shown to the user.
                    lst.Sort();

                    ddlBatches.Items.AddRange(lst.ToArray());

                    // -1 means no preselection. If the ID is not in the list, nothing is selected,
                    // and Next on page 0 then asks for a choice.
                    if (mDefaultBatch != -1)
                    {
                        bool bFound = false;
                        // The loop stops at the first matching ID, so only one entry is ever
                        // selected.
                        for (int i = 0; !bFound && i < ddlBatches.Items.Count; i++)
                        {
                            TaskBatchListItem Task = ddlBatches.Items[i] as TaskBatchListItem;
                            if (Task.TaskBatch.ID == mDefaultBatch)
                            {
                                ddlBatches.SelectedIndex = i;
                                bFound = true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks up the project's survey IDs in ProjectSurveyCache, then queries the surveys with
        /// those IDs. When the cache returns null, no query runs and the list ends up holding only
        /// the placeholder.
        /// </summary>
        private void LoadProjectsurveys()
        {
            ddlDefSurvey.Items.Clear();
            List<SurveyListItem> lst = new List<SurveyListItem>();

            try
            {
                SurveyToGo.ClientInterface.Surveys.ISurveys surveys = null;
                System.Guid[] ids = ProjectSurveyCache.Instance.GetProjectSurveyIDs(this.mProject.ID);
                if (ids != null)
                {
                    SurveyToGo.ClientInterface.Surveys.ISurveyFilter fltr =
                       (SurveyToGo.ClientInterface.Surveys.ISurveyFilter)mProv.CreateFilter(
                       SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey);
                    // Deleted surveys are excluded by the query itself, so they never appear as a
                    // default choice.
                    fltr.Deleted = SurveyToGo.ClientInterface.eFilter.No;
                    fltr.SurveyIDs = ids;
                    surveys = mProv.FindSurveys(fltr);
                }

                if (surveys != null)
                {
                    foreach (SurveyToGo.ClientInterface.Surveys.ISurvey sur in surveys)
                    {
                        lst.Add(new SurveyListItem(sur));
                    }
                    lst.Sort();
                    ddlDefSurvey.Items.AddRange(lst.ToArray());
                }
            }
            catch 
            {
            }

            // The placeholder is inserted after sorting and even when loading failed, so index 0
            // always means "no survey" and real surveys start at 1.
            ddlDefSurvey.Items.Insert(0, "<EMPTY>");
            // Runs after the placeholder is inserted, so index 0 is available as the fallback
            // selection.
            SelelectLastActiveSurvey();
        }

        /// <summary>
        /// Selects the deployed survey with the latest LastModifiedDate as the page 2 default. For
        /// example, deployed surveys modified on the 3rd and the 9th and an undeployed one from the
        /// 12th give the survey from the 9th.
        /// </summary>
        private void SelelectLastActiveSurvey()
        {
            // Starting from MinValue lets the first deployed survey with any real date win the
            // first comparison.
            DateTime lastCreated = DateTime.MinValue;
            int index = 0;
            if (ddlDefSurvey.Items.Count > 1)
            {
                // Starts at 1 to skip the placeholder string.
                for (int i = 1; i < ddlDefSurvey.Items.Count; i++)
                {
                    // Every item from index 1 on is a SurveyListItem, because the list held only
                    // those before the placeholder was inserted at 0.
                    SurveyListItem svy = ddlDefSurvey.Items[i] as SurveyListItem;
                    if (svy.Survey.Deployed)
                    {
                        // A strict comparison, so among surveys with the same date the first in
                        // sorted order wins. If no survey is deployed, index stays 0 and "<EMPTY>"
                        // is selected.
                        if (svy.Survey.LastModifiedDate.CompareTo(lastCreated) > 0)
                        {
                            lastCreated = svy.Survey.LastModifiedDate;
                            index = i;
                        }
                    }
                }
            }

            ddlDefSurvey.SelectedIndex = index;
        }

        /// <summary>
        /// Pre-fills the name on page 1 and both dates on page 2 before the user sees them; the
        /// user can change all three.
        /// </summary>
        private void SetDefautlts()
        {
            // The default name uses the short date format of the current culture.
            txtBatchName.Text = mProject.ProjectName + " " + DateTime.Now.ToShortDateString();

            DateTime now = DateTime.Now;
            DateTime nextMonth = now.AddMonths(1);
            // Start is day 1 of the next month and due is the last day of that month. Any day in
            // month M gives start = 1/(M+1) and due = its last day. From December, AddMonths rolls
            // over into January of the next year.
            DateTime startDate = new DateTime(nextMonth.Year, nextMonth.Month, 1);

            this.dateDefStartDate.Value = startDate;
            // AddMonths(1).AddDays(-1) gives the last day whatever the month's length. From a
            // start of 1 February in a leap year it yields 29 February, and from 1 April it yields
            // 30 April.
            this.dateDefDueDate.Value = startDate.AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// The grid's Init must come before SetData. Both happen once, when the form is built, so
        /// the selection in the grid survives moving back and forth between pages.
        /// </summary>
        private void InitPoints()
        {
            this.tasksPoints.Init(mProv);
            mDataSet = StaticUtils.ALVATRA.GetTaskLocationData(mProject.ID, mProject.LocationID);
            // The grid is filled only when the call returns exactly one table; otherwise there are
            // no points to select.
            if (mDataSet != null && mDataSet.Tables.Count == 1)
            {
                this.tasksPoints.SetData(mDataSet.Tables[0], false);
            }
        }

        /// <summary>
        /// Creates a new batch and one task for each task of mOrigBatch, in the order GetTasks
        /// returns them. Location, ExtRefNum and LocationUnique come from the original task. Dates,
        /// comment and survey come from page 2, and the assignee is copied only when
        /// chkCopyAssigments is checked. Returns false with the exception text in outErrors if
        /// anything throws.
        /// </summary>
        private bool DoCopyBatch(out string outErrors)
        {
            bool bRes = false;

            DateTime due = this.dateDefDueDate.Value;
            // The kind is dropped and only the date part is kept, so tasks get plain calendar
            // dates with no time or time zone.
            due = DateTime.SpecifyKind(due, DateTimeKind.Unspecified);

            DateTime start = this.dateDefStartDate.Value;
            start = DateTime.SpecifyKind(start, DateTimeKind.Unspecified);

            // Date cuts the time of day, so a picker value of 30 April 14:25 becomes 30 April
            // 00:00 on every task.
            DateTime defaultInstDate = due.Date;
            DateTime defaultStartDate = start.Date;

            IInstance inst = null;
            ISurvey sur = null;

            outErrors = string.Empty;
           
            try
            {
                this.Cursor = Cursors.WaitCursor;

                mNewBatch = MakeNewBatch();

                SurveyListItem svy;
                // Index 0 is the "<EMPTY>" placeholder, which means no default survey.
                if( ddlDefSurvey.SelectedIndex > 0)
                {
                    svy = ddlDefSurvey.SelectedItem as SurveyListItem;
                    if (svy != null)
                    {
                        // GetInstances is called once for each Finish, not for each task, and the
                        // same instance ID goes on every copied task.
                        IInstances insts = svy.Survey.GetInstances();
                        if (insts != null && insts.Count > 0)
                        {
                            // Only the survey's first instance is used, and only when one exists.
                            // With no instances, InstnaceID is not set.
                            inst = insts[0];
                        }
                        sur = svy.Survey;
                    }
                }

                // One TaskCreateParams object is reused for every task, and each field set in the
                // loop overwrites the previous task's value before AddTask.
                SurveyToGo.ClientInterface.Tasks.TaskCreateParams cpa =
                    new SurveyToGo.ClientInterface.Tasks.TaskCreateParams();

                // start the massive tasks operation
                this.StartCreateMultiTaskOperation();

                // The source tasks are enumerated once, and AddTask writes them in groups, so a
                // large source batch is written in several UpdateAll calls.
                foreach (SurveyToGo.ClientInterface.Tasks.ITask tsk in this.mOrigBatch.GetTasks())
                {

                    cpa.LocationStoreID = tsk.LocationStoreID;
                    cpa.LocationID = tsk.LocationID;
                    cpa.LocationText = tsk.LocationText;
                    cpa.Batch = mNewBatch;
                    cpa.ExtRefNum = tsk.ExtRefNum;
                    cpa.LocationUnique = tsk.LocationUnique;
                    cpa.DueDate = defaultInstDate;
                    cpa.StartDate = defaultStartDate;
                    cpa.Comment = this.tbDefaultComment.Text;
                    // ExtRefID is set to -1 on every task in all three creation paths.
                    cpa.ExtRefID = -1;


                    if (inst != null)
                    {
                        cpa.InstnaceID = (int)inst.ID;
                    }
                    if (sur != null)
                    {
                        cpa.SurveyID = sur.ID;
                    }

                    // cpa is reused across the loop, so UserID is reset on every task. Without
                    // this, one task's assignee would carry over to the next task that has none.
                    cpa.UserID = string.Empty;
                    // A task whose original has no assignee keeps an empty UserID even when the
                    // box is checked.
                    if (this.chkCopyAssigments.Checked && tsk.AssignedTo != null)
                    {
                        cpa.UserID = tsk.AssignedTo.ID;
                    }

                    this.AddTask(cpa);
                }

                // end the massive tasks operation
                this.EndCreateMultiTaskOperation();

                bRes = true;
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            return bRes;
        }

        /// <summary>
        /// Must run before the first AddTask, which uses mTaskList. Each call takes a new empty
        /// list from the provider's list factory, so tasks left from an earlier operation are not
        /// carried into this one.
        /// </summary>
        private void StartCreateMultiTaskOperation()
        {
            // start the massive tasks operation
            this.mTaskList = ((SurveyToGo.ClientInterface.Misc.ITaskListFactory)this.mProv.CreateListFactory(
                SurveyToGo.ClientInterface.Misc.eListFactoryType.TaskList)).CreateEmptyList();
        }

        /// <summary>
        /// CreateNewTask is called with false, and the task is only added to mTaskList. UpdateAll
        /// is called on the list only when it flushes here or in EndCreateMultiTaskOperation.
        /// </summary>
        private void AddTask(SurveyToGo.ClientInterface.Tasks.TaskCreateParams inCreateParams)
        {
            this.mTaskList.Add(this.mProv.TaskManager.CreateNewTask(inCreateParams, false));

            // this number should be as big as possible, but not too big to avoid cross machines 
            // optimistic locking violations. 
            if (this.mTaskList.Count > 100) 
            {
                // The count is checked after each Add, so a full flush writes 101 tasks, not 100.
                // For 250 tasks this gives writes of 101 and 101 here, and the last 48 in
                // EndCreateMultiTaskOperation. Clearing after UpdateAll keeps those tasks from
                // being written twice.
                this.mTaskList.UpdateAll();
                this.mTaskList.Clear();
            }
        }

        /// <summary>
        /// Writes the 0 to 100 tasks left after the last flush; an empty list makes no UpdateAll
        /// call. The list is not cleared here, and the next StartCreateMultiTaskOperation replaces
        /// it.
        /// </summary>
        private void EndCreateMultiTaskOperation()
        {
            // end the massive tasks operation
            if (this.mTaskList.Count > 0)
            {
                this.mTaskList.UpdateAll();
            }
        }

        /// <summary>
        /// Creates tasks from the rows selected in the points grid, either in a new batch or in the
        /// batch chosen on page 0. Each row gives as many tasks as its visit count, all with the
        /// page 2 defaults and the project ID as ExtRefNum. For example, two selected rows with
        /// visit counts 3 and 0 give three tasks, all at the first row's location.
        /// </summary>
        private bool CreateOrAppendBatch(out string outErrors)
        {
            bool bRes = false;

            DateTime due = this.dateDefDueDate.Value;
            due = DateTime.SpecifyKind(due, DateTimeKind.Unspecified);

            DateTime start = this.dateDefStartDate.Value;
            start = DateTime.SpecifyKind(start, DateTimeKind.Unspecified);

            DateTime defaultInstDate = due.Date;
            DateTime defaultStartDate = start.Date;

            // Read once before the loop, so every task created in this call gets the same comment.
            string defaultComment = this.tbDefaultComment.Text;

            IInstance inst = null;
            ISurvey sur = null;

            outErrors = string.Empty;
           
            try
            {
                this.Cursor = Cursors.WaitCursor;

                TaskBatchListItem batchListItem = this.ddlBatches.SelectedItem as TaskBatchListItem;

                // A new batch is made unless the wizard is in append mode, an existing batch was
                // chosen on page 0 (which clears the flag), and the list has a selection. Outside
                // append mode ddlBatches is never filled, so batchListItem is null there.
                if (this.mNewBathCreatedOnAppend || !mAppendMode || batchListItem == null)
                {
                    mNewBatch = MakeNewBatch();
                }
                else
                {
                    mNewBatch = batchListItem.TaskBatch;
                }

                SurveyListItem svy;
                if (ddlDefSurvey.SelectedIndex > 0)
                {
                    svy = ddlDefSurvey.SelectedItem as SurveyListItem;
                    if (svy != null)
                    {
                        IInstances insts = svy.Survey.GetInstances();
                        if (insts != null && insts.Count > 0)
                        {
                            inst = insts[0];
                        }
                        sur = svy.Survey;
                    }
                }

                // With an empty selection the loop adds nothing and the method still returns true;
                // a new batch is still made and saved when one was needed.
                DataRow[] selRows = tasksPoints.GetSelectedRows();

                // start the massive tasks operation
                this.StartCreateMultiTaskOperation();

                SurveyToGo.ClientInterface.Tasks.TaskCreateParams cpa =
                    new SurveyToGo.ClientInterface.Tasks.TaskCreateParams();
                foreach (System.Data.DataRow row in selRows)
                { 
                    // Each selected row yields GetNumOfVisits(row) tasks at the same location; a
                    // count of zero yields none.
                    for (int i = 0; i < tasksPoints.GetNumOfVisits(row); i++)
                    {
                        cpa.LocationStoreID = mProject.LocationID;
                        // The row must hold an int in the LocationID column and a string in
                        // LocationName. Any other value throws, and the catch ends the whole
                        // operation.
                        cpa.LocationID = (int)row[
                            SurveyToGo.ClientInterface.eSubjectStoreViewStaticColumn.LocationID.ToString()];
                        cpa.LocationText = (string)row[
                            SurveyToGo.ClientInterface.eSubjectStoreViewStaticColumn.LocationName.ToString()];
                        cpa.Batch = mNewBatch;
                        // The project ID ties each task to the project, matching the batch's
                        // ExtRefNum.
                        cpa.ExtRefNum = this.mProject.ID.ToString();
                        cpa.LocationUnique = string.Empty;
                        cpa.DueDate = defaultInstDate;
                        cpa.Comment = defaultComment;
                        // Stamped separately for each task when its parameters are filled, so
                        // tasks in one run can carry slightly different times.
                        cpa.DateTimeUtc = System.DateTime.UtcNow;
                        cpa.StartDate = defaultStartDate;
                        cpa.ExtRefID = -1;

                        if (inst != null)
                        {
                            cpa.InstnaceID = (int)inst.ID;
                        }
                        if (sur != null)
                        {
                            cpa.SurveyID = sur.ID;
                        }

                        this.AddTask(cpa);
                    }
                }

                // end the massive tasks operation
                this.EndCreateMultiTaskOperation();

                bRes = true;
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            return bRes;
        }

        /// <summary>
        /// Creates one task for each spreadsheet row whose location is found in the project's
        /// location store. Each field comes from the row when it holds a usable value and from the
        /// page 2 defaults otherwise. It first builds three lookups: surveyor name to ID, location
        /// name to ID, and location ID to name. Problems in single rows do not stop the import;
        /// they are collected in alerts and shown in one message box at the end.
        /// </summary>
        private bool ImportBatch(DataTable inDT, bool isAppend, out string outErrors)
        {
            bool bRes = false;

            DateTime due = this.dateDefDueDate.Value;
            due = DateTime.SpecifyKind(due, DateTimeKind.Unspecified);

            DateTime start = this.dateDefStartDate.Value;
            start = DateTime.SpecifyKind(start, DateTimeKind.Unspecified);

            DateTime defaultInstDate = due.Date;
            DateTime defaultStartDate = start.Date;

            string defaultComment = this.tbDefaultComment.Text;

            IInstance inst = null;
            ISurvey sur = null;

            // Gathers one line per problem per row, using the row number from counter. A found row
            // can add up to four lines (name mismatch, due date, start date, surveyor), and a row
            // that is not found adds one.
            string alerts = string.Empty;
            outErrors = string.Empty;
           
            try
            {
                this.Cursor = Cursors.WaitCursor;

                TaskBatchListItem batchListItem = this.ddlBatches.SelectedItem as TaskBatchListItem;

                if (this.mNewBathCreatedOnAppend || !mAppendMode || batchListItem == null)
                {
                    mNewBatch = MakeNewBatch();
                }
                else
                {
                    mNewBatch = batchListItem.TaskBatch;
                }

                SurveyListItem svy;
                if (ddlDefSurvey.SelectedIndex > 0)
                {
                    svy = ddlDefSurvey.SelectedItem as SurveyListItem;
                    if (svy != null)
                    {
                        IInstances insts = svy.Survey.GetInstances();
                        if (insts != null && insts.Count > 0)
                        {
                            inst = insts[0];
                        }
                        sur = svy.Survey;
                    }
                }

                ALVATRA.SOProjectSurveyor[] surv = null;
                string survMsg = string.Empty;

                StaticUtils.ALVATRA.GetProjectSurveyors(mProject.ID, out surv, out survMsg);
                Dictionary<string, string> projSurv = new Dictionary<string, string>();
                // If a surveyor name appears twice, the first ID wins. Lookups by name are exact
                // and case-sensitive.
                foreach (ALVATRA.SOProjectSurveyor ps in surv)
                {
                    if (!projSurv.ContainsKey(ps.Name))
                    {
                        projSurv.Add(ps.Name, ps.ID);
                    }
                }

                // Both maps hold the string forms of the store's values, so a trimmed LocationCode
                // cell is compared as text. For example, a text cell holding 0042 does not match
                // an ID stored as 42.
                Dictionary<string, string> nameID = new Dictionary<string,string>();
                Dictionary<string, string> idName = new Dictionary<string,string>();

                // Only the first table is read, and only when it has both the name and the ID
                // column. Otherwise both maps stay empty and every row is reported as not found.
                DataSet ds = StaticUtils.STGAPI.GetLocationsData(mProject.LocationID);

                if (ds != null && ds.Tables.Count > 0)
                {
                    int nameColIx = ds.Tables[0].Columns.IndexOf(SurveyToGo.ClientInterface.eSubjectStoreViewStaticColumn.LocationName.ToString());
                    int idColIx = ds.Tables[0].Columns.IndexOf(SurveyToGo.ClientInterface.eSubjectStoreViewStaticColumn.LocationID.ToString());

                    if (nameColIx != -1 && idColIx != -1)
                    {
                        // If two locations share a name, the first ID is kept for the name lookup;
                        // the same applies to duplicate IDs.
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            if (!nameID.ContainsKey(row[nameColIx].ToString()))
                            {
                                nameID.Add(row[nameColIx].ToString(), row[idColIx].ToString());
                            }
                            if (!idName.ContainsKey(row[idColIx].ToString()))
                            {
                                idName.Add(row[idColIx].ToString(), row[nameColIx].ToString());
                            }
                        }
                    }
                }

                SurveyToGo.ClientInterface.Tasks.TaskCreateParams cpa =
                    new SurveyToGo.ClientInterface.Tasks.TaskCreateParams();
                // Captures the Name a fresh TaskCreateParams starts with, so a row without a name
                // gets that value back rather than the previous row's name.
                string defaultTaskName = cpa.Name;

                // start the massive tasks operation
                this.StartCreateMultiTaskOperation();

                foreach (DataRow row in inDT.Rows)
                {
                    // Each row starts by assuming default dates and no surveyor; a flag changes
                    // only when the row supplies a usable value.
                    bool locationExists = false;
                    bool useDefaultInstDate = true;
                    bool useDefaultStartDate = true;
                    bool useDefaultSurveyor = false;

                    // A 1-based position among the data rows, used in every alert for this row.
                    int counter = inDT.Rows.IndexOf(row) + 1;

                    string currentLocationID = string.Empty;
                    string currentLocationName = string.Empty;

                    // LocationCode takes precedence. When both columns exist, the name is used
                    // only to raise a mismatch alert, compared ignoring case.
                    if (inDT.Columns.IndexOf(kLocationCode) != -1)
                    {
                        // The code is trimmed before the lookup, so surrounding spaces in the cell
                        // do not prevent a match.
                        currentLocationID = row[kLocationCode].ToString().Trim();
                        if (idName.TryGetValue(currentLocationID, out currentLocationName))
                        {
                            locationExists = true;

                            if (inDT.Columns.Contains(kLocationName))
                            {
                                string importLocationName = row[kLocationName].ToString().Trim();
                                // Empty names skip the check. The comparison ignores case, so a
                                // cell with "main st" raises no alert against a stored "Main St".
                                if (!string.IsNullOrEmpty(importLocationName) && string.Compare(row[kLocationName].ToString(), currentLocationName, true) != 0)
                                {
                                    alerts += "The location name of the task generated by row " + counter + " is different than the one in the file. \r\n";
                                }
                            }
                        }
                    }
                    else if (inDT.Columns.IndexOf(kLocationName) != -1)
                    {
                        // Without a code column the name must match a store location name exactly,
                        // including case and spaces.
                        currentLocationName = row[kLocationName].ToString();
                        if (nameID.TryGetValue(currentLocationName, out currentLocationID))
                        {
                            locationExists = true;
                        }
                    }

                    if (locationExists)
                    {
                        string rowDueDate = string.Empty;
                        string rowStartDate = string.Empty;
                        string rowSurveyor = string.Empty;

                        DateTime currDueDate = defaultInstDate;
                        DateTime currStartDate = defaultStartDate;

                        // Both date columns are optional. Without the column the default is used
                        // and the row is still reported as using it.
                        if (inDT.Columns.IndexOf(kDueDate) != -1)
                        {
                            rowDueDate = row[kDueDate].ToString();
                            // An unreadable or empty date falls back to the wizard default and
                            // raises an alert below.
                            DateTime? currDue = StaticUtils.ReadDateTime(rowDueDate);
                            if (currDue != null)
                            {
                                // As with the defaults, the kind is dropped and the time is cut,
                                // so a cell read as 5 May 09:00 gives a due date of 5 May.
                                DateTime dt = DateTime.SpecifyKind(currDue.Value, DateTimeKind.Unspecified);
                                currDueDate = dt.Date;
                                useDefaultInstDate = false;
                            }
                        }

                        if (inDT.Columns.IndexOf(kStartDate) != -1)
                        {
                            rowStartDate = row[kStartDate].ToString();
                            DateTime? currStart = StaticUtils.ReadDateTime(rowStartDate);
                            if (currStart != null)
                            {
                                DateTime dt = DateTime.SpecifyKind(currStart.Value, DateTimeKind.Unspecified);
                                currStartDate = dt.Date;
                                useDefaultStartDate = false;
                            }
                        }

                        cpa.LocationStoreID = mProject.LocationID;
                        // currentLocationID is either a key from idName or a value from nameID,
                        // and both were built with ToString from the store's ID column. int.Parse
                        // throws if it is not a whole number, and the catch then ends the import.
                        cpa.LocationID = int.Parse(currentLocationID);
                        cpa.LocationText = currentLocationName;
                        cpa.Batch = mNewBatch;
                        cpa.ExtRefNum = this.mProject.ID.ToString();
                        cpa.LocationUnique = string.Empty;
                        cpa.DueDate = currDueDate;
                        
                        string currentComment = defaultComment;
                        // The row's comment replaces the default only when it is not empty.
                        if (inDT.Columns.IndexOf(kComment) != -1 && !string.IsNullOrEmpty(row[kComment].ToString()))
                        {
                            currentComment = row[kComment].ToString();
                        }

                        cpa.Comment = currentComment;
                        // The name, like the comment, is taken only from a non-empty cell.
                        if (inDT.Columns.IndexOf(kName) != -1 && !string.IsNullOrEmpty(row[kName].ToString()))
                        {
                            cpa.Name = row[kName].ToString();
                        }
                        else
                        {
                            cpa.Name = defaultTaskName;
                        }
                        cpa.ExtRefID = -1;
                        cpa.DateTimeUtc = System.DateTime.UtcNow;
                        cpa.StartDate = currStartDate;

                        // Reset for each row because cpa is shared across rows.
                        cpa.UserID = string.Empty;
                        
                        string currSurveyorID = string.Empty;
                        string currSurveyor = string.Empty;

                        // A missing column, or a name that is not among the project surveyors,
                        // leaves UserID empty and adds the surveyor alert for this row.
                        if (inDT.Columns.IndexOf(kSurveyorName) != -1)
                        {
                            currSurveyor = row[kSurveyorName].ToString();
                            if (projSurv.TryGetValue(currSurveyor, out currSurveyorID))
                            {
                                if (!string.IsNullOrEmpty(currSurveyorID))
                                {
                                    cpa.UserID = currSurveyorID;
                                    // Set to true only when the row's name matched a project
                                    // surveyor with a non-empty ID. While it stays false, the row
                                    // is reported below.
                                    useDefaultSurveyor = true;
                                }
                            }
                        }

                        // The survey and instance come from page 2 for every row; the spreadsheet
                        // has no survey column.
                        if (inst != null)
                        {
                            cpa.InstnaceID = (int)inst.ID;
                        }
                        if (sur != null)
                        {
                            cpa.SurveyID = sur.ID;
                        }

                        if (useDefaultInstDate)
                        {
                            alerts += "The due date of the task generated by row " + counter + " is the default due date. \r\n";
                        }

                        if (useDefaultStartDate)
                        {
                            alerts += "The start date of the task generated by row " + counter + " is the default start date. \r\n";
                        }

                        if (!useDefaultSurveyor)
                        {
                            alerts += "The surveyor of the task generated by row " + counter + " is empty. \r\n";
                        }

                        // Tasks are queued even when some of their values fell back to defaults;
                        // only a location that is not found skips the row.
                        this.AddTask(cpa);
                    }
                    else
                    {
                        // Rows whose location is not found create no task but are still counted,
                        // so later row numbers stay aligned with the file.
                        alerts += "The location name or location code in row " + counter + " do not exist - the task was not generated. \r\n";
                    }
                }

                // end the massive tasks operation
                this.EndCreateMultiTaskOperation();

                bRes = true;
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // Alerts are shown even when the catch ran, so rows handled before a failure are still
            // reported.
            if (!string.IsNullOrEmpty(alerts))
            {
                // Shown before the method returns, so the user sees the row alerts before any
                // error box from btnFinish_Click.
                System.Windows.Forms.MessageBox.Show(alerts);
            }

            return bRes;
        }

        /// <summary>
        /// Name and description are trimmed. The name page allows Next only with a name that is not
        /// blank.
        /// </summary>
        private ITaskBatch MakeNewBatch()
        {
            ITaskBatch ret = mProv.TaskManager.CreateNewBatch();
            ret.Name = txtBatchName.Text.Trim();
            ret.Description = txtBatchDesc.Text.Trim();
            // The project ID stored here is the key LoadProjectTaskBatches filters on, so batches
            // made with another ExtRefNum do not appear in the append list.
            ret.ExtRefNum = mProject.ID.ToString();
            // The project's store, which is also the store that CreateOrAppendBatch and
            // ImportBatch put on their tasks.
            ret.LocationStoreID = mProject.LocationID;
            // The batch is saved before any task is created. If an exception occurs later, the
            // caller gets false, and nothing here removes the batch or the task groups already
            // flushed.
            ret.Update();

            return ret;
        }

        /// <summary>
        /// Setting DialogResult to Cancel closes the modal dialog; answering No leaves the wizard
        /// on the current page.
        /// </summary>
        private void DoCancel()
        {
            if (MessageBox.Show(kCancelAlert, "Create Batch Wizard",
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Does not change mNewBathCreatedOnAppend. That flag is set when Next is pressed on the
        /// name page in append mode, and it is what makes Finish create a new batch.
        /// </summary>
        private void lnkNewBatch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            eWizardPageIndex inx = eWizardPageIndex.SelectName;
            HandleButtonsEnability(inx);
            SetTabIndex((int)inx);
        }

        /// <summary>
        /// Checks the current page, then moves to the next index or to a page chosen by the case.
        /// Create mode goes 1, 2, 3, then 4 or 5; copy mode goes 1, 2, 6; append mode starts at 0
        /// and goes to 1 through the link or straight to 2. When a check fails, the page stays and
        /// sError is shown.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            bool bCanNext = false;
            string sError = string.Empty;
            eWizardPageIndex inx = (eWizardPageIndex)this.wizardNewBatch.SelectedIndex;
            // The default target is the next page, and the cases below override it where pages are
            // skipped.
            int nNewIndex = this.wizardNewBatch.SelectedIndex + 1;
            switch (inx)
            {
                case eWizardPageIndex.SelectBatch:
                    // -1 covers both an empty list and a default batch ID that was not found.
                    if (ddlBatches.SelectedIndex == -1)
                    {
                        sError = "Please select a batch from the list or click the link for a new batch.";
                    }
                    else
                    {
                        bCanNext = true;
                        // Choosing an existing batch skips the name page and goes straight to
                        // SetDefaults. The cleared flag makes Finish add tasks to that batch, and
                        // makes Back from SetDefaults return here.
                        nNewIndex = 2;
                        this.mNewBathCreatedOnAppend = false;
                    }
                    break;
                case eWizardPageIndex.SelectName:
                    // A name of only spaces counts as empty, which matches the Trim in
                    // MakeNewBatch.
                    if (string.IsNullOrEmpty(this.txtBatchName.Text.Trim()))
                    {
                        sError = "Please set batch name.";
                    }
                    else
                    {
                        bCanNext = true;

                        // in case of append with appended location,
                        // we need to create new batch only on the first page
                        if (mAppendMode)
                        {
                            // Reaching this page in append mode means the user asked for a new
                            // batch, so Finish must create one rather than use the batch list
                            // selection.
                            this.mNewBathCreatedOnAppend = true;
                        }
                    }
                    break;
                case eWizardPageIndex.SetDefaults:
                    if (mCopyMode)
                    {
                        // Copy mode skips the create-mode, import and points pages; its tasks come
                        // from the original batch.
                        nNewIndex = 6;
                    }
                    bCanNext = true;
                    break;
                case eWizardPageIndex.SelectCreateMode:
                    if (rbExcelImport.Checked)
                    {
                        // mExportMode is not changed here; it becomes true only when a file is
                        // picked on the import page.
                        nNewIndex = 4;
                    }
                    else
                    {
                        nNewIndex = 5;
                        // Choosing points clears any earlier file choice, so Finish uses the grid
                        // even if a file was loaded before.
                        this.mExportMode = false;
                    }
                    bCanNext = true;
                    break;
                case eWizardPageIndex.ExcelImport:
                    bCanNext = true;
                    break;
            }

            if (bCanNext)
            {
                eWizardPageIndex inxNew = (eWizardPageIndex)nNewIndex;
                HandleButtonsEnability(inxNew);
                SetTabIndex(nNewIndex);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(sError, "Error");
            }
        }

        private void SetTabIndex(int inNewTabIndex)
        {
            // mLastTabPage is set before the index changes so that any later tab change the user
            // makes reverts to this page. The flag stays true only during this assignment, which
            // lets the SelectedIndexChanged it raises through.
            this.mCanChangeTabPage = true;
            this.mLastTabPage = inNewTabIndex;
            this.wizardNewBatch.SelectedIndex = inNewTabIndex;
            this.mCanChangeTabPage = false;
        }

        /// <summary>
        /// Turns all four buttons on, then turns some off for the target page, so it must be given
        /// the page about to be shown. At first, Finish is on only for SetPoints and
        /// CopyAssigments, and Cancel is never turned off.
        /// </summary>
        private void HandleButtonsEnability(eWizardPageIndex inWizardIndex)
        {
            this.btnBack.Enabled = true;
            this.btnNext.Enabled = true;
            this.btnFinish.Enabled = true;
            this.btnCancel.Enabled = true;

            switch (inWizardIndex)
            {
                case eWizardPageIndex.SelectBatch:
                    this.btnBack.Enabled = false;
                    this.btnFinish.Enabled = false;
                    break;
                case eWizardPageIndex.SelectName:
                    // Back is offered on the name page only in append mode, where the batch list
                    // comes before it.
                    if (!this.mAppendMode)
                    {
                        this.btnBack.Enabled = false;
                    }
                    this.btnFinish.Enabled = false;
                    break;
                case eWizardPageIndex.SetDefaults:
                    this.btnFinish.Enabled = false;
                    break;
                case eWizardPageIndex.SelectCreateMode:
                    this.btnFinish.Enabled = false;
                    break;
                case eWizardPageIndex.SetPoints:
                case eWizardPageIndex.CopyAssigments:
                    this.btnNext.Enabled = false;
                    break;
                case eWizardPageIndex.ExcelImport:
                    // Finish stays off until btnOpenXls_Click loads a table that has a location
                    // column.
                    this.btnNext.Enabled = false;
                    this.btnFinish.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// The page SetTabIndex last moved to. It stays 0 until SetFirstWizardPage runs.
        /// </summary>
        private int mLastTabPage = 0;

        private void wizardNewBatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A tab change not made through SetTabIndex, such as a click on a tab header, is
            // undone here. The nested SetTabIndex raises the flag itself, so its own
            // SelectedIndexChanged does not loop back into this branch.
            if (!this.mCanChangeTabPage)
            {
                this.SetTabIndex(this.mLastTabPage);
            }
        }

        /// <summary>
        /// Moves to the previous index unless a case picks the page the forward path came from. For
        /// example, in create mode Back from SetPoints (5) goes to SelectCreateMode (3), and Back
        /// from SetDefaults (2) goes to the name page (1) because CreateBatch set the flag.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            eWizardPageIndex inx = (eWizardPageIndex)this.wizardNewBatch.SelectedIndex;
            int nNewIndex = this.wizardNewBatch.SelectedIndex - 1;
            switch (inx)
            { // move back to name selected
                case eWizardPageIndex.SetDefaults:
                    // Goes to page 0 whenever the flag is false, which is the path taken after
                    // choosing an existing batch, because that path skipped the name page.
                    if (!this.mNewBathCreatedOnAppend)
                    {
                        nNewIndex = 0;
                    }
                    break;
                case eWizardPageIndex.CopyAssigments:
                    // These pages are not reached by index + 1, so plain index - 1 would land on
                    // the wrong page. For example, SetPoints (5) minus 1 is ExcelImport.
                    nNewIndex = 2;
                    break;
                case eWizardPageIndex.ExcelImport:
                case eWizardPageIndex.SetPoints:
                    nNewIndex = 3;
                    break;
            }

            eWizardPageIndex inxNew = (eWizardPageIndex)nNewIndex;
            HandleButtonsEnability(inxNew);
            SetTabIndex(nNewIndex);
        }

        /// <summary>
        /// The branch is chosen from the mode flags, not from the current page.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            string errors = string.Empty;
            // Copy mode comes first. The import path is used only when a file with a location
            // column was loaded; otherwise the selected points are used.
            if (this.mCopyMode)
            {
                if (DoCopyBatch(out errors))
                {
                    // Setting DialogResult ends the modal dialog. On failure the form stays open
                    // and the error text is shown below.
                    this.DialogResult = DialogResult.OK;
                }
            }
            else if (this.mExportMode && this.mExportData != null)
            {
                if (ImportBatch(this.mExportData, false, out errors))
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                if (CreateOrAppendBatch(out errors))
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            // errors is filled only by a failed write. On success it stays empty and the dialog
            // closes with no message.
            if (!string.IsNullOrEmpty(errors))
            {
                System.Windows.Forms.MessageBox.Show(errors, "Unexpected Error");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DoCancel();
        }

        /// <summary>
        /// Loads a spreadsheet through StaticUtils.LoadFromExcel and keeps its first table for
        /// ImportBatch when the table has a location column. The chosen path is shown even when the
        /// table is rejected.
        /// </summary>
        private void btnOpenXls_Click(object sender, EventArgs e)
        {
            string strFilePath = string.Empty;
            DataSet ds = StaticUtils.LoadFromExcel(this.Parent, string.Empty, true, out strFilePath);
            tbFilePath.Text = strFilePath;
            // Set before the check, so btnFinish_Click takes the import path whenever mExportData
            // holds a table from this pick or an earlier one.
            mExportMode = true;

            if (ds != null && ds.Tables.Count > 0)
            {
                // Only the first table of the file is used, and it must have a LocationCode or
                // LocationName column.
                if (ds.Tables[0].Columns.IndexOf(kLocationCode) != -1 || ds.Tables[0].Columns.IndexOf(kLocationName) != -1)
                {
                    mExportData = ds.Tables[0];
                    this.btnFinish.Enabled = true;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The table must contain a column named \"LocationName\" or \"LocationCode\"");
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("The table must contain a column named \"LocationName\" or \"LocationCode\"");
            }
        }

        /// <summary>
        /// Writes an empty spreadsheet with the seven import columns as its header row, for the
        /// user to fill in and load with the file button. The title ends with DateTime.Now in the
        /// current culture's default format, so templates made at different times get different
        /// titles.
        /// </summary>
        private void lnkNewFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // create a table
            DataTable dt = new DataTable();
            // The template headers are the same constants ImportBatch looks up, so a renamed
            // constant changes both the template and the import.
            dt.Columns.Add(kName);
            dt.Columns.Add(kLocationCode);
            dt.Columns.Add(kLocationName);
            dt.Columns.Add(kStartDate);
            dt.Columns.Add(kDueDate);
            dt.Columns.Add(kSurveyorName);
            dt.Columns.Add(kComment);

            // create the DataSet from the table
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);

            // export the DataSet  
            StaticUtils.ExportToExcel(this.Parent, ds, "Import Batch file" + DateTime.Now.ToString(), true);
        }
	}
}
