/*
 * Shows a fixed-size dialog that lists a subject's mail records, one row each with recipient,
 * subject, send time, send method, status and error message. The static Show entry point opens the
 * form only when records exist and shows a message box otherwise. The private constructor builds
 * list items that keep their mail record, so a double-click can open ShowMailDetailsRow for that
 * record. Export copies the column headers and each row's sub-item texts into a DataTable and
 * passes it to StaticUtils.ExportToExcel under a name built from the subject ID.
 */
using System;
using System.Windows.Forms;
using System.Data;
using EVVAVEL.OperatorConsole;
using SurveyToGo.ClientInterface;

namespace CommonControls.Operations
{
    public class ShowMailDetailForm : Form
    {
        private  const string kMsg = "There is no mail data for this subject"; 

        private void InitializeComponent()
        {
            this.lvMailDetails = new System.Windows.Forms.ListView();
            this.colSentTo = new System.Windows.Forms.ColumnHeader();
            this.colSubject = new System.Windows.Forms.ColumnHeader();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colErrorMsg = new System.Windows.Forms.ColumnHeader();
            this.btnExportXls = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvMailDetails
            // 
            this.lvMailDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvMailDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSentTo,
            this.colSubject,
            this.colTime,
            this.colType,
            this.colStatus,
            this.colErrorMsg});
            this.lvMailDetails.FullRowSelect = true;
            this.lvMailDetails.Location = new System.Drawing.Point(0, 34);
            this.lvMailDetails.Name = "lvMailDetails";
            this.lvMailDetails.Size = new System.Drawing.Size(734, 225);
            this.lvMailDetails.TabIndex = 0;
            this.lvMailDetails.UseCompatibleStateImageBehavior = false;
            this.lvMailDetails.View = System.Windows.Forms.View.Details;
            this.lvMailDetails.DoubleClick += new System.EventHandler(this.lvMailDetails_DoubleClick);
            // 
            // colSentTo
            // 
            this.colSentTo.Text = "To";
            this.colSentTo.Width = 118;
            // 
            // colSubject
            // 
            this.colSubject.Text = "Subject";
            this.colSubject.Width = 291;
            // 
            // colTime
            // 
            this.colTime.Text = "Sent";
            this.colTime.Width = 147;
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 41;
            // 
            // colStatus
            // 
            this.colStatus.Text = "Status";
            this.colStatus.Width = 46;
            // 
            // colErrorMsg
            // 
            this.colErrorMsg.Text = "Error Message";
            this.colErrorMsg.Width = 1000;
            // 
            // btnExportXls
            // 
            this.btnExportXls.Location = new System.Drawing.Point(5, 5);
            this.btnExportXls.Name = "btnExportXls";
            this.btnExportXls.Size = new System.Drawing.Size(91, 23);
            this.btnExportXls.TabIndex = 1;
            this.btnExportXls.Text = "Export to excel";
            this.btnExportXls.UseVisualStyleBackColor = true;
            this.btnExportXls.Click += new System.EventHandler(this.btnExportXls_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(634, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(91, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ShowMailDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 259);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExportXls);
            this.Controls.Add(this.lvMailDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowMailDetailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Subject mail details";
            this.ResumeLayout(false);        
        }

        /// <summary>
        /// Used only to name the exported table.
        /// </summary>
        private int mSubjectID;
        private System.ComponentModel.IContainer components;
        private ListView lvMailDetails;
        private ColumnHeader colSentTo;
        private ColumnHeader colSubject;
        private ColumnHeader colTime;
        private ColumnHeader colType;
        private ColumnHeader colStatus;
        private ColumnHeader colErrorMsg;
        private Button btnExportXls;
        private Button btnClose;

        public static void Show(IMailData[] inData, int inSubjectID)
        {
            if (inData != null && inData.Length > 0)
            {
                ShowMailDetailForm frm = new ShowMailDetailForm(inData, inSubjectID);

                frm.ShowDialog();
                frm.Close();
            }
            else
            {
                MessageBox.Show(kMsg);
            }
        }

        private ShowMailDetailForm(IMailData[] inData, int inSubjectID)
        {
            InitializeComponent();
            mSubjectID = inSubjectID;
            // Show already filters out null and empty arrays, so this check only matters if the
            // constructor gets another caller.
            if(inData != null && inData.Length > 0)
            {
                
                foreach (IMailData oMailData in inData)
                {
                    MailDataListViewItem oItem = new MailDataListViewItem();
                    
                    oItem.MailData = oMailData;
                    oItem.Text = oMailData.SentTo;
                    oItem.SubItems.Add(oMailData.Subject);
                    oItem.SubItems.Add(oMailData.SentAt.ToString());
                    // Any send method other than Subject is displayed as Default.
                    string strSendMethod = (oMailData.SendMethod == eSendMethod.Subject) ? eSendMethod.Subject.ToString() : eSendMethod.Default.ToString();
                    oItem.SubItems.Add(strSendMethod);
                    eMailStatus Status = eMailStatus.None;
                    {
                        // Sent takes precedence over Error; a record with neither flag shows None.
                        if (oMailData.Sent)
                        {
                            Status = eMailStatus.Sent;
                        }
                        else if(oMailData.Error)
                        {
                            Status = eMailStatus.Error;
                        }
                    }
                    oItem.SubItems.Add(Status.ToString());
                    // Only error rows get an error message sub-item, so other rows carry five
                    // sub-items against six columns.
                    if (Status == eMailStatus.Error)
                    {
                        oItem.SubItems.Add(oMailData.ErrorMessage);
                    }
                    lvMailDetails.Items.Add(oItem);
                }
            }
        }

        private enum eMailStatus
        {
            None, 
            Sent, 
            Error
        }
        private void btnExportXls_Click(object sender, EventArgs e)
        {
            DataTable oTableToExport = GenerateTableFromListView();
            if (oTableToExport != null)
            {
                // For subject 42 the export is named "Subject 42 mails".
                StaticUtils.ExportToExcel(this, oTableToExport, "Subject " + mSubjectID.ToString() + " mails", true);
            }
        }

        private DataTable GenerateTableFromListView()
        {
            DataTable oRes = new DataTable();

            foreach(ColumnHeader oHeader in lvMailDetails.Columns)
            {
                oRes.Columns.Add(oHeader.Text);
            }

            foreach(ListViewItem oItem in lvMailDetails.Items)
            {
                DataRow oRow = oRes.NewRow();
                for (int i = 0; i < oRes.Columns.Count; i++)
                {
                    // SubItems[0] holds the item's Text (the To column), so sub-item i lines up
                    // with column i. Rows with fewer sub-items, such as non-error rows missing the
                    // error message, leave the remaining cells as DBNull.
                    if (oItem.SubItems != null && oItem.SubItems.Count > i)
                    {
                        oRow[i] = oItem.SubItems[i].Text;
                    }
                }
                oRes.Rows.Add(oRow);
            }
            return oRes;
        }

        #region cont
        
        /// <summary>
        /// Carries the mail record with its row, so the double-click handler can open details
        /// without searching inInput data.
        /// </summary>
        private class MailDataListViewItem : ListViewItem
        {
            private IMailData mMailData;
            public IMailData MailData
            {
                get { return mMailData; }
                set { mMailData = value; }
            }
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void lvMailDetails_DoubleClick(object sender, EventArgs e)
        {
            // The cast holds because the constructor adds only MailDataListViewItem instances to
            // the list.
            MailDataListViewItem oMailDataItem = (MailDataListViewItem)lvMailDetails.SelectedItems[0];
            ShowMailDetailsRow frm = new ShowMailDetailsRow(oMailDataItem.MailData);
            frm.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
