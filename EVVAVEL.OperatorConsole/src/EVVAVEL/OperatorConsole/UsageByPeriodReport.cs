/*
 * Reports account billing over a range of months chosen in two month-only pickers, along with the
 * balance at the period start, at its end and now. FillDataTables asks the account manager for
 * grouped billing records. It splits interviews-used records into a usage table, adding project
 * and client names from the caches, and puts every other action into a second table. ShowReport
 * then binds both grids and the three balance labels. The same two tables feed the Excel export,
 * which copies them without the helper columns, and the HTML export, which sorts usage rows into
 * project blocks. The constructor runs a first report at once, and Show reruns it for the current
 * picker values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using SurveyToGo.ClientInterface;
using SurveyToGo.ServerClientEnums;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// report that shows billed interviews for a given period of months
    /// </summary>
    public partial class UsageByPeriodReport : UserControl, TabManager.IInnerTab
    {
        #region Members

        /// <summary>
        /// Column names that serve as DataTable keys, grid column names and visible headers in the
        /// HTML, with Date shared by both tables. ProjectID, IsEmptyProj and IntDate are helper
        /// columns that FixGrid1 hides and the Excel export drops.
        /// </summary>
        const string kDate = "Date";
        const string kInterviewsUsed = "Interviews used";
        const string kSurveyName = "Survey name";
        const string kComment = "Comment";
        const string kAction = "Action";
        const string kValue = "Value";
        const string kProjectName = "Project name";
        const string kClientName = "Client name";
        const string kProjectID = "ProjectID";
        const string kIsEmptyProj = "IsEmptyProj";
        const string kIntDate = "IntDate";

        /// <summary>
        /// Source of the billing records, the action display names and the organization name and
        /// ID; it is set once in the constructor and used by every fetch and export.
        /// </summary>
        private IAccountManager mMgr = null;
        private ALVATRA.SOProject mProject;
        /// <summary>
        /// Created once in InitDataTables and cleared and refilled by each FillDataTables call, so
        /// the grids and both exports always read these same two instances.
        /// </summary>
        private DataTable mUsageTable;
        private DataTable mOthersTable;
        /// <summary>
        /// int.MinValue marks a balance as unknown; ShowReport and GetHtml show the balances only
        /// when all three differ from it.
        /// </summary>
        private int mPeriodStartBalance = int.MinValue;
        private int mPeriodEndBalance = int.MinValue;
        private int mPeriodCurrBalance = int.MinValue;
        private bool mIsProjectMode;
        #endregion
        #region Constructor
        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="inMgr"></param>
        public UsageByPeriodReport(IAccountManager inMgr)
        {
            mMgr = inMgr;

            InitializeComponent();
            // The grid makes its columns only once it is in the tab, after ShowReport below: hide the helper columns then.
            dataGridView1.DataBindingComplete += delegate { FixGrid1(); };

            // The tables must exist before ShowReport, because the first report is fetched right
            // away and FillDataTables clears them; mMgr must already be set since GetData calls
            // it.
            InitDataTables();
            ShowReport(true);

        }

        #endregion
        #region Methods

        void InitDataTables()
        {
            // IntDate is typed int so that sorting by it orders months numerically; every other
            // column holds strings.
            mUsageTable = new DataTable();
            mOthersTable = new DataTable();

            mUsageTable.Columns.Add(kSurveyName);
            mUsageTable.Columns.Add(kDate);
            mUsageTable.Columns.Add(kInterviewsUsed);
            mUsageTable.Columns.Add(kClientName);
            mUsageTable.Columns.Add(kProjectName);
            mUsageTable.Columns.Add(kProjectID);
            mUsageTable.Columns.Add(kIsEmptyProj);
            mUsageTable.Columns.Add(kIntDate, typeof(int));
            

            // Holds every billing action that is not interviews-used, with its comment, month and
            // value.
            mOthersTable.Columns.Add(kAction);
            mOthersTable.Columns.Add(kComment);
            mOthersTable.Columns.Add(kDate);
            mOthersTable.Columns.Add(kValue);

        }

        /// <summary>
        /// Refetches the data, then binds each grid only when its table has rows. A grid with no
        /// rows keeps a null DataSource, which also makes the Excel export leave that table out.
        /// </summary>
        void ShowReport(bool inNoMessage)
        {
            FillDataTables();
            // Unbinding first means a table that is now empty leaves its grid unbound rather than
            // showing the old binding.
            dataGridView1.DataSource = null;            
            dataGridView2.DataSource = null;

            if (mUsageTable != null && mUsageTable.Rows.Count > 0)
            {
                dataGridView1.DataSource = mUsageTable;
            }

            // Called here as well as from DataBindingComplete, so the helper columns get hidden
            // whichever happens first; it does nothing while the grid is unbound.
            FixGrid1();

            if (mOthersTable != null && mOthersTable.Rows.Count>0)
            {
                dataGridView2.DataSource = mOthersTable;
            }
            // If any balance is still int.MinValue, the labels keep their earlier text, which
            // starts as 0.
            if (mPeriodStartBalance != Int32.MinValue && mPeriodEndBalance != int.MinValue && mPeriodCurrBalance != int.MinValue)
            {
                lblBalanceStart.Text = mPeriodStartBalance.ToString();
                lblBalanceEnd.Text = mPeriodEndBalance.ToString();
                lblBalanceCurr.Text = mPeriodCurrBalance.ToString();
            }

        }


        /// <summary>
        /// Each helper column is checked by name before being hidden because the grid may not have
        /// generated its columns yet.
        /// </summary>
        void FixGrid1()
        {
            if (dataGridView1.DataSource != null)
            {
                if (dataGridView1.Columns.Contains(kProjectID))
                {
                    dataGridView1.Columns[kProjectID].Visible = false;
                }
                if (dataGridView1.Columns.Contains(kIsEmptyProj))
                {
                    dataGridView1.Columns[kIsEmptyProj].Visible = false;
                }
                if (dataGridView1.Columns.Contains(kIntDate))
                {
                    dataGridView1.Columns[kIntDate].Visible = false;
                }
            }
        }

        /// <summary>
        /// Both picker values go through MonthYear, so only their month and year matter; the
        /// grouped records come back as the result and the three balances through the out
        /// parameters.
        /// </summary>
        IGroupedBillingInfoWire[] GetData(out int outPeriodStartBalance, out int outPeriodEndBalance, out int outPeriodCurrBalance)
        {
            string error = string.Empty;
            return mMgr.GetAccountReportForPeriod(new MonthYear(dtpStart.Value), new MonthYear(dtpEnd.Value), out outPeriodStartBalance, out outPeriodEndBalance, out outPeriodCurrBalance, out error);
        }



        void FillDataTables()
        {
            string error = string.Empty;
            mPeriodStartBalance = int.MinValue;
            mPeriodEndBalance = int.MinValue;
            mPeriodCurrBalance = int.MinValue;
            IGroupedBillingInfoWire[] wiredData = GetData(out mPeriodStartBalance, out mPeriodEndBalance, out mPeriodCurrBalance);

            // Clear removes the rows but keeps the columns, so the existing grid bindings and
            // column names stay valid.
            mUsageTable.Clear();
            mOthersTable.Clear();

            // Only SurveyUsed actions (interviews used) go to the usage table; every other action
            // goes to the others table.
            foreach (IGroupedBillingInfoWire curr in wiredData)
            {
                //this is the interviews table
                if (curr.Action == eBillingAccountAction.SurveyUsed)
                {
                    // These defaults describe a survey whose project cannot be resolved: project
                    // and client names N/A, ProjectID N/A and IsEmptyProj "1".
                    DataRow row = mUsageTable.NewRow();
                    string projName = "N/A";
                    string empty = "N/A";
                    string clientname = "N/A";
                    string isEmptyProj = "1";
                    Guid projID = new Guid();
                    projID = ProjectSurveyCache.Instance.GetProjectIDBySurveyID(curr.SurveyID);
                    // Project name and ID are used only when the cache returns a name, while the
                    // client name is looked up on its own. For example, a survey mapped to a
                    // project with no cached name but a cached client gets Project name N/A,
                    // ProjectID N/A, IsEmptyProj "1" and the real client name.
                    if (projID!=Guid.Empty)
                    {
                        string curName = ClientProjectCache.Instance.GetProjectName(projID);
                        if (!string.IsNullOrEmpty(curName))
                        {
                            projName = curName;
                            empty =projID.ToString();
                            isEmptyProj = "0";
                        }

                        string currClientName = ClientProjectCache.Instance.GetClientNamePyProjectID(projID);
                        if (!string.IsNullOrEmpty(currClientName))
                        {
                            clientname = currClientName;
                        }
                    }
                    
                    

                    row[kSurveyName] = curr.SurveyName.ToString();
                    // Date holds the display text, while IntDate keeps the raw YearMonth integer
                    // so the HTML export can sort by month.
                    row[kDate] = MonthYear.GetStringValueFromIntValue(curr.YearMonth);
                    row[kIntDate] = curr.YearMonth;
                    row[kInterviewsUsed] = curr.ResultValue.ToString();
                    row[kProjectName] = projName;
                    row[kProjectID] = empty;
                    row[kIsEmptyProj] = isEmptyProj;
                    row[kClientName] = clientname;


                    mUsageTable.Rows.Add(row);
                }
                else
                {
                    DataRow row = mOthersTable.NewRow();
                    // The action's display name comes from the account manager rather than from
                    // the enum value's own text.
                    row[kAction] = mMgr.GetNameForEBillingAccountAction(curr.Action);
                    row[kComment] = curr.Comment.ToString();
                    row[kDate] = MonthYear.GetStringValueFromIntValue(curr.YearMonth);
                    row[kValue] = curr.ResultValue.ToString();

                    mOthersTable.Rows.Add(row);
                }
            }
        }






        #endregion



        private void btnShow_Click(object sender, EventArgs e)
        {
            ShowReport(false);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
        }

        #region events

        public event EventHandler CloseTab;


        #endregion

        #region IInnerTab Members

        /// <summary>
        /// Closing is never blocked, and nothing needs saving before the tab goes away.
        /// </summary>
        public bool TabClosing()
        {
            return true;
        }

        public void TabClosed()
        {
        }

        public event EventHandler Dirty_Changed;

        /// <summary>
        /// Always reports no unsaved changes, and assignments are ignored.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public Control GetControl()
        {
            return this;
        }

        /// <summary>
        /// This tab offers no menu strip or tool strip of its own to the tab host.
        /// </summary>
        public void GetLocalMenus(out MenuStrip outMenuStrip, out ToolStrip outToolStrip)
        {
            outMenuStrip = null;
            outToolStrip = null;
        }

        /// <summary>
        /// Describes this tab to the TabManager by its type plus the organization name and ID taken
        /// from mMgr.
        /// </summary>
        public TabManager.TabData GetTabData()
        {
            TabManager.TabData retVal = new TabManager.TabData();
            retVal.TabType = TabManager.eTabType.UsageByPeriod;
            retVal.AddParam(TabManager.eTabParamNames.OrgName, mMgr.OrgName);
            retVal.AddParam(TabManager.eTabParamNames.OrgID, mMgr.OrgID);
            return retVal;
        }

        #endregion        

        /// <summary>
        /// Formats only the column whose name matches eSMSUsageSummaryColumns.CreationMonth,
        /// reading the cell as an integer of the form yyyymm. For example, 123405 gives year 1234
        /// and month 5, shown as May-1234; every other cell is left unchanged.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataTable dt = ((DataGridView)sender).DataSource as DataTable;
            if (dt.Columns.IndexOf(eSMSUsageSummaryColumns.CreationMonth.ToString()) == e.ColumnIndex)
            {
                int yearValue = (int)e.Value / 100;
                int monthValue = (int)e.Value % 100;

                e.Value = new DateTime(yearValue, monthValue, 1).ToString("MMM-yyyy");
            }
        }

        /// <summary>
        /// Builds the DataSet from the grids' bound tables, so a table with no rows (its grid
        /// unbound) is not exported. If both grids are unbound, nothing is exported.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            DataSet exportDataSet = new DataSet();
            DataTable dt = dataGridView1.DataSource as DataTable;
            DataTable dt1 = dataGridView2.DataSource as DataTable;
            if (dt != null)
            {
            
                // The name is set on the live table before Copy so that the copy carries it. The
                // helper columns are removed only from the copy, leaving the grid's table intact,
                // and Tables[0] is the usage copy because it is always added first.
                dt.TableName = "Interviews Used";
                exportDataSet.Tables.Add(dt.Copy());
                exportDataSet.Tables[0].Columns.Remove(kProjectID);
                exportDataSet.Tables[0].Columns.Remove(kIsEmptyProj);
                exportDataSet.Tables[0].Columns.Remove(kIntDate);
            }
            if (dt1 != null)
            {

                dt1.TableName = "Other Actions";
                exportDataSet.Tables.Add(dt1.Copy());
            }
            if(exportDataSet.Tables.Count>0)
            {
                 StaticUtils.ExportToExcel(this.ParentForm, exportDataSet, "Usage By Period", false);
            }
        }

        /// <summary>
        /// The save dialog appears only when GetHtml returns text. The suggested file name combines
        /// the organization name with the start and end months in MM-yyyy form.
        /// </summary>
        private void btnExportToHtml_Click(object sender, EventArgs e)
        {
            string html = GetHtml();
            if (!string.IsNullOrEmpty(html))
            {
                saveFileDialog1.Filter = "(*.htm)|*.htm";
                saveFileDialog1.FileName = string.Format("Usage by period report - {0} {1} - {2}", mMgr.OrgName, dtpStart.Value.ToString("MM-yyyy"), dtpEnd.Value.ToString("MM-yyyy"));
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string filename = saveFileDialog1.FileName;

                    // The existing file is deleted first because FileMode.OpenOrCreate does not
                    // truncate, so a longer earlier file would otherwise leave its trailing bytes
                    // after the new content.
                    if (File.Exists(filename))
                    {
                        File.Delete(filename);
                    }

                    Stream filestream = File.Open(filename, FileMode.OpenOrCreate);
                    StreamWriter Writer = new StreamWriter(filestream, Encoding.UTF8);
                    Writer.Write(html.ToCharArray());
                    // Closing the writer flushes the content to disk before the path is handed to
                    // StaticUtils.OpenSavedFile.
                    Writer.Close();
                    StaticUtils.OpenSavedFile(filename);
                }
            }
        }

        /// <summary>
        /// Assembles the whole page in order: a heading with the organization, the chosen months
        /// and the print time, then the usage table, the others table, the balances when known, and
        /// a closing image.
        /// </summary>
        private string GetHtml()
        {
            string html = string.Format("<html><body>" +
                                        "<h4 style='font-family:Lucida Sans; font-size:18;'>{0}<br>" +
                                        "Usage by period report for: {1}<br>" +
                                        "Printed on {2}</h4>", mMgr.OrgName, dtpStart.Value.ToString("MM/yyyy") + " - " + dtpEnd.Value.ToString("MM/yyyy"), DateTime.Now);
            if (mUsageTable != null)
            {

                // Sort keys in priority order: resolved projects (IsEmptyProj "0") before
                // unresolved ones ("1", compared as text), then client, project, month as an
                // integer and survey name. GetUsageHtml starts a new block whenever ProjectID
                // changes, so this order is what groups rows of one client and project together.
                List<string> emptyCheckCol = new List<string>();

                if (mUsageTable.Columns.Contains(kIsEmptyProj))
                { emptyCheckCol.Add(kIsEmptyProj); }

                if (mUsageTable.Columns.Contains(kClientName))
                { emptyCheckCol.Add(kClientName); }

                if (mUsageTable.Columns.Contains(kProjectName))
                { emptyCheckCol.Add(kProjectName); }

                if (mUsageTable.Columns.Contains(kIntDate))
                { emptyCheckCol.Add(kIntDate); }

                if (mUsageTable.Columns.Contains(kSurveyName))
                { emptyCheckCol.Add(kSurveyName); }

                // An empty filter selects every row, and the joined key list becomes the sort
                // expression.
                DataRow[] sortSource = mUsageTable.Select(string.Empty, string.Join(", ", emptyCheckCol.ToArray()));
                html += GetUsageHtml(sortSource);
            }


            if (mOthersTable != null)
            {
                html += GetOthersHtml(mOthersTable);
            }

            // GetOthersHtml leaves its outer table open, so both branches here close it with
            // "</table >" before anything follows.
            if (mPeriodStartBalance != Int32.MinValue && mPeriodEndBalance != int.MinValue && mPeriodCurrBalance != int.MinValue)
            {
                html += string.Format("</table >" +
                        "<br />" +
                        "<h4 style='font-family:Lucida Sans; font-size:18;'>Balance in period beginning: {0}</br> Balance in period end: {1}</br> Current balance: {2}</h4>",
                         mPeriodStartBalance, mPeriodEndBalance, mPeriodCurrBalance);
            }
            else
            {
                html += "</table >";
            }



            html += "<br /><center><img src='http://www.vendor.example/services/images/stg/poweredby.gif' alt='SurveyToGo'/></center></body></html>";
            return html;
        }

        /// <summary>
        /// Walks the sorted rows, writing a project header and a column header row each time
        /// ProjectID differs from the previous row's, then one line per survey. Unresolved projects
        /// all carry ProjectID N/A, so consecutive ones share a single block headed with the first
        /// such row's project and client names.
        /// </summary>
        private string GetUsageHtml(DataRow[] inRows)
        {
            string html = null;

            html = string.Format("<table style='border-right: cornflowerblue thin solid; border-top: cornflowerblue thin solid; border-left: cornflowerblue thin solid; border-bottom: cornflowerblue thin solid; width: 100%;' cellpadding='2'>",
                                          mMgr.OrgName, dtpStart.Value.ToString("MM/yyyy") + " - " + dtpEnd.Value.ToString("MM/yyyy"), DateTime.Now);

            StringBuilder sb = new StringBuilder();
            string currProjName = string.Empty;
            string currClientName = string.Empty;
            string currProjId = string.Empty;
            string currSurvName = string.Empty;
            string borderTop = @"border-top: cornflowerblue thin solid;";
            string currProjectBorder = string.Empty;
            bool first=true;

            if (inRows != null && inRows.Length > 0)
            {

                foreach (DataRow row in inRows)
                {
                    if (string.Compare(row[kProjectID].ToString(), currProjId) != 0)
                    {
                        currProjName = (string)row[kProjectName];
                        currClientName = (string)row[kClientName];
                        currProjId = row[kProjectID].ToString();
                        // Only the first project block lacks a top border; once set,
                        // currProjectBorder stays set for every later block.
                        if (!first)
                        {
                            currProjectBorder = borderTop;
                        }
                        first = false;
                        sb.AppendFormat("<tr>" +
                                          "<td colspan='3' style='border-bottom: cornflowerblue thin solid;{0}'>" +
                                              "<table width='50%'>" +
                                                  "<tr style='font:bold; font-size:20; font-family:vardena;'>" +
                                                      "<td align='left' width='26%'>Project: {1} - {2}</td>" +
                                                      "<td align='left' width='23%'></td>" +
                                                  "</tr>" +
                                              "</table>" +
                                          "</td>" +
                                      "</tr>", currProjectBorder, currProjName, currClientName);

                        sb.AppendFormat("<tr>" +
                                            "<td colspan='3'>" +
                                              "<table width='50%'>" +
                                                  "<tr style='font:bold; font-size:17; font-family:vardena;'>" +
                                                      "<td align='left' width='35%'>{0}</td>" +
                                                      "<td align='left' width='27%'>{1}</td>" +
                                                      "<td align='left' width='15%'>{2}</td>" +
                                                  "</tr>" +
                                              "</table>" +
                                            "</td>" +
                                          "</tr>", kSurveyName, kInterviewsUsed, kDate);
                    }

                    currSurvName = row[kSurveyName].ToString();
                    // A row with an empty survey name still opens a project block when its
                    // ProjectID is new, but it adds no survey line.
                    if (!string.IsNullOrEmpty(currSurvName))
                    {
                        sb.AppendFormat("<tr>" +
                                         "<td><table width='52%'>" +
                                                "<tr>" +
                                                      "<td style='font-size:14; font-family:vardena;'>{0}</td>" +
                                                      "<td style='font-size:14; font-family:vardena;' width='25%' align='left'>{1}</td>" +
                                                    "</td>" +
                                                      "<td align='left' width='23%'>{2}</td>" +
                                                "</tr>" +
                                          "</table></td>" +
                                      "</tr>", currSurvName, row[kInterviewsUsed].ToString(), row[kDate].ToString());
                    }

                }
            }

            // The empty trailer row is written even when inRows is null or empty, so the table
            // always has at least one row before it is closed.
            sb.Append("<tr>" +
                        "<td colspan='3'>" +
                        "<table width='50%'>" +
                            "<tr>" +
                            "<td width='17%' style='font:bold; font-size:20;'></td>" +
                            "<td style='font:bold; font-size:medium;' align='middle'></td>" +
                        "</tr>" +
                    "</table></td></tr>");

            html += sb.ToString();

            html += "</table >" +
            "<br />" +
            "<br />";

            return html;

        }

        /// <summary>
        /// Writes a header row and then one row per action, skipping both when the table is null or
        /// has no rows. The empty trailer row is always added, and the outer table is left open for
        /// GetHtml to close.
        /// </summary>
        private string GetOthersHtml(DataTable inDt)
        {
            string html = string.Empty;
            html = @"<html><body><table style='border-right: cornflowerblue thin solid; border-top: cornflowerblue thin solid; border-left: cornflowerblue thin solid; border-bottom: cornflowerblue thin solid; width: 100%;' cellpadding='2'>";


            StringBuilder sb = new StringBuilder();
            string actionName = string.Empty;
            string comment = string.Empty;
            string date = string.Empty;
            string value = string.Empty;



            if (inDt != null && inDt.Rows.Count > 0)
            {
                sb.AppendFormat("<tr>" +
                                  "<td style='border-bottom: cornflowerblue thin solid;'>" +
                                    "<table width='50%'>" +
                                        "<tr style='font:bold; font-size:17; font-family:vardena;'>" +
                                            "<td align='left' width='35%'>{0}</td>" +
                                            "<td align='left' width='27%'>{1}</td>" +
                                            "<td align='left' width='15%'>{2}</td>" +
                                            "<td align='left' width='15%'>{3}</td>" +
                                    "</tr>" +
                                "</table></td></tr>", kAction, kComment, kDate, kValue);

                foreach (DataRow row in inDt.Rows)
                {
                    sb.AppendFormat("<tr>" +
                                    "<td >" +
                                    "<table width='50%'>" +
                                        "<tr style='font-size:14; font-family:vardena;'>" +
                                            "<td align='left' width='35%'>{0}</td>" +
                                            "<td align='left' width='27%'>{1}</td>" +
                                            "<td align='left' width='15%'>{2}</td>" +
                                            "<td align='left' width='15%'>{3}</td>" +
                                        "</tr>" +
                                    "</table></td></tr>", row[kAction].ToString(), row[kComment].ToString(), row[kDate].ToString(), row[kValue].ToString());


                }
            }

            sb.Append("<tr>" +
                        "<td colspan='3'>" +
                        "<table width='50%'>" +
                            "<tr>" +
                            "<td width='17%' style='font:bold; font-size:20;'></td>" +
                            "<td style='font:bold; font-size:medium;' align='middle'></td>" +
                        "</tr>" +
                    "</table></td></tr>");

            html += sb.ToString();

            return html;

        }


    }




}
