/*
 * Builds a monthly account-usage report as HTML and shows it in an embedded web browser, inside a
 * user control hosted as a tab. ShowReport drives each refresh: it fetches the usage table for the
 * month picked in dtBegin from the account manager and adds project, client and an
 * unresolved-project flag to every row from the project caches. It then sorts the rows so each
 * client, project and survey forms a contiguous run, and renders either a summary (GetHtml) or a
 * detailed listing (GetDetaildHtml). Each refresh also rebuilds mExportData for the Excel export
 * and stores the page text in mHtml for the HTML export. The browser's AllowNavigation flag is
 * switched on just before new text is loaded and switched off again when the document completes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole
{
    
    public class MonthlyUsageReport : System.Windows.Forms.UserControl, TabManager.IInnerTab
    {
        /// <summary>
        /// Column names shared by the usage table from the server, the columns added to it here and
        /// the export table; the renderers and FillExportData read rows by these names.
        /// </summary>
        private const string kProjectName = "ProjectName";
        private const string kClientName = "ClientName";
        private const string kProjectID = "ProjectID";
        private const string kSurveyID = "SurveyID";
        private const string kSurveyName = "SurveyName";
        private const string kSubjectID = "SubjectID";
        private const string kComment = "Comment";
        private const string kResults = "Results";
        private const string kDate = "Date";
        private const string kIsEmpty = "IsEmpty";

        private IAccountManager mMgr;
        public event EventHandler MonthlyUsageReport_Close;
        
        /// <summary>
        /// Flat, string-only copy of the last report's sorted rows, cleared and refilled by every
        /// ShowReport and read by the Excel export.
        /// </summary>
        private System.Data.DataTable mExportData;
        // The report last shown: Export HTML saves it (Mono's browser, with no engine, gives no DocumentText back).
        private string mHtml = string.Empty;

        public event EventHandler CloseTab;

        #region constructor

        /// <summary>
        /// Create new instance of MonthlyUsageReport
        /// </summary>
        public MonthlyUsageReport(IAccountManager inMgr)
        {
            mMgr = inMgr;
            this.InitializeComponent();

            InitExportDataTable();

            // Starts the picker on the first day of the current month; the picker itself shows
            // only MM/yyyy.
            this.dtBegin.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // Subscribed before the first ShowReport so the initial report also locks navigation
            // once it has loaded.
            this.wbAccount.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);
            this.ShowReport();
        }

        /// <summary>
        /// Runs after every load, including loads from DocumentText, so links clicked in the report
        /// cannot move the browser away; ShowReport turns navigation back on before the next load.
        /// </summary>
        void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // do not allow browsing inside
            this.wbAccount.AllowNavigation = false;
        }

        /// <summary>
        /// Columns added by name only are string-typed, which is why FillExportData stores every
        /// value through ToString; the order here sets the column order of the exported table.
        /// </summary>
        private void InitExportDataTable()
        {
            mExportData = new System.Data.DataTable();
            mExportData.Columns.Add(kSurveyName);
            mExportData.Columns.Add(kSubjectID);
            mExportData.Columns.Add(kResults);
            mExportData.Columns.Add(kProjectName);
            mExportData.Columns.Add(kClientName);
            mExportData.Columns.Add(kDate);
            mExportData.Columns.Add(kComment);

        }

        #endregion

        #region html generation 

        /// <summary>
        /// Renders the summary report: a header with the organisation name, chosen month and print
        /// time, then per project a heading and one line per survey with its result total, a total
        /// line per project, and a grand total. It relies on inRows being sorted so each project
        /// and survey is a contiguous run. Example: rows (P1,S1,3), (P1,S1,2), (P2,S2,4) give S1 5,
        /// P1 total 5, S2 4, P2 total 4 and Total results 9.
        /// </summary>
        public string GetHtml(System.Data.DataRow[] inRows)
        {
            string retVal = null;
            // initial header
            retVal = string.Format(
                "<html><body><h4 style='font-family:Lucida Sans; font-size:18;'>{0}<br>Account Usage Report for: {1}<br>Printed on {2}</h4><table style='border-right: cornflowerblue thin solid; border-top: cornflowerblue thin solid; border-left: cornflowerblue thin solid; border-bottom: cornflowerblue thin solid; width: 100%;' cellpadding='2'>", System.Web.HttpUtility.HtmlEncode(mMgr.OrgName), this.dtBegin.Value.ToString("MM-yyyy"), DateTime.Now);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string lastSurveyName = string.Empty;
            string lastProjectName = string.Empty;
            string lastClientName = string.Empty;
            string previousProjectName = string.Empty;
            string previousClientName = string.Empty;
            string lastSurveyID = string.Empty;
            string lastProjectID = string.Empty;
            int grandTotal = 0;
            int surveyTotal = 0;
            int projectTotal = 0;
            bool newProject = true; // to determine first project
            string underline = "border-top: cornflowerblue thin solid;";
            string diviationLine = string.Empty;
            // With null or empty input the loop is skipped and the page still gets its frame and a
            // grand total of 0.
            if (inRows != null && inRows.Length > 0)
            {
                // Surveys are told apart by SurveyID when the table has that column and by name
                // otherwise, so adjacent surveys sharing a name only merge when there is no ID.
                bool hasSurveyID = inRows[0].Table.Columns.Contains(kSurveyID);
                foreach (DataRow dr in inRows) 
                {
                    // A survey boundary first prints the finished survey's line and then resets
                    // its count; this runs before the project test, so at a project change the
                    // last survey's line comes before the project total.
                    if ((hasSurveyID && string.Compare(dr[kSurveyID].ToString(), lastSurveyID) != 0)
                        ||
                        ((!hasSurveyID) && string.Compare(dr[kSurveyName].ToString(), lastSurveyName) != 0))
                    {
                        // new survey!
                        if (!string.IsNullOrEmpty(lastSurveyName))
                        {
                            // Skipped on the first row, when no survey has been seen yet; a survey
                            // whose name is empty also never gets its own line, though its results
                            // still count in the project and grand totals.
                            sb.AppendFormat("<tr><td colspan='2'><table width='30%'><tr><td style='font-size:14; font-family:vardena;'>{0}</td><td style='font-size:14; font-family:vardena;' align='right'>{1}</td></tr></table></td></tr>",
                                System.Web.HttpUtility.HtmlEncode(lastSurveyName), surveyTotal);
                        }
                        surveyTotal = 0; // reset survey count
                        // The lowercase key still reaches the SurveyName column because DataTable
                        // lookup by column name falls back to a case-insensitive match.
                        lastSurveyName = dr["surveyname"].ToString(); // copy survey name
                        lastSurveyID = (hasSurveyID)? dr[kSurveyID].ToString() : string.Empty; // copy survey ID
                    }

                    // Project changes are detected on the ProjectID text, which is "N/A" for every
                    // unresolved row, so all unresolved rows form one project group.
                    if (string.Compare(dr[kProjectID].ToString(), lastProjectID) != 0)
                    {
                        // back up last
                        previousProjectName = lastProjectName;
                        previousClientName = lastClientName;
                        // new project!
                        lastProjectName = (string)dr[kProjectName];
                        lastClientName = (string)dr[kClientName];
                        lastProjectID = dr[kProjectID].ToString();
                        // newProject is true only before the first project, so no total is printed
                        // for a project that does not exist yet.
                        if (!newProject)
                        {
                            sb.AppendFormat("<tr><td colspan='2'><table width='30%'><tr><td style='font:bold; font-size:17; font-family:vardena;'>{1} - {0} total:</td><td style='font:bold; font-size:medium;' align='right'>{2}</td></tr></table></td></tr>",
                                System.Web.HttpUtility.HtmlEncode(previousClientName), System.Web.HttpUtility.HtmlEncode(previousProjectName), projectTotal);
                            // From the second project onward every project heading also gets a top
                            // border; diviationLine is never cleared.
                            diviationLine = underline;
                        }
                        newProject = false;
                        sb.AppendFormat("<tr><td colspan='2' style='border-bottom: cornflowerblue thin solid;{0}'><table width='50%'><tr style='font:bold; font-size:20; font-family:vardena;'><td align='left' width='26%'>Project: {2} - {1}</td><td align='left' width='23%'></td></tr></table></td></tr>",
                            diviationLine, System.Web.HttpUtility.HtmlEncode(lastClientName), System.Web.HttpUtility.HtmlEncode(lastProjectName));
                        sb.AppendFormat("<tr><td colspan='2'><table width='50%'><tr style='font:bold; font-size:17; font-family:vardena;'><td align='left' width='26%'>{0}</td><td align='left' width='23%'>{1}</td></tr></table></td></tr>", "Survey name", kResults);
                        projectTotal = 0;
                    }
                    // Results must hold a boxed int: the unboxing cast throws InvalidCastException
                    // for any other stored type, including DBNull.
                    int lastResults = (int)dr[kResults];
                    surveyTotal += lastResults; // update survey total
                    grandTotal += lastResults; // update grand total
                    projectTotal += lastResults;
                }
                
                
                // print out last total
                if (!string.IsNullOrEmpty(lastSurveyName))
                {
                    // The loop only prints a group's line when the next group starts, so the last
                    // survey and the last project are flushed here.
                    sb.AppendFormat("<tr><td colspan='2'><table width='30%'><tr><td style='font-size:14; font-family:vardena;'>{0}</td><td style='font-size:14; font-family:vardena;' align='right'>{1}</td></tr></table></td></tr>",
                        System.Web.HttpUtility.HtmlEncode(lastSurveyName), surveyTotal);
                }


                if (!string.IsNullOrEmpty(lastProjectName))
                {
                    sb.AppendFormat("<tr><td colspan='2'><table width='30%'><tr><td style='font:bold; font-size:17; font-family:vardena;'>{1} - {0} total:</td><td style='font:bold; font-size:medium;' align='right'>{2}</td></tr></table></td></tr>",
                        System.Web.HttpUtility.HtmlEncode(lastClientName), System.Web.HttpUtility.HtmlEncode(lastProjectName), projectTotal);
                }
            }
            // The grand total row is always written, even when there were no rows.
            sb.AppendFormat("<tr><td colspan='2' style='border-top: cornflowerblue thin solid;'><table width='50%'><tr><td width='17%' style='font:bold; font-size:20;'>{0}</td><td style='font:bold; font-size:medium;' align='middle'>{1}</td></tr></table></td></tr>", "Total results", grandTotal);
            retVal += sb.ToString();
            retVal += "</table ><br /><br /><center><img src='http://www.lorbenix.com/services/images/stg/poweredby.gif' alt='SurveyToGo'/></center></body></html>";
            return retVal;
        }

        /// <summary>
        /// Renders the detailed report: under each project heading, each survey gets a heading, a
        /// column header row, one line per usage row with date, results, subject and comment, and a
        /// survey total, followed by project totals and a grand total. Unlike GetHtml it reads
        /// SurveyID, SubjectID, Comment and Date on every row with no column check, so those
        /// columns must exist, and it also expects inRows sorted into contiguous project and survey
        /// runs.
        /// </summary>
        public string GetDetaildHtml(System.Data.DataRow[] inRows)
        {
            string retVal = null;
            // initial header
            retVal = string.Format(
                "<html><body><h4 style='font-family:Lucida Sans; font-size:18;'>{0}<br>Account Usage Report for: {1}<br>Printed on {2}</h4><table style='border-right: cornflowerblue thin solid; border-top: cornflowerblue thin solid; border-left: cornflowerblue thin solid; border-bottom: cornflowerblue thin solid; width: 100%;' cellpadding='2'>", System.Web.HttpUtility.HtmlEncode(mMgr.OrgName), this.dtBegin.Value.ToString("MM-yyyy"), DateTime.Now);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string lastSurveyName = string.Empty;
            string lastSurveyID = string.Empty;
            string lastProjectID = string.Empty;
            string lastProjectName = string.Empty;
            string lastClientName = string.Empty;
            string previousProjectName = string.Empty;
            string previousClientName = string.Empty;
            int grandTotal = 0;
            int surveyTotal = 0;
            int projectTotal = 0;
            bool newProject = true; // to determine first project

            if (inRows != null && inRows.Length > 0)
            {
                foreach (DataRow dr in inRows) 
                {
                    // Only a survey change can start a new project, since each row's project is
                    // derived from its survey ID, so the project test sits inside the survey
                    // branch.
                    if (string.Compare(dr[kSurveyID].ToString(), lastSurveyID) != 0)
                    {
                        // new survey!
                        if (!string.IsNullOrEmpty(lastSurveyName))
                        {
                            // Closes the previous survey; not printed on the first row, when no
                            // survey has been seen.
                            sb.AppendFormat("<tr><td></td><td colspan='5'><table width='23%'><tr><td style='font:bold; font-size:14; font-family:vardena;'>{0}</td><td style='font:bold; font-size:14; font-family:vardena;' align='right'>{1}</td></tr></table></td></tr>",
                                    "Total results for survey", surveyTotal);
                        }
                        if (string.Compare(dr[kProjectID].ToString(), lastProjectID) != 0)
                        {
                            // back up last
                            previousProjectName = lastProjectName;
                            previousClientName = lastClientName;
                            // new project!
                            lastProjectName = dr[kProjectName].ToString();
                            lastClientName = dr[kClientName].ToString();
                            lastProjectID = dr[kProjectID].ToString();
                            if (!newProject)
                            {
                                sb.AppendFormat("<tr><td colspan='5' style='border-bottom: cornflowerblue thin solid;'><table width='28%'><tr><td style='font:bold; font-size:20; font-family:vardena;'>{1} - {0} total: {2}</td><td style='font:bold; font-size:14; font-family:vardena;' align='right'></td></tr></table></td></tr>",
                                        System.Web.HttpUtility.HtmlEncode(previousClientName), System.Web.HttpUtility.HtmlEncode(previousProjectName), projectTotal);
                            }
                            newProject = false;
                            sb.AppendFormat("<tr><td colspan='4'><table width='50%'><tr><td style='font:bold; font-size:20; font-family:vardena;'>Project: {1} - {0}</td><td style='font:bold; font-size:14; font-family:vardena;' align='right'></td></tr></table></td></tr>",
                                    System.Web.HttpUtility.HtmlEncode(lastClientName), System.Web.HttpUtility.HtmlEncode(lastProjectName));
                            projectTotal = 0;
                        }
                        // Reset on every new survey; projectTotal is reset only inside the project
                        // branch above.
                        surveyTotal = 0; // reset survey count for display
                        sb.AppendFormat("<tr><td></td><td colspan='5' style='font:bold; font-size:18; font-family:vardena'>Survey: {0}</td></tr>", System.Web.HttpUtility.HtmlEncode(dr["surveyname"].ToString()));
                        // The direct cast needs the survey name to be stored as a string; DBNull
                        // would throw InvalidCastException.
                        lastSurveyName = (string)dr["surveyname"]; // copy survey name
                        lastSurveyID = dr[kSurveyID].ToString(); // copy survey ID
                        sb.AppendFormat("<tr><td colspan='5' style='border-top: cornflowerblue thin solid; border-bottom: cornflowerblue thin solid;'><table width='100%'><tr style='font:bold; font-size:14; font-family:vardena;'><td align='left' width='10%'></td><td align='left' width='12%'>{0}</td><td align='center' width='17%'>{1}</td><td align='left' width='13%'>{2}</td><td align='left' width='50%'>{3}</td></tr></table></td></tr>", new object[] {kDate, kResults, "Subject ID", "Details"});
                    }
                    int lastResults = (int)dr[kResults];
                    surveyTotal += lastResults; // update survey total
                    grandTotal += lastResults; // update grand total
                    projectTotal  += lastResults;

                    // SubjectID must be a boxed int; -1 is shown as N/A and any other value as its
                    // number, so 17 shows 17.
                    string subjectID = ((int)dr[kSubjectID] == -1) ? "N/A" : dr[kSubjectID].ToString(); // clean subject ID

                    string comment = dr[kComment].ToString(); // clean comment
                    string encodedComment = System.Web.HttpUtility.HtmlEncode(comment);
                    // Only the comment is HTML-encoded; the date and results go through
                    // AppendFormat, which formats them with the current culture.
                    sb.AppendFormat("<tr style='font-size:14; font-family:vardena;'><td width='10%'></td><td width='20%'>{0}</td><td width='10%'>{1}</td><td width='8%'>{2}</td><td>{3}</td></tr>", new object[] { 
                        dr[kDate],
                        dr[kResults],
                        subjectID,
                        encodedComment});

                }
                
                
                // print out last total
                if (!string.IsNullOrEmpty(lastSurveyName))
                {
                    // Flushes the last survey and project totals, which the loop only prints when
                    // the next group starts.
                    sb.AppendFormat("<tr><td></td><td colspan='4'><table width='23%'><tr><td style='font:bold; font-size:14; font-family:vardena;'>{0}</td><td style='font:bold; font-size:14; font-family:vardena;' align='right'>{1}</td></tr></table></td></tr>",
                                    "Total results for survey", surveyTotal);
                }

                if (!string.IsNullOrEmpty(lastProjectName))
                {
                    sb.AppendFormat("<tr><td colspan='4'><table width='28%'><tr><td style='font:bold; font-size:20; font-family:vardena;'>{1} - {0} total: {2}</td><td style='font:bold; font-size:14; font-family:vardena;' align='right'></td></tr></table></td></tr>",
                            System.Web.HttpUtility.HtmlEncode(lastClientName), System.Web.HttpUtility.HtmlEncode(lastProjectName), projectTotal);
                }
            }
            // Always written, showing 0 when inRows is null or empty.
            sb.AppendFormat("<tr><td colspan='5' style='border-top: cornflowerblue thin solid;'><table width='31%'><tr><td style='font:bold; font-size:medium;'>{0}: {1}</td><td style='font:bold; font-size:medium;' align='middle'></td></tr></table></td></tr>", "Total results", grandTotal);
            retVal += sb.ToString();
            retVal += "</table ><br /><br /><center><img src='http://www.lorbenix.com/services/images/stg/poweredby.gif' alt='SurveyToGo'/></center></body></html>";
            return retVal;
        }

        #endregion
    

        #region private methods 

        /// <summary>
        /// get data from server, 
        /// fill data table and show in webbrowser
        /// </summary>
        private void ShowReport()
        {
            System.Data.DataTable dt = this.GetDataTable();

            // Must run before sorting and rendering, since the sort keys and both renderers use
            // the ProjectName, ClientName, ProjectID and IsEmpty columns it adds.
            this.AddProjectAndClientNameToTable(dt);

            // clear export table
            mExportData.Clear();

            System.Data.DataRow[] rows = null;

            // Sort new table by following columns
            System.Collections.Generic.List<string> listCols = new System.Collections.Generic.List<string>();
            // Sort keys are added only if present; IsEmpty comes first, so rows with a resolved
            // project ("0") sort before unresolved ones ("1"), then by client, project, survey
            // name and survey ID, which makes every group contiguous for the renderers.
            if (dt.Columns.Contains(kIsEmpty))
            {
                listCols.Add(kIsEmpty);
            }
            if (dt.Columns.Contains(kClientName))
            {
                listCols.Add(kClientName);
            }
            if (dt.Columns.Contains(kProjectName))
            {
                listCols.Add(kProjectName);
            }
            if (dt.Columns.Contains(kSurveyName))
            {
                listCols.Add(kSurveyName);
            }
            // Sorting by ID after name keeps two surveys that share a name apart, so each survey's
            // rows stay contiguous.
            if (dt.Columns.Contains(kSurveyID)) // this colums will be there only if we used stored procedure to get results
            {
                listCols.Add(kSurveyID);
            }


            // An empty filter selects every row; the second argument is the comma-separated sort
            // list, such as "IsEmpty, ClientName, ProjectName, SurveyName, SurveyID".
            rows = dt.Select(string.Empty, string.Join(", ", listCols.ToArray()));


            // filling export table data
            this.FillExportData(rows);

            string html = string.Empty;
            // The checkbox picks the renderer; both get the same sorted rows that were just copied
            // into the export table.
            if (this.cbxDetailedReport.Checked)
            {
                html = this.GetDetaildHtml(rows);
            }
            else
            {
                html = this.GetHtml(rows);
            }
            // before allow navigation with new text -> we need to turn on the flag 
            // this flag will be closed on DocumentCompleted event
            this.wbAccount.AllowNavigation = true;
            // mHtml receives the same string, so the HTML export saves exactly what was last
            // rendered.
            this.wbAccount.DocumentText = mHtml = html;
        }

        /// <summary>
        /// Copies each sorted row into mExportData as text, keeping the sort order; the source must
        /// have all seven columns, including SubjectID, Date and Comment even when the summary view
        /// is shown.
        /// </summary>
        private void FillExportData(System.Data.DataRow[] inRows)
        {
            if (inRows != null && inRows.Length > 0)
            {

                DataRow newRow;
                foreach (DataRow dr in inRows) 
                {
                    newRow = mExportData.NewRow();
                    newRow[kSurveyName] = dr[kSurveyName].ToString();
                    newRow[kSubjectID] = dr[kSubjectID].ToString();
                    newRow[kResults] = dr[kResults].ToString();
                    newRow[kProjectName] = dr[kProjectName].ToString();
                    newRow[kDate] = dr[kDate].ToString();
                    newRow[kComment] = dr[kComment].ToString();
                    newRow[kClientName] = dr[kClientName].ToString();
                    mExportData.Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Adds project name, project ID, client name and an "is empty" flag to every row.
        /// When no project is found -> ProjectName contains "N/A" + column IsEmpty = "1"
        /// When a project is found -> ProjectName contains project name + IsEmpty = "0"
        /// 
        /// for sorting purposes we need to show in ProjectName text column + need to sort according to whether a project was found.
        /// </summary>
        /// <param name="ioDT"></param>
        private void AddProjectAndClientNameToTable(System.Data.DataTable ioDT)
        {
            // Columns are added as strings; adding one whose name the fetched table already has
            // throws DuplicateNameException.
            ioDT.Columns.Add(kProjectName);
            ioDT.Columns.Add(kProjectID);
            ioDT.Columns.Add(kIsEmpty);
            ioDT.Columns.Add(kClientName);

            string clientName = string.Empty;
            string projectName = string.Empty;
            string isEmptyGuid = string.Empty;
            string projectIDText = string.Empty;
            bool hasSurveyID = ioDT.Columns.Contains(kSurveyID);
            foreach (DataRow row in ioDT.Rows)
            {
                // Each row starts as unresolved: N/A for project, project ID and client, and
                // IsEmpty "1".
                projectName = "N/A";
                isEmptyGuid = "1";
                projectIDText = "N/A";
                clientName = "N/A";

                string survID = hasSurveyID ? row[kSurveyID].ToString() : string.Empty;
                // With no SurveyID column or an empty ID the project stays Guid.Empty and the row
                // keeps its defaults; a non-empty ID that is not GUID text makes new Guid throw
                // FormatException.
                System.Guid projectID = string.IsNullOrEmpty(survID) ? System.Guid.Empty : ProjectSurveyCache.Instance.GetProjectIDBySurveyID(new Guid(survID));
                if (projectID != System.Guid.Empty)
                {
                    string name = ClientProjectCache.Instance.GetProjectName(projectID);
                    // A row counts as resolved only when the project name is found; with an ID but
                    // no name, ProjectID stays N/A, so such rows group with the unresolved ones.
                    if (!string.IsNullOrEmpty(name))
                    {
                        projectName = name;
                        isEmptyGuid = "0";
                        projectIDText = projectID.ToString();
                    }

                    // The client name is looked up independently of the project name, so a row can
                    // show a client while its project is N/A.
                    string client = ClientProjectCache.Instance.GetClientNamePyProjectID(projectID);
                    
                    if (!string.IsNullOrEmpty(client))
                    {
                        clientName = client;
                    }
                }
                row[kClientName] = clientName;
                row[kProjectID] = projectIDText;
                row[kProjectName] = projectName;
                row[kIsEmpty] = isEmptyGuid;
            }
        }


        /// <summary>
        /// get data table with usage report
        /// </summary>
        private System.Data.DataTable GetDataTable()
        {
            string errMsg = string.Empty;
            System.Data.DataTable outRetVal = null;
            DateTime date = this.dtBegin.Value;
            // Asks the account manager for the month held in dtBegin, wrapped in a MonthYear.
            outRetVal = mMgr.GetAccountUsage(new MonthYear(date), out errMsg);
	        return outRetVal;
        }


        #endregion

        #region event handlers 
        /// <summary>
        /// Rebuilds the report for the currently picked month; any exception is caught and
        /// discarded.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            try
	        {	        
		        this.ShowReport();
	        }
	        catch (Exception)
	        {
	        }
        }

        

        #endregion


        #region IInnerTab Members


        private event EventHandler mDirty_Changed;
        public event EventHandler Dirty_Changed
        {
            add { mDirty_Changed += value; }
            remove { mDirty_Changed -= value; }
        }

        /// <summary>
        /// Returns true unconditionally, so this tab never refuses to close; IsDirty below likewise
        /// always reports false.
        /// </summary>
        public bool TabClosing()
        {
            return true;
        }

        public void TabClosed()
        {
        }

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

        public void GetLocalMenus(out MenuStrip outMenuStrip, out ToolStrip outToolStrip)
        {
            outMenuStrip = null;
            outToolStrip = null;
        }

        /// <summary>
        /// Describes this tab to the tab manager by its type and the organisation's name and ID.
        /// </summary>
        public TabManager.TabData GetTabData()
        {
            TabManager.TabData outTabData = new TabManager.TabData();
            outTabData.TabType = TabManager.eTabType.MonthlyUsageReport;
            outTabData.AddParam(TabManager.eTabParamNames.OrgName, this.mMgr.OrgName);
            outTabData.AddParam(TabManager.eTabParamNames.OrgID, this.mMgr.OrgID);

            return outTabData;
        }

        #endregion


        #region Members

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox cbxDetailedReport;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label lblAccountUsage;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.WebBrowser wbAccount;
        private System.Windows.Forms.DateTimePicker dtBegin;
        private System.Windows.Forms.Button btnExportHTML;
        private System.Windows.Forms.Button butExportToExcel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbxDetailedReport = new System.Windows.Forms.CheckBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.dtBegin = new System.Windows.Forms.DateTimePicker();
            this.lblAccountUsage = new System.Windows.Forms.Label();
            this.btnShow = new System.Windows.Forms.Button();
            this.wbAccount = new System.Windows.Forms.WebBrowser();
            this.btnExportHTML = new System.Windows.Forms.Button();
            this.butExportToExcel = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // cbxDetailedReport
            // 
            this.cbxDetailedReport.AutoSize = true;
            this.cbxDetailedReport.Location = new System.Drawing.Point(339, 8);
            this.cbxDetailedReport.Name = "cbxDetailedReport";
            this.cbxDetailedReport.Size = new System.Drawing.Size(123, 17);
            this.cbxDetailedReport.TabIndex = 13;
            this.cbxDetailedReport.Text = "Show detailed report";
            this.cbxDetailedReport.UseVisualStyleBackColor = true;
            this.cbxDetailedReport.CheckedChanged += new System.EventHandler(this.cbxDetailedReport_CheckedChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(51, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(42, 23);
            this.btnPrint.TabIndex = 11;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // dtBegin
            // 
            this.dtBegin.CustomFormat = "MM/yyyy";
            this.dtBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtBegin.Location = new System.Drawing.Point(267, 6);
            this.dtBegin.Name = "dtBegin";
            this.dtBegin.Size = new System.Drawing.Size(66, 20);
            this.dtBegin.TabIndex = 10;
            // 
            // lblAccountUsage
            // 
            this.lblAccountUsage.AutoSize = true;
            this.lblAccountUsage.Location = new System.Drawing.Point(106, 9);
            this.lblAccountUsage.Name = "lblAccountUsage";
            this.lblAccountUsage.Size = new System.Drawing.Size(158, 13);
            this.lblAccountUsage.TabIndex = 9;
            this.lblAccountUsage.Text = "Show account usage for month:";
            // 
            // btnShow
            // 
            this.btnShow.Location = new System.Drawing.Point(3, 3);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(42, 23);
            this.btnShow.TabIndex = 8;
            this.btnShow.Text = "Show";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // wbAccount
            // 
            this.wbAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wbAccount.Location = new System.Drawing.Point(3, 33);
            this.wbAccount.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbAccount.Name = "wbAccount";
            this.wbAccount.Size = new System.Drawing.Size(645, 411);
            this.wbAccount.TabIndex = 7;
            // 
            // btnExportHTML
            // 
            this.btnExportHTML.Location = new System.Drawing.Point(468, 5);
            this.btnExportHTML.Name = "btnExportHTML";
            this.btnExportHTML.Size = new System.Drawing.Size(79, 23);
            this.btnExportHTML.TabIndex = 14;
            this.btnExportHTML.Text = "Export HTML";
            this.btnExportHTML.UseVisualStyleBackColor = true;
            this.btnExportHTML.Click += new System.EventHandler(this.btnExportHTML_Click);
            // 
            // butExportToExcel
            // 
            this.butExportToExcel.Location = new System.Drawing.Point(553, 5);
            this.butExportToExcel.Name = "butExportToExcel";
            this.butExportToExcel.Size = new System.Drawing.Size(89, 23);
            this.butExportToExcel.TabIndex = 15;
            this.butExportToExcel.Text = "Export to excel";
            this.butExportToExcel.UseVisualStyleBackColor = true;
            this.butExportToExcel.Click += new System.EventHandler(this.butExportToExcel_Click);
            // 
            // MonthlyUsageReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butExportToExcel);
            this.Controls.Add(this.btnExportHTML);
            this.Controls.Add(this.cbxDetailedReport);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.dtBegin);
            this.Controls.Add(this.lblAccountUsage);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.wbAccount);
            this.Name = "MonthlyUsageReport";
            this.Size = new System.Drawing.Size(651, 447);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion

        /// <summary>
        /// Opens the browser's own print dialog for the page currently shown; exceptions are caught
        /// and discarded.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                this.wbAccount.ShowPrintDialog();
            }
	        catch (Exception)
	        {
	        }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggling the checkbox runs the whole ShowReport again, including fetching the usage
        /// table, not only re-rendering.
        /// </summary>
        private void cbxDetailedReport_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.ShowReport();
            }
            catch (Exception)
            {
            }
        }

        private void btnExportHTML_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.Filter = "(*.htm)|*.htm";
            // The default file name joins the organisation name and the picked month formatted as
            // MM-yyyy.
            this.saveFileDialog1.FileName = "Monthly Usage Report - " + this.mMgr.OrgName + " " + this.dtBegin.Value.ToString("MM-yyyy");
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string fileName = this.saveFileDialog1.FileName;
                // The file is deleted first because FileMode.OpenOrCreate does not truncate;
                // without this, writing a shorter report over a longer one would leave the old
                // tail in the file.
                if (System.IO.File.Exists(fileName)) { System.IO.File.Delete(fileName); }

                // Encoding.UTF8 makes the writer emit a byte-order mark before the text.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(System.IO.File.Open(fileName, System.IO.FileMode.OpenOrCreate), System.Text.Encoding.UTF8);
                sw.Write(mHtml.ToCharArray());
                sw.Close();

                EVVAVEL.OperatorConsole.StaticUtils.OpenSavedFile(fileName);
            }
        }

        private void butExportToExcel_Click(object sender, EventArgs e)
        {
            // Does nothing when no report rows were loaded.
            if (this.mExportData != null && this.mExportData.Rows.Count > 0)
            {
                this.mExportData.TableName = "Monthly usage report";
                System.Data.DataSet ds = new System.Data.DataSet();
                // A DataTable can belong to only one DataSet, so a copy is added; adding
                // mExportData itself would make a second click throw.
                ds.Tables.Add(this.mExportData.Copy());

                EVVAVEL.OperatorConsole.StaticUtils.ExportToExcel(this.ParentForm, ds, "Monthly usage report", false);
            }
        }
    }
}
