namespace SurveyToGo.ExportWizard
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class ResultsOptionsPage
    {
        private IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabPageExtraCols;
        private TabPage tabPageGeneral;
        private CheckBox checkIncludeFiltered;
        private PictureBox pictureBox1;
        private Label labelInfo;
        private Label label1;
        private PictureBox pictureBox2;
        private SPSSListView listViewSubjStoreFields;
        private ColumnHeader colHeaderDisplay;
        private ColumnHeader colHeaderFiledName;
        private ColumnHeader colHeaderStore;
        private CheckBox checkRestrictSPSSsubjStoresFields;
        private CheckBox checkToggleSelectionSubjectStore;
        private Label label3;
        private PictureBox pictureBox4;
        private TabPage tabPageSubjStoresCols;
        private TabPage tabPageColsOrder;
        private Label label4;
        private PictureBox pictureBox5;
        private CheckBox checkRestrictSPSS;
        private CheckBox checkFilterSubmitDate;
        private DateTimePicker datePickerSubmitLow;
        private Label label11;
        private DateTimePicker datePickerSubmitHigh;
        private CheckBox checkSwapRowsCols;
        private Panel panel1;
        private Label label18;
        private Label label17;
        private TextBox txtFormat;
        private CheckBox chkIgnoreNull;
        private CheckBox chkIncludeNotCompleted;
        private PropertyGrid propertyGrid1;
        private ColsOrderControl colsOrderControl1;
        private Label lblFromStatus;
        private ComboBox ddlFromStatus;
        private Label lblToStatus;
        private ComboBox ddlToStatus;
        private GroupBox brpStatusOptions;
        private GroupBox grpSubjectData;
        private Label lblSubjectDataFrom;
        private Label lblSubjectDataTo;
        private TextBox txtSubjectDataTo;
        private TextBox txtSubjectDataFrom;
        private Label label5;
        private ComboBox cmbMode;
        private Label label6;
        private DateTimePicker datePickerUploadLow;
        private CheckBox checkFilterUploadDate;
        private DateTimePicker datePickerUploadHigh;
        private CheckBox chkDeleteExportedResults;
        private CheckBox chkFlatHierarchy;
        private ComboBox ddlLanguage;
        private Label lblLanguage;
        private ColumnHeader colIdx;
        private TabPage tabPageLocationCols;
        private Label label7;
        private PictureBox pictureBox6;
        private CheckBox checkRestrictSPSSLocation;
        private SPSSListView listViewLocations;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private CheckBox checkToggleSelectionLocations;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Button btnReset;
        private ComboBox ddlTextType;
        private Label label8;
        private CheckBox chkIgnoreQAResp;
        private Label label9;
        private DateTimePicker datePickerVisitEndLow;
        private CheckBox checkFilterVisitEndDate;
        private DateTimePicker datePickerVisitEndHigh;
        private CheckBox cbDoNotExportOtherSpec;
        private CheckBox cbDoNotExportText;
        private Label label10;
        private CheckedListBox clbRounds;
        private CheckBox chkAllRounds;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsOptionsPage));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageExtraCols = new System.Windows.Forms.TabPage();
            this.btnReset = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.checkRestrictSPSS = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPageColsOrder = new System.Windows.Forms.TabPage();
            this.chkFlatHierarchy = new System.Windows.Forms.CheckBox();
            this.colsOrderControl1 = new SurveyToGo.ExportWizard.ColsOrderControl();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.chkAllRounds = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.clbRounds = new System.Windows.Forms.CheckedListBox();
            this.cbDoNotExportOtherSpec = new System.Windows.Forms.CheckBox();
            this.cbDoNotExportText = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.datePickerVisitEndLow = new System.Windows.Forms.DateTimePicker();
            this.checkFilterVisitEndDate = new System.Windows.Forms.CheckBox();
            this.datePickerVisitEndHigh = new System.Windows.Forms.DateTimePicker();
            this.chkIgnoreQAResp = new System.Windows.Forms.CheckBox();
            this.ddlTextType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ddlLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.chkDeleteExportedResults = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.datePickerUploadLow = new System.Windows.Forms.DateTimePicker();
            this.checkFilterUploadDate = new System.Windows.Forms.CheckBox();
            this.datePickerUploadHigh = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.grpSubjectData = new System.Windows.Forms.GroupBox();
            this.txtSubjectDataTo = new System.Windows.Forms.TextBox();
            this.txtSubjectDataFrom = new System.Windows.Forms.TextBox();
            this.lblSubjectDataFrom = new System.Windows.Forms.Label();
            this.lblSubjectDataTo = new System.Windows.Forms.Label();
            this.brpStatusOptions = new System.Windows.Forms.GroupBox();
            this.lblFromStatus = new System.Windows.Forms.Label();
            this.lblToStatus = new System.Windows.Forms.Label();
            this.ddlFromStatus = new System.Windows.Forms.ComboBox();
            this.ddlToStatus = new System.Windows.Forms.ComboBox();
            this.chkIncludeNotCompleted = new System.Windows.Forms.CheckBox();
            this.chkIgnoreNull = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtFormat = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.datePickerSubmitLow = new System.Windows.Forms.DateTimePicker();
            this.checkIncludeFiltered = new System.Windows.Forms.CheckBox();
            this.checkFilterSubmitDate = new System.Windows.Forms.CheckBox();
            this.datePickerSubmitHigh = new System.Windows.Forms.DateTimePicker();
            this.checkSwapRowsCols = new System.Windows.Forms.CheckBox();
            this.tabPageSubjStoresCols = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.checkRestrictSPSSsubjStoresFields = new System.Windows.Forms.CheckBox();
            this.listViewSubjStoreFields = new SurveyToGo.ExportWizard.SPSSListView();
            this.colHeaderDisplay = new System.Windows.Forms.ColumnHeader();
            this.colHeaderFiledName = new System.Windows.Forms.ColumnHeader();
            this.colIdx = new System.Windows.Forms.ColumnHeader();
            this.colHeaderStore = new System.Windows.Forms.ColumnHeader();
            this.checkToggleSelectionSubjectStore = new System.Windows.Forms.CheckBox();
            this.tabPageLocationCols = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.checkRestrictSPSSLocation = new System.Windows.Forms.CheckBox();
            this.listViewLocations = new SurveyToGo.ExportWizard.SPSSListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.checkToggleSelectionLocations = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tabControl1.SuspendLayout();
            this.tabPageExtraCols.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPageColsOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.tabPageGeneral.SuspendLayout();
            this.grpSubjectData.SuspendLayout();
            this.brpStatusOptions.SuspendLayout();
            this.tabPageSubjStoresCols.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.tabPageLocationCols.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageExtraCols);
            this.tabControl1.Controls.Add(this.tabPageColsOrder);
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Controls.Add(this.tabPageSubjStoresCols);
            this.tabControl1.Controls.Add(this.tabPageLocationCols);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(2, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(674, 498);
            this.tabControl1.TabIndex = 5;
            // 
            // tabPageExtraCols
            // 
            this.tabPageExtraCols.Controls.Add(this.btnReset);
            this.tabPageExtraCols.Controls.Add(this.panel1);
            this.tabPageExtraCols.Controls.Add(this.checkRestrictSPSS);
            this.tabPageExtraCols.Controls.Add(this.label1);
            this.tabPageExtraCols.Controls.Add(this.pictureBox1);
            this.tabPageExtraCols.Location = new System.Drawing.Point(4, 22);
            this.tabPageExtraCols.Name = "tabPageExtraCols";
            this.tabPageExtraCols.Size = new System.Drawing.Size(666, 472);
            this.tabPageExtraCols.TabIndex = 0;
            this.tabPageExtraCols.Text = "Extra STG Columns";
            this.tabPageExtraCols.UseVisualStyleBackColor = true;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(577, 434);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 19;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.propertyGrid1);
            this.panel1.Location = new System.Drawing.Point(2, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(662, 413);
            this.panel1.TabIndex = 18;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(662, 410);
            this.propertyGrid1.TabIndex = 24;
            this.propertyGrid1.ToolbarVisible = false;
            // 
            // checkRestrictSPSS
            // 
            this.checkRestrictSPSS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkRestrictSPSS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkRestrictSPSS.Location = new System.Drawing.Point(315, 429);
            this.checkRestrictSPSS.Name = "checkRestrictSPSS";
            this.checkRestrictSPSS.Size = new System.Drawing.Size(116, 36);
            this.checkRestrictSPSS.TabIndex = 7;
            this.checkRestrictSPSS.Text = "Restrict to SPSS format limits";
            this.checkRestrictSPSS.Visible = false;
            this.checkRestrictSPSS.CheckedChanged += new System.EventHandler(this.checkRestrictSPSS_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(37, 429);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(272, 28);
            this.label1.TabIndex = 6;
            this.label1.Text = "Select wich extra columns you want. You may alter the names of the column headers." +
                "";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(7, 425);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // tabPageColsOrder
            // 
            this.tabPageColsOrder.Controls.Add(this.chkFlatHierarchy);
            this.tabPageColsOrder.Controls.Add(this.colsOrderControl1);
            this.tabPageColsOrder.Controls.Add(this.label4);
            this.tabPageColsOrder.Controls.Add(this.pictureBox5);
            this.tabPageColsOrder.Location = new System.Drawing.Point(4, 22);
            this.tabPageColsOrder.Name = "tabPageColsOrder";
            this.tabPageColsOrder.Size = new System.Drawing.Size(666, 472);
            this.tabPageColsOrder.TabIndex = 3;
            this.tabPageColsOrder.Text = "Columns Order";
            this.tabPageColsOrder.UseVisualStyleBackColor = true;
            // 
            // chkFlatHierarchy
            // 
            this.chkFlatHierarchy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkFlatHierarchy.AutoSize = true;
            this.chkFlatHierarchy.Location = new System.Drawing.Point(10, 443);
            this.chkFlatHierarchy.Name = "chkFlatHierarchy";
            this.chkFlatHierarchy.Size = new System.Drawing.Size(173, 17);
            this.chkFlatHierarchy.TabIndex = 21;
            this.chkFlatHierarchy.Text = "Flatten Chapter Hierarchy";
            this.chkFlatHierarchy.UseVisualStyleBackColor = true;
            // 
            // colsOrderControl1
            // 
            this.colsOrderControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.colsOrderControl1.Location = new System.Drawing.Point(14, 16);
            this.colsOrderControl1.Name = "colsOrderControl1";
            this.colsOrderControl1.RestrictSPSS = false;
            this.colsOrderControl1.Size = new System.Drawing.Size(642, 385);
            this.colsOrderControl1.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(32, 412);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(418, 28);
            this.label4.TabIndex = 19;
            this.label4.Text = "You can choose which columns to include/exclude and to change their order";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox5.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(6, 408);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(24, 24);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 18;
            this.pictureBox5.TabStop = false;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.AutoScroll = true;
            this.tabPageGeneral.Controls.Add(this.chkAllRounds);
            this.tabPageGeneral.Controls.Add(this.label10);
            this.tabPageGeneral.Controls.Add(this.clbRounds);
            this.tabPageGeneral.Controls.Add(this.cbDoNotExportOtherSpec);
            this.tabPageGeneral.Controls.Add(this.cbDoNotExportText);
            this.tabPageGeneral.Controls.Add(this.label9);
            this.tabPageGeneral.Controls.Add(this.datePickerVisitEndLow);
            this.tabPageGeneral.Controls.Add(this.checkFilterVisitEndDate);
            this.tabPageGeneral.Controls.Add(this.datePickerVisitEndHigh);
            this.tabPageGeneral.Controls.Add(this.chkIgnoreQAResp);
            this.tabPageGeneral.Controls.Add(this.ddlTextType);
            this.tabPageGeneral.Controls.Add(this.label8);
            this.tabPageGeneral.Controls.Add(this.ddlLanguage);
            this.tabPageGeneral.Controls.Add(this.lblLanguage);
            this.tabPageGeneral.Controls.Add(this.chkDeleteExportedResults);
            this.tabPageGeneral.Controls.Add(this.label6);
            this.tabPageGeneral.Controls.Add(this.datePickerUploadLow);
            this.tabPageGeneral.Controls.Add(this.checkFilterUploadDate);
            this.tabPageGeneral.Controls.Add(this.datePickerUploadHigh);
            this.tabPageGeneral.Controls.Add(this.label5);
            this.tabPageGeneral.Controls.Add(this.cmbMode);
            this.tabPageGeneral.Controls.Add(this.grpSubjectData);
            this.tabPageGeneral.Controls.Add(this.brpStatusOptions);
            this.tabPageGeneral.Controls.Add(this.chkIncludeNotCompleted);
            this.tabPageGeneral.Controls.Add(this.chkIgnoreNull);
            this.tabPageGeneral.Controls.Add(this.label18);
            this.tabPageGeneral.Controls.Add(this.label17);
            this.tabPageGeneral.Controls.Add(this.txtFormat);
            this.tabPageGeneral.Controls.Add(this.label11);
            this.tabPageGeneral.Controls.Add(this.datePickerSubmitLow);
            this.tabPageGeneral.Controls.Add(this.checkIncludeFiltered);
            this.tabPageGeneral.Controls.Add(this.checkFilterSubmitDate);
            this.tabPageGeneral.Controls.Add(this.datePickerSubmitHigh);
            this.tabPageGeneral.Controls.Add(this.checkSwapRowsCols);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Size = new System.Drawing.Size(666, 472);
            this.tabPageGeneral.TabIndex = 1;
            this.tabPageGeneral.Text = "Options";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // chkAllRounds
            // 
            this.chkAllRounds.AutoSize = true;
            this.chkAllRounds.Checked = true;
            this.chkAllRounds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllRounds.Location = new System.Drawing.Point(28, 355);
            this.chkAllRounds.Name = "chkAllRounds";
            this.chkAllRounds.Size = new System.Drawing.Size(78, 17);
            this.chkAllRounds.TabIndex = 41;
            this.chkAllRounds.Text = "Select all";
            this.chkAllRounds.UseVisualStyleBackColor = true;
            this.chkAllRounds.CheckedChanged += new System.EventHandler(this.chkAllRounds_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(23, 336);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(193, 13);
            this.label10.TabIndex = 40;
            this.label10.Text = "Export only results from rounds:";
            // 
            // clbRounds
            // 
            this.clbRounds.FormattingEnabled = true;
            this.clbRounds.Location = new System.Drawing.Point(25, 378);
            this.clbRounds.Name = "clbRounds";
            this.clbRounds.Size = new System.Drawing.Size(264, 84);
            this.clbRounds.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbRounds_ItemCheck);
            this.clbRounds.TabIndex = 39;
            // 
            // cbDoNotExportOtherSpec
            // 
            this.cbDoNotExportOtherSpec.AutoSize = true;
            this.cbDoNotExportOtherSpec.Location = new System.Drawing.Point(24, 156);
            this.cbDoNotExportOtherSpec.Name = "cbDoNotExportOtherSpec";
            this.cbDoNotExportOtherSpec.Size = new System.Drawing.Size(183, 17);
            this.cbDoNotExportOtherSpec.TabIndex = 38;
            this.cbDoNotExportOtherSpec.Text = "Do not export other specify";
            this.cbDoNotExportOtherSpec.UseVisualStyleBackColor = true;
            // 
            // cbDoNotExportText
            // 
            this.cbDoNotExportText.AutoSize = true;
            this.cbDoNotExportText.Location = new System.Drawing.Point(24, 131);
            this.cbDoNotExportText.Name = "cbDoNotExportText";
            this.cbDoNotExportText.Size = new System.Drawing.Size(189, 17);
            this.cbDoNotExportText.TabIndex = 37;
            this.cbDoNotExportText.Text = "Do not export text questions";
            this.cbDoNotExportText.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label9.Location = new System.Drawing.Point(143, 307);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 13);
            this.label9.TabIndex = 36;
            this.label9.Text = "and";
            // 
            // datePickerVisitEndLow
            // 
            this.datePickerVisitEndLow.Enabled = false;
            this.datePickerVisitEndLow.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerVisitEndLow.Location = new System.Drawing.Point(25, 305);
            this.datePickerVisitEndLow.Name = "datePickerVisitEndLow";
            this.datePickerVisitEndLow.ShowCheckBox = true;
            this.datePickerVisitEndLow.Size = new System.Drawing.Size(110, 21);
            this.datePickerVisitEndLow.TabIndex = 34;
            // 
            // checkFilterVisitEndDate
            // 
            this.checkFilterVisitEndDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkFilterVisitEndDate.Location = new System.Drawing.Point(25, 281);
            this.checkFilterVisitEndDate.Name = "checkFilterVisitEndDate";
            this.checkFilterVisitEndDate.Size = new System.Drawing.Size(263, 24);
            this.checkFilterVisitEndDate.TabIndex = 33;
            this.checkFilterVisitEndDate.Text = "Export only results with visit end between:";
            this.checkFilterVisitEndDate.CheckedChanged += new System.EventHandler(this.checkFilterVisitEndDate_CheckedChanged);
            // 
            // datePickerVisitEndHigh
            // 
            this.datePickerVisitEndHigh.Enabled = false;
            this.datePickerVisitEndHigh.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerVisitEndHigh.Location = new System.Drawing.Point(179, 305);
            this.datePickerVisitEndHigh.Name = "datePickerVisitEndHigh";
            this.datePickerVisitEndHigh.ShowCheckBox = true;
            this.datePickerVisitEndHigh.Size = new System.Drawing.Size(110, 21);
            this.datePickerVisitEndHigh.TabIndex = 35;
            // 
            // chkIgnoreQAResp
            // 
            this.chkIgnoreQAResp.AutoSize = true;
            this.chkIgnoreQAResp.Location = new System.Drawing.Point(352, 418);
            this.chkIgnoreQAResp.Name = "chkIgnoreQAResp";
            this.chkIgnoreQAResp.Size = new System.Drawing.Size(157, 17);
            this.chkIgnoreQAResp.TabIndex = 32;
            this.chkIgnoreQAResp.Text = "Ignore QA Responsible";
            this.chkIgnoreQAResp.UseVisualStyleBackColor = true;
            // 
            // ddlTextType
            // 
            this.ddlTextType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlTextType.FormattingEnabled = true;
            this.ddlTextType.Items.AddRange(new object[] {
            "Export All",
            "Export Test Results Only",
            "Export Production Results Only"});
            this.ddlTextType.Location = new System.Drawing.Point(349, 296);
            this.ddlTextType.Name = "ddlTextType";
            this.ddlTextType.Size = new System.Drawing.Size(222, 21);
            this.ddlTextType.TabIndex = 31;
            this.ddlTextType.SelectedIndexChanged += new System.EventHandler(this.ddlTextType_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(346, 278);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "Text Type:";
            // 
            // ddlLanguage
            // 
            this.ddlLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLanguage.FormattingEnabled = true;
            this.ddlLanguage.Location = new System.Drawing.Point(349, 336);
            this.ddlLanguage.Name = "ddlLanguage";
            this.ddlLanguage.Size = new System.Drawing.Size(222, 21);
            this.ddlLanguage.TabIndex = 29;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(346, 318);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(67, 13);
            this.lblLanguage.TabIndex = 28;
            this.lblLanguage.Text = "Language:";
            // 
            // chkDeleteExportedResults
            // 
            this.chkDeleteExportedResults.AutoSize = true;
            this.chkDeleteExportedResults.Location = new System.Drawing.Point(24, 107);
            this.chkDeleteExportedResults.Name = "chkDeleteExportedResults";
            this.chkDeleteExportedResults.Size = new System.Drawing.Size(177, 17);
            this.chkDeleteExportedResults.TabIndex = 27;
            this.chkDeleteExportedResults.Text = "Delete results after export";
            this.chkDeleteExportedResults.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Location = new System.Drawing.Point(142, 206);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(28, 13);
            this.label6.TabIndex = 26;
            this.label6.Text = "and";
            // 
            // datePickerUploadLow
            // 
            this.datePickerUploadLow.Enabled = false;
            this.datePickerUploadLow.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerUploadLow.Location = new System.Drawing.Point(24, 204);
            this.datePickerUploadLow.Name = "datePickerUploadLow";
            this.datePickerUploadLow.ShowCheckBox = true;
            this.datePickerUploadLow.Size = new System.Drawing.Size(110, 21);
            this.datePickerUploadLow.TabIndex = 24;
            // 
            // checkFilterUploadDate
            // 
            this.checkFilterUploadDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkFilterUploadDate.Location = new System.Drawing.Point(24, 177);
            this.checkFilterUploadDate.Name = "checkFilterUploadDate";
            this.checkFilterUploadDate.Size = new System.Drawing.Size(265, 24);
            this.checkFilterUploadDate.TabIndex = 23;
            this.checkFilterUploadDate.Text = "Export only results uploaded between:";
            this.checkFilterUploadDate.CheckedChanged += new System.EventHandler(this.checkFilterUploadDate_CheckedChanged);
            // 
            // datePickerUploadHigh
            // 
            this.datePickerUploadHigh.Enabled = false;
            this.datePickerUploadHigh.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerUploadHigh.Location = new System.Drawing.Point(178, 204);
            this.datePickerUploadHigh.Name = "datePickerUploadHigh";
            this.datePickerUploadHigh.ShowCheckBox = true;
            this.datePickerUploadHigh.Size = new System.Drawing.Size(110, 21);
            this.datePickerUploadHigh.TabIndex = 25;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(346, 234);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "Result Mode:";
            // 
            // cmbMode
            // 
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.FormattingEnabled = true;
            this.cmbMode.Items.AddRange(new object[] {
            "Export All",
            "Export Test Results Only",
            "Export Production Results Only"});
            this.cmbMode.Location = new System.Drawing.Point(349, 254);
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Size = new System.Drawing.Size(222, 21);
            this.cmbMode.TabIndex = 21;
            // 
            // grpSubjectData
            // 
            this.grpSubjectData.Controls.Add(this.txtSubjectDataTo);
            this.grpSubjectData.Controls.Add(this.txtSubjectDataFrom);
            this.grpSubjectData.Controls.Add(this.lblSubjectDataFrom);
            this.grpSubjectData.Controls.Add(this.lblSubjectDataTo);
            this.grpSubjectData.Location = new System.Drawing.Point(349, 119);
            this.grpSubjectData.Name = "grpSubjectData";
            this.grpSubjectData.Size = new System.Drawing.Size(218, 110);
            this.grpSubjectData.TabIndex = 21;
            this.grpSubjectData.TabStop = false;
            this.grpSubjectData.Text = "Special Subject Data Options";
            // 
            // txtSubjectDataTo
            // 
            this.txtSubjectDataTo.Location = new System.Drawing.Point(9, 81);
            this.txtSubjectDataTo.MaxLength = 128;
            this.txtSubjectDataTo.Name = "txtSubjectDataTo";
            this.txtSubjectDataTo.Size = new System.Drawing.Size(201, 21);
            this.txtSubjectDataTo.TabIndex = 23;
            // 
            // txtSubjectDataFrom
            // 
            this.txtSubjectDataFrom.Location = new System.Drawing.Point(9, 34);
            this.txtSubjectDataFrom.MaxLength = 128;
            this.txtSubjectDataFrom.Name = "txtSubjectDataFrom";
            this.txtSubjectDataFrom.Size = new System.Drawing.Size(201, 21);
            this.txtSubjectDataFrom.TabIndex = 22;
            // 
            // lblSubjectDataFrom
            // 
            this.lblSubjectDataFrom.AutoSize = true;
            this.lblSubjectDataFrom.Location = new System.Drawing.Point(6, 17);
            this.lblSubjectDataFrom.Name = "lblSubjectDataFrom";
            this.lblSubjectDataFrom.Size = new System.Drawing.Size(145, 13);
            this.lblSubjectDataFrom.TabIndex = 18;
            this.lblSubjectDataFrom.Text = "Subject Data to include:";
            // 
            // lblSubjectDataTo
            // 
            this.lblSubjectDataTo.AutoSize = true;
            this.lblSubjectDataTo.Location = new System.Drawing.Point(6, 63);
            this.lblSubjectDataTo.Name = "lblSubjectDataTo";
            this.lblSubjectDataTo.Size = new System.Drawing.Size(156, 13);
            this.lblSubjectDataTo.TabIndex = 20;
            this.lblSubjectDataTo.Text = "Replace exported data to:";
            // 
            // brpStatusOptions
            // 
            this.brpStatusOptions.Controls.Add(this.lblFromStatus);
            this.brpStatusOptions.Controls.Add(this.lblToStatus);
            this.brpStatusOptions.Controls.Add(this.ddlFromStatus);
            this.brpStatusOptions.Controls.Add(this.ddlToStatus);
            this.brpStatusOptions.Location = new System.Drawing.Point(349, 7);
            this.brpStatusOptions.Name = "brpStatusOptions";
            this.brpStatusOptions.Size = new System.Drawing.Size(218, 105);
            this.brpStatusOptions.TabIndex = 8;
            this.brpStatusOptions.TabStop = false;
            this.brpStatusOptions.Text = "Special Status Options";
            // 
            // lblFromStatus
            // 
            this.lblFromStatus.AutoSize = true;
            this.lblFromStatus.Location = new System.Drawing.Point(6, 16);
            this.lblFromStatus.Name = "lblFromStatus";
            this.lblFromStatus.Size = new System.Drawing.Size(176, 13);
            this.lblFromStatus.TabIndex = 18;
            this.lblFromStatus.Text = "Include only results in status:";
            // 
            // lblToStatus
            // 
            this.lblToStatus.AutoSize = true;
            this.lblToStatus.Location = new System.Drawing.Point(6, 61);
            this.lblToStatus.Name = "lblToStatus";
            this.lblToStatus.Size = new System.Drawing.Size(192, 13);
            this.lblToStatus.TabIndex = 20;
            this.lblToStatus.Text = "Move exported results to status:";
            // 
            // ddlFromStatus
            // 
            this.ddlFromStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlFromStatus.FormattingEnabled = true;
            this.ddlFromStatus.Location = new System.Drawing.Point(9, 35);
            this.ddlFromStatus.Name = "ddlFromStatus";
            this.ddlFromStatus.Size = new System.Drawing.Size(173, 21);
            this.ddlFromStatus.TabIndex = 0;
            // 
            // ddlToStatus
            // 
            this.ddlToStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlToStatus.FormattingEnabled = true;
            this.ddlToStatus.Location = new System.Drawing.Point(9, 80);
            this.ddlToStatus.Name = "ddlToStatus";
            this.ddlToStatus.Size = new System.Drawing.Size(142, 21);
            this.ddlToStatus.TabIndex = 1;
            // 
            // chkIncludeNotCompleted
            // 
            this.chkIncludeNotCompleted.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeNotCompleted.Location = new System.Drawing.Point(24, 31);
            this.chkIncludeNotCompleted.Name = "chkIncludeNotCompleted";
            this.chkIncludeNotCompleted.Size = new System.Drawing.Size(212, 24);
            this.chkIncludeNotCompleted.TabIndex = 1;
            this.chkIncludeNotCompleted.Text = "Include Not Completed Subjects";
            // 
            // chkIgnoreNull
            // 
            this.chkIgnoreNull.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIgnoreNull.Location = new System.Drawing.Point(24, 79);
            this.chkIgnoreNull.Name = "chkIgnoreNull";
            this.chkIgnoreNull.Size = new System.Drawing.Size(142, 24);
            this.chkIgnoreNull.TabIndex = 3;
            this.chkIgnoreNull.Text = "Ignore Null";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(525, 375);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(107, 52);
            this.label18.TabIndex = 14;
            this.label18.Text = "$SID\t- short id\r\n$T\t- Text\r\n$V\t-VariableName\r\n$C\t-ChapterName";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(349, 372);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(103, 13);
            this.label17.TabIndex = 13;
            this.label17.Text = "Col Title Format:";
            // 
            // txtFormat
            // 
            this.txtFormat.Location = new System.Drawing.Point(352, 391);
            this.txtFormat.Name = "txtFormat";
            this.txtFormat.Size = new System.Drawing.Size(166, 21);
            this.txtFormat.TabIndex = 7;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label11.Location = new System.Drawing.Point(142, 256);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(28, 13);
            this.label11.TabIndex = 11;
            this.label11.Text = "and";
            // 
            // datePickerSubmitLow
            // 
            this.datePickerSubmitLow.Enabled = false;
            this.datePickerSubmitLow.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerSubmitLow.Location = new System.Drawing.Point(24, 254);
            this.datePickerSubmitLow.Name = "datePickerSubmitLow";
            this.datePickerSubmitLow.ShowCheckBox = true;
            this.datePickerSubmitLow.Size = new System.Drawing.Size(110, 21);
            this.datePickerSubmitLow.TabIndex = 5;
            // 
            // checkIncludeFiltered
            // 
            this.checkIncludeFiltered.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkIncludeFiltered.Location = new System.Drawing.Point(24, 7);
            this.checkIncludeFiltered.Name = "checkIncludeFiltered";
            this.checkIncludeFiltered.Size = new System.Drawing.Size(212, 24);
            this.checkIncludeFiltered.TabIndex = 0;
            this.checkIncludeFiltered.Text = "Include Filtered-Out Subjects";
            // 
            // checkFilterSubmitDate
            // 
            this.checkFilterSubmitDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkFilterSubmitDate.Location = new System.Drawing.Point(24, 230);
            this.checkFilterSubmitDate.Name = "checkFilterSubmitDate";
            this.checkFilterSubmitDate.Size = new System.Drawing.Size(264, 24);
            this.checkFilterSubmitDate.TabIndex = 4;
            this.checkFilterSubmitDate.Text = "Export only results submitted between:";
            this.checkFilterSubmitDate.CheckedChanged += new System.EventHandler(this.checkFilterDate_CheckedChanged);
            // 
            // datePickerSubmitHigh
            // 
            this.datePickerSubmitHigh.Enabled = false;
            this.datePickerSubmitHigh.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePickerSubmitHigh.Location = new System.Drawing.Point(178, 254);
            this.datePickerSubmitHigh.Name = "datePickerSubmitHigh";
            this.datePickerSubmitHigh.ShowCheckBox = true;
            this.datePickerSubmitHigh.Size = new System.Drawing.Size(110, 21);
            this.datePickerSubmitHigh.TabIndex = 6;
            // 
            // checkSwapRowsCols
            // 
            this.checkSwapRowsCols.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkSwapRowsCols.Location = new System.Drawing.Point(24, 55);
            this.checkSwapRowsCols.Name = "checkSwapRowsCols";
            this.checkSwapRowsCols.Size = new System.Drawing.Size(142, 24);
            this.checkSwapRowsCols.TabIndex = 2;
            this.checkSwapRowsCols.Text = "Swap rows and cols";
            // 
            // tabPageSubjStoresCols
            // 
            this.tabPageSubjStoresCols.Controls.Add(this.label3);
            this.tabPageSubjStoresCols.Controls.Add(this.pictureBox4);
            this.tabPageSubjStoresCols.Controls.Add(this.checkRestrictSPSSsubjStoresFields);
            this.tabPageSubjStoresCols.Controls.Add(this.listViewSubjStoreFields);
            this.tabPageSubjStoresCols.Controls.Add(this.checkToggleSelectionSubjectStore);
            this.tabPageSubjStoresCols.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageSubjStoresCols.Location = new System.Drawing.Point(4, 22);
            this.tabPageSubjStoresCols.Name = "tabPageSubjStoresCols";
            this.tabPageSubjStoresCols.Size = new System.Drawing.Size(666, 472);
            this.tabPageSubjStoresCols.TabIndex = 2;
            this.tabPageSubjStoresCols.Text = "Subject Stores Columns";
            this.tabPageSubjStoresCols.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(36, 426);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(418, 28);
            this.label3.TabIndex = 17;
            this.label3.Text = "Check the subject store fields you want to include in the exported data. You may " +
                "alter the Display Name of the fields you include";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(10, 422);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(24, 24);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 16;
            this.pictureBox4.TabStop = false;
            // 
            // checkRestrictSPSSsubjStoresFields
            // 
            this.checkRestrictSPSSsubjStoresFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkRestrictSPSSsubjStoresFields.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkRestrictSPSSsubjStoresFields.Location = new System.Drawing.Point(462, 8);
            this.checkRestrictSPSSsubjStoresFields.Name = "checkRestrictSPSSsubjStoresFields";
            this.checkRestrictSPSSsubjStoresFields.Size = new System.Drawing.Size(192, 24);
            this.checkRestrictSPSSsubjStoresFields.TabIndex = 15;
            this.checkRestrictSPSSsubjStoresFields.Text = "Restrict to SPSS format limits";
            this.checkRestrictSPSSsubjStoresFields.Visible = false;
            this.checkRestrictSPSSsubjStoresFields.CheckedChanged += new System.EventHandler(this.checkRestrictSPSS_CheckedChanged);
            // 
            // listViewSubjStoreFields
            // 
            this.listViewSubjStoreFields.AllowColumnReorder = true;
            this.listViewSubjStoreFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewSubjStoreFields.CheckBoxes = true;
            this.listViewSubjStoreFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeaderDisplay,
            this.colHeaderFiledName,
            this.colIdx,
            this.colHeaderStore});
            this.listViewSubjStoreFields.FullRowSelect = true;
            this.listViewSubjStoreFields.LabelEdit = true;
            this.listViewSubjStoreFields.Location = new System.Drawing.Point(14, 32);
            this.listViewSubjStoreFields.Name = "listViewSubjStoreFields";
            this.listViewSubjStoreFields.RestrictSPSS = false;
            this.listViewSubjStoreFields.Size = new System.Drawing.Size(632, 380);
            this.listViewSubjStoreFields.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewSubjStoreFields.TabIndex = 14;
            this.listViewSubjStoreFields.UseCompatibleStateImageBehavior = false;
            this.listViewSubjStoreFields.View = System.Windows.Forms.View.Details;
            // 
            // colHeaderDisplay
            // 
            this.colHeaderDisplay.Text = "Display Name";
            this.colHeaderDisplay.Width = 136;
            // 
            // colHeaderFiledName
            // 
            this.colHeaderFiledName.Text = "Field Name";
            this.colHeaderFiledName.Width = 114;
            // 
            // colIdx
            // 
            this.colIdx.Text = "Index";
            this.colIdx.Width = 80;
            // 
            // colHeaderStore
            // 
            this.colHeaderStore.Text = "Subject Store(s)";
            this.colHeaderStore.Width = 184;
            // 
            // checkToggleSelectionSubjectStore
            // 
            this.checkToggleSelectionSubjectStore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkToggleSelectionSubjectStore.Location = new System.Drawing.Point(14, 8);
            this.checkToggleSelectionSubjectStore.Name = "checkToggleSelectionSubjectStore";
            this.checkToggleSelectionSubjectStore.Size = new System.Drawing.Size(141, 24);
            this.checkToggleSelectionSubjectStore.TabIndex = 15;
            this.checkToggleSelectionSubjectStore.Text = "Select All";
            this.checkToggleSelectionSubjectStore.CheckedChanged += new System.EventHandler(this.checkToggleSelection_CheckedChanged);
            // 
            // tabPageLocationCols
            // 
            this.tabPageLocationCols.Controls.Add(this.label7);
            this.tabPageLocationCols.Controls.Add(this.pictureBox6);
            this.tabPageLocationCols.Controls.Add(this.checkRestrictSPSSLocation);
            this.tabPageLocationCols.Controls.Add(this.listViewLocations);
            this.tabPageLocationCols.Controls.Add(this.checkToggleSelectionLocations);
            this.tabPageLocationCols.Location = new System.Drawing.Point(4, 22);
            this.tabPageLocationCols.Name = "tabPageLocationCols";
            this.tabPageLocationCols.Size = new System.Drawing.Size(666, 472);
            this.tabPageLocationCols.TabIndex = 4;
            this.tabPageLocationCols.Text = "Location Columns";
            this.tabPageLocationCols.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Location = new System.Drawing.Point(37, 434);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(418, 28);
            this.label7.TabIndex = 22;
            this.label7.Text = "Check the location fields you want to include in the exported data. You may alter" +
                " the Display Name of the fields you include";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(11, 430);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(24, 24);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox6.TabIndex = 21;
            this.pictureBox6.TabStop = false;
            // 
            // checkRestrictSPSSLocation
            // 
            this.checkRestrictSPSSLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkRestrictSPSSLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkRestrictSPSSLocation.Location = new System.Drawing.Point(463, 13);
            this.checkRestrictSPSSLocation.Name = "checkRestrictSPSSLocation";
            this.checkRestrictSPSSLocation.Size = new System.Drawing.Size(192, 24);
            this.checkRestrictSPSSLocation.TabIndex = 20;
            this.checkRestrictSPSSLocation.Text = "Restrict to SPSS format limits";
            this.checkRestrictSPSSLocation.Visible = false;
            this.checkRestrictSPSSLocation.CheckedChanged += new System.EventHandler(this.checkRestrictSPSSLocation_CheckedChanged);
            // 
            // listViewLocations
            // 
            this.listViewLocations.AllowColumnReorder = true;
            this.listViewLocations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewLocations.CheckBoxes = true;
            this.listViewLocations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.listViewLocations.FullRowSelect = true;
            this.listViewLocations.LabelEdit = true;
            this.listViewLocations.Location = new System.Drawing.Point(15, 37);
            this.listViewLocations.Name = "listViewLocations";
            this.listViewLocations.RestrictSPSS = false;
            this.listViewLocations.Size = new System.Drawing.Size(632, 387);
            this.listViewLocations.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewLocations.TabIndex = 18;
            this.listViewLocations.UseCompatibleStateImageBehavior = false;
            this.listViewLocations.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Display Name";
            this.columnHeader5.Width = 136;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Field Name";
            this.columnHeader6.Width = 114;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Index";
            this.columnHeader7.Width = 80;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Subject Store(s)";
            this.columnHeader8.Width = 184;
            // 
            // checkToggleSelectionLocations
            // 
            this.checkToggleSelectionLocations.Checked = true;
            this.checkToggleSelectionLocations.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkToggleSelectionLocations.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkToggleSelectionLocations.Location = new System.Drawing.Point(15, 13);
            this.checkToggleSelectionLocations.Name = "checkToggleSelectionLocations";
            this.checkToggleSelectionLocations.Size = new System.Drawing.Size(141, 24);
            this.checkToggleSelectionLocations.TabIndex = 19;
            this.checkToggleSelectionLocations.Text = "Deselect All";
            this.checkToggleSelectionLocations.CheckedChanged += new System.EventHandler(this.checkToggleSelectionLocations_CheckedChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(100, 50);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // labelInfo
            // 
            this.labelInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(100, 23);
            this.labelInfo.TabIndex = 0;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Display Name";
            this.columnHeader1.Width = 136;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Field Name";
            this.columnHeader2.Width = 114;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Index";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Subject Store(s)";
            this.columnHeader4.Width = 184;
            // 
            // ResultsOptionsPage
            // 
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Header = "Results Options";
            this.Name = "ResultsOptionsPage";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(678, 502);
            this.tabControl1.ResumeLayout(false);
            this.tabPageExtraCols.ResumeLayout(false);
            this.tabPageExtraCols.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPageColsOrder.ResumeLayout(false);
            this.tabPageColsOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.grpSubjectData.ResumeLayout(false);
            this.grpSubjectData.PerformLayout();
            this.brpStatusOptions.ResumeLayout(false);
            this.brpStatusOptions.PerformLayout();
            this.tabPageSubjStoresCols.ResumeLayout(false);
            this.tabPageSubjStoresCols.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.tabPageLocationCols.ResumeLayout(false);
            this.tabPageLocationCols.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
