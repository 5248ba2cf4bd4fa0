/*
 * Builds survey tabulation reports inside an operator-console tab. Init loads the survey and
 * passes its questions to the export filter, the tabulation options and the answer filter. Create
 * Tabulation either starts a fresh export on a worker thread, when the export filter changed, or
 * tabulates the cached table directly. The worker reports progress through FormProgressWatcher,
 * which marshals every UI update onto the UI thread with Invoke; when the export ends, EndExport
 * caches a copy of the table and calls CreateTabulation. CreateTabulation filters that table, runs
 * the Tabulations routine picked in the mode combo box once per main question and shows the joined
 * results in the HTML view, while the settings can be saved to and restored from XML through
 * TabulationDefinition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;

using SurveyToGo.Storing;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ExportWizard;

using EVVAVEL.OperatorConsole.DataExport;
using EVVAVEL.OperatorConsole.Tabulation.Logic;
using EVVAVEL.OperatorConsole.Tabulation.UI;
using static EVVAVEL.OperatorConsole.TabManager;


namespace EVVAVEL.OperatorConsole.TabControls
{
    public partial class ViewSurveyTabulationDataTab : System.Windows.Forms.UserControl, IInnerTab
    {
        /// <summary>
        /// Set by Init; written into the tab data and into every saved tabulation definition.
        /// </summary>
        private Guid mSurveyID;
        private string mSurveyName;
        /// <summary>
        /// Survey returned by the ID lookup; its questions feed the three child controls.
        /// </summary>
        private ISurvey mSurvey;
        /// <summary>
        /// Unfiltered copy of the last exported table. Stays null until EndExport receives a table,
        /// and each tabulation filters it afresh, so it is never changed in place.
        /// </summary>
        private DataTable mOriginalDataTable;
        /// <summary>
        /// Shared by the UI thread and the export thread: DoExport replaces it for each export,
        /// RunExport fills in Table, and EndExport reads it back on the UI thread.
        /// </summary>
        private ExportParams mParams;

        public event System.EventHandler CloseTab;

        /// <summary>
        /// InitializeComponent must run first, because the two init calls use the designer-created
        /// controls and event wiring.
        /// </summary>
        public ViewSurveyTabulationDataTab()
        {
            InitializeComponent();
            InitHideableGroupBoxes();
            InitOperationModeComboBox();
        }

        private void InitOperationModeComboBox()
        {            
            // Offers every operation-mode name except None, so the user can never pick None from
            // the list.
            foreach(string sName in Enum.GetNames(typeof(Tabulations.eOperationMode)))
            {
                if (sName != Tabulations.eOperationMode.None.ToString())
                    cbOperationMode.Items.Add(sName);                
            }
            // Setting SelectedItem raises SelectedIndexChanged, which the designer wired up, so
            // the options control starts in MainAndXAxisQuestions mode to match this default.
            cbOperationMode.SelectedItem = Tabulations.eOperationMode.CrossTabulation.ToString();
        }

        private void InitHideableGroupBoxes()
        {
            // Collapsing or expanding either box moves the controls below it; see the four
            // handlers further down.
            hgbTabulation.OnShow += new System.EventHandler(this.hgbTabulation_OnShow);
            hgbTabulation.OnHide += new System.EventHandler(this.hgbTabulation_OnHide);
            hgbFilter.OnShow += new System.EventHandler(this.hgbFilter_OnShow);
            hgbFilter.OnHide += new System.EventHandler(this.hgbFilter_OnHide);

            SetFilterMessage();
        }

        /// <summary>
        /// Sums up the active filters in one label, shown only while the filter box is collapsed,
        /// so the user can still tell the table is filtered. Example: with an upload-date range
        /// checked and a filter question chosen, the text reads "Tabulation filtered by: Upload
        /// Date [start - end] selected question".
        /// </summary>
        private void SetFilterMessage()
        {
            DateTime dtStart, dtEnd;
            
            string sMessage = "Tabulation filtered by:";
            bool bFiltered = false;


            if (selectExportFilter1.GetUploadDateRangeIfChecked(out dtStart, out dtEnd))
            {
                bFiltered = true;
                sMessage += string.Format(" Upload Date [{0} - {1}]", dtStart.ToShortDateString(), dtEnd.ToShortDateString());
            }

            // Reuses dtStart and dtEnd; each call overwrites both through its out parameters.
            if (selectExportFilter1.GetSubmitDateRangeIfChecked(out dtStart, out dtEnd))
            {
                bFiltered = true;
                sMessage += string.Format(" Submit Date [{0} - {1}]", dtStart.ToShortDateString(), dtEnd.ToShortDateString());
            }

            // An index above 0 counts as an active question filter, and index 0 as none;
            // CreateTabulation and SaveFilterData apply the same test.
            if (afFilterTable.GetFilteredQuestionIndex() > 0)
            {
                bFiltered = true;
                sMessage += " selected question";
            }

            if (bFiltered && hgbFilter.CurrentMode == HideableGroupBox.eMode.Hidden) 
            {
                lblFilterMessage.Text = sMessage;
                lblFilterMessage.Visible = true;
            }
            else
            {
                lblFilterMessage.Text = string.Empty;
                lblFilterMessage.Visible = false;
            }
        }

        /// <summary>
        /// The offset is the filter box's shown height minus its hidden height. The HTML view moves
        /// up by that much and grows by the same amount, so its bottom edge stays put. Example: if
        /// the hidden height were 20, the offset would be 131, and a view at Y 532 with height 235
        /// would move to Y 401 with height 366.
        /// </summary>
        private void hgbFilter_OnHide(object sender, EventArgs e)
        {
            int OffsetY = hgbFilter.ShownSize.Height - hgbFilter.HiddenSize.Height;
            int NewLocationY = htmlTabulation1.Location.Y - OffsetY;
            int NewHeight = htmlTabulation1.Size.Height + OffsetY;

            htmlTabulation1.Location = new Point(htmlTabulation1.Location.X, NewLocationY);
            htmlTabulation1.Size = new Size(htmlTabulation1.Width, NewHeight);
            SetFilterMessage();            
        }

        /// <summary>
        /// Exact inverse of hgbFilter_OnHide. The two handlers must alternate, or the view keeps
        /// drifting by the offset.
        /// </summary>
        private void hgbFilter_OnShow(object sender, EventArgs e)
        {
            int OffsetY = hgbFilter.ShownSize.Height - hgbFilter.HiddenSize.Height;
            int NewLocationY = htmlTabulation1.Location.Y + OffsetY;
            int NewHeight = htmlTabulation1.Size.Height - OffsetY;

            htmlTabulation1.Location = new Point(htmlTabulation1.Location.X, NewLocationY);
            htmlTabulation1.Size = new Size(htmlTabulation1.Width, NewHeight);
            SetFilterMessage();
        }

        /// <summary>
        /// Everything below the tabulation box moves up by its collapsed height: the filter box,
        /// the filter message and the HTML view. Only the view grows, by the same offset, to fill
        /// the freed space.
        /// </summary>
        private void hgbTabulation_OnHide(object sender, EventArgs e)
        {
            int OffsetY = hgbTabulation.ShownSize.Height - hgbTabulation.HiddenSize.Height;
            int NewFilterLocationY = hgbFilter.Location.Y - OffsetY;
            int NewHtmlLocationY = htmlTabulation1.Location.Y - OffsetY;
            int NewLblFilterLocationY = lblFilterMessage.Location.Y - OffsetY;
            int NewHtmlHeight = htmlTabulation1.Size.Height + OffsetY;

            hgbFilter.Location = new Point(hgbFilter.Location.X, NewFilterLocationY);

            htmlTabulation1.Location = new Point(htmlTabulation1.Location.X, NewHtmlLocationY);
            htmlTabulation1.Size = new Size(htmlTabulation1.Width, NewHtmlHeight);

            lblFilterMessage.Location = new Point(lblFilterMessage.Location.X, NewLblFilterLocationY);

        }

        /// <summary>
        /// Inverse of hgbTabulation_OnHide; moves the same three controls back down and shrinks the
        /// view again.
        /// </summary>
        private void hgbTabulation_OnShow(object sender, EventArgs e)
        {      
            int OffsetY = hgbTabulation.ShownSize.Height - hgbTabulation.HiddenSize.Height;
            int NewFilterLocationY = hgbFilter.Location.Y + OffsetY;
            int NewHtmlLocationY = htmlTabulation1.Location.Y + OffsetY;
            int NewLblFilterLocationY = lblFilterMessage.Location.Y + OffsetY;
            int NewHtmlHeight = htmlTabulation1.Size.Height - OffsetY;
            
            hgbFilter.Location = new Point(hgbFilter.Location.X, NewFilterLocationY);

            htmlTabulation1.Location = new Point(htmlTabulation1.Location.X, NewHtmlLocationY);
            htmlTabulation1.Size = new Size(htmlTabulation1.Width, NewHtmlHeight);

            lblFilterMessage.Location = new Point(lblFilterMessage.Location.X, NewLblFilterLocationY);
        }

        /// <summary>
        /// Must run before any tabulation, because it loads the survey and loads its questions into
        /// the filter, options and answer-filter controls. RestoreTabulationUIProperties calls it
        /// again with the IDs from a saved file.
        /// </summary>
        public void Init(Guid inSurveyID, string inSurveyName)
        {
            mSurveyID = inSurveyID;
            mSurveyName = inSurveyName;

            mSurvey = StaticUtils.STGAPI.GetSurveyByID(inSurveyID);

            selectExportFilter1.Init(mSurvey);
            toTabulation.LoadQuestions(mSurvey);
            afFilterTable.LoadData(mSurvey.Questions);
        }
        
        private void btnExport_Click(object sender, EventArgs e)
        {
          
        }

        #region IInnerTab Members
        public event EventHandler Dirty_Changed;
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
        /// Describes this tab as a ViewSurveyData tab carrying the survey ID and name as
        /// parameters.
        /// </summary>
        public TabData GetTabData()
        {
            TabData tdRetVal = new TabData();
            
            tdRetVal.TabType = eTabType.ViewSurveyData;
            tdRetVal.AddParam(eTabParamNames.SurveyID, mSurveyID);
            tdRetVal.AddParam(eTabParamNames.SurveyName, mSurveyName);
	        
            return tdRetVal;
        }
        #endregion                     

        /// <summary>
        /// DoExport only starts a thread and returns at once, so the wait cursor covers just the
        /// set-up, not the export itself. A null ExportInfo means nothing is exported. The catch
        /// swallows any exception so the cursor is always reset.
        /// </summary>
        private void LoadSurveyDataTable()
        {
            Cursor.Current = Cursors.WaitCursor;                        
            
            try
            {                
                ExportInfo ei = selectExportFilter1.CreateExportInfo();                
                if (ei != null)
                {
                    string sRetVal;                    
                    DoExport(ei, out sRetVal);
                }
            }
            catch 
            {                
            }
            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Runs the export on a new thread and returns straight away. outError is always empty and
        /// the return is always true; the actual result arrives later on the UI thread through
        /// EndExport.
        /// </summary>
        private bool DoExport(ExportInfo inExportInfo, out string outError)
        {
            mParams = new ExportParams();
            mParams.Info = inExportInfo;

            lblProgress.Visible = true;
            pbProgress.Visible = true;

            // The thread receives mParams as its argument, so RunExport and EndExport see the same
            // object.
            System.Threading.Thread oThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(RunExport));
            oThread.Start(mParams);
            
            outError = "";
            return true;
        }

        /// <summary>
        /// Runs on the worker thread. It never touches controls directly: progress, status and the
        /// final EndExport all go through the watcher's Invoke calls.
        /// </summary>
        public void RunExport(object inParam)
        {
            string outErrorMessage;
            try
            {
                bool bExportResults;
                ExportParams param = inParam as ExportParams;
                object outData;

                FormProgressWatcher oWatcher = new FormProgressWatcher(this);

                // The true argument and the out values are passed through to ExportInfo.Export.
                // RetVal keeps its return value, and the exported data comes back in outData.
                param.RetVal = param.Info.Export(oWatcher, true, out outData, out bExportResults, out outErrorMessage);
                // The as cast yields null when the output is not a DataTable; EndExport then hides
                // the progress controls and skips tabulation.
                param.Table = outData as DataTable;

                oWatcher.AfterExport();
            }
            catch (Exception err)
            {
                outErrorMessage = err.Message;
                // A tab closed during the export has no handle left to show the error on.
                if (IsHandleCreated)
                {
                    // Invoke runs ShowExportError on the UI thread, which hides the progress
                    // controls and shows the message.
                    Invoke(new FormProgressWatcher.InvokeDelegateStr(ShowExportError), new object[] { outErrorMessage });
                }
            }
        }

        private void ShowExportError(string inError)
        {
            lblProgress.Visible = false;
            pbProgress.Visible = false;
            MessageBox.Show(inError);
        }

        /// <summary>
        /// Called on the UI thread. ProgressBar.Value throws ArgumentOutOfRangeException outside
        /// Minimum..Maximum, which the designer leaves at the default 0 to 100.
        /// </summary>
        public void SetProgressValue(int newProgressPercent)
        {
            pbProgress.Value = newProgressPercent;
        }

        public void SetStatusLine(string newStatus)
        {
            lblProgress.Text = newStatus;
        }

        /// <summary>
        /// Runs on the UI thread once the export finishes. It copies the table so the cache does
        /// not share the instance held in mParams, then tabulates at once, so one click both
        /// exports and tabulates.
        /// </summary>
        public void EndExport()
        {
            lblProgress.Visible = false;
            pbProgress.Visible = false;

            if (mParams != null && mParams.Table != null)
            {
                mOriginalDataTable = mParams.Table.Copy();
                CreateTabulation();
            }
        }

        /// <summary>
        /// Carrier handed to the export thread: Info goes in, and RetVal and Table come back out.
        /// </summary>
        private class ExportParams
        {
            public ExportInfo Info;
            public bool RetVal;
            public DataTable Table;
        }

        /// <summary>
        /// Progress viewer handed to ExportInfo.Export. Its entry points run on the export thread
        /// and reach the tab only through frm.Invoke, which blocks the worker until the UI thread
        /// has run the delegate.
        /// </summary>
        public class FormProgressWatcher : IExportProgressViewer
        {
            public bool mCancelClicked;
            private ViewSurveyTabulationDataTab frm;


            public FormProgressWatcher(ViewSurveyTabulationDataTab inForm)
            {
                frm = inForm;
            }

            #region IExportProgressViewer Members

            /// <summary>
            /// Delegate shapes matching the int, string and no-argument UI callbacks below, so each
            /// can be passed to Invoke.
            /// </summary>
            public delegate void InvokeDelegate(
                            int newPercentComplete
                                               );

            public delegate void InvokeDelegateStr(
                            string newValue
                                               );

            public delegate void InvokeDelegateNP(
                                               );

            /// <summary>
            /// Resets the bar to 0 and sets a status line, but only when the argument is an
            /// ExportInfo; any other argument is ignored.
            /// </summary>
            public void Init(object exportInfo)
            {
                if (exportInfo is ExportInfo)
                {
                    ProgressMade(0);
                    StatusChanged("Starting to export another survey.");
                }
            }

            public void ProgressMade(int newProgressPercent)
            {
                // Synchronous marshal: the export thread waits here until the UI thread has set
                // the bar.
                frm.Invoke(new InvokeDelegate(this.SetProgressValue), new object[] { newProgressPercent });
            }

            /// <summary>
            /// Reports mCancelClicked to the caller; nothing in the tab's shown code sets it.
            /// </summary>
            public bool CancelClicked()
            {
                return mCancelClicked;
            }

            #endregion

            #region operators which run on main thread


            public void SetProgressValue(int newProgressPercent)
            {
                frm.SetProgressValue(newProgressPercent);
            }

            public void StatusChanged(string newStatus)
            {
                // Same synchronous marshal as ProgressMade, but for the status label text.
                frm.Invoke(new InvokeDelegateStr(this.SetStatusLine), new object[] { newStatus });
            }

            public void SetStatusLine(string newStatus)
            {
                frm.SetStatusLine(newStatus);
            }

            /// <summary>
            /// Reached on the UI thread by way of AfterExport's Invoke.
            /// </summary>
            public void DoEnd()
            {
                frm.EndExport();
            }

            public void AfterExport()
            {
                frm.Invoke(new InvokeDelegateNP(DoEnd));
            }            

            #endregion

            #region IExportProgressViewer Members

            public void End()
            {
                
            }

            #endregion
        }

        /// <summary>
        /// Runs on the UI thread. It reads the current selections, filters the cached table, then
        /// loops over the main questions, calling the Tabulations routine for the selected mode.
        /// Each successful result string is appended to the HTML view, and the progress bar
        /// advances per question.
        /// </summary>
        private void CreateTabulation()
        {
            List<QuestionFormat> mainQuestion        = null,
                                 questions           = null;                           
            QuestionFormat       xAxisQuestion       = null;            
            DataTable            outTable            = null;
            bool                 isIdle              = false;

            SetProgressValue(0);
            pbProgress.Visible = true;
            

            // Fetches the selections each time, so the list edits made below never carry over to
            // the next run.
            toTabulation.GetSelectQuestions(out mainQuestion, out xAxisQuestion, out questions);

            
            
            if (afFilterTable.GetFilteredQuestionIndex() > 0)
            {
                List<Filterizer.Rule> filterList = null;
                QuestionFormat outFilteredQuestion = null;                
                filterList = afFilterTable.GetRules();
                
                // Builds outTable from the cached table, keeping rows that satisfy any rule (Or);
                // the cached table itself is left as is.
                Filterizer.Filter(mOriginalDataTable, filterList, Filterizer.eOperand.Or, out outTable);

                // When the filter names a question, its entries in both lists go through
                // TabulationUtilities.FilterAnswerFromQuestions, and an x-axis question with the
                // same ID is swapped for the filtered question object.
                if (afFilterTable.GetFilteredQuestion(out outFilteredQuestion))
                {
                    TabulationUtilities.FilterAnswerFromQuestions(outFilteredQuestion, questions);
                    TabulationUtilities.FilterAnswerFromQuestions(outFilteredQuestion, mainQuestion);

                    if (xAxisQuestion != null)
                    {
                        if (xAxisQuestion.ID == outFilteredQuestion.ID)
                            xAxisQuestion = outFilteredQuestion;
                    }
                }
            }
            else
            {
                // Without a question filter, the cached table is used by reference, not copied.
                outTable = mOriginalDataTable;
            }

            SetProgressValue(5);
            
            // With no main question, nothing is tabulated and only the progress bar is hidden.
            if (mainQuestion != null && mainQuestion.Count > 0)
            {                              

                DisplayOptions disOptions = new DisplayOptions();
                disOptions.Average = cbAverage.Checked;
                disOptions.Transpose = cbTranspose.Checked;
                disOptions.PSTDDEV = cbPSTDDEV.Checked;
                disOptions.Percent = cbPercent.Checked;
                                    
                string strResult = string.Empty,
                       strFileName = string.Empty;

                int progressCounter = 0;
                int currSetPointPos = 5;
                // Splits the remaining 95 percent evenly with integer division. Example: 3 main
                // questions give 31 each, so the bar reads 36, 67, 98 and then 100 after the loop.
                // Count is above 0 here, so there is no division by zero.
                int percentPos = (100 - currSetPointPos) / mainQuestion.Count;

                QuestionFormat previousQuestion = null;
                // Returns the index of the first question with the x-axis question's ID, or -1;
                // that entry is removed for the whole run.
                int indQ = RemoveDuplicateQuestions(xAxisQuestion,questions);
                if (indQ >= 0)
                {
                    questions.RemoveAt(indQ);
                    indQ = -1;
                }

                // Each main question is taken out of questions while it is tabulated and appended
                // back at the next iteration. Example: with questions [A, B] and main [A, C], A
                // runs against [B], and C runs against [B, A].
                foreach(QuestionFormat q in mainQuestion)
                {
                    if (q != null)
                    {                        
                        if (previousQuestion != null)
                        {
                            questions.Add(previousQuestion);
                            previousQuestion = null;
                        }

                        indQ = RemoveDuplicateQuestions(q, questions);
                        if (indQ >= 0)
                        {
                            previousQuestion = questions[indQ];
                            questions.RemoveAt(indQ);
                        }

                        // Reset for each question, so a failure or skipped call never carries over
                        // to the next one.
                        isIdle = false;
                        strFileName = null;
                        if (!string.IsNullOrEmpty(cbOperationMode.SelectedItem.ToString()))
                        {
                            Tabulations.eOperationMode operationMode = (Tabulations.eOperationMode)Enum.Parse(typeof(Tabulations.eOperationMode), cbOperationMode.SelectedItem.ToString());                            
                            
                            // Cross and multi-cross need at least one secondary question, and
                            // multi-cross also needs an x-axis question. Otherwise the switch
                            // makes no call for this main question.
                            bool oneAnswerQuestionsSelected = questions != null && questions.Count > 0;
                            bool xAxisQuestionSelected = xAxisQuestion != null;                            

                            switch (operationMode)
                            {
                                case Tabulations.eOperationMode.None:
                                    break;
                                case Tabulations.eOperationMode.Tabulation:                                    
                                    isIdle = Tabulations.CreateTabulation(outTable, q, disOptions, out strFileName);
                                    break;
                                case Tabulations.eOperationMode.CrossTabulation:                                    
                                    if (oneAnswerQuestionsSelected)
                                        isIdle = Tabulations.CreateCrossTabulation(outTable, q, questions, disOptions, out strFileName);
                                    break;
                                case Tabulations.eOperationMode.MultiCrossTabulation:
                                    if (oneAnswerQuestionsSelected)                                    
                                        if (xAxisQuestionSelected)
                                            isIdle = Tabulations.CreateMultiCrossTabulation(outTable, q, xAxisQuestion, questions, disOptions, out strFileName);
                                    break;
                            }                                                        
                        }                        

                        // isIdle and strFileName are reset for each question, so when the switch
                        // makes no call, nothing is appended and no error is shown.
                        if(isIdle)
                        {
                            // Result strings are treated as HTML fragments and separated by two
                            // line breaks; the bar advances only for successful questions.
                            strResult += strFileName + "<br /><br />";
                            progressCounter++;

                            currSetPointPos += percentPos;                            
                            SetProgressValue(currSetPointPos);
                        }
                        else if (strFileName != null)
                        {
                            // A false return that still set strFileName is shown as an internal
                            // error. The label stays visible until a later click passes
                            // QuestionsSelected.
                            lblQuestionSelectionError.Text = "* Internal error occurred";
                            lblQuestionSelectionError.Visible = true;
                        }
                    }
                }

                SetProgressValue(100);

                // An empty result hides both the view and the Export To Html button, so export is
                // offered only when there is content.
                if (!string.IsNullOrEmpty(strResult))
                {
                    htmlTabulation1.HtmlTablulation = strResult;
                    htmlTabulation1.Visible = true;
                    btnExportToHtml.Visible = true;
                }
                else
                {                    
                    htmlTabulation1.Visible = false;
                    btnExportToHtml.Visible = false;
                }
            }            
            
            pbProgress.Visible = false;
        }

        /// <summary>
        /// Only searches: returns the index of the first entry whose ID matches inMainQuestion's,
        /// or -1 when either argument is null or nothing matches. Callers do the removal.
        /// </summary>
        private int RemoveDuplicateQuestions(QuestionFormat inMainQuestion, List<QuestionFormat> inQuestions)
        {
            int outIndex = -1;
            
            if(inMainQuestion != null &&
               inQuestions != null)            
            {                
                for (int index = 0; index < inQuestions.Count; index++)
                {
                    if (inQuestions[index].ID == inMainQuestion.ID)
                    {
                        outIndex = index;
                        break;
                    }                    
                }
            }
            return outIndex;
        }

        private void btnCreateTabulation_Click(object sender, EventArgs e)
        {
            // Updates the options control's pending answer edits before validating, so
            // QuestionsSelected and CreateTabulation see the current state.
            toTabulation.UpdateLastQuestionFormatAnswers();

            if (QuestionsSelected())
            {
                lblQuestionSelectionError.Visible = false;
                    
                // A changed export filter forces a new export, and EndExport tabulates when it
                // ends. Otherwise the cached table is tabulated right away.
                if (selectExportFilter1.DataChanged)
                {
                    LoadSurveyDataTable();
                }
                else
                {
                    CreateTabulation();
                }             
            }
            else
            {
                lblQuestionSelectionError.Text = "* Question selection missing";
                lblQuestionSelectionError.Visible = true;
            }
        }

        /// <summary>
        /// Per-mode rules: Tabulation needs a main question; CrossTabulation also needs a secondary
        /// question; MultiCrossTabulation also needs an x-axis question with an ID above 0. This is
        /// stricter than CreateTabulation's non-null x-axis test. None is never valid.
        /// </summary>
        private bool QuestionsSelected()
        {
            bool retVal = false;            
            Tabulations.eOperationMode operationMode = (Tabulations.eOperationMode)Enum.Parse(typeof(Tabulations.eOperationMode), cbOperationMode.SelectedItem.ToString());

            List<QuestionFormat> mainQuestion, questions;
            QuestionFormat xAxisQuestion = null;

            toTabulation.GetSelectQuestions(out mainQuestion, out xAxisQuestion, out questions);

            bool isMain = mainQuestion != null && mainQuestion.Count > 0;
            bool isSecondary = questions != null && questions.Count > 0;                                               
            switch (operationMode)
            {
                case Tabulations.eOperationMode.Tabulation:
                    retVal = isMain;
                    break;
                case Tabulations.eOperationMode.CrossTabulation:                    
                    retVal = isMain && isSecondary;
    	            break;
                case Tabulations.eOperationMode.MultiCrossTabulation:                    
                    retVal = ((isMain) && (isSecondary) && (xAxisQuestion != null && xAxisQuestion.ID > 0));
                    break;
                case Tabulations.eOperationMode.None:
                    break;
            }
            return retVal;                 
        }

        private void btnExportToHtml_Click(object sender, EventArgs e)
        {
            // Shares saveFileDialog1 with SaveData, so the filter and default name are reset on
            // each use.
            saveFileDialog1.Filter = "(*.htm)|*.htm";
            saveFileDialog1.FileName = "Tabulation";
            
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string savePath = saveFileDialog1.FileName;

                // An existing file is deleted first, so the write starts from an empty file.
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }

                // Writes the stored HTML as UTF-8, closes the file and then opens it.
                StreamWriter file = new StreamWriter(File.Open(savePath, FileMode.OpenOrCreate), Encoding.UTF8);
                file.Write(htmlTabulation1.HtmlTablulation.ToCharArray());
                file.Close();

                StaticUtils.OpenSavedFile(savePath);
            }
        }

        private void cbOperationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            toTabulation.ClearAll();            
            if (!string.IsNullOrEmpty(cbOperationMode.SelectedItem.ToString()))
            {
                Tabulations.eOperationMode operationMode = (Tabulations.eOperationMode)Enum.Parse(typeof(Tabulations.eOperationMode), cbOperationMode.SelectedItem.ToString());

                switch (operationMode)
                {
                    case Tabulations.eOperationMode.None:
                        break;
                    case Tabulations.eOperationMode.Tabulation:                        
                        toTabulation.ShowQuestions = TabulationOptions.eShowQuestions.Main;
                        break;
                    case Tabulations.eOperationMode.CrossTabulation:                        
                        toTabulation.ShowQuestions = TabulationOptions.eShowQuestions.MainAndXAxisQuestions;                        
                        break;
                    case Tabulations.eOperationMode.MultiCrossTabulation:                        
                        toTabulation.ShowQuestions = TabulationOptions.eShowQuestions.All;
                        break;
                }
            }
        }

        /// <summary>
        /// Serializes before asking for a path, so the save dialog appears only if serialization
        /// succeeds; on failure nothing is shown.
        /// </summary>
        private void SaveData()
        {            
            string strSeializationResult = string.Empty;
            string strErrorSeialization = string.Empty;

            TabulationDefinition tabulationProperties = GetTabulationUIProperties();
            if (tabulationProperties.Serialize(out strSeializationResult, out strErrorSeialization))
            {
                saveFileDialog1.Filter = "(*.xml)|*.xml";
                saveFileDialog1.FileName = "TabulationProperties";

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string savePath = saveFileDialog1.FileName;
                    if (File.Exists(savePath))
                    {
                        File.Delete(savePath);
                    }

                    StreamWriter file = new StreamWriter(savePath);
                    file.Write(strSeializationResult);
                    file.Close();
                }
            }
        }

        /// <summary>
        /// Restores the UI from a TabulationDefinition parsed from XML text; on a parse failure,
        /// the error text is shown instead.
        /// </summary>
        private void RestoreData(string inXmlData)
        {
            TabulationDefinition td;
            string strError = string.Empty;
            if (TabulationDefinition.Deserialize(inXmlData, out td, out strError))
            {
                RestoreTabulationUIProperties(td);
            }
            else
            {
                MessageBox.Show(strError);
            }
        }

        /// <summary>
        /// Snapshot of the whole UI state: question selections, mode, display options, filter rules
        /// and survey identity.
        /// </summary>
        private TabulationDefinition GetTabulationUIProperties()
        {
            TabulationDefinition outProperties = new TabulationDefinition();
            List<QuestionFormat> mainQuestion, questions;            
            QuestionFormat secondaryQuestion = null;            
            toTabulation.GetSelectQuestions(out mainQuestion, out secondaryQuestion, out questions);

            outProperties.MainQuestions = mainQuestion;
            outProperties.SecondaryQuestion = secondaryQuestion;
            outProperties.Questions = questions;
            outProperties.TabulationType = (Tabulations.eOperationMode)Enum.Parse(typeof(Tabulations.eOperationMode), cbOperationMode.SelectedItem.ToString());                        
            outProperties.DisplayOptionsSelected = SaveDisplayOptionds();            
            outProperties.Filter = SaveFilterData();
            outProperties.SurveyID = mSurveyID;
            outProperties.SurveyName = mSurveyName;

            return outProperties;
        }

        private DisplayOptions SaveDisplayOptionds()
        {
            DisplayOptions displayOptions = new DisplayOptions();
            displayOptions.Average = cbAverage.Checked;
            displayOptions.Percent = cbPercent.Checked;
            displayOptions.PSTDDEV = cbPSTDDEV.Checked;
            displayOptions.Transpose = cbTranspose.Checked;
            return displayOptions;
        }

        /// <summary>
        /// Returns null when no question filter is active; RestoreFilter treats null or empty as
        /// "leave the filter as is".
        /// </summary>
        private List<Filterizer.Rule> SaveFilterData()
        {
            List<Filterizer.Rule> criteria = null;            
            
            if (afFilterTable.GetFilteredQuestionIndex() > 0)
            {
                criteria = afFilterTable.GetRules();
            }
            return criteria;
        }

        /// <summary>
        /// Order matters. Init reloads the survey named in the file and refills the child controls.
        /// Setting the mode raises SelectedIndexChanged, which clears the options control, so
        /// answers and question selections must be applied after the mode change or they would be
        /// wiped.
        /// </summary>
        private void RestoreTabulationUIProperties(TabulationDefinition inTabulationUIProperties)
        {
            Init(inTabulationUIProperties.SurveyID, inTabulationUIProperties.SurveyName);
            RestoreDisplayOptopns(inTabulationUIProperties.DisplayOptionsSelected);
            RestoreFilter(inTabulationUIProperties.Filter);
            
            cbOperationMode.SelectedItem = inTabulationUIProperties.TabulationType.ToString();
            toTabulation.ClearAll();
            toTabulation.UpdateAnswers(inTabulationUIProperties.Questions);
            toTabulation.SelectQuestions(inTabulationUIProperties.MainQuestions, inTabulationUIProperties.SecondaryQuestion, inTabulationUIProperties.Questions);            
        }

        private void RestoreFilter(List<Filterizer.Rule> inFilterRulesList)
        {
            // Null or empty rule lists leave the answer filter untouched.
            if(inFilterRulesList != null && inFilterRulesList.Count > 0)
            {
                afFilterTable.SetRules(inFilterRulesList);
            }
        }

        private void RestoreDisplayOptopns(DisplayOptions inDisplayOptions)
        {
            cbAverage.Checked = inDisplayOptions.Average;
            cbPercent.Checked = inDisplayOptions.Percent;
            cbPSTDDEV.Checked = inDisplayOptions.PSTDDEV;
            cbTranspose.Checked = inDisplayOptions.Transpose;            
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // As in Create Tabulation, the options control's pending answer edits are updated
            // first so the saved definition matches the screen.
            toTabulation.UpdateLastQuestionFormatAnswers();
            SaveData();
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {            
            // Clears the leftover name so the dialog opens without a preset file name.
            ofdTabulationProperties.FileName = string.Empty;

            if (ofdTabulationProperties.ShowDialog() == DialogResult.OK)
            {                
                XmlDocument doc = new XmlDocument();
                // With XmlResolver null, XmlDocument resolves no external entities or DTDs while
                // loading.
                doc.XmlResolver = null;
                try
                {
                    doc.Load(ofdTabulationProperties.FileName);

                    // Writes the loaded document back out to a string, because RestoreData takes
                    // XML text, not an XmlDocument.
                    StringWriter strWr = new StringWriter();
                    XmlTextWriter wr = new XmlTextWriter(strWr);
                    
                    doc.WriteTo(wr);

                    // Only XmlException is caught here; errors during deserialization are reported
                    // by RestoreData itself.
                    RestoreData(strWr.ToString());                    
                }
                catch(XmlException xmlErr)
                {
                    MessageBox.Show(xmlErr.Message);
                }
            }
        }
    }
}
