namespace CommonControls.Quotas
{
    partial class EditQuotaControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lnkExportUsers = new System.Windows.Forms.LinkLabel();
            this.dgQuotasEditor = new CommonControls.Quotas.QuotasEditor();
            this.lnkExportGlobal = new System.Windows.Forms.LinkLabel();
            this.dgGlobalQuotas = new System.Windows.Forms.DataGridView();
            this.lblGlobal = new System.Windows.Forms.Label();
            this.sfdExcels = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGlobalQuotas)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lnkExportUsers);
            this.splitContainer1.Panel1.Controls.Add(this.dgQuotasEditor);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lnkExportGlobal);
            this.splitContainer1.Panel2.Controls.Add(this.dgGlobalQuotas);
            this.splitContainer1.Panel2.Controls.Add(this.lblGlobal);
            this.splitContainer1.Size = new System.Drawing.Size(722, 486);
            this.splitContainer1.SplitterDistance = 236;
            this.splitContainer1.TabIndex = 7;
            // 
            // lnkExportUsers
            // 
            this.lnkExportUsers.AutoSize = true;
            this.lnkExportUsers.Location = new System.Drawing.Point(79, 2);
            this.lnkExportUsers.Name = "lnkExportUsers";
            this.lnkExportUsers.Size = new System.Drawing.Size(82, 13);
            this.lnkExportUsers.TabIndex = 1;
            this.lnkExportUsers.TabStop = true;
            this.lnkExportUsers.Text = "Export To Excel";
            this.lnkExportUsers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExportUsers_LinkClicked);
            // 
            // dgQuotasEditor
            // 
            this.dgQuotasEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgQuotasEditor.Location = new System.Drawing.Point(0, 0);
            this.dgQuotasEditor.Name = "dgQuotasEditor";
            this.dgQuotasEditor.Size = new System.Drawing.Size(718, 232);
            this.dgQuotasEditor.TabIndex = 0;
            this.dgQuotasEditor.DataChanged += new System.EventHandler(this.dgQuotasEditor_DataChanged);
            // 
            // lnkExportGlobal
            // 
            this.lnkExportGlobal.AutoSize = true;
            this.lnkExportGlobal.Location = new System.Drawing.Point(151, 6);
            this.lnkExportGlobal.Name = "lnkExportGlobal";
            this.lnkExportGlobal.Size = new System.Drawing.Size(82, 13);
            this.lnkExportGlobal.TabIndex = 2;
            this.lnkExportGlobal.TabStop = true;
            this.lnkExportGlobal.Text = "Export To Excel";
            this.lnkExportGlobal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExportGlobal_LinkClicked);
            // 
            // dgGlobalQuotas
            // 
            this.dgGlobalQuotas.AllowUserToAddRows = false;
            this.dgGlobalQuotas.AllowUserToDeleteRows = false;
            this.dgGlobalQuotas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgGlobalQuotas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGlobalQuotas.Location = new System.Drawing.Point(15, 24);
            this.dgGlobalQuotas.Name = "dgGlobalQuotas";
            this.dgGlobalQuotas.ReadOnly = true;
            this.dgGlobalQuotas.RowHeadersVisible = false;
            this.dgGlobalQuotas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgGlobalQuotas.Size = new System.Drawing.Size(691, 194);
            this.dgGlobalQuotas.TabIndex = 6;
            this.dgGlobalQuotas.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgGlobalQuotas_CellMouseDoubleClick);
            this.dgGlobalQuotas.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgGlobalQuotas_MouseClick);
            // 
            // lblGlobal
            // 
            this.lblGlobal.AutoSize = true;
            this.lblGlobal.Location = new System.Drawing.Point(12, 6);
            this.lblGlobal.Name = "lblGlobal";
            this.lblGlobal.Size = new System.Drawing.Size(109, 13);
            this.lblGlobal.TabIndex = 1;
            this.lblGlobal.Text = "Global view of quotas";
            // 
            // sfdExcels
            // 
            this.sfdExcels.Filter = "Excel 2003 (*.xls)|*.xls|Excel 2007(*.xlsx)|*.xlsx";
            // 
            // EditQuotaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "EditQuotaControl";
            this.Size = new System.Drawing.Size(722, 486);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgGlobalQuotas)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.LinkLabel lnkExportUsers;
        private QuotasEditor dgQuotasEditor;
        private System.Windows.Forms.LinkLabel lnkExportGlobal;
        private System.Windows.Forms.DataGridView dgGlobalQuotas;
        private System.Windows.Forms.Label lblGlobal;
        private System.Windows.Forms.SaveFileDialog sfdExcels;
    }
}
