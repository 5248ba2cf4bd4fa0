/*
 * Modal dialog for editing quota targets. The constructor copies each bucket from
 * UILogic.Instance.ObneVan into a DataTable that the grid is bound to. The user edits the Target
 * column, and OK sends a map of bucket ID to target to BucketMgr.Manager.UpdateBucketTarget.
 * Cancel closes without sending anything, and the two bulk buttons only change the table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Pocket.ExtraTools;


namespace SurveyToGo.Client.Emulator
{
    class QuotaTargetForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnZeroTargets;
        private System.Windows.Forms.Button btnReset;
        /// <summary>
        /// One row per bucket. Because the grid is bound to this table, edits in the grid and
        /// changes made by the buttons land in the same rows.
        /// </summary>
        private DataTable mTable;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuotaTargetForm));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnZeroTargets = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();

            this.SuspendLayout();

            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(13, 13);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(503, 219);
            this.dataGridView1.TabIndex = 0;

            this.btnOK.Location = new System.Drawing.Point(441, 242);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

            this.btnCancel.Location = new System.Drawing.Point(348, 242);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);


            this.btnZeroTargets.Location = new System.Drawing.Point(13, 238);
            this.btnZeroTargets.Name = "btnZeroTargets";
            this.btnZeroTargets.Size = new System.Drawing.Size(93, 23);
            this.btnZeroTargets.TabIndex = 3;
            this.btnZeroTargets.Text = "Set All to Zero";
            this.btnZeroTargets.UseVisualStyleBackColor = true;
            this.btnZeroTargets.Click += new System.EventHandler(this.btnZeroTargets_Click);

             this.btnReset.Location = new System.Drawing.Point(112, 238);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(105, 23);
            this.btnReset.TabIndex = 4;
            this.btnReset.Text = "Set all to default";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);


            

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 277);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnZeroTargets);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dataGridView1);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "QuotaTargetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Edit Quota Targets";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion
        /// <summary>
        /// Any exception raised while building or showing the dialog is swallowed, so the caller
        /// gets no sign of failure.
        /// </summary>
        public static void ShowEditQuotaTargets(IWin32Window inParent)
        {
            try
            {
                QuotaTargetForm kForm = new QuotaTargetForm();
                kForm.ShowDialog(inParent);
            }
            catch
            {
            }

        }

        private QuotaTargetForm()
        {
            InitializeComponent();

            // Name and Current are read-only; only Target can be edited. BucketID carries the key
            // used on OK.
            mTable = new DataTable();
            mTable.Columns.Add("Name", typeof(string));
            mTable.Columns[0].ReadOnly = true;
            mTable.Columns.Add("Current", typeof(int));
            mTable.Columns[1].ReadOnly = true;
            mTable.Columns.Add("Target", typeof(int));
            mTable.Columns.Add("BucketID", typeof(int));


            foreach (Bucket curBucket in UILogic.Instance.ObneVan.Buckets)
            {
                               
                DataRow workRow = mTable.NewRow();
                workRow["Name"] = UILogic.Instance.ObneVan.GetBucketName(curBucket);
                workRow["Current"] = curBucket.CountCurr;
                workRow["Target"]=curBucket.CountTarget;
                workRow["BucketID"]=curBucket.BucketID;
                mTable.Rows.Add(workRow);
            }

            dataGridView1.DataSource= mTable;
            // The grid generates its columns in table order, so index 3 is BucketID, hidden from
            // the user.
            dataGridView1.Columns[3].Visible = false;

            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so nothing is sent to the bucket
            // manager.
            DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Keyed by BucketID. Two rows with the same ID would make Add throw before the update
            // call is reached.
            Dictionary<int, int> workDict = new Dictionary<int, int>();
            foreach (DataRow curRow in mTable.Rows)
            {
               // DataTable column lookup by name ignores case, so "bucketid" finds the BucketID
               // column.
               int workBucketID =(int) curRow["bucketid"];
               // A Target cell the user has emptied holds DBNull; that row is left out.
               if (curRow.IsNull("Target")) continue;
               int workTarget = (int)curRow["Target"];
               workDict.Add(workBucketID, workTarget);

            }

            // Only rows that still hold a target are sent. For example, three rows with one Target
            // emptied give a dictionary of two entries.
            BucketMgr.Manager.UpdateBucketTarget(workDict);
            DialogResult = DialogResult.OK;
        }

        private void btnZeroTargets_Click(object sender, EventArgs e)
        {
            foreach (DataRow curRow in mTable.Rows)
            {
                // Changes only the table; nothing reaches the buckets until OK is pressed.
                curRow["Target"] = 0;
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            foreach (DataRow curRow in mTable.Rows)
            {
                // Sets every row's target to 1000 in the table only; it is applied only when OK is
                // pressed.
                curRow["Target"] = 1000;
            }
        }
    }
}
