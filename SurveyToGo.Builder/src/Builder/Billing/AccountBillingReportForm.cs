/*
 * Shows one organization's account usage for a chosen month as an HTML page inside an embedded
 * browser. The constructor stores the organization name and ID, builds the controls and renders a
 * report at once. Every refresh (constructor, Show button, detailed-report checkbox) goes through
 * ShowReport, which asks the billing web service for the picked month, takes the first table of
 * the returned DataSet, and turns it into HTML with GetHtml (one line per survey) or
 * GetDetaildHtml (one line per data row). Browser navigation is allowed only while the new
 * DocumentText loads, and wbAccount_DocumentCompleted turns it off again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Lorbenix.GenericLib;


using SurveyToGo.Resources;
using SurveyToGo.RegistryServices;
using SurveyToGo.WebServices;
using System.Web;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace SurveyToGo.Builder.Billing
{
    public class AccountBillingReportForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DateTimePicker dtBegin;
        private Label lblFrom;
        private Button btnShow;
        private WebBrowser wbAccount;
        private Button btnClose;
        private Button btnPrint;
        private CheckBox cbxDetailedRewport;
        /// <summary>
        /// Used only as header text, HTML-encoded in both report builders.
        /// </summary>
        private string mOrgName;
        /// <summary>
        /// Sent unchanged to the billing service as the account key.
        /// </summary>
        private string mOrgID;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AccountBillingReportForm));
            this.dtBegin = new System.Windows.Forms.DateTimePicker();
            this.lblFrom = new System.Windows.Forms.Label();
            this.btnShow = new System.Windows.Forms.Button();
            this.wbAccount = new System.Windows.Forms.WebBrowser();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.cbxDetailedRewport = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // dtBegin
            // 
            this.dtBegin.AllowDrop = true;
            this.dtBegin.CustomFormat = "MM/yyyy";
            this.dtBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtBegin.Location = new System.Drawing.Point(372, 7);
            this.dtBegin.Name = "dtBegin";
            this.dtBegin.Size = new System.Drawing.Size(67, 20);
            this.dtBegin.TabIndex = 0;
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(209, 11);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(158, 13);
            this.lblFrom.TabIndex = 2;
            this.lblFrom.Text = "Show account usage for month:";
            // 
            // btnShow
            // 
            this.btnShow.Location = new System.Drawing.Point(12, 6);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(48, 23);
            this.btnShow.TabIndex = 4;
            this.btnShow.Text = "Show";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // wbAccount
            // 
            this.wbAccount.AllowNavigation = false;
            this.wbAccount.AllowWebBrowserDrop = false;
            this.wbAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wbAccount.IsWebBrowserContextMenuEnabled = false;
            this.wbAccount.Location = new System.Drawing.Point(12, 35);
            this.wbAccount.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbAccount.Name = "wbAccount";
            this.wbAccount.ScriptErrorsSuppressed = true;
            this.wbAccount.Size = new System.Drawing.Size(560, 422);
            this.wbAccount.TabIndex = 5;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(120, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(48, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(66, 6);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(48, 23);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cbxDetailedRewport
            // 
            this.cbxDetailedRewport.AutoSize = true;
            this.cbxDetailedRewport.Location = new System.Drawing.Point(445, 10);
            this.cbxDetailedRewport.Name = "cbxDetailedRewport";
            this.cbxDetailedRewport.Size = new System.Drawing.Size(123, 17);
            this.cbxDetailedRewport.TabIndex = 8;
            this.cbxDetailedRewport.Text = "Show detailed report";
            this.cbxDetailedRewport.UseVisualStyleBackColor = true;
            this.cbxDetailedRewport.CheckedChanged += new System.EventHandler(this.cbxDetailedRewport_CheckedChanged);
            // 
            // AccountBillingReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(584, 469);
            this.Controls.Add(this.cbxDetailedRewport);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.wbAccount);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.dtBegin);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AccountBillingReportForm";
            this.Text = "Account Usage Report";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The fields are set before InitializeComponent and ShowReport because ShowReport reads
        /// mOrgID and mOrgName. ShowReport must come after InitializeComponent since it reads
        /// dtBegin and cbxDetailedRewport; the picker starts at the current date, so the first
        /// report covers the current month.
        /// </summary>
        public AccountBillingReportForm(string inOrgName, string inOrgID)
        {
            mOrgName = inOrgName;
            mOrgID = inOrgID;
            InitializeComponent();
            wbAccount.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wbAccount_DocumentCompleted);
            ShowReport();
        }

        void wbAccount_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Closes navigation again once the generated page has loaded, so the page cannot leave
            // it; ShowReport reopens it for the next load.
            wbAccount.AllowNavigation = false;
        }
        /// <summary>
        /// Builds the summary page. Rows are grouped by the survey name in column 0, and a survey
        /// line is written each time that name changes, so the table must arrive ordered by survey.
        /// Example: rows (A,3), (A,2), (B,5) give the lines "A 5" and "B 5" and a total of 10. A
        /// null table still gives the header, an empty body and "Total results 0".
        /// </summary>
        public string GetHtml(DataTable inDataTable)
        {

            string strHtml = null;
            // The month comes from dtBegin in MM-yyyy form, and "Printed on" uses the current
            // local time in the default DateTime format. The outer bordered table opened here is
            // closed by the total row.
            strHtml = string.Format("<html><body><h4 style='font-family:Lucida Sans; font-size:18;'>{0}<br>Account Usage Report for: {1}<br>Printed on {2}</h4><table style='border-right: cornflowerblue thin solid; border-top: cornflowerblue thin solid; border-left: cornflowerblue thin solid; border-bottom: cornflowerblue thin solid; width: 100%;' cellpadding='2'>", HttpUtility.HtmlEncode(mOrgName), dtBegin.Value.ToString("MM-yyyy"), DateTime.Now);
            StringBuilder strsb = new StringBuilder();

            string surveyname = string.Empty;
            int TotalTotalResults = 0;
            int TotalSurveyResults = 0;
            if (inDataTable != null)
            {
                strsb.AppendFormat("<tr><td colspan='2' style='border-bottom: cornflowerblue thin solid;'>" +
                    "<table width='50%'>" +
                    "<tr style='font:bold; font-size:18; font-family:vardena;'>" +
                    "<td align='left' width='26%'>{0}</td>" +
                    "<td align='left' width='23%'>{1}</td>" +
                    "</tr>" +
                    "</table>" +
                    "</td></tr>", "Survey name", "Results");               

                foreach (DataRow row in inDataTable.Rows)
                {
                    // A change of name closes the previous group. On the first row surveyname is
                    // still empty, so nothing is written. A survey whose name is empty never gets
                    // its own line, but its results still count toward the grand total.
                    if (!string.Equals((string)row[0], surveyname))
                    {
                        if (!string.IsNullOrEmpty(surveyname))
                        {
                            strsb.AppendFormat("<tr><td colspan='2'>" +
                            "<table width='30%'>" +
                            "<tr>" +
                            "<td style='font-size:14; font-family:vardena;'>{0}</td>" +
                            "<td style='font-size:14; font-family:vardena;' align='right'>{1}</td>" +
                            "</tr>" +
                            "</table>" +
                            "</td></tr>", HttpUtility.HtmlEncode(surveyname), TotalSurveyResults);
                        }
                        TotalSurveyResults = 0;
                        surveyname = (string)row["surveyname"];                        
                    }
                    // The Results column must be an Int32; a DBNull or any other type makes the
                    // cast throw.
                    TotalSurveyResults = TotalSurveyResults + (int)row["Results"];
                    TotalTotalResults = TotalTotalResults + (int)row["Results"];
                }
                // The last group has no following name change, so its line is written here after
                // the loop.
                if (!string.IsNullOrEmpty(surveyname))
                {
                    strsb.AppendFormat("<tr><td colspan='2'>" +
                            "<table width='30%'>" +
                            "<tr>" +
                            "<td style='font-size:14; font-family:vardena;'>{0}</td>" +
                            "<td style='font-size:14; font-family:vardena;' align='right'>{1}</td>" +
                            "</tr>" +
                            "</table>" +
                            "</td></tr>", HttpUtility.HtmlEncode(surveyname), TotalSurveyResults);
                }
            }
            // Always appended, even for a null table. The trailing "</table >" closes the outer
            // table opened in the header.
            strsb.AppendFormat("<tr><td colspan='2' style='border-top: cornflowerblue thin solid;'>" +
                "<table width='50%'>" +
                "<tr>" +
                "<td width='17%' style='font:bold; font-size:medium;'>{0}</td>" +
                "<td style='font:bold; font-size:medium;' align='middle'>{1}</td>" +
                "</tr>" +
                "</table>" +
                "</td></tr>" + 
                "</table >", "Total results", TotalTotalResults);
            strHtml += strsb.ToString();
            strHtml += "<br /><br /><center><img src='http://www.lorbenix.com/services/images/stg/poweredby.gif' alt='SurveyToGo'/></center></body></html>";
            return strHtml;
        }

        /// <summary>
        /// Builds the detailed page. For each survey it writes a heading, a column header row, one
        /// row per data row (date, results, subject ID, comment) and then a "Total results for
        /// survey" subtotal. Grouping works as in GetHtml, so rows must be ordered by survey.
        /// Example: (A,3), (A,2), (B,5) gives heading A, two rows, subtotal 5, then heading B, one
        /// row, subtotal 5, and a total of 10.
        /// </summary>
        public string GetDetaildHtml(DataTable inDataTable)
        {

            string strHtml = null;
            strHtml = string.Format("<html><body><h4 style='font-family:Lucida Sans; font-size:18;'>{0}<br>Account Usage Report for: {1}<br>Printed on {2}</h4><table style='border-right: cornflowerblue thin solid; border-top: cornflowerblue thin solid; border-left: cornflowerblue thin solid; border-bottom: cornflowerblue thin solid; width: 100%;' cellpadding='2'>", HttpUtility.HtmlEncode(mOrgName), dtBegin.Value.ToString("MM-yyyy"), DateTime.Now);
            StringBuilder strsb = new StringBuilder();

            string surveyname = string.Empty;
            int TotalTotalResults = 0;
            int TotalSurveyResults = 0;
            string subjectID;
            string encodedComment;
            string comment;
            if (inDataTable != null)
            {
                foreach (DataRow row in inDataTable.Rows)
                {
                    if (!string.Equals((string)row[0], surveyname))
                    {
                        // Writes the subtotal for the survey that just ended. This is skipped on
                        // the first row, where surveyname is still empty.
                        if (!string.IsNullOrEmpty(surveyname))
                        {
                            strsb.AppendFormat("<tr><td colspan='4'>" +
                            "<table width='28%'>" +
                            "<tr>" +
                            "<td style='font:bold; font-size:14; font-family:vardena;'>{0}</td>" +
                            "<td style='font:bold; font-size:14; font-family:vardena;' align='right'>{1}</td>" +
                            "</tr>" +
                            "</table>" +
                            "</td></tr>", "Total results for survey", TotalSurveyResults);
                        }
                        TotalSurveyResults = 0;
                        // A running total above zero marks a later survey, whose heading gets a
                        // top border as a separator. If the earlier surveys add up to 0, the next
                        // heading is drawn without that border.
                        if (TotalTotalResults > 0)
                        {
                            strsb.AppendFormat("<tr><td colspan='4' style='border-top: cornflowerblue thin solid; font:bold; font-size:18; font-family:vardena'>Survey: {0}</td></tr>", HttpUtility.HtmlEncode(Convert.ToString(row["surveyname"])));
                        }
                        else
                        {
                            strsb.AppendFormat("<tr><td colspan='4' style='font:bold; font-size:18; font-family:vardena'>Survey: {0}</td></tr>", HttpUtility.HtmlEncode(Convert.ToString(row["surveyname"])));
                        }
                        surveyname = (string)row["surveyname"];

                        strsb.AppendFormat("<tr><td colspan='4' style='border-top: cornflowerblue thin solid; border-bottom: cornflowerblue thin solid;'>" +
                            "<table width='100%'>" +
                            "<tr style='font:bold; font-size:14; font-family:vardena;'>" +
                            "<td align='left' width='16%'>{0}</td>" +
                            "<td align='center' width='23%'>{1}</td>" +
                            "<td align='left' width='15%'>{2}</td>" +
                            "<td align='left' width='60%'>{3}</td>" +
                            "</tr>" +
                            "</table>" +
                            "</td></tr>", "Date", "Results", "Subject ID", "Details");
                    }
                    TotalSurveyResults = TotalSurveyResults + (int)row["Results"];
                    TotalTotalResults = TotalTotalResults + (int)row["Results"];

                    // A SubjectID of -1 is shown as "N/A". The column must hold Int32 values, or
                    // the cast throws.
                    subjectID = ((int)row["SubjectID"] == -1) ? "N/A" : row["SubjectID"].ToString();
                    comment = row["Comment"].ToString();
                    // Only the comment is HTML-encoded. Date and Results are inserted through
                    // their default ToString.
                    encodedComment = HttpUtility.HtmlEncode(comment);
                    strsb.AppendFormat("<tr style='font-size:14; font-family:vardena;'><td width='27%'>{0}</td><td width='14%'>{1}</td><td width='10%'>{2}</td><td>{3}</td></tr>", row["Date"], row["Results"], subjectID, encodedComment);
                }
            }
            // Outside the null check, but a null table leaves surveyname empty, so no subtotal is
            // written.
            if (!string.IsNullOrEmpty(surveyname))
            {
                strsb.AppendFormat("<tr><td colspan='4'>" +
                    "<table width='28%'>" +
                    "<tr>" +
                    "<td style='font:bold; font-size:14; font-family:vardena;'>{0}</td>" +
                    "<td style='font:bold; font-size:14; font-family:vardena;' align='right'>{1}</td>" +
                    "</tr>" +
                    "</table>" +
                    "</td></tr>", "Total results for survey", TotalSurveyResults);
            }
            strsb.AppendFormat("<tr><td colspan='4' style='border-top: cornflowerblue thin solid;'>" +
                "<table width='31%'>" +
                "<tr>" +
                "<td style='font:bold; font-size:medium;'>{0}</td>" +
                "<td style='font:bold; font-size:medium;' align='middle'>{1}</td>" +
                "</tr>" +
                "</table>" +
                "</td></tr>" +
                "</table >", "Total results", TotalTotalResults);
            strHtml += strsb.ToString();
            strHtml += "<br /><br /><center><img src='http://www.lorbenix.com/services/images/stg/poweredby.gif' alt='SurveyToGo'/></center></body></html>";
            return strHtml;
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            ShowReport();
        }

        /// <summary>
        /// Fetches fresh data on every call and waits until the service call returns. Both builders
        /// accept the null table that GetDataTable returns when nothing comes back.
        /// </summary>
        private void ShowReport()
        {
            DataTable dt = GetDataTable();            
            string strHtml = string.Empty;
            if (cbxDetailedRewport.Checked)
            {
                strHtml = GetDetaildHtml(dt);
            }
            else
            {
                strHtml = GetHtml(dt);
            }
            // Navigation is enabled only for this DocumentText load; wbAccount_DocumentCompleted
            // disables it again.
            wbAccount.AllowNavigation = true;
            wbAccount.DocumentText = strHtml;
        }

        /// <summary>
        /// Only the year and month of dtBegin are sent, so the day is ignored. Returns null when
        /// the service gives no DataSet or one with no tables.
        /// </summary>
        private DataTable GetDataTable()
        {
            string msg = string.Empty;
            DataTable dt = null;
            DataSet ds = SurveyToGo.WebServices.Billing.Service.GetDetailedAccountBalanace(mOrgID, dtBegin.Value.Year, dtBegin.Value.Month, out msg);
            if (ds != null && ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }
            return dt;
        } 
        
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints the currently loaded page through the browser's own print dialog.
            this.wbAccount.ShowPrintDialog();
        }

        private void cbxDetailedRewport_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the report type refetches the data as well as rebuilding the HTML.
            ShowReport();
        }
    }
}
