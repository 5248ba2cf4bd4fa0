/*
 * Sets up the device's local SQL Server Compact database and holds the SQL text used to read and
 * write interview results with their answers, scores, locations and attachments, plus tasks,
 * settings and counters. A single lazily created instance is reached through DAL, and Start runs
 * Init. Init hands the connection string to DBConnection, then either builds every table in a new
 * file or opens an existing one and upgrades it when its stored version is below kCurrDBVersion.
 * Connections are taken through DBConnection.OpenAndLockConnection and given back through
 * CloseAndUnlockConnection. Many statements are format strings whose placeholders take table
 * names, ID lists or extra WHERE clauses, and each main table shares one schema text with its
 * archive twin.
 */
using SurveyToGo.Pocket.ClientCommon;
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SurveyToGo.Pocket
{
    public sealed partial class ResultsDAL
    {
        //All that is needed for version control purposes are:
        public const String kCurrDBVersionName          = "1.31.9-0"; //Version name as it will appear in the logs
        /// <summary>
        /// Init reads the stored number with GetDBVersion and calls UpdateDBVersion(conn, v) only
        /// when it is lower than this. Raising this constant is what sends existing databases
        /// through the upgrade path on their next start. A new database is passed this number
        /// together with the name and updater constants.
        /// </summary>
        public const int kCurrDBVersion                 = 33;   //an increasing number as the db version increases
        /// <summary>
        /// Passed with the version name and number when a new database is created; Init's version
        /// comparison does not use it.
        /// </summary>
        public const String kCurrDBUpdater              = "Jordan";

        /// <summary>
        /// The database lives at GenInfo.DataPath combined with DataBase and MainDB.sdf. Init
        /// creates the DataBase directory only when the file is missing.
        /// </summary>
        public const String kDbFileName         = "MainDB.sdf";
        public const String kDbDirName          = "DataBase";
        
        /// <summary>
        /// Despite the name this is a relative path, not a connection string. Init and CreateBackup
        /// combine it with GenInfo.DataPath, and Init puts the result into the data source part of
        /// the real connection string.
        /// </summary>
        private static readonly String kDbConnString = Path.Combine(kDbDirName, kDbFileName);
        /// <summary>
        /// Goes into the connection string next to the data source. An existing database file only
        /// opens with the password it was created with, so changing this cuts the app off from
        /// files already on devices.
        /// </summary>
        private const String kDbPassword        = "DB_PASSWORD_PLACEHOLDER";

        //Columns
        private const String kInProgressColName = "InProgress";
        /// <summary>
        /// Column names kept as constants for code that reads rows or builds queries by name; they
        /// must match the Subjects schema below, where ServerID defaults to -1 and UploadTime may
        /// be null.
        /// </summary>
        private const String kWaitingForParentColName = "WaitingForParent";
        public const String kServerIDColName = "ServerID";
        public const String kUploadTimeColName = "UploadTime";

        //Tables
        private const String kMainSubjectsTable = "Subjects";
        /// <summary>
        /// Each kind of result data has a main table and an Archive twin. Init builds both from the
        /// same Fmt schema string, so the two hold the same columns in the same order.
        /// </summary>
        private const String kArchiveSubjectsTable = "ArchiveSubjects";
        private const String kMainSubjectAnswersTable = "SubjectAnswers";
        private const String kArchiveSubjectAnswersTable = "ArchiveSubjectAnswers";
        private const String kMainSubjectScoresTable = "SubjectScores";
        private const String kArchiveSubjectScoresTable = "ArchiveSubjectScores";
        private const String kMainSubjectLocationsTable = "SubjectLocations";
        private const String kArchiveSubjectLocationsTable = "ArchiveSubjectLocations";


        /// <summary>
        /// Created last in a new database, right before UpdateDBVersion is called. ID is an
        /// identity, so each added version row gets the next number.
        /// </summary>
        private const String kTblCreateVersion = 
            "CREATE TABLE VerTable " +
            "(" +
            "ID integer NOT NULL IDENTITY(1, 1)," +
            "Version integer NOT NULL," +
            "VersionName nvarchar(128) NOT NULL," +
            "Updater nvarchar(128) NOT NULL," +
            "UpdateTime datetime," +
            "PRIMARY KEY (ID)" +
            ")";

        /// <summary>
        /// Rows of logs, emails and other items per surveyor, told apart by Type. The count, range,
        /// unmark, delete and select statements further down all filter on SurveyorID and act on
        /// lists of the identity ID; InProgress and Retries are what the unmark statement changes.
        /// </summary>
        private const String kTblCreateStrMiscData =
           "CREATE TABLE MiscData " +
           "(" +
           "ID integer NOT NULL IDENTITY(1, 1)," +
           "SurveyorID uniqueidentifier NOT NULL," + //FK!
           "UserID nvarchar (128) NOT NULL," +       //Needed for email or password in logs
           "Type int NOT NULL," +                    //Log (0), Email (1), report etc
           "TimeStamp DateTime NOT NULL," +
           "Data ntext NOT NULL DEFAULT ''," +       //For emails or others
           "InProgress bit NOT NULL," +              //For "mark" & "unmark" operation
           "Retries int NOT NULL," +                 //Server connection retries
           "PRIMARY KEY (ID)" +
           ")";

        /// <summary>
        /// Keyed by the SurveyorID GUID. kSqlCmdFrmtGetSurveyorByID maps an OrgID and UserID pair
        /// back to that key, and SurveyorName is limited to 35 characters.
        /// </summary>
        private const String kTblCreateStrSurveyors =
           "CREATE TABLE Surveyors " +
           "(" +
           "SurveyorID uniqueidentifier NOT NULL," +
           "OrgID  nvarchar (128) NOT NULL," +
           "SurveyorName nvarchar (35) NOT NULL," +
           "UserID nvarchar (128) NOT NULL DEFAULT ''," +
           "PRIMARY KEY (SurveyorID)" +
           ")";

        /// <summary>
        /// Shared schema for Subjects and ArchiveSubjects, with {0} as the table name. SubjectID is
        /// an identity starting at 1 in each table separately, and Deleted is an integer that is
        /// part of the key. ServerID defaults to -1. The sendable query picks rows only when
        /// WaitingForParent is 0 and Completed is 1.
        /// </summary>
        private const String kTblCreateStrSubjectsFmt =
            "CREATE TABLE {0} " +
            "(" +
            "SubjectID integer NOT NULL IDENTITY(1, 1)," +   //Identity!
            "Name nvarchar (255) NOT NULL," +
            "TimeStamp datetime NOT NULL," +
            "SurveyID uniqueidentifier NOT NULL," +
            "SurveyorID uniqueidentifier NOT NULL," +
            "Deleted integer NOT NULL," +
            "Updated bit NOT NULL," +
            "Completed bit NOT NULL," +
            "LastVisitedQuesIdx int DEFAULT -1 NOT NULL," +
            "InstanceID numeric NOT NULL," +
            "UserUnique nvarchar (64) NOT NULL," +
            "SubSubjStoreID nvarchar (64) NOT NULL," +
            "SubjStoreID nvarchar (64) NOT NULL," +
            "SubmitTime datetime," +
            "FilteredOut int DEFAULT -1 NOT NULL," +
            "SelectedAnswers ntext DEFAULT '' NOT NULL," +
            "ExtraBool1 bit DEFAULT 0 NOT NULL," +
            "ExtraBool2 bit DEFAULT 0 NOT NULL," +
            "ExtraInt1 int DEFAULT 0 NOT NULL," +
            "ExtraInt2 int DEFAULT -1 NOT NULL," +
            "QuestionIDsByOrder ntext DEFAULT '' NOT NULL," +
            "UploadTime datetime," +
            "Flags int DEFAULT 0 NOT NULL," +
            "SubjectData nvarchar(64)," +
            "SurveyVersion int DEFAULT 0 NOT NULL," +
            "ClientSTGVersion nvarchar(64)," +
            "SurveyorComment ntext," +
            "ReviewerComment ntext," +
            "Status int DEFAULT 0 NOT NULL," +           //Valid / InvalidDay / InvalidLate
            "ReviewTime datetime," +
            "LocationID int DEFAULT -1 NOT NULL," +
            "LocationStoreID int DEFAULT -1 NOT NULL," +
            "ParentSubjectID int NOT NULL default 0," +
            "RoundID int NOT NULL default 0," +
            "SerBag ntext," +                            //To hold HHPro variabled across app startups
            "Version int not NULL default 0," +    //DB Version, used to calc ServerID for updated results
            "VisitStart DateTime," +
            "VisitEnd DateTime," +
            "ExtRefNum nvarchar (128) NOT NULL ," +
            "ScenarioID int NOT NULL," +    //these "Scenario" entry is for "free scenario" case in the lab, which has no valid DBRoundID
            "Test bit NOT NULL," +
            "QAScore numeric (16, 9)," +
            "Latitude numeric (16, 9)," +
            "Longitude numeric (16, 9)," +
            "OrigUTCMins smallint," +
            "FreeScenarioName nvarchar (128)," +
            "SubjectState int NOT NULL default -1," +//SubjectState
            "SID int NOT NULL default -1," +  //A unique ID sent to client, and used later for data update.
            "UniqueNum uniqueidentifier," +           //To be used for client correlation of the result with the same result from the server, as two notions can exist. It is the post id, if the record came from server (same as the old entries matching).
            "InProgress bit DEFAULT 0 NOT NULL," +    //New column for server marking. Independent from the "Complete" in system state
            "WaitingForParent bit DEFAULT 0 NOT NULL," +
            "ServerID int DEFAULT -1," +              // Result ID as appears to server user, used for resend.
            "InternalComment ntext," +                //For auto-resend and any other internal comments. Not to be viewed by the user.
            "RunningIndex int NOT NULL," +
            "DeviceIndex int NOT NULL," +
            "SurveyDeviceIndex int NOT NULL," +
            "TaskID int NOT NULL," +                  //to link a subject to it's origin task
            "PRIMARY KEY (SubjectID, Deleted)" +
            ")";

        /// <summary>
        /// Tasks and UserTasks are declared with the same columns in the same order.
        /// kSqlCmdSelTasksToDate joins them with UNION ALL, and kSQLCmdFmtMoveUserTasksToTasks
        /// copies with INSERT ... SELECT *, and both depend on that match. A column added to one
        /// table must be added to the other at the same position.
        /// </summary>
        private const String kTblCreateStrTasks =
            "create table Tasks (" +
            "TaskID int not null," +
            "BatchID int not null," +
            "UserID nvarchar(128) not null," +
            "OrgID nvarchar(128) not null," +
            "CompleteDate datetime not null," +
            "Status int not null," +
            "Name nvarchar(256) not null," +
            "LocationText ntext not null," +
            "LocationStoreID int not null," +
            "LocationUnique nvarchar(128) not null," +
            "InstanceID int not null," +
            "CancelInstanceID int not null," +
            "CancelCode int not null," +
            "CancelText ntext not null," +
            "DueDate datetime not null," +
            "DayOrder int not null," +
            "LinkedTaskID int not null," +
            "Type int not null," +
            "SearchPatternCollectionID int not null," + 
            "Flags int not null," +
            "SubjectID int not null," + 
            "RecordUpdateDate datetime not null," + 
            "LocationID int NOT NULL," +
            "ScenarioID int NOT NULL," + 
            "ExtRefNum nvarchar (128) NOT NULL," + 
            "FreeScenarioName nvarchar (128) NOT NULL," + 
            "StartDate datetime," +
            "RoundID int NOT NULL," +
            "SurveyID uniqueidentifier NOT NULL," +
            "CommentText ntext NOT NULL," +
            "AppendCommentText ntext NULL," +
            "ExtRefID int NOT NULL," + 
            "primary key (TaskID) " +
            ")";
        
        /// <summary>
        /// TaskID is the primary key here as in Tasks. Moving a task whose ID Tasks already holds
        /// would break that key unless the Tasks copy is first removed with
        /// kSQLCmdDelTasksInUserTasks.
        /// </summary>
        private const String kTblCreateStrUserTasks =
            "create table UserTasks (" +
            "TaskID int not null ," +
            "BatchID int not null," +
            "UserID nvarchar(128) not null," +
            "OrgID nvarchar(128) not null," +
            "CompleteDate datetime not null," +
            "Status int not null," +
            "Name nvarchar(256) not null," +
            "LocationText ntext not null," +
            "LocationStoreID int not null," +
            "LocationUnique nvarchar(128) not null," +
            "InstanceID int not null," +
            "CancelInstanceID int not null," +
            "CancelCode int not null," +
            "CancelText ntext not null," +
            "DueDate datetime not null," +
            "DayOrder int not null," +
            "LinkedTaskID int not null," +
            "Type int not null," +
            "SearchPatternCollectionID int not null," +
            "Flags int not null," +
            "SubjectID int not null," +
            "RecordUpdateDate datetime not null," +
            "LocationID int NOT NULL," +
            "ScenarioID int NOT NULL," +
            "ExtRefNum nvarchar (128) NOT NULL," +
            "FreeScenarioName nvarchar (128) NOT NULL," +
            "StartDate datetime," +
            "RoundID int NOT NULL," +
            "SurveyID uniqueidentifier NOT NULL," +
            "CommentText ntext NOT NULL," +
            "AppendCommentText ntext NULL," +
            "ExtRefID int not NULL," + 
            "primary key (TaskID) " + 
            ")";

        /// <summary>
        /// One row per BatchID. Tasks refer to a batch through their BatchID, and the batch delete
        /// statements take a comma-separated list of these IDs.
        /// </summary>
        private const String kTblCreateStrTaskBatches =
            "create table TaskBatches ( " +
            "BatchID int not null," +
            "Assigner nvarchar(128) not null," +
            "OrgID nvarchar(128) not null," +
            "CreationDate datetime not null," +
            "Status  int not null," +
            "Behavior  int not null," +
            "Version int not null," +
            "Name nvarchar(256) not null," +
            "Description ntext not null," +
            "UpdateDate datetime not null," +
            "CompleteDate datetime not null," +
            "Flags int not null," +
            "ExtRefID nvarchar(128) not null," +
            "LocationStoreID int not null," +
            "primary key (BatchID) " +
            ")";

        /// <summary>
        /// Shared schema for SubjectAnswers and its archive, with {0} as the table name. The key
        /// (SubjectID, QuestionID, Deleted, IterationIdx) allows one answer row per question per
        /// iteration for each Deleted value, so a question inside a loop keeps a separate row for
        /// each IterationIdx.
        /// </summary>
        private const String kTblCreateStrSubjectsAnswersFmt =
            "CREATE TABLE {0} " +
            "(" +
            "SubjectID integer NOT NULL," +
            "AnswerIdx integer NOT NULL," +
            "Data ntext NOT NULL," +
            "QuestionID integer NOT NULL," +
            "IsNullAnswer bit NOT NULL," +
            "Deleted integer NOT NULL," +                    //Not a bool, to allow final undelete, isn't that what happend if user exits- cant be deleted if there is parts then!!
            "PrevQuesIdx integer NOT NULL," +                //For back tracking of simulation from question index
            "Visited bit DEFAULT 0 NOT NULL," +
            "AnswerType integer NOT NULL," +                 //see AnswerDataTypeID in XML
            "AdditionalText ntext NOT NULL," +
            "Flags int NOT NULL," +                      //For pictures on chooser answers, questions etc, if need an answer to be considered invalid, and even answers without text.
            "TimeStamp DateTime," +                        //For replace/delete operations in SQL
            "OldData ntext," +                             //If needed to replace data or analysis
            "IterationIdx int NOT NULL," +
            "IterationID int," +
            "IterationValue nvarchar (128)," +
            "IterationName nvarchar (128)," +
            "AnswerComment ntext," +
            "TopicsOrder nvarchar (1024)," +
            "ScaleID int," +
            "TopicScaleID int," + 
            "PRIMARY KEY (SubjectID, QuestionID, Deleted, IterationIdx)" +
            ")";
        
        /// <summary>
        /// Shared schema for the score tables. It allows one score per subject, question, chapter
        /// and ScoreID for each Deleted value, with Score held as numeric(18, 9).
        /// </summary>
        private const String kTblCreateStrSubjectsScoresFmt =
            "CREATE TABLE {0} " +
            "(" +
            "SubjectID	integer NOT NULL," +            //FK!
            "ScoreName	nvarchar(512) NOT NULL," +
            "Score		numeric(18, 9) NOT NULL," +
            "IsValid		bit NOT NULL," +
            "QuestionID	integer NOT NULL," +
            "ChapterID	integer NOT NULL," +
            "Deleted	    integer	NOT NULL," +        //A bool, but need the number for the PK.
            "ScoreID		int NOT NULL," +
            "PRIMARY KEY (SubjectID, QuestionID, ChapterID, ScoreID, Deleted)" +
            ")";
        
        /// <summary>
        /// Each attachment row gets its own identity ID, which the ServerID, ByteTransfered and
        /// by-ID delete statements use. Uploaded = 1 is what the marked, server and count queries
        /// select on, and the mark statement sets it while moving rows to another SubjectID.
        /// </summary>
        private const String kTblCreateStrSubjectsAttachments =
            "CREATE TABLE SubjectAttachments " +
            "(" +
            "ID integer NOT NULL IDENTITY(1, 1)," +
            "FullPath		ntext NOT NULL," +
            "SubjectID	integer NOT NULL," +      //FK!!!
            "SurveyID uniqueidentifier NOT NULL," +
            "Uploaded		bit NOT NULL," +        //For DB cleanup
            "Idx	integer NOT NULL," +    //For Results upload order
            "QuestionID	integer NOT NULL," +    //For Results upload order
            "	Name		nvarchar(512) NOT NULL," +
            "Description		ntext," +
            "ByteTransfered	int," +
            "Flags	int," +
            "ServerID	int," +
            "Type	int default -1," + //0==answer, 1==Bg. Added if to avoid conf updates from Survey to survey.
            "SurveyorID  uniqueidentifier NOT NULL default '00000000-0000-0000-0000-000000000000'," +//To avoid dramatic version crush. Not a FK since can't be sure that Surveyor supplied allready
            "IterationIdx	int default -1," + //referer to the Iteraion of the input answer.
            "PRIMARY KEY (ID)" +
            ")";
        
        /// <summary>
        /// Shared schema for the location tables. The key is (SubjectID, Name) without Deleted, so
        /// each subject holds at most one row per name whatever its Deleted bit. All four Value
        /// columns are nullable.
        /// </summary>
        private const String kTblCreateStrSubjectLocationFmt =
            "CREATE TABLE {0} " +
            "( " +
            "SubjectID int NOT NULL, " +
            "Name nvarchar (256) NOT NULL, " +
            "Deleted bit NOT NULL, " +
            "Flags tinyint NOT NULL, " +
            "ValueStr nvarchar (256) NULL, " +
            "ValueInt int NULL, " +
            "ValueDec numeric NULL, " +
            "ValueText ntext NULL, " + 
            "PRIMARY KEY (SubjectID, Name)" +
            ")";

        /// <summary>
        /// One value per SettingID and UserID. kSqlInsUserSetting fails on a pair that already
        /// exists, so an existing pair has to be read or removed rather than inserted again.
        /// </summary>
        private const String kTblCreateStrDeviceGeneralSettings =
            "CREATE TABLE DeviceGeneralSettings ( " +
            "SettingID int NOT NULL, " +
            "UserID nvarchar(128) NOT NULL,  " +
            "Value nvarchar(1024) NOT NULL,  " +                            // To support long logins
            "PRIMARY KEY (SettingID, UserID))";

        /// <summary>
        /// A counter per survey and user. kSqlSelDeviceIndex reads CurrValue, kSqlInsDeviceIndex
        /// starts a missing pair and kSqlUpdDeviceIndex writes a new value. The key rejects a
        /// second insert of the same pair.
        /// </summary>
        private const String kTblCreateStrDeviceIndex =
            "CREATE TABLE DeviceIndex ( " +
            "SurveyID uniqueidentifier NOT NULL, " +
            "UserID nvarchar(128) NOT NULL,  " +
            "CurrValue int NOT NULL,  " +  
            "PRIMARY KEY (SurveyID, UserID))";

        /// <summary>
        /// The key ends with the identity ID, so the same subject can be listed in the same bucket
        /// more than once. kSQLCmdFmtGetBucketInfo counts those rows per SurveyID and BucketID.
        /// </summary>
        private const String kTblCreateBucketSubjects =
            "CREATE TABLE BucketSubjects ( " +
            "ID integer NOT NULL IDENTITY(1, 1), " +
            "InstanceID numeric NOT NULL, " +
            "SurveyID uniqueidentifier NOT NULL, " +
            "UserID nvarchar(128) NOT NULL,  " +
            "BucketID int not null,  " +  
            "SubjectID int not null,  " +  
            "PRIMARY KEY (SubjectID, BucketID, ID))";


    private const String kSqlCmdSelTasks =
        "select * from Tasks";

    /// <summary>
    /// Each ? marker takes the cut-off date for its half of the union. Rows due exactly at that
    /// time are left out because the test is strictly less than.
    /// </summary>
    private const String kSqlCmdSelTasksToDate = 
        "select * from Tasks where DueDate < ? union all select * from userTasks where DueDate < ?";

    private const String kSqlCmdSelUserTasks =
         "select * from UserTasks";

    private const String kSqlCmdSelTasksCount =
        "select count(*) from Tasks";

    private const String kSqlCmdSelUserTasksCount =
         "select count(*) from UserTasks";

    private const String kSqlCmdSelTaskBatches =
        "Select * from TaskBatches";

    /// <summary>
    /// The ? is filled by a positional parameter, since SQL Server Compact commands bind parameters
    /// by order.
    /// </summary>
    private const String kSqlCmdDelTaskByID =
        "delete Tasks where taskid = ?";
    
    /// <summary>
    /// Has no WHERE clause, so it removes every UserTasks row.
    /// </summary>
    private const String kSQLCmdDelUserTask =
        "delete usertasks ";

    /// <summary>
    /// Clears the Tasks rows whose TaskID also sits in UserTasks. Running it before
    /// kSQLCmdFmtMoveUserTasksToTasks keeps that insert from repeating a TaskID, which is the Tasks
    /// primary key.
    /// </summary>
    private const String kSQLCmdDelTasksInUserTasks =
        "delete tasks where taskid in (select taskid from usertasks)";

    /// <summary>
    /// {0} is the new status and {1} a whole condition without the WHERE keyword. Every matched row
    /// also has its subjectid reset to 0.
    /// </summary>
    private const String kSQLCmdFmtUpdUserTasks =
        "update UserTasks set status = {0}, subjectid = 0 where {1}";

    /// <summary>
    /// {0} is a comma-separated list such as 3,7,12, giving delete Tasks where batchid in (3,7,12).
    /// The list needs at least one ID for the statement to parse; the batch delete below takes the
    /// same kind of list.
    /// </summary>
    private const String kSQLCmdFmtDelTaskByBatchIDs =
        "delete Tasks where batchid in ({0})";

    private const String kSQLCmdFmtDelTaskBatchesByBatchIDs =
        "delete Taskbatches where batchid in ({0})";

    /// <summary>
    /// Copies all columns by position, which works only while UserTasks and Tasks keep the same
    /// column order.
    /// </summary>
    private const String kSQLCmdFmtMoveUserTasksToTasks =
        "insert into Tasks select * from usertasks";

    /// <summary>
    /// Returns one row per survey with its result count for the surveyor bound to ?. The archive
    /// version below has no surveyor filter and counts across every surveyor.
    /// </summary>
    private const String kSqlCmdGetSurveyResultCount =
        "select surveyid, count('a') from subjects where surveyorid = ? group by surveyid ";

    private const String kSqlCmdGetArchiveSurveyResultCount =
        "select surveyid, count('a') from archivesubjects group by surveyid ";

    private const String kSqlCmdSelBucketSubjects =
        "SELECT * From BucketSubjects";

    private const String kSqlCmdFmtSelBucketSubjects =
        "SELECT * From BucketSubjects where subjectid in ({0})";

    private const String kSQLCmdFmtDelBucketSubjectsIDs =
        "delete BucketSubjects where subjectid in ({0})";

    /// <summary>
    /// {0} is a list of subject IDs. For example, subjects 4 and 9 both in bucket 2 of one survey
    /// give a single row with count 2.
    /// </summary>
    private const String kSQLCmdFmtGetBucketInfo =
        "select SurveyID, BucketID, count(*) from BucketSubjects where subjectid in ({0}) group by SurveyID, BucketID";
       
        private const String kSqlCmdSelSubjectAttachments =
            "SELECT * From SubjectAttachments";

        /// <summary>
        /// Matches only SubjectID -1, a value the Subjects identity never gives, so filling from it
        /// yields the table's columns without rows for any real subject.
        /// </summary>
        private const String kSqlCmdSelSubjectAttachmentsEmpty =
            "SELECT * From SubjectAttachments where subjectid = -1";

        private const String kSqlCmdFmtSelSubjectAttachmentsBySubject =
            "SELECT * From SubjectAttachments where subjectid = {0}";

        /// <summary>
        /// Selects rows marked for upload that have no server ID yet: ServerID null, 0 or negative.
        /// kSqlCmdSelSubjectAttachmentsServer takes the rest of the uploaded rows, those with
        /// ServerID above 0. Together the two cover everything
        /// kSqlCmdSelSubjectAttachmentsCountToSend counts.
        /// </summary>
        private const String kSqlCmdSelSubjectAttachmentsMarked =
            "SELECT * From SubjectAttachments where uploaded = 1 and (ServerID is NULL or ServerID < 1)";

        private const String kSqlCmdSelSubjectAttachmentsServer =
            "SELECT * From SubjectAttachments where uploaded = 1 and (ServerID is NOT NULL and ServerID > 0)";

        private const String kSqlCmdSelSubjectAttachmentsCountToSend =
            "SELECT count(*) From SubjectAttachments where uploaded = 1 ";

        /// <summary>
        /// The placeholders appear in reverse in the text: {0} is the subject ID now on the rows
        /// and {1} the one they get. String.Format(fmt, 5, 12) marks subject 5's attachments
        /// uploaded and moves them to subject 12.
        /// </summary>
        private const String kSqlCmdFmtUpdSubjectAttachmentsMarked =
            "update SubjectAttachments set uploaded = 1, subjectid = {1} where subjectid = {0}";

        /// <summary>
        /// {0} is the attachment's identity ID and {1} the value written, the same order the
        /// ByteTransfered statement below uses.
        /// </summary>
        private const String kSqlCmdFmtUpdSubjectAttachmentsServerID =
            "update SubjectAttachments set ServerID = {1} where id = {0}";

        private const String kSqlCmdFmtUpdSubjectAttachmentsByteTransfered =
            "update SubjectAttachments set ByteTransfered = {1} where id = {0}";

        private const String kSqlCmdFmtDelSubjectAttachmentsBySubject =
            "delete SubjectAttachments where subjectid = {0}";

        /// <summary>
        /// {0} is a comma-separated list of attachment identity IDs.
        /// </summary>
        private const String kSqlCmdFmtDelSubjectAttachmentsByIDs =
            "delete SubjectAttachments where id in ({0})";


        /// <summary>
        /// {0} is a number of days. With 30, the statement removes archived subjects whose
        /// uploadtime is more than 30 days before now. A null uploadtime never compares as older,
        /// so those rows stay.
        /// </summary>
        private const String kSqlCommandDeleteArchivedSubjectsFmt =
            "delete from ArchiveSubjects where uploadtime < DATEADD(d, -{0}, GetDate())";

        private const String kSqlCommandDeleteSelectArchivedSubjectsIdBaseFmt =
            "select subjectid from ArchiveSubjects where uploadtime < DATEADD(d, -{0}, GetDate())";

        /// <summary>
        /// The answer, score and location deletes find their rows through a subselect on
        /// ArchiveSubjects. They have to run before the ArchiveSubjects delete with the same day
        /// count; run afterwards, the subselect finds nothing and the child rows are left behind.
        /// </summary>
        private const String kSqlCommandDeleteArchivedSubjectAnswersFmt =
            "delete from ArchiveSubjectAnswers where subjectid in (select subjectid from ArchiveSubjects where uploadtime < DATEADD(d, -{0}, GetDate()))";

        private const String kSqlCommandDeleteArchivedSubjectScoresFmt =
            "delete from ArchiveSubjectScores where subjectid in (select subjectid from ArchiveSubjects where uploadtime < DATEADD(d, -{0}, GetDate()))";

        private const String kSqlCommandDeleteArchivedSubjectLocationsFmt =
            "delete from ArchiveSubjectLocations where subjectid in (select subjectid from ArchiveSubjects where uploadtime < DATEADD(d, -{0}, GetDate()))";

        /// <summary>
        /// These unconditional versions empty each archive table whatever its upload time.
        /// </summary>
        private const String kSqlCommandDeleteArchivedSubjects = "delete from ArchiveSubjects";
        private const String kSqlCommandDeleteArchivedSubjectAnswers = "delete from ArchiveSubjectAnswers";
        private const String kSqlCommandDeleteArchivedSubjectScores = "delete from ArchiveSubjectScores";
        private const String kSqlCommandDeleteArchivedSubjectLocations = "delete from ArchiveSubjectLocations";

        private const String kSqlCmdSelSurveyors =
            "SELECT * From Surveyors";

        /// <summary>
        /// {0} takes a table name such as kMainSubjectsTable or kArchiveSubjectsTable.
        /// </summary>
        private const String kSqlCmdSelSubjectsFmt =
			"SELECT * From {0}";

        private const int kSentResultsPackSize = 51;
        private const int kSentResultsIncrement = 0;

        private const String kSqlCmdSelSubjectIDs =
            "SELECT SubjectID From Subjects ";

        /// <summary>
        /// {0} is an extra condition that must begin with AND. Results come in ascending SubjectID
        /// order, which for an identity column is the order the rows were inserted.
        /// </summary>
        private const String kSqlCmdSelSendableSubjectIDsOrderedFmt =
            "SELECT SubjectID From Subjects where (WaitingForParent = 0) and (Completed = 1) {0} ORDER BY SubjectID ASC";

        /// <summary>
        /// The placeholders are reversed: {0} is the comma-separated subject ID list and {1} the
        /// main or archive table name. The scores and locations versions below use the same order.
        /// </summary>
        private const String kSqlCmdSelSubjectAnswersSubselectFmt =
            "SELECT * From {1} WHERE SubjectID in ({0})";

        private const String kSqlCmdSelSubjectScoresSubselectFmt =
            "SELECT * From {1} WHERE SubjectID in ({0})";

        private const String kSqlCmdSelSubjectLocationSubSelectFmt =
            "SELECT * From {1} WHERE SubjectID in ({0})";

		private const String kSqlCmdGetSubjectsCount =
			"SELECT Count(SubjectID) From Subjects";

        private const String kSqlCmdSelSubjectAnswersFmt =
            "SELECT * From {0}";

        private const String kSqlCmdSelSubjectScoresFmt =
            "SELECT * From {0}";

        private const String kSqlCmdSelSubjectLocationsFmt =
            "SELECT * From {0}";

        private const String kSqlCmdCheckEmpty
            = "SELECT SubjectID From Subjects";

        private const String kSqlCmdCheckEmpty2
            = "SELECT SubjectID From SubjectAttachments";


        /// <summary>
        /// {0} is the subject ID, {1} the survey GUID, {2} the surveyor GUID and {3} 0 or 1 for the
        /// new WaitingForParent bit. The GUIDs go inside the quotes already in the text.
        /// </summary>
        private const String kSqlCmdFrmtUpdWaitForParent = "UPDATE Subjects SET WaitingForParent = {3} WHERE (SubjectID = {0}) AND (SurveyID = '{1}') AND (SurveyorID = '{2}')";
        /// <summary>
        /// Moves every child row from parent {0} to parent {1} and holds it back by setting
        /// WaitingForParent, which keeps it out of the sendable query.
        /// </summary>
        private const String kUpdParentSubject = "UPDATE Subjects SET WaitingForParent = 1, ParentSubjectID = {1} WHERE (ParentSubjectID = {0}) ";
        /// <summary>
        /// Moves the children to parent {1} and makes them sendable at once: WaitingForParent 0 and
        /// Completed 1 are exactly the two conditions kSqlCmdSelSendableSubjectIDsOrderedFmt
        /// checks.
        /// </summary>
        private const String kUpdParentSubjectAndMarkAndComplete = "UPDATE Subjects SET WaitingForParent = 0, Completed = 1, ParentSubjectID = {1} WHERE (ParentSubjectID = {0}) ";
        /// <summary>
        /// Removes the child rows of parent {0} from Subjects only; this statement does not touch
        /// their answers, scores or locations.
        /// </summary>
        private const String kDeleteSubjectByParent = "delete Subjects where ParentSubjectID = {0} ";
        /// <summary>
        /// {0} is the new surveyor GUID and {1} the old one. Only rows with ServerID above 0 are
        /// reassigned.
        /// </summary>
        private const String kSqlCmdFrmtUpdateServerSubjectSurveyorID = "Update Subjects set SurveyorID = '{0}' WHERE (SurveyorID ='{1}') and ServerID > 0";
        private const String kSqlCmdSelectServerSubjectIDAndVersion = "select ServerID, Version from Subjects WHERE ServerID > 0 and (@SurveyorID = SurveyorID) order by ServerID";
        private const String kSqlCmdSelectServerSubjectIDAndVersionNoSurveyor = "select ServerID, Version from Subjects WHERE ServerID > 0 order by ServerID";
        /// <summary>
        /// The placeholders are out of order in the text: {4} sets Flags, {3} sets FilteredOut, and
        /// {0} to {2} give the subject, survey and surveyor.
        /// </summary>
        private const String kSqlCmdFrmtUpdCompleted = "UPDATE Subjects SET Flags = {4}, Completed = 1, FilteredOut = {3} WHERE (SubjectID = {0}) AND (SurveyID = '{1}') AND (SurveyorID = '{2}')";
        /// <summary>
        /// {0} is the InProgress bit set on every sendable row except subjects {1} and {2}. Passing
        /// -1 for both excludes nothing, since identity IDs start at 1.
        /// </summary>
        private const String kSqlCmdFrmtUpdInProgress = "UPDATE Subjects SET InProgress = {0} WHERE (WaitingForParent = 0) AND (Completed = 1) AND (SubjectID <> {1}) AND (SubjectID <> {2}) ";
        private const String kSqlCmdFrmtGetSurveyorByID = "SELECT SurveyorID from Surveyors WHERE (OrgID = '{0}') AND (UserID = '{1}')";
        private const String kSqlCmdFrmtCheckSubjectMarked = "SELECT InProgress FROM Subjects WHERE (SubjectID = '{0}')";

        /// <summary>
        /// {0} is a list of server IDs. Each match returns its local SubjectID, so a list of server
        /// IDs maps back to local rows.
        /// </summary>
        private const String kSqlCmdSelSubjectIDServerID =
            "SELECT SubjectID, ServerID FROM Subjects WHERE ServerID in ({0})";

        /// <summary>
        /// {1} is an extra clause such as kSqlMiscDataAndByType formatted with a type. For example,
        /// String.Format(kSqlMiscDataAndByType, 1) gives ' AND Type = 1', which limits the count to
        /// one surveyor's items of type 1; the range query below takes the same clause.
        /// </summary>
        private const String kSqlCmdSelMiscDataCount =
            "SELECT Count(ID) FROM MiscData WHERE SurveyorID = '{0}' {1}";

        private const String kSqlCmdSelMiscDataRange =
            "SELECT ID FROM MiscData WHERE SurveyorID = '{0}' {1}";

        private const String kSqlMiscDataAndByType =
            " AND Type = {0}";

        /// <summary>
        /// Releases the listed items and counts one more attempt for each, so a row with Retries 2
        /// ends with Retries 3 and InProgress 0.
        /// </summary>
        private const String kSqlCmdUnMarkMiscData =
            "UPDATE MiscData SET InProgress = 0, Retries = Retries + 1 WHERE SurveyorID = '{0}' AND ID in ({1})";

        private const String kSqlDelMiscData =
            "DELETE MiscData WHERE SurveyorID = '{0}' AND ID in ({1})";

        private const String kSqlSelMiscData =
            "SELECT * FROM MiscData WHERE SurveyorID = '{0}' AND ID in ({1})";


        /// <summary>
        /// {0} is the setting number and {1} the user. The statement returns at most one row
        /// because the two form the key.
        /// </summary>
        private const String kSqlSelUserSetting = "SELECT Value FROM DeviceGeneralSettings WHERE SettingID = {0} AND UserID = '{1}'";
        private const String kSqlInsUserSetting = "INSERT INTO DeviceGeneralSettings (SettingID, UserID, Value) VALUES (?, ?, ?)";

        /// <summary>
        /// Returns at most one CurrValue per survey and user because that pair is the key. When no
        /// row comes back, kSqlInsDeviceIndex adds the pair, and kSqlUpdDeviceIndex ({0} new value,
        /// {1} survey, {2} user) changes it after that.
        /// </summary>
        private const String kSqlSelDeviceIndex = "SELECT CurrValue FROM DeviceIndex WHERE SurveyID = '{0}' AND UserID = '{1}'";
        private const String kSqlInsDeviceIndex = "INSERT INTO DeviceIndex (SurveyID, UserID, CurrValue) VALUES (?, ?, ?)";
        private const String kSqlUpdDeviceIndex = "UPDATE DeviceIndex SET CurrValue = {0} WHERE SurveyID = '{1}' AND UserID = '{2}'";

        

        /// <summary>
        /// Created on first access to DAL and kept for the life of the process. Its adapter fields
        /// stay null until Start runs Init.
        /// </summary>
        private static ResultsDAL sThis = null; //Singelton

        private SqlCeDataAdapter mDbaBucketSubjects = null;
        private SqlCeCommand mCmdSelBucketSubjectCount = null;
        private SqlCeCommand mCmdInsBucketSubject = null;


        private SqlCeDataAdapter mDbaAttachments = null;
        /// <summary>
        /// Built at the end of Init on a connection from DBConnection, and only when the database
        /// file exists. After a failed first creation it stays null.
        /// </summary>
        private SqlCeDataAdapter mDbaSurveyors = null;
        private SqlCeCommand mSqlMainSubjectsSpecialInsert = null;
        private SqlCeDataAdapter mDbaMainSubjectsSpecial = null;

        private SqlCeDataAdapter mDbaMainSubjects = null;
        private SqlCeDataAdapter mDbaMainSubjectAnswers = null;
        private SqlCeDataAdapter mDbaMainSubjectScores = null;
        private SqlCeDataAdapter mDbaMainSubjectLocations = null;

        private SqlCeDataAdapter mDbaArchiveSubjects = null;
        private SqlCeDataAdapter mDbaArchiveSubjectAnswers = null;
        private SqlCeDataAdapter mDbaArchiveSubjectScores = null;
        private SqlCeDataAdapter mDbaArchiveSubjectLocations = null;

        
        private SqlCeCommandBuilder mCbDbaSurveyors = null;
        private SqlCeCommandBuilder mCbDbaAttachments = null;
        private SqlCeDataAdapter mDbaTasks = null;
        private SqlCeDataAdapter mDbaTaskBatches = null;
        private SqlCeDataAdapter mDbaUserTasks = null;
        
        private SqlCeCommand mCmdSelectId = null;
        private SqlCeCommand mCmdSelTaskToDue = null;
        
        private SqlCeCommand mCmdSelSurveMainSubjectCount = null;
        private SqlCeCommand mCmdSelSurveArciveSubjectCount = null;
        private SqlCeCommand mCmdSelServerSubjectVersions = null;
        private SqlCeCommand mCmdDelTaskByID = null;


        /// <summary>
        /// Guards both the lazy creation in DAL and the body of Compact, so the two never run at
        /// the same time.
        /// </summary>
        private static object createLock = new object();
        private Mutex mMutexUploading = new Mutex();
        /// <summary>
        /// Both start at -1, which matches no identity-assigned SubjectID.
        /// </summary>
        private int mExcludedSubjectID = -1;
        private int mDeletedSubjectID = -1;
       

        /// <summary>
        /// Private, so the only instance is the one DAL creates.
        /// </summary>
        private ResultsDAL()
        {
        }


        /// <summary>
        /// Start is the public way into Init, and it drops the connection Init returns. Until it
        /// runs, the adapter fields are null.
        /// </summary>
        public void Start()
        {
            Init();
        }

        public static ResultsDAL DAL//Singelton 
        {
            get
            {
                // The lock makes two threads that read DAL at once get the same instance instead
                // of each building one.
                lock (createLock)
                {
                    if (sThis == null)
                    {
                        sThis = new ResultsDAL();
                    }
                }

                return sThis;
            }
        }

        /// <summary>
        /// Copies the database file to inDest, replacing any file already there.
        /// </summary>
        public void CreateBackup(String inDest)
        {
            SqlCeConnection conn = null;

            try
            {
                // The connection is taken through DBConnection's lock and then closed, so this
                // code does not hold the file open while it is copied.
                conn = DBConnection.OpenAndLockConnection();
                conn.Close();

                String src = Path.Combine(GenInfo.DataPath, kDbConnString);

                File.Copy(src, inDest, true);
            }
            finally
            {
                if (conn != null)
                {
                    // Runs even when the copy throws, so the connection always goes back through
                    // CloseAndUnlockConnection.
                    DBConnection.CloseAndUnlockConnection(conn);
                }
            }
        }

        public void Compact()
        {
            lock (createLock)
            {
                // This functionality was moved to the device class
                // because the AP could not close the database when closing the application
            }
        }

        private SqlCeConnection Init()
        {
            String dbPath = Path.Combine(GenInfo.DataPath, kDbConnString);

            String connString = String.Format("data source={0}; password={1}", dbPath, kDbPassword);
            int v;
            SqlCeConnection conn = null;

            // DBConnection has to receive the connection string before any OpenAndLockConnection
            // call below.
            DBConnection.Init(connString);

            // A missing file means either a first start or a failed creation whose file was
            // deleted. Either way, the full schema is built from nothing.
            if (!File.Exists(dbPath))
            {
                // CreateDirectory does nothing if the directory already exists.
                Directory.CreateDirectory(Path.Combine(GenInfo.DataPath, kDbDirName));

                //Create
                SqlCeEngine engine = null;
                bool failed = false;

                try
                {
                    engine = new SqlCeEngine(connString);

                    // CreateDatabase makes an empty file opened with the password in connString.
                    // The tables are then added over a connection from DBConnection.
                    engine.CreateDatabase();

                    conn = DBConnection.OpenAndLockConnection();

                    SqlCeCommand cmd = conn.CreateCommand();

                    // All tables are created with one command object by changing only its text.
                    // Any exception stops the sequence and sends control to the catch.
                    cmd.CommandText = kTblCreateStrSurveyors;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = kTblCreateStrMiscData;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = String.Format(kTblCreateStrSubjectsFmt, kMainSubjectsTable);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = String.Format(kTblCreateStrSubjectsFmt, kArchiveSubjectsTable);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = String.Format(kTblCreateStrSubjectsAnswersFmt, kMainSubjectAnswersTable);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = String.Format(kTblCreateStrSubjectsAnswersFmt, kArchiveSubjectAnswersTable);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = String.Format(kTblCreateStrSubjectsScoresFmt, kMainSubjectScoresTable);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = String.Format(kTblCreateStrSubjectsScoresFmt, kArchiveSubjectScoresTable);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = kTblCreateStrTasks;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = kTblCreateStrTaskBatches;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = kTblCreateStrUserTasks;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = kTblCreateStrSubjectsAttachments;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = String.Format(kTblCreateStrSubjectLocationFmt, kMainSubjectLocationsTable);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = String.Format(kTblCreateStrSubjectLocationFmt, kArchiveSubjectLocationsTable);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = kTblCreateStrDeviceGeneralSettings;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = kTblCreateStrDeviceIndex;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = kTblCreateBucketSubjects;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = kTblCreateVersion;
                    cmd.ExecuteNonQuery();

                    // Called once VerTable exists, and given the current name, number and updater
                    // instead of a stored number as in the open branch.
                    UpdateDBVersion(conn, kCurrDBVersionName, kCurrDBVersion, kCurrDBUpdater);
                }
                catch (Exception x)
                {
                    Logger.AddExceptionTraceHard("DAL::Init", x);
                    x.ToString();
                    // Any failure during creation deletes the partly built file once the
                    // connection is released. The next start then sees no file and repeats the
                    // whole creation instead of trying to upgrade a half-made schema.
                    failed = true;
                }
                finally
                {
                    if (conn != null)
                    {
                        // CloseAndUnlockConnection keeps the shared connection open for reuse, so
                        // after a failure it is closed here to let the file be deleted.
                        if (failed)
                        {
                            conn.Close();
                        }
                        DBConnection.CloseAndUnlockConnection(conn);
                    }

                    // The engine is disposed before the file delete below.
                    if (engine != null)
                    {
                        engine.Dispose();
                    }

                    if (failed)
                    {
                        File.Delete(dbPath);
                    }


                }
            }
            else
            {
                //Open
                try
                {
                    // Unlike the creation branch, this branch has no catch. An exception from
                    // opening or upgrading leaves Init once the finally has given the connection
                    // back.
                    conn = DBConnection.OpenAndLockConnection();
                
                    // v holds the stored version. For example, a file at 31 with kCurrDBVersion 33
                    // goes to UpdateDBVersion(conn, 31), while a file at 33 or above is used as it
                    // is.
                    if ((v = GetDBVersion(conn)) < kCurrDBVersion)
                    {
                        UpdateDBVersion(conn, v);
                    }
                }

                finally
                {
                    if (conn != null)
                    {
                        DBConnection.CloseAndUnlockConnection(conn);
                    }

                    
                }
            }

            // The interviewers' adapter that GetResults fills from and the quota commands, over the
            // store's one connection.
            if (File.Exists(dbPath))
            {
                // Reached only when the file exists, so after a failed creation deletes it,
                // mDbaSurveyors and the bucket commands are not built.
                SqlCeConnection aConnection = DBConnection.OpenAndLockConnection();
                mDbaSurveyors = new SqlCeDataAdapter(kSqlCmdSelSurveyors, aConnection);
                // The bucket commands are built on the same connection before it is handed back.
                CreateBucketSubjectCommands(aConnection);
                DBConnection.CloseAndUnlockConnection(aConnection);
            }

            return conn;
        }
    }
}
