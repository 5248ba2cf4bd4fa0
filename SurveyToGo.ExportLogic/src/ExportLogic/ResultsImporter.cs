/*
 * Imports survey results from a spreadsheet or an XML subject file and sends them to the server in
 * batches. Import chooses the path by file extension. The spreadsheet path builds the expected
 * column names from the survey's chapter tree and checks that the sheet has every one of them. It
 * then turns each row into a subject whose answers are filled column by column, scores it and
 * groups it into batches. The XML path loads existing subjects and re-targets them at the given
 * survey. Both paths resolve surveyors through FindSurveyor, report progress through the viewer
 * and send each batch with up to three attempts under a raised service timeout.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.Logic;
using SurveyToGo.Providers;
using SurveyToGo.Storing;
using SurveyToGo.ExportWizard;
using System.Data;
using SPSGWrap;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.Security;
using System.Globalization;

namespace ExportLogic
{
    /// <summary>
    /// Instances keep state between calls: the server user list and both date format lists are
    /// built on first use and then reused. An instance used for several imports therefore keeps the
    /// first fetched users and the culture patterns captured at that time.
    /// </summary>
    public class ResultsImporter
    {
        /// <summary>
        /// Backing field for Users; it stays null until the first read.
        /// </summary>
        SurveyToGo.WebServices.Services.Security.User[] mUsers;
        /// <summary>
        /// Queries the server on first access for users of the Surveyer group type and keeps the
        /// array for the life of the instance. If the service returns null, the field stays null
        /// and the next access queries again. FindSurveyor is the only reader, so no server call is
        /// made unless a surveyor has to be resolved.
        /// </summary>
        private SurveyToGo.WebServices.Services.Security.User[] Users
        {
            get
            {
                if (this.mUsers == null)
                {
                    SurveyToGo.WebServices.Services.Security.UserGroupQueryData linqQ = new SurveyToGo.WebServices.Services.Security.UserGroupQueryData();
                    linqQ.UserGroupType = SurveyToGo.WebServices.Services.Security.eUserGroupTypes.Surveyer;
                    this.mUsers = SurveyToGo.WebServices.Security.Service.GetUsersByQuery(linqQ);
                }
                return this.mUsers;
            }
        }

        /// <summary>
        /// Returns true only when the chosen import path runs to its end. On failure, outErrors
        /// holds either the list of missing columns, an exception's full text or the
        /// unrecognized-type message.
        /// </summary>
        public bool Import(string inVersion, ExportInfo inInfo, Survey inSurvey, string inFileName, IExportProgressViewer inProgressViewer, out string outErrors)
        {
            bool importSucc = false;
            outErrors = string.Empty;
            // Replacing a null viewer lets both import paths call StatusChanged and ProgressMade
            // without null checks.
            if(inProgressViewer == null)
                inProgressViewer = new SurveyToGo.ExportWizard.ConsoleExportProgressViewer();

            // Upper-casing makes the match case-insensitive, so "results.Xlsx" yields ".XLSX". A
            // name without an extension yields an empty string and falls to the unrecognized
            // branch.
            string fileExt = System.IO.Path.GetExtension(inFileName).ToUpper();
            if (fileExt == ".XLS" || fileExt == ".XLSX")
            {
                importSucc = this.ImportFromExcel(inVersion, inFileName, inInfo, inSurvey, inProgressViewer, out outErrors);
            }
            else if (fileExt == ".SBJ")
            {
                importSucc = this.ImportFromSBJ(inVersion, inFileName, inInfo, inSurvey, inProgressViewer, out outErrors);
            }
            else
            {
                // No file is opened in this branch and the method returns false.
                outErrors = "File type not recognized";
            }

            return importSucc;
        }

        /// <summary>
        /// Progress runs 0 to 10 while reading and validating, 10 to 90 across the rows, and 90 to
        /// 100 while sending. Validation failure is reported through outErrors without an
        /// exception. Any exception from reading, filling or sending is caught at the end and
        /// turned into outErrors.
        /// </summary>
        private bool ImportFromExcel(string inVersion, string inExcelFileName, ExportInfo inInfo, Survey inSurvey, IExportProgressViewer inProgressViewer, out string outErrors)
        {
            // The same Guid is given to every subject built here and becomes the ID of the generic
            // import surveyor, tying all rows of this run together.
            Guid dataSetGuid = Guid.NewGuid();
            // Captured once, so every subject without a usable date column gets the same submit
            // time.
            DateTime processStart = DateTime.Now;
            bool success = false;
            outErrors = string.Empty;

            inProgressViewer.StatusChanged("Starting to import results...");
            try
            {
                // Only the first table of the workbook is read; any further sheets are ignored.
                DataSet linqSet = WorkbookWrap.ReadAsDataSet(inExcelFileName, true);
                DataTable linqInputTable = linqSet.Tables[0];
                // The "{2}" format selects the variable name, because GetTitle passes short ID,
                // text, variable name and chapter name as arguments 0 to 3. A question with
                // variable name Q7 is therefore expected under a column titled "Q7".
                ColumnDescriptor[] linqQuestionColumnNames = GetChapterColumnNamesRecursive(inSurvey.RootChapter, inSurvey, -1, "{2}");
                inProgressViewer.StatusChanged("Done reading results from file, validating data columns.");
                inProgressViewer.ProgressMade(10);

                // When any expected column is missing, the whole row loop and the send are
                // skipped, success stays false and outErrors keeps the list built by
                // ValidateQuestionColumns.
                if (this.ValidateQuestionColumns(linqInputTable, inSurvey, linqQuestionColumnNames, out outErrors))
                {
                    // Subject IDs run 1, 2, 3 in row order, so the "row" shown in fill error
                    // messages is the 1-based data row.
                    int subjectID = 1;
                    int curRow = 0;
                    // The score model is initialised once from the survey and reused for every
                    // subject of this import.
                    ScoreModel linqScoreMaker = new ScoreModel();
                    linqScoreMaker.Init(inSurvey);
                    int rowCount = linqInputTable.Rows.Count;
                    // Maps each extra column type to the sheet column index whose title matches
                    // ExportInfo; types without a matching column are simply absent.
                    Dictionary<eExtraColumnTitles, int> extraCols = CreateExtraCols(linqInputTable, inInfo);

                    // Shared across all rows as FindSurveyor's cache, so the same surveyor text in
                    // many rows resolves to one surveyor. It is also the list of surveyors sent to
                    // the server.
                    List<Surveyor> surveyors = new List<Surveyor>();
                    List<Subjects> linqSubjects = new List<Subjects>();
                    Subjects curSubjects = new Subjects(inSurvey.ID);
                    linqSubjects.Add(curSubjects);

                    foreach (DataRow inputRow in linqInputTable.Rows)
                    {
                        // The size is checked before the subject is added, so a batch holds 31
                        // subjects before a new one starts. For example, 70 rows give batches of
                        // 31, 31 and 8.
                        if (curSubjects.Count > 30)
                        {
                            curSubjects = new Subjects(inSurvey.ID);
                            linqSubjects.Add(curSubjects);
                        }
                        // Built fresh for each row. It holds one SubjectAnswer per question and
                        // iteration index, so every column that belongs to the same question and
                        // iteration writes into the same answer object.
                        Dictionary<Question, List<SubjectAnswer>> linkMap = new Dictionary<Question, List<SubjectAnswer>>();

                        // Each row becomes a new completed subject named "Imported" with the run's
                        // Guid and the import's start time as its submit time.
                        Subject linqSubject = new Subject(subjectID++, inSurvey.ID, dataSetGuid); 
                        linqSubject.Completed = true;
                        linqSubject.SubmitTime = processStart;
                        linqSubject.mName = "Imported";
                        linqSubject.ClientSTGVersion = inVersion;

                        // Survey fields are set before ReadSubjectCols, which may then replace
                        // SubmitTime, surveyor, visit times and location from the extra columns.
                        this.SetSurveyFields(inSurvey, linqSubject);

                        // The extra columns are read before the question columns, so the subject's
                        // times are final before its answers are built.
                        this.ReadSubjectCols(inputRow, extraCols, linqSubject, surveyors);

                        foreach (ColumnDescriptor curColumnDesc in linqQuestionColumnNames)
                        {
                            // An empty cell arrives as DBNull rather than null, and its ToString
                            // is an empty string, so it passes this check and is handled by the
                            // empty-value paths in FillSubjectAnswer.
                            object linqCellValue = inputRow[curColumnDesc.ColumnName];
                            if (linqCellValue != null)
                            {                      
                                SubjectAnswer linqExistingSubAns = null;
                                // A question seen earlier in this row reuses the answer whose
                                // IterationIdx matches the column. A new iteration of the same
                                // question gets its own answer added to that question's list.
                                if (linkMap.ContainsKey(curColumnDesc.ColumnQuestion))
                                {
                                    //go throught iterations
                                    foreach (SubjectAnswer curSubAns in linkMap[curColumnDesc.ColumnQuestion])
                                    {
                                        if (curSubAns.IterationIdx == curColumnDesc.IterIdx)
                                        {
                                            linqExistingSubAns = curSubAns;
                                        }
                                    }
                                    if (linqExistingSubAns == null)//question was not asked for this iteration
                                    {
                                        linqExistingSubAns = new SubjectAnswer(curColumnDesc.ColumnQuestion);
                                        linkMap[curColumnDesc.ColumnQuestion].Add(linqExistingSubAns);
                                    }
                                }
                                else
                                {
                                    // First column for this question in the row: a new answer
                                    // starts a new list under the question.
                                    linqExistingSubAns = new SubjectAnswer(curColumnDesc.ColumnQuestion);
                                    List<SubjectAnswer> tempList = new List<SubjectAnswer>();
                                    tempList.Add(linqExistingSubAns);
                                    linkMap.Add(curColumnDesc.ColumnQuestion, tempList);
                                }
                                string error = string.Empty;
                                // A failed column is reported but the row continues. Values that
                                // FillSubjectAnswer stored before it failed stay in the answer.
                                bool succ = FillSubjectAnswer(linqExistingSubAns, curColumnDesc, linqCellValue, out error);
                                if (!succ && inProgressViewer != null)
                                {
                                    try
                                    {
                                        // A failure in the viewer itself is swallowed so that
                                        // reporting cannot stop the import.
                                        inProgressViewer.StatusChanged(string.Format("** In row: {0} column: {1} there was an error: [{2}]",linqSubject.ID, curColumnDesc.ColumnName, error));
                                    }
                                    catch { }
                                }
                            }
                        }

                        //add all subject answers to the current subject
                        foreach (List<SubjectAnswer> curSubAnsList in linkMap.Values)
                        {
                            foreach (SubjectAnswer csa in curSubAnsList)
                            {
                                // The answers are built before they are tied to the subject, so
                                // the subject ID is stamped on each one here.
                                csa.mSubjectID = linqSubject.ID;
                                linqSubject.SubjectAnswers.Add(csa);
                            }
                        }
                        //calculate scores
                        linqScoreMaker.CalcSubjectScores(linqSubject);
                        // Scores are calculated only after all answers are attached, because
                        // CalcSubjectScores works on the subject's answer list.
                        curSubjects.Add(linqSubject);

                        curRow++;
                        // Integer arithmetic maps rows onto 10 to 90: with 200 rows, row 50 gives
                        // 10 + 4000 / 200 = 30 and the last row gives 90. An empty sheet never
                        // enters the loop, so there is no division by zero.
                        int progress = 10 + curRow * 80 / rowCount;
                        inProgressViewer.ProgressMade(progress);
                        inProgressViewer.StatusChanged("Imported " + curRow + " out of " + rowCount + " results. ");
                    }

                    // This one DataSet is reused for every batch. Surveyor tables stay in it while
                    // the subject tables are swapped per batch.
                    DataSet linqSetForWS = new DataSet();
                    inProgressViewer.ProgressMade(90);
                    inProgressViewer.StatusChanged("Results imported, sending results to server.");

                    // The generic surveyor is added first and uses the run's Guid as its ID. It is
                    // followed by every surveyor that FindSurveyor created or matched while
                    // reading rows.
                    Surveyors linqSveyors = new Surveyors();
                    Surveyor linqGenericSurveyor = new Surveyor();
                    linqGenericSurveyor.mName = "Import Surveyor";
                    linqGenericSurveyor.ID = dataSetGuid;
                    linqSveyors.Add(linqGenericSurveyor);
                    foreach (Surveyor curSurv in surveyors)
                    {
                        linqSveyors.Add(curSurv);
                    }

                    // Saved once, so every batch sent below carries the same surveyor tables.
                    linqSveyors.SaveToDataSet(ref linqSetForWS);

                    //Write to server
                    foreach (Subjects subjects in linqSubjects)
                    {
                        // The previous batch's subject, answer and score tables are dropped so
                        // that SaveToDataSet writes only the current batch into the DataSet.
                        if (linqSetForWS.Tables.Contains("Subjects"))
                            linqSetForWS.Tables.Remove("Subjects");
                        if (linqSetForWS.Tables.Contains("SubjectAnswers"))
                            linqSetForWS.Tables.Remove("SubjectAnswers");
                        if (linqSetForWS.Tables.Contains("SubjectScores"))
                            linqSetForWS.Tables.Remove("SubjectScores");

                        subjects.SaveToDataSet(ref linqSetForWS);

                        int iteration = 0;
                        int[] result = null;
                        string sendErrors;
                        // The original timeout is read once before the attempts, so each attempt
                        // uses five times the original (100 becomes 500), not a compounding value.
                        int oldTimeOut = SurveyToGo.WebServices.DBMain.Service.Timeout;
                        Exception sendError = null;
                        // Up to three attempts are made for each batch. An exception is kept and
                        // the next attempt is tried. If all three fail, the import stops with the
                        // last exception, so it reports failure.
                        while (result == null && iteration < 3)
                        {
                            try
                            {
                                iteration++;
                                SurveyToGo.WebServices.DBMain.Service.Timeout = oldTimeOut * 5;
                                // Any non-null result ends the attempts; the returned array and
                                // sendErrors are not examined here.
                                result = SurveyToGo.WebServices.DBMain.Service.AddResultsDataPDA(linqSetForWS, out sendErrors);
                            }
                            catch (Exception e) { sendError = e; }
                        }
                        // The timeout is restored before the possible throw, so a failed send does
                        // not leave the raised value on the shared service.
                        SurveyToGo.WebServices.DBMain.Service.Timeout = oldTimeOut;
                        if (result == null)
                            throw new Exception("Sending results to the server failed.", sendError);
                    }

                    inProgressViewer.ProgressMade(100);
                    inProgressViewer.StatusChanged("Done.");
                    // Set only after every batch has been sent. Nothing in this method withdraws
                    // batches that were sent before a later failure.
                    success = true;
                }
            }
            catch (Exception e)
            {
                // Catches validation-independent failures such as an unreadable file, a missing
                // cell column or an exhausted send, and returns the full exception text.
                outErrors = e.ToString();
            }

            return success;
        }

        /// <summary>
        /// Progress runs to 10 after reading the XML, 30 after loading subjects, 30 to 90 across
        /// the subjects, and 90 to 100 while sending. Subjects keep their loaded answers; only
        /// survey, reference number, surveyor and survey fields are changed.
        /// </summary>
        private bool ImportFromSBJ(string inVersion, string inSBJFileName, ExportInfo inInfo, Survey inSurvey, IExportProgressViewer inProgressViewer, out string outErrors)
        {
            Guid dataSetGuid = Guid.NewGuid();
            DateTime processStart = DateTime.Now;
            bool success = false;
            outErrors = string.Empty;

            inProgressViewer.StatusChanged("Starting to import results...");
            try
            {
                DataSet linqDataSet = new DataSet();
                // ReadXml fills the DataSet with the tables in the file, from which both subjects
                // and surveyors are then loaded.
                linqDataSet.ReadXml(inSBJFileName);
                inProgressViewer.StatusChanged("Done reading data from file. loading data....");
                inProgressViewer.ProgressMade(10);
                Subjects linqSbjs = new Subjects();
                linqSbjs.LoadFromDataSet(linqDataSet);
                inProgressViewer.StatusChanged("Done loading subjects from data. Modifying data...");
                inProgressViewer.ProgressMade(30);
                int curRow = 0;
                int rowCount = linqSbjs.Count;

                //create new surveyors if necessary
                Dictionary<Guid, Guid> surveyorMap = new Dictionary<Guid, Guid>();
                Surveyors linqSurveyors = new Surveyors();
                linqSurveyors.LoadFromDataSet(linqDataSet);
                List<Surveyor> surveyors = new List<Surveyor>();
                foreach (Surveyor surv in linqSurveyors)
                {
                    Guid oldSurvID = surv.ID;
                    // The shared surveyors list acts as a cache, so two file surveyors with the
                    // same name map to the same new ID.
                    Guid? newSurvID = this.FindSurveyor(surv.mName, surveyors);
                    if (newSurvID != null && newSurvID.HasValue)
                    {
                        surveyorMap.Add(oldSurvID, newSurvID.Value);
                    }
                    else
                    {
                        //error
                        throw new Exception("Could not create surveyor?");
                    }
                }

                List<Subjects> linqSubs = new List<Subjects>();

                // Batches split the same way as in the spreadsheet path: a new batch starts once
                // the current one holds 31 subjects.
                Subjects curSubjects = new Subjects(inSurvey.ID);
                linqSubs.Add(curSubjects);
                foreach (Subject sbj in linqSbjs)
                {
                    if (curSubjects.Count > 30)
                    {
                        curSubjects = new Subjects(inSurvey.ID);
                        linqSubs.Add(curSubjects);
                    }

                    // Each subject is moved to the target survey and keeps its file ID as text in
                    // ExtRefNum. A subject whose surveyor ID is not in surveyorMap makes the
                    // indexer throw KeyNotFoundException, which ends the import.
                    sbj.SetSurveyID(inSurvey.ID);
                    sbj.ExtRefNum = sbj.ID.ToString();
                    sbj.SetSurveyorID(surveyorMap[sbj.mSurveyorID]);
                    this.SetSurveyFields(inSurvey, sbj);
                    curRow++;
                    //30-90
                    int progress = 30 + curRow * 60 / rowCount;
                    inProgressViewer.ProgressMade(progress);
                    inProgressViewer.StatusChanged("Imported " + curRow + " out of " + rowCount + " results. ");

                    // Added after the progress update; the batch size check above runs before each
                    // add.
                    curSubjects.Add(sbj);
                }

                // Only surveyors resolved by FindSurveyor are sent. Unlike the spreadsheet path,
                // no generic import surveyor is added.
                DataSet linqSetForWS = new DataSet();
                Surveyors linqSurvs = new Surveyors();
                foreach (Surveyor s in surveyors)
                {
                    linqSurvs.Add(s);
                }
                linqSurvs.SaveToDataSet(ref linqSetForWS);

                inProgressViewer.ProgressMade(90);
                inProgressViewer.StatusChanged("Results imported, sending results to server.");

                // Same per-batch table swap and three-attempt send as the spreadsheet path. With
                // no subjects in the file, the one empty initial batch is still saved and sent.
                foreach (Subjects curSbjs in linqSubs)
                {                    
                    if (linqSetForWS.Tables.Contains("Subjects"))
                        linqSetForWS.Tables.Remove("Subjects");
                    if (linqSetForWS.Tables.Contains("SubjectAnswers"))
                        linqSetForWS.Tables.Remove("SubjectAnswers");
                    if (linqSetForWS.Tables.Contains("SubjectScores"))
                        linqSetForWS.Tables.Remove("SubjectScores");

                    curSbjs.SaveToDataSet(ref linqSetForWS);

                    int iteration = 0;
                    int[] result = null;
                    string sendErrors;
                    int oldTimeOut = SurveyToGo.WebServices.DBMain.Service.Timeout;
                    Exception sendError = null;
                    while (result == null && iteration < 3)
                    {
                        try
                        {
                            iteration++;
                            SurveyToGo.WebServices.DBMain.Service.Timeout = oldTimeOut * 5;
                            result = SurveyToGo.WebServices.DBMain.Service.AddResultsDataPDA(linqSetForWS, out sendErrors);
                        }
                        catch (Exception e) { sendError = e; }
                    }
                    SurveyToGo.WebServices.DBMain.Service.Timeout = oldTimeOut;
                    if (result == null)
                        throw new Exception("Sending results to the server failed.", sendError);
                }

                inProgressViewer.ProgressMade(100);
                inProgressViewer.StatusChanged("Done.");
                success = true;
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return success;
        }

        /// <summary>
        /// Both import paths call this so that every subject carries the target survey's location
        /// store and version.
        /// </summary>
        private void SetSurveyFields(Survey inSurvey, Subject ioSubject)
        {
            ioSubject.LocationStoreID = inSurvey.LocationStoreID;
            ioSubject.SurveyVersion = inSurvey.Version;
        }

        /// <summary>
        /// Looks up, for each extra column type, the title configured in ExportInfo and records
        /// that title's column index in the sheet. For example, if the surveyor name title is found
        /// at index 3, the map gets that type mapped to 3. Empty titles and titles with no matching
        /// column are skipped, and each type appears at most once.
        /// </summary>
        private Dictionary<eExtraColumnTitles, int> CreateExtraCols(DataTable inInputTable, ExportInfo inInfo)
        {
            Dictionary<eExtraColumnTitles, int> linqExtraCols = new Dictionary<eExtraColumnTitles, int>();

            foreach (eExtraColumnTitles curColumnType in Enum.GetValues(typeof(eExtraColumnTitles)))
            {                
                string title = inInfo.GetExtraColTitle(curColumnType);
                if (!string.IsNullOrEmpty(title))
                {
                    int idx = inInputTable.Columns.IndexOf(title);
                    if (idx != -1)
                        linqExtraCols.Add(curColumnType, idx);
                }
            }

            return linqExtraCols;
        }

        /// <summary>
        /// Resolves surveyor text to a surveyor ID in three steps: the import cache by name, server
        /// users by name or numeric external reference, and finally a new local surveyor. Every
        /// branch assigns an ID, and any surveyor it creates is appended to ioList.
        /// </summary>
        private Guid? FindSurveyor(string inUserName, List<Surveyor> ioList)
        {
            Guid? linqRet = null;

            SurveyToGo.WebServices.Services.Security.User linqForeignSufveyor =null;
            Surveyor linqSurveyor = null;

            //look in the import cache
            foreach (Surveyor surv in ioList)
            {
                // A case-insensitive compare, so "smith" and "Smith" hit the same cached surveyor.
                if (string.Compare(surv.mName, inUserName, true) == 0)
                {
                    linqSurveyor = surv;
                    break;
                }
            }

            if (linqSurveyor == null)
            {
                //look for a user on the server that can match the cell value (name or external id)                
                int? extID = null;
                int temp = 0;
                // Numeric text is also tried as an external reference. It is normalised by the
                // parse, so "007" becomes 7 and is compared as "7" against ExtRefID.
                if (int.TryParse(inUserName, out temp))
                    extID = temp;

                // The first read of Users here triggers the server query.
                foreach (SurveyToGo.WebServices.Services.Security.User curUser in this.Users)
                {
                    if (string.Compare(curUser.UserName, inUserName, true) == 0 ||
                         (extID != null && extID.Value.ToString() == curUser.ExtRefID)
                       )
                    {
                        linqForeignSufveyor = curUser;
                        break;
                    }
                }

                if (linqForeignSufveyor != null)
                {
                    // A server match is looked up again in the cache by the server's user name.
                    // For example, a cell "1234" that matches the user with ExtRefID "1234" misses
                    // the first cache search, because the cached surveyor carries the user name.
                    // On a later row it is found here, so the surveyor is not created twice.
                    foreach (Surveyor surv in ioList)
                    {
                        if (string.Compare(surv.mName, linqForeignSufveyor.UserName, true) == 0)
                        {
                            linqSurveyor = surv;
                            break;
                        }
                    }

                    if (linqSurveyor == null)
                    {
                        //create new surveyor
                        linqSurveyor = new Surveyor(linqForeignSufveyor.UserName, linqForeignSufveyor.OrgID, linqForeignSufveyor.UserID);
                        linqSurveyor.ID = Guid.NewGuid();
                        linqRet = linqSurveyor.ID;
                        ioList.Add(linqSurveyor);
                    }
                    else
                    {
                        linqRet = linqSurveyor.ID;
                    }
                }
                else
                { 
                    //create new surveyor
                    Surveyor linqNewSurveyor = new Surveyor();
                    linqNewSurveyor.mName = inUserName;
                    linqNewSurveyor.mOrganizationID = DBMain.OrgID;
                    linqNewSurveyor.ID = Guid.NewGuid();
                    linqRet = linqNewSurveyor.ID;
                    ioList.Add(linqNewSurveyor);
                }
            }
            else
            {
                linqRet = linqSurveyor.ID;
            }
            
            return linqRet;
        }

        /// <summary>
        /// Reads data from inRow into ioSubject using inExtraCols to map the data
        /// </summary>
        /// <param name="inRow"></param>
        /// <param name="inExtraCols"></param>
        /// <param name="ioSubject"></param>
        /// <param name="ioSurveyors">In / Out. It is used as cache for surveyores that were created in the foreign server. Should have value</param>
        private void ReadSubjectCols(DataRow inRow, Dictionary<eExtraColumnTitles, int> inExtraCols, Subject ioSubject, List<Surveyor> ioSurveyors)
        { 
            // Holds the last integer read from the duration column and stays 0 when that column is
            // absent or unparsable.
            int dtScrambler = 0;
            foreach (eExtraColumnTitles column in inExtraCols.Keys)
            {
                // Each column has its own try, so a bad cell only skips that column and never the
                // subject.
                try
                {
                    // The index comes from CreateExtraCols. An empty cell is DBNull, whose text is
                    // an empty string.
                    string val = inRow[inExtraCols[column]].ToString();

                    switch (column)
                    {
                        case eExtraColumnTitles.ColTitleDate:
                            // An unparsable date leaves SubmitTime at the import start time set by
                            // the caller.
                            DateTime? lindDateTime = ReadDateTime(val);
                            if (lindDateTime != null && lindDateTime.HasValue)
                                ioSubject.SubmitTime = lindDateTime.Value;
                            break;
                        case eExtraColumnTitles.ColTitleSurveyorName:
                            if (!string.IsNullOrEmpty(val))
                            {
                                // Blank surveyor text leaves the subject's surveyor untouched by
                                // this method.
                                Guid? surveyorID = this.FindSurveyor(val, ioSurveyors);
                                if (surveyorID != null && surveyorID.HasValue)
                                {
                                    ioSubject.SetSurveyorID(surveyorID.Value);
                                }
                            }
                            break;                       
                        case eExtraColumnTitles.ColTitleDuration:
                            int linqCounter = 0;
                            // Non-integer durations are ignored and the previous value is kept.
                            if (int.TryParse(val, out linqCounter))
                                dtScrambler = linqCounter;
                            break;
                        case eExtraColumnTitles.ColTitleExtRefNum:
                            ioSubject.ExtRefNum = val;
                            break;
                        case eExtraColumnTitles.ColTitleVisitStart:
                            DateTime? linkStartDateTime = ReadDateTime(val);
                            if (linkStartDateTime != null && linkStartDateTime.HasValue)
                            {
                                // Each visit bound fills the other while that one is still
                                // DateTime.MinValue, so a sheet with only a start column yields a
                                // zero-length visit. When both columns exist, the later-read
                                // column overwrites its own bound only.
                                ioSubject.VisitStart = linkStartDateTime.Value;
                                if (ioSubject.VisitEnd == DateTime.MinValue)
                                {
                                    ioSubject.VisitEnd = linkStartDateTime.Value;
                                }
                            }
                            break;
                        case eExtraColumnTitles.ColTitleVisitEnd:
                            DateTime? lindEndDateTime = ReadDateTime(val);
                            if (lindEndDateTime != null && lindEndDateTime.HasValue)
                            {
                                ioSubject.VisitEnd = lindEndDateTime.Value;
                                if (ioSubject.VisitStart == DateTime.MinValue)
                                {
                                    ioSubject.VisitStart = lindEndDateTime.Value;
                                }
                            }
                            break;
                        case eExtraColumnTitles.ColTitleLocationID:
                            int curSite= 0;
                            if (int.TryParse(val, out curSite))
                                ioSubject.LocationID = curSite;
                            break;
                        // These column types are recognised but their values are not read.
                        case eExtraColumnTitles.ColTitleRunningIndex :
                            break;
                        case eExtraColumnTitles.ColTitleUpload:
                            break;
                        case eExtraColumnTitles.ColTitleUserUnique:
                            break;
                        default:
                            break;                        
                    }
                }
                catch (Exception) { }
            }
            // Computed after the loop, so the result does not depend on the order in which the
            // column types are visited. Math.Abs makes the sign irrelevant: a SubmitTime of
            // 10:00:00 and a duration of "-90" or "90" both give 09:58:30.
            ioSubject.mTimeStamp = ioSubject.SubmitTime.AddSeconds(-(Math.Abs(dtScrambler)));
        }

        /// <summary>
        /// Built on first use and kept for the instance, so the current culture's patterns are
        /// captured once; a later culture change is not reflected.
        /// </summary>
        string[] mAcceptableDateFormats;
        private string[] GetAcceptableDateFormats()
        {
            if (this.mAcceptableDateFormats == null) 
            {
                // The fixed patterns are tried alongside the current culture's date, time and
                // date-plus-time patterns. TryParseExact succeeds when any one of them matches, so
                // "9:05" parses through "H:mm" even though "HH:mm" rejects it.
                this.mAcceptableDateFormats = new string[]
                {
                    //date format 
                    "yyyyMMddHHmm",
                    "yyyy-MM-dd HH:mm:ss",
                    CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern,
                    CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
                    
                    //TIME
                    "HH:mm",
                    "H:mm",
                    CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern,
                    CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern,


                    //DATETIME
                    CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern,
                    CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + "HH:mm",
                    CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + "H:mm",
                }; 
            }
            return this.mAcceptableDateFormats;
        }

        /// <summary>
        /// Same lazy caching as the current-culture list, but the patterns come from the invariant
        /// culture and are parsed with it.
        /// </summary>
        string[] mInvariantAcceptableDateFormats;
        private string[] GetInvariantAcceptableDateFormats()
        {
            if (this.mInvariantAcceptableDateFormats == null)
            {
                this.mInvariantAcceptableDateFormats = new string[]
                {
                    "dd-MMM-yyyy",///hack... day-month(abb)-year
                    "dd-MMM-yy",///hack... day-month(abb)-year
                    "d-MMM-yy",///hack... day-month(abb)-year
                    
                    CultureInfo.InvariantCulture.DateTimeFormat.LongDatePattern,
                    CultureInfo.InvariantCulture.DateTimeFormat.ShortDatePattern,


                    CultureInfo.InvariantCulture.DateTimeFormat.LongTimePattern, //HH:mm:ss
                    CultureInfo.InvariantCulture.DateTimeFormat.ShortTimePattern, //HH:mm


                    CultureInfo.InvariantCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.InvariantCulture.DateTimeFormat.ShortTimePattern,
                    CultureInfo.InvariantCulture.DateTimeFormat.ShortDatePattern + " " + "HH:mm",
                    CultureInfo.InvariantCulture.DateTimeFormat.ShortDatePattern + " " + "H:mm",
                };
            }
            return this.mInvariantAcceptableDateFormats;
        }

        /// <summary>
        /// The current-culture list is tried first, with a null provider meaning the current
        /// culture, and the invariant list only when that fails. DateTimeStyles.None rejects
        /// leading and trailing spaces. Null, empty or unmatched text returns null.
        /// </summary>
        private DateTime? ReadDateTime(string value)
        {
            DateTime? linqRet = null;            

            DateTime temp;
            if (DateTime.TryParseExact(value, GetAcceptableDateFormats(), null, DateTimeStyles.None, out temp))
                linqRet = temp;
            else if (DateTime.TryParseExact(value, GetInvariantAcceptableDateFormats(), CultureInfo.InvariantCulture, DateTimeStyles.None, out temp))
                linqRet = temp;
            return linqRet;
        }

        /// <summary>
        /// Every descriptor is checked against the sheet's column names ignoring case, and every
        /// missing one adds its own line to outErrors, so the result lists all gaps at once. Extra
        /// sheet columns are ignored, and true is returned only when nothing is missing.
        /// </summary>
        private bool ValidateQuestionColumns(DataTable inputTable, Survey inSurvey, ColumnDescriptor[] columnDescriptors, out string outErrors)
        {
            bool foundAll = true;
            outErrors = string.Empty;
            bool found;
            foreach (ColumnDescriptor desc in columnDescriptors)
            {
                found = false;
                foreach (DataColumn col in inputTable.Columns)
                {
                    if (col.ColumnName.Equals(desc.ColumnName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    foundAll = false;
                    outErrors += "**Excepected column name: " + desc.ColumnName + " not found in excel columns for question: "+desc.ColumnQuestion+" .\n";
                }
            }
            return foundAll;
        }

        /// <summary>
        /// Modifies ioSubject answer to contain the cell info.
        /// </summary>
        /// <param name="inSubjectAnswer"></param>
        /// <param name="inColumnDesc"></param>
        /// <param name="inCellValue"></param>
        /// <param name="outError"></param>
        /// <returns></returns>
        private bool FillSubjectAnswer(SubjectAnswer inSubjectAnswer, ColumnDescriptor inColumnDesc, object inCellValue, out string outError)
        {
            // Each call writes one cell into the answer shared by all columns of that question and
            // iteration. The question type and the descriptor's topic, answer or other-specify
            // role decide which field or slot receives the value.
            bool succ = true;
            outError = string.Empty;
            try
            {
                // These are set on every call; all columns sharing the answer carry the same
                // iteration, so the repeated assignment gives the same result.
                inSubjectAnswer.IterationIdx = inColumnDesc.IterIdx;
                inSubjectAnswer.IsNullAnswer = false;
                Question linqQues = inColumnDesc.ColumnQuestion;

                inSubjectAnswer.ScaleID = linqQues.ScaleID;
                inSubjectAnswer.TopicScaleID = linqQues.TopicScaleID;

                if (inColumnDesc.ColTopic != null)
                {
                    // The topic arrays are sized to the question's topic count only while they are
                    // still empty, so later topic columns reuse them. With 4 topics both arrays
                    // get length 4, and each topic column fills the slot at its topic's Index.
                    if (inSubjectAnswer.StringChoices == null || inSubjectAnswer.StringChoices.Length == 0)
                    {                        
                        inSubjectAnswer.StringChoices = new string[linqQues.Topics.Count];                        
                    }
                    if (inSubjectAnswer.ChoicesDec == null || inSubjectAnswer.ChoicesDec.Length == 0)
                    {
                        inSubjectAnswer.ChoicesDec = new decimal[linqQues.Topics.Count];
                    }

                }

                if (inColumnDesc.ColAnswer != null)
                {
                    // An empty array lets the multi-select merge below start from a valid list.
                    if (inSubjectAnswer.ChoicesIDs == null)
                    {
                        inSubjectAnswer.ChoicesIDs = new int[0];
                    }
                }
                

                string linqStrValue = inCellValue.ToString();

                // A cell equal to the question's MissingValue is treated as empty. With
                // MissingValue "99", a cell "99" becomes "" before the type switch.
                if (linqStrValue == linqQues.MissingValue)
                    linqStrValue = string.Empty;

                switch (linqQues.QuestionType)
                {
                    case eQuestionType.eqtNumeric:
                    case eQuestionType.eqtMultimedia:
                        inSubjectAnswer.TextAnswer = linqStrValue;
                        break;
                    case eQuestionType.eqtFreeText:
                        // Without a topic the value goes to AdditionalText when the question
                        // exports as text or both ways, and to TextAnswer otherwise. Topic columns
                        // fill their topic's slot in StringChoices.
                        if (inColumnDesc.ColTopic == null)
                        {
                            if (linqQues.ExportAsText || linqQues.ExportBothWays)
                                inSubjectAnswer.AdditionalText = linqStrValue;
                            else 
                                inSubjectAnswer.TextAnswer = linqStrValue;
                        }
                        else
                        {
                            inSubjectAnswer.StringChoices[inColumnDesc.ColTopic.Index] = linqStrValue;
                        }
                        break;
                    case eQuestionType.eqtMultiNumeric:
                        if (inColumnDesc.ColTopic != null)
                        {
                            // An empty cell stores the question's MissingValue parsed as a
                            // decimal. With MissingValue "-1", both an empty cell and a "-1" cell
                            // store -1. A non-numeric MissingValue fails the column instead.
                            if (string.IsNullOrEmpty(linqStrValue))
                            {
                                decimal linqNumVal;
                                if (decimal.TryParse(linqQues.MissingValue, out linqNumVal))
                                {
                                    inSubjectAnswer.ChoicesDec[inColumnDesc.ColTopic.Index] = linqNumVal;
                                }
                                else
                                {
                                    outError = "Question MissingValue should be decimal but isn't";
                                    succ = false;
                                }
                            }
                            else
                            {
                                decimal linqNumVal;
                                if (decimal.TryParse(linqStrValue, out linqNumVal))
                                {
                                    inSubjectAnswer.ChoicesDec[inColumnDesc.ColTopic.Index] = linqNumVal;
                                }
                                else
                                {
                                    outError = "Cell value should represent a Decimal value but doesn't, value: " + linqStrValue;
                                    succ = false;
                                }
                            }
                        }
                        break;
                    case eQuestionType.eqtMultiText:
                        if (inColumnDesc.ColTopic != null)
                        {
                            inSubjectAnswer.StringChoices[inColumnDesc.ColTopic.Index] =linqStrValue;
                        }
                        break;
                    case eQuestionType.eqtRating:
                    case eQuestionType.eqtMultiSelect:
                        // A descriptor created for the other-specify column carries the free text
                        // instead of a choice.
                        if (inColumnDesc.HasOtherSpecify) //export option 'code and other Ans separately' set
                        {
                            inSubjectAnswer.AdditionalText = linqStrValue;
                        }
                        else
                        {
                            List<int> linqAnsList = new List<int>();
                            // Earlier columns of the same question already added their choices, so
                            // the list starts from them. Each branch adds an answer ID only when
                            // it is not already present.
                            linqAnsList.AddRange(inSubjectAnswer.ChoicesIDs);
                            // A per-answer column adds its answer when the cell equals the
                            // answer's checked coding. With CodingChecked 1, "1" adds the answer
                            // and "0" adds nothing; an empty cell fails the integer parse and is
                            // reported.
                            if (inColumnDesc.ColAnswer != null && (linqQues.ExportBothWays || linqQues.CodeAnsSepartly))
                            {
                                int linqCurAns = 0;
                                if (int.TryParse(linqStrValue, out linqCurAns))
                                {
                                    if ((decimal)linqCurAns == inColumnDesc.ColAnswer.CodingChecked &&
                                        !linqAnsList.Contains(inColumnDesc.ColAnswer.ID))
                                    {
                                        linqAnsList.Add(inColumnDesc.ColAnswer.ID);
                                    }
                                }
                                else
                                {
                                    succ = false;
                                    outError = "Cell value should represent an integer but doesn'y, value: " + linqStrValue;
                                }
                            }
                            else
                            { 
                                // The numbered slot columns hold the chosen answer itself: its
                                // text when the question exports as text, otherwise its numeric
                                // coding. Empty text is skipped, and a coding with no matching
                                // answer is skipped without an error.
                                if(linqQues.ExportAsText)
                                {
                                    if(!string.IsNullOrEmpty(linqStrValue ))
                                    {
                                        Answer answer;
                                        linqQues.Answers.FindByText(linqStrValue, out answer);
                                        if (answer != null)
                                        {
                                            linqAnsList.Add(answer.ID);
                                        }
                                        else
                                        {
                                            succ = false;
                                            outError = "Cell value not found in answer list (text), value: " + linqStrValue;
                                        }
                                    }
                                }
                                else
                                {
                                    int tempNumAns;
                                    if (int.TryParse(linqStrValue, out tempNumAns))
                                    {
                                        Answer foundAnswer;
                                        linqQues.Answers.FindByCoding((decimal)tempNumAns, out foundAnswer);
                                        if (foundAnswer != null && !linqAnsList.Contains(foundAnswer.ID))
                                        {
                                            linqAnsList.Add(foundAnswer.ID);
                                        }
                                    }
                                    else
                                    {
                                        succ = false;
                                        outError = "Cell value should represent an integer but doesn'y, value: " + linqStrValue;
                                    }
                                }
                            }
                            // The merged list replaces the array, so the next column of this
                            // question sees all choices gathered so far.
                            inSubjectAnswer.ChoicesIDs = linqAnsList.ToArray();
                        }                        
                        break;
                    case eQuestionType.eqtMultiTopics:
                        if (inColumnDesc.ColTopic != null)
                        {
                            // The topic-sized array is allocated when the current one is missing
                            // or has a different length, after which each topic column writes only
                            // its own slot.
                            if (inSubjectAnswer.ChoicesIDs == null || inSubjectAnswer.ChoicesIDs.Length != linqQues.Topics.Count)
                            {
                                inSubjectAnswer.ChoicesIDs = new int[linqQues.Topics.Count];
                            }
                        }
                        if (!string.IsNullOrEmpty(linqStrValue))
                        {

                            // Stays -1 and is written to the topic's slot when no answer matches
                            // the text or coding, or when the integer parse fails.
                            int linqAnsID = -1;
                            if (linqQues.ExportAsText)
                            {
                                Answer answer;
                                linqQues.Answers.FindByText(linqStrValue, out answer);
                                if (answer != null)
                                    linqAnsID = answer.ID;
                                else
                                {
                                    succ = false;
                                    outError = "Cell value not found in answer list (text), value: " + linqStrValue;
                                }
                            }
                            else
                            {
                                int tempNumAns;
                                if (int.TryParse(linqStrValue, out tempNumAns))
                                {
                                    Answer tempAnswer;
                                    linqQues.Answers.FindByCoding((decimal)tempNumAns, out tempAnswer);
                                    if (tempAnswer != null)
                                        linqAnsID = tempAnswer.ID;
                                }
                                else
                                {
                                    succ = false;
                                    outError = "Cell value should represent an integer but doesn't, value: " + linqStrValue;
                                }
                            }
                            inSubjectAnswer.ChoicesIDs[inColumnDesc.ColTopic.Index] = linqAnsID;
                        }
                        break;
                    case eQuestionType.eqtMatrix:
                        if (inColumnDesc.ColTopic != null)
                        {
                            // Same missing-value handling as multi numeric: an empty cell stores
                            // the question's MissingValue parsed as a decimal.
                            if (string.IsNullOrEmpty(linqStrValue))
                            {
                                decimal missingValue;
                                if (decimal.TryParse(linqQues.MissingValue, out missingValue))
                                {
                                    inSubjectAnswer.ChoicesDec[inColumnDesc.ColTopic.Index] = missingValue;
                                }
                                else
                                {
                                    outError = "Question MissingValue should be decimal but isn't";
                                    succ = false;
                                }
                            }
                            else
                            {
                                decimal slideVal;
                                if (decimal.TryParse(linqStrValue, out slideVal))
                                {
                                    inSubjectAnswer.ChoicesDec[inColumnDesc.ColTopic.Index] = slideVal;
                                }
                                else
                                {
                                    outError = "Cell value should represent a Decimal value but doesn't, value: " + linqStrValue;
                                    succ = false;
                                }
                            }
                        }
                        break;
                    case eQuestionType.eqtDateTime:
                        // An empty cell leaves DateTimeAnswer untouched; otherwise ReadDateTime
                        // tries the current-culture and then the invariant patterns.
                        if (!string.IsNullOrEmpty(linqStrValue))
                        {
                            DateTime? tempDate = ReadDateTime(linqStrValue);
                            if (tempDate != null && tempDate.HasValue)
                            {
                                inSubjectAnswer.DateTimeAnswer = tempDate.Value;
                            }
                            else
                            {
                                succ = false;
                                outError = "Cell value should represent a datetime value but doesn't, value: " + linqStrValue;
                            }
                        }
                        break;
                    case eQuestionType.eqtStopper:
                        // Stopper questions get one column per active topic, so each row reports
                        // this error once for each such column.
                        succ = false;
                        outError = "Unable to import questions of type stopper";
                        break;
                    case eQuestionType.eqtAmerican:
                        // Other-specify text is stored only when the cell is non-empty.
                        if (inColumnDesc.HasOtherSpecify)
                        {
                            if (!string.IsNullOrEmpty(linqStrValue))
                                inSubjectAnswer.AdditionalText = linqStrValue;
                        }
                        // The per-answer column layout (CodeAnsSepartly) sets IDAnswer only when
                        // the cell equals that answer's checked coding; other integers leave it
                        // unchanged.
                        if (inColumnDesc.ColAnswer != null)
                        {
                            int curVal;
                            if (int.TryParse(linqStrValue, out curVal))
                            {
                                if ((decimal)curVal == inColumnDesc.ColAnswer.CodingChecked)
                                    inSubjectAnswer.IDAnswer = inColumnDesc.ColAnswer.ID;
                            }
                            else
                            {
                                succ = false;
                                outError = "Cell value should represent an integer but doesn'y, value: " + linqStrValue;
                            }
                        }
                        else if (!string.IsNullOrEmpty(linqStrValue))
                        {
                            // The single-column layout resolves the answer by text or by decimal
                            // coding. An unknown coding raises no error and leaves IDAnswer
                            // unchanged.
                            Answer linqAnsw = null;
                            if (linqQues.ExportAsText)
                            {
                                linqQues.Answers.FindByText(linqStrValue, out linqAnsw);
                                if (linqAnsw == null)
                                {
                                    succ = false;
                                    outError = "Cell value not found in answer list (text), value: " + linqStrValue;
                                }
                            }
                            else
                            {
                                decimal resvalue;
                                if (decimal.TryParse(linqStrValue, out resvalue))
                                {
                                    linqQues.Answers.FindByCoding(resvalue, out linqAnsw);
                                }
                                else
                                {
                                    succ = false;
                                    outError = "Cell value should represent a Decimal value but doesn't, value: " + linqStrValue;
                                }
                            }
                            if (linqAnsw != null)
                                inSubjectAnswer.IDAnswer = linqAnsw.ID;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Any unexpected exception, such as a topic index outside the allocated arrays,
                // fails only this column and keeps its message.
                succ = false;
                outError = "Unexcpected error occurred: " + e.Message;
            }
            
            return succ;
        }

        /// <summary>
        /// Gets recursive the column descriptors of a chapter, according to the export settings
        /// </summary>
        /// <param name="inChapter">Chapter</param>
        /// <returns></returns>
        private static ColumnDescriptor[] GetChapterColumnNamesRecursive(Chapter inChapter, Survey inSurvey, int inCurIteration, string inColTitleFormat)
        {
            List<ColumnDescriptor> linqCols = new List<ColumnDescriptor>();            

            // An iterating chapter uses its own iterations and ignores any index passed down, so a
            // nested iterating chapter restarts numbering from its own list.
            if (inChapter.HasIteration)
            {            
                foreach(int iteration in inChapter.GetIterations())
                {
                    foreach (Question linqQues in inChapter.Questions)
                    {
                        if (linqQues != null && linqQues.Exportable)
                        {
                            //generate variables from questions and subchapters
                            string curIterationName = GetIterationNameForVariable(inChapter, iteration);
                            string tempFormat = inColTitleFormat;
                            inColTitleFormat = curIterationName + "_" + inColTitleFormat;
                            ColumnDescriptor[] curDesc = GetQuestionColumnNames(linqQues, inColTitleFormat);
                            foreach (ColumnDescriptor cd in curDesc)
                            {
                                cd.IterIdx = iteration;                                
                            }
                            linqCols.AddRange(curDesc);
                            // Restoring the saved format keeps the prefixes from piling up across
                            // questions, as in "N_N_{2}".
                            inColTitleFormat = tempFormat;
                        }
                    }

                    foreach (Chapter linqSubchapter in inChapter.Chapters)
                    {
                        // Subchapters receive the unprefixed format and the current iteration, and
                        // they add the iteration prefix themselves through the branch below.
                        linqCols.AddRange(GetChapterColumnNamesRecursive(linqSubchapter, inSurvey, iteration,inColTitleFormat));
                    }
                }                
            }
            else if(inCurIteration != -1)
            {
                // Inside an iteration the name comes from the chapter that owns the iterations, so
                // nested questions share the iterating chapter's prefix.
                string curIterationName = GetIterationNameForVariable(inChapter.GetIterationChapter(), inCurIteration);

                foreach (Question linqQues in inChapter.Questions)
                {
                    if (linqQues != null && linqQues.Exportable)
                    {
                        //generate variables from questions and subchapters
                        
                        string tempFormat = inColTitleFormat;
                        inColTitleFormat = curIterationName + "_" + inColTitleFormat;
                        ColumnDescriptor[] curDesc = GetQuestionColumnNames(linqQues, inColTitleFormat);
                        foreach (ColumnDescriptor cd in curDesc)
                        {
                            cd.IterIdx = inCurIteration;                            
                        }
                        linqCols.AddRange(curDesc);
                        inColTitleFormat = tempFormat;
                    }
                }

                foreach (Chapter linqSubchapter in inChapter.Chapters)
                {
                    linqCols.AddRange(GetChapterColumnNamesRecursive(linqSubchapter, inSurvey, inCurIteration, inColTitleFormat));
                }
            }
            else
            {
                // Outside any iteration, questions use the format unchanged and subchapters are
                // walked with -1.
                foreach (Question linqQues in inChapter.Questions)
                {
                    if (linqQues != null && linqQues.Exportable)
                    {
                        //generate variables from questions and subchapters
                        linqCols.AddRange(GetQuestionColumnNames(linqQues, inColTitleFormat));
                    }
                }

                foreach (Chapter linqSubchapter in inChapter.Chapters)
                {
                    linqCols.AddRange(GetChapterColumnNamesRecursive(linqSubchapter, inSurvey, -1, inColTitleFormat));
                }
            }

            return linqCols.ToArray();
        }

        /// <summary>
        /// Get the column descriptors for a question
        /// </summary>
        /// <param name="inQues">The question</param>
        /// <param name="inColTitleFormat">The colum title format (to identify the questions)</param>
        /// <returns>Returns the column descriptors for a question</returns>
        private static ColumnDescriptor[] GetQuestionColumnNames(Question inQues, string inColTitleFormat)
        {
            // The returned order only affects the order in which a row's columns are filled.
            // Validation and cell reads both look columns up by name.
            List<ColumnDescriptor> linqCols = new List<ColumnDescriptor>();

            string linqCurTuple;
            switch (inQues.QuestionType)
            {
                case eQuestionType.eqtFreeText:
                    // One whole-question column is produced when there are no topics or topics are
                    // exported unsplit. With ExportBothWays it is followed by a "_T" column, so
                    // "Q2" also gets "Q2_T".
                    if (inQues.Topics.Count == 0 ||
                        inQues.ExportTopicsUnSplited)
                    {
                        linqCurTuple = GetTitle(inQues, inColTitleFormat);
                        linqCols.Add(new ColumnDescriptor(inQues, linqCurTuple));

                        if (inQues.ExportBothWays)
                        {
                            string otherTupple = linqCurTuple + "_T";
                            linqCols.Add(new ColumnDescriptor(inQues, otherTupple, true, false));
                        }
                    }
                    // Active topics get their own columns whenever topics exist, so an unsplit
                    // question with topics gets both the whole column and the topic columns.
                    if (inQues.Topics.Count > 0)
                    {
                        foreach (Topic curTopic in inQues.Topics)
                        {
                            if (curTopic.IsActive)
                            {
                                linqCurTuple = GetTitle(curTopic, inColTitleFormat);
                                linqCols.Add(new ColumnDescriptor(inQues, linqCurTuple, curTopic));
                            }
                        }
                    }
                    break;
                case eQuestionType.eqtAmerican:
                    // With answers coded separately, American questions take the rating layout.
                    // The type check below excludes them from the numbered slots, so they get
                    // per-answer columns only.
                    if (inQues.CodeAnsSepartly)
                        goto case eQuestionType.eqtRating;
                    else
                    {
                        linqCurTuple = GetTitle(inQues, inColTitleFormat);
                        linqCols.Add(new ColumnDescriptor(inQues, linqCurTuple));

                        if (inQues.HasOtherSpecify)
                        {
                            // Other-specify columns use the question's own variable name without
                            // the title format, so they carry no iteration prefix.
                            linqCols.Add(new ColumnDescriptor(inQues, inQues.OtherSpecVarName, false, true));
                        }
                    }
                    break;
                case eQuestionType.eqtNumeric:
                case eQuestionType.eqtMultimedia:
                case eQuestionType.eqtDateTime:
                    linqCurTuple = GetTitle(inQues, inColTitleFormat);
                    linqCols.Add(new ColumnDescriptor(inQues, linqCurTuple));
                    break;
                case eQuestionType.eqtMultiNumeric:
                case eQuestionType.eqtMultiTopics:
                case eQuestionType.eqtStopper:
                case eQuestionType.eqtMultiText:
                case eQuestionType.eqtMatrix:
                    // Topic-based types, stopper included, get one column per active topic.
                    foreach (Topic curTopic in inQues.Topics)
                    {
                        if (curTopic.IsActive)
                        {
                            linqCurTuple = GetTitle(curTopic, inColTitleFormat);
                            linqCols.Add(new ColumnDescriptor(inQues, linqCurTuple, curTopic));
                        }
                    }
                    break;                
                case eQuestionType.eqtRating:
                case eQuestionType.eqtMultiSelect:
                    bool otherAdded = false;
                    // Per-answer columns are produced for each active answer. An other-specify
                    // answer adds its text column either right after itself or, when
                    // OtherSpecAtEnd is set, after the last answer.
                    if (inQues.ExportBothWays || inQues.CodeAnsSepartly)
                    {
                        Answer linqCurSpecify = null;
                        foreach (Answer curAns in inQues.Answers)
                        {
                            if (curAns.IsActive)
                            {
                                linqCols.Add(new ColumnDescriptor(inQues, GetTitle(curAns, inColTitleFormat), curAns));
                                if (curAns.IsOtherSpecify)
                                {
                                    if (inQues.OtherSpecAtEnd)
                                    {
                                        linqCurSpecify = curAns;
                                    }
                                    else
                                    {
                                        linqCols.Add(new ColumnDescriptor(inQues, curAns.Question.OtherSpecVarName, false, true));
                                        otherAdded=true;
                                    }
                                }
                            }
                        }
                        if (linqCurSpecify != null)
                        {
                            linqCols.Add(new ColumnDescriptor(inQues, linqCurSpecify.Question.OtherSpecVarName, false, true));
                            otherAdded=true;
                        }
                    }

                    if (inQues.QuestionType == eQuestionType.eqtMultiSelect || inQues.QuestionType == eQuestionType.eqtRating)
                    {
                        // Numbered slots "_O1" to "_On" are produced, where n is RangeMax. When
                        // RangeMax is at most 1, n is the number of active answers instead. With
                        // RangeMax 3 and variable Q5 the columns are Q5_O1, Q5_O2 and Q5_O3.
                        if (inQues.ExportBothWays || !inQues.CodeAnsSepartly)
                        {
                            int answerSize = (int)inQues.RangeMax;
                            if (inQues.RangeMax <= 1)
                                answerSize = inQues.Answers.GetActiveAnswersCount();

                            string answersSufixFormat = "_O{0}";
                            for (int curAnswerSufix = 0; curAnswerSufix < answerSize; curAnswerSufix++)
                            {
                                string curSufix = string.Format(answersSufixFormat, curAnswerSufix + 1);
                                string columnName = GetTitle(inQues, inColTitleFormat);
                                linqCols.Add(new ColumnDescriptor(inQues, columnName + curSufix, curSufix));
                            }

                            // Adds the other-specify column only if the per-answer pass did not
                            // already add it, so it appears once.
                            if (inQues.HasOtherSpecify && !otherAdded)
                            {
                                linqCols.Add(new ColumnDescriptor(inQues, inQues.OtherSpecVarName, false, true));
                            }
                        }
                    }
                    break;
            }
            return linqCols.ToArray();
        }

        /// <summary>
        /// Formats an answer's title from its own short ID, text and variable name, with the
        /// chapter of the answer's question.
        /// </summary>
        private static string GetTitle(Answer inAnswer, string inColTitleFormat)
        {
            return GetTitle(inAnswer.ShortID, inAnswer.Text, inAnswer.VariableName,inAnswer.Question.Chapter.Name,  inColTitleFormat);
        }
        /// <summary>
        /// Same as the answer overload, using the topic's fields and its question's chapter.
        /// </summary>
        private static string GetTitle(Topic inTopic, string inColTitleFormat)
        {
            return GetTitle(inTopic.ShortID, inTopic.Text, inTopic.VariableName, inTopic.Question.Chapter.Name, inColTitleFormat);
        }
        /// <summary>
        /// Uses the question's short ID, text, variable name and chapter name.
        /// </summary>
        private static string GetTitle(Question inQuestion, string inColTitleFormat)
        {
            return GetTitle(inQuestion.ShortID, inQuestion.mText, inQuestion.VariableName, inQuestion.Chapter.Name, inColTitleFormat);
        }
        
        /// <summary>
        /// The format's placeholders are positional: {0} short ID, {1} text, {2} variable name, {3}
        /// chapter name. For example, "{3}_{2}" with chapter "Intro" and variable "Q1" gives
        /// "Intro_Q1".
        /// </summary>
        private static string GetTitle(string inShortID, string inText, string inVariableName, string inChapterName, string inColTitleFormat)
        {
            return string.Format(inColTitleFormat, inShortID, inText, inVariableName, inChapterName);
        }

        /// <summary>
        /// The iteration name comes from the chapter, with "I_" passed along; the result is used as
        /// the column prefix in GetChapterColumnNamesRecursive.
        /// </summary>
        private static string GetIterationNameForVariable(Chapter inChapter, int inIterationIdx)
        {
            return inChapter.GetIterationName(inIterationIdx, "I_");
        }
    }

    
}
