/*
 * Builds the parameterised INSERT statements that SQL Server Compact uses to store survey results.
 * There is one for a subject row, a variant of it that also writes ServerID, one for a subject's
 * answers and one for its scores. Each method formats the target table name into a fixed column
 * list with one positional ? marker per column. It then appends one SqlCeParameter per column in
 * the same order, each tied to the DataRow column it takes its value from. The adapter-based
 * methods fill the InsertCommand of an adapter the caller supplies; the ServerID variant fills a
 * bare SqlCeCommand instead. None of the methods opens a connection or runs any SQL itself.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace SurveyToGo.Pocket
{
	public sealed partial class ResultsDAL
	{
        /// <summary>
        /// Prepares the adapter's InsertCommand for a subject table, so that a later Update on the
        /// adapter writes each newly added row across 52 columns. ioAdapter.InsertCommand is read
        /// here, not created, so it has to exist beforehand or the first line throws
        /// NullReferenceException. Parameters.Add appends to whatever is already there, so this
        /// must run only once per command: a second call would leave 104 parameters against 52
        /// markers.
        /// </summary>
        private void CreateSubjectInsertCmd(SqlCeDataAdapter ioAdapter, string inTableName)
		{
			// The table name goes in through string.Format because an identifier cannot be passed
			// as a parameter. The rest of the text contains no braces, so {0} is the only
			// substitution. TimeStamp is double-quoted so that SQL Server Compact reads it as a
			// column name rather than the TIMESTAMP keyword. The tabs and spaces around the ?
			// markers are only layout and do not change how the statement parses.
			ioAdapter.InsertCommand.CommandText  = 
				string.Format(
					"insert into {0}" +
					"	(Name," +
					"	\"TimeStamp\"," +
					"	SurveyID," +
					"	SurveyorID," +
					"	Deleted," +
					"	Updated," +
					"	Completed," +
					"	LastVisitedQuesIdx," +
					"	InstanceID," +
					"	UserUnique," +
					"	SubSubjStoreID," +
					"	SubjStoreID," +
					"	SubmitTime," +
					"	FilteredOut," +
					"	SelectedAnswers," +
					"	ExtraBool1, ExtraBool2," +
					"	ExtraInt1," +
					"	ExtraInt2," +
					"	QuestionIDsByOrder," +
					"	UploadTime," +
					"	Flags," +
					"	SubjectData," +
					"	SurveyVersion," +
					"	ClientSTGVersion," +
					"	SurveyorComment," +
					"	ReviewerComment," +
					"	Status," +
                    "	ReviewTime, LocationID, LocationStoreID, ParentSubjectID, RoundID, SerBag, Version, VisitStart, VisitEnd, ExtRefNum, ScenarioID, Test, QAScore, Latitude, Longitude, OrigUTCMins, FreeScenarioName, SubjectState, SID, UniqueNum, RunningIndex, DeviceIndex, SurveyDeviceIndex, TaskID) " +
					"Values\t" +
                    "(?," +
                    "\t\t?," +
                    "\t\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t\t?," +
                    "\t\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t\t?," +
                    "\t\t\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t?," +
                    "\t\t\t\t?," +
                    "\t\t\t\t?," +
                    "\t\t\t\t\t?," +
                    "\t\t\t\t\t?," +
                    "\t\t\t\t\t?," +
                    "\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t\t ?," +
                    "\t\t\t\t  ?," +
                    "\t\t?," +
                    "\t\t?," +
                    "       ?," +
                    "          ?," +
                    "       ?," +
                    "          ?," +
                    "         ?," +
                    "\t\t?," +
                    "\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t?," +
                    "     ?," +
                    "               ?," +
                    "             ?," +
                    "\t\t\t\t?," +
                    "\t\t\t?," +
                    "\t\t\t\t?," +
                    "\t\t\t\t?)", inTableName);

            // SQL Server Compact binds ? markers by position, not by the @ names, so the order of
            // these Add calls must match the column list exactly. The first parameter feeds Name,
            // the second TimeStamp, and so on up to the 52nd, TaskID. Moving one line, or adding a
            // column to the SQL without an Add at the same position here, shifts every later value
            // onto the wrong column. The last constructor argument names the DataRow column whose
            // value the adapter copies in for each inserted row.
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 0, "Name"));
            // For fixed-width types the size argument is their byte width: 8 for DateTime, 16 for
            // UniqueIdentifier, 4 for Int and 1 for Bit. NVarChar and NText parameters pass 0.
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@TimeStamp", SqlDbType.DateTime, 8, "TimeStamp"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SurveyID", SqlDbType.UniqueIdentifier, 16, "SurveyID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SurveyorID", SqlDbType.UniqueIdentifier, 16, "SurveyorID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Deleted", SqlDbType.Int, 4, "Deleted"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Updated", SqlDbType.Bit, 1, "Updated"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Completed", SqlDbType.Bit, 1, "Completed"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@LastVisitedQuesIdx", SqlDbType.Int, 4, "LastVisitedQuesIdx"));
            // InstanceID is bound as Decimal with size 8, while QAScore, Latitude and Longitude
            // further down use Decimal with size 9. Whatever the row holds here has to be
            // convertible to a decimal.
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@InstanceID", SqlDbType.Decimal, 8, "InstanceID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@UserUnique", SqlDbType.NVarChar, 0, "UserUnique"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SubSubjStoreID", SqlDbType.NVarChar, 0, "SubSubjStoreID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SubjStoreID", SqlDbType.NVarChar, 0, "SubjStoreID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SubmitTime", SqlDbType.DateTime, 8, "SubmitTime"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@FilteredOut", SqlDbType.Int, 4, "FilteredOut"));
            // SelectedAnswers, QuestionIDsByOrder, both comment columns and SerBag are bound as
            // NText, the long-text type. Shorter text such as Name, UserUnique or ExtRefNum goes
            // as NVarChar.
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SelectedAnswers", SqlDbType.NText, 0, "SelectedAnswers"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ExtraBool1", SqlDbType.Bit, 1, "ExtraBool1"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ExtraBool2", SqlDbType.Bit, 1, "ExtraBool2"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ExtraInt1", SqlDbType.Int, 4, "ExtraInt1"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ExtraInt2", SqlDbType.Int, 4, "ExtraInt2"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@QuestionIDsByOrder", SqlDbType.NText, 0, "QuestionIDsByOrder"));
            // This is the 21st parameter. Unlike its neighbours, its source column comes from the
            // constant kUploadTimeColName rather than a literal, so the DataRow column it reads is
            // whatever that constant holds. The SQL column it fills is still UploadTime.
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@UploadTime", SqlDbType.DateTime, 8, kUploadTimeColName));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Flags", SqlDbType.Int, 4, "Flags"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SubjectData", SqlDbType.NVarChar, 0, "SubjectData"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SurveyVersion", SqlDbType.Int, 4, "SurveyVersion"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ClientSTGVersion", SqlDbType.NVarChar, 0, "ClientSTGVersion"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SurveyorComment", SqlDbType.NText, 0, "SurveyorComment"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ReviewerComment", SqlDbType.NText, 0, "ReviewerComment"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int, 4, "Status"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ReviewTime", SqlDbType.DateTime, 8, "ReviewTime"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@LocationID", SqlDbType.Int, 4, "LocationID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@LocationStoreID", SqlDbType.Int, 4, "LocationStoreID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ParentSubjectID", SqlDbType.Int, 4, "ParentSubjectID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@RoundID", SqlDbType.Int, 4, "RoundID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SerBag", SqlDbType.NText, 0, "SerBag"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Version", SqlDbType.Int, 4, "Version"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@VisitStart", SqlDbType.DateTime, 8, "VisitStart"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@VisitEnd", SqlDbType.DateTime, 8, "VisitEnd"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ExtRefNum", SqlDbType.NVarChar, 0, "ExtRefNum"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ScenarioID", SqlDbType.Int, 4, "ScenarioID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Test", SqlDbType.Bit, 1, "Test"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@QAScore", SqlDbType.Decimal, 9, "QAScore"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Latitude", SqlDbType.Decimal, 9, "Latitude"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Longitude", SqlDbType.Decimal, 9, "Longitude"));
            // OrigUTCMins is the only SmallInt here, 2 bytes wide, so its row value has to fit
            // between -32768 and 32767.
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@OrigUTCMins", SqlDbType.SmallInt, 2, "OrigUTCMins"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@FreeScenarioName", SqlDbType.NVarChar, 0, "FreeScenarioName"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SubjectState", SqlDbType.Int, 4, "SubjectState"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SID", SqlDbType.Int, 4, "SID"));
            // UniqueNum is the 48th parameter and the third GUID, after SurveyID and SurveyorID.
            // The ServerID variant below places its extra parameter directly after this one.
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@UniqueNum", SqlDbType.UniqueIdentifier, 16, "UniqueNum"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@RunningIndex", SqlDbType.Int, 4, "RunningIndex"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@DeviceIndex", SqlDbType.Int, 4, "DeviceIndex"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SurveyDeviceIndex", SqlDbType.Int, 4, "SurveyDeviceIndex"));
            // TaskID is the 52nd and last parameter and pairs with the closing ?) marker.
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@TaskID", SqlDbType.Int, 4, "TaskID"));
		}

        //need ServerID
        private void CreateSpecialSubjectInsertCmd(SqlCeCommand ioCmd, string inTableName)
        {
            // Builds the same subject statement with one extra column, ServerID, placed between
            // UniqueNum and RunningIndex, which gives 53 columns and 53 markers. It fills a
            // standalone SqlCeCommand rather than an adapter's InsertCommand, so the caller owns
            // the command's connection and execution. Parameters.Add appends here as well, so this
            // too must run only once per command object.
            ioCmd.CommandText  = 
                string.Format(
                "insert into {0}" +
                "	(Name," +
                "	\"TimeStamp\"," +
                "	SurveyID," +
                "	SurveyorID," +
                "	Deleted," +
                "	Updated," +
                "	Completed," +
                "	LastVisitedQuesIdx," +
                "	InstanceID," +
                "	UserUnique," +
                "	SubSubjStoreID," +
                "	SubjStoreID," +
                "	SubmitTime," +
                "	FilteredOut," +
                "	SelectedAnswers," +
                "	ExtraBool1, ExtraBool2," +
                "	ExtraInt1," +
                "	ExtraInt2," +
                "	QuestionIDsByOrder," +
                "	UploadTime," +
                "	Flags," +
                "	SubjectData," +
                "	SurveyVersion," +
                "	ClientSTGVersion," +
                "	SurveyorComment," +
                "	ReviewerComment," +
                "	Status," +
                "	ReviewTime, LocationID, LocationStoreID, ParentSubjectID, RoundID, SerBag, Version, VisitStart, VisitEnd, ExtRefNum, ScenarioID, Test, QAScore, Latitude, Longitude, OrigUTCMins, FreeScenarioName, SubjectState, SID, UniqueNum, ServerID, RunningIndex, DeviceIndex, SurveyDeviceIndex, TaskID) " +
                "Values\t" +
                "(?," +
                "\t\t?," +
                "\t\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t\t?," +
                "\t\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t\t?," +
                "\t\t\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t\t\t?," +
                "\t\t\t?," +
                "\t\t?," +
                "\t\t\t\t?," +
                "\t\t\t\t?," +
                "\t\t\t\t\t?," +
                "\t\t\t\t\t?," +
                "\t\t\t\t\t?," +
                "\t\t?," +
                "\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t\t ?," +
                "\t\t  ?," +
                "\t\t?," +
                "\t\t?," +
                "\t\t?," +
                "           ?," +
                "         ?," +
                "       ?," +
                "          ?," +
                "     ?," +
                "\t\t?," +
                "\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t? ," +
                "          ?," +
                "           ?," +
                "    ?," +
                "         ?," +
                "\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t?," +
                "\t\t\t\t\t?)", inTableName);

            // Parameters bind by position exactly as in the adapter version. Because this is a
            // plain command, the source-column names only take effect if a data adapter later
            // fills the parameters from a row. If the command is run directly, each parameter's
            // Value has to be set before it executes.
            ioCmd.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 0, "Name"));
            ioCmd.Parameters.Add(new SqlCeParameter("@TimeStamp", SqlDbType.DateTime, 8, "TimeStamp"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SurveyID", SqlDbType.UniqueIdentifier, 16, "SurveyID"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SurveyorID", SqlDbType.UniqueIdentifier, 16, "SurveyorID"));
            ioCmd.Parameters.Add(new SqlCeParameter("@Deleted", SqlDbType.Int, 4, "Deleted"));
            ioCmd.Parameters.Add(new SqlCeParameter("@Updated", SqlDbType.Bit, 1, "Updated"));
            ioCmd.Parameters.Add(new SqlCeParameter("@Completed", SqlDbType.Bit, 1, "Completed"));
            ioCmd.Parameters.Add(new SqlCeParameter("@LastVisitedQuesIdx", SqlDbType.Int, 4, "LastVisitedQuesIdx"));
            ioCmd.Parameters.Add(new SqlCeParameter("@InstanceID", SqlDbType.Decimal, 8, "InstanceID"));
            ioCmd.Parameters.Add(new SqlCeParameter("@UserUnique", SqlDbType.NVarChar, 0, "UserUnique"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SubSubjStoreID", SqlDbType.NVarChar, 0, "SubSubjStoreID"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SubjStoreID", SqlDbType.NVarChar, 0, "SubjStoreID"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SubmitTime", SqlDbType.DateTime, 8, "SubmitTime"));
            ioCmd.Parameters.Add(new SqlCeParameter("@FilteredOut", SqlDbType.Int, 4, "FilteredOut"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SelectedAnswers", SqlDbType.NText, 0, "SelectedAnswers"));
            ioCmd.Parameters.Add(new SqlCeParameter("@ExtraBool1", SqlDbType.Bit, 1, "ExtraBool1"));
            ioCmd.Parameters.Add(new SqlCeParameter("@ExtraBool2", SqlDbType.Bit, 1, "ExtraBool2"));
            ioCmd.Parameters.Add(new SqlCeParameter("@ExtraInt1", SqlDbType.Int, 4, "ExtraInt1"));
            ioCmd.Parameters.Add(new SqlCeParameter("@ExtraInt2", SqlDbType.Int, 4, "ExtraInt2"));
            ioCmd.Parameters.Add(new SqlCeParameter("@QuestionIDsByOrder", SqlDbType.NText, 0, "QuestionIDsByOrder"));
            // As in the adapter version, the UploadTime parameter reads its row value from the
            // column named by kUploadTimeColName.
            ioCmd.Parameters.Add(new SqlCeParameter("@UploadTime", SqlDbType.DateTime, 8, kUploadTimeColName));
            ioCmd.Parameters.Add(new SqlCeParameter("@Flags", SqlDbType.Int, 4, "Flags"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SubjectData", SqlDbType.NVarChar, 0, "SubjectData"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SurveyVersion", SqlDbType.Int, 4, "SurveyVersion"));
            ioCmd.Parameters.Add(new SqlCeParameter("@ClientSTGVersion", SqlDbType.NVarChar, 0, "ClientSTGVersion"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SurveyorComment", SqlDbType.NText, 0, "SurveyorComment"));
            ioCmd.Parameters.Add(new SqlCeParameter("@ReviewerComment", SqlDbType.NText, 0, "ReviewerComment"));
            ioCmd.Parameters.Add(new SqlCeParameter("@Status", SqlDbType.Int, 4, "Status"));
            ioCmd.Parameters.Add(new SqlCeParameter("@ReviewTime", SqlDbType.DateTime, 8, "ReviewTime"));
            ioCmd.Parameters.Add(new SqlCeParameter("@LocationID", SqlDbType.Int, 4, "LocationID"));
            ioCmd.Parameters.Add(new SqlCeParameter("@LocationStoreID", SqlDbType.Int, 4, "LocationStoreID"));
            ioCmd.Parameters.Add(new SqlCeParameter("@ParentSubjectID", SqlDbType.Int, 4, "ParentSubjectID"));
            ioCmd.Parameters.Add(new SqlCeParameter("@RoundID", SqlDbType.Int, 4, "RoundID"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SerBag", SqlDbType.NText, 0, "SerBag"));
            ioCmd.Parameters.Add(new SqlCeParameter("@Version", SqlDbType.Int, 4, "Version"));
            ioCmd.Parameters.Add(new SqlCeParameter("@VisitStart", SqlDbType.DateTime, 8, "VisitStart"));
            ioCmd.Parameters.Add(new SqlCeParameter("@VisitEnd", SqlDbType.DateTime, 8, "VisitEnd"));
            ioCmd.Parameters.Add(new SqlCeParameter("@ExtRefNum", SqlDbType.NVarChar, 0, "ExtRefNum"));
            ioCmd.Parameters.Add(new SqlCeParameter("@ScenarioID", SqlDbType.Int, 4, "ScenarioID"));
            ioCmd.Parameters.Add(new SqlCeParameter("@Test", SqlDbType.Bit, 1, "Test"));
            ioCmd.Parameters.Add(new SqlCeParameter("@QAScore", SqlDbType.Decimal, 9, "QAScore"));
            ioCmd.Parameters.Add(new SqlCeParameter("@Latitude", SqlDbType.Decimal, 9, "Latitude"));
            ioCmd.Parameters.Add(new SqlCeParameter("@Longitude", SqlDbType.Decimal, 9, "Longitude"));
            ioCmd.Parameters.Add(new SqlCeParameter("@OrigUTCMins", SqlDbType.SmallInt, 2, "OrigUTCMins"));
            ioCmd.Parameters.Add(new SqlCeParameter("@FreeScenarioName", SqlDbType.NVarChar, 0, "FreeScenarioName"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SubjectState", SqlDbType.Int, 4, "SubjectState"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SID", SqlDbType.Int, 4, "SID"));
            ioCmd.Parameters.Add(new SqlCeParameter("@UniqueNum", SqlDbType.UniqueIdentifier, 16, "UniqueNum"));
            // ServerID is the 49th parameter, matching the 49th column, and takes its row value
            // from the column named by kServerIDColName. It has to stay between UniqueNum and
            // RunningIndex; otherwise the four parameters after it no longer line up with their
            // markers.
            ioCmd.Parameters.Add(new SqlCeParameter("@ServerID", SqlDbType.Int, 4, kServerIDColName));
            ioCmd.Parameters.Add(new SqlCeParameter("@RunningIndex", SqlDbType.Int, 4, "RunningIndex"));
            ioCmd.Parameters.Add(new SqlCeParameter("@DeviceIndex", SqlDbType.Int, 4, "DeviceIndex"));
            ioCmd.Parameters.Add(new SqlCeParameter("@SurveyDeviceIndex", SqlDbType.Int, 4, "SurveyDeviceIndex"));
            // TaskID is the 53rd and last parameter and pairs with the closing ?) marker.
            ioCmd.Parameters.Add(new SqlCeParameter("@TaskID", SqlDbType.Int, 4, "TaskID"));
        }

		/// <summary>
		/// Prepares the adapter's InsertCommand for an answers table of 21 columns. As with the
		/// subject version, the InsertCommand must already exist, and parameters are appended, so
		/// this runs once per command. SubjectID is written from whatever value each row carries;
		/// nothing here looks it up or generates it.
		/// </summary>
		private void CreateSubjAnsInsertCmd(SqlCeDataAdapter ioAdapter, string inTableName)
		{
			// Follows the same layout rules as the subject insert: the table name is formatted in
			// and TimeStamp is quoted as an identifier. In the Values list, markers 11 and 12
			// share a single string piece. Counting string pieces therefore gives 20 while there
			// are 21 markers, matching the 21 columns.
			ioAdapter.InsertCommand.CommandText  = 
				string.Format(
				"insert into {0}" +
					"	(SubjectID," +
					"	AnswerIdx," +
					"	Data," +
					"	QuestionID,		" +
					"	IsNullAnswer," +
					"	Deleted," +
					"	PrevQuesIdx," +
					"	Visited," +
					"	AnswerType," +
					"	AdditionalText, Flags, \"TimeStamp\", OldData, IterationIdx, IterationID, IterationValue, IterationName, AnswerComment, TopicsOrder, ScaleID, " +
                    "    TopicScaleID) " +
					"Values	(?,			" +
                    "			?,			" +
                    "			?,		" +
                    "			?,				" +
                    "			?,				" +
                    "			?,			" +
                    "			?,				" +
                    "			?,			" +
                    "			?,			" +
                    "			?,				" +
                    "			?,		?,				" +
                    "		?,		" +
                    "			?,			" +
                    "			?,				" +
                    "			?,			" +
                    "			?,			" +
                    "			?,				" +
                    "			?,			" +
                    "			?,			" +
                    "			?)", inTableName);

            // The order again mirrors the column list, from SubjectID first to TopicScaleID 21st.
            // Data, AdditionalText, OldData and AnswerComment go as NText, while IterationValue,
            // IterationName and TopicsOrder go as NVarChar.
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SubjectID", SqlDbType.Int, 4, "SubjectID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@AnswerIdx", SqlDbType.Int, 4, "AnswerIdx"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Data", SqlDbType.NText, 0, "Data"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@QuestionID", SqlDbType.Int, 4, "QuestionID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@IsNullAnswer", SqlDbType.Bit, 1, "IsNullAnswer"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Deleted", SqlDbType.Int, 4, "Deleted"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@PrevQuesIdx", SqlDbType.Int, 4, "PrevQuesIdx"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Visited", SqlDbType.Bit, 1, "Visited"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@AnswerType", SqlDbType.Int, 4, "AnswerType"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@AdditionalText", SqlDbType.NText, 0, "AdditionalText"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Flags", SqlDbType.Int, 4, "Flags"));
            // TimeStamp is the 12th parameter, so it lands on the quoted TimeStamp column that
            // follows Flags in the SQL.
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@TimeStamp", SqlDbType.DateTime, 8, "TimeStamp"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@OldData", SqlDbType.NText, 0, "OldData"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@IterationIdx", SqlDbType.Int, 4, "IterationIdx"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@IterationID", SqlDbType.Int, 4, "IterationID"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@IterationValue", SqlDbType.NVarChar, 0, "IterationValue"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@IterationName", SqlDbType.NVarChar, 0, "IterationName"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@AnswerComment", SqlDbType.NText, 0, "AnswerComment"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@TopicsOrder", SqlDbType.NVarChar, 0, "TopicsOrder"));
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ScaleID", SqlDbType.Int, 4, "ScaleID"));
            // TopicScaleID is the 21st and last parameter and pairs with the final ?) marker.
            ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@TopicScaleID", SqlDbType.Int, 4, "TopicScaleID"));
		}

		/// <summary>
		/// Prepares the adapter's InsertCommand for a scores table of eight columns. It has the
		/// same preconditions as the other adapter methods: InsertCommand must already exist, and
		/// each run adds eight more parameters to it.
		/// </summary>
		private void CreateSubjScoresInsertCmd(SqlCeDataAdapter ioAdapter, string inTableName)
		{
			// Several columns and markers share string pieces here, such as IsValid with
			// QuestionID and Deleted with ScoreID. So the eight markers do not sit one per line;
			// only their order relative to the column list matters for binding.
			ioAdapter.InsertCommand.CommandText  = 
				string.Format("insert into {0}"+
							  "	(SubjectID,"+
							  "	ScoreName,"+
							  "	Score,"+
							  "	IsValid, QuestionID,		"+
							  "	ChapterID,"+
							  "	Deleted, ScoreID) Values (?,		"+
							  "		?,			"+
							  "		?,		"+
							  "		?,		"+
							  "\t\t?,\t\t"+
							  "					?,						"+
							  "			?,		"+
							  "		  ?)", inTableName);

			// This is the first of eight parameters, in column order: SubjectID, ScoreName, Score,
			// IsValid, QuestionID, ChapterID, Deleted, ScoreID.
			ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@SubjectID", SqlDbType.Int, 4, "SubjectID"));
			ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ScoreName", SqlDbType.NVarChar, 0, "ScoreName"));
			// Score is bound as Decimal with size 9, the same type and size the subject insert
			// uses for QAScore.
			ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Score", SqlDbType.Decimal, 9, "Score"));
			ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@IsValid", SqlDbType.Bit, 1, "IsValid"));
			ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@QuestionID", SqlDbType.Int, 4, "QuestionID"));
			ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ChapterID", SqlDbType.Int, 4, "ChapterID"));
			ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@Deleted", SqlDbType.Int, 4, "Deleted"));
			// ScoreID is the eighth and last parameter and pairs with the final ?) marker. Adding
			// a score column means extending the SQL list, the markers and these Add calls at the
			// same position.
			ioAdapter.InsertCommand.Parameters.Add(new SqlCeParameter("@ScoreID", SqlDbType.Int, 4, "ScoreID"));
		}
	}
}
