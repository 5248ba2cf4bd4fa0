/*
 * Reads and writes survey results kept on the device in a SQL Server Compact store: subjects with
 * their answers, scores and locations, their attachments, quota bucket rows, surveyors and a
 * running device index per user and survey. Most public methods open and lock a connection through
 * DBConnection, run one statement or a batch in a transaction, log any exception, and return a
 * flag, null or an empty result instead of throwing. The attachment and bucket helpers that take a
 * transaction have no catch, so their exceptions reach the caller, which rolls back. Server
 * results come in through AddServerResults, which stores them under new local SubjectIDs, and
 * SetServerIds later copies each returned subject's ServerID back from its row. State is kept
 * between calls: the excluded subject, the subject noted for deletion (both -1 once cleared), and
 * two prepared bucket commands whose parameters are overwritten on every use.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using SurveyToGo;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ClientCommon;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.WebServices.Services.Clients;
using SurveyToGo.Pocket.ExtraTools;

namespace SurveyToGo.Pocket
{
    #region classes
    public sealed partial class ResultsDAL
    {
        #region fields

        #endregion

        #region private (implementation of public interface)

        /// <summary>
        /// Fills the adapter's existing UpdateCommand for a scores table named by the caller, so
        /// the adapter must already have an UpdateCommand. The SQL uses positional ? marks, which
        /// are matched to parameters in the order they are added. The Add calls below must
        /// therefore list the four SET columns first and then the four key columns.
        /// </summary>
        private void CreateSubjScoresUpdateCmd(SqlCeDataAdapter ioAdapter, string inTableName)
        {
            ioAdapter.UpdateCommand.CommandText = string.Format
                                               ("UPDATE {0} SET ScoreName = ?, Score = ?, IsValid = ?, Deleted = ? WHERE (SubjectID = ? and QuestionID = ? and ChapterID = ? and ScoreID = ?)"
                                               , inTableName
                                               );
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ScoreName",           SqlDbType.NVarChar, 0, "ScoreName"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Score",               SqlDbType.Decimal,  9, "Score"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@IsValid",             SqlDbType.Bit,      1, "IsValid"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Deleted",             SqlDbType.Int,      4, "Deleted"));
            // The four WHERE parameters read the row's key columns. A score row is identified only
            // by subject, question, chapter and score ID together.
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Original_SubjectID",  SqlDbType.Int, 4, "SubjectID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Original_QuestionID", SqlDbType.Int, 4, "QuestionID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Original_ChapterID",  SqlDbType.Int, 4, "ChapterID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Original_ScoreID",    SqlDbType.Int, 4, "ScoreID"));
        }

        /// <summary>
        /// Builds the insert for a locations table: eight columns and eight ? marks, bound by
        /// position, so the parameter order below must match the column list.
        /// </summary>
        private void CreateSubjLocationsInsertCmd(SqlCeDataAdapter ioAdapter, string inTableName)
        {
            ioAdapter.InsertCommand.CommandText = string.Format
                                               ("insert into {0}\t(SubjectID,\t[Name],\tDeleted, Flags, ValueStr, ValueInt,\tValueDec, ValueText) Values (       ?,\t\t    ?,\t\t?,\t\t ?,\t\t?,\t\t  ?,\t\t?,\t\t  ?)"
                                               , inTableName
                                               );
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SubjectID", SqlDbType.Int,     4, "SubjectID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Name",      SqlDbType.NVarChar, 0, "Name"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Deleted",   SqlDbType.Bit,      1, "Deleted"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Flags",     SqlDbType.TinyInt,  1, "Flags"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ValueStr",  SqlDbType.NVarChar, 0, "ValueStr"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ValueInt",  SqlDbType.Int,      4, "ValueInt"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ValueDec",  SqlDbType.Decimal,  9, "ValueDec"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ValueText", SqlDbType.NText,    0, "ValueText"));
        }

        /// <summary>
        /// Location rows are matched by SubjectID and Name, so Name serves as the key within a
        /// subject and is never updated. The two key parameters are added last because their ?
        /// marks come after the six SET values.
        /// </summary>
        private void CreateSubjLocationsUpdateCmd(SqlCeDataAdapter ioAdapter, string inTableName)
        {
            ioAdapter.UpdateCommand.CommandText = string.Format
                                               ("UPDATE {0} SET Deleted = ?, Flags = ?, ValueStr = ?, ValueInt = ?, ValueDec = ?, ValueText = ? WHERE (SubjectID = ? and [Name] = ?)"
                                               , inTableName
                                               );

            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Deleted",             SqlDbType.Bit,      1, "Deleted"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Flags",               SqlDbType.TinyInt,  1, "Flags"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ValueStr",            SqlDbType.NVarChar, 0, "ValueStr"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ValueInt",            SqlDbType.Int,      4, "ValueInt"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ValueDec",            SqlDbType.Decimal,  9, "ValueDec"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@ValueText",           SqlDbType.NText,    0, "ValueText"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@SubjectID",           SqlDbType.Int, 4, "SubjectID"));
            ioAdapter.UpdateCommand.Parameters.Add(new SqlCeParameter("@Name",                SqlDbType.NVarChar, 0, "Name"));
        }

        #endregion
        #region public (interface)

        /// <summary>
        /// An excluded subject (the one being edited) is left out of the upload marking until it is
        /// included again.
        /// </summary>
        public bool SetSubjectExcluded(int inSubjectID, bool inExclude)
        {
            // Clearing does not check the ID. SetSubjectExcluded(7, false) also clears an
            // exclusion that was set for subject 5, because the field simply becomes -1.
            mExcludedSubjectID = inExclude ? inSubjectID : -1;
            return true;
        }

        private DataSet GetSubjectsDS(Guid inSurveyID, bool? inWaitForParent, bool inFromArchive)
        {  
            // Passes Guid.Empty as the surveyor and hands everything else unchanged to the
            // four-argument overload below.
            return GetSubjectsDS(inSurveyID, Guid.Empty, inWaitForParent, inFromArchive);
        }
        
        private DataSet GetSubjectsDS(Guid inSurveyID, Guid inSurveyorID, bool? inWaitForParent, bool inFromArchive)
        {
            return GetResults(inSurveyID,
                inSurveyorID,
                false,
                false, inWaitForParent, null, inFromArchive);
        }

        /// <summary>
        /// The stored subject with its answers, scores and locations; null when there is none.
        /// </summary>
        public Subject GetSubject(Guid inSurveyID, Guid inSurveyorID, int inSubjectID, bool inFromArchive)
        {
            Subject retSubject = null; 
            // The filter holds the single subject ID. The second GetResults argument is false
            // here, while GetSubjects, which returns subjects without their answers, passes true.
            DataSet lData = GetResults(GetResultsFilter(inSurveyID, inSurveyorID, null, inSubjectID, null, null), false, inFromArchive);
            Subjects lSubjects = new Subjects();
            // If GetResults gives null, loading fails, or nothing is loaded, the method returns
            // null. When loading finds more than one subject, only the first is returned.
            if (lData != null && lSubjects.LoadFromDataSet(lData, true) && lSubjects.Count > 0)
            {
                retSubject = lSubjects[0];
                // ServerIDs are filled from the main subjects table of the same data set after
                // loading, because the loaded Subject objects do not carry them.
                SetServerIds(lSubjects, lData.Tables[kMainSubjectsTable]);
            }
            return retSubject;
        }

        /// <summary>
        /// The child subjects of a parent, without their answers.
        /// </summary>
        public Subjects GetChildSubjectsHeaders(int inParentID, bool inFromArchive)
        {
            // Only the parent ID filters here. Survey and surveyor are Guid.Empty and
            // wait-for-parent is null, so children of every survey and surveyor are returned.
            return GetSubjects(Guid.Empty, Guid.Empty, null, inParentID, inFromArchive);
        }

        /// <summary>
        /// The stored subjects that pass the filters (Guid.Empty and null filter nothing), without
        /// their answers.
        /// </summary>
        public Subjects GetSubjects(Guid inSurveyID, Guid inSurveyorID, bool? inWaitForParent, int? inParentID, bool inFromArchive)
        {
            // The collection is created before the query and returned even when GetResults gives
            // null or loading fails, so callers get an empty collection rather than null.
            Subjects lSubjects = new Subjects(inSurveyID, inSurveyorID);
            DataSet lData = GetResults(GetResultsFilter(inSurveyID, inSurveyorID, null, inWaitForParent, inParentID, null), true, inFromArchive);
            if (lData != null && lSubjects.LoadFromDataSet(lData))
            {
                SetServerIds(lSubjects, lData.Tables[kMainSubjectsTable]);
            }
            return lSubjects;
        }    
      
        /// <summary>
        /// The number of stored subjects that pass the filters; without inIncludeMarked those
        /// marked for upload are not counted.
        /// </summary>
        public int GetSubjectsCount(bool inIncludeMarked, Guid inSurveyID, Guid inSurveyorID, bool? inWaitForParent, int? inParentID, bool? inCompleted)
        {
            // The third filter value selects by marking. Passing false keeps only unmarked
            // subjects, and null does not filter. For example, GetSubjectsCount(false, ...) passes
            // false, while GetSubjectsCount(true, ...) passes null and counts marked and unmarked
            // alike.
            return GetResultsCount(inSurveyID, inSurveyorID, inIncludeMarked ? (bool?)null : false, inWaitForParent, inParentID, inCompleted);
        }
       
        /// <summary>
        /// Copies the server column of each returned subject's row into Subject.ServerID. Rows are
        /// looked up with DataRowCollection.Find, which needs a primary key, so one is set for the
        /// lookup and removed afterwards.
        /// </summary>
        private void SetServerIds(Subjects ioSubjects, DataTable inData)
        {
            int lIndex = -1;
            object[] lKeyVal = new object[2];
            DataRow lRow = null;
            bool lKeysSetHere = false;
            try
            {
                // A key is added only when the table has none. lKeysSetHere records this so that
                // only a key set here is removed in finally.
                if (inData.PrimaryKey == null || inData.PrimaryKey.Length == 0)
                {
                    lKeysSetHere = true;
                    // The key is (SubjectID, Deleted), so a subject can have separate deleted and
                    // live rows. The lookup below always uses Deleted = 0.
                    inData.PrimaryKey = new DataColumn[]{inData.Columns["SubjectID"], inData.Columns["Deleted"]};
                }
                // If the table has no server ID column, the subjects are left unchanged.
                if (inData.Columns.Contains(kServerIDColName))
                {
                    lIndex = inData.Columns.IndexOf(kServerIDColName);
                    lKeyVal[1] = 0;
                    foreach (Subject lSubj in ioSubjects)
                    {
                        // Only subjects flagged IsReturned are looked up; the others keep whatever
                        // ServerID they already had.
                        if (lSubj.IsReturned)
                        {
                            lKeyVal[0] = lSubj.ID;
                            lRow = inData.Rows.Find(lKeyVal);
                            if (lRow != null && !lRow.IsNull(lIndex))
                            {
                                // The cast needs the column to hold Int32. Any other type throws,
                                // and the catch below logs the error and ends the loop, so later
                                // subjects are not filled.
                                lSubj.ServerID = (int) lRow[lIndex];
                            }
                        }
                    }
                }
            }
            catch(Exception lE) 
            {
                // Errors are logged and not rethrown. The caller's subjects stay partly filled.
                Logger.AddExceptionTraceHard(lE);
            }
            finally
            {
                if (lKeysSetHere)
                {
                    try
                    {
                        // The key is removed so the caller's table is returned without the
                        // temporary key. A failure while clearing it is ignored so it cannot hide
                        // the result.
                        inData.PrimaryKey = null;
                    }
                    catch{}
                }
            }
        }
        /// <summary>
        /// Adding and updating share one three-argument AddSubject: true is passed here and false
        /// in UpdateSubject, and the wait-for-parent flag is passed through unchanged.
        /// </summary>
        public void AddSubject(Subject inSubject, bool inWaitForParent)
        {
            AddSubject(inSubject, true, inWaitForParent);
        }
        public void UpdateSubject(Subject inSubject, bool inWaitForParent)
        {
            AddSubject(inSubject, false, inWaitForParent);
        }

        public void SetWaitForParent(Subject inSubject, SqlCeTransaction inTrans, bool inWaitForParent)
        {            
            
        }

        public void DeleteChildSubjects(int inSubjectID)
        {
            
        }

        public void UpdateChildSubjectsParentID(int[] inOldSubjectIDs, int[] inSubjectIDs)
        {
            // Passing true selects the plain parent-ID update (kUpdParentSubject), while the
            // AndMark variant below passes false, which selects the statement that also marks and
            // completes.
            InnerUpdateChildSubjectsParentIDAndMark(inOldSubjectIDs, inSubjectIDs, true);
        }

        public void UpdateChildSubjectsParentIDAndMark(int[] inOldSubjectIDs, int[] inSubjectIDs)
        {
            InnerUpdateChildSubjectsParentIDAndMark(inOldSubjectIDs, inSubjectIDs, false);
        }

        private void InnerUpdateChildSubjectsParentIDAndMark(int[] inOldSubjectIDs, int[] inSubjectIDs, bool inWaitForParent)
        {
            // If either array is null, nothing is run.
            if (inOldSubjectIDs == null || inSubjectIDs == null)
                return;
            // The pairs are taken by position up to the shorter array. With three old IDs and two
            // new ones, only two statements are built and the third old ID is ignored.
            string[] lStatements = new string[Math.Min(inOldSubjectIDs.Length, inSubjectIDs.Length)];
            for (int i = 0; i < lStatements.Length; i++)
            {
                lStatements[i] = string.Format(inWaitForParent ? kUpdParentSubject : kUpdParentSubjectAndMarkAndComplete, inOldSubjectIDs[i], inSubjectIDs[i]);
            }
            // All pairs run in one transaction, so the parent IDs change together or not at all,
            // assuming ExecuteInTransaction rolls back on failure.
            ExecuteInTransaction(lStatements);
        }

        public Nullable<Guid> GetSurveyorID(string inOrgID, string inUserID)
        {
            Nullable<Guid> retID = null;
            SqlCeConnection lCon = null;
            SqlCeCommand lCmd = null;
            try
            {
                lCon = DBConnection.OpenAndLockConnection();
                lCmd = DBConnection.GetSqlCommand(lCon);
                // A null organisation ID becomes an empty string, the same value FillSurveyorID
                // stores for a null organisation, so lookups match rows it inserted. Both values
                // pass through SimpleSecureString before being formatted into the SQL text.
                lCmd.CommandText = String.Format(kSqlCmdFrmtGetSurveyorByID, DBUtils.SimpleSecureString(inOrgID ?? string.Empty), DBUtils.SimpleSecureString(inUserID));
                object lResult = DBConnection.ExecuteScaler(lCmd);
                // No matching row can come back as null or as DBNull, and both leave the result
                // null.
                if (lResult != null && lResult != DBNull.Value)
                {
                    retID = (Guid)lResult;
                }
            }
            catch (Exception e)
            {
                // A failed query also returns null, so callers cannot tell it apart from a
                // surveyor that is not stored.
                Logger.AddExceptionTraceHard(e);
            }
            finally
            {
                // The connection is released in finally so the lock is freed even when the query
                // throws.
                if (lCon != null) DBConnection.CloseAndUnlockConnection(lCon);
                if (lCmd != null) lCmd.Dispose();
            }
            return retID;
        }

        /// <summary>
        /// Gives the surveyor the ID stored for its organisation and user; a surveyor not yet stored
        /// is stored under a new ID.
        /// </summary>
        public void FillSurveyorID(Surveyor ioSurveyor)
        {
            // Lookup and insert use separate connections and are not in one transaction.
            Nullable<Guid> lID = GetSurveyorID(ioSurveyor.mOrganizationID, ioSurveyor.mUserID);
            if (lID.HasValue)
            {
                ioSurveyor.ID = lID.Value;
                return;
            }
            // The new ID is assigned before the insert. If the insert fails, the failure is only
            // logged, and the surveyor object keeps this ID even though it was never stored.
            ioSurveyor.ID = Guid.NewGuid();
            SqlCeConnection lCon = null;
            SqlCeCommand lCmd = null;
            try
            {
                lCon = DBConnection.OpenAndLockConnection();
                lCmd = DBConnection.GetSqlCommand(lCon);
                lCmd.CommandText = "INSERT INTO Surveyors (SurveyorID, OrgID, SurveyorName, UserID) VALUES (?, ?, ?, ?)";
                lCmd.Parameters.Add(DBConnection.GetParameter("@SurveyorID", ioSurveyor.ID));
                // Null organisation, name and user become empty strings, so the row never holds
                // null in these columns.
                lCmd.Parameters.Add(DBConnection.GetParameter("@OrgID", ioSurveyor.mOrganizationID ?? string.Empty));
                lCmd.Parameters.Add(DBConnection.GetParameter("@SurveyorName", ioSurveyor.mName ?? string.Empty));
                lCmd.Parameters.Add(DBConnection.GetParameter("@UserID", ioSurveyor.mUserID ?? string.Empty));
                DBConnection.ExecuteNonQuery(lCmd);
            }
            catch (Exception e)
            {
                Logger.AddExceptionTraceHard(e);
            }
            finally
            {
                if (lCon != null) DBConnection.CloseAndUnlockConnection(lCon);
                if (lCmd != null) lCmd.Dispose();
            }
        }

        private void UpdateServerSubjectSurveyorID(Guid inSurveyorID)
        {
            SqlCeConnection lCon = null;
            SqlCeCommand lCmd = null;
            try
            {
                lCon = DBConnection.OpenAndLockConnection();
                lCmd = DBConnection.GetSqlCommand(lCon);
                // The command format is filled with the given surveyor and Guid.Empty. As with the
                // other helpers here, errors are logged, not thrown.
                lCmd.CommandText = String.Format(kSqlCmdFrmtUpdateServerSubjectSurveyorID, inSurveyorID, Guid.Empty);
                DBConnection.ExecuteNonQuery(lCmd);
            }
            catch (Exception e)
            {
                Logger.AddExceptionTraceHard(e);
            }
            finally
            {
                if (lCon != null) DBConnection.CloseAndUnlockConnection(lCon);
                if (lCmd != null) lCmd.Dispose();
            }
        }


        public bool DeleteSurveyorResults(Guid inSurveyorID)
        {
            return DeleteSurveyResults(Guid.Empty, inSurveyorID, false);
        }

        public bool DeleteAllResults()
        {
            return DeleteSurveyResults(Guid.Empty, Guid.Empty, false);
        }

        public bool DeleteSurveyResults(Guid inSurveyID, bool inOnlyMarked)
        {
            return DeleteSurveyResults(inSurveyID, Guid.Empty, inOnlyMarked);
        }

        public bool DeleteSurveyResults(Guid inSurveyID, Guid inSurveyorID, bool inOnlyMarked)
        {
            // Every delete overload ends in DeleteResults, with the three ID arrays null and both
            // trailing values -1. Only survey, surveyor and the only-marked flag differ between
            // them.
            return DeleteResults(inSurveyID, inSurveyorID, inOnlyMarked, null, null, null, -1, -1);
        }

        /// <summary>
        /// Notes the subject to delete (DeleteDeletedSubject) and keeps it out of the upload marking;
        /// false for a subject that is being uploaded.
        /// </summary>
        public bool SetSubjectDeleted(int inSubjectID)
        {
            // A subject that IsSubjectInProgress reports as busy is refused, and nothing is noted
            // for it.
            if (IsSubjectInProgress(inSubjectID))
                return false;
            // Only one subject can be noted at a time. A second call before DeleteDeletedSubject
            // replaces the first ID.
            mDeletedSubjectID = inSubjectID;
            return true;
        }

        public bool DeleteDeletedSubject()
        {
            // The noted ID goes in the fourth DeleteResults argument, the subject-ID list.
            // DeleteServerResults uses the sixth argument instead.
            bool lRes = DeleteResults(Guid.Empty, Guid.Empty, false, new int[] { mDeletedSubjectID }, null, null, -1, -1);
            // The note is cleared even when the delete fails, so a failed delete is not retried on
            // the next call.
            mDeletedSubjectID = -1;
            return lRes;
        }

        /// <summary>
        /// Criteria for task rows. Arrays that are null or empty, and an InstanceID of 0 or less,
        /// add no condition.
        /// </summary>
        public class TaskFilter
        {
            public int[] SubjectIDs;
            public int[] Status;
            public int[] Type;
            public int[] TaskIDs;
            public int[] NotStatus;
            public decimal InstanceID;

            public TaskFilter()
            { }
            public TaskFilter(int[] inSubjectIDs)
            {
                SubjectIDs = inSubjectIDs;
            }
            /// <summary>
            /// Returns only the conditions joined with "and", without the WHERE keyword, or an
            /// empty string when nothing is set. For example, with inUserSpec false, Status {2} and
            /// TaskIDs {9}, the result is " status in (...) and  TaskID in (...)".
            /// </summary>
            public string CreateWhere(bool inUserSpec)
            {
                StringBuilder lBuilder = new StringBuilder();
                // With inUserSpec true, the current login's user ID is always the first condition.
                if (inUserSpec)
                {
                    lBuilder.Append(String.Format(" UserID = '{0}'", DBUtils.SimpleSecureString(LoginMgr.UserID)));
                }
                if (SubjectIDs != null && SubjectIDs.Length > 0)
                {
                    // " and " is added only when a condition is already present, so the string
                    // never begins with a connector.
                    if (lBuilder.Length > 0) lBuilder.Append(" and ");
                    lBuilder.Append(String.Format(" subjectid in ({0})", DBUtils.GetIntArrAsString(SubjectIDs)));
                }
                if (Status != null && Status.Length > 0)
                {
                    if (lBuilder.Length > 0) lBuilder.Append(" and ");
                    lBuilder.Append(String.Format(" status in ({0})", DBUtils.GetIntArrAsString(Status)));
                }
                if (Type != null && Type.Length > 0)
                {
                    if (lBuilder.Length > 0) lBuilder.Append(" and ");
                    lBuilder.Append(String.Format(" type in ({0})", DBUtils.GetIntArrAsString(Type)));
                }

                // InstanceID is a decimal, and only a positive value adds a condition. The default
                // 0 matches every instance.
                if (InstanceID > 0)
                {
                    if (lBuilder.Length > 0) lBuilder.Append(" and ");
                    lBuilder.Append(String.Format(" InstanceID = {0}", InstanceID));
                }

                if (TaskIDs != null && TaskIDs.Length > 0)
                {
                    if (lBuilder.Length > 0) lBuilder.Append(" and ");
                    lBuilder.Append(String.Format(" TaskID in ({0})", DBUtils.GetIntArrAsString(TaskIDs)));
                }

                if (NotStatus != null && NotStatus.Length > 0)
                {
                    if (lBuilder.Length > 0) lBuilder.Append(" and ");
                    lBuilder.Append(String.Format(" status not in ({0})", DBUtils.GetIntArrAsString(NotStatus)));
                }

                return lBuilder.ToString();
            }
        }

        public string GetDBPath()
        {
            return string.Empty;            
        }

        /// <summary>
        /// Adds the server results kept on the device (ServerID and version) to the list that the
        /// survey sync sends to the server.
        /// </summary>
        public bool ReadServerResultsVersions(Guid inSurveyorID, List<ItemVerInfo> ioList)
        {
            bool lRes = false;
            SqlCeConnection lCon = null;
            SqlCeCommand lCmd = null;
            SqlCeDataReader lReader = null;
            try
            {
                lCon = DBConnection.OpenAndLockConnection();
                lCmd = DBConnection.GetSqlCommand(lCon);
                // Guid.Empty selects the command without a surveyor parameter. Any other ID is
                // bound as @SurveyorID.
                if (inSurveyorID != Guid.Empty)
                {
                    lCmd.CommandText = kSqlCmdSelectServerSubjectIDAndVersion;
                    lCmd.Parameters.Add(DBConnection.GetParameter("@SurveyorID", inSurveyorID));
                }
                else
                {
                    lCmd.CommandText = kSqlCmdSelectServerSubjectIDAndVersionNoSurveyor;
                }
                lReader = DBConnection.ExecuteReader(lCmd);
                // Each row must give the subject's server ID as an Int32 in column 0 and its
                // version as an Int32 in column 1.
                while (lReader.Read())
                {
                    ItemVerInfo lInfo = new ItemVerInfo();
                    lInfo.Type = eItemType.Subject;
                    lInfo.ItemIDInt = lReader.GetInt32(0);
                    lInfo.Version = lReader.GetInt32(1);
                    // Items are appended and the list is never cleared. On failure, items read
                    // before the error stay in ioList while the method returns false.
                    ioList.Add(lInfo);
                }
                lRes = true;
            }
            catch (Exception e)
            {
                Logger.AddExceptionTraceHard(e);
            }
            finally
            {
                // The reader is closed first, then the command is disposed, and then the
                // connection is released, the reverse of the order they were opened.
                if (lReader != null) lReader.Close();
                if (lCmd != null) lCmd.Dispose();
                if (lCon != null) DBConnection.CloseAndUnlockConnection(lCon);
            }
            return lRes;
        }

        internal void DeleteServerResults(int[] inSubjectToDelete)
        {
            // The subject IDs go in the sixth DeleteResults argument, the one that
            // DeleteDeletedSubject leaves null.
            DeleteResults(Guid.Empty, Guid.Empty, false, null, null, inSubjectToDelete, -1, -1);
        }

        /// <summary>
        /// Keeps the server's results of a survey package (their ServerID already set) with their
        /// answers, scores and locations, each under a new SubjectID of the store.
        /// </summary>
        internal void AddServerResults(DataSet inPackageDS)
        {
            SqlCeConnection lCon = null;
            SqlCeTransaction lTrans = null;
            bool lCommit = false;
            try
            {
                lCon = DBConnection.OpenAndLockConnection();
                lTrans = DBConnection.BeginTransaction(lCon);
                // All subjects of the package are inserted in one transaction. One failure rolls
                // back the whole package, and the error is only logged.
                foreach (DataRow lRow in inPackageDS.Tables[kMainSubjectsTable].Rows)
                {
                    // InsertRow is given "SubjectID" as its column argument, the same way
                    // AddAttachments passes the ID column for rows the store numbers itself.
                    InsertRow(lCon, lTrans, kMainSubjectsTable, lRow, "SubjectID");
                    // The new local ID is read back as MAX(SubjectID) in the same transaction,
                    // right after the insert. This relies on the store giving each new row a
                    // higher SubjectID than every existing one.
                    int lNewID = Convert.ToInt32(Scalar(lCon, lTrans, "SELECT MAX(SubjectID) FROM " + kMainSubjectsTable));
                    // The package row's own SubjectID is the server's ID. It is read after the
                    // insert and used to find this subject's answer, score and location rows in
                    // the package.
                    int lServerID = Convert.ToInt32(lRow["SubjectID"]);
                    // The same table constant is passed as both source and target, and each child
                    // helper gets both the server ID and the new local ID.
                    InsertChildRows(lCon, lTrans, inPackageDS, kMainSubjectAnswersTable, kMainSubjectAnswersTable, lServerID, lNewID);
                    InsertChildRows(lCon, lTrans, inPackageDS, kMainSubjectScoresTable, kMainSubjectScoresTable, lServerID, lNewID);
                    InsertChildRows(lCon, lTrans, inPackageDS, kMainSubjectLocationsTable, kMainSubjectLocationsTable, lServerID, lNewID);
                }
                // The commit flag is set only after every row and child has been inserted.
                // CloseTransaction in finally then commits or rolls back.
                lCommit = true;
            }
            catch (Exception e)
            {
                Logger.AddExceptionTraceHard(e);
            }
            finally
            {
                if (lTrans != null) DBConnection.CloseTransaction(lTrans, lCommit);
                if (lCon != null) DBConnection.CloseAndUnlockConnection(lCon);
            }
        }

        #endregion

        #region Attachments

        /// <summary>
        /// Replaces a subject's attachment rows with picTable. Delete and insert share one
        /// transaction, so an error in either restores the old rows, and the error is only logged.
        /// </summary>
        public void DeleteAndAddAttachements(int inSubjectID, DataTable picTable)
        {
            //delete all the attachments
            SqlCeConnection lCon = null;
            SqlCeTransaction lTrans = null;
            bool lCommit = false;
            try
            {                
                lCon = DBConnection.OpenAndLockConnection();
                lTrans = DBConnection.BeginTransaction(lCon);
                // The delete must run before the insert, because it removes every row of the
                // subject, including rows picTable may add again.
                DeleteAttachmentsBySubjectIDs(new int[]{inSubjectID}, lTrans);
                AddAttachments(picTable, lTrans);
                lCommit = true;
            }
            catch (Exception e)
            {
                Logger.AddExceptionTraceHard(e);
            }
            finally
            {
                if (lTrans != null) DBConnection.CloseTransaction(lTrans, lCommit);
                if (lCon != null) DBConnection.CloseAndUnlockConnection(lCon);
            }           
        }

        /// <summary>
        /// Deletes the attachment rows of the subjects (their files stay), inside trans when one is given.
        /// </summary>
        public bool DeleteAttachmentsBySubjectIDs(int[] inSubjectID, SqlCeTransaction trans)
        {
            // The rows are deleted one subject per statement. With no catch, an exception reaches
            // the caller, so the method returns true only when every statement ran. A null array
            // throws.
            SqlCeConnection lCon = DBConnection.OpenAndLockConnection();
            try
            {
                foreach (int lID in inSubjectID)
                {
                    Execute(lCon, trans, string.Format(kSqlCmdFmtDelSubjectAttachmentsBySubject, lID));
                }
            }
            finally
            {
                DBConnection.CloseAndUnlockConnection(lCon);
            }
            return true;
        }

        /// <summary>
        /// Moves the attachments of each old subject ID to the new one at the same place and marks
        /// them for upload. The IDs go through their negatives first, so an old ID that equals
        /// another pair's new ID is not moved twice.
        /// </summary>
        public bool ChangeSubjectIDAndMark(int[] inOldSubjectIDs, int[] inNewSubjectIDs)
        {
            // Both phases run in one transaction. For example, old {5, 6} and new {6, 7} first
            // move 5 to -6 and 6 to -7, and then -6 to 6 and -7 to 7. Without the negative step, 5
            // to 6 followed by 6 to 7 would carry subject 5's attachments on to 7.
            List<string> lStatements = new List<string>();
            // The first loop indexes inNewSubjectIDs by the old array's length, so the new array
            // must be at least as long. Real IDs must be positive for the negative range to be
            // free.
            for (int i = 0; i < inOldSubjectIDs.Length; i++)
            {
                lStatements.Add(string.Format(kSqlCmdFmtUpdSubjectAttachmentsMarked, inOldSubjectIDs[i], -inNewSubjectIDs[i]));
            }
            for (int i = 0; i < inNewSubjectIDs.Length; i++)
            {
                lStatements.Add(string.Format(kSqlCmdFmtUpdSubjectAttachmentsMarked, -inNewSubjectIDs[i], inNewSubjectIDs[i]));
            }
            return ExecuteInTransaction(lStatements.ToArray());
        }

        public DataTable GetSubjectAttachments(int inSubjectID)
        {
            return SelectAttachments(string.Format(kSqlCmdFmtSelSubjectAttachmentsBySubject, inSubjectID), null);
        }

        public int GetReadyToSendAttachmentsCount(Guid inSurveyorID)
        {
            return 0;
        }

        /// <summary>The surveyor's uploaded attachments whose header the server took (their data still to send).</summary>
        public DataTable GetServerAttachments(Guid inSurveyorID)
        {
            return SelectAttachments(kSqlCmdSelSubjectAttachmentsServer, inSurveyorID);
        }

        public DataTable GetAttachmentsBySurveyorID(Guid inSurveyorID, bool inWithEmpty)
        {
            return null;
        }

        /// <summary>The surveyor's attachments of uploaded results that the server has not taken yet.</summary>
        public DataTable GetMarkedAttachments(Guid inSurveyorID)
        {
            return SelectAttachments(kSqlCmdSelSubjectAttachmentsMarked, inSurveyorID);
        }
               
        public DataTable GetAttachments()
        {
            return SelectAttachments(kSqlCmdSelSubjectAttachments, null);
        }

        /// <summary>The attachments table's columns, with no rows.</summary>
        public DataTable GetEmptyAttachTable()
        {
            return SelectAttachments(kSqlCmdSelSubjectAttachmentsEmpty, null);
        }

        public bool DeleteAttachments(int[] inAttachmentIDs)
        {
            // A null or empty list returns true without touching the store.
            if (inAttachmentIDs == null || inAttachmentIDs.Length == 0)
            {
                return true;
            }
            // All IDs go into one DELETE as a comma-separated list, for example {3, 8} becomes
            // "3,8".
            return ExecuteInTransaction(string.Format(kSqlCmdFmtDelSubjectAttachmentsByIDs,
                string.Join(",", Array.ConvertAll(inAttachmentIDs, lID => lID.ToString()))));
        }

        /// <summary>
        /// Inserts the rows of inTable into the attachments table (the store numbers their IDs), inside
        /// trans when one is given.
        /// </summary>
        public bool AddAttachments(DataTable inTable, SqlCeTransaction trans)
        {
            SqlCeConnection lCon = DBConnection.OpenAndLockConnection();
            try
            {
                foreach (DataRow lRow in inTable.Rows)
                {
                    // Rows in the Deleted state are skipped, because their current values cannot
                    // be read.
                    if (lRow.RowState != DataRowState.Deleted)
                    {
                        // The ID column name is passed so the store, not the row, provides the
                        // attachment ID.
                        InsertRow(lCon, trans, kTblSubjectAttachments, lRow, eMultimediaFilePropsEx.ID.ToString());
                    }
                }
            }
            finally
            {
                DBConnection.CloseAndUnlockConnection(lCon);
            }
            return true;
        }

        public bool UpdateAttachmentServerID(List<MultimediaItem> inPics)
        {
            // One update per picture sets its ServerID, and all of them run in one transaction.
            return ExecuteInTransaction(inPics.ConvertAll(lPic => string.Format(kSqlCmdFmtUpdSubjectAttachmentsServerID, lPic.ID, lPic.ServerID)).ToArray());
        }

        public void UpdateAttachmentBytesTransfered(MultimediaItem[] itemsToSave)
        {
            // Saves each item's transfer progress, all in one transaction.
            ExecuteInTransaction(Array.ConvertAll(itemsToSave, lPic => string.Format(kSqlCmdFmtUpdSubjectAttachmentsByteTransfered, lPic.ID, lPic.BytesTransfered)));
        }

        private const string kTblSubjectAttachments = "SubjectAttachments";

        /// <summary>
        /// The attachment rows that inSql selects; with a surveyor, only the rows of that surveyor.
        /// </summary>
        private static DataTable SelectAttachments(string inSql, Guid? inSurveyorID)
        {
            // The returned table is always named after the attachments table, whatever query
            // filled it.
            DataTable lTable = new DataTable(kTblSubjectAttachments);
            SqlCeConnection lCon = DBConnection.OpenAndLockConnection();
            SqlCeCommand lCmd = null;
            try
            {
                lCmd = DBConnection.GetSqlCommand(lCon);
                lCmd.CommandText = inSql;
                // The connection is released before the surveyor filter runs, because that
                // filtering happens in memory.
                new SqlCeDataAdapter(lCmd).Fill(lTable);
            }
            finally
            {
                if (lCmd != null) lCmd.Dispose();
                DBConnection.CloseAndUnlockConnection(lCon);
            }
            // The surveyor filter is applied here in memory, not in the SQL, so inSql reads every
            // surveyor's rows.
            if (inSurveyorID.HasValue)
            {
                // Select() returns a separate array of rows, so removing rows from the table
                // inside this loop does not disturb the loop.
                foreach (DataRow lRow in lTable.Select())
                {
                    // Guid.Equals(object) is true only for a Guid with the same value, so rows
                    // whose SurveyorID is DBNull or another type are removed too.
                    if (!inSurveyorID.Value.Equals(lRow[eMultimediaFilePropsEx.SurveyorID.ToString()]))
                    {
                        lTable.Rows.Remove(lRow);
                    }
                }
            }
            return lTable;
        }

        #endregion

        #region MiscData

        internal int GetMiscDataCount(MiscDataMgr.eMiscDataType? inType, Guid inSurvyeorID)
        {
            return -1;
        }

        internal List<int> GetMiscDataRange(MiscDataMgr.eMiscDataType? inType, Guid inSurvyeorID)
        {
            return new List<int>();
        }

        internal bool UnMarkMiscData(int[] inIDs, Guid inSurvyeorID)
        {
            return false;
        }

        internal bool DeleteMiscData(int[] inIDs, Guid inSurvyeorID)
        {
            return false;
        }

        internal MiscDataMgr.BaseMiscData[] GetMiscDataAndMark(int[] inIDs, Guid inSurvyeorID)
        {
            List<MiscDataMgr.BaseMiscData> lItemDataList = new List<MiscDataMgr.BaseMiscData>();
            return lItemDataList.ToArray();
        }

        internal bool WriteMiscData(MiscDataMgr.BaseMiscData inData, Guid inSurvyeorID)
        {
            return false;
        }

        #endregion
        #region Assistant
      
        #endregion
        #region buckets

        /// <summary>The quota rows (BucketSubjects) of the subjects.</summary>
        public DataTable GetBucketsDataTableForSubjects(int[] inSubjectIDs)
        {
            DataTable lTable = new DataTable("BucketSubjects");
            SqlCeConnection lCon = DBConnection.OpenAndLockConnection();
            SqlCeCommand lCmd = null;
            try
            {
                lCmd = DBConnection.GetSqlCommand(lCon);
                lCmd.CommandText = string.Format(kSqlCmdFmtSelBucketSubjects, DBUtils.GetIntArrAsString(inSubjectIDs));
                // The subject IDs are formatted into the SQL text. With no catch, errors reach the
                // caller.
                new SqlCeDataAdapter(lCmd).Fill(lTable);
            }
            finally
            {
                if (lCmd != null) lCmd.Dispose();
                DBConnection.CloseAndUnlockConnection(lCon);
            }
            return lTable;
        }

        /// <summary>Deletes the quota rows of the subjects, inside inTrans when one is given.</summary>
        public bool DeleteSubjectsBuckets(int[] inSubjectIds, SqlCeTransaction inTrans)
        {
            SqlCeConnection lCon = DBConnection.OpenAndLockConnection();
            try
            {
                // All subjects are deleted in one statement with an IN list. The method returns
                // true only if it did not throw.
                Execute(lCon, inTrans, string.Format(kSQLCmdFmtDelBucketSubjectsIDs, string.Join(",", Array.ConvertAll(inSubjectIds, lID => lID.ToString()))));
            }
            finally
            {
                DBConnection.CloseAndUnlockConnection(lCon);
            }
            return true;
        }

        /// <summary>
        /// How many of the user's subjects the survey's bucket holds, but inIgnoreMeSubjectID (-1:
        /// none left out); 0 when the store cannot be read.
        /// </summary>
        public int GetBucketCount(int inBucketId, Guid inSurveyId, string inUserID, int inIgnoreMeSubjectID)
        {
            int lCount = 0;
            SqlCeConnection lCon = DBConnection.OpenAndLockConnection();
            try
            {
                // The prepared command is shared between calls, and every parameter is overwritten
                // here before it runs.
                mCmdSelBucketSubjectCount.Parameters["@SurveyID"].Value = inSurveyId;
                mCmdSelBucketSubjectCount.Parameters["@UserID"].Value = inUserID;
                mCmdSelBucketSubjectCount.Parameters["@BucketID"].Value = inBucketId;
                mCmdSelBucketSubjectCount.Parameters["@SubjectID"].Value = inIgnoreMeSubjectID;
                // The ignored subject ID is bound to two parameters with the same value.
                mCmdSelBucketSubjectCount.Parameters["@SubjectID2"].Value = inIgnoreMeSubjectID;
                // Convert.ToInt32 turns a null result into 0. A DBNull result throws and is
                // caught, so the count is 0 in both cases.
                lCount = Convert.ToInt32(DBConnection.ExecuteScaler(mCmdSelBucketSubjectCount));
            }
            catch (Exception e)
            {
                Logger.AddExceptionTraceHard(e);
            }
            finally
            {
                DBConnection.CloseAndUnlockConnection(lCon);
            }
            return lCount;
        }

        /// <summary>The subject's buckets become the given ones (none: it is in no bucket).</summary>
        public bool SetBucketsForSubject(BucketSubject[] inSubjectBuckets, int inSubjectId)
        {
            // A single subject's old quota rows are deleted first. An empty array therefore
            // removes the subject from every bucket, and the transaction still commits.
            return WriteSubjectBuckets(inSubjectBuckets, new int[] { inSubjectId });
        }

        /// <summary>Adds the quota rows (the subjects kept in a file before the store had them).</summary>
        public bool WriteAllSubjectBuckets(BucketSubject[] inSubjectBuckets)
        {
            // The empty ID list means nothing is deleted first; the rows are only added.
            return WriteSubjectBuckets(inSubjectBuckets, new int[0]);
        }

        /// <summary>
        /// Writes the quota rows in place of those of inReplacedSubjectIds, in one transaction;
        /// false (nothing changed) when one fails.
        /// </summary>
        private bool WriteSubjectBuckets(BucketSubject[] inSubjectBuckets, int[] inReplacedSubjectIds)
        {
            bool lRes = false;
            SqlCeConnection lCon = null;
            SqlCeTransaction lTrans = null;
            try
            {
                lCon = DBConnection.OpenAndLockConnection();
                lTrans = DBConnection.BeginTransaction(lCon);
                // The delete runs only when there are subjects to replace, so
                // WriteAllSubjectBuckets only adds rows.
                if (inReplacedSubjectIds.Length > 0)
                    DeleteSubjectsBuckets(inReplacedSubjectIds, lTrans);
                // TrueForAll stops at the first write that reports failure, so later buckets are
                // not written. An empty bucket array gives true.
                lRes = Array.TrueForAll(inSubjectBuckets, lBucket => WriteBucketSubject(lBucket, lTrans));
            }
            catch (Exception e)
            {
                lRes = false;
                Logger.AddExceptionTraceHard(e);
            }
            finally
            {
                // The result doubles as the commit flag: any failed write or exception rolls back
                // the delete and every insert.
                if (lTrans != null) DBConnection.CloseTransaction(lTrans, lRes);
                if (lCon != null) DBConnection.CloseAndUnlockConnection(lCon);
            }
            return lRes;
        }

        private bool WriteBucketSubject(BucketSubject inBucketSubject, SqlCeTransaction inTransaction)
        {
            // The shared insert command gets this call's transaction, so each row is written in
            // the caller's transaction.
            mCmdInsBucketSubject.Transaction = inTransaction;
            mCmdInsBucketSubject.Parameters["@BucketID"].Value = inBucketSubject.BucketID;
            mCmdInsBucketSubject.Parameters["@InstanceID"].Value = inBucketSubject.InstanceID;
            mCmdInsBucketSubject.Parameters["@SubjectID"].Value = inBucketSubject.SubjectID;
            mCmdInsBucketSubject.Parameters["@SurveyID"].Value = inBucketSubject.SurveyID;
            mCmdInsBucketSubject.Parameters["@UserID"].Value = inBucketSubject.UserID;
            // Success means exactly one row was inserted. Any other count makes
            // WriteSubjectBuckets roll back.
            return (DBConnection.ExecuteNonQuery(mCmdInsBucketSubject) == 1);
        }

        /// <summary>
        /// How many of the subjects each bucket of each survey counts. False, with outInfos null and the
        /// error in outError, when the store cannot be read.
        /// </summary>
        public bool GetBucketInfo(int[] inSubjectIDs, out BucketInfo[] outInfos, out string outError)
        {
            outError = string.Empty;
            bool res = false;
            outInfos = null;
            List<BucketInfo> lItems = new List<BucketInfo>();            
            SqlCeConnection lCon = DBConnection.OpenAndLockConnection();
            SqlCeDataReader lReader = null;
            try
            {
                SqlCeCommand lCmd = DBConnection.GetSqlCommand(lCon);
                // The subject IDs go into the SQL as a comma-separated list, so the list must not
                // be empty or null.
                lCmd.CommandText = string.Format(kSQLCmdFmtGetBucketInfo, string.Join(",", Array.ConvertAll(inSubjectIDs, lID => lID.ToString())));
                lReader = DBConnection.ExecuteReader(lCmd);
                while (lReader.Read())
                {
                    BucketInfo lInfo = new BucketInfo();
                    // SurveyID is parsed from the column's string form, so it works whether the
                    // store returns a Guid or text.
                    lInfo.SurveyID = new Guid(lReader["SurveyID"].ToString());
                    lInfo.BucketID = Convert.ToInt32(lReader["BucketID"]);
                    // The count is read by position, so the query's third column must be an Int32
                    // count.
                    lInfo.Count = lReader.GetInt32(2);
                    lItems.Add(lInfo);
                }
                outInfos = lItems.ToArray();
                res = true;
            }
            catch (Exception e)
            {
                // Unlike most methods here, the error is only returned through outError and not
                // logged. outInfos stays null.
                outError = e.Message;
            }
            finally
            {
                if (lReader != null) lReader.Close();
                DBConnection.CloseAndUnlockConnection(lCon);
            }
            return res;
        }

        /// <summary>
        /// Class used to pass around buckets counts of subjects
        /// </summary>
        public class BucketInfo
        {
            public Guid SurveyID;
            public int BucketID;
            /// <summary>
            /// One bucket of one survey together with how many of the requested subjects it holds.
            /// </summary>
            public int Count;

            public BucketInfo()
            { }
        }


        #endregion
        #region device settings

        public bool GetDeviceSetting(int inSettingID, string inUserID, out string outValue)
        {
            outValue = string.Empty;
            return false;
        }

        public bool InsDeviceSetting(int inSettingID, string inUserID, string inValue)
        {
            return false;
        }

        #endregion

        #region Next device ID

        /// <summary>
        /// The next running index of a user's subjects on the device, per survey (Guid.Empty: the
        /// device-wide one), starting at 1; -999 when the store fails.
        /// </summary>
        public int GetNextDeviceID(Guid inSurveyID, string inUserID)
        {
            // -999 marks failure and is returned when anything in the transaction throws.
            int lIndex = -999;
            SqlCeConnection lCon = null;
            SqlCeTransaction lTrans = null;
            bool lCommit = false;
            try
            {
                lCon = DBConnection.OpenAndLockConnection();
                lTrans = DBConnection.BeginTransaction(lCon);
                // The read and the write that follows happen in one transaction on a locked
                // connection, so no other caller holding the same lock can take the same number in
                // between.
                object lCurrent = Scalar(lCon, lTrans, string.Format(kSqlSelDeviceIndex, inSurveyID, DBUtils.SimpleSecureString(inUserID)));
                // No stored row (null or DBNull) means this is the first index for the survey and
                // user. A row is inserted with 1, and 1 is returned.
                if (lCurrent == null || lCurrent == DBNull.Value)
                {
                    SqlCeCommand lCmd = DBConnection.GetSqlCommand(lCon);
                    lCmd.Transaction = lTrans;
                    lCmd.CommandText = kSqlInsDeviceIndex;
                    lCmd.Parameters.Add(DBConnection.GetParameter("@SurveyID", inSurveyID));
                    lCmd.Parameters.Add(DBConnection.GetParameter("@UserID", inUserID));
                    lCmd.Parameters.Add(DBConnection.GetParameter("@CurrValue", 1));
                    DBConnection.ExecuteNonQuery(lCmd);
                    lIndex = 1;
                }
                else
                {
                    // The next value is the stored one plus one and is written back. For example,
                    // a stored 41 returns 42 and stores 42.
                    lIndex = Convert.ToInt32(lCurrent) + 1;
                    Execute(lCon, lTrans, string.Format(kSqlUpdDeviceIndex, lIndex, inSurveyID, DBUtils.SimpleSecureString(inUserID)));
                }
                lCommit = true;
            }
            catch (Exception e)
            {
                // The transaction is rolled back, so the stored value is unchanged and the same
                // number will be given again on the next call.
                lIndex = -999;
                Logger.AddExceptionTraceHard(e);
            }
            finally
            {
                if (lTrans != null) DBConnection.CloseTransaction(lTrans, lCommit);
                if (lCon != null) DBConnection.CloseAndUnlockConnection(lCon);
            }
            return lIndex;
        }

        #endregion

        #region device subjects info

        public bool GetDeviceSubjectsInfo(out DeviceSubjectInfo[] outInfos, out string outError)
        {
            outError = string.Empty;
            bool lRes = false;
            outInfos = null;
            List<DeviceSubjectInfo> lItems = new List<DeviceSubjectInfo>();
            return lRes;
        }

        /// <summary>
        /// One entry for a survey and surveyor, with the surveyor's name and user ID and their
        /// subject count.
        /// </summary>
        public class DeviceSubjectInfo
        {
            public Guid SurveyID;
            public Guid SurveyorID;
            public string SurveyorName;
            public string UserID;
            public int SubjectCount;

            public DeviceSubjectInfo() { }
        }

        #endregion

    }
    #endregion   
}
