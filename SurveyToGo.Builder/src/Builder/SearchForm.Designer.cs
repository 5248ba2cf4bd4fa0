namespace SurveyToGo.Builder
{
    partial class SearchForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForm));
            this.btnSearch = new System.Windows.Forms.Button();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lvResults = new System.Windows.Forms.ListView();
            this.Question = new System.Windows.Forms.ColumnHeader();
            this.QuestionPart = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lLblSelectAll = new System.Windows.Forms.LinkLabel();
            this.lLblClearAll = new System.Windows.Forms.LinkLabel();
            this.lblResultcounter = new System.Windows.Forms.Label();
            this.lblItemsFound = new System.Windows.Forms.Label();
            this.tvSearchBy = new System.Windows.Forms.TreeView();
            this.grpByText = new System.Windows.Forms.GroupBox();
            this.grpByScale = new System.Windows.Forms.GroupBox();
            this.lblByScale = new System.Windows.Forms.Label();
            this.ddlScales = new System.Windows.Forms.ComboBox();
            this.rbByText = new System.Windows.Forms.RadioButton();
            this.rbByScale = new System.Windows.Forms.RadioButton();
            this.grpByText.SuspendLayout();
            this.grpByScale.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(326, 265);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(91, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tbSearch
            // 
            this.tbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSearch.Location = new System.Drawing.Point(114, 13);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(285, 20);
            this.tbSearch.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Enter text to search:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 305);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Search results";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Search by:";
            // 
            // lvResults
            // 
            this.lvResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Question,
            this.QuestionPart});
            this.lvResults.FullRowSelect = true;
            this.lvResults.HideSelection = false;
            this.lvResults.Location = new System.Drawing.Point(20, 324);
            this.lvResults.MultiSelect = false;
            this.lvResults.Name = "lvResults";
            this.lvResults.Size = new System.Drawing.Size(397, 241);
            this.lvResults.TabIndex = 3;
            this.lvResults.UseCompatibleStateImageBehavior = false;
            this.lvResults.View = System.Windows.Forms.View.Details;
            this.lvResults.SelectedIndexChanged += new System.EventHandler(this.lvResults_SelectedIndexChanged);
            // 
            // Question
            // 
            this.Question.Text = "Location";
            this.Question.Width = 166;
            // 
            // QuestionPart
            // 
            this.QuestionPart.Text = "Part";
            this.QuestionPart.Width = 93;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Location = new System.Drawing.Point(1, 296);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(434, 2);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // lLblSelectAll
            // 
            this.lLblSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lLblSelectAll.AutoSize = true;
            this.lLblSelectAll.Location = new System.Drawing.Point(303, 39);
            this.lLblSelectAll.Name = "lLblSelectAll";
            this.lLblSelectAll.Size = new System.Drawing.Size(50, 13);
            this.lLblSelectAll.TabIndex = 11;
            this.lLblSelectAll.TabStop = true;
            this.lLblSelectAll.Text = "Select all";
            this.lLblSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblSelectAll_LinkClicked);
            // 
            // lLblClearAll
            // 
            this.lLblClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lLblClearAll.AutoSize = true;
            this.lLblClearAll.Location = new System.Drawing.Point(355, 39);
            this.lLblClearAll.Name = "lLblClearAll";
            this.lLblClearAll.Size = new System.Drawing.Size(44, 13);
            this.lLblClearAll.TabIndex = 12;
            this.lLblClearAll.TabStop = true;
            this.lLblClearAll.Text = "Clear all";
            this.lLblClearAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lLblClearAll_LinkClicked);
            // 
            // lblResultcounter
            // 
            this.lblResultcounter.AutoSize = true;
            this.lblResultcounter.Location = new System.Drawing.Point(210, 305);
            this.lblResultcounter.Name = "lblResultcounter";
            this.lblResultcounter.Size = new System.Drawing.Size(13, 13);
            this.lblResultcounter.TabIndex = 13;
            this.lblResultcounter.Text = "0";
            // 
            // lblItemsFound
            // 
            this.lblItemsFound.AutoSize = true;
            this.lblItemsFound.Location = new System.Drawing.Point(224, 305);
            this.lblItemsFound.Name = "lblItemsFound";
            this.lblItemsFound.Size = new System.Drawing.Size(61, 13);
            this.lblItemsFound.TabIndex = 15;
            this.lblItemsFound.Text = "items found";
            // 
            // tvSearchBy
            // 
            this.tvSearchBy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvSearchBy.CheckBoxes = true;
            this.tvSearchBy.Location = new System.Drawing.Point(9, 56);
            this.tvSearchBy.Name = "tvSearchBy";
            this.tvSearchBy.Size = new System.Drawing.Size(390, 100);
            this.tvSearchBy.TabIndex = 16;
            this.tvSearchBy.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvSearchBy_NodeMouseClick);
            // 
            // grpByText
            // 
            this.grpByText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpByText.Controls.Add(this.label1);
            this.grpByText.Controls.Add(this.tvSearchBy);
            this.grpByText.Controls.Add(this.tbSearch);
            this.grpByText.Controls.Add(this.label2);
            this.grpByText.Controls.Add(this.lLblSelectAll);
            this.grpByText.Controls.Add(this.lLblClearAll);
            this.grpByText.Location = new System.Drawing.Point(12, 12);
            this.grpByText.Name = "grpByText";
            this.grpByText.Size = new System.Drawing.Size(405, 167);
            this.grpByText.TabIndex = 1;
            this.grpByText.TabStop = false;
            // 
            // grpByScale
            // 
            this.grpByScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpByScale.Controls.Add(this.lblByScale);
            this.grpByScale.Controls.Add(this.ddlScales);
            this.grpByScale.Enabled = false;
            this.grpByScale.Location = new System.Drawing.Point(12, 185);
            this.grpByScale.Name = "grpByScale";
            this.grpByScale.Size = new System.Drawing.Size(405, 68);
            this.grpByScale.TabIndex = 2;
            this.grpByScale.TabStop = false;
            // 
            // lblByScale
            // 
            this.lblByScale.AutoSize = true;
            this.lblByScale.Location = new System.Drawing.Point(6, 24);
            this.lblByScale.Name = "lblByScale";
            this.lblByScale.Size = new System.Drawing.Size(68, 13);
            this.lblByScale.TabIndex = 3;
            this.lblByScale.Text = "Select scale:";
            // 
            // ddlScales
            // 
            this.ddlScales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlScales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlScales.FormattingEnabled = true;
            this.ddlScales.Location = new System.Drawing.Point(80, 21);
            this.ddlScales.Name = "ddlScales";
            this.ddlScales.Size = new System.Drawing.Size(319, 21);
            this.ddlScales.TabIndex = 0;
            // 
            // rbByText
            // 
            this.rbByText.AutoSize = true;
            this.rbByText.Checked = true;
            this.rbByText.Location = new System.Drawing.Point(26, 9);
            this.rbByText.Name = "rbByText";
            this.rbByText.Size = new System.Drawing.Size(98, 17);
            this.rbByText.TabIndex = 0;
            this.rbByText.TabStop = true;
            this.rbByText.Text = "Search By Text";
            this.rbByText.UseVisualStyleBackColor = true;
            this.rbByText.CheckedChanged += new System.EventHandler(this.rbByText_CheckedChanged);
            // 
            // rbByScale
            // 
            this.rbByScale.AutoSize = true;
            this.rbByScale.Location = new System.Drawing.Point(26, 182);
            this.rbByScale.Name = "rbByScale";
            this.rbByScale.Size = new System.Drawing.Size(104, 17);
            this.rbByScale.TabIndex = 16;
            this.rbByScale.Text = "Search By Scale";
            this.rbByScale.UseVisualStyleBackColor = true;
            this.rbByScale.CheckedChanged += new System.EventHandler(this.rbByScale_CheckedChanged);
            // 
            // SearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 577);
            this.Controls.Add(this.rbByScale);
            this.Controls.Add(this.rbByText);
            this.Controls.Add(this.grpByScale);
            this.Controls.Add(this.grpByText);
            this.Controls.Add(this.lblItemsFound);
            this.Controls.Add(this.lblResultcounter);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lvResults);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(311, 397);
            this.Name = "SearchForm";
            this.ShowInTaskbar = false;
            this.Text = "Search";
            this.Load += new System.EventHandler(this.SearchForm_Load);
            this.grpByText.ResumeLayout(false);
            this.grpByText.PerformLayout();
            this.grpByScale.ResumeLayout(false);
            this.grpByScale.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView lvResults;
        private System.Windows.Forms.ColumnHeader Question;
        private System.Windows.Forms.ColumnHeader QuestionPart;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel lLblSelectAll;
        private System.Windows.Forms.LinkLabel lLblClearAll;
        private System.Windows.Forms.Label lblResultcounter;
        private System.Windows.Forms.Label lblItemsFound;
        private System.Windows.Forms.TreeView tvSearchBy;
        private System.Windows.Forms.GroupBox grpByText;
        private System.Windows.Forms.GroupBox grpByScale;
        private System.Windows.Forms.RadioButton rbByText;
        private System.Windows.Forms.Label lblByScale;
        private System.Windows.Forms.ComboBox ddlScales;
        private System.Windows.Forms.RadioButton rbByScale;
    }
}
