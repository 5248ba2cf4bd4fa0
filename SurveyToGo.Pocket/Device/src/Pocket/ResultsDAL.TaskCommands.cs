/*
 * Sets up the SQL Server Compact commands that move task data between DataSet tables and the
 * results file. It builds insert commands for the Tasks, UserTasks and TaskBatches tables, an
 * update keyed on TaskID for UserTasks, a due-date query and a delete by task ID. Every command is
 * created from the one connection passed in, so each one runs on that connection. The adapters
 * read each parameter's value from the row column named as its source column when Update runs,
 * while the two standalone commands get their values from the caller. Every SQL text uses
 * positional placeholders, so the order of each parameter list is the only link between a column
 * and its value.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace SurveyToGo.Pocket
{
	/// <summary>
	///	Provides methods for accessing data in the results file.
	/// </summary>
	public sealed partial class ResultsDAL
	{
        /// <summary>
        /// Builds every command that stores tasks, user tasks and task batches, plus the due-date
        /// select and the delete by task number. All three adapters must already exist before this
        /// runs, or the first TableMappings call throws a null reference. Each adapter also gets a
        /// "Table" mapping here, and a second mapping with that source name throws, so this should
        /// run only once per set of adapters.
        /// </summary>
        private void CreateTaskCommands(SqlCeConnection connection)
		{
            // The Fill result set, named "Table" by default, is loaded into and updated from the
            // DataTable "Tasks".
            mDbaTasks.TableMappings.Add("Table", "Tasks");

			// insert command
			mDbaTasks.InsertCommand = connection.CreateCommand();
            // The tabs and commas are only whitespace and separators inside one concatenated
            // string, so the result is a single statement. The closing parenthesis sits directly
            // against VALUES, which the parser accepts because parentheses already separate the
            // tokens. To check the counts, pair each column with its placeholder in turn: TaskID
            // takes the first "?" and ExtRefID the thirty-first. The uneven runs of tabs in the
            // VALUES list do not affect the SQL.
            mDbaTasks.InsertCommand.CommandText = "INSERT INTO Tasks" +
                                                  "\t(TaskID" +
                                                  ",\tBatchID" +
                                                  ",\tUserID" +
                                                  ",\tOrgID" +
                                                  ",\tCompleteDate" +
                                                  ",\tStatus" +
                                                  ", Name" +
                                                  ",\tLocationText" +
                                                  ",\tLocationStoreID" +
                                                  ",\tLocationUnique" +
                                                  ",\tInstanceID" +
                                                  ",\tCancelInstanceID" +
                                                  ",\tCancelCode" +
                                                  ", CancelText" +
                                                  ",\tDueDate" +
                                                  ",\tDayOrder" +
                                                  ",\tLinkedTaskID" +
                                                  ",\tType" +
                                                  ",\tSearchPatternCollectionID" +
                                                  ",\tFlags" +
                                                  ",\tSubjectID" +
                                                  ",\tRecordUpdateDate" +
                                                  ", LocationID" +
                                                  ", ScenarioID" +
                                                  ", ExtRefNum" +
                                                  ", FreeScenarioName" +
                                                  ", StartDate" +
                                                  ", RoundID" +
                                                  ", SurveyID" +
                                                  ", CommentText" +
                                                  ", ExtRefID" +
                                                  ")" +
                                                  "VALUES" +
                                                  "\t(?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t\t\t?" +
                                                  ",\t\t\t\t\t?" +
                                                  ",\t\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t\t\t\t\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ")";
			// SQL Server Compact binds "?" placeholders by position, not by name. The order of
			// these Add calls must therefore match the column list above, one for one: 31 columns,
			// 31 placeholders, 31 parameters. Inserting a column in the middle of the text without
			// adding its parameter at the same spot shifts every later value into the wrong
			// column. The mismatch may not raise an error if the types happen to convert.
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@TaskID", SqlDbType.Int, 4, "TaskID"));
			// Each constructor takes the parameter name, its type, a size and the DataRow column
			// to read. For Int the size is 4 and for DateTime it is 8, the byte widths of those
			// types. No row version is given, so the adapter reads the row's Current value, and an
			// edit made to the row before Update is what gets inserted.
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@BatchID", SqlDbType.Int, 4, "BatchID"));
			// A size of 0 on the text parameters leaves the length to be taken from each value, so
			// no fixed limit is set here.
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@UserID", SqlDbType.NVarChar, 0, "UserID"));
			// OrgID is the fourth column and the fourth parameter. The "@" names match the column
			// names only for readability and play no part in binding, so renaming one changes
			// nothing, while reordering one changes which column receives its value.
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@OrgID", SqlDbType.NVarChar, 0, "OrgID"));
			// A row with no completion date holds DBNull in CompleteDate. That value is sent as
			// NULL, and the insert then succeeds only if the table column accepts NULL.
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@CompleteDate", SqlDbType.DateTime, 8, "CompleteDate"));
			// Status is sixth in both the column list and this parameter list. If this call were
			// moved below Name, the sixth placeholder would receive the Name string and the
			// seventh would receive the status number. The Status column would then get text,
			// which fails unless the text happens to read as a number, while the Name column would
			// silently receive the number as text.
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int, 4, "Status"));
            mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 0, "Name"));
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@LocationText", SqlDbType.NVarChar, 0, "LocationText"));
			// LocationStoreID is bound as Int here, on UserTasks and on TaskBatches. The DataTable
			// column behind it is therefore expected to hold the same number type in all three
			// tables.
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@LocationStoreID", SqlDbType.Int, 4, "LocationStoreID"));
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@LocationUnique", SqlDbType.NVarChar, 0, "LocationUnique"));
			// InstanceID and CancelInstanceID are both Int and sit next to each other. Swapping
			// these two calls would raise no error and would store each value in the other column.
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@InstanceID", SqlDbType.Int, 4, "InstanceID"));
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@CancelInstanceID", SqlDbType.Int, 4, "CancelInstanceID"));
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@CancelCode", SqlDbType.Int, 4, "CancelCode"));
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@CancelText", SqlDbType.NVarChar, 0, "CancelText"));
			// The two parameters of the due-date query also name DueDate as their source column.
			// The value inserted here is therefore the one that query compares against.
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@DueDate", SqlDbType.DateTime, 8, "DueDate"));
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@DayOrder", SqlDbType.Int, 4, "DayOrder"));
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@LinkedTaskID", SqlDbType.Int, 4, "LinkedTaskID"));
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@Type", SqlDbType.Int, 4, "Type"));
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@SearchPatternCollectionID", SqlDbType.Int, 4, "SearchPatternCollectionID"));
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@Flags", SqlDbType.Int, 4, "Flags"));
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@SubjectID", SqlDbType.Int, 4, "SubjectID"));
			// RecordUpdateDate is inserted exactly as the row holds it. Nothing in these commands
			// stamps the current time, so the row must carry the date it should store.
			mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@RecordUpdateDate", SqlDbType.DateTime, 8, "RecordUpdateDate"));
            mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@LocationID", SqlDbType.Int, 4, "LocationID"));
            mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@ScenarioID", SqlDbType.Int, 4, "ScenarioID"));
            // ExtRefNum is text while ExtRefID, at the end of the list, is Int. They are separate
            // columns that are bound separately, and one is not derived from the other.
            mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@ExtRefNum", SqlDbType.NVarChar, 0, "ExtRefNum"));
            mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@FreeScenarioName", SqlDbType.NVarChar, 0, "FreeScenarioName"));
            mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@StartDate", SqlDbType.DateTime, 8, "StartDate"));
            // RoundID is the twenty-eighth entry and is followed by the Guid, the NText and the
            // final Int. These last four positions are where the Tasks and UserTasks lists start
            // to differ.
            mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@RoundID", SqlDbType.Int, 4, "RoundID"));
            // SurveyID is bound as a Guid, so the row value must be a Guid or DBNull, not a
            // string.
            mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@SurveyID", SqlDbType.UniqueIdentifier, 0, "SurveyID"));
            // CommentText is NText rather than NVarChar, so it is not bound to the NVarChar length
            // limit.
            mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@CommentText", SqlDbType.NText, 0, "CommentText"));
            // ExtRefID closes the list as the thirty-first entry. A column added after it needs
            // its name at the end of the column list, a "?" before the closing parenthesis and a
            // new call after this one, so the three counts stay equal.
            mDbaTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@ExtRefID", SqlDbType.Int, 4, "ExtRefID"));

            // User tasks map to the same "Tasks" DataTable name as assigned tasks. Both adapters
            // therefore read from and write into a table named "Tasks" in the DataSet, even though
            // this adapter writes to the UserTasks database table.
            mDbaUserTasks.TableMappings.Add("Table", "Tasks");

            // user tasks insert command
            mDbaUserTasks.InsertCommand = connection.CreateCommand();
            // The column list repeats the Tasks list in the same order and adds AppendCommentText
            // just before ExtRefID. The first thirty positions line up with the Tasks insert, and
            // only the last two differ. A change to a shared column therefore belongs in both
            // statements and in both parameter lists.
            mDbaUserTasks.InsertCommand.CommandText = "INSERT INTO UserTasks" +
                                                  "\t(TaskID" +
                                                  ",\tBatchID" +
                                                  ",\tUserID" +
                                                  ",\tOrgID" +
                                                  ",\tCompleteDate" +
                                                  ",\tStatus" +
                                                  ", Name" +
                                                  ",\tLocationText" +
                                                  ",\tLocationStoreID" +
                                                  ",\tLocationUnique" +
                                                  ",\tInstanceID" +
                                                  ",\tCancelInstanceID" +
                                                  ",\tCancelCode" +
                                                  ", CancelText" +
                                                  ",\tDueDate" +
                                                  ",\tDayOrder" +
                                                  ",\tLinkedTaskID" +
                                                  ",\tType" +
                                                  ",\tSearchPatternCollectionID" +
                                                  ",\tFlags" +
                                                  ",\tSubjectID" +
                                                  ",\tRecordUpdateDate" +
                                                  ", LocationID" +
                                                  ", ScenarioID" +
                                                  ", ExtRefNum" +
                                                  ", FreeScenarioName" +
                                                  ", StartDate" +
                                                  ", RoundID" +
                                                  ", SurveyID" +
                                                  ", CommentText" +
                                                  ", AppendCommentText" +
                                                  ", ExtRefID" +
                                                  ")" +
                                                  "VALUES" +
                                                  "\t(?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t\t\t?" +
                                                  ",\t\t\t\t\t?" +
                                                  ",\t\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t\t\t\t\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t\t\t?" +
                                                  ")";
            // Same positional rule as above, but this list has 32 entries. AppendCommentText sits
            // between CommentText and ExtRefID, matching the column list, and exists only on
            // UserTasks. Rows sent through this adapter need that column as well.
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@TaskID", SqlDbType.Int, 4, "TaskID"));
            // From here down, the entries mirror the Tasks insert parameters one for one, with the
            // same types and sizes. A DataRow shaped for Tasks therefore supplies every value
            // except AppendCommentText.
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@BatchID", SqlDbType.Int, 4, "BatchID"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@UserID", SqlDbType.NVarChar, 0, "UserID"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@OrgID", SqlDbType.NVarChar, 0, "OrgID"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@CompleteDate", SqlDbType.DateTime, 8, "CompleteDate"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int, 4, "Status"));
            // Name keeps the seventh position here as it does in the Tasks insert. That position
            // is the same in both lists because every column before AppendCommentText matches one
            // for one.
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 0, "Name"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@LocationText", SqlDbType.NVarChar, 0, "LocationText"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@LocationStoreID", SqlDbType.Int, 4, "LocationStoreID"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@LocationUnique", SqlDbType.NVarChar, 0, "LocationUnique"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@InstanceID", SqlDbType.Int, 4, "InstanceID"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@CancelInstanceID", SqlDbType.Int, 4, "CancelInstanceID"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@CancelCode", SqlDbType.Int, 4, "CancelCode"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@CancelText", SqlDbType.NVarChar, 0, "CancelText"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@DueDate", SqlDbType.DateTime, 8, "DueDate"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@DayOrder", SqlDbType.Int, 4, "DayOrder"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@LinkedTaskID", SqlDbType.Int, 4, "LinkedTaskID"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@Type", SqlDbType.Int, 4, "Type"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@SearchPatternCollectionID", SqlDbType.Int, 4, "SearchPatternCollectionID"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@Flags", SqlDbType.Int, 4, "Flags"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@SubjectID", SqlDbType.Int, 4, "SubjectID"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@RecordUpdateDate", SqlDbType.DateTime, 8, "RecordUpdateDate"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@LocationID", SqlDbType.Int, 4, "LocationID"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@ScenarioID", SqlDbType.Int, 4, "ScenarioID"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@ExtRefNum", SqlDbType.NVarChar, 0, "ExtRefNum"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@FreeScenarioName", SqlDbType.NVarChar, 0, "FreeScenarioName"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@StartDate", SqlDbType.DateTime, 8, "StartDate"));
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@RoundID", SqlDbType.Int, 4, "RoundID"));
            // SurveyID uses the same Guid binding as in the Tasks insert. A row holding a string
            // in this column fails on either table in the same way.
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@SurveyID", SqlDbType.UniqueIdentifier, 0, "SurveyID"));
            // CommentText is the thirtieth entry here, as it is in the Tasks insert. It remains
            // NText on both tables.
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@CommentText", SqlDbType.NText, 0, "CommentText"));
            // AppendCommentText is the thirty-first entry. Dropping this call would move
            // ExtRefID's value onto the AppendCommentText placeholder and leave the last
            // placeholder without a value.
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@AppendCommentText", SqlDbType.NText, 0, "AppendCommentText"));
            // ExtRefID is the thirty-second and last entry, matching the final "?" of the
            // UserTasks VALUES list.
            mDbaUserTasks.InsertCommand.Parameters.Add(new SqlCeParameter("@ExtRefID", SqlDbType.Int, 4, "ExtRefID"));
            //	user tasks Update command
            mDbaUserTasks.UpdateCommand = connection.CreateCommand();
            // TaskID is not in the SET list. Its placeholder is the last one, in the WHERE clause,
            // so its parameter must stay last in the list below: 31 SET values and then the key,
            // 32 in all.
            mDbaUserTasks.UpdateCommand.CommandText = "Update UserTasks" +
                                                  "\tSET BatchID = ?" +
                                                  ",\tUserID = ? " +
                                                  ",\tOrgID = ?" +
                                                  ",\tCompleteDate = ?" +
                                                  ",\tStatus = ?" +
                                                  ", Name = ?" +
                                                  ",\tLocationText = ?" +
                                                  ",\tLocationStoreID = ?" +
                                                  ",\tLocationUnique = ?" +
                                                  ",\tInstanceID = ?" +
                                                  ",\tCancelInstanceID = ?" +
                                                  ", CancelCode = ?" +
                                                  ", CancelText = ?" +
                                                  ",\tDueDate = ?" +
                                                  ",\tDayOrder = ?" +
                                                  ",\tLinkedTaskID = ?" +
                                                  ",\tType = ?" +
                                                  ",\tSearchPatternCollectionID = ?" +
                                                  ", Flags = ?" +
                                                  ",\tSubjectID = ?" +
                                                  ",\tRecordUpdateDate = ?" +
                                                  ", LocationID = ?" +
                                                  ", ScenarioID = ?" +
                                                  ", ExtRefNum = ?" +
                                                  ", FreeScenarioName = ?" +
                                                  ", StartDate = ?" +
                                                  ", RoundID = ?" +
                                                  ", SurveyID = ?" +
                                                  ", CommentText = ?" +
                                                  ", AppendCommentText = ?" +
                                                  ", ExtRefID = ?" +
                                                  " where TaskID = ?";
            // Parameters follow the SET order exactly. Moving or adding a column in the SET text
            // needs the same move here, or values land in the wrong columns.
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@BatchID", SqlDbType.Int, 4, "BatchID"));
            // UserID, like every SET parameter, is read from the row's Current version. The
            // statement therefore writes the edited values over the stored record.
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@UserID", SqlDbType.NVarChar, 0, "UserID"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@OrgID", SqlDbType.NVarChar, 0, "OrgID"));
            // Every listed column is written on each update, whether or not it changed in the row.
            // A value cleared to DBNull in memory therefore clears the stored value as well.
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@CompleteDate", SqlDbType.DateTime, 8, "CompleteDate"));
            // Status is the fifth SET value here but the sixth insert value. This is because
            // TaskID moves from the front of the insert list to the WHERE clause, so positions
            // cannot be copied between the insert and update lists without shifting them by one.
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int, 4, "Status"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 0, "Name"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@LocationText", SqlDbType.NVarChar, 0, "LocationText"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@LocationStoreID", SqlDbType.Int, 4, "LocationStoreID"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@LocationUnique", SqlDbType.NVarChar, 0, "LocationUnique"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@InstanceID", SqlDbType.Int, 4, "InstanceID"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@CancelInstanceID", SqlDbType.Int, 4, "CancelInstanceID"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@CancelCode", SqlDbType.Int, 4, "CancelCode"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@CancelText", SqlDbType.NVarChar, 0, "CancelText"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@DueDate", SqlDbType.DateTime, 8, "DueDate"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@DayOrder", SqlDbType.Int, 4, "DayOrder"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@LinkedTaskID", SqlDbType.Int, 4, "LinkedTaskID"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@Type", SqlDbType.Int, 4, "Type"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@SearchPatternCollectionID", SqlDbType.Int, 4, "SearchPatternCollectionID"));
            // Flags is the nineteenth SET value. Counting from BatchID as the first is the
            // quickest way to check that a parameter matches its "= ?" in the text.
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@Flags", SqlDbType.Int, 4, "Flags"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@SubjectID", SqlDbType.Int, 4, "SubjectID"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@RecordUpdateDate", SqlDbType.DateTime, 8, "RecordUpdateDate"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@LocationID", SqlDbType.Int, 4, "LocationID"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@ScenarioID", SqlDbType.Int, 4, "ScenarioID"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@ExtRefNum", SqlDbType.NVarChar, 0, "ExtRefNum"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@FreeScenarioName", SqlDbType.NVarChar, 0, "FreeScenarioName"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@StartDate", SqlDbType.DateTime, 8, "StartDate"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@RoundID", SqlDbType.Int, 4, "RoundID"));
            // SurveyID must be a Guid or DBNull on update too, so the same row column serves the
            // insert and the update unchanged.
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@SurveyID", SqlDbType.UniqueIdentifier, 0, "SurveyID"));
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@CommentText", SqlDbType.NText, 0, "CommentText"));
            // AppendCommentText is the thirtieth SET value, matching its place between CommentText
            // and ExtRefID in the text, and, like CommentText, it is NText.
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@AppendCommentText", SqlDbType.NText, 0, "AppendCommentText"));
            // ExtRefID is the thirty-first and last SET value. A new column goes before this point
            // in the text and here before the key, never after the key parameter. For example, a
            // row loaded with TaskID 17 and edited in memory to 42 produces "where TaskID = 17",
            // and the stored record keeps 17. If no record matches, the adapter by default raises
            // DBConcurrencyException for that row.
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@ExtRefID", SqlDbType.Int, 4, "ExtRefID"));
            // The key is read from the row's Original version. A row whose TaskID was changed in
            // memory still updates the database record it was loaded from, and the new TaskID
            // value is never written. If no row matches, the update affects zero rows.
            mDbaUserTasks.UpdateCommand.Parameters.Add(new SqlCeParameter("@TaskID", SqlDbType.Int, 4, false, 0, 0, "TaskID", DataRowVersion.Original, 0));

            // Used during deleting of the subjects from tasks db
            mCmdSelTaskToDue = connection.CreateCommand();
            // The query has two positional placeholders, one per half of the union. Both
            // parameters must be set, normally to the same date. Setting only the first leaves the
            // userTasks half unbound.
            mCmdSelTaskToDue.CommandText = kSqlCmdSelTasksToDate;
            // The parameter names differ only for readability. Binding is by position, so the
            // first parameter filters Tasks and the second filters userTasks.
            mCmdSelTaskToDue.Parameters.Add(new SqlCeParameter("@DueDateTasks", SqlDbType.DateTime, 8, "DueDate"));
            // Both parameters name DueDate as their source column, but that matters only when an
            // adapter fills them. Run directly, the command uses whatever Value the caller has
            // assigned to each parameter.
            mCmdSelTaskToDue.Parameters.Add(new SqlCeParameter("@DueDateUserTasks", SqlDbType.DateTime, 8, "DueDate"));

            // The command is kept in a field. It is built once and can run many times with a new
            // TaskID value each time, always on the connection given to this method.
            mCmdDelTaskByID = connection.CreateCommand();
            // Deleting a TaskID that does not exist affects zero rows and raises no error from the
            // statement itself.
            mCmdDelTaskByID.CommandText = kSqlCmdDelTaskByID;
            // The single placeholder in the delete text takes this one parameter. Its Value comes
            // from the caller, and the TaskID source column is used only if the command is handed
            // to an adapter.
            mCmdDelTaskByID.Parameters.Add(new SqlCeParameter("@TaskID", SqlDbType.Int, 4, "TaskID"));

            // Batch rows are expected in a DataTable named "TaskBatches".
            mDbaTaskBatches.TableMappings.Add("Table", "TaskBatches");

            // insert command
            mDbaTaskBatches.InsertCommand = connection.CreateCommand();
            // Batches get only an insert command in this method, with no update or key parameter.
            // The column order runs from BatchID to LocationStoreID, and the parameter list below
            // follows that order.
            mDbaTaskBatches.InsertCommand.CommandText = "INSERT INTO TaskBatches" +
                                                  "\t(BatchID" +
                                                  ",\tAssigner" +
                                                  ",\tOrgID" +
                                                  ",\tCreationDate" +
                                                  ",\tStatus" +
                                                  ", Behavior" +
                                                  ",\tVersion" +
                                                  ",\tName" +
                                                  ",\tDescription" +
                                                  ",\tUpdateDate" +
                                                  ",\tCompleteDate" +
                                                  ",\tFlags" +
                                                  ", ExtRefID" +
                                                  ", LocationStoreID" +
                                                  ")" +
                                                  "VALUES" +
                                                  "\t(?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t?" +
                                                  ",\t\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ",\t\t\t?" +
                                                  ")";
            // The positional order must match the TaskBatches column list: 14 columns, 14
            // placeholders, 14 parameters.
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@BatchID", SqlDbType.Int, 4, "BatchID"));
            // Assigner and OrgID are text sized from each value, as the text columns of the task
            // tables are.
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@Assigner", SqlDbType.NVarChar, 0, "Assigner"));
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@OrgID", SqlDbType.NVarChar, 0, "OrgID"));
            // CreationDate, UpdateDate and CompleteDate are all DateTime. Each one takes DBNull
            // from the row when it has no date, and the insert then succeeds only if its column
            // accepts NULL.
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@CreationDate", SqlDbType.DateTime, 8, "CreationDate"));
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int, 4, "Status"));
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@Behavior", SqlDbType.Int, 4, "Behavior"));
            // Version is stored as a plain Int read from the row, and this command does not
            // compute or increase it.
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@Version", SqlDbType.Int, 4, "Version"));
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 0, "Name"));
            // Description is NVarChar rather than NText, unlike CommentText on the task tables.
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@Description", SqlDbType.NVarChar, 0, "Description"));
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@UpdateDate", SqlDbType.DateTime, 8, "UpdateDate"));
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@CompleteDate", SqlDbType.DateTime, 8, "CompleteDate"));
            // Flags is the twelfth entry. It is followed by the text ExtRefID and the Int
            // LocationStoreID, which closes the list.
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@Flags", SqlDbType.Int, 4, "Flags"));
            // ExtRefID is text with a 128-character size on batches, while the task tables bind
            // ExtRefID as Int. The DataTable column types have to differ to match.
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@ExtRefID", SqlDbType.NVarChar, 128, "ExtRefID"));
            // LocationStoreID is the fourteenth and last entry, matching the final placeholder. It
            // is an Int, as it is on Tasks and UserTasks, so the same value type serves all three
            // tables.
            mDbaTaskBatches.InsertCommand.Parameters.Add(new SqlCeParameter("@LocationStoreID", SqlDbType.Int, 4, "LocationStoreID"));
		}
	}
}
