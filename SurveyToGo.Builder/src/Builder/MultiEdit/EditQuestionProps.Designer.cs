namespace SurveyToGo.Builder.MultiEdit
{
    partial class EditQuestionProps
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditQuestionProps));
            this.chkChangeMissingValue = new System.Windows.Forms.CheckBox();
            this.txtMissingValue = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlMissingValue = new System.Windows.Forms.Panel();
            this.pnlHebrew = new System.Windows.Forms.Panel();
            this.chkHebrew = new System.Windows.Forms.CheckBox();
            this.chkChangeHebrew = new System.Windows.Forms.CheckBox();
            this.pnlExportAsText = new System.Windows.Forms.Panel();
            this.chkExportAsText = new System.Windows.Forms.CheckBox();
            this.chkChangeExportAsText = new System.Windows.Forms.CheckBox();
            this.pnlAllowNoAnswer = new System.Windows.Forms.Panel();
            this.chkAllowNoAnswer = new System.Windows.Forms.CheckBox();
            this.chkChangeAllowNoAnswer = new System.Windows.Forms.CheckBox();
            this.pShowInstruction = new System.Windows.Forms.Panel();
            this.chkShowInstruction = new System.Windows.Forms.CheckBox();
            this.chkChangeShowIns = new System.Windows.Forms.CheckBox();
            this.pHideFromSurveyor = new System.Windows.Forms.Panel();
            this.chkHideFromSurveyor = new System.Windows.Forms.CheckBox();
            this.chkChangeHideFromSurveyor = new System.Windows.Forms.CheckBox();
            this.pHideBack = new System.Windows.Forms.Panel();
            this.chkHideBack = new System.Windows.Forms.CheckBox();
            this.chkChangeHideBack = new System.Windows.Forms.CheckBox();
            this.chkChangeStartNewPage = new System.Windows.Forms.CheckBox();
            this.chkStartNewPage = new System.Windows.Forms.CheckBox();
            this.pStartNewPage = new System.Windows.Forms.Panel();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.pnlAppendCoding = new System.Windows.Forms.Panel();
            this.chkAppendCodingToAnswers = new System.Windows.Forms.CheckBox();
            this.chkChangeAppendCodingToAnswers = new System.Windows.Forms.CheckBox();
            this.pnlTopicPercent = new System.Windows.Forms.Panel();
            this.nudTopicPercent = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.chkChangeTopicPercent = new System.Windows.Forms.CheckBox();
            this.pnlQuestionColor = new System.Windows.Forms.Panel();
            this.chkChangeColor = new System.Windows.Forms.CheckBox();
            this.colorQuestion = new SurveyToGo.ControlLib.ColorPicker();
            this.questionListView1 = new SurveyToGo.Builder.Controls.QuestionListView();
            this.pnlMissingValue.SuspendLayout();
            this.pnlHebrew.SuspendLayout();
            this.pnlExportAsText.SuspendLayout();
            this.pnlAllowNoAnswer.SuspendLayout();
            this.pShowInstruction.SuspendLayout();
            this.pHideFromSurveyor.SuspendLayout();
            this.pHideBack.SuspendLayout();
            this.pStartNewPage.SuspendLayout();
            this.pnlAdvanced.SuspendLayout();
            this.pnlAppendCoding.SuspendLayout();
            this.pnlTopicPercent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopicPercent)).BeginInit();
            this.pnlQuestionColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkChangeMissingValue
            // 
            this.chkChangeMissingValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkChangeMissingValue.AutoSize = true;
            this.chkChangeMissingValue.Location = new System.Drawing.Point(12, 237);
            this.chkChangeMissingValue.Name = "chkChangeMissingValue";
            this.chkChangeMissingValue.Size = new System.Drawing.Size(134, 17);
            this.chkChangeMissingValue.TabIndex = 1;
            this.chkChangeMissingValue.Text = "Change Missing Value:";
            this.chkChangeMissingValue.UseVisualStyleBackColor = true;
            this.chkChangeMissingValue.CheckedChanged += new System.EventHandler(this.chkChangeMissingValue_CheckedChanged);
            // 
            // txtMissingValue
            // 
            this.txtMissingValue.Location = new System.Drawing.Point(110, 4);
            this.txtMissingValue.Name = "txtMissingValue";
            this.txtMissingValue.Size = new System.Drawing.Size(100, 20);
            this.txtMissingValue.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "New Missing Value:";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(536, 495);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "Apply";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(626, 495);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnlMissingValue
            // 
            this.pnlMissingValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlMissingValue.Controls.Add(this.txtMissingValue);
            this.pnlMissingValue.Controls.Add(this.label1);
            this.pnlMissingValue.Enabled = false;
            this.pnlMissingValue.Location = new System.Drawing.Point(162, 231);
            this.pnlMissingValue.Name = "pnlMissingValue";
            this.pnlMissingValue.Size = new System.Drawing.Size(217, 32);
            this.pnlMissingValue.TabIndex = 2;
            // 
            // pnlHebrew
            // 
            this.pnlHebrew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlHebrew.Controls.Add(this.chkHebrew);
            this.pnlHebrew.Enabled = false;
            this.pnlHebrew.Location = new System.Drawing.Point(162, 269);
            this.pnlHebrew.Name = "pnlHebrew";
            this.pnlHebrew.Size = new System.Drawing.Size(217, 32);
            this.pnlHebrew.TabIndex = 4;
            // 
            // chkHebrew
            // 
            this.chkHebrew.AutoSize = true;
            this.chkHebrew.Location = new System.Drawing.Point(10, 6);
            this.chkHebrew.Name = "chkHebrew";
            this.chkHebrew.Size = new System.Drawing.Size(47, 17);
            this.chkHebrew.TabIndex = 0;
            this.chkHebrew.Text = "RTL";
            this.chkHebrew.ThreeState = true;
            this.chkHebrew.UseVisualStyleBackColor = true;
            this.chkHebrew.CheckStateChanged += new System.EventHandler(this.chkHebrew_CheckStateChanged);
            // 
            // chkChangeHebrew
            // 
            this.chkChangeHebrew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkChangeHebrew.AutoSize = true;
            this.chkChangeHebrew.Location = new System.Drawing.Point(12, 275);
            this.chkChangeHebrew.Name = "chkChangeHebrew";
            this.chkChangeHebrew.Size = new System.Drawing.Size(101, 17);
            this.chkChangeHebrew.TabIndex = 3;
            this.chkChangeHebrew.Text = "Change Layout:";
            this.chkChangeHebrew.UseVisualStyleBackColor = true;
            this.chkChangeHebrew.CheckedChanged += new System.EventHandler(this.chkChangeHebrew_CheckedChanged);
            // 
            // pnlExportAsText
            // 
            this.pnlExportAsText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlExportAsText.Controls.Add(this.chkExportAsText);
            this.pnlExportAsText.Enabled = false;
            this.pnlExportAsText.Location = new System.Drawing.Point(162, 307);
            this.pnlExportAsText.Name = "pnlExportAsText";
            this.pnlExportAsText.Size = new System.Drawing.Size(217, 32);
            this.pnlExportAsText.TabIndex = 6;
            // 
            // chkExportAsText
            // 
            this.chkExportAsText.AutoSize = true;
            this.chkExportAsText.Location = new System.Drawing.Point(10, 8);
            this.chkExportAsText.Name = "chkExportAsText";
            this.chkExportAsText.Size = new System.Drawing.Size(95, 17);
            this.chkExportAsText.TabIndex = 0;
            this.chkExportAsText.Text = "Export As Text";
            this.chkExportAsText.UseVisualStyleBackColor = true;
            // 
            // chkChangeExportAsText
            // 
            this.chkChangeExportAsText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkChangeExportAsText.AutoSize = true;
            this.chkChangeExportAsText.Location = new System.Drawing.Point(12, 315);
            this.chkChangeExportAsText.Name = "chkChangeExportAsText";
            this.chkChangeExportAsText.Size = new System.Drawing.Size(135, 17);
            this.chkChangeExportAsText.TabIndex = 5;
            this.chkChangeExportAsText.Text = "Change Export As Text";
            this.chkChangeExportAsText.UseVisualStyleBackColor = true;
            this.chkChangeExportAsText.CheckedChanged += new System.EventHandler(this.chkChangeExportAsText_CheckedChanged);
            // 
            // pnlAllowNoAnswer
            // 
            this.pnlAllowNoAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlAllowNoAnswer.Controls.Add(this.chkAllowNoAnswer);
            this.pnlAllowNoAnswer.Enabled = false;
            this.pnlAllowNoAnswer.Location = new System.Drawing.Point(162, 345);
            this.pnlAllowNoAnswer.Name = "pnlAllowNoAnswer";
            this.pnlAllowNoAnswer.Size = new System.Drawing.Size(217, 32);
            this.pnlAllowNoAnswer.TabIndex = 8;
            // 
            // chkAllowNoAnswer
            // 
            this.chkAllowNoAnswer.AutoSize = true;
            this.chkAllowNoAnswer.Location = new System.Drawing.Point(10, 8);
            this.chkAllowNoAnswer.Name = "chkAllowNoAnswer";
            this.chkAllowNoAnswer.Size = new System.Drawing.Size(106, 17);
            this.chkAllowNoAnswer.TabIndex = 0;
            this.chkAllowNoAnswer.Text = "Allow No Answer";
            this.chkAllowNoAnswer.UseVisualStyleBackColor = true;
            // 
            // chkChangeAllowNoAnswer
            // 
            this.chkChangeAllowNoAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkChangeAllowNoAnswer.AutoSize = true;
            this.chkChangeAllowNoAnswer.Location = new System.Drawing.Point(12, 353);
            this.chkChangeAllowNoAnswer.Name = "chkChangeAllowNoAnswer";
            this.chkChangeAllowNoAnswer.Size = new System.Drawing.Size(144, 17);
            this.chkChangeAllowNoAnswer.TabIndex = 7;
            this.chkChangeAllowNoAnswer.Text = "Change Allow no Answer";
            this.chkChangeAllowNoAnswer.UseVisualStyleBackColor = true;
            this.chkChangeAllowNoAnswer.CheckedChanged += new System.EventHandler(this.chkChangeAllowNoAnswer_CheckedChanged);
            // 
            // pShowInstruction
            // 
            this.pShowInstruction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pShowInstruction.Controls.Add(this.chkShowInstruction);
            this.pShowInstruction.Enabled = false;
            this.pShowInstruction.Location = new System.Drawing.Point(555, 229);
            this.pShowInstruction.Name = "pShowInstruction";
            this.pShowInstruction.Size = new System.Drawing.Size(151, 32);
            this.pShowInstruction.TabIndex = 10;
            // 
            // chkShowInstruction
            // 
            this.chkShowInstruction.AutoSize = true;
            this.chkShowInstruction.Location = new System.Drawing.Point(10, 8);
            this.chkShowInstruction.Name = "chkShowInstruction";
            this.chkShowInstruction.Size = new System.Drawing.Size(110, 17);
            this.chkShowInstruction.TabIndex = 0;
            this.chkShowInstruction.Text = "Show Instructions";
            this.chkShowInstruction.ThreeState = true;
            this.chkShowInstruction.UseVisualStyleBackColor = true;
            this.chkShowInstruction.CheckStateChanged += new System.EventHandler(this.chkShowInstruction_CheckedChanged);
            // 
            // chkChangeShowIns
            // 
            this.chkChangeShowIns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkChangeShowIns.AutoSize = true;
            this.chkChangeShowIns.Location = new System.Drawing.Point(385, 237);
            this.chkChangeShowIns.Name = "chkChangeShowIns";
            this.chkChangeShowIns.Size = new System.Drawing.Size(145, 17);
            this.chkChangeShowIns.TabIndex = 9;
            this.chkChangeShowIns.Text = "Change Show Instruction";
            this.chkChangeShowIns.UseVisualStyleBackColor = true;
            this.chkChangeShowIns.CheckedChanged += new System.EventHandler(this.chkChangeShowIns_CheckedChanged);
            // 
            // pHideFromSurveyor
            // 
            this.pHideFromSurveyor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pHideFromSurveyor.Controls.Add(this.chkHideFromSurveyor);
            this.pHideFromSurveyor.Enabled = false;
            this.pHideFromSurveyor.Location = new System.Drawing.Point(556, 269);
            this.pHideFromSurveyor.Name = "pHideFromSurveyor";
            this.pHideFromSurveyor.Size = new System.Drawing.Size(150, 32);
            this.pHideFromSurveyor.TabIndex = 14;
            // 
            // chkHideFromSurveyor
            // 
            this.chkHideFromSurveyor.AutoSize = true;
            this.chkHideFromSurveyor.Location = new System.Drawing.Point(10, 8);
            this.chkHideFromSurveyor.Name = "chkHideFromSurveyor";
            this.chkHideFromSurveyor.Size = new System.Drawing.Size(119, 17);
            this.chkHideFromSurveyor.TabIndex = 0;
            this.chkHideFromSurveyor.Text = "Hide From Surveyor";
            this.chkHideFromSurveyor.UseVisualStyleBackColor = true;
            // 
            // chkChangeHideFromSurveyor
            // 
            this.chkChangeHideFromSurveyor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkChangeHideFromSurveyor.AutoSize = true;
            this.chkChangeHideFromSurveyor.Location = new System.Drawing.Point(386, 277);
            this.chkChangeHideFromSurveyor.Name = "chkChangeHideFromSurveyor";
            this.chkChangeHideFromSurveyor.Size = new System.Drawing.Size(159, 17);
            this.chkChangeHideFromSurveyor.TabIndex = 13;
            this.chkChangeHideFromSurveyor.Text = "Change Hide From Surveyor";
            this.chkChangeHideFromSurveyor.UseVisualStyleBackColor = true;
            this.chkChangeHideFromSurveyor.CheckedChanged += new System.EventHandler(this.chkChangeHideFromSurveyor_CheckedChanged);
            // 
            // pHideBack
            // 
            this.pHideBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pHideBack.Controls.Add(this.chkHideBack);
            this.pHideBack.Enabled = false;
            this.pHideBack.Location = new System.Drawing.Point(556, 307);
            this.pHideBack.Name = "pHideBack";
            this.pHideBack.Size = new System.Drawing.Size(150, 32);
            this.pHideBack.TabIndex = 16;
            // 
            // chkHideBack
            // 
            this.chkHideBack.AutoSize = true;
            this.chkHideBack.Location = new System.Drawing.Point(10, 8);
            this.chkHideBack.Name = "chkHideBack";
            this.chkHideBack.Size = new System.Drawing.Size(76, 17);
            this.chkHideBack.TabIndex = 0;
            this.chkHideBack.Text = "Hide Back";
            this.chkHideBack.UseVisualStyleBackColor = true;
            // 
            // chkChangeHideBack
            // 
            this.chkChangeHideBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkChangeHideBack.AutoSize = true;
            this.chkChangeHideBack.Location = new System.Drawing.Point(386, 315);
            this.chkChangeHideBack.Name = "chkChangeHideBack";
            this.chkChangeHideBack.Size = new System.Drawing.Size(116, 17);
            this.chkChangeHideBack.TabIndex = 15;
            this.chkChangeHideBack.Text = "Change Hide Back";
            this.chkChangeHideBack.UseVisualStyleBackColor = true;
            this.chkChangeHideBack.CheckedChanged += new System.EventHandler(this.chkChangeHideBack_CheckedChanged);
            // 
            // chkChangeStartNewPage
            // 
            this.chkChangeStartNewPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkChangeStartNewPage.AutoSize = true;
            this.chkChangeStartNewPage.Location = new System.Drawing.Point(386, 353);
            this.chkChangeStartNewPage.Name = "chkChangeStartNewPage";
            this.chkChangeStartNewPage.Size = new System.Drawing.Size(152, 17);
            this.chkChangeStartNewPage.TabIndex = 17;
            this.chkChangeStartNewPage.Text = "Change Starts a new page";
            this.chkChangeStartNewPage.UseVisualStyleBackColor = true;
            this.chkChangeStartNewPage.CheckedChanged += new System.EventHandler(this.chkChangeStartNewPage_CheckedChanged);
            // 
            // chkStartNewPage
            // 
            this.chkStartNewPage.AutoSize = true;
            this.chkStartNewPage.Location = new System.Drawing.Point(10, 8);
            this.chkStartNewPage.Name = "chkStartNewPage";
            this.chkStartNewPage.Size = new System.Drawing.Size(112, 17);
            this.chkStartNewPage.TabIndex = 0;
            this.chkStartNewPage.Text = "Starts a new page";
            this.chkStartNewPage.UseVisualStyleBackColor = true;
            // 
            // pStartNewPage
            // 
            this.pStartNewPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pStartNewPage.Controls.Add(this.chkStartNewPage);
            this.pStartNewPage.Enabled = false;
            this.pStartNewPage.Location = new System.Drawing.Point(556, 345);
            this.pStartNewPage.Name = "pStartNewPage";
            this.pStartNewPage.Size = new System.Drawing.Size(150, 32);
            this.pStartNewPage.TabIndex = 18;
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlAdvanced.Controls.Add(this.pnlAppendCoding);
            this.pnlAdvanced.Controls.Add(this.chkChangeAppendCodingToAnswers);
            this.pnlAdvanced.Location = new System.Drawing.Point(6, 435);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(699, 54);
            this.pnlAdvanced.TabIndex = 19;
            // 
            // pnlAppendCoding
            // 
            this.pnlAppendCoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlAppendCoding.Controls.Add(this.chkAppendCodingToAnswers);
            this.pnlAppendCoding.Enabled = false;
            this.pnlAppendCoding.Location = new System.Drawing.Point(156, 3);
            this.pnlAppendCoding.Name = "pnlAppendCoding";
            this.pnlAppendCoding.Size = new System.Drawing.Size(217, 32);
            this.pnlAppendCoding.TabIndex = 10;
            // 
            // chkAppendCodingToAnswers
            // 
            this.chkAppendCodingToAnswers.AutoSize = true;
            this.chkAppendCodingToAnswers.Location = new System.Drawing.Point(10, 8);
            this.chkAppendCodingToAnswers.Name = "chkAppendCodingToAnswers";
            this.chkAppendCodingToAnswers.Size = new System.Drawing.Size(99, 17);
            this.chkAppendCodingToAnswers.TabIndex = 0;
            this.chkAppendCodingToAnswers.Text = "Append Coding";
            this.chkAppendCodingToAnswers.UseVisualStyleBackColor = true;
            // 
            // chkChangeAppendCodingToAnswers
            // 
            this.chkChangeAppendCodingToAnswers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkChangeAppendCodingToAnswers.AutoSize = true;
            this.chkChangeAppendCodingToAnswers.Location = new System.Drawing.Point(6, 6);
            this.chkChangeAppendCodingToAnswers.Name = "chkChangeAppendCodingToAnswers";
            this.chkChangeAppendCodingToAnswers.Size = new System.Drawing.Size(139, 17);
            this.chkChangeAppendCodingToAnswers.TabIndex = 9;
            this.chkChangeAppendCodingToAnswers.Text = "Change Append Coding";
            this.chkChangeAppendCodingToAnswers.UseVisualStyleBackColor = true;
            this.chkChangeAppendCodingToAnswers.CheckedChanged += new System.EventHandler(this.chkChangeAppendCodingToAnswers_CheckedChanged);
            // 
            // pnlTopicPercent
            // 
            this.pnlTopicPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTopicPercent.Controls.Add(this.nudTopicPercent);
            this.pnlTopicPercent.Controls.Add(this.label2);
            this.pnlTopicPercent.Enabled = false;
            this.pnlTopicPercent.Location = new System.Drawing.Point(162, 383);
            this.pnlTopicPercent.Name = "pnlTopicPercent";
            this.pnlTopicPercent.Size = new System.Drawing.Size(217, 32);
            this.pnlTopicPercent.TabIndex = 21;
            // 
            // nudTopicPercent
            // 
            this.nudTopicPercent.Location = new System.Drawing.Point(121, 6);
            this.nudTopicPercent.Name = "nudTopicPercent";
            this.nudTopicPercent.Size = new System.Drawing.Size(89, 20);
            this.nudTopicPercent.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "New Percent Values:";
            // 
            // chkChangeTopicPercent
            // 
            this.chkChangeTopicPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkChangeTopicPercent.AutoSize = true;
            this.chkChangeTopicPercent.Location = new System.Drawing.Point(12, 391);
            this.chkChangeTopicPercent.Name = "chkChangeTopicPercent";
            this.chkChangeTopicPercent.Size = new System.Drawing.Size(133, 17);
            this.chkChangeTopicPercent.TabIndex = 20;
            this.chkChangeTopicPercent.Text = "Change Topic Percent";
            this.chkChangeTopicPercent.UseVisualStyleBackColor = true;
            this.chkChangeTopicPercent.CheckedChanged += new System.EventHandler(this.chkChangeTopicPercent_CheckedChanged);
            // 
            // pnlQuestionColor
            // 
            this.pnlQuestionColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlQuestionColor.Controls.Add(this.colorQuestion);
            this.pnlQuestionColor.Enabled = false;
            this.pnlQuestionColor.Location = new System.Drawing.Point(555, 383);
            this.pnlQuestionColor.Name = "pnlQuestionColor";
            this.pnlQuestionColor.Size = new System.Drawing.Size(151, 32);
            this.pnlQuestionColor.TabIndex = 23;
            // 
            // chkChangeColor
            // 
            this.chkChangeColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkChangeColor.AutoSize = true;
            this.chkChangeColor.Location = new System.Drawing.Point(386, 391);
            this.chkChangeColor.Name = "chkChangeColor";
            this.chkChangeColor.Size = new System.Drawing.Size(135, 17);
            this.chkChangeColor.TabIndex = 22;
            this.chkChangeColor.Text = "Change Question Color";
            this.chkChangeColor.UseVisualStyleBackColor = true;
            this.chkChangeColor.CheckedChanged += new System.EventHandler(this.chkChangeColor_CheckedChanged);
            // 
            // colorQuestion
            // 
            this.colorQuestion.Color = System.Drawing.Color.Black;
            this.colorQuestion.Location = new System.Drawing.Point(10, 7);
            this.colorQuestion.Name = "colorQuestion";
            this.colorQuestion.ShowColorName = false;
            this.colorQuestion.Size = new System.Drawing.Size(120, 19);
            this.colorQuestion.TabIndex = 56;
            // 
            // questionListView1
            // 
            this.questionListView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.questionListView1.Location = new System.Drawing.Point(12, 22);
            this.questionListView1.Name = "questionListView1";
            this.questionListView1.Size = new System.Drawing.Size(702, 202);
            this.questionListView1.TabIndex = 0;
            // 
            // EditQuestionProps
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(726, 530);
            this.Controls.Add(this.pnlQuestionColor);
            this.Controls.Add(this.chkChangeColor);
            this.Controls.Add(this.pnlTopicPercent);
            this.Controls.Add(this.chkChangeTopicPercent);
            this.Controls.Add(this.pnlAdvanced);
            this.Controls.Add(this.chkChangeStartNewPage);
            this.Controls.Add(this.pStartNewPage);
            this.Controls.Add(this.pHideBack);
            this.Controls.Add(this.chkChangeHideBack);
            this.Controls.Add(this.pHideFromSurveyor);
            this.Controls.Add(this.chkChangeHideFromSurveyor);
            this.Controls.Add(this.pShowInstruction);
            this.Controls.Add(this.pnlAllowNoAnswer);
            this.Controls.Add(this.chkChangeShowIns);
            this.Controls.Add(this.chkChangeAllowNoAnswer);
            this.Controls.Add(this.pnlExportAsText);
            this.Controls.Add(this.chkChangeExportAsText);
            this.Controls.Add(this.pnlHebrew);
            this.Controls.Add(this.chkChangeHebrew);
            this.Controls.Add(this.pnlMissingValue);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkChangeMissingValue);
            this.Controls.Add(this.questionListView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditQuestionProps";
            this.Text = "Edit Multiple Question";
            this.pnlMissingValue.ResumeLayout(false);
            this.pnlMissingValue.PerformLayout();
            this.pnlHebrew.ResumeLayout(false);
            this.pnlHebrew.PerformLayout();
            this.pnlExportAsText.ResumeLayout(false);
            this.pnlExportAsText.PerformLayout();
            this.pnlAllowNoAnswer.ResumeLayout(false);
            this.pnlAllowNoAnswer.PerformLayout();
            this.pShowInstruction.ResumeLayout(false);
            this.pShowInstruction.PerformLayout();
            this.pHideFromSurveyor.ResumeLayout(false);
            this.pHideFromSurveyor.PerformLayout();
            this.pHideBack.ResumeLayout(false);
            this.pHideBack.PerformLayout();
            this.pStartNewPage.ResumeLayout(false);
            this.pStartNewPage.PerformLayout();
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            this.pnlAppendCoding.ResumeLayout(false);
            this.pnlAppendCoding.PerformLayout();
            this.pnlTopicPercent.ResumeLayout(false);
            this.pnlTopicPercent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopicPercent)).EndInit();
            this.pnlQuestionColor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.QuestionListView questionListView1;
        private System.Windows.Forms.CheckBox chkChangeMissingValue;
        private System.Windows.Forms.TextBox txtMissingValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlMissingValue;
        private System.Windows.Forms.Panel pnlHebrew;
        private System.Windows.Forms.CheckBox chkHebrew;
        private System.Windows.Forms.CheckBox chkChangeHebrew;
        private System.Windows.Forms.Panel pnlExportAsText;
        private System.Windows.Forms.CheckBox chkExportAsText;
        private System.Windows.Forms.CheckBox chkChangeExportAsText;
        private System.Windows.Forms.Panel pnlAllowNoAnswer;
        private System.Windows.Forms.CheckBox chkAllowNoAnswer;
        private System.Windows.Forms.CheckBox chkChangeAllowNoAnswer;
        private System.Windows.Forms.Panel pShowInstruction;
        private System.Windows.Forms.CheckBox chkShowInstruction;
        private System.Windows.Forms.CheckBox chkChangeShowIns;
        private System.Windows.Forms.Panel pHideFromSurveyor;
        private System.Windows.Forms.CheckBox chkHideFromSurveyor;
        private System.Windows.Forms.CheckBox chkChangeHideFromSurveyor;
        private System.Windows.Forms.Panel pHideBack;
        private System.Windows.Forms.CheckBox chkHideBack;
        private System.Windows.Forms.CheckBox chkChangeHideBack;
        private System.Windows.Forms.CheckBox chkChangeStartNewPage;
        private System.Windows.Forms.CheckBox chkStartNewPage;
        private System.Windows.Forms.Panel pStartNewPage;
        private System.Windows.Forms.Panel pnlAdvanced;
        private System.Windows.Forms.Panel pnlAppendCoding;
        private System.Windows.Forms.CheckBox chkAppendCodingToAnswers;
        private System.Windows.Forms.CheckBox chkChangeAppendCodingToAnswers;
        private System.Windows.Forms.Panel pnlTopicPercent;
        private System.Windows.Forms.NumericUpDown nudTopicPercent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkChangeTopicPercent;
        private System.Windows.Forms.Panel pnlQuestionColor;
        private System.Windows.Forms.CheckBox chkChangeColor;
        private SurveyToGo.ControlLib.ColorPicker colorQuestion;
        
    }
}
