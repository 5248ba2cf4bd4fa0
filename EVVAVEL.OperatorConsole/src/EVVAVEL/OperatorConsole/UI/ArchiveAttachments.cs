/*
 * Fetches result attachments for a date range and set of surveys, downloads each into a chosen
 * folder, writes an Excel index of them, and can then archive or link those attachments through
 * StaticUtils.STGAPI. The static Archive methods wrap the work in one or more ArchivePart entries
 * and show the form modally. Start turns the controls and the current part into an ArchiveParams
 * snapshot on the UI thread and passes it to DoWork on a new thread. DoWork reports each step
 * through ReportProgress, which Invokes UpdateProgress on the UI thread; the final step reaches
 * DoEndProcess, which either starts the next part or shows the outcome. The two threads share
 * mDoCancel, which Cancel sets and the worker polls, while mCurrIdx and mAllGood carry a
 * multi-part run from one part to the next.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data;
using ClientInterface = SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole.UI
{
    public partial class ArchiveAttachments : Form
    {
        //========================
        public class ArchivePart
        {
            /// <summary>
            /// One unit of work: the surveys to fetch, the suffix added to the index file name, and
            /// an optional month that, when set, takes priority over the date controls in
            /// CreateAParams.
            /// </summary>
            public Guid[] SurveyIDs = null;
            public string FileSuffix = null;
            public DateTime? Month = null;
        }

        //========================
        public static bool Archive(IWin32Window inParent, ArchivePart[] inParts)
        {
            // Multi-part entry point; returns true only if the dialog closes with OK, and false if
            // it closes any other way or anything throws.
            bool rc = false;
            try
            {
                ArchiveAttachments aa = new ArchiveAttachments();
                aa.mParts = inParts;
                // With the date panel hidden, a part whose Month is null falls back to the By
                // Month branch in CreateAParams and uses whatever month dtpMonth holds.
                aa.pnlDates.Visible = false;
                // The upload, index, no-download and get-archived controls are shown only when
                // StaticUtils.IsShiftCtrl is true while the dialog opens.
                if (StaticUtils.IsShiftCtrl)
                {
                    aa.btnUpload.Visible = true;
                    aa.btnCreateIndex.Visible = true;
                    aa.chkDoNotDownload.Visible = true;
                    aa.chkGetArchivedToo.Visible = true;
                }
                // Blocks until the form closes; DialogResult becomes OK only in DoEndProcess.
                if (aa.ShowDialog(inParent) == DialogResult.OK)
                {
                    rc = true;
                }
            }
            catch { }
            return rc;
        }
        //========================
        public static bool Archive(IWin32Window inParent, DateTime? inMonth, Guid[] inSurveyIDs, string inFileSuffix)
        {
            // Single-part entry point: wraps its arguments into one ArchivePart and leaves the
            // date panel visible.
            bool rc = false;
            try
            {
                ArchiveAttachments aa = new ArchiveAttachments();
                ArchivePart ap = new ArchivePart();
                ap.SurveyIDs = inSurveyIDs;
                ap.Month = inMonth;
                // The suffix ends up in the index file name, so characters GenUtils treats as bad
                // for file names are removed first.
                ap.FileSuffix = GenUtils.ClearBadFileNameChars(inFileSuffix);
                aa.mParts = new ArchivePart[] { ap };
                // Presets the pickers to the given month: dtpDayStart is day 1 at midnight and
                // dtpDayEnd is one month later minus one second, the month's last day at 23:59:59.
                // While the part's Month is set, CreateAParams uses it and not these values.
                if (inMonth.HasValue && inMonth.HasValue)
                {
                    aa.dtpMonth.Value = inMonth.Value;
                    aa.dtpDayStart.Value = new DateTime(inMonth.Value.Year, inMonth.Value.Month, 1);
                    aa.dtpDayEnd.Value = aa.dtpDayStart.Value.AddMonths(1).AddSeconds(-1);
                }
                if (StaticUtils.IsShiftCtrl)
                {
                    aa.btnUpload.Visible = true;
                    aa.btnCreateIndex.Visible = true;
                    aa.chkDoNotDownload.Visible = true;
                    aa.chkGetArchivedToo.Visible = true;
                }
                if (aa.ShowDialog(inParent) == DialogResult.OK)
                {
                    rc = true;
                }
            }
            catch { }
            return rc;
        }
        //========================
        enum eProgress
        {
            /// <summary>
            /// Steps the worker reports, in order: Start, InitProgress, then FileStart,
            /// FileProgress and FileEnd for each file, then WritingIndex and ArchivingResults,
            /// ending with EndGood or EndBad. Canceling is raised on the UI thread by Cancel.
            /// </summary>
            Start,
            InitProgress,
            FileStart,
            FileProgress,
            FileEnd,
            WritingIndex,
            ArchivingResults,
            Canceling,
            EndGood,
            EndBad,
        }
        //========================
        class ArchiveProgressArgs : EventArgs
        {
            public eProgress Progress;
            /// <summary>
            /// Its meaning depends on Progress: the attachment count for InitProgress and a
            /// percentage from 0 to 100 for FileProgress.
            /// </summary>
            public int Number;
            public string Name;

            public static ArchiveProgressArgs Start()
            {
                return new ArchiveProgressArgs { Progress = eProgress.Start };
            }

            public static ArchiveProgressArgs InitProgress(int inNumOfFiles)
            {
                return new ArchiveProgressArgs { Progress = eProgress.InitProgress, Number = inNumOfFiles };
            }

            public static ArchiveProgressArgs StartFile(string inFileName, int inTotalSize)
            {
                return new ArchiveProgressArgs { Name = inFileName, Progress = eProgress.FileStart };
            }

            public static ArchiveProgressArgs ProrgessFile(int inProgress)
            {
                return new ArchiveProgressArgs { Progress = eProgress.FileProgress, Number = inProgress };
            }

            public static ArchiveProgressArgs EndFile()
            {
                return new ArchiveProgressArgs { Progress = eProgress.FileEnd };
            }

            public static ArchiveProgressArgs WriteIndex()
            {
                return new ArchiveProgressArgs { Progress = eProgress.WritingIndex };
            }

            public static ArchiveProgressArgs ArchivingResults()
            {
                return new ArchiveProgressArgs { Progress = eProgress.ArchivingResults };
            }

            public static ArchiveProgressArgs Canceling()
            {
                return new ArchiveProgressArgs { Progress = eProgress.Canceling };
            }

            public static ArchiveProgressArgs End(bool inGood)
            {
                return new ArchiveProgressArgs { Progress = inGood ? eProgress.EndGood : eProgress.EndBad };
            }
        }
        //========================
        class ArchiveParams
        {
            /// <summary>
            /// Lets the static DoWork reach the form for reporting progress and for reading
            /// mDoCancel.
            /// </summary>
            public ArchiveAttachments Instance;

            /// <summary>
            /// Values below are copied from the controls on the UI thread, so the worker thread
            /// reads no controls. WholeMonth selects which index file name format DoWork uses.
            /// </summary>
            public bool GetArchivedToo;
            public bool WholeMonth;
            public DateTime Start;
            public DateTime End;

            public string Directory;
            public bool ArchiveData;
            public bool CreateLinks;
            public string LinkBase;
            public Guid[] SurveyIDs;
            public bool NoDownload;
            public string FileSuffix;
        }
        //========================
        class BatchOfSubjects
        {
            /// <summary>
            /// Subject IDs and their attachment IDs sent together in one archive or link call.
            /// </summary>
            public List<int> SubjectIDs = new List<int>();
            public List<int> AttachIDs = new List<int>();
        }

        //========================
        //========================
        ArchivePart[] mParts;
        /// <summary>
        /// Index into mParts of the part being run; DoEndProcess advances it and Start rewinds it
        /// to 0 once it has passed the last part.
        /// </summary>
        int mCurrIdx = 0;

        //========================
        bool mCloseAtEnd = false;
        /// <summary>
        /// Set by the UI thread and polled by the worker between steps and between files, without a
        /// lock.
        /// </summary>
        bool mDoCancel = false;
        /// <summary>
        /// True only while every finished part of the current multi-part run has ended well.
        /// </summary>
        bool mAllGood = true;
        // =======================

        private ArchiveAttachments()
        {
            // Instances are created only through the static Archive methods, which set mParts
            // before the form is shown.
            InitializeComponent();
        }

        /// <summary>
        /// Always runs on the UI thread, reached from UpdateProgress when the worker reports its
        /// end; it restores the idle state of the buttons and panels first.
        /// </summary>
        void DoEndProcess(bool inIsGood)
        {
            pnlProgress.Visible = false;
            btnCancel.Visible = false;
            btnStart.Enabled = true;

            if (mParts.Length > 1)
            {
                // With several parts, each finished part starts the next one from this UI-thread
                // callback. The message and the close happen only after the last part. A part that
                // ended badly still moves on to the next, unless it was canceled.
                mAllGood = mAllGood && inIsGood;
                if (!mDoCancel && ++mCurrIdx < mParts.Length)
                {
                    RunNext();
                    return;
                }

                MessageBox.Show(mAllGood ? "Process completed sucessfully" : "Process did not complete");

                if (mCloseAtEnd && inIsGood)
                {
                    DialogResult = DialogResult.OK;
                }
            }
            else
            {
                // With a single part there is no next part to run, so the result of this run is
                // reported directly.
                MessageBox.Show(inIsGood ? "Process completed sucessfully" : "Process did not complete");

                // Assigning DialogResult closes the modal dialog and makes Archive return true.
                if (mCloseAtEnd && inIsGood)
                {
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// For one part, the parameters are checked before the confirmation, so a missing folder or
        /// a multi-month day range stops here. Confirmation is asked only when Archive Data is
        /// checked.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            bool aok = true;

            if (mParts.Length == 1)
            {
                ArchiveParams ap = CreateAParams(true, 0, out aok);
                if (aok && (!chkArchive.Checked || (MessageBox.Show(this, "Are you sure you want to start archiving?", "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes)))
                {
                    btnStart.Enabled = false;
                    btnCancel.Visible = true;
                    pnlProgress.Visible = true;
                    mDoCancel = false;
                    // The work runs on its own thread so the dialog stays responsive; the worker
                    // hands every UI update back through Invoke.
                    System.Threading.Thread th = new System.Threading.Thread(DoWork);
                    th.Start(ap);
                }
            }
            else
            {
                if (!chkArchive.Checked || MessageBox.Show(this, "Are you sure you want to start archiving?", "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // After a run that completed, mCurrIdx equals the part count and is rewound
                    // here. After a cancel it is left on the canceled part, because DoEndProcess
                    // does not increment it once mDoCancel is set, so Start resumes from that
                    // part.
                    if (mCurrIdx >= mParts.Length)
                    {
                        mCurrIdx = 0;
                    }
                    mAllGood = true;
                    RunNext();
                }
            }
        }

        //========================
        void RunNext()
        {
            // Starts the part at mCurrIdx. If its parameters fail validation, no thread starts and
            // the run stops on that part with Start enabled again.
            bool aok;
            ArchiveParams ap = CreateAParams(true, mCurrIdx, out aok);
            if (aok)
            {
                btnStart.Enabled = false;
                btnCancel.Visible = true;
                pnlProgress.Visible = true;
                mDoCancel = false;
                System.Threading.Thread th = new System.Threading.Thread(DoWork);
                th.Start(ap);
            }
        }
        //========================
        ArchiveParams CreateAParams(bool inCareAboutPath, int inIdx, out bool outAllGood)
        {
            // Always returns a params object; outAllGood is false, after a message box, when the
            // folder is missing or the day range spans more than one month. With inCareAboutPath
            // false the folder is not checked and Directory stays null.
            outAllGood = true;
            ArchiveParams ap = new ArchiveParams();
            ap.Instance = this;
            ap.GetArchivedToo = chkGetArchivedToo.Checked;
            ap.ArchiveData = chkArchive.Checked;
            ap.SurveyIDs = mParts[inIdx].SurveyIDs;
            ap.FileSuffix = mParts[inIdx].FileSuffix;
            // The part's own Month wins over the controls. Its bounds are the first day of that
            // month and the last second before the next month, passed through
            // MonthYear.GetDateTime with true for the start bound and false for the end bound.
            if (mParts[inIdx].Month.HasValue && mParts[inIdx].Month.HasValue)
            {
                DateTime curr = mParts[inIdx].Month.Value;
                DateTime begin = new DateTime(curr.Year, mParts[inIdx].Month.Value.Month, 1);
                DateTime end = begin.AddMonths(1).AddSeconds(-1);
                ap.WholeMonth = true;
                ap.Start = ClientInterface.MonthYear.GetDateTime(begin, true);
                ap.End = ClientInterface.MonthYear.GetDateTime(end, false);
            }
            else if (rdoByMonth.Checked)
            {
                ap.WholeMonth = true;
                // Both bounds come from the same picker value; the boolean argument alone
                // separates the start bound from the end bound.
                ap.Start = ClientInterface.MonthYear.GetDateTime(dtpMonth.Value, true);
                ap.End = ClientInterface.MonthYear.GetDateTime(dtpMonth.Value, false);
            }
            else
            {
                ap.WholeMonth = false;
                ClientInterface.MonthYear mystart = new ClientInterface.MonthYear(dtpDayStart.Value);
                ClientInterface.MonthYear myEnd = new ClientInterface.MonthYear(dtpDayEnd.Value);
                // The day range must fall within one month as MonthYear sees it: the 5th to the
                // 20th of the same month passes, while the 28th to the 2nd of the next month is
                // rejected.
                if (mystart.Value == myEnd.Value)
                {
                    // Start is midnight of the first day and End is 23:59:59 of the last day, both
                    // with Kind set to Unspecified.
                    ap.Start = DateTime.SpecifyKind(dtpDayStart.Value.Date, DateTimeKind.Unspecified);
                    ap.End = DateTime.SpecifyKind(dtpDayEnd.Value.Date.AddDays(1).AddSeconds(-1), DateTimeKind.Unspecified);
                }
                else
                {
                    MessageBox.Show(this, "Cannot select more then one month", "SurveyToGo");
                    outAllGood = false;
                }
            }
            ap.CreateLinks = chkCreateLink.Checked;
            ap.NoDownload = chkDoNotDownload.Checked;
            ap.LinkBase = txtLinkBase.Text;
            if (inCareAboutPath)
            {
                if (Directory.Exists(folderPath1.Directory))
                {
                    ap.Directory = folderPath1.Directory;
                }
                else
                {
                    MessageBox.Show(this, "Folder does not exist", "SurveyToGo");
                    outAllGood = false;
                }
            }
            return ap;
        }

        //========================
        void UpdateProgress(object sender, ArchiveProgressArgs inArgs)
        {
            // Runs on the UI thread, called through ReportProgress from the worker, or directly
            // from Cancel.
            switch (inArgs.Progress)
            {
                case eProgress.Start:
                    lblFile.Text = string.Empty;
                    lblAll.Text = "Starting to fetch attachments...";
                    break;
                case eProgress.InitProgress:
                    pbAll.Minimum = 0;
                    pbAll.Value = 0;
                    // One step for fetching, one per file, and one each for the index and the
                    // archiving stage. With 10 files, Maximum is 13: the value is 1 after
                    // fetching, 11 after the files, 12 at WritingIndex and 13 at ArchivingResults.
                    pbAll.Maximum = inArgs.Number + 3;
                    pbAll.Value = 1;
                    lblAll.Text = "Fetching files...";
                    break;
                case eProgress.FileStart:
                    pbFile.Minimum = 0;
                    pbFile.Value = 0;
                    pbFile.Maximum = 100;
                    lblFile.Text = "Downloading file: " + inArgs.Name + "...";
                    break;
                case eProgress.FileProgress:
                    pbFile.Value = inArgs.Number;
                    break;
                case eProgress.FileEnd:
                    pbAll.Value += 1;
                    break;
                case eProgress.WritingIndex:
                    pbAll.Value += 1;
                    lblAll.Text = "Writing index file...";
                    break;
                case eProgress.ArchivingResults:
                    pbAll.Value += 1;
                    lblAll.Text = "Archiving results...";
                    break;
                case eProgress.Canceling:
                    lblAll.Text = "Canceling...";
                    break;
                case eProgress.EndGood:
                    DoEndProcess(true);
                    break;
                case eProgress.EndBad:
                    DoEndProcess(false);
                    break;
            }
        }

        //========================
        void ReportProgress(ArchiveProgressArgs inArgs)
        {
            // Invoke is synchronous, so the worker waits until the UI has handled each step and
            // steps are applied in the order they were sent.
            this.Invoke(new EventHandler<ArchiveProgressArgs>(UpdateProgress), new object[] { null, inArgs });
        }

        //========================
        void ResultAttachDataDownloadProgress(ClientInterface.Results.IResultAttachment inResult, int inCurrPos, int inTotalSize)
        {
            // Download callback called on the worker thread; it turns bytes written into a
            // percentage, for example 512 of 2048 giving 25. A position of 0 sends no report.
            if (inCurrPos != 0)
            {
                ReportProgress(ArchiveProgressArgs.ProrgessFile((int)((((double)inCurrPos / (double)inTotalSize)) * 100.0)));
            }
        }

        //========================
        static void DoWork(object inParam)
        {
            // Runs on the worker thread and touches the form only through ap.Instance. It checks
            // mDoCancel before fetching, before the loop, before each file and before writing the
            // index; a cancel always ends in EndBad.
            bool aok = false;
            DataTable dt = CreateAttachIndexTable();

            ArchiveParams ap = inParam as ArchiveParams;
            ClientInterface.Results.IResultAttachments atach = null;

            ap.Instance.ReportProgress(ArchiveProgressArgs.Start());
            try
            {
                List<BatchOfSubjects> subs = new List<BatchOfSubjects>();
                BatchOfSubjects now = new BatchOfSubjects();
                // The first batch is added up front, so even a single subject lands in a batch.
                subs.Add(now);
                if (!ap.Instance.mDoCancel)
                {
                    atach = StaticUtils.STGAPI.GetResultAttachments(ap.Start, ap.End, ap.SurveyIDs, ap.GetArchivedToo);
                    // A null result counts as zero files and skips the loop, leaving aok false so
                    // the run ends as bad.
                    int total = atach == null ? 0 : ((ICollection)atach).Count;
                    ap.Instance.ReportProgress(ArchiveProgressArgs.InitProgress(total));
                }
                if (!ap.Instance.mDoCancel && atach != null)
                {
                    // Starting at -1 makes the first attachment open a new subject. Subjects are
                    // detected only at changes between consecutive attachments, so a subject that
                    // shows up again later is added again and its Index restarts at 1.
                    int currSubjectID = -1;
                    int idxForSubject = 1;
                    aok = true;
                    foreach (ClientInterface.Results.IResultAttachment ra in atach)
                    {
                        if (ra.SubjectID != currSubjectID)
                        {
                            // A new batch opens only at a subject boundary, once the current one
                            // holds more than 30 subjects or attachments. A subject's attachments
                            // therefore always stay in one batch, and a batch can exceed 30
                            // attachments: 29 attachments followed by a subject with 10 gives 39.
                            if (now.SubjectIDs.Count > 30 || now.AttachIDs.Count > 30)
                            {
                                now = new BatchOfSubjects();
                                subs.Add(now);
                            }
                            currSubjectID = ra.SubjectID;
                            idxForSubject = 1;
                            now.SubjectIDs.Add(currSubjectID);
                        }
                        DataRow iRow = dt.NewRow();
                        // For example subject 12, attachment 345 named photo.jpg gives
                        // S12_345.jpg.
                        string myFn = string.Format("S{0}_{1}{2}", currSubjectID, ra.AttachID, Path.GetExtension(ra.Name));
                        string myPath = Path.Combine(ap.Directory, myFn);
                        // Cell positions follow the column order set in CreateAttachIndexTable.
                        iRow[0] = currSubjectID;
                        iRow[1] = ra.AttachID;
                        iRow[2] = idxForSubject++;
                        iRow[3] = ra.Name;
                        iRow[4] = myFn;
                        iRow[5] = myPath;
                        iRow[6] = ra.Description;
                        iRow[7] = ra.SurveyID.ToString();
                        iRow[8] = GenUtils.GetFileSizeString(ra.Size);
                        iRow[9] = ra.Flags.ToString();
                        now.AttachIDs.Add(ra.AttachID);
                        dt.Rows.Add(iRow);
                        if (!ap.Instance.mDoCancel)
                        {
                            ap.Instance.ReportProgress(ArchiveProgressArgs.StartFile(myFn, ra.Size));
                            if (!ap.NoDownload)
                            {
                                // Up to three attempts, each deleting any existing file first so a
                                // partial earlier write does not remain. Archived or link
                                // attachments count as done without writing anything, and
                                // exceptions only move on to the next attempt.
                                int cnt = 0;
                                bool done = false;
                                for (; !done && cnt < 3; cnt++)
                                {
                                    if (File.Exists(myPath))
                                    {
                                        File.Delete(myPath);
                                    }
                                    try
                                    {
                                        if (ra.IsArchived || ra.IsLink || ra.WriteToFile(myPath, ap.Instance.ResultAttachDataDownloadProgress))
                                        {
                                            done = true;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                // After three failed attempts the loop stops; aok is false, so no
                                // index is written and nothing is archived.
                                if (!done)
                                {
                                    aok = false;
                                    break;
                                }
                            }
                            // Counted in the overall bar even when downloading is turned off.
                            ap.Instance.ReportProgress(ArchiveProgressArgs.EndFile());
                        }
                        else
                        {
                            aok = false;
                            break;
                        }
                    }
                    if (!ap.Instance.mDoCancel)
                    {
                        if (aok)
                        {
                            ap.Instance.ReportProgress(ArchiveProgressArgs.WriteIndex());
                            string fileName = null;
                            if (ap.WholeMonth)
                            {
                                // For example a whole month with suffix north gives
                                // index_yyyy_MM_north.xls for the month of Start; a day range puts
                                // both dates in the name.
                                fileName = string.Format("index_{0:yyyy_MM}{1}.xls", ap.Start, !string.IsNullOrEmpty(ap.FileSuffix) ? "_" + ap.FileSuffix : string.Empty);
                            }
                            else
                            {
                                fileName = string.Format("index_{0:yyyy_MM_dd}_{1:yyyy_MM_dd}{2}.xls", ap.Start, ap.End, !string.IsNullOrEmpty(ap.FileSuffix) ? "_" + ap.FileSuffix : string.Empty);
                            }

                            // Archiving or linking happens only if the index workbook was written.
                            aok = SPSGWrap.WorkbookWrap.WriteFromTable(Path.Combine(ap.Directory, fileName), dt);

                            if (aok && ap.ArchiveData)
                            {
                                ap.Instance.ReportProgress(ArchiveProgressArgs.ArchivingResults());
                                foreach (BatchOfSubjects bos in subs)
                                {
                                    int cnt = 0;
                                    aok = false;
                                    // Each batch gets up to three attempts, stopping at the first
                                    // one that succeeds.
                                    for (; !aok && cnt <= 2; cnt++) // Try maximum 3 times
                                    {
                                        // Link Base and Create Links matter only here, inside the
                                        // Archive Data branch.
                                        if (ap.CreateLinks)
                                        {
                                            aok = StaticUtils.STGAPI.LinkfyAttachments(ap.LinkBase, bos.SubjectIDs.ToArray(), bos.AttachIDs.ToArray());
                                        }
                                        else
                                        {
                                            aok = StaticUtils.STGAPI.ArchiveAttachments(bos.SubjectIDs.ToArray(), bos.AttachIDs.ToArray());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception in the fetch, download, index or archive stages ends the run as
                // bad.
                aok = false;
            }
            try
            {
                // A cancel always reports EndBad, whatever aok holds.
                ap.Instance.ReportProgress(ArchiveProgressArgs.End(ap.Instance.mDoCancel ? false : aok));
            }
            catch
            {
            }
        }
        //========================
        static DataTable CreateAttachIndexTable()
        {
            // Column order must match the positional writes in DoWork and btnCreateIndex_Click;
            // btnUpload_Click finds the columns by name instead.
            return new DataTable()
                        {
                            Columns = 
                                {
                                    { "SubjectID", typeof(int) }, 
                                    { "AttachID", typeof(int) }, 
                                    { "Index", typeof(int) }, 
                                    { "Name", typeof(string) }, 
                                    { "Filename", typeof(string) }, 
                                    { "FullPath", typeof(string) }, 
                                    { "Description", typeof(string) }, 
                                    { "SurveyID", typeof(string) }, 
                                    { "Size", typeof(string) }, 
                                    { "Flags", typeof(string) }, 
                                }
                        };
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only raises the flag; the worker sees it at its next check, so a download already in
            // progress finishes first. UpdateProgress is called directly because this handler
            // already runs on the UI thread.
            mDoCancel = true;
            UpdateProgress(null, ArchiveProgressArgs.Canceling());
        }

        //========================
        private void btnUpload_Click(object sender, EventArgs e)
        {
            string errString = string.Empty;
            // Reads an index workbook and uses only its first table, which must contain the four
            // columns looked up by name below.
            DataSet dataset = StaticUtils.LoadFromExcel(this, null, false, out errString);
            if (dataset != null && dataset.Tables.Count > 0)
            {
                DataTable dt = dataset.Tables[0];
                int surveyIndex = dt.Columns.IndexOf("SurveyID");
                int pathIndex = dt.Columns.IndexOf("FullPath");
                int subIndex = dt.Columns.IndexOf("SubjectID");
                int atachIndex = dt.Columns.IndexOf("AttachID");
                if (surveyIndex != -1 && pathIndex != -1 && subIndex != -1 && atachIndex != -1)
                {
                    // Each row's file is read from FullPath and sent with its subject, attachment
                    // and survey IDs to UnArchiveAttachment on the UI thread. A row that fails to
                    // parse or read throws and stops the loop; the rows before it have already
                    // been sent.
                    foreach (DataRow row in dt.Rows)
                    {
                        Guid surveyID = new Guid(row[surveyIndex].ToString());
                        string path = row[pathIndex].ToString();
                        int subjectID = int.Parse(row[subIndex].ToString());
                        int atachID = int.Parse(row[atachIndex].ToString());
                        StaticUtils.STGAPI.UnArchiveAttachment(subjectID, atachID, surveyID, File.ReadAllBytes(path));
                    }
                }
            }
        }

        //========================
        private void chkArchive_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking Archive Data disables both link controls; checking it enables both at
            // once.
            chkCreateLink.Enabled = txtLinkBase.Enabled = chkArchive.Checked;
        }

        //========================
        private void chkCreateLink_CheckedChanged(object sender, EventArgs e)
        {
            txtLinkBase.Enabled = chkCreateLink.Checked;
        }

        //========================
        private void rdoByMonth_CheckedChanged(object sender, EventArgs e)
        {
            dtpMonth.Enabled = rdoByMonth.Checked;
        }

        //========================
        private void rdoByDay_CheckedChanged(object sender, EventArgs e)
        {
            // Both day pickers follow the By Day radio button together.
            dtpDayEnd.Enabled = dtpDayStart.Enabled = rdoByDay.Checked;
        }

        //========================
        private void btnCreateIndex_Click(object sender, EventArgs e)
        {
            // Builds an index only, on the UI thread, with no download and no progress display.
            // Archived attachments are always included, no folder check is made, and FullPath is
            // set to N/A.
            bool aok;
            string path = StaticUtils.GetExcelSaveFilePath(this, "Index Path:");
            if (path != null)
            {
                ArchiveParams ap = CreateAParams(false, 0, out aok);
                ClientInterface.Results.IResultAttachments atach = null;
                atach = StaticUtils.STGAPI.GetResultAttachments(ap.Start, ap.End, ap.SurveyIDs, true);
                DataTable dt = CreateAttachIndexTable();
                int currSubjectID = -1;
                int idxForSubject = 1;
                aok = true;
                foreach (ClientInterface.Results.IResultAttachment ra in atach)
                {
                    if (ra.SubjectID != currSubjectID)
                    {
                        currSubjectID = ra.SubjectID;
                        idxForSubject = 1;
                    }
                    DataRow iRow = dt.NewRow();
                    string myFn = string.Format("S{0}_{1}{2}", currSubjectID, ra.AttachID, Path.GetExtension(ra.Name));
                    iRow[0] = currSubjectID;
                    iRow[1] = ra.AttachID;
                    iRow[2] = idxForSubject++;
                    iRow[3] = ra.Name;
                    iRow[4] = myFn;
                    iRow[5] = "N/A";
                    iRow[6] = ra.Description;
                    iRow[7] = ra.SurveyID.ToString();
                    iRow[8] = GenUtils.GetFileSizeString(ra.Size);
                    iRow[9] = ra.Flags.ToString();
                    dt.Rows.Add(iRow);
                }
                SPSGWrap.WorkbookWrap.WriteFromTable(path, dt);
                MessageBox.Show("File Created");
            }
        }

    }
}
