/*
 * A report control where the user picks a month and year, and Show fetches that month's per-user
 * payment rows for the organization. It renders them as an HTML table in an embedded browser, with
 * one row per record and a totals row. The last fetched rows are kept for the Excel export, which
 * turns them into a DataTable by reflection. The HTML export writes out whatever the browser
 * currently shows, and Print opens the browser's print dialog. MyInit must run before Show or the
 * HTML export, because both read the organization name through mMgr.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection; 
using System.Net;

using SurveyToGo.ClientInterface;
using System.Globalization;

namespace PaymentsUI
{
    /// <summary>
    /// For organization Payments report
    /// </summary>
    public class MonthlyPaymentsForOrgPerUserReportControl : UserControl
    {
        /// <summary>
        /// The number of years offered, counting back from the current year inclusive: with year Y
        /// the combo lists Y down to Y-6.
        /// </summary>
        private const int kYearsBack = 7;
        /// <summary>
        /// Property names that are left out of the Excel columns.
        /// </summary>
        private readonly string[] kExcludeFromDT = new string[] { "SurveyID" };
        /// <summary>
        /// Holds the rows from the last Show that returned data and stays null before then, so
        /// Excel export does nothing until a report has been fetched.
        /// </summary>
        private IPaymentDataReport[] mExportData;
        
        #region From Designer

        private System.ComponentModel.IContainer components;
        private WebBrowser wbReportContent;
		private Button btnShowReport;
		private Panel panel1;
		private ComboBox cmbYear;
		private ComboBox cmbMonth;
		private Label label2;
		private Label label1;
		private Panel panel2;
		private Button btnExportToHtml;
		private Button btnPrint;
		private Button btnExportExcel;
		private SaveFileDialog saveFileDialog1;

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
			this.btnShowReport = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnExportExcel = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnExportToHtml = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbYear = new System.Windows.Forms.ComboBox();
			this.cmbMonth = new System.Windows.Forms.ComboBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.wbReportContent = new System.Windows.Forms.WebBrowser();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnShowReport
			// 
			this.btnShowReport.Location = new System.Drawing.Point(310, 12);
			this.btnShowReport.Name = "btnShowReport";
			this.btnShowReport.Size = new System.Drawing.Size(75, 21);
			this.btnShowReport.TabIndex = 2;
			this.btnShowReport.Text = "Show";
			this.btnShowReport.UseVisualStyleBackColor = true;
			this.btnShowReport.Click += new System.EventHandler(this.btnShowReport_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnExportExcel);
			this.panel1.Controls.Add(this.btnPrint);
			this.panel1.Controls.Add(this.btnExportToHtml);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.cmbYear);
			this.panel1.Controls.Add(this.cmbMonth);
			this.panel1.Controls.Add(this.btnShowReport);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(684, 82);
			this.panel1.TabIndex = 3;
			// 
			// btnExportExcel
			// 
			this.btnExportExcel.Location = new System.Drawing.Point(151, 53);
			this.btnExportExcel.Name = "btnExportExcel";
			this.btnExportExcel.Size = new System.Drawing.Size(91, 23);
			this.btnExportExcel.TabIndex = 13;
			this.btnExportExcel.Text = "Export To Excel";
			this.btnExportExcel.UseVisualStyleBackColor = true;
			this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(102, 53);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(43, 23);
			this.btnPrint.TabIndex = 12;
			this.btnPrint.Text = "Print";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnExportToHtml
			// 
			this.btnExportToHtml.Location = new System.Drawing.Point(6, 53);
			this.btnExportToHtml.Name = "btnExportToHtml";
			this.btnExportToHtml.Size = new System.Drawing.Size(90, 23);
			this.btnExportToHtml.TabIndex = 11;
			this.btnExportToHtml.Text = "Export To Html";
			this.btnExportToHtml.UseVisualStyleBackColor = true;
			this.btnExportToHtml.Click += new System.EventHandler(this.btnExportToHtml_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(165, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "Year:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Month:";
			// 
			// cmbYear
			// 
			this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbYear.FormattingEnabled = true;
			this.cmbYear.Location = new System.Drawing.Point(203, 12);
			this.cmbYear.Name = "cmbYear";
			this.cmbYear.Size = new System.Drawing.Size(91, 21);
			this.cmbYear.TabIndex = 4;
			// 
			// cmbMonth
			// 
			this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMonth.FormattingEnabled = true;
			this.cmbMonth.Location = new System.Drawing.Point(49, 12);
			this.cmbMonth.Name = "cmbMonth";
			this.cmbMonth.Size = new System.Drawing.Size(91, 21);
			this.cmbMonth.TabIndex = 3;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.wbReportContent);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 82);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(684, 360);
			this.panel2.TabIndex = 4;
			// 
			// wbReportContent
			// 
			this.wbReportContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wbReportContent.Location = new System.Drawing.Point(0, 0);
			this.wbReportContent.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbReportContent.Name = "wbReportContent";
			this.wbReportContent.Size = new System.Drawing.Size(684, 360);
			this.wbReportContent.TabIndex = 0;
			// 
			// MonthlyPaymentsForOrgPerUserReportControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "MonthlyPaymentsForOrgPerUserReportControl";
			this.Size = new System.Drawing.Size(684, 442);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        
        #endregion

        /// <summary>
        /// Null until MyInit runs.
        /// </summary>
        private IAccountManager mMgr = null;
        public MonthlyPaymentsForOrgPerUserReportControl()
        {
            InitializeComponent();
        }
        public void MyInit()
        {
            mMgr = EVVAVEL.OperatorConsole.StaticUtils.STGAPI.GetAccountManager();
            FillMonths();
            FillYears();
        }

        private void btnShowReport_Click(object sender, EventArgs e)
        {
            ShowOrgReport();
        }

        /// <summary>
        /// Show organization report by specific parameter in the UI
        /// </summary>
        private void ShowOrgReport()
        {
            string lError = string.Empty;
            bool lValid = false;
            int lYear = 0;
            int lMonth = 0;
            IPaymentDataReport[] lData = null;

            // The combo index is zero-based, so index 0 (January, as filled by FillMonths) maps to
            // month 1 and index 11 maps to month 12.
            lMonth = (cmbMonth.SelectedIndex + 1);
            // The combo is a DropDownList filled with numeric strings, so parsing fails only when
            // no year is selected.
            lValid = int.TryParse(cmbYear.Text, out lYear);
            if (lValid)
            {
                lData = EVVAVEL.OperatorConsole.StaticUtils.STGAPI.PaymentsMgr.GetMonthlyPaymentsForOrgPerUserReport(lMonth, lYear, out lError);
                if (lData != null)
                {
                    mExportData = lData;
                    string lHtmlRepot = GetDetaildHtml(lData, cmbMonth.SelectedItem.ToString(), cmbYear.SelectedItem.ToString());
                    // Navigation is allowed so that assigning DocumentText can replace a report
                    // already loaded in the browser.
                    wbReportContent.AllowNavigation = true;
                    wbReportContent.DocumentText = lHtmlRepot;
                }
                else
                {
                    MessageBox.Show("An unexpected error accured please try again later.");
                }
            }
            else
            {
                MessageBox.Show("An unexpected error accured please try again later.");
            }
        }

        /// <summary>
        /// The Html format
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        private string GetDetaildHtml(IPaymentDataReport[] inData, string inMonthName, string inYear)
        {
            string lResult = string.Empty;
            // An empty result returns an empty string, so the browser shows a blank page while
            // mExportData still holds the empty array.
            if (inData.Length > 0)
            {
                StringBuilder lSB = new StringBuilder();
                decimal lTotal = 0;
                int lCount = 0;
                decimal lTotalBonus = 0;
                decimal lTotalTravel = 0;
                decimal lTotalBasePay = 0;
                decimal lTotalPurchase = 0;
                decimal lTotalMisc = 0;
                string lUserName = inData[0].UserName;
                string lProjectName = string.Empty;

                string lOrgName = WebUtility.HtmlEncode(mMgr.OrgName);
                // The organization name is HTML-encoded once and used for both the heading line
                // and the report title. The print time uses the current culture's default format.
                lSB.AppendFormat("<html><body><h4 style='font-family:Lucida Sans; font-size:18;'>{4}<br />Payment Report for {3},Month: {0} Year: {1}<br />Printed on {2}</h4><table style='border-right: cornflowerblue thin solid; border-top: cornflowerblue thin solid; border-left: cornflowerblue thin solid; border-bottom: cornflowerblue thin solid; width: 100%;' cellpadding='2'>", WebUtility.HtmlEncode(inMonthName), WebUtility.HtmlEncode(inYear), DateTime.Now, lOrgName, lOrgName);
                lSB.Append("<tr><td style='font:bold; font-size:18; font-family:vardena; border-bottom:cornflowerblue thin solid;'>Surveyor Name</td><td style='font:bold; font-size:18; font-family:vardena;border-bottom:cornflowerblue thin solid;'>Project Name</td><td style='font:bold; font-size:18; font-family:vardena;border-bottom:cornflowerblue thin solid;'>Survey Name</td>");
                lSB.Append("<td style='font:bold; font-size:18; font-family:vardena;border-bottom:cornflowerblue thin solid;'>Subject</td><td style='font:bold; font-size:18; font-family:vardena;border-bottom:cornflowerblue thin solid;'>Date</td><td style='font:bold; font-size:18; font-family:vardena;border-bottom:cornflowerblue thin solid;'>Base Pay</td>");
                lSB.Append("<td style='font:bold; font-size:18; font-family:vardena;border-bottom:cornflowerblue thin solid;'>Travel</td><td style='font:bold; font-size:18; font-family:vardena;border-bottom:cornflowerblue thin solid;'>Purchases</td><td style='font:bold; font-size:18; font-family:vardena;border-bottom:cornflowerblue thin solid;'>Bonus</td><td style='font:bold; font-size:18; font-family:vardena;border-bottom:cornflowerblue thin solid;'>Misc.</td><td style='font:bold; font-size:18; font-family:vardena;border-bottom:cornflowerblue thin solid;'>Total</td></tr>");
                if (inData != null)
                {
                    foreach (IPaymentDataReport item in inData)
                    {
                        lCount++;
                        // Each column's running total feeds the totals row; for example, base pays
                        // of 10 and 15 give a Base Pay total of 25.
                        lTotal += item.TotalAmount;
                        lTotalBonus += item.BonusValue;
                        lTotalTravel += item.TravelValue;
                        lTotalBasePay += item.BasePay;
                        lTotalPurchase += item.PurchaseValue;
                        lTotalMisc += item.MiscPay;

						// The project name is looked up in the cache by each row's survey ID.
						lProjectName = EVVAVEL.OperatorConsole.ProjectSurveyCache.Instance.GetProjectName(item.SurveyID);

                        // Text fields are HTML-encoded, while ActionDate is written with its
                        // default string form.
                        lSB.AppendFormat(@"<tr><td style='font:bold; font-size:14; font-family:vardena;' align='left'>{0}</td><td style='font:bold; font-size:14; font-family:vardena;' align='left'>{1}</td><td style='font:bold; font-size:14; font-family:vardena;' align='left'>{2}</td><td style='font:bold; font-size:14; font-family:vardena;' align='left'>{3}</td><td style='font:bold; font-size:14; font-family:vardena;' align='left'>{4}</td>",
                            WebUtility.HtmlEncode(item.UserName), WebUtility.HtmlEncode(lProjectName), WebUtility.HtmlEncode(item.SurveyName), WebUtility.HtmlEncode(Convert.ToString(item.SubjectID)), item.ActionDate);
                        // The :c format renders amounts as currency in the current culture.
                        lSB.AppendFormat(@"<td style='font:bold; font-size:14; font-family:vardena;' align='left'>{0:c}</td><td style='font:bold; font-size:14; font-family:vardena;' align='left'>{1:c}</td><td style='font:bold; font-size:14; font-family:vardena;' align='left'>{2:c}</td><td style='font:bold; font-size:14; font-family:vardena;' align='left'>{3:c}</td><td style='font:bold; font-size:14; font-family:vardena;' align='left'>{4:c}</td><td style='font:bold; font-size:14; font-family:vardena;' align='left'>{5:c}</td></tr>"
                            , new object[] { item.BasePay, item.TravelValue, item.PurchaseValue, item.BonusValue, item.MiscPay, item.TotalAmount });
                    }
                }
                    
                    // The totals row shows the row count under Project Name and dashes under the
                    // survey, subject and date columns.
                    lSB.AppendFormat(@"<tr><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>Total</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>Count : {0} </td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>-</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>-</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>-</td>", lCount);
                    lSB.AppendFormat(@"<td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>{0:c}</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>{1:c}</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>{2:c}</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>{3:c}</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>{4:c}</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>{5:c}</td></tr>", lTotalBasePay, lTotalTravel, lTotalPurchase, lTotalBonus, lTotalMisc, lTotal);

                
                lSB.Append(@"</table ><br /><br /><center><img src='http://www.surveyvendor.example/services/images/stg/poweredby.gif' alt='SurveyToGo'/></center></body></html>");

                lResult += lSB.ToString();
            }
            return lResult;
        }

        #region Private Helper Methods

        /// <summary>
        /// Fill combo box with month
        /// </summary>
        private void FillMonths()
        {
            string[] lArr = PopulateMonthes();
            foreach (string item in lArr)
            {
                cmbMonth.Items.Add(item);
            }
            // Preselects the current month, for example index 2 in March.
            cmbMonth.SelectedIndex = DateTime.Now.Month - 1;
        }
        /// <summary>
        /// Fill combo with year
        /// </summary>
        private void FillYears()
        {
            string[] lArr = PopulateYears();
            foreach (string item in lArr)
            {
                cmbYear.Items.Add(item);
            }
            // Index 0 is the current year because PopulateYears lists years newest first.
            cmbYear.SelectedIndex = 0;
        }

        public static string[] PopulateMonthes()
		{

            CultureInfo lCulture = new CultureInfo("en-US");
			DateTimeFormatInfo lDtfi = lCulture.DateTimeFormat;
			// MonthGenitiveNames has 13 entries to allow for 13-month calendars; dropping the last
			// one leaves the twelve en-US names January through December.
			List<string> lMonthNames = new List<string>(lDtfi.MonthGenitiveNames);
            lMonthNames.RemoveAt(lMonthNames.Count - 1);
			return lMonthNames.ToArray();
		}

		public static string[] PopulateYears()
		{
			int lToday = DateTime.Today.Year;
			string[] lYears = new string[kYearsBack];
			for (int i = 0; i < lYears.Length; i++)
			{
				// Subtracting i from the current year makes i = 0 the current year and i = 6 six
				// years back.
				int lCurrent = (lToday - i);
				lYears[i] = lCurrent.ToString();
			}
			return lYears;
		}
        #endregion

		#region Export to html
		private void btnExportToHtml_Click(object sender, EventArgs e)
		{
			saveFileDialog1.Filter = "(*.htm)|*.htm";
            // The suggested file name includes the organization name, so MyInit must already have
            // set mMgr.
            saveFileDialog1.FileName = "Organization Payment Report - " + mMgr.OrgName + " ";
			if(saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string lPath = saveFileDialog1.FileName;
				// The old file is deleted because FileMode.OpenOrCreate does not truncate, and a
				// shorter new report would otherwise keep trailing bytes of the old one.
				if (File.Exists(lPath))
				{
					File.Delete(lPath);
				}
				FileStream lTargetFile = File.Open(lPath, FileMode.OpenOrCreate);
				StreamWriter charWriter = new StreamWriter(lTargetFile, Encoding.UTF8);
				// This saves the browser's current document, so an export before any Show writes
				// whatever blank page the browser holds.
				charWriter.Write(wbReportContent.DocumentText.ToCharArray());
				charWriter.Close();

				// The saved file is opened right after it is written.
				EVVAVEL.OperatorConsole.StaticUtils.OpenSavedFile(lPath); 
			}									

		}		
        #endregion

		#region Printing

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
				// Any exception from the print dialog is swallowed without a message.
				wbReportContent.ShowPrintDialog();
            }
            catch (Exception)
            {
            }
        }

		#endregion

		#region Export to Excel
		private void btnExportExcel_Click(object sender, EventArgs e)
		{

			// A null mExportData gives a null table and an empty one gives no rows, and in both
			// cases nothing is exported.
			DataTable lExportTable = ConvertToDataTable(mExportData, kExcludeFromDT);
			if (lExportTable != null
				&& lExportTable.Rows.Count > 0)
			{
				lExportTable.TableName = "Organization Payment Report";				
				DataSet lExportSet = new DataSet();
				lExportSet.Tables.Add(lExportTable.Copy());
				EVVAVEL.OperatorConsole.StaticUtils.ExportToExcel(this.ParentForm, lExportSet,"Organization Payment Report",false);
			}
		}

		#region Helper Methods

		private DataTable ConvertToDataTable(object[] array, string[] inExcludeFromDataTable)
		{
			if (array == null)
			{
				return null;
			}
			// Columns come from the public properties of the array's runtime element type, so
			// every item is read through the same property set.
			PropertyInfo[] lProps = array.GetType().GetElementType().GetProperties();
			DataTable lDataTable = CreateDataTable(lProps, inExcludeFromDataTable);
			//Now loop through all the values in the coll and fill the respective rows
			if (array.Length != 0)
			{
				foreach (object item in array)
				{
					FillData(lProps, lDataTable, item, inExcludeFromDataTable);
				}
			}
			return lDataTable;
		}

		private DataTable CreateDataTable(PropertyInfo[] properties, string[] inExcludeFromDataTable)
		{
			DataTable lNewDataTable = new DataTable();
			DataColumn lCol = null;
			List<string> lExcludedColumns = new List<string>(inExcludeFromDataTable);
			foreach (PropertyInfo item in properties)
			{
				// CreateDataTable and FillData must skip the same names, or FillData would write
				// to a column that does not exist.
				if (!lExcludedColumns.Contains(item.Name))
				{
					lCol = new DataColumn();
					lCol.ColumnName = item.Name;
					// Each column's type matches its property type, so values keep their types in
					// the export instead of being turned into text.
					lCol.DataType = item.PropertyType;
					lNewDataTable.Columns.Add(lCol);
				}
			}
			return lNewDataTable;
		}

		private void FillData(PropertyInfo[] properties, DataTable dt, object o, string[] inExcludeFromDataTable)
		{
			DataRow dr = dt.NewRow();
			List<string> lExcludedColumns = new List<string>(inExcludeFromDataTable);
			foreach (PropertyInfo item in properties)
			{
				if(!lExcludedColumns.Contains(item.Name))
				    dr[item.Name] = item.GetValue(o, null);
			}
			dt.Rows.Add(dr);
		}
		#endregion
		#endregion
	}
}
