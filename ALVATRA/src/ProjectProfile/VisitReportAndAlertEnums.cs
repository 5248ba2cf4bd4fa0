/*
 * Defines which visit report weight table rows and alert list columns are shown, each as a bit
 * set, together with positional codes for question colouring, field types, search question types,
 * report versus graph display and comment placement.
 */
namespace ALVATRA.ProjectProfile
{
    [System.Flags]
    public enum eVisitReportWeightTableRows //_SO_V_70_
    {
        Weights = 0x01,
        Scores = 0x02,
        Percent = 0x04,
        /// <summary>
        /// All sets 31 bits, which include Weights, Scores and Percent, so a test for any of those
        /// rows against All succeeds.
        /// </summary>
        All = 0x7fffffff
    } //_WeightsTable_

    public enum eVisitReportQuestionColor
    {
        None = 0,
        Text,
        Cell
    }
    /// <summary>
    /// The twelve columns take bits 0x01 through 0x800, so every combination of them fits in the
    /// low 12 bits.
    /// </summary>
    [System.Flags]
    public enum eAlertListColumn
    {
        SubjectID = 0x01,
        AlertDate = 0x02,
        ProjectId = 0x04,
        RuleId = 0x08,
        AlertName = 0x10,
        AlertDescription = 0x20,
        Severity = 0x40,
        MailWasSent = 0x80,
        SMSWasSent = 0x100,
        MailTo = 0x200,
        SMSTo = 0x400,
        LinkToView = 0x800
    } //_ALERTS_
    public enum eFieldType
    {
        None = 0,
        Custom,
        SubjectID,
        SurveyorName,
        StartTime
    } //_VisitReportLocationData

    public enum eSearchQuestionType //_SO_V_167_
    {
        Answers = 0,
        Number,
        Text,
        ListOfValues
    } //_SearchByQuestionData_

    public enum eReportBarGraph
    {
        Report = 0,
        Graph,
        ShowReportAndGraph,
    } //_ReportUI30Start

    /// <summary>
    /// Compared with eReportBarGraph, this adds split graph choices, so value 2 here is SplitGraph
    /// rather than report plus graph.
    /// </summary>
    public enum eReportBarGraphWithSplit
    {
        Report = 0,
        Graph,
        SplitGraph,
        ReportAndGraph,
        ReportAndSplitGraph
    } //_SplitGraph_

    public enum eCommentLocation //_SO_V_95_
    {
        None = 0,
        NewColumn,
        NewRow,
    } //_VisitReportHandleComment_
}
