/*
 * Shows a per-user payment report for one survey in an embedded browser and lets the operator save
 * it as HTML, print it, or export it to Excel. MyInit must run first: it gets the account manager,
 * stores the survey id, sets the start date to the first of the current month and loads the
 * report. ShowSurveyReport fetches payment records for the chosen range, keeps them in mExportData
 * and renders them through GetDetaildHtml into the browser. The HTML export writes the browser's
 * current text. The Excel export turns the kept records into a DataTable by reflection, through
 * ConvertToDataTable, CreateDataTable and FillData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

namespace PaymentsUI
{
    using System.Data;
    using SurveyToGo.ClientInterface;

    public partial class PaymentsForSurveyPerUserReportControl : UserControl
    {
        /// <summary>
        /// Survey whose payments are reported; it stays Guid.Empty until MyInit sets it.
        /// </summary>
        private Guid mSurveyID = Guid.Empty;
        /// <summary>
        /// Set in MyInit; the HTML export reads its OrgName for the suggested file name, so that
        /// button depends on MyInit having run.
        /// </summary>
        IAccountManager mMgr;
        /// <summary>
        /// Property names left out of the Excel table. The column pass and the row pass both use
        /// this same list, which keeps them aligned.
        /// </summary>
        private readonly string[] kExcludeFromDT = new string[] { "SurveyID" };

        public PaymentsForSurveyPerUserReportControl()
        {
            InitializeComponent();
        }

        public void MyInit(Guid inSurveyID)
        {
            mMgr = EVVAVEL.OperatorConsole.StaticUtils.STGAPI.GetAccountManager();

            mSurveyID = inSurveyID;
            // dtTo keeps the picker's default of the current date. For example, on the 20th of a
            // month the first report spans the 1st through the 20th.
            dtFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            ShowSurveyReport();
        }

        /// <summary>
        /// Records from the last successful fetch, used only by the Excel export. It stays null
        /// until a fetch succeeds, and a later fetch that returns null leaves the previous records
        /// in place.
        /// </summary>
        IPaymentDataReport[] mExportData = null;

        private void btnShowReport_Click(object sender, EventArgs e)
        {
            ShowSurveyReport();
        }

        private void ShowSurveyReport()
        {
            bool fStatus = true;
            string strErr = string.Empty;
            IPaymentDataReport[] arr = null;

            if (fStatus)
            {
                // The end date is moved to the next midnight so the whole To day is covered:
                // picking To = 3/15 passes 3/16 00:00. The start uses only the date part of
                // dtFrom, and cbFilter.Checked is passed along with the range.
                arr = EVVAVEL.OperatorConsole.StaticUtils.STGAPI.PaymentsMgr.GetPaymentsForSurveyPerUserId(mSurveyID, EVVAVEL.OperatorConsole.GenUtils.FixDate(dtFrom.Value.Date), EVVAVEL.OperatorConsole.GenUtils.FixDate(dtTo.Value.AddDays(1).Date), cbFilter.Checked, out strErr);
                if (arr != null)
                {                                     
                    mExportData = arr;
                    string strHtml = GetDetaildHtml(arr);
                    wbReportContent.AllowNavigation = true;
                    wbReportContent.DocumentText = strHtml;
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
        /// Returns an empty string for an empty array, which leaves the browser blank. Otherwise it
        /// builds a heading, a header row, one row per record and a totals row. The survey name in
        /// the heading comes from the first record only.
        /// </summary>
        private string GetDetaildHtml(IPaymentDataReport[] inData)
        {
            string strRet = string.Empty;

            if (inData.Length > 0)
            {
                StringBuilder strRep = new StringBuilder();

                decimal nTotalAmount = 0;
                int nCount = 0;
                decimal nBonus = 0;
                decimal nTravel = 0;
                decimal nPurchase = 0;
                decimal nBasePay = 0;
                decimal nOther = 0;
                string strProjectName = string.Empty;
                string strSurveyName = System.Net.WebUtility.HtmlEncode(inData[0].SurveyName);

                // The heading shows the From and To dates only when date filtering is checked.
                if (cbFilter.Checked)
                {
                    strRep.AppendFormat("<html><body><h4 style='font-family:Lucida Sans; font-size:18;'>Surveyors Payment Report for survey: {0} From: {1:M/d/yyyy} To: {2:M/d/yyyy}<br />Printed on {3}</h4>" +
                                        "<table style='border-right: cornflowerblue thin solid; border-top: cornflowerblue thin solid; border-left: cornflowerblue thin solid; border-bottom: cornflowerblue thin solid; width: 100%;' cellpadding='2'>"
                                        , strSurveyName, dtFrom.Value.Date, dtTo.Value.Date, DateTime.Now);
                }
                else
                {
                    strRep.AppendFormat("<html><body><h4 style='font-family:Lucida Sans; font-size:18;'>Surveyors Payment Report for survey: {0}<br />Printed on {1}</h4>" +
                                        "<table style='border-right: cornflowerblue thin solid; border-top: cornflowerblue thin solid; border-left: cornflowerblue thin solid; border-bottom: cornflowerblue thin solid; width: 100%;' cellpadding='2'>"
                                        , strSurveyName, DateTime.Now);
                }

                strRep.Append("<tr><td style='font:bold; font-size:18; font-family:vardena; border-bottom:cornflowerblue thin solid;'>Surveyor</td>" +
                              "<td style='font:bold; font-size:18; font-family:vardena; border-bottom:cornflowerblue thin solid;'>Date</td>" +
                              "<td style='font:bold; font-size:18; font-family:vardena; border-bottom:cornflowerblue thin solid;'>Project Name</td>" +
                              "<td style='font:bold; font-size:18; font-family:vardena; border-bottom:cornflowerblue thin solid;'>Subject</td>");
                strRep.Append("<td style='font:bold; font-size:18; font-family:vardena; border-bottom:cornflowerblue thin solid;'>Base Pay</td>" +
                              "<td style='font:bold; font-size:18; font-family:vardena; border-bottom:cornflowerblue thin solid;'>Travel</td>" +
                              "<td style='font:bold; font-size:18; font-family:vardena; border-bottom:cornflowerblue thin solid;'>Purchases</td>" +
                              "<td style='font:bold; font-size:18; font-family:vardena; border-bottom:cornflowerblue thin solid;'>Bonus</td>" +
                              "<td style='font:bold; font-size:18; font-family:vardena; border-bottom:cornflowerblue thin solid;'>Misc.</td>" +
                              "<td style='font:bold; font-size:18; font-family:vardena;border-bottom:cornflowerblue thin solid;'>Total</td></tr>");

                if (inData != null)
                {
                    foreach (IPaymentDataReport ipd in inData)
                    {
                        // The running sums match the columns, so the totals row equals the sum of
                        // the shown values: base pays of 10 and 15 give a Base Pay total of 25.
                        // nCount ends equal to the array length.
                        nCount++;
                        nTotalAmount += ipd.TotalAmount;
                        nBonus += ipd.BonusValue;
                        nTravel += ipd.TravelValue;
                        nPurchase += ipd.PurchaseValue;
                        nBasePay += ipd.BasePay;
                        nOther += ipd.MiscPay;

                        // The project name is looked up for each row from that record's own
                        // SurveyID through the shared cache. Text taken from data is HTML-encoded
                        // before insertion, so markup characters display literally.
                        strProjectName = System.Net.WebUtility.HtmlEncode(EVVAVEL.OperatorConsole.ProjectSurveyCache.Instance.GetProjectName(ipd.SurveyID));
                        strRep.AppendFormat("<tr><td style='font:bold; font-size:14; font-family:vardena;' align='left'>{0}</td>" +
                                            "<td style='font:bold; font-size:14; font-family:vardena;' align='left'>{1}</td>" +
                                            "<td style='font:bold; font-size:14; font-family:vardena;' align='left'>{2}</td>" +
                                            "<td style='font:bold; font-size:14; font-family:vardena;' align='left'>{3}</td>"
                                              , System.Net.WebUtility.HtmlEncode(ipd.UserName), ipd.ActionDate, strProjectName, System.Net.WebUtility.HtmlEncode(Convert.ToString(ipd.SubjectID)));

                        // The c format renders each amount as currency in the current culture.
                        strRep.AppendFormat("<td style='font:bold; font-size:14; font-family:vardena;' align='left'>{0:c}</td>" +
                                            "<td style='font:bold; font-size:14; font-family:vardena;' align='left'>{1:c}</td>" +
                                            "<td style='font:bold; font-size:14; font-family:vardena;' align='left'>{2:c}</td>" +
                                            "<td style='font:bold; font-size:14; font-family:vardena;' align='left'>{3:c}</td>" +
                                            "<td style='font:bold; font-size:14; font-family:vardena;' align='left'>{4:c}</td>" +
                                            "<td style='font:bold; font-size:14; font-family:vardena;' align='left'>{5:c}</td></tr>"
                                              , ipd.BasePay, ipd.TravelValue, ipd.PurchaseValue, ipd.BonusValue, ipd.MiscPay, ipd.TotalAmount);
                    }
                }

                // In the totals row the count sits under the Date column, and dashes fill the
                // Project Name and Subject columns.
                strRep.AppendFormat("<tr><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>Total</td>" +
                                    "<td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>Count : {0} </td>" +
                                    "<td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>-</td>" +
                                    "<td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>-</td>"
                                     , nCount);

                strRep.AppendFormat(@"<td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>{0:c}</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>{1:c}</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>{2:c}</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>{3:c}</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>{4:c}</td><td style='font:bold; font-size:20; font-family:vardena;border-top: cornflowerblue thin solid;'>{5:c}</td></tr>"
                            , nBasePay, nTravel, nPurchase, nBonus, nOther, nTotalAmount);

                strRep.Append("</table ><br /><br /><center><img src='http://www.surveyvendor.example/services/images/stg/poweredby.gif' alt='SurveyToGo'/></center></body></html>");
                strRet += strRep.ToString();
            }

            return strRet;
        }

        private void btnExportToHtml_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "(*.htm)|*.htm";
            // The suggested file name is built from the organization name, and the dialog filter
            // offers only .htm files.
            saveFileDialog1.FileName = "Survey Payment Report - " + mMgr.OrgName + " ";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string strFullPath = saveFileDialog1.FileName;
                // The old file is deleted first because FileMode.OpenOrCreate does not truncate.
                // Without this, writing a shorter report over a longer one would leave old
                // trailing bytes in the file.
                if (System.IO.File.Exists(strFullPath))
                {
                    System.IO.File.Delete(strFullPath);
                }
                System.IO.StreamWriter sw = new System.IO.StreamWriter(System.IO.File.Open(strFullPath, System.IO.FileMode.OpenOrCreate), Encoding.UTF8);
                // Saves what the browser currently holds, which is the last rendered report, not a
                // fresh fetch.
                sw.Write(wbReportContent.DocumentText.ToCharArray());
                sw.Close();
                EVVAVEL.OperatorConsole.StaticUtils.OpenSavedFile(strFullPath);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the browser's print dialog is caught and dropped, so the
                // click then does nothing.
                wbReportContent.ShowPrintDialog();
            }
            catch (Exception)
            {
            }
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            // Before any successful load mExportData is null, ConvertToDataTable returns null and
            // nothing is exported. An empty result gives a table with columns but no rows, which
            // is skipped as well.
            DataTable dt = ConvertToDataTable(mExportData, kExcludeFromDT);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The table is named before it is copied, so the copy placed in the DataSet
                // carries that name.
                dt.TableName = "Survey Payment Report";
                DataSet ds = new DataSet();
                ds.Tables.Add(dt.Copy());
                EVVAVEL.OperatorConsole.StaticUtils.ExportToExcel(this.ParentForm, ds, "Survey Payment Report", false);
            }
        }

        private DataTable ConvertToDataTable(object[] array, string[] inExcludeFromDataTable)
        {
            if (array == null)
            {
                return null;
            }
            // Columns come from the array's element type (IPaymentDataReport here), not from each
            // item's runtime class. For an interface type, GetProperties returns only the
            // properties that interface declares itself.
            PropertyInfo[] properties = array.GetType().GetElementType().GetProperties();
            DataTable dt = CreateDataTable(properties, inExcludeFromDataTable);
            if (array.Length != 0)
            {
                foreach (var o in array)
                {
                    FillData(properties, dt, o, inExcludeFromDataTable);
                }
            }
            return dt;
        }

        private DataTable CreateDataTable(PropertyInfo[] properties, string[] inExcludeFromDataTable)
        {
            DataTable dt = new DataTable();
            DataColumn dc = null;
            // Each property not in the exclude list becomes one column, with the property's name
            // and type, in the order reflection returns them.
            List<string> lstColExc = new List<string>(inExcludeFromDataTable);
            foreach (PropertyInfo p in properties)
            {
                if (!lstColExc.Contains(p.Name))
                {
                    dc = new DataColumn();
                    dc.ColumnName = p.Name;
                    dc.DataType = p.PropertyType;
                    dt.Columns.Add(dc);
                }
            }
            return dt;
        }

        private void FillData(PropertyInfo[] properties, DataTable dt, object o, string[] inExcludeFromDataTable)
        {
            DataRow dr = dt.NewRow();
            List<string> lstColExc = new List<string>(inExcludeFromDataTable);
            foreach (PropertyInfo p in properties)
            {
                if (!lstColExc.Contains(p.Name))
                {
                    // Values are stored by column name, so this pass has to skip exactly the names
                    // CreateDataTable skipped. Otherwise the lookup would hit a column that does
                    // not exist.
                    dr[p.Name] = p.GetValue(o, null);
                }
            }
            dt.Rows.Add(dr);
        }
    }
}
