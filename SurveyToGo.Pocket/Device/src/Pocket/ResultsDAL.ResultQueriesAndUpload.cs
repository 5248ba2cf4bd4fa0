/*
 * Finds a surveyor's sendable results, slices them into packs, marks a pack for upload, and loads
 * results with their surveyors, answers, scores and locations into a DataSet. It also deletes
 * results by filter inside one transaction and sets up adapter and bucket commands that other
 * parts of ResultsDAL use. GetResultsToUpload drives the upload path in order:
 * GetSendableSubjectIds, then GetSubjectIdsOffsets (sized by GetSentResultsPackSize), then
 * ToggleResultsMark, then GetResults. Each query opens its connection through
 * DBConnection.OpenAndLockConnection and releases it with CloseAndUnlockConnection in a finally
 * block. Instance fields such as mDbaSurveyors, mCmdSelectId and the bucket commands hold state
 * that these methods share.
 */
namespace SurveyToGo.Pocket
{
    using ClientCommon;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;

    /// <summary>
    /// This class hosts methods which are meant to support the Results Object
    /// </summary>
    public sealed partial class ResultsDAL
    {
        /// <summary>
        /// Returns the SubjectIDs the sendable-IDs query yields, in the order the reader returns
        /// them. Any exception is logged and swallowed, so the caller may get an empty or partial
        /// list rather than an error.
        /// </summary>
        private List<int> GetSendableSubjectIds(Guid inSurveyorID)
        {
            List<int> sendableSubjectIds = new List<int>();

            SqlCeCommand cmd = null;
            SqlCeConnection dbCon = null;
            try
            {
                // Opened and locked first; the outer finally releases this connection even when
                // the command or reader fails.
                dbCon = DBConnection.OpenAndLockConnection();
                cmd = DBConnection.GetSqlCommand(dbCon);
                // Guid.Empty means no surveyor filter: the format's placeholder gets an empty
                // string, so IDs for all surveyors are returned.
                if(inSurveyorID != Guid.Empty)
                    cmd.CommandText = string.Format(kSqlCmdSelSendableSubjectIDsOrderedFmt, "and (SurveyorID = '" + inSurveyorID.ToString() + "')");
                else
                    cmd.CommandText = string.Format(kSqlCmdSelSendableSubjectIDsOrderedFmt, string.Empty);
                
                SqlCeDataReader dataReader = null;
                try
                {
                    dataReader = DBConnection.ExecuteReader(cmd);
                    while (dataReader.Read())
                    {
                        // Direct cast, so the column must come back as a non-null Int32; a DBNull
                        // or other type throws and ends the loop, and only the IDs read so far are
                        // kept.
                        Int32 subjectId = (Int32)dataReader["SubjectID"];
                        sendableSubjectIds.Add(subjectId);
                    }
                }
                catch (Exception er)
                {
                    // A reader failure is logged here and not passed on, so the outer catch does
                    // not see it.
                    Logger.AddExceptionTraceHard(er);
                }
                finally
                {
                    if (dataReader != null)
                    {
                        // The reader is closed before the outer finally disposes the command and
                        // unlocks the connection.
                        dataReader.Close();
                    }
                }
            }
            catch (Exception er)
            {
                Logger.AddExceptionTraceHard(er);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dbCon != null)
                {
                    DBConnection.CloseAndUnlockConnection(dbCon);
                }
            }
            // Reached on success and after any logged failure alike.
            return sendableSubjectIds;
        }

        //function will return min/max subj offsets of the current iteration - ex: For iteration 1 (start) the offset will be 0 to n
        //But for iteration 2 offset  will be n+1 to m 
        private bool GetSubjectIdsOffsets(List<int> inarSubjectIds, int inIteration, out int outMin, out int outMax)
        {
            int iMin = -1;
            int iMax = -1;
            int iStartIdx;
            int iEndtIdx;
            bool outFlag = false;
            // Turns a 1-based iteration number into the SubjectIDs at the first and last positions
            // of that pack in inarSubjectIds. Example with pack size 50 and 120 IDs: iteration 1
            // gives positions 0..49, iteration 3 gives 100..149 clipped to 100..119, and iteration
            // 4 starts at 150 and returns false.
            int SentResultsPackSize = GetSentResultsPackSize(0);

            // Start and end are list positions, not SubjectID values; outMin and outMax are the
            // values stored at those positions.
            iStartIdx = (inIteration - 1) * SentResultsPackSize;
            iEndtIdx =  iStartIdx + SentResultsPackSize - 1;

            // The requested pack begins past the list's end, so there is nothing left for this
            // iteration.
            if(inarSubjectIds.Count <= iStartIdx)
            {
                outFlag = false;
            }
            else if(inarSubjectIds.Count <= iEndtIdx)
            {
               // A final, short pack is clipped to the list's last position.
               iEndtIdx = (inarSubjectIds.Count -1);
            }

            // Both positions are now inside the list only when the start was inside it, so this
            // branch fills the range.
            if((inarSubjectIds.Count >iStartIdx) && (inarSubjectIds.Count > iEndtIdx))
            {
                    iMin = inarSubjectIds[iStartIdx];
                    iMax = inarSubjectIds[iEndtIdx];
                    outFlag = true;
            }
            else if (inarSubjectIds.Count == 0)
            {
                // An empty list returns true with both bounds left at -1.
                outFlag = true;
            }

            outMin = iMin;
            outMax = iMax;

            return outFlag;

        }

        /// <summary>
        /// Adds inIncrement to GenInfo.SentResultsPackSize. If reading that setting throws, the
        /// constant kSentResultsPackSize is returned instead, and inIncrement is not added in that
        /// case.
        /// </summary>
        private int GetSentResultsPackSize(int inIncrement)
        {
            int result = -1;

            try
            {
                result = GenInfo.SentResultsPackSize + inIncrement;
            }
            catch (Exception er)
            {
                er.ToString();
                result = kSentResultsPackSize;            
            }
            return result;
        }


        /// <summary>
        /// Loads the subjects matching inFilter, from the archive or the main table, into a new
        /// DataSet. Unless inOnlySubjectRows is set, it also loads every surveyor row and the
        /// answers, scores and locations of those subjects. Returns null if any step throws.
        /// </summary>
        private DataSet GetResults(string inFilter, bool inOnlySubjectRows, bool inFromArchive)
        {
            DataSet dataSet = new DataSet();

            DataTable dataTableSubjects = new DataTable(kMainSubjectsTable);

            SqlCeCommand cmd = null;
            SqlCeCommand cmdAnswers = null;
            SqlCeCommand cmdScores = null;
            SqlCeCommand cmdLocation = null;
            SqlCeConnection dbCon = null;
            try
            {
                dbCon = DBConnection.OpenAndLockConnection();
                cmd = DBConnection.GetSqlCommand(dbCon);
                // inFilter is appended directly to the SELECT, so it must be a complete SQL clause
                // or an empty string.
                cmd.CommandText = string.Format("SELECT * From {0}", inFromArchive ? kArchiveSubjectsTable : kMainSubjectsTable) + inFilter;


                SqlCeDataAdapter dataAdapter = new SqlCeDataAdapter(cmd);

                // With AcceptChangesDuringFill off, filled rows keep RowState Added instead of
                // becoming Unchanged; switching it back restores the adapter's default for later
                // fills.
                dataAdapter.AcceptChangesDuringFill = false;
                dataAdapter.Fill(dataTableSubjects);
                dataAdapter.AcceptChangesDuringFill = true;


                // Subjects are added first, so the DataSet holds them even when only subject rows
                // are requested.
                dataSet.Tables.Add(dataTableSubjects);

                cmd.Dispose();
                DBUtils.DisposeAdapter(dataAdapter);

                if (!inOnlySubjectRows)
                {

                    DataTable dataTableSurveyors = new DataTable("Surveyors");
                    DataTable dataTableAnswers = new DataTable(kMainSubjectAnswersTable);
                    DataTable dataTableScores = new DataTable(kMainSubjectScoresTable);
                    DataTable dataTableLocations = new DataTable(kMainSubjectLocationsTable);


                    cmdAnswers = DBConnection.GetSqlCommand(dbCon);
                    cmdScores = DBConnection.GetSqlCommand(dbCon);
                    cmdLocation = DBConnection.GetSqlCommand(dbCon);

                    SqlCeDataAdapter dataAdapterAnswers = new SqlCeDataAdapter(cmdAnswers);
                    SqlCeDataAdapter dataAdapterScores = new SqlCeDataAdapter(cmdScores);
                    SqlCeDataAdapter dataAdapterLocation = new SqlCeDataAdapter(cmdLocation);

                    // mDbaSurveyors is a shared field adapter, so its flag is turned back on right
                    // after the fill and other users of the adapter keep the default. No filter is
                    // applied, so every surveyor row is loaded.
                    mDbaSurveyors.AcceptChangesDuringFill = false;
                    mDbaSurveyors.Fill(dataTableSurveyors);
                    mDbaSurveyors.AcceptChangesDuringFill = true;

                    dataSet.Tables.Add(dataTableSurveyors);

                    //-----ANSWERS TABLE----

                    // get only the subject answers here
                    cmdAnswers.CommandText = string.Format("SELECT * From {1} WHERE SubjectID in ({0})", kSqlCmdSelSubjectIDs + inFilter, inFromArchive ? kArchiveSubjectAnswersTable : kMainSubjectAnswersTable);

                    dataAdapterAnswers.AcceptChangesDuringFill = false;
                    dataAdapterAnswers.Fill(dataTableAnswers);
                    dataAdapterAnswers.AcceptChangesDuringFill = true;

                    //-----SCORES TABLE----

                    // get only the subject scores here
                    cmdScores.CommandText = string.Format("SELECT * From {1} WHERE SubjectID in ({0})", kSqlCmdSelSubjectIDs + inFilter, inFromArchive ? kArchiveSubjectScoresTable : kMainSubjectScoresTable);
                                                
                    dataAdapterScores.AcceptChangesDuringFill = false;
                    dataAdapterScores.Fill(dataTableScores);
                    dataAdapterScores.AcceptChangesDuringFill = true;
                    
                    //----LOCATIONS TABLE-----

					// get only the subject locations here
                    cmdLocation.CommandText = string.Format("SELECT * From {1} WHERE SubjectID in ({0})", kSqlCmdSelSubjectIDs + inFilter, inFromArchive ? kArchiveSubjectLocationsTable : kMainSubjectLocationsTable);

                    dataAdapterLocation.AcceptChangesDuringFill = false;
                    dataAdapterLocation.Fill(dataTableLocations);
                    dataAdapterLocation.AcceptChangesDuringFill = true;
                    
                    // The child tables are added only after all three fills succeed, so a failed
                    // fill never leaves a partly built DataSet that gets returned.
                    dataSet.Tables.Add(dataTableAnswers);
                    dataSet.Tables.Add(dataTableScores);
                    dataSet.Tables.Add(dataTableLocations);

                    cmdAnswers.Dispose();
                    DBUtils.DisposeAdapter(dataAdapterAnswers);
                    cmdScores.Dispose();
                    DBUtils.DisposeAdapter(dataAdapterScores);
                    cmdLocation.Dispose();
                    DBUtils.DisposeAdapter(dataAdapterLocation);

                }

            }
            catch (Exception er)
            {
                // Any failure discards the whole DataSet, so callers see null rather than partial
                // data.
                dataSet = null;
                Logger.AddExceptionTraceHard(er);
            }
            finally
            {
                if (cmdAnswers != null)
                    cmdAnswers.Dispose();

                if (cmdScores != null)
                    cmdScores.Dispose();

                if (cmdLocation != null)
                    cmdLocation.Dispose();

                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dbCon != null)
                {
                    // The finally releases the lock on every path, including after the early
                    // disposals in the try block.
                    DBConnection.CloseAndUnlockConnection(dbCon);
                }
            }

            return dataSet;
        }

        /// <summary>
        /// Deletes the results that pass the filters (Guid.Empty, null and -1 filter nothing; an
        /// empty ID list passes none) with their answers, scores and locations, in one transaction.
        /// </summary>
        private bool DeleteResults(Guid inSurveyID, Guid inSurveyorID, bool inOnlyMarked, int[] inSubjID, int[] inParentIDS, int[] inServerIDS, int inMinSubjectIdOffset, int inMaxSubjectIdOffset)
        {
            // A null array adds no condition for its column. Returning true here means "nothing to
            // delete" counts as success.
            if ((inSubjID != null && inSubjID.Length == 0) || (inParentIDS != null && inParentIDS.Length == 0) || (inServerIDS != null && inServerIDS.Length == 0))
                return true;
            List<object> values = new List<object>();
            // inOnlyMarked=false passes null, which adds no mark condition, rather than false,
            // which would select only unmarked rows.
            string filter = GetResultsFilter(inSurveyID, inSurveyorID, inOnlyMarked ? true : (bool?)null, null, null, null)
                + InFilter("SubjectID", inSubjID, values) + InFilter("ParentSubjectID", inParentIDS, values) + InFilter("ServerID", inServerIDS, values);
            if (inMinSubjectIdOffset != -1 && inMaxSubjectIdOffset != -1)
            {
                // The range check applies only when both bounds are set; a single -1 disables it.
                filter += " AND (SubjectID >= ?) AND (SubjectID <= ?)";
                // Values must be added in the same order as the ? placeholders appear in the
                // filter: the three IN lists first, then min and max.
                values.Add(inMinSubjectIdOffset);
                values.Add(inMaxSubjectIdOffset);
            }

            // Each of the four statements embeds the filter once, so the same values list fills
            // each of them. Answers, scores and locations are deleted first because they find
            // their SubjectIDs through the filter on the subjects rows, which the last statement
            // removes.
            return ExecuteInTransaction(values,
                string.Format("DELETE FROM {0} WHERE SubjectID in ({1})", kMainSubjectAnswersTable, kSqlCmdSelSubjectIDs + filter),
                string.Format("DELETE FROM {0} WHERE SubjectID in ({1})", kMainSubjectScoresTable, kSqlCmdSelSubjectIDs + filter),
                string.Format("DELETE FROM {0} WHERE SubjectID in ({1})", kMainSubjectLocationsTable, kSqlCmdSelSubjectIDs + filter),
                "DELETE FROM " + kMainSubjectsTable + filter);
        }

        /// <summary>" AND (inColumn in (?, ...))" with the IDs added to ioValues; empty for null.</summary>
        private static string InFilter(string inColumn, int[] inIDs, List<object> ioValues)
        {
            // Each ID becomes one positional ? placeholder and is appended to ioValues in array
            // order. Example: column "SubjectID" with {4, 7} gives " AND (SubjectID in (?, ?))"
            // and adds 4 and 7. An empty array would produce "in ()", which is why DeleteResults
            // returns before building the filter in that case.
            if (inIDs == null)
                return string.Empty;
            foreach (int id in inIDs)
                ioValues.Add(id);
            return string.Format(" AND ({0} in ({1}))", inColumn, string.Join(", ", Array.ConvertAll(inIDs, id => "?")));
        }

        /// <summary>
        /// Marks the next pack of a surveyor's sendable results (completed, not waiting for their
        /// parent) as being uploaded and returns them with their answers, scores and locations, and
        /// their SubjectIDs; null when none is left.
        /// </summary>
        public DataSet GetResultsToUpload(Guid inSurveyorID, out int[] outSubjectIDs)
        {
            // Set before any early return, so callers always get a non-null array, even when the
            // method returns null.
            outSubjectIDs = new int[0];
            int min, max;
            List<int> ids = GetSendableSubjectIds(inSurveyorID);
            // Only the first pack is requested. The empty check comes first because
            // GetSubjectIdsOffsets returns true for an empty list with bounds of -1.
            if (ids.Count == 0 || !GetSubjectIdsOffsets(ids, 1, out min, out max))
                return null;
            // The min and max bounds are SubjectID values, not positions. Rows whose IDs fall
            // between them are covered by both the marking and the read.
            ToggleResultsMark(Guid.Empty, inSurveyorID, true, min, max);
            // Rows are marked before they are read. If the read returns null or no rows, the
            // method returns null, and the marks set here stay in place.
            DataSet results = GetResults(Guid.Empty, inSurveyorID, true, false, min, max, false, false);
            if (results == null || results.Tables[kMainSubjectsTable].Rows.Count == 0)
                return null;
            List<int> subjectIDs = new List<int>();
            foreach (DataRow row in results.Tables[kMainSubjectsTable].Rows)
                subjectIDs.Add(Convert.ToInt32(row["SubjectID"]));
            outSubjectIDs = subjectIDs.ToArray();
            return results;
        }


        private void WriteToFiles()
        {
        }


        private void SyncWithFS()
        {

        }


        /// <summary>
        /// Runs after each row update. For inserts only, it copies the scalar from mCmdSelectId
        /// into the row's SubjectID, so the in-memory row carries the value read right after the
        /// insert. If the update reported errors, it logs them and leaves the row unchanged.
        /// </summary>
        private void dbaSubjects_RowUpdated(object sender, SqlCeRowUpdatedEventArgs e)
        {
            if (e.StatementType == StatementType.Insert)
            {
                if (e.Errors != null)
                {
                    Logger.AddExceptionTraceHard("dbaSubjects_RowUpdated failed", e.Errors);
                    return;
                }
                try
                {
                    object retVal = DBConnection.ExecuteScaler(mCmdSelectId);
                    // Convert.ToInt32 throws on a null or DBNull scalar; that is caught below and
                    // logged, and SubjectID stays as it was.
                    e.Row["SubjectID"] = Convert.ToInt32(retVal);
                }
                catch (Exception er)
                {
                    Logger.AddExceptionTraceHard("in dbaSubjects_RowUpdated", er);
                }
            }

        }

        /// <summary>
        /// Replaces the text of the adapter's existing UpdateCommand, so UpdateCommand must already
        /// be set. The SQL uses positional ? placeholders, so each parameter binds by the order it
        /// is added: each Add must stay in the same order as its column in the SET list, with
        /// SubjectID last for the WHERE clause. Parameters are appended, not replaced, so calling
        /// this twice on one adapter would leave extra parameters.
        /// </summary>
        private void CreateSubjectSpecialUpdateCmd(SqlCeDataAdapter ioAdapter, string inTableName)
        {
            ioAdapter.UpdateCommand.CommandText = string.Format(@"UPDATE {0} SET Name = ?, ""TimeStamp"" = ?, SurveyID = ?, SurveyorID = ?, Deleted = ?, Updated = ?, 
															Completed = ?, LastVisitedQuesIdx = ?, 
															InstanceID = ?, UserUnique = ?, SubSubjStoreID = ?,
															SubjStoreID = ?, SubmitTime = ?, FilteredOut = ?, 
															SelectedAnswers = ?, ExtraBool1 = ?, ExtraBool2 = ?, 
															ExtraInt1 = ?, ExtraInt2 = ?, QuestionIDsByOrder = ?,
															UploadTime = ?, Flags = ?, SubjectData = ?,
															SurveyVersion = ?, ClientSTGVersion = ?, SurveyorComment = ?,
															ReviewerComment = ?, Status = ?, ReviewTime = ?,
															LocationID = ?, LocationStoreID = ?, ParentSubjectID = ?,
															RoundID = ?, SerBag = ?, Version = ?, VisitStart = ?,
															VisitEnd = ?, ExtRefNum = ?, ScenarioID = ?, Test = ?, 
															QAScore = ?, Latitude = ?, Longitude = ?, OrigUTCMins = ?, 
															FreeScenarioName = ?, SubjectState = ?, SID = ?, UniqueNum = ?,
															RunningIndex = ?, DeviceIndex = ? , SurveyDeviceIndex = ?, 
															TaskID = ?"
															+ @"WHERE SubjectID = ?", inTableName);

            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 0, "Name"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@TimeStamp", SqlDbType.DateTime, 8, "TimeStamp"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SurveyID", SqlDbType.UniqueIdentifier, 16, "SurveyID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SurveyorID", SqlDbType.UniqueIdentifier, 16, "SurveyorID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Deleted", SqlDbType.Int, 4, "Deleted"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Updated", SqlDbType.Bit, 1, "Updated"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Completed", SqlDbType.Bit, 1, "Completed"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@LastVisitedQuesIdx", SqlDbType.Int, 4, "LastVisitedQuesIdx"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@InstanceID", SqlDbType.Decimal, 8, "InstanceID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@UserUnique", SqlDbType.NVarChar, 0, "UserUnique"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SubSubjStoreID", SqlDbType.NVarChar, 0, "SubSubjStoreID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SubjStoreID", SqlDbType.NVarChar, 0, "SubjStoreID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SubmitTime", SqlDbType.DateTime, 8, "SubmitTime"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@FilteredOut", SqlDbType.Int, 4, "FilteredOut"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SelectedAnswers", SqlDbType.NText, 0, "SelectedAnswers"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ExtraBool1", SqlDbType.Bit, 1, "ExtraBool1"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ExtraBool2", SqlDbType.Bit, 1, "ExtraBool2"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ExtraInt1", SqlDbType.Int, 4, "ExtraInt1"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ExtraInt2", SqlDbType.Int, 4, "ExtraInt2"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@QuestionIDsByOrder", SqlDbType.NText, 0, "QuestionIDsByOrder"));
            // The source column comes from kUploadTimeColName rather than a literal, so the
            // DataTable column must carry that name for UploadTime to be written.
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@UploadTime", SqlDbType.DateTime, 8, kUploadTimeColName));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Flags", SqlDbType.Int, 4, "Flags"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SubjectData", SqlDbType.NVarChar, 0, "SubjectData"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SurveyVersion", SqlDbType.Int, 4, "SurveyVersion"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ClientSTGVersion", SqlDbType.NVarChar, 0, "ClientSTGVersion"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SurveyorComment", SqlDbType.NText, 0, "SurveyorComment"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ReviewerComment", SqlDbType.NText, 0, "ReviewerComment"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int, 0, "Status"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ReviewTime", SqlDbType.DateTime, 0, "ReviewTime"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@LocationID", SqlDbType.Int, 4, "LocationID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@LocationStoreID", SqlDbType.Int, 4, "LocationStoreID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ParentSubjectID", SqlDbType.Int, 4, "ParentSubjectID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@RoundID", SqlDbType.Int, 4, "RoundID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SerBag", SqlDbType.NText, 0, "SerBag"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Verion", SqlDbType.Int, 4, "Version"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@VisitStart", SqlDbType.DateTime, 8, "VisitStart"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@VisitEnd", SqlDbType.DateTime, 8, "VisitEnd"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ExtRefNum", SqlDbType.NVarChar, 0, "ExtRefNum"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ScenarioID", SqlDbType.Int, 4, "ScenarioID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Test", SqlDbType.Bit, 1, "Test"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@QAScore", SqlDbType.Decimal, 9, "QAScore"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Latitude", SqlDbType.Decimal, 9, "Latitude"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Longitude", SqlDbType.Decimal, 9, "Longitude"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@OrigUTCMins", SqlDbType.SmallInt, 2, "OrigUTCMins"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@FreeScenarioName", SqlDbType.NVarChar, 0, "FreeScenarioName"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SubjectState", SqlDbType.Int, 4, "SubjectState"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SID", SqlDbType.Int, 4, "SID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@UniqueNum", SqlDbType.UniqueIdentifier, 16, "UniqueNum"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@RunningIndex", SqlDbType.Int, 4, "RunningIndex"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@DeviceIndex", SqlDbType.Int, 4, "DeviceIndex"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SurveyDeviceIndex", SqlDbType.Int, 4, "SurveyDeviceIndex"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@TaskID", SqlDbType.Int, 4, "TaskID"));
            
            // Bound last because the WHERE clause's ? comes after every SET placeholder; its
            // source column is the row's SubjectID.
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Original_SubjectID", SqlDbType.Int, 4, "SubjectID"));

        }

        /// <summary>
        /// Builds two commands on the given connection and stores them in fields, so they stay tied
        /// to that connection. The parameters use source columns, so callers either set their
        /// values directly or bind them from rows.
        /// </summary>
        private void CreateBucketSubjectCommands(SqlCeConnection connection)
        {
            mCmdSelBucketSubjectCount = connection.CreateCommand();
            // @SubjectID = -1 counts every matching bucket row; any other value counts rows except
            // SubjectID2. Example: SubjectID=12 with SubjectID2=12 counts the bucket's rows other
            // than subject 12. The SQL refers to the two parameters separately, so callers must
            // set both.
            mCmdSelBucketSubjectCount.CommandText =
                "select count(*) from BucketSubjects where UserID = @UserId and SurveyID = @SurveyID and BucketID = @BucketID and (@SubjectID = -1 or SubjectID <> @SubjectID2)";
            mCmdSelBucketSubjectCount.Parameters.Add(new SqlCeParameter("@SurveyID", SqlDbType.UniqueIdentifier, 16, "SurveyID"));
            mCmdSelBucketSubjectCount.Parameters.Add(new SqlCeParameter("@UserID", SqlDbType.NVarChar, 128, "UserID"));
            mCmdSelBucketSubjectCount.Parameters.Add(new SqlCeParameter("@BucketID", SqlDbType.Int, 4, "BucketID"));
            mCmdSelBucketSubjectCount.Parameters.Add(new SqlCeParameter("@SubjectID", SqlDbType.Int, 4, "SubjectID"));
            mCmdSelBucketSubjectCount.Parameters.Add(new SqlCeParameter("@SubjectID2", SqlDbType.Int, 4, "SubjectID2"));

            mCmdInsBucketSubject = connection.CreateCommand();
            // Named parameters, unlike the positional update above. The ")VALUES" join needs no
            // space because the column list ends in a parenthesis.
            mCmdInsBucketSubject.CommandText =
                @"INSERT INTO BucketSubjects (InstanceID, SurveyID, UserID, BucketID, SubjectID)" +
                @"VALUES	(@InstanceID, @SurveyID, @UserID, @BucketID, @SubjectID)";

            mCmdInsBucketSubject.Parameters.Add(new SqlCeParameter("@InstanceID", SqlDbType.Decimal, 9, "InstanceID"));
            mCmdInsBucketSubject.Parameters.Add(new SqlCeParameter("@SurveyID", SqlDbType.UniqueIdentifier, 16, "SurveyID"));
            mCmdInsBucketSubject.Parameters.Add(new SqlCeParameter("@UserID", SqlDbType.NVarChar, 128, "UserID"));
            mCmdInsBucketSubject.Parameters.Add(new SqlCeParameter("@BucketID", SqlDbType.Int, 4, "BucketID"));
            mCmdInsBucketSubject.Parameters.Add(new SqlCeParameter("@SubjectID", SqlDbType.Int, 4, "SubjectID"));
        }
    }
}
