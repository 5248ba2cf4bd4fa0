using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SurveyToGo.Builder.AnswerScales
{
    public partial class AnswerScalesEditor : Form
    {
        private class ScaleItem : ListViewItem
        {
            public SurveyToGo.Logic.SurveyScale Data;

            public ScaleItem(SurveyToGo.Logic.SurveyScale inData)
            {
                this.Data = inData;
                RefreshItem();
            }

            public void RefreshItem()
            {
                this.Text = this.ToString();
            }

            public override string ToString()
            {
                return this.Data.Name;
            }
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.SplitContainer spltMain;
		private SplitContainer splitContainer2;
		private SplitContainer splLeft;
		private ListView lstSources;
		private Button btnAdd;
		private Button btnRemove;
		private Button btnOK;
		private Button btnCancel;
		private SplitContainer spltRight;
		private TextBox txtListSourceName;
		private Label lblAnswerScaleName;
		private ColumnHeader columnHeader1;
		private Button btnExport;
		private Button btnCopy;
		private TextBox txtDesc;
		private Label label1;
		private SurveyToGo.Builder.Controls.AnwersGrid anwersGrid1;
		private Button btnCreateName;
		private Button btnReIndex;
		private Button buttonAddMultiTopics;
		private Button btnAddStd;
		private Button btnMultiupdate;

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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnswerScalesEditor));
			this.spltMain = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.splLeft = new System.Windows.Forms.SplitContainer();
			this.lstSources = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.spltRight = new System.Windows.Forms.SplitContainer();
			this.btnMultiupdate = new System.Windows.Forms.Button();
			this.btnAddStd = new System.Windows.Forms.Button();
			this.buttonAddMultiTopics = new System.Windows.Forms.Button();
			this.btnReIndex = new System.Windows.Forms.Button();
			this.btnCreateName = new System.Windows.Forms.Button();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtListSourceName = new System.Windows.Forms.TextBox();
			this.lblAnswerScaleName = new System.Windows.Forms.Label();
			this.anwersGrid1 = new SurveyToGo.Builder.Controls.AnwersGrid();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.spltMain.Panel1.SuspendLayout();
			this.spltMain.Panel2.SuspendLayout();
			this.spltMain.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.splLeft.Panel1.SuspendLayout();
			this.splLeft.Panel2.SuspendLayout();
			this.splLeft.SuspendLayout();
			this.spltRight.Panel1.SuspendLayout();
			this.spltRight.Panel2.SuspendLayout();
			this.spltRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.anwersGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// spltMain
			// 
			this.spltMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spltMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.spltMain.IsSplitterFixed = true;
			this.spltMain.Location = new System.Drawing.Point(0, 0);
			this.spltMain.Name = "spltMain";
			this.spltMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// spltMain.Panel1
			// 
			this.spltMain.Panel1.Controls.Add(this.splitContainer2);
			// 
			// spltMain.Panel2
			// 
			this.spltMain.Panel2.Controls.Add(this.btnExport);
			this.spltMain.Panel2.Controls.Add(this.btnOK);
			this.spltMain.Panel2.Controls.Add(this.btnCancel);
			this.spltMain.Size = new System.Drawing.Size(929, 424);
			this.spltMain.SplitterDistance = 364;
			this.spltMain.TabIndex = 0;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.splLeft);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.spltRight);
			this.splitContainer2.Size = new System.Drawing.Size(929, 364);
			this.splitContainer2.SplitterDistance = 249;
			this.splitContainer2.TabIndex = 0;
			// 
			// splLeft
			// 
			this.splLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splLeft.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splLeft.IsSplitterFixed = true;
			this.splLeft.Location = new System.Drawing.Point(0, 0);
			this.splLeft.Name = "splLeft";
			this.splLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splLeft.Panel1
			// 
			this.splLeft.Panel1.Controls.Add(this.lstSources);
			// 
			// splLeft.Panel2
			// 
			this.splLeft.Panel2.Controls.Add(this.btnCopy);
			this.splLeft.Panel2.Controls.Add(this.btnAdd);
			this.splLeft.Panel2.Controls.Add(this.btnRemove);
			this.splLeft.Size = new System.Drawing.Size(249, 364);
			this.splLeft.SplitterDistance = 318;
			this.splLeft.TabIndex = 0;
			// 
			// lstSources
			// 
			this.lstSources.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.lstSources.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstSources.FullRowSelect = true;
			this.lstSources.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lstSources.HideSelection = false;
			this.lstSources.Location = new System.Drawing.Point(0, 0);
			this.lstSources.MultiSelect = false;
			this.lstSources.Name = "lstSources";
			this.lstSources.Size = new System.Drawing.Size(249, 318);
			this.lstSources.TabIndex = 0;
			this.lstSources.UseCompatibleStateImageBehavior = false;
			this.lstSources.View = System.Windows.Forms.View.Details;
			this.lstSources.SelectedIndexChanged += new System.EventHandler(this.lstSources_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 235;
			// 
			// btnCopy
			// 
			this.btnCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.btnCopy.Location = new System.Drawing.Point(176, 3);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(53, 33);
			this.btnCopy.TabIndex = 2;
			this.btnCopy.Text = "Copy";
			this.btnCopy.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnCopy.UseVisualStyleBackColor = true;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.btnAdd.Location = new System.Drawing.Point(94, 3);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(40, 33);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "+";
			this.btnAdd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.btnRemove.Location = new System.Drawing.Point(34, 3);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(40, 33);
			this.btnRemove.TabIndex = 0;
			this.btnRemove.Text = "-";
			this.btnRemove.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// spltRight
			// 
			this.spltRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spltRight.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.spltRight.IsSplitterFixed = true;
			this.spltRight.Location = new System.Drawing.Point(0, 0);
			this.spltRight.Name = "spltRight";
			this.spltRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// spltRight.Panel1
			// 
			this.spltRight.Panel1.Controls.Add(this.anwersGrid1);
			// 
			// spltRight.Panel2
			// 
			this.spltRight.Panel2.Controls.Add(this.btnMultiupdate);
			this.spltRight.Panel2.Controls.Add(this.btnAddStd);
			this.spltRight.Panel2.Controls.Add(this.buttonAddMultiTopics);
			this.spltRight.Panel2.Controls.Add(this.btnReIndex);
			this.spltRight.Panel2.Controls.Add(this.btnCreateName);
			this.spltRight.Panel2.Controls.Add(this.txtDesc);
			this.spltRight.Panel2.Controls.Add(this.label1);
			this.spltRight.Panel2.Controls.Add(this.txtListSourceName);
			this.spltRight.Panel2.Controls.Add(this.lblAnswerScaleName);
			this.spltRight.Size = new System.Drawing.Size(676, 364);
			this.spltRight.SplitterDistance = 285;
			this.spltRight.TabIndex = 0;
			// 
			// btnMultiupdate
			// 
			this.btnMultiupdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMultiupdate.Image = ((System.Drawing.Image)(resources.GetObject("btnMultiupdate.Image")));
			this.btnMultiupdate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnMultiupdate.Location = new System.Drawing.Point(482, 6);
			this.btnMultiupdate.Name = "btnMultiupdate";
			this.btnMultiupdate.Size = new System.Drawing.Size(88, 23);
			this.btnMultiupdate.TabIndex = 6;
			this.btnMultiupdate.Text = "  &Multi-Upd";
			this.btnMultiupdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnMultiupdate.UseVisualStyleBackColor = true;
			this.btnMultiupdate.Click += new System.EventHandler(this.btnMultiupdate_Click);
			// 
			// btnAddStd
			// 
			this.btnAddStd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddStd.Location = new System.Drawing.Point(576, 31);
			this.btnAddStd.Name = "btnAddStd";
			this.btnAddStd.Size = new System.Drawing.Size(88, 23);
			this.btnAddStd.TabIndex = 5;
			this.btnAddStd.Text = "Auto Scale";
			this.btnAddStd.UseVisualStyleBackColor = true;
			this.btnAddStd.Click += new System.EventHandler(this.btnAddStd_Click);
			// 
			// buttonAddMultiTopics
			// 
			this.buttonAddMultiTopics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAddMultiTopics.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddMultiTopics.Image")));
			this.buttonAddMultiTopics.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAddMultiTopics.Location = new System.Drawing.Point(576, 6);
			this.buttonAddMultiTopics.Name = "buttonAddMultiTopics";
			this.buttonAddMultiTopics.Size = new System.Drawing.Size(88, 23);
			this.buttonAddMultiTopics.TabIndex = 3;
			this.buttonAddMultiTopics.Text = "  &Multi-Add";
			this.buttonAddMultiTopics.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAddMultiTopics.UseVisualStyleBackColor = true;
			this.buttonAddMultiTopics.Click += new System.EventHandler(this.buttonAddMultiTopics_Click);
			// 
			// btnReIndex
			// 
			this.btnReIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnReIndex.Location = new System.Drawing.Point(482, 33);
			this.btnReIndex.Name = "btnReIndex";
			this.btnReIndex.Size = new System.Drawing.Size(88, 23);
			this.btnReIndex.TabIndex = 4;
			this.btnReIndex.Text = "ReIndex";
			this.btnReIndex.UseVisualStyleBackColor = true;
			this.btnReIndex.Click += new System.EventHandler(this.btnReIndex_Click);
			// 
			// btnCreateName
			// 
			this.btnCreateName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCreateName.Location = new System.Drawing.Point(310, 6);
			this.btnCreateName.Name = "btnCreateName";
			this.btnCreateName.Size = new System.Drawing.Size(83, 23);
			this.btnCreateName.TabIndex = 2;
			this.btnCreateName.Text = "Create Name";
			this.btnCreateName.UseVisualStyleBackColor = true;
			this.btnCreateName.Click += new System.EventHandler(this.btnCreateName_Click);
			// 
			// txtDesc
			// 
			this.txtDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDesc.Location = new System.Drawing.Point(112, 33);
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(281, 20);
			this.txtDesc.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Scale Description:";
			// 
			// txtListSourceName
			// 
			this.txtListSourceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtListSourceName.Location = new System.Drawing.Point(112, 7);
			this.txtListSourceName.Name = "txtListSourceName";
			this.txtListSourceName.Size = new System.Drawing.Size(192, 20);
			this.txtListSourceName.TabIndex = 0;
			// 
			// lblAnswerScaleName
			// 
			this.lblAnswerScaleName.AutoSize = true;
			this.lblAnswerScaleName.Location = new System.Drawing.Point(12, 10);
			this.lblAnswerScaleName.Name = "lblAnswerScaleName";
			this.lblAnswerScaleName.Size = new System.Drawing.Size(68, 13);
			this.lblAnswerScaleName.TabIndex = 0;
			this.lblAnswerScaleName.Text = "Scale Name:";
			// 
			// anwersGrid1
			// 
			this.anwersGrid1.AllowUserToAddRows = false;
			this.anwersGrid1.AllowUserToDeleteRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.anwersGrid1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.anwersGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.anwersGrid1.Location = new System.Drawing.Point(0, 0);
			this.anwersGrid1.Name = "anwersGrid1";
			this.anwersGrid1.Size = new System.Drawing.Size(676, 285);
			this.anwersGrid1.TabIndex = 0;
			// 
			// btnExport
			// 
			this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnExport.Location = new System.Drawing.Point(12, 21);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(154, 23);
			this.btnExport.TabIndex = 2;
			this.btnExport.Text = "Export All Scales";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(750, 21);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(842, 21);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// AnswerScalesEditor
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(929, 424);
			this.Controls.Add(this.spltMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AnswerScalesEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Answer Scales";
			this.Load += new System.EventHandler(this.ListSourceEditor_Load);
			this.spltMain.Panel1.ResumeLayout(false);
			this.spltMain.Panel2.ResumeLayout(false);
			this.spltMain.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.splLeft.Panel1.ResumeLayout(false);
			this.splLeft.Panel2.ResumeLayout(false);
			this.splLeft.ResumeLayout(false);
			this.spltRight.Panel1.ResumeLayout(false);
			this.spltRight.Panel2.ResumeLayout(false);
			this.spltRight.Panel2.PerformLayout();
			this.spltRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.anwersGrid1)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
