/*
 * Keeps the device's SQL CE results store in two ways. Stepwise schema upgrades each add tables or
 * columns and then append a VerTable row. Other methods read and write subject rows together with
 * their answer, score and location rows. The schema steps open the connection only when it is
 * closed and close only what they opened. The data methods take the shared connection through
 * DBConnection.OpenAndLockConnection, put writes that must land together under one transaction,
 * and always release it through CloseAndUnlockConnection in finally. Filters and insert statements
 * are built as SQL text from the store's own column lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket.ClientCommon;

namespace SurveyToGo.Pocket
{
    public sealed partial class ResultsDAL
    {
        #region Version controll
        /// <summary>
        /// Moves the store from version 24 to 25: creates two tables, then adds DeviceIndex and
        /// SurveyDeviceIndex (int, default -1, not null) to the main and archive subject tables.
        /// Errors from the create commands are not caught here, so they leave the method before
        /// VerTable is written, and finally still closes the connection.
        /// </summary>
        private void UpdateFrom24(SqlCeConnection inConnection)
        {
            // True only when this method opened the connection, so a connection the caller already
            // holds open is left open on return.
            bool aClose = false;
            try
            {
                // Check if connection is open
                if (inConnection.State != ConnectionState.Open)
                {
                    inConnection.Open();
                    aClose = true;
                }

                // One command object serves both creates by changing its text; table creation
                // comes before the column additions, and the version row comes last.
                SqlCeCommand aTblCrtCmd = inConnection.CreateCommand();

                // add tables 
                aTblCrtCmd.CommandText = kTblCreateStrDeviceGeneralSettings;
                aTblCrtCmd.ExecuteNonQuery();
                aTblCrtCmd.CommandText = kTblCreateStrDeviceIndex;
                aTblCrtCmd.ExecuteNonQuery();
                
                // update tables - add Columns
                this.AddColumn(inConnection, kMainSubjectsTable, "DeviceIndex", "int", "-1", false);
                // AddColumnFail stays silent when the archive table cannot take the column, while
                // AddColumn on the main table shows a message box on failure; neither one stops
                // the step.
                this.AddColumnFail(inConnection, kArchiveSubjectsTable, "DeviceIndex", "int", "-1", false); // arc tbl
                this.AddColumn(inConnection, kMainSubjectsTable, "SurveyDeviceIndex", "int", "-1", false);
                this.AddColumnFail(inConnection, kArchiveSubjectsTable, "SurveyDeviceIndex", "int", "-1", false); // arc tbl

                // update vertable
                this.UpdateDBVersion(inConnection, "1.25.0", 25, "Jordan");
                
            }
            finally
            {
                if (aClose)
                {
                    //we opened, we close
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Step from 25 to 26: adds a nullable nvarchar(128) ExtRefID with no default and a
        /// not-null int LocationStoreID defaulting to -1 to TaskBatches, then records version 26.
        /// </summary>
        private void UpdateFrom25(SqlCeConnection inConnection)
        {
            bool aClose = false;
            try
            {
                // Check if connection is open
                if (inConnection.State != ConnectionState.Open)
                {
                    inConnection.Open();
                    aClose = true;
                }

                // With an empty default and inAllowNull true, the built text is just 'alter table
                // TaskBatches add ExtRefID nvarchar(128)' plus trailing blanks, so existing rows
                // get NULL there.
                this.AddColumn(inConnection, "TaskBatches", "ExtRefID", "nvarchar(128)", string.Empty, true);
                this.AddColumn(inConnection, "TaskBatches", "LocationStoreID", "int", "-1", false);


                // update vertable
                this.UpdateDBVersion(inConnection, "1.28.0", 26, "Jordan");

            }
            finally
            {
                if (aClose)
                {
                    //we opened, we close
                    inConnection.Close();
                }
            }
        }


        /// <summary>
        /// Step from 26 to 27: adds TaskID (int, -1, not null) to both subject tables, with archive
        /// failures silent, then records version 27.
        /// </summary>
        private void UpdateFrom26(SqlCeConnection inConnection)
        {
            bool aClose = false;
            try
            {
                // Check if connection is open
                if (inConnection.State != ConnectionState.Open)
                {
                    inConnection.Open();
                    aClose = true;
                }

                this.AddColumn(inConnection, kMainSubjectsTable, "TaskID", "int", "-1", false);
                this.AddColumnFail(inConnection, kArchiveSubjectsTable, "TaskID", "int", "-1", false);

                // update vertable
                this.UpdateDBVersion(inConnection, "1.28.3", 27, "Jordan");

            }
            finally
            {
                if (aClose)
                {
                    //we opened, we close
                    inConnection.Close();
                }
            }
        }


        /// <summary>
        /// Step from 27 to 28: adds SurveyID and a nullable ntext CommentText to both Tasks and
        /// UserTasks, then records version 28.
        /// </summary>
        private void UpdateFrom27(SqlCeConnection inConnection)
        {
            bool aClose = false;
            try
            {
                // Check if connection is open
                if (inConnection.State != ConnectionState.Open)
                {
                    inConnection.Open();
                    aClose = true;
                }
                
                // The GUID default is wrapped in single quotes because InnerAddColumn pastes
                // inDefault into the SQL text exactly as given.
                this.AddColumn(inConnection, "Tasks", "SurveyID", "uniqueidentifier", "'" + Guid.Empty.ToString() + "'", false);
                this.AddColumn(inConnection, "Tasks", "CommentText", "ntext", string.Empty, true);
                
                this.AddColumn(inConnection, "UserTasks", "SurveyID", "uniqueidentifier", "'" + Guid.Empty.ToString() + "'", false);
                this.AddColumn(inConnection, "UserTasks", "CommentText", "ntext", string.Empty, true);

                // update vertable
                this.UpdateDBVersion(inConnection, "1.28.3-3", 28, "Jordan");

            }
            finally
            {
                if (aClose)
                {
                    //we opened, we close
                    inConnection.Close();
                }
            }
        }


        /// <summary>
        /// Step from 28 to 29: adds a nullable ntext AppendCommentText to Tasks and UserTasks, then
        /// records version 29.
        /// </summary>
        private void UpdateFrom28(SqlCeConnection inConnection)
        {
            bool aClose = false;
            try
            {
                // Check if connection is open
                if (inConnection.State != ConnectionState.Open)
                {
                    inConnection.Open();
                    aClose = true;
                }

                this.AddColumn(inConnection, "Tasks", "AppendCommentText", "ntext", string.Empty, true);
                this.AddColumn(inConnection, "UserTasks", "AppendCommentText", "ntext", string.Empty, true);

                // update vertable
                this.UpdateDBVersion(inConnection, "1.28.4-1", 29, "Jordan");

            }
            finally
            {
                if (aClose)
                {
                    //we opened, we close
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Step from 29 to 30: adds SurveyorID to SubjectAttachments with the quoted Guid.Empty
        /// default; from this step on, the updater name recorded is kCurrDBUpdater.
        /// </summary>
        private void UpdateFrom29(SqlCeConnection inConnection)
        {
            bool aClose = false;
            try
            {
                // Check if connection is open
                if (inConnection.State != ConnectionState.Open)
                {
                    inConnection.Open();
                    aClose = true;
                }

                this.AddColumn(inConnection, "SubjectAttachments", "SurveyorID", "uniqueidentifier", "'" + Guid.Empty.ToString() + "'", false);

                // update vertable
                this.UpdateDBVersion(inConnection, "1.29.0-0", 30, kCurrDBUpdater);

            }
            finally
            {
                if (aClose)
                {
                    //we opened, we close
                    inConnection.Close();
                }
            }
        }



        /// <summary>
        /// Step from 30 to 31: adds IterationIdx (int, -1, not null) to SubjectAttachments, then
        /// records version 31.
        /// </summary>
        private void UpdateFrom30(SqlCeConnection inConnection)
        {
            bool aClose = false;
            try
            {
                // Check if connection is open
                if (inConnection.State != ConnectionState.Open)
                {
                    inConnection.Open();
                    aClose = true;
                }

                this.AddColumn(inConnection, "SubjectAttachments", "IterationIdx", "int", "-1", false);

                // update vertable
                this.UpdateDBVersion(inConnection, "1.31.0-0", 31, kCurrDBUpdater);

            }
            finally
            {
                if (aClose)
                {
                    //we opened, we close
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Step from 31 to 32: creates the table from kTblCreateBucketSubjects and records version
        /// 32. A failing create throws out before the version row is written, so the stored version
        /// stays at 31.
        /// </summary>
        private void UpdateFrom31(SqlCeConnection inConnection)
        {
            bool aClose = false;
            try
            {
                // Check if connection is open
                if (inConnection.State != ConnectionState.Open)
                {
                    inConnection.Open();
                    aClose = true;
                }


                SqlCeCommand aTblCrtCmd = inConnection.CreateCommand();

                // add tables 
                aTblCrtCmd.CommandText = kTblCreateBucketSubjects;
                aTblCrtCmd.ExecuteNonQuery();

                // update vertable
                this.UpdateDBVersion(inConnection, "1.31.1-0", 32, kCurrDBUpdater);

            }
            finally
            {
                if (aClose)
                {
                    //we opened, we close
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Adds ExtRefID as an int defaulting to -1 to Tasks and UserTasks, then records
        /// kCurrDBVersion and kCurrDBVersionName rather than a fixed number, so it writes whatever
        /// those constants hold.
        /// </summary>
        private void UpdateFrom32(SqlCeConnection inConnection)
        {
            bool aClose = false;
            try
            {
                // Check if connection is open
                if (inConnection.State != ConnectionState.Open)
                {
                    inConnection.Open();
                    aClose = true;
                }

                // task
                this.AddColumn(inConnection, "Tasks", "ExtRefID", "int", "-1", false);
                // user task
                this.AddColumn(inConnection, "UserTasks", "ExtRefID", "int", "-1", false);

                // update vertable
                this.UpdateDBVersion(inConnection, kCurrDBVersionName, kCurrDBVersion, kCurrDBUpdater);

            }
            finally
            {
                if (aClose)
                {
                    //we opened, we close
                    inConnection.Close();
                }
            }
        }


        /// <summary>
        /// Appends one VerTable row with the given number, name, updater and GetDate() time, then
        /// passes the number on to the two-argument UpdateDBVersion overload. The connection must
        /// already be open: unlike the UpdateFromNN steps, this method neither opens it nor catches
        /// errors.
        /// </summary>
        private void UpdateDBVersion(SqlCeConnection inConnection, string inVersionName, int inVersion, string inUpdater)
        {
            // add data 
            SqlCeCommand aCmd = new SqlCeCommand("insert into VerTable (Version, VersionName, Updater, UpdateTime) values(?, ?, ?, GetDate())", inConnection);
            // The positional '?' markers take these parameters in the order they are added, so
            // Version, VersionName and Updater must stay in the same order as the column list.
            aCmd.Parameters.Add("@Version", SqlDbType.Int, 4, "Version");
            aCmd.Parameters.Add("@VersionName", SqlDbType.NVarChar, 0, "VersionName");
            aCmd.Parameters.Add("@Updater", SqlDbType.NVarChar, 0, "Updater");

            aCmd.Parameters["@Version"].Value = inVersion;
            aCmd.Parameters["@VersionName"].Value = inVersionName;
            aCmd.Parameters["@Updater"].Value = inUpdater;

            aCmd.ExecuteNonQuery();

            this.UpdateDBVersion(inConnection, inVersion);
        }

        /// <summary>
        /// Returns the highest Version in VerTable, or 0 when the query fails. An empty table gives
        /// a null scalar; the (int) cast then throws, the catch logs it, and aRetVal stays 0.
        /// </summary>
        private int GetDBVersion(SqlCeConnection inConnection)
        {
            int aRetVal = 0;

            bool aClose = false;

            try
            {
                // Check if connection is open
                if (inConnection.State != ConnectionState.Open)
                {
                    inConnection.Open();
                    aClose = true;
                }

                // The subquery finds the maximum and the outer select returns rows holding it; if
                // several rows share that maximum, ExecuteScalar takes the first, which carries
                // the same number.
                string aSqlCommand = "select Version from vertable where Version in (select Max(Version) from vertable)";

                using (SqlCeCommand aCmd = new SqlCeCommand(aSqlCommand, inConnection))
                {
                    aRetVal = (int)aCmd.ExecuteScalar();
                }
            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard(exc);
            }
            finally
            {
                if (aClose)
                {
                    //we opened, we close
                    inConnection.Close();
                }
            }

            return aRetVal;
        }

        /// <summary>
        /// Drops one column by SQL text on an already open connection. Returns true when the
        /// command ran, and false after logging any error, so callers decide whether to go on.
        /// </summary>
        private bool RemoveColumn(SqlCeConnection inConnection, string inTableName, string inColumnName)
        {
            bool aRetVal = false;

            string aRemoveColCmd = string.Format("alter table {0} drop column {1}",
                                                    inTableName,
                                                    inColumnName);

            SqlCeCommand aSqlCmd = new SqlCeCommand(aRemoveColCmd, inConnection);

            try
            {
                aSqlCmd.ExecuteNonQuery();

                aRetVal = true;
            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard(exc);
            }
            finally
            {
                aSqlCmd.Dispose();
            }

            return aRetVal;
        }

        /// <summary>
        /// Same as AddColumn, except that a failure is silent: no message box and no log, only a
        /// false return.
        /// </summary>
        private bool AddColumnFail(SqlCeConnection inConnection, string inTable, string inColumn, string inType, string inDefault, bool inAllowNull = false)
        {
            return InnerAddColumn(inConnection, inTable, inColumn, inType, inDefault, inAllowNull, true);
        }

        /// <summary>
        /// Adds a column. On failure it shows the command and the exception in a message box and
        /// returns false instead of throwing, so the UpdateFromNN steps go on to record their
        /// version either way.
        /// </summary>
        private bool AddColumn(SqlCeConnection inConnection, string inTable, string inColumn, string inType, string inDefault, bool inAllowNull = false)
        {
            return InnerAddColumn(inConnection, inTable, inColumn, inType, inDefault, inAllowNull, false);
        }

        /// <summary>
        /// Builds 'alter table T add C type [DEFAULT d] [NOT NULL]' from its parts and runs it on
        /// an already open connection. For example, (Tasks, ExtRefID, int, "-1", false) gives
        /// 'alter table Tasks add ExtRefID int DEFAULT -1 NOT NULL'. An empty inDefault drops the
        /// DEFAULT clause, and inAllowNull drops NOT NULL.
        /// </summary>
        private bool InnerAddColumn(SqlCeConnection inConnection, string inTable, string inColumn, string inType, string inDefault, bool inAllowNull, bool inAllowFail)
        {
            bool aRetVal = false;
 
            string aAddColCmd = string.Format("alter table {0} add {1} {2} {3} {4}", inTable, inColumn, inType, inDefault == string.Empty? string.Empty : "DEFAULT " + inDefault, inAllowNull ? string.Empty : "NOT NULL");

            SqlCeCommand aSqlCmd = new SqlCeCommand(aAddColCmd, inConnection);

            try
            {
                aSqlCmd.ExecuteNonQuery();
                aRetVal = true;
            }
            catch (Exception exc)
            {
                // this is a special case - allow Fail on fail
                if (inAllowFail == false)
                    MsgBox.Show(null, string.Format("could not add column Command: {0} Exception: {1}", aAddColCmd, exc.ToString()));
            }
            finally
            {
                // The command is disposed on both paths; the return value is the only sign of
                // failure the caller gets.
                aSqlCmd.Dispose();
            }

            return aRetVal;
        }

        /// <summary>
        /// Drops a table on an open connection; any error is logged and becomes a false return,
        /// leaving the table as it was.
        /// </summary>
        private bool DropTable(SqlCeConnection inConnection, string inTable)
        {
            bool aRetVal = false;

            string aDropTableCmd = string.Format("drop table {0}", inTable);

            SqlCeCommand aSqlCmd = new SqlCeCommand(aDropTableCmd, inConnection);

            try
            {
                aSqlCmd.ExecuteNonQuery();
                aRetVal = true;
            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard(exc);
            }
            finally
            {
                aSqlCmd.Dispose();
            }

            return aRetVal;
        }

        /// <summary>
        /// Rebuilds an answers table so its primary key also covers IterationIdx. It creates
        /// inTableName_Temp with the new columns and copies every row into it with IterationIdx -1
        /// and NULL iteration fields. It then renames the old table to a backup name and the temp
        /// table into its place. All four commands share one transaction on an open connection, so
        /// either all of them take effect or none does.
        /// </summary>
        private bool SubjectAnswerChangePKFrom17(SqlCeConnection inConnection, string inTableName)
        {
            bool aRetVal = false;
          
            SqlCeTransaction aTrans = inConnection.BeginTransaction();

            try
            {
                // The new key is (SubjectID, QuestionID, Deleted, IterationIdx). Every copied row
                // gets IterationIdx -1, so two old rows sharing SubjectID, QuestionID and Deleted
                // would collide, make the insert fail, and roll the whole rebuild back.
                string aCreate = string.Format(
                    @"CREATE TABLE {0}_Temp (SubjectID integer NOT NULL, AnswerIdx integer NOT NULL," +
                    "Data ntext NOT NULL, QuestionID integer NOT NULL, IsNullAnswer bit NOT NULL, Deleted integer NOT NULL, " +
                    "PrevQuesIdx integer NOT NULL, Visited bit DEFAULT 0 NOT NULL, AnswerType integer NOT NULL, AdditionalText ntext NOT NULL, " +
                    "Flags int NOT NULL, TimeStamp DateTime, OldData ntext, IterationIdx int NOT NULL, IterationID int, IterationValue nvarchar (128), IterationName nvarchar (128), " +
                    "PRIMARY KEY (SubjectID, QuestionID, Deleted, IterationIdx))",
                    inTableName);

                // The column lists are written out on both sides, so the copy needs every named
                // column to exist in the old table; the four iteration columns are filled with
                // constants.
                string aInsert = string.Format(
                    @"INSERT INTO {0}_Temp ([SubjectID], [AnswerIdx], [Data], [QuestionID],	[IsNullAnswer],	[Deleted], [PrevQuesIdx], [Visited], [AnswerType], [AdditionalText],	[Flags], [TimeStamp], [OldData], IterationIdx, IterationID, IterationValue, IterationName) " +
                    " SELECT [SubjectID], [AnswerIdx], [Data], [QuestionID],	[IsNullAnswer],	[Deleted], [PrevQuesIdx], [Visited], [AnswerType], [AdditionalText],	[Flags], [TimeStamp], [OldData], -1 AS IterationIdx, NULL AS IterationID, NULL AS IterationValue, NULL as IterationName " +
                    " FROM {0}",
                    inTableName);

                // The old table is renamed away before the temp table takes its name, since two
                // tables cannot share one name.
                string aRename = string.Format("sp_rename '{0}', '{0}_Old_200901'", inTableName);
                string aRenameTemp = string.Format("sp_rename '{0}_Temp', '{0}'", inTableName);

                SqlCeCommand aCreateCmd = inConnection.CreateCommand();
                SqlCeCommand aInsertCmd = inConnection.CreateCommand();
                SqlCeCommand aRenameCmd = inConnection.CreateCommand();        
                SqlCeCommand aRenameTempCmd = inConnection.CreateCommand();      

                // Every command is bound to aTrans, so Commit or Rollback covers all four of them
                // together.
                aCreateCmd.Transaction = aTrans;
                aInsertCmd.Transaction = aTrans;
                aRenameCmd.Transaction = aTrans;      
                aRenameTempCmd.Transaction = aTrans;       

                aCreateCmd.CommandText = aCreate;
                aInsertCmd.CommandText = aInsert;
                aRenameCmd.CommandText = aRename;
                aRenameTempCmd.CommandText = aRenameTemp;

                aCreateCmd.ExecuteNonQuery();
                aInsertCmd.ExecuteNonQuery();
                aRenameCmd.ExecuteNonQuery();
                aRenameTempCmd.ExecuteNonQuery();                

                // Commit runs only after all four commands succeeded, and aRetVal turns true only
                // after it.
                aTrans.Commit();

                aRetVal = true;
            }
            catch (Exception)
            {
                // Any failure rolls the work back. An error thrown by Rollback itself is
                // swallowed, and the method returns false without logging anything.
                if (aTrans != null)
                {
                    try
                    {
                        aTrans.Rollback();
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            finally
            {
                // Dispose runs on both paths, after either Commit or Rollback.
                aTrans.Dispose();
            }

            return aRetVal;
        }


        #endregion Version controll

        /// <summary>
        /// Returns the bool scalar of kSqlCmdFrmtCheckSubjectMarked for the subject. The default is
        /// true, so a failed query, a null result or a non-bool result all report the subject as in
        /// progress.
        /// </summary>
        private bool IsSubjectInProgress(int inSubjectID)
        {
            bool aRetVal = true;

            SqlCeConnection aConnection = null;
            SqlCeCommand aSqlCmd = null;

            try
            {
                // Open and Lock
                aConnection = DBConnection.OpenAndLockConnection();

                // Check scaler
                aSqlCmd = DBConnection.GetSqlCommand(aConnection);
                aSqlCmd.CommandText = string.Format(kSqlCmdFrmtCheckSubjectMarked,
                                                 inSubjectID);

                object aObj = DBConnection.ExecuteScaler(aSqlCmd);

                if (aObj != null && aObj is bool)
                {
                    aRetVal = (bool)aObj;
                }
            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard(exc);
            }
            finally
            {
                #region cleanup
                if (aSqlCmd != null)
                    aSqlCmd.Dispose();

                //Clean Up
                if (aConnection != null)
                {
                    DBConnection.CloseAndUnlockConnection(aConnection);
                }
                #endregion
            }

            return aRetVal;
        }

        /// <summary>
        /// Runs kSqlCmdSelSubjectIDServerID over the IDs in inServerIDs, which
        /// DBUtils.GetIntArrAsString turns into text, and maps each row's first int column to its
        /// second. The out dictionary is always created, even when the method fails.
        /// </summary>
        internal bool SelSubjectIDServerID(int[] inServerIDs, out Dictionary<int, int> outDicSubjectIDServerID)
        {
            bool aRetVal = false;

            string aCmdFinal = string.Empty;
            outDicSubjectIDServerID = new Dictionary<int, int>();

            SqlCeConnection aConnection = null;
            SqlCeCommand aSqlCmd = null;
            SqlCeDataReader aReader = null;     
            
            try
            {
                aConnection = DBConnection.OpenAndLockConnection();

                // Comand   
                aSqlCmd = DBConnection.GetSqlCommand(aConnection);
                aCmdFinal = DBUtils.GetIntArrAsString(inServerIDs);
                aSqlCmd.CommandText = string.Format(kSqlCmdSelSubjectIDServerID, aCmdFinal);

                // Execute
                aReader = DBConnection.ExecuteReader(aSqlCmd); 
                
                // Read
                while (aReader.Read())
                {
                    // Dictionary.Add throws on a repeated first-column value; the catch logs it,
                    // and the method returns false with the rows read so far left in the
                    // dictionary.
                    outDicSubjectIDServerID.Add(aReader.GetInt32(0), aReader.GetInt32(1));
                }

                aRetVal = true;

            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard(exc);
            }
            finally
            {
                #region Cleanup
                // The reader is closed before the command is disposed and the connection released,
                // the reverse of the order they were created in.
                if(aReader != null)
                    aReader.Close();

                if (aSqlCmd != null)
                    aSqlCmd.Dispose();

                //Clean Up
                if (aConnection != null)
                {
                    DBConnection.CloseAndUnlockConnection(aConnection);
                }
                #endregion
            }         

            return aRetVal;
        }


        /// <summary>
        /// All four deletes run in one transaction through ExecuteInTransaction, so a failure in
        /// any of them leaves the archive unchanged and returns false.
        /// </summary>
        public bool ClearArchive()
        {
            // The child rows first: they are found through their subjects.
            return ExecuteInTransaction(kSqlCommandDeleteArchivedSubjectAnswers,
                                        kSqlCommandDeleteArchivedSubjectScores,
                                        kSqlCommandDeleteArchivedSubjectLocations,
                                        kSqlCommandDeleteArchivedSubjects);
        }

        /// <summary>
        /// Runs the same four deletes in the same order, each format filled with inDaysBack as its
        /// {0}; a failure in any of them undoes all.
        /// </summary>
        public bool ClearArchive(int inDaysBack)
        {
            return ExecuteInTransaction(string.Format(kSqlCommandDeleteArchivedSubjectAnswersFmt, inDaysBack),
                                        string.Format(kSqlCommandDeleteArchivedSubjectScoresFmt, inDaysBack),
                                        string.Format(kSqlCommandDeleteArchivedSubjectLocationsFmt, inDaysBack),
                                        string.Format(kSqlCommandDeleteArchivedSubjectsFmt, inDaysBack));
        }

        /// <summary>
        /// Keeps uploaded results in the archive tables: each Subjects row of inDataSet with the
        /// server's ID of the same position and the upload time, and its answers, scores and
        /// locations under the archive's own subject ID.
        /// </summary>
        public bool SaveToArchive(DataSet inDataSet, int[] inServerSubjectIds)
        {
            bool aRetVal = false;
            SqlCeConnection aConnection = null;
            SqlCeTransaction aTrans = null;
            try
            {
                aConnection = DBConnection.OpenAndLockConnection();
                aTrans = DBConnection.BeginTransaction(aConnection);
                DataTable aSubjects = inDataSet.Tables[kMainSubjectsTable];
                // inServerSubjectIds is read by row position, so it needs at least as many entries
                // as the Subjects table has rows. A shorter array throws, the transaction is
                // rolled back and false is returned.
                for (int i = 0; i < aSubjects.Rows.Count; i++)
                {
                    DataRow aRow = aSubjects.Rows[i];
                    int aOldID = Convert.ToInt32(aRow["SubjectID"]);
                    // These assignments change the caller's DataSet rows, and they are not undone
                    // if the transaction later fails.
                    aRow[kServerIDColName] = inServerSubjectIds[i];
                    aRow[kUploadTimeColName] = DateTime.Now;
                    aRow[kInProgressColName] = false;
                    // SubjectID is skipped so the archive table supplies it; the largest
                    // SubjectID, read back inside the same transaction, is then taken as the new
                    // row's ID. For example, if old ID 7 comes back as 41, its child rows are
                    // copied under 41.
                    InsertRow(aConnection, aTrans, kArchiveSubjectsTable, aRow, "SubjectID");
                    int aNewID = Convert.ToInt32(Scalar(aConnection, aTrans, "SELECT MAX(SubjectID) FROM " + kArchiveSubjectsTable));
                    // Only child rows whose SubjectID equals aOldID are copied, so each pass of
                    // the loop moves one subject's answers, scores and locations.
                    InsertChildRows(aConnection, aTrans, inDataSet, kMainSubjectAnswersTable, kArchiveSubjectAnswersTable, aOldID, aNewID);
                    InsertChildRows(aConnection, aTrans, inDataSet, kMainSubjectScoresTable, kArchiveSubjectScoresTable, aOldID, aNewID);
                    InsertChildRows(aConnection, aTrans, inDataSet, kMainSubjectLocationsTable, kArchiveSubjectLocationsTable, aOldID, aNewID);
                }
                aRetVal = true;
            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard(exc);
            }
            finally
            {
                // aRetVal tells CloseTransaction whether to keep the work; it is true only when
                // every subject was written.
                if (aTrans != null)
                    DBConnection.CloseTransaction(aTrans, aRetVal);
                if (aConnection != null)
                    DBConnection.CloseAndUnlockConnection(aConnection);
            }
            return aRetVal;
        }

        /// <summary>
        /// Counts main-table results per survey for one surveyor.
        /// </summary>
        public bool ReadMainSurveyResultCount(Guid inSurveyorID, out Dictionary<Guid, int> outDict)
        {
            return this.ReadSurveyResultCount(inSurveyorID, false, out outDict);
        }

        //count from archive
        public bool ReadArchiveSurveyResultCount(out Dictionary<Guid, int> outDict)
        {
            // Guid.Empty only fills the signature here, since the archive query takes no surveyor
            // parameter.
            return this.ReadSurveyResultCount(Guid.Empty, true, out outDict);
        }

        /// <summary>
        /// Fills outDict with a count per SurveyID from the chosen query. SurveyID is read through
        /// its string form into a Guid, and column 1 is the count. A repeated SurveyID overwrites
        /// the earlier count; on failure, the entries read so far remain and false is returned.
        /// </summary>
        private bool ReadSurveyResultCount(Guid inSurveyorID, bool inFromArchive, out Dictionary<Guid, int> outDict)
        {          
            outDict = new Dictionary<Guid, int>();
            bool aRetVal = false;

            SqlCeConnection aConnection = null;
            SqlCeCommand aSqlCmd = null;
            SqlCeDataReader aReader = null;
            try
            {
                aConnection = DBConnection.OpenAndLockConnection();
                aSqlCmd = DBConnection.GetSqlCommand(aConnection);
                if (inFromArchive)
                {
                    aSqlCmd.CommandText = kSqlCmdGetArchiveSurveyResultCount;
                }
                else
                {
                    aSqlCmd.CommandText = kSqlCmdGetSurveyResultCount;
                    // Only the main-table query is bound to @SurveyorID.
                    aSqlCmd.Parameters.Add(DBConnection.GetParameter("@SurveyorID", inSurveyorID));
                }
                aReader = DBConnection.ExecuteReader(aSqlCmd);
                while (aReader.Read())
                {
                    outDict[new Guid(Convert.ToString(aReader["SurveyID"]))] = aReader.GetInt32(1);
                }
                aRetVal = true;
            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard(exc);
            }
            finally
            {
                if (aReader != null)
                    aReader.Close();
                if (aSqlCmd != null)
                    aSqlCmd.Dispose();
                if (aConnection != null)
                    DBConnection.CloseAndUnlockConnection(aConnection);
            }
            return aRetVal;
        }

        /// <summary>
        /// Runs kSqlCmdFrmtUpdCompleted with the subject's ID, SurveyID, SurveyorID, FilteredOut
        /// and Flags, in that placeholder order, on a command bound to inTrans. There is no catch,
        /// so errors reach the caller after the command and connection are released.
        /// </summary>
        public void SetCompleted(Subject inSubject, SqlCeTransaction inTrans)
        {          
            SqlCeConnection aConnection = null;
            SqlCeCommand aSqlCmd = null;
            try
            {
                aConnection = DBConnection.OpenAndLockConnection();
                aSqlCmd = DBConnection.GetSqlCommand(aConnection);
                aSqlCmd.Transaction = inTrans;
                aSqlCmd.CommandText = string.Format(kSqlCmdFrmtUpdCompleted, inSubject.ID, inSubject.mSurveyID, inSubject.mSurveyorID, inSubject.FilteredOut, inSubject.Flags);
                DBConnection.ExecuteNonQuery(aSqlCmd);
            }
            finally
            {
                if (aSqlCmd != null)
                    aSqlCmd.Dispose();
                if (aConnection != null)
                    DBConnection.CloseAndUnlockConnection(aConnection);
            }
        }

        /// <summary>
        /// Writes a subject with its answers, scores and locations in one transaction. A new subject
        /// takes the store's next SubjectID (set on inSubject); an existing one is updated and its
        /// child rows are written anew. A failure keeps the result in a file (WriteFailedSubjectToFile).
        /// </summary>
        private void AddSubject(Subject inSubject, bool inIsNew, bool inWaitForParent)
        {      
            DataSet aDS = new DataSet();
            SqlCeConnection aConnection = null;
            SqlCeTransaction aTrans = null;
            bool aCommit = false;
            // For an existing subject, this is the ID whose row is updated and whose child rows
            // are replaced; for a new one, it is replaced by the ID read back after the insert.
            int aSubjectID = inSubject.ID;
            try
            {
                Subjects aSubjects = new Subjects();
                aSubjects.Add(inSubject);
                // The one subject is turned into a DataSet so that the same row helpers the
                // archive copy uses can write it.
                aSubjects.SaveToDataSet(ref aDS);
                DataRow aRow = aDS.Tables[kMainSubjectsTable].Rows[0];
                // WaitingForParent comes from the argument, not from the subject.
                aRow[kWaitingForParentColName] = inWaitForParent;

                aConnection = DBConnection.OpenAndLockConnection();
                aTrans = DBConnection.BeginTransaction(aConnection);
                if (inIsNew)
                {
                    // A new subject is stored with InProgress false, while an update leaves the
                    // stored InProgress as it is.
                    aRow[kInProgressColName] = false;
                    InsertRow(aConnection, aTrans, kMainSubjectsTable, aRow, "SubjectID");
                    // The new ID is read back as the table's largest SubjectID, inside the same
                    // transaction as the insert.
                    aSubjectID = Convert.ToInt32(Scalar(aConnection, aTrans, "SELECT MAX(SubjectID) FROM " + kMainSubjectsTable));
                }
                else
                {
                    UpdateSubjectRow(aConnection, aTrans, aRow);
                    foreach (string aTable in new string[] { kMainSubjectAnswersTable, kMainSubjectScoresTable, kMainSubjectLocationsTable })
                    {
                        // The old answers, scores and locations are deleted first, so the inserts
                        // below write the full new set without duplicates.
                        Execute(aConnection, aTrans, string.Format("DELETE FROM {0} WHERE SubjectID = ?", aTable), aSubjectID);
                    }
                }
                // inOldID is null because the DataSet holds only this subject, so all its child
                // rows are taken and stamped with aSubjectID.
                InsertChildRows(aConnection, aTrans, aDS, kMainSubjectAnswersTable, kMainSubjectAnswersTable, null, aSubjectID);
                InsertChildRows(aConnection, aTrans, aDS, kMainSubjectScoresTable, kMainSubjectScoresTable, null, aSubjectID);
                InsertChildRows(aConnection, aTrans, aDS, kMainSubjectLocationsTable, kMainSubjectLocationsTable, null, aSubjectID);
                aCommit = true;
            }
            catch (Exception exc)
            {
                // The exception is not rethrown: the DataSet, possibly only partly filled, goes to
                // WriteFailedSubjectToFile, and finally rolls the transaction back.
                WriteFailedSubjectToFile(aDS, inSubject, exc);
            }
            finally
            {
                if (aTrans != null)
                    DBConnection.CloseTransaction(aTrans, aCommit);
                if (aConnection != null)
                    DBConnection.CloseAndUnlockConnection(aConnection);
            }
            // inSubject.ID changes only after a committed insert, so a failed save leaves the
            // subject's ID as it was.
            if (aCommit && inIsNew)
            {
                inSubject.ID = aSubjectID;
            }
        }

        #region row helpers

        /// <summary>The columns of a store table (no rows).</summary>
        private static DataTable GetTableSchema(SqlCeConnection inConnection, SqlCeTransaction inTrans, string inTable)
        {
            // WHERE 1 = 0 returns no rows, so Fill yields only the table's columns. The command is
            // bound to inTrans because it runs while that transaction is open.
            SqlCeCommand aSqlCmd = DBConnection.GetSqlCommand(inConnection);
            aSqlCmd.Transaction = inTrans;
            aSqlCmd.CommandText = string.Format("SELECT * FROM {0} WHERE 1 = 0", inTable);
            SqlCeDataAdapter aAdapter = new SqlCeDataAdapter(aSqlCmd);
            DataTable aTable = new DataTable(inTable);
            aAdapter.Fill(aTable);
            aSqlCmd.Dispose();
            return aTable;
        }

        /// <summary>
        /// Inserts the values of inRow into the table's columns of the same names, but inSkipColumn;
        /// a non-null inSubjectID stands for the row's SubjectID.
        /// </summary>
        private static void InsertRow(SqlCeConnection inConnection, SqlCeTransaction inTrans, string inTable, DataRow inRow, string inSkipColumn, object inSubjectID = null)
        {
            StringBuilder aColumns = new StringBuilder();
            StringBuilder aValues = new StringBuilder();
            SqlCeCommand aSqlCmd = DBConnection.GetSqlCommand(inConnection);
            aSqlCmd.Transaction = inTrans;
            // Walks the store table's columns rather than the row's, so only columns present in
            // both are written and store-only columns take their defaults. For example, a row with
            // SubjectID, Data and X against a table with SubjectID and Data, with a null
            // inSkipColumn and inSubjectID 41, gives 'INSERT INTO T ([SubjectID], [Data]) VALUES
            // (?, ?)' bound to 41 and the row's Data.
            foreach (DataColumn aColumn in GetTableSchema(inConnection, inTrans, inTable).Columns)
            {
                if (aColumn.ColumnName != inSkipColumn && inRow.Table.Columns.Contains(aColumn.ColumnName))
                {
                    aColumns.Append(aColumns.Length == 0 ? "[" : ", [").Append(aColumn.ColumnName).Append("]");
                    aValues.Append(aValues.Length == 0 ? "?" : ", ?");
                    // Parameters are added in the same order as the column list, which is how the
                    // '?' markers are matched.
                    aSqlCmd.Parameters.Add(DBConnection.GetParameter("@" + aColumn.ColumnName,
                        inSubjectID != null && aColumn.ColumnName == "SubjectID" ? inSubjectID : inRow[aColumn.ColumnName]));
                }
            }
            aSqlCmd.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", inTable, aColumns, aValues);
            DBConnection.ExecuteNonQuery(aSqlCmd);
            aSqlCmd.Dispose();
        }

        /// <summary>Writes a Subjects row over the stored one of its SubjectID (its upload mark stays).</summary>
        private static void UpdateSubjectRow(SqlCeConnection inConnection, SqlCeTransaction inTrans, DataRow inRow)
        {
            StringBuilder aSet = new StringBuilder();
            SqlCeCommand aSqlCmd = DBConnection.GetSqlCommand(inConnection);
            aSqlCmd.Transaction = inTrans;
            // Sets every shared column except SubjectID and the InProgress column, so the stored
            // InProgress survives the update.
            foreach (DataColumn aColumn in GetTableSchema(inConnection, inTrans, kMainSubjectsTable).Columns)
            {
                if (aColumn.ColumnName != "SubjectID" && aColumn.ColumnName != kInProgressColName && inRow.Table.Columns.Contains(aColumn.ColumnName))
                {
                    aSet.Append(aSet.Length == 0 ? "[" : ", [").Append(aColumn.ColumnName).Append("] = ?");
                    aSqlCmd.Parameters.Add(DBConnection.GetParameter("@" + aColumn.ColumnName, inRow[aColumn.ColumnName]));
                }
            }
            // Added last because it binds the last '?', the one in the WHERE clause after all the
            // SET markers.
            aSqlCmd.Parameters.Add(DBConnection.GetParameter("@Original_SubjectID", inRow["SubjectID"]));
            aSqlCmd.CommandText = string.Format("UPDATE {0} SET {1} WHERE SubjectID = ?", kMainSubjectsTable, aSet);
            DBConnection.ExecuteNonQuery(aSqlCmd);
            aSqlCmd.Dispose();
        }

        /// <summary>Inserts the rows of inDataSet's table inFromTable of subject inOldID (null: all its rows) into inToTable as rows of subject inNewID.</summary>
        private static void InsertChildRows(SqlCeConnection inConnection, SqlCeTransaction inTrans, DataSet inDataSet, string inFromTable, string inToTable, int? inOldID, int inNewID)
        {
            // A DataSet without the source table means there is nothing to copy.
            if (!inDataSet.Tables.Contains(inFromTable))
                return;
            foreach (DataRow aRow in inDataSet.Tables[inFromTable].Rows)
            {
                // Deleted rows are skipped because reading a deleted row's values throws. When
                // inOldID is set, only that subject's rows pass.
                if (aRow.RowState != DataRowState.Deleted && (inOldID == null || Convert.ToInt32(aRow["SubjectID"]) == inOldID.Value))
                {
                    // A null skip column keeps every shared column, and inNewID takes the place of
                    // the row's own SubjectID value.
                    InsertRow(inConnection, inTrans, inToTable, aRow, null, inNewID);
                }
            }
        }

        /// <summary>
        /// Runs one query inside inTrans and returns DBConnection.ExecuteScaler's object unchanged,
        /// leaving the conversion to the caller.
        /// </summary>
        private static object Scalar(SqlCeConnection inConnection, SqlCeTransaction inTrans, string inSql)
        {
            SqlCeCommand aSqlCmd = DBConnection.GetSqlCommand(inConnection);
            aSqlCmd.Transaction = inTrans;
            aSqlCmd.CommandText = inSql;
            object aRetVal = DBConnection.ExecuteScaler(aSqlCmd);
            aSqlCmd.Dispose();
            return aRetVal;
        }

        /// <summary>Runs inSql, whose "?" take inValues in their order.</summary>
        private static int Execute(SqlCeConnection inConnection, SqlCeTransaction inTrans, string inSql, params object[] inValues)
        {
            // Parameters are named @p0, @p1 and so on by index, and they bind to the '?' markers
            // in that order.
            SqlCeCommand aSqlCmd = DBConnection.GetSqlCommand(inConnection);
            aSqlCmd.Transaction = inTrans;
            aSqlCmd.CommandText = inSql;
            for (int i = 0; i < inValues.Length; i++)
            {
                aSqlCmd.Parameters.Add(DBConnection.GetParameter("@p" + i, inValues[i]));
            }
            // Returns whatever DBConnection.ExecuteNonQuery returns for the statement.
            int aRetVal = DBConnection.ExecuteNonQuery(aSqlCmd);
            aSqlCmd.Dispose();
            return aRetVal;
        }

        /// <summary>Runs the statements in one transaction; false (nothing changed) when one fails.</summary>
        private static bool ExecuteInTransaction(params string[] inStatements)
        {
            // An empty value list means every statement runs without parameters.
            return ExecuteInTransaction(new List<object>(), inStatements);
        }

        /// <summary>As ExecuteInTransaction, each statement's "?" taking inValues in their order.</summary>
        private static bool ExecuteInTransaction(List<object> inValues, params string[] inStatements)
        {
            bool aRetVal = false;
            SqlCeConnection aConnection = null;
            SqlCeTransaction aTrans = null;
            try
            {
                aConnection = DBConnection.OpenAndLockConnection();
                aTrans = DBConnection.BeginTransaction(aConnection);
                foreach (string aSql in inStatements)
                {
                    // Every statement gets the full list, so all the statements must take the same
                    // values in the same order. A throw stops the loop, and the later statements
                    // never run.
                    Execute(aConnection, aTrans, aSql, inValues.ToArray());
                }
                aRetVal = true;
            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard(exc);
            }
            finally
            {
                if (aTrans != null)
                    DBConnection.CloseTransaction(aTrans, aRetVal);
                if (aConnection != null)
                    DBConnection.CloseAndUnlockConnection(aConnection);
            }
            return aRetVal;
        }

        #endregion

        /// <summary>
        /// Reports a subject that could not be stored. It logs the exception under a short ticket,
        /// writes the DataSet as XML under GenInfo.FailedSubjectsPath when it has tables, and shows
        /// a message whose leading 1, 2 or 3 tells which path was taken. It catches everything, so
        /// it never throws back into AddSubject.
        /// </summary>
        private void WriteFailedSubjectToFile(DataSet inDS, Subject inSubject, Exception inEx)
        {
            // A GUID string in its usual 36-character form, cut from index 26, leaves its last 10
            // characters as the ticket. The log lines, the file name and the message all share it.
            string aTicket = System.Guid.NewGuid().ToString().Substring(26);
            string aSubjectID = "NA";

            string aFilePath;

            try
            {
                #region get subjectid
                // Reading the ID has its own try, so a failure here still lets the file be
                // written, with the ID left as NA.
                try
                {
                    if (inSubject != null)
                        aSubjectID = inSubject.ID.ToString();
                }
                catch (Exception exc2)
                {
                    Logger.AddTraceHard("**************WriteFailedSubjectToFile!!! Could not get subjectid Ticket:{0} Exception:{1}",
                                        aTicket, exc2);
                }
                #endregion

                Logger.AddTraceHard("**************WriteFailedSubjectToFile!!! Ticket:{0} SubjectID:{1} *********BEGIN******** Exception: {2} ",
                                       aTicket, aSubjectID, inEx);

                if (inDS != null && inDS.Tables.Count > 0)
                {
                    // The name is F_, a timestamp, the ticket and the subject ID joined by
                    // underscores, with the .sbj extension; the ticket keeps two failures in the
                    // same second apart.
                    aFilePath = Path.Combine(GenInfo.FailedSubjectsPath,
                                                string.Format("F_{0:yyyy_MM_dd_hh_mm_ss}_{1}_{2}.sbj",
                                                    System.DateTime.Now,
                                                    aTicket,
                                                    aSubjectID));

                    // if directory does not exist - create it
                    if (!Directory.Exists(GenInfo.FailedSubjectsPath))
                    {
                        // The folder is created on first use so that WriteXml has somewhere to
                        // write.
                        Directory.CreateDirectory(GenInfo.FailedSubjectsPath);
                    }

                    // save in dir
                    inDS.WriteXml(aFilePath);
                    

                    Logger.AddTraceHard("**************WriteFailedSubjectToFile!!! - Ticket:{0} SubjectID:{1} - File saved:{2} ",
                                            aTicket, aSubjectID, aFilePath);

                    MsgBox.Show(null, 
                        string.Format("1 - Failed to store result\r\nTicket: {0} SubjectID: {1}\r\nResult written to file:{2}", 
                                      aTicket, aSubjectID, aFilePath), 
                        "STG - Critical Error", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Exclamation, 
                        MessageBoxDefaultButton.Button1);

                }
                else
                {
                    // With no DataSet, or one without tables, nothing is written; only the log and
                    // the message record the ticket.
                    Logger.AddTraceHard("**************WriteFailedSubjectToFile!!! - Ticket:{0} SubjectID:{1} - no dataset",
                                               aTicket, aSubjectID);

                    MsgBox.Show(null,
                                   string.Format("2 - Failed to store result - No DataSet\r\nTicket: {0} SubjectID: {1}\r\n",
                                   aTicket, aSubjectID), 
                                   "STG - Critical Error", 
                                   MessageBoxButtons.OK, 
                                   MessageBoxIcon.Exclamation, 
                                   MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception exc3)
            {
                // Any failure in the steps above, such as creating the folder or writing the XML,
                // lands here with message 3, still showing the ticket and subject ID gathered so
                // far.
                Logger.AddTraceHard("**************WriteFailedSubjectToFile!!! Ticket:{0} SubjectID:{1} *********TOTAL******** Exception: {2}",
                                       aTicket, aSubjectID, exc3);

                MsgBox.Show(null,
                    string.Format("3 - Failed to store result - General\r\nTicket: {0} SubjectID: {1}\r\n",
                                  aTicket, aSubjectID), 
                                  "STG - Critical Error", 
                                  MessageBoxButtons.OK, 
                                  MessageBoxIcon.Exclamation, 
                                  MessageBoxDefaultButton.Button1);
            }     
        }
        #region private methods

        /// <summary>
        /// Sets InProgress to 1 or 0 through kSqlCmdFrmtUpdInProgress, filled with the mark and the
        /// mExcludedSubjectID and mDeletedSubjectID values, then narrows it with AND clauses.
        /// Guid.Empty for the survey or the surveyor means no filter on that column. The ID range
        /// is always applied, and errors are only logged, never reported to the caller.
        /// </summary>
        private void ToggleResultsMark(Guid inSurveyID, Guid inSurveyorID, bool inMark, int inMinSubjectIdOffset, int inMaxSubjectIdOffset)
        {
            string aCmd = string.Format(kSqlCmdFrmtUpdInProgress, inMark ? 1 : 0, mExcludedSubjectID, mDeletedSubjectID);
            if (inSurveyID != Guid.Empty)
                aCmd += string.Format(" AND SurveyID = '{0}'", inSurveyID.ToString());

            if (inSurveyorID != Guid.Empty)
                aCmd += string.Format(" AND SurveyorID = '{0}'", inSurveyorID.ToString());
         
            // For example, offsets 10 and 20 add ' AND SubjectID >= 10 AND SubjectID <= 20 ', so
            // both ends of the range are included.
            aCmd += string.Format(" AND SubjectID >= {0} AND SubjectID <= {1} ", inMinSubjectIdOffset, inMaxSubjectIdOffset);

            SqlCeConnection aConnection = null;
            SqlCeCommand aSqlCmd = null;

            try
            {
                // Open and Lock
                aConnection = DBConnection.OpenAndLockConnection();

                // execute
                aSqlCmd = DBConnection.GetSqlCommand(aConnection);
                aSqlCmd.CommandText = aCmd;
                DBConnection.ExecuteNonQuery(aSqlCmd);
            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard(exc);
            }
            finally
            {
                #region Cleanup
                if(aSqlCmd != null)
                    aSqlCmd.Dispose();

                //Clean Up
                if (aConnection != null)
                {
                    DBConnection.CloseAndUnlockConnection(aConnection);
                }
                #endregion
            }
        }

        /// <summary>
        /// Counts with the general filter; any null flag leaves that column unfiltered.
        /// </summary>
        private int GetResultsCount(Guid inSurveyID, Guid inSurveyorID, bool? inMarked, bool? inWaitForParent, int? inParentID, bool? inCompleted)
        {
            string aFilter = GetResultsFilter(inSurveyID, inSurveyorID, inMarked, inWaitForParent, inParentID, inCompleted);

            return this.GetResultsCount(aFilter);
        }

        /// <summary>
        /// Appends inFilter, which begins with ' WHERE (', straight onto kSqlCmdGetSubjectsCount.
        /// Returns 0 when the query fails or its result is not an int.
        /// </summary>
        private int GetResultsCount(string inFilter)
        {
            int aCount = 0;

            SqlCeCommand aSqlCmd = null;
            SqlCeConnection aConnection = null;
            try
            {
                // Open and Lock
                aConnection = DBConnection.OpenAndLockConnection();

                // comand
                aSqlCmd = DBConnection.GetSqlCommand(aConnection);
                aSqlCmd.CommandText = kSqlCmdGetSubjectsCount + inFilter;

                // execute
                object aObj = DBConnection.ExecuteScaler(aSqlCmd);

                if (aObj != null && aObj is int)
                {
                    aCount = (int)aObj;
                }
            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard(exc);
            }
            finally
            {
                #region Cleanup

                if (aSqlCmd != null)
                    aSqlCmd.Dispose();

                //Clean Up
                if (aConnection != null)
                {
                    DBConnection.CloseAndUnlockConnection(aConnection);
                }
                #endregion
            }

            return aCount;
        }

        /// <summary>
        /// The general filter with Completed unfiltered, plus an inclusive SubjectID range; for
        /// example, 5 and 9 keep IDs 5 through 9.
        /// </summary>
        private string GetResultsFilter(Guid inSurveyID, Guid inSurveyorID, bool? inMarked, int inMinSubjectIdOffset, int inMaxSubjectIdOffset, bool? inWaitForParent, int? inParentID)
        {
            string aFilter = GetResultsFilter(inSurveyID, inSurveyorID, inMarked, inWaitForParent, inParentID, null);
            aFilter += string.Format(" AND (SubjectID >= {0}) AND (SubjectID <= {1})", 
                                        inMinSubjectIdOffset, 
                                        inMaxSubjectIdOffset);

          
            return aFilter;
        }

        /// <summary>
        /// The general filter with Completed unfiltered, narrowed to one SubjectID; the new clause
        /// follows the closing ')' of the one before it directly.
        /// </summary>
        private string GetResultsFilter(Guid inSurveyID, Guid inSurveyorID, bool? inMarked, int inSubjectID, bool? inWaitForParent, int? inParentID)
        {
            string aFilter = GetResultsFilter(inSurveyID, inSurveyorID, inMarked, inWaitForParent, inParentID, null);
            aFilter += string.Format("AND (SubjectID = {0}) ", inSubjectID);          
           
            return aFilter;
        }

        /// <summary>
        /// Always starts with ' WHERE (' and a first condition, so every later clause can begin
        /// with ' AND'. For example, marked true, a survey ID, WaitForParent false and everything
        /// else null or empty give ' WHERE (InProgress = 1) AND (SurveyID = '…') AND
        /// (WaitingForParent = 0)'.
        /// </summary>
        private string GetResultsFilter(Guid inSurveyID, Guid inSurveyorID, 
                                        bool? inMarked, bool? inWaitForParent, 
                                        int? inParentID, bool? inCompleted)
        {
            // When inMarked is null the text has no {0}, so the Format below ignores its argument
            // and leaves '1 = 1' as it is.
            string aFilter = " WHERE (" + ((inMarked != null && inMarked.HasValue) ? 
                                            "InProgress = {0})" : "1 = 1)");
            aFilter = string.Format(aFilter, (inMarked != null && inMarked.HasValue && inMarked.Value) ? 1 : 0);

            // Guid.Empty means any survey here, and Guid.Empty for the surveyor below likewise
            // means any surveyor.
            if (inSurveyID != Guid.Empty)
            {
                aFilter += string.Format(" AND (SurveyID = '{0}')",
                                         inSurveyID.ToString());
            }

            if (inSurveyorID != Guid.Empty)
            {
                aFilter += string.Format(" AND (SurveyorID = '{0}')",
                                         inSurveyorID.ToString());
            }
                    
            if (inWaitForParent != null && inWaitForParent.HasValue)
            {
                aFilter += string.Format(" AND (WaitingForParent = {0})",
                                         inWaitForParent.Value ? 1 : 0);            
            }           

            if (inCompleted != null && inCompleted.HasValue)
            {
                aFilter += string.Format(" AND (Completed = {0})",
                                         inCompleted.Value ? 1 : 0);
            }

            if (inParentID != null && inParentID.HasValue)
            {
                aFilter += string.Format(" AND (ParentSubjectID = {0})",
                                         inParentID.Value.ToString());
            }
          
            return aFilter;
        }

        /// <summary>
        /// Each GetResults overload builds one filter and leaves the query to GetResults(string,
        /// bool, bool). The bool inMarked is always given, so the InProgress condition always
        /// applies, and Completed is never filtered.
        /// </summary>
        private DataSet GetResults(Guid inSurveyID, Guid inSurveyorID, bool inMarked, int inSubjectID, bool inOnlySubjectRows, bool? inWaitForParent, int? inParentID, bool inFromArchive)
        {
            string aFilter = GetResultsFilter(inSurveyID, inSurveyorID, inMarked, inSubjectID, inWaitForParent, inParentID);

            return GetResults(aFilter, inOnlySubjectRows, inFromArchive);
        }

        /// <summary>
        /// Same as the overload above, with no parent filter.
        /// </summary>
        private DataSet GetResults(Guid inSurveyID, Guid inSurveyorID, bool inMarked, int inSubjectID, bool inOnlySubjectRows, bool? inWaitForParent, bool inFromArchive)
        {
            string aFilter = GetResultsFilter(inSurveyID, inSurveyorID, inMarked, inSubjectID, inWaitForParent, null);

            return GetResults(aFilter, inOnlySubjectRows, inFromArchive);
        }

        /// <summary>
        /// All subjects matching the flags, with no SubjectID condition.
        /// </summary>
        private DataSet GetResults(Guid inSurveyID, Guid inSurveyorID, bool inMarked, bool inOnlySubjectRows, bool? inWaitForParent, int? inParentID, bool inFromArchive)
        {
            string aFilter = GetResultsFilter(inSurveyID, inSurveyorID, inMarked, inWaitForParent, inParentID, null);

            return GetResults(aFilter, inOnlySubjectRows, inFromArchive);
        }

        /// <summary>
        /// Subjects in the inclusive range from inMinSubjectIdOffset to inMaxSubjectIdOffset, with
        /// no parent filter.
        /// </summary>
        private DataSet GetResults(Guid inSurveyID, Guid inSurveyorID, bool inMarked, bool inOnlySubjectRows, int inMinSubjectIdOffset, int inMaxSubjectIdOffset, bool? inWaitForParent, bool inFromArchive)
        {
            string aFilter = GetResultsFilter(inSurveyID, inSurveyorID, inMarked, inMinSubjectIdOffset, inMaxSubjectIdOffset, inWaitForParent, null);

            return GetResults(aFilter, inOnlySubjectRows, inFromArchive);
        }

        #endregion
    }
}
