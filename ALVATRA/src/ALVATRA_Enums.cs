/*
 * Defines the integer codes shared across surveys, questions, sample data, score cubes, answer
 * cubes and reports. Most enums number their members by position from zero. In the cube column
 * enums, each member's value is the position of a column, and a closing Last member equals the
 * number of columns listed before it. The enums marked as flags give each member its own bit so
 * that members can be combined. Because the values are positional, inserting, removing or
 * reordering a member shifts the value of every member after it.
 */
namespace ALVATRA
{
    /// <summary>
    /// Each member is a separate bit, so 3 means both HasNonDefaultAssignments and
    /// HasNonDefaultRights, and None (0) means neither.
    /// </summary>
    [System.Flags]
    public enum eSOSurveyFlags //_SO_V_39_
    {
        None = 0,
        HasNonDefaultAssignments = 1,
        HasNonDefaultRights = 2,
    }

    /// <summary>
    /// Only FreeText has an explicit value; each later member is one more than the previous one, so
    /// MultiSelect is 1 and Rating is 6.
    /// </summary>
    public enum eSOQuestionType
    {
        FreeText = 0,
        MultiSelect, Numeric, MultiChoice, Scale, ScaleMatrix, Rating,
        /// <summary>
        /// Although marked obsolete, YesNo still holds the value 7. Deleting it would renumber
        /// MultiTopics down from 8 to 7, along with every member after it.
        /// </summary>
        [System.Obsolete]
        YesNo,
        /// <summary>
        /// Counting from FreeText at 0, Multimedia is 16 and Last is 17, which is the number of
        /// question types listed before it.
        /// </summary>
        MultiTopics, NonQuestion, DateTime, Counters, Stopper, Expression, MultiText, MultiNumeric, Multimedia, Last
    }

    public enum eSampleDataStatus //_SO_V_33_
    {
        New = 0,
        Used = 1,
        CannotUse = 2,
        CannotUseDueHistory = 3
    }

    public enum eSampleConstaintDataStatus //_SO_V_105_
    {
        OnSample = 0,
        FilteredFromSample = 1,
        Alternative = 2
    }

    /// <summary>
    /// Counting from SubjectID at 0, ItemOrder is 19 and Last is 20, the number of columns listed
    /// before it.
    /// </summary>
    public enum eSOScoreDataCubeKnownColumns
    {
        SubjectID = 0,
        SubmitDay,
        LocationID,
        LocationStoreID,
        LocationName,
        LocationNum,
        ScoreName,
        IsValid,
        ScoreID,
        IsRoot,
        Group,
        GroupID,
        ScoreCat,
        ScoreCatID,
        IsScoreCat,
        SurveyID,
        STGVersion, //_SO_V_33_
        RoundID, //_SO_V_49_
        ScenarioID, //_SO_V_50_
        ItemOrder, //_SO_V_70_
        Last
    }
    public enum eSOScoreDataKnownCubeMeasurements
    {
        Score = 0,
        Last
    }

    /// <summary>
    /// These values are numbered independently of the other cube enums: ScoreName is 3 here but 6
    /// in eSOScoreDataCubeKnownColumns, and Last is 15.
    /// </summary>
    public enum eSOScoreInfoKnownCube
    {
        SurveyID = 0,
        STGVersion, //_SO_V_33_
        ScoreID,
        ScoreName, IsRoot, Group, GroupID, //_SO_V_19_
        QuestionInternalID,
        ChildScoreID,
        ScoreCat, ScoreCatID, IsScoreCat,
        ChildQuestionText, ChildScoreText, //_SO_V_39_
        ItemOrder, //_SO_V_70_
        Last
    }

    public enum eSOScoreInfoKnownCubeMeasurements
    {
        Percent = 0,
        Weight,
        Last
    }

    public enum eSOVAnswerScoreDataCubeKnownColumns
    {
        SubjectID = 0,
        SubmitDay,
        QuestionID,
        Category,
        CategoryDepth,
        CategoryHeirarchy,
        QuestionIdx,
        TopicIdx,
        Question, Value, Code, IsGood, HasGood,
        TopicID,
        QuestionInternalID,
        SurveyID,
        /// <summary>
        /// The explicit 16 matches the position STGVersion would get anyway, since SurveyID is 15.
        /// Adding a member above it would give two members the value 16, and the members after it
        /// continue from 17.
        /// </summary>
        STGVersion = 16, //_SO_V_33_
        CatagoryIdx,
        DisplayOrder,
        QuestionTitle,
        Topic,
        RoundID, //_SO_V_49_
        ValueExt, ScenarioID, //_SO_V_50_
        IsNotPerf, //_SO_V_56_
        ReportIndex, //_SO_V_58_
        NotRelevantForPerf, //_SO_V_64_
        AnswersGoodText, AnswerColor, QuestionColor, ShowAsLongText, //_SO_V_62_
        HasScore, AnswerPerfText, QuestionPerfText, MaxScore, //_SO_V_63_
        QuestionType, QuestionReportFlags, //_SO_V_65_
        Comments, //_SO_V_73_
        ScoreID, ScoreName, IsRoot, Group, GroupID, Weight, Percent, ScoreCat, ScoreCatID, IsScoreCat, //_SO_V_74_
        ItemOrder, //_SO_V_70_
        /// <summary>
        /// Counting on from STGVersion at 16, ItemOrder is 48 and Last is 49. The same column names
        /// hold different values in each cube enum, so a value must be read with the enum it came
        /// from.
        /// </summary>
        Last
    }
    public enum eSOVAnswerScoreDataCubeMeasurements
    {
        TotalGood = 0,
        Total,
        AnswerScore, //_SO_V_74_
        Last
    }

    public enum eSOReportType
    {
        Regular = 0,
        KPI,
        Document, //_Report30Start
        VisitReport,
        SavedReport,
    }

    /// <summary>
    /// No member is 0, so a value of 0 means no flag is set. A value of 5, for example, combines
    /// DoNotSelectDate and UseNonDefaultRights.
    /// </summary>
    [System.Flags]
    public enum eSOReportFlags //_Report30Start
    {
        DoNotSelectDate = 1,
        Invisible = 2,
        UseNonDefaultRights = 4,
    }

    public enum eSOResultAttachmentType //_Report30Start
    {
        None = 0,
        Picture, WAV, AVI, Text, Signiture
    }

    public enum eSOReportInterval //_Report30Start
    {
        Day = 0, Week, Month, Quarter, Trimester, Semester, Year,
        Round, //_SO_V_55_
        Project, BuildYear
    }

    /// <summary>
    /// Each member is a separate power of two. No member uses 256, so the values jump from 128 to
    /// 512. Combined settings are OR-ed together: DoNotShowInDistrib | HideText is 65537.
    /// </summary>
    [System.Flags]
    public enum eSOQuestionReportFlags
    {
        None = 0,
        DoNotShowInDistrib = 1,
        DoNotSmoothInDistrib = 2,
        DoNotBreakToRangesInDistrib = 4,
        DoNotIncludeAsVisit = 8,
        ShowAsVisitInfo = 16,
        DoNotIncludeInQuestionScores = 32,
        DoNotIncludeInAllQuestions = 64,
        IncludeInAllQuestionComments = 128,
        DistribHideAmountAnsweredCol = 512,
        DistribHidePctAnsweredCol = 1024,
        DistribHidePctAnswersCol = 2048,
        DistribHideTotalCol = 4096,
        DistribHideAvgCol = 8192,
        DoNotReportOtherSpec = 16384,
        HideNumber = 32768,
        HideText = 65536,
        DistribHideTotalRow = 131072,
        DistribSortByDefault = 262144,
        DistribAlwaysIncludeAnswersWithLowPercent = 524288,
        DistribIncludeAnswersNotFromTopSelected = 1048576,
        DistribHideAverageInNumeric = 2097152,
        DistribHideStdInNumeric = 4194304,
        DistribHideMedianInNumeric = 8388608,
        DistribIngoreFlippTable = 16777216,
        DistribNumericAsAmerican = 33554432,
        DistribShowDoNotReportAnswersAsOthers = 67108864
    } //_ReportUI30Start

    /// <summary>
    /// The values are separate bits from 0x01 to 0x20, and no member is 0.
    /// </summary>
    public enum eSubjectViewedAction
    {
        Viewed = 0x01,
        Printed = 0x02,
        Handled = 0x04,
        StartHandled = 0x08,
        StartedFolowup = 0x10,
        Comment = 0x20
    }; //_SO_V_116_
}
