/*
 * Fetches a survey's global quota progress, binds it to the grid and keeps a private copy for
 * export. ShowGlobalQuotas must run first, since until then ExportToExcel finds no data and does
 * nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Read-only grid of a survey's global quota progress that can be exported to a spreadsheet.
    /// </summary>
    public class QuotasShower : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
        private DataGridView dgQuotas;
		/// <summary>
		/// Columns bind through DataPropertyName to the table's BucketID, BucketName, CountCurr,
		/// CountTarget and CountExceedUnits columns, and colBucketID is hidden.
		/// </summary>
		private DataGridViewTextBoxColumn colBucketID;
		private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colCount;
        private DataGridViewTextBoxColumn colTarget;
        private DataGridViewTextBoxColumn colExceed;
		private SurveyToGo.ClientInterface.Surveys.ISurvey	mSurvey;
		private System.Data.DataTable						mData;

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

		private void InitializeComponent()
		{
            this.dgQuotas = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTarget = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExceed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBucketID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgQuotas)).BeginInit();
            this.SuspendLayout();
            // 
            // dgQuotas
            // 
            this.dgQuotas.AllowUserToAddRows = false;
            this.dgQuotas.AllowUserToDeleteRows = false;
            this.dgQuotas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgQuotas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgQuotas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colCount,
            this.colTarget,
            this.colExceed,
            this.colBucketID});
            this.dgQuotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgQuotas.Location = new System.Drawing.Point(0, 0);
            this.dgQuotas.Name = "dgQuotas";
            this.dgQuotas.ReadOnly = true;
            this.dgQuotas.RowHeadersVisible = false;
            this.dgQuotas.Size = new System.Drawing.Size(403, 150);
            this.dgQuotas.TabIndex = 0;
            // 
            // colBucketID
            // 
            this.colBucketID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colBucketID.DataPropertyName = "BucketID";
            this.colBucketID.HeaderText = "BucketID";
            this.colBucketID.Name = "colBucketID";
            this.colBucketID.ReadOnly = true;
            this.colBucketID.Visible = false;
            this.colBucketID.Width = 60;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colName.DataPropertyName = "BucketName";
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 60;
            // 
            // colCount
            // 
            this.colCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colCount.DataPropertyName = "CountCurr";
            this.colCount.HeaderText = "Current";
            this.colCount.Name = "colCount";
            this.colCount.ReadOnly = true;
            this.colCount.Width = 66;
            // 
            // colTarget
            // 
            this.colTarget.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colTarget.DataPropertyName = "CountTarget";
            this.colTarget.HeaderText = "Target";
            this.colTarget.Name = "colTarget";
            this.colTarget.ReadOnly = true;
            this.colTarget.Width = 63;
            // 
            // colExceed
            // 
            this.colExceed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colExceed.DataPropertyName = "CountExceedUnits";
            this.colExceed.HeaderText = "Exceed";
            this.colExceed.Name = "colExceed";
            this.colExceed.ReadOnly = true;
            this.colExceed.Width = 68;
            // 
            // QuotasShower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgQuotas);
            this.Name = "QuotasShower";
            this.Size = new System.Drawing.Size(403, 150);
            ((System.ComponentModel.ISupportInitialize)(this.dgQuotas)).EndInit();
            this.ResumeLayout(false);

		}

		public QuotasShower()
		{
			InitializeComponent();
		}

		public void ShowGlobalQuotas(SurveyToGo.ClientInterface.Surveys.ISurvey inSurvey)
		{
			mSurvey		= inSurvey;
			DataTable d = mSurvey.GetGlobalQuotaProgress();
			// Export reads this copy rather than the bound table, so it keeps the figures as
			// fetched.
			mData		= d != null ? d.Copy() : null;
			// On null the grid is emptied, so it shows no earlier survey's figures, and ExportToExcel
			// does nothing.
			dgQuotas.DataSource = d;
		}

		public void ExportToExcel()
		{
			if ( mData != null )
			{
				DataSet d	= new DataSet();
				// The name is set before copying because DataTable.Copy carries the table name
				// into the copy that is exported.
				mData.TableName = "Quota summary";
				// A DataTable can belong to only one DataSet, so a copy is added, which lets
				// export run again.
				d.Tables.Add ( mData.Copy() );
				StaticUtils.ExportToExcel ( Parent, d, "Quota summary", false );
			}
		}
	}
}
