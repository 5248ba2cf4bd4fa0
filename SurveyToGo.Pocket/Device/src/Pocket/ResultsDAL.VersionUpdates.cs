/*
 * Upgrades the schema of the SQL CE results database one numbered step at a time.
 * UpdateDBVersion(connection, int) picks the case matching the given version and calls that
 * UpdateFromN method. Each UpdateFromN method opens the connection only when it is not already
 * open. It then removes, adds or creates columns and tables through helper methods, and ends by
 * calling a four-argument UpdateDBVersion overload with a version string, the number N+1 and an
 * updater name. Many steps remove the in-progress, waiting-for-parent and server-ID columns before
 * adding new ones, then add those three back after them. UpdateFrom0 catches and logs exceptions;
 * every other step here lets them reach the caller, after closing any connection it opened itself.
 */
using System;
using System.Data.SqlServerCe;

namespace SurveyToGo.Pocket
{
    /// <summary>
    /// A class that provides Results (subjects) data from a SQL CE DB.
    /// </summary>
    public sealed partial class ResultsDAL
    {     
        #region Database Management Methods

        /// <summary>
        /// Updates the database to the proper version
        /// </summary>
        /// <param name="inConnection"></param>
        /// <param name="inVersion"></param>
        private void UpdateDBVersion(SqlCeConnection inConnection, int inVersion)
        {
            // Runs at most one step per call. For example, inVersion 5 calls only UpdateFrom5,
            // which ends by passing 6 to the other overload. There is no default case, so a number
            // with no case, such as -1 or 33, matches nothing and the method returns without
            // touching the database.
            switch (inVersion)
            {
                case 0:
                    UpdateFrom0(inConnection);
                    break;
                case 1:
                    UpdateFrom1(inConnection);
                    break;
                case 2:
                    UpdateFrom2(inConnection);
                    break;
                case 3:
                    UpdateFrom3(inConnection);
                    break;
                case 4:
                    UpdateFrom4(inConnection);
                    break;
                case 5:
                    UpdateFrom5(inConnection);
                    break;
                case 6:
                    UpdateFrom6(inConnection);
                    break;
                case 7:
                    UpdateFrom7(inConnection);
                    break;
                case 8:
                    UpdateFrom8(inConnection);
                    break;
                case 9:
                    UpdateFrom9(inConnection);
                    break;
                case 10:
                    UpdateFrom10(inConnection);
                    break;
                case 11:
                    UpdateFrom11(inConnection);
                    break;
                case 12:
                    UpdateFrom12(inConnection);
                    break;
                case 13:
                    UpdateFrom13(inConnection);
                    break;
                case 14:
                    UpdateFrom14(inConnection);
                    break;
                case 15:
                    UpdateFrom15(inConnection);
                    break;
                case 16:
                    UpdateFrom16(inConnection);
                    break;
                case 17:
                    UpdateFrom17(inConnection);
                    break;
                case 18:
                    UpdateFrom18(inConnection);
                    break;
                case 19:
                    UpdateFrom19(inConnection);
                    break;
                case 20:
                    UpdateFrom20(inConnection);
                    break;
                case 21:
                    UpdateFrom21(inConnection);
                    break;
                case 22:
                    UpdateFrom22(inConnection);
                    break;
                case 23:
                    UpdateFrom23(inConnection);
                    break;
                case 24:
                    UpdateFrom24(inConnection);
                    break;
                case 25:
                    UpdateFrom25(inConnection);
                    break;
                case 26:
                    UpdateFrom26(inConnection);
                    break;
                case 27:
                    UpdateFrom27(inConnection);
                    break;
                case 28:
                    UpdateFrom28(inConnection);
                    break;
                case 29:
                    UpdateFrom29(inConnection);
                    break;
                case 30:
                    UpdateFrom30(inConnection);
                    break;
                case 31:
                    UpdateFrom31(inConnection);
                    break;
                case 32:
                    UpdateFrom32(inConnection);
                    break;
            }
        }

        /// <summary>
        /// Brings a 0 version up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom0(SqlCeConnection inConnection)
        {
            // Set only when this method calls Open() itself, so the finally block closes a
            // connection it opened and leaves a caller's already open connection open.
            bool _bnOpenedConnection = false;

            try
            {
                // Any state other than Open leads to an Open() call here; an already open
                // connection is used as it is and stays open afterwards.
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // Ten Nml columns are removed from the answers table, and five of the same Nml
                // extra columns from the subjects table.
                RemoveColumn(inConnection, kMainSubjectAnswersTable, "NmlQuestionType");
                RemoveColumn(inConnection, kMainSubjectAnswersTable, "NmlOpenFieldNumber");
                RemoveColumn(inConnection, kMainSubjectAnswersTable, "NmlFieldNumber");
                RemoveColumn(inConnection, kMainSubjectAnswersTable, "NmlSubjectNumbers");
                RemoveColumn(inConnection, kMainSubjectAnswersTable, "NmlOptionNumbers");
                RemoveColumn(inConnection, kMainSubjectAnswersTable, "NmlExtraInt1");
                RemoveColumn(inConnection, kMainSubjectAnswersTable, "NmlExtraInt2");
                RemoveColumn(inConnection, kMainSubjectAnswersTable, "NmlExtraText1");
                RemoveColumn(inConnection, kMainSubjectAnswersTable, "NmlExtraText2");
                RemoveColumn(inConnection, kMainSubjectAnswersTable, "NmlExtraFlags");
                RemoveColumn(inConnection, kMainSubjectsTable, "NmlExtraInt1");
                RemoveColumn(inConnection, kMainSubjectsTable, "NmlExtraInt2");
                RemoveColumn(inConnection, kMainSubjectsTable, "NmlExtraText1");
                RemoveColumn(inConnection, kMainSubjectsTable, "NmlExtraText2");
                RemoveColumn(inConnection, kMainSubjectsTable, "NmlExtraFlags");
                // kInProgressColName is removed here only so that it can be added again below,
                // after the three other new subjects columns.
                RemoveColumn(inConnection, kMainSubjectsTable, kInProgressColName);

                // The upload-time and SubjectData columns pass an empty string with a trailing
                // true. Flags and kInProgressColName pass "0" and no sixth argument.
                AddColumn(inConnection, kMainSubjectsTable, kUploadTimeColName, "datetime", string.Empty, true);
                AddColumn(inConnection, kMainSubjectsTable, "Flags", "int", "0");
                AddColumn(inConnection, kMainSubjectsTable, "SubjectData", "nvarchar (64)", string.Empty, true);
                // Added back last, so it follows the columns added just before it.
                AddColumn(inConnection, kMainSubjectsTable, kInProgressColName, "bit", "0");

                // Step 0 is the only step that runs kTblCreateVersion, and it uses its own
                // SqlCeCommand rather than CreateCommand. The statement executes before the
                // UpdateDBVersion call that follows it.
                SqlCeCommand _cmd = new SqlCeCommand(kTblCreateVersion, inConnection);
                _cmd.ExecuteNonQuery();

                // Passes the text "1.5.0" with the number 1, so a database handled at version 0 is
                // reported onward as version 1. The call is inside the try, so a failure in any
                // command above skips it.
                UpdateDBVersion(inConnection, "1.5.0", 1, kCurrDBUpdater);
            }
            catch (Exception _exc)
            {
                // Any exception from Open() or from the steps above is logged and not rethrown, so
                // UpdateFrom0 returns normally even when the step failed part way.
                Logger.AddExceptionTraceHard(_exc);
            }
            finally
            {
                // Runs after the logging catch too, so a failed step still closes a connection
                // that this method opened.
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 1 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom1(SqlCeConnection inConnection)
        {
            // Same ownership flag as in UpdateFrom0: it becomes true only when Open() is called
            // here.
            bool _bnOpenedConnection = false;

            // This try has a finally but no catch. An exception from any helper goes to the caller
            // once the finally block has closed a connection opened here.
            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // Removed first so that it is added again after SubjectData, the one new column in
                // this step.
                RemoveColumn(inConnection, kMainSubjectsTable, kInProgressColName);

                // UpdateFrom0 adds SubjectData with the same type and arguments as this call.
                AddColumn(inConnection, kMainSubjectsTable, "SubjectData", "nvarchar (64)", string.Empty, true);
                AddColumn(inConnection, kMainSubjectsTable, kInProgressColName, "bit", "0");

                // Passes 2, the step number plus one. The same step-plus-one rule holds for every
                // UpdateFromN here.
                UpdateDBVersion(inConnection, "1.5.2", 2, kCurrDBUpdater);
            }
            finally
            {
                // Reached on success and on failure alike; it closes only a connection this method
                // opened.
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 2 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom2(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // The in-progress column is taken out before the six new subjects columns go in,
                // then restored after them.
                RemoveColumn(inConnection, kMainSubjectsTable, kInProgressColName);

                // SurveyVersion passes "0" together with the trailing true that the empty-string
                // columns also pass. Status passes "-1" with no sixth argument.
                AddColumn(inConnection, kMainSubjectsTable, "SurveyVersion", "int", "0", true);
                AddColumn(inConnection, kMainSubjectsTable, "ClientSTGVersion", "nvarchar (64)", string.Empty, true);
                AddColumn(inConnection, kMainSubjectsTable, "SurveyorComment", "ntext", string.Empty, true);
                AddColumn(inConnection, kMainSubjectsTable, "ReviewerComment", "ntext", string.Empty, true);
                AddColumn(inConnection, kMainSubjectsTable, "Status", "int", "-1");
                AddColumn(inConnection, kMainSubjectsTable, "ReviewTime", "datetime", string.Empty, true);
                // Re-added last, after the six new columns.
                AddColumn(inConnection, kMainSubjectsTable, kInProgressColName, "bit", "0");

                // Passes 3.
                UpdateDBVersion(inConnection, "1.7.1", 3, kCurrDBUpdater);
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 3 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom3(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // One command object from CreateCommand is reused by swapping CommandText. It runs
                // three table-creation statements in order: tasks, task batches, then user tasks.
                SqlCeCommand _cmd = inConnection.CreateCommand();
                _cmd.CommandText = kTblCreateStrTasks;
                _cmd.ExecuteNonQuery();

                _cmd.CommandText = kTblCreateStrTaskBatches;
                _cmd.ExecuteNonQuery();

                // If any of the three statements throws, the tables created before it remain and
                // UpdateDBVersion below is not reached.
                _cmd.CommandText = kTblCreateStrUserTasks;
                _cmd.ExecuteNonQuery();

                // Passes 4. This step only creates tables and does not alter any existing one.
                UpdateDBVersion(inConnection, "1.9.1", 4, kCurrDBUpdater);
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 4 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom4(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                SqlCeCommand _cmd = inConnection.CreateCommand();
                // string.Format puts the table name into kTblCreateStrSubjectsScoresFmt.
                // UpdateFrom5 runs the same format again for this table, and UpdateFrom14 uses it
                // for the archive scores table.
                _cmd.CommandText = string.Format(kTblCreateStrSubjectsScoresFmt, kMainSubjectScoresTable);
                _cmd.ExecuteNonQuery();

                // Passes 5.
                UpdateDBVersion(inConnection, "1.9.2", 5, kCurrDBUpdater);
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 5 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom5(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // The scores table is passed to DropTable and then created again from the same
                // format string that UpdateFrom4 used. The drop comes first because the create
                // statement uses the same table name.
                DropTable(inConnection, kMainSubjectScoresTable);

                SqlCeCommand _cmd = inConnection.CreateCommand();
                _cmd.CommandText = string.Format(kTblCreateStrSubjectsScoresFmt, kMainSubjectScoresTable);
                _cmd.ExecuteNonQuery();

                // Only the in-progress column is moved here. Five subjects columns are added ahead
                // of it before it is re-added.
                RemoveColumn(inConnection, kMainSubjectsTable, kInProgressColName);

                // LocationID and LocationStoreID pass "-1", ParentSubjectID and RoundID pass "0",
                // and SerBag is an ntext column with an empty string and true.
                AddColumn(inConnection, kMainSubjectsTable, "LocationID", "int", "-1");
                AddColumn(inConnection, kMainSubjectsTable, "LocationStoreID", "int", "-1");
                AddColumn(inConnection, kMainSubjectsTable, "ParentSubjectID", "int", "0");
                AddColumn(inConnection, kMainSubjectsTable, "RoundID", "int", "0");
                AddColumn(inConnection, kMainSubjectsTable, "SerBag", "ntext", string.Empty, true);
                AddColumn(inConnection, kMainSubjectsTable, kInProgressColName, "bit", "0");

                // No column is removed and re-added on the answers table in this step; its three
                // new columns are simply added to the end.
                AddColumn(inConnection, kMainSubjectAnswersTable, "Flags", "int", "0");
                AddColumn(inConnection, kMainSubjectAnswersTable, "TimeStamp", "datetime", string.Empty, true);
                AddColumn(inConnection, kMainSubjectAnswersTable, "OldData", "ntext", string.Empty, true);

                // Passes 6.
                UpdateDBVersion(inConnection, "1.13.3", 6, kCurrDBUpdater);
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 6 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom6(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // Only kInProgressColName exists to be moved at this point.
                // kWaitingForParentColName and kServerIDColName are first added in this step,
                // right after it.
                RemoveColumn(inConnection, kMainSubjectsTable, kInProgressColName);

                // Version is an int column given "0". It is added before the three trailing
                // columns.
                AddColumn(inConnection, kMainSubjectsTable, "Version", "int", "0");
                AddColumn(inConnection, kMainSubjectsTable, kInProgressColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kServerIDColName, "int", "-1");

                // Passes 7.
                UpdateDBVersion(inConnection, "1.13.5", 7, kCurrDBUpdater);
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 7 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom7(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // All three trailing columns are removed before the new columns and added back
                // after them, in the order in-progress, waiting-for-parent, server ID.
                // UpdateFrom9, 11, 12, 15 and 16 repeat this pattern on the main subjects table.
                RemoveColumn(inConnection, kMainSubjectsTable, kInProgressColName);
                RemoveColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName);
                RemoveColumn(inConnection, kMainSubjectsTable, kServerIDColName);

                // VisitStart, VisitEnd and ExtRefNum pass an empty string with true. ScenarioID
                // passes "-1", like LocationID in UpdateFrom5.
                AddColumn(inConnection, kMainSubjectsTable, "VisitStart", "datetime", string.Empty, true);
                AddColumn(inConnection, kMainSubjectsTable, "VisitEnd", "datetime", string.Empty, true);
                AddColumn(inConnection, kMainSubjectsTable, "ExtRefNum", "ntext", string.Empty, true);
                AddColumn(inConnection, kMainSubjectsTable, "ScenarioID", "int", "-1");
                AddColumn(inConnection, kMainSubjectsTable, kInProgressColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kServerIDColName, "int", "-1");

                // Passes 8. Here the updater argument is a literal string instead of
                // kCurrDBUpdater, which does not change the number passed.
                UpdateDBVersion(inConnection, "1.13.6", 8, "Ben");
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 8 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom8(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // Runs kTblCreateStrSubjectsAttachments, a fixed statement with no table name
                // substituted into it.
                SqlCeCommand _cmd = inConnection.CreateCommand();
                _cmd.CommandText = kTblCreateStrSubjectsAttachments;
                _cmd.ExecuteNonQuery();

                // Passes 9.
                UpdateDBVersion(inConnection, "1.13.7", 9, kCurrDBUpdater);
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 9 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom9(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // Same trailing-column move as in UpdateFrom7, this time around a single new bit
                // column, Test, given "0".
                RemoveColumn(inConnection, kMainSubjectsTable, kInProgressColName);
                RemoveColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName);
                RemoveColumn(inConnection, kMainSubjectsTable, kServerIDColName);

                AddColumn(inConnection, kMainSubjectsTable, "Test", "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kInProgressColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kServerIDColName, "int", "-1");

                // Passes 10.
                UpdateDBVersion(inConnection, "1.13.8", 10, "Ben");
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 10 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom10(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                SqlCeCommand _cmd = inConnection.CreateCommand();
                // Creates the main locations table from kTblCreateStrSubjectLocationFmt using
                // kMainSubjectLocationsTable as the name. UpdateFrom14 reuses this format for the
                // archive locations table.
                _cmd.CommandText = string.Format(kTblCreateStrSubjectLocationFmt, kMainSubjectLocationsTable);
                _cmd.ExecuteNonQuery();

                // Passes 11.
                UpdateDBVersion(inConnection, "1.13.9", 11, "Ben");
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 11 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom11(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // The three trailing columns are moved so the three numeric columns below come
                // before them.
                RemoveColumn(inConnection, kMainSubjectsTable, kInProgressColName);
                RemoveColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName);
                RemoveColumn(inConnection, kMainSubjectsTable, kServerIDColName);

                // The numeric columns pass "" and true, the same as string.Empty elsewhere.
                // Precision 16 with scale 9 leaves 7 digits before the decimal point, so a value
                // such as 1234567.123456789 fits but 12345678.0 does not.
                AddColumn(inConnection, kMainSubjectsTable, "QAScore", "numeric (16, 9)", "", true);
                AddColumn(inConnection, kMainSubjectsTable, "Latitude", "numeric (16, 9)", "", true);
                AddColumn(inConnection, kMainSubjectsTable, "Longitude", "numeric (16, 9)", "", true);
                AddColumn(inConnection, kMainSubjectsTable, kInProgressColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kServerIDColName, "int", "-1");

                // Passes 12.
                UpdateDBVersion(inConnection, "1.14.2", 12, "Ben");
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 12 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom12(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                RemoveColumn(inConnection, kMainSubjectsTable, kInProgressColName);
                RemoveColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName);
                RemoveColumn(inConnection, kMainSubjectsTable, kServerIDColName);

                // OrigUTCMins is a smallint given "32767", the largest value a smallint can hold.
                // It is added before the three trailing columns are restored.
                AddColumn(inConnection, kMainSubjectsTable, "OrigUTCMins", "smallint", "32767");
                AddColumn(inConnection, kMainSubjectsTable, kInProgressColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kServerIDColName, "int", "-1");

                // Passes 13.
                UpdateDBVersion(inConnection, "1.14.11", 13, "Ben");
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 13 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom13(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // The table is named by the literal "SubjectAttachments" rather than a constant.
                // AddColumnFail is used to add an int column named type with "-1", and nothing is
                // removed first.
                AddColumnFail(inConnection, "SubjectAttachments", "type", "int", "-1");

                // Passes 14.
                UpdateDBVersion(inConnection, "1.14.12", 14, kCurrDBUpdater);
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 14 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom14(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // Builds four archive tables. The subjects and answers formats are filled with the
                // archive names here; the scores and locations formats are the same ones used for
                // the main tables in UpdateFrom5 and UpdateFrom10.
                SqlCeCommand _cmd = inConnection.CreateCommand();
                _cmd.CommandText = string.Format(kTblCreateStrSubjectsFmt, kArchiveSubjectsTable);
                _cmd.ExecuteNonQuery();

                _cmd.CommandText = string.Format(kTblCreateStrSubjectsAnswersFmt, kArchiveSubjectAnswersTable);
                _cmd.ExecuteNonQuery();

                _cmd.CommandText = string.Format(kTblCreateStrSubjectsScoresFmt, kArchiveSubjectScoresTable);
                _cmd.ExecuteNonQuery();

                _cmd.CommandText = string.Format(kTblCreateStrSubjectLocationFmt, kArchiveSubjectLocationsTable);
                _cmd.ExecuteNonQuery();

                // Passes 15, and only if all four create statements succeeded.
                UpdateDBVersion(inConnection, "1.14.13", 15, kCurrDBUpdater);
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 15 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom15(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // Same trailing-column move as in UpdateFrom7, around FreeScenarioName, an
                // nvarchar (128) column given an empty string with true.
                RemoveColumn(inConnection, kMainSubjectsTable, kInProgressColName);
                RemoveColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName);
                RemoveColumn(inConnection, kMainSubjectsTable, kServerIDColName);

                AddColumn(inConnection, kMainSubjectsTable, "FreeScenarioName", "nvarchar (128)", string.Empty, true);
                AddColumn(inConnection, kMainSubjectsTable, kInProgressColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kServerIDColName, "int", "-1");

                // Passes 16.
                UpdateDBVersion(inConnection, "1.15.2", 16, "Ben");
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 16 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom16(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                RemoveColumn(inConnection, kMainSubjectsTable, kInProgressColName);
                RemoveColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName);
                RemoveColumn(inConnection, kMainSubjectsTable, kServerIDColName);

                // SubjectState and SID pass "-1". UniqueNum passes Guid.Empty as text wrapped in
                // single quotes, while int columns get bare numbers such as "-1".
                AddColumn(inConnection, kMainSubjectsTable, "SubjectState", "int", "-1");
                AddColumn(inConnection, kMainSubjectsTable, "SID", "int", "-1");
                AddColumn(inConnection, kMainSubjectsTable, "UniqueNum", "uniqueidentifier", "'" + Guid.Empty.ToString() + "'");
                AddColumn(inConnection, kMainSubjectsTable, kInProgressColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kWaitingForParentColName, "bit", "0");
                AddColumn(inConnection, kMainSubjectsTable, kServerIDColName, "int", "-1");

                // Passes 17.
                UpdateDBVersion(inConnection, "1.15.3", 17, "Ben");
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 17 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom17(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // SubjectAnswerChangePKFrom17 is applied to the main answers table and then to the
                // archive answers table, before any archive subjects columns are changed.
                SubjectAnswerChangePKFrom17(inConnection, kMainSubjectAnswersTable);
                SubjectAnswerChangePKFrom17(inConnection, kArchiveSubjectAnswersTable);

                // This time the three trailing columns move on the archive subjects table rather
                // than the main one.
                RemoveColumn(inConnection, kArchiveSubjectsTable, kInProgressColName);
                RemoveColumn(inConnection, kArchiveSubjectsTable, kWaitingForParentColName);
                RemoveColumn(inConnection, kArchiveSubjectsTable, kServerIDColName);

                // These are the columns that UpdateFrom15 and UpdateFrom16 added to the main
                // subjects table. They go through AddColumnFail, and UniqueNum gets an empty
                // string with true instead of the quoted Guid.Empty used in UpdateFrom16.
                AddColumnFail(inConnection, kArchiveSubjectsTable, "FreeScenarioName", "nvarchar (128)", string.Empty, true);
                AddColumnFail(inConnection, kArchiveSubjectsTable, "SubjectState", "int", "-1");
                AddColumnFail(inConnection, kArchiveSubjectsTable, "SID", "int", "-1");
                AddColumnFail(inConnection, kArchiveSubjectsTable, "UniqueNum", "uniqueidentifier", string.Empty, true);
                // The trailing three are restored with plain AddColumn, after the four archive
                // columns above.
                AddColumn(inConnection, kArchiveSubjectsTable, kInProgressColName, "bit", "0");
                AddColumn(inConnection, kArchiveSubjectsTable, kWaitingForParentColName, "bit", "0");
                AddColumn(inConnection, kArchiveSubjectsTable, kServerIDColName, "int", "-1");

                // Passes 18.
                UpdateDBVersion(inConnection, "1.16.1", 18, "Ben");
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 18 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom18(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // InternalComment goes into the main subjects table with AddColumn and into the
                // archive subjects table with AddColumnFail. UpdateFrom21, UpdateFrom22 and
                // UpdateFrom23 use the same pairing, and none of these four steps moves the
                // trailing columns.
                AddColumn(inConnection, kMainSubjectsTable, "InternalComment", "ntext", string.Empty, true);
                AddColumnFail(inConnection, kArchiveSubjectsTable, "InternalComment", "ntext", string.Empty, true);

                // Passes 19.
                UpdateDBVersion(inConnection, "1.16.2", 19, kCurrDBUpdater);
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 19 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom19(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // Runs kTblCreateStrMiscData, a fixed statement with no table name substituted; no
                // existing table is altered.
                SqlCeCommand _cmd = inConnection.CreateCommand();
                _cmd.CommandText = kTblCreateStrMiscData;
                _cmd.ExecuteNonQuery();

                // Passes 20.
                UpdateDBVersion(inConnection, "1.17.0", 20, kCurrDBUpdater);
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 20 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom20(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // Tasks and UserTasks are named by literal strings and get the same six columns,
                // with the same types and values, in the same order. The int columns pass "-1" and
                // the text and date columns an empty string with true.
                AddColumn(inConnection, "Tasks", "LocationID", "int", "-1");
                AddColumn(inConnection, "Tasks", "ScenarioID", "int", "-1");
                AddColumn(inConnection, "Tasks", "ExtRefNum", "nvarchar (128)", string.Empty, true);
                AddColumn(inConnection, "Tasks", "FreeScenarioName", "nvarchar (128)", string.Empty, true);
                AddColumn(inConnection, "Tasks", "StartDate", "datetime", string.Empty, true);
                AddColumn(inConnection, "Tasks", "RoundID", "int", "-1");

                AddColumn(inConnection, "UserTasks", "LocationID", "int", "-1");
                AddColumn(inConnection, "UserTasks", "ScenarioID", "int", "-1");
                AddColumn(inConnection, "UserTasks", "ExtRefNum", "nvarchar (128)", string.Empty, true);
                AddColumn(inConnection, "UserTasks", "FreeScenarioName", "nvarchar (128)", string.Empty, true);
                AddColumn(inConnection, "UserTasks", "StartDate", "datetime", string.Empty, true);
                AddColumn(inConnection, "UserTasks", "RoundID", "int", "-1");

                // Passes 21.
                UpdateDBVersion(inConnection, "1.17.1", 21, "Benjamin");
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 21 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom21(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // Each answers column is added to the main table first and then to the archive
                // table through AddColumnFail.
                AddColumn(inConnection, kMainSubjectAnswersTable, "AnswerComment", "ntext", string.Empty, true);
                AddColumnFail(inConnection, kArchiveSubjectAnswersTable, "AnswerComment", "ntext", string.Empty, true);

                // TopicsOrder is nvarchar (1024), the longest nvarchar length in these steps,
                // while AnswerComment is ntext.
                AddColumn(inConnection, kMainSubjectAnswersTable, "TopicsOrder", "nvarchar (1024)", string.Empty, true);
                AddColumnFail(inConnection, kArchiveSubjectAnswersTable, "TopicsOrder", "nvarchar (1024)", string.Empty, true);

                // Passes 22.
                UpdateDBVersion(inConnection, "1.17.2", 22, "Benjamin");
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 22 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom22(SqlCeConnection inConnection)
        {   
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // ScaleID and TopicScaleID pass "-5", unlike the "-1" or "0" given to the other
                // int columns in these steps.
                AddColumn(inConnection, kMainSubjectAnswersTable, "ScaleID", "int", "-5");
                AddColumnFail(inConnection, kArchiveSubjectAnswersTable, "ScaleID", "int", "-5");

                AddColumn(inConnection, kMainSubjectAnswersTable, "TopicScaleID", "int", "-5");
                AddColumnFail(inConnection, kArchiveSubjectAnswersTable, "TopicScaleID", "int", "-5");


                // Passes 23.
                UpdateDBVersion(inConnection, "1.18.2", 23, "Benjamin");
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        /// <summary>
        /// Starts a version 23 up to the current version
        /// </summary>
        /// <param name="inConnection"></param>
        private void UpdateFrom23(SqlCeConnection inConnection)
        {
            bool _bnOpenedConnection = false;

            try
            {
                if (inConnection.State != System.Data.ConnectionState.Open)
                {
                    inConnection.Open();
                    _bnOpenedConnection = true;
                }

                // RunningIndex passes "-1" on both subjects tables, with the main table first.
                AddColumn(inConnection, kMainSubjectsTable, "RunningIndex", "int", "-1");
                AddColumnFail(inConnection, kArchiveSubjectsTable, "RunningIndex", "int", "-1");

                // Passes 24, which UpdateDBVersion(int) routes to case 24.
                UpdateDBVersion(inConnection, "1.20.0", 24, "Benjamin");
            }
            finally
            {
                if (_bnOpenedConnection)
                {
                    inConnection.Close();
                }
            }
        }

        #endregion
    }
}
