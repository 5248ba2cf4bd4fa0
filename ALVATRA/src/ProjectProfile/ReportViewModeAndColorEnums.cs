/*
 * Defines view modes for question scores and performance reports, the item kinds of the PDA
 * project profile, and the colouring, column, grid and page options for observation, security and
 * visit views. Most are positional codes starting at 0. eListColumnType, eObsGridShow and
 * eHighLowRoundsMode are bit sets. ePDAProjectProfile starts at 1.
 */
namespace ALVATRA.ProjectProfile
{
    public enum eQScoreReportViewMode 
    {
        Category = 0,
        CatAndSubCat,
        SubCatAndCat,
        CatAndChapter,
        Chapter
    } //_IncludeChabtersInQScores

    /// <summary>
    /// The underlying type is stated as int, and the members are numbered 1 to 6, so the default
    /// value 0 is not a named member.
    /// </summary>
    public enum ePDAProjectProfile : int
    {
        BubbleNotificationDescription = 1,
        EventInfoDescription = 2,
        EventListItemLine = 3,
        CustomField = 4,
        EventColors = 5,
        EventFilter = 6  //_EventFilter_Add
    } //_PDAAlert_

    public enum eSearchObservationsAnswerColor //_ColorObsGridByScore_
    {
        None = 0,
        Text,
        Cell
    }

    /// <summary>
    /// Each column is its own bit, so a set of columns is an OR of members. Surveyor | Score, for
    /// example, is 0x05.
    /// </summary>
    [System.Flags]
    public enum eListColumnType
    {
        Surveyor = 0x01,
        LocationName = 0x02,
        Score = 0x04,
        StartTime = 0x08,
        SubjectID = 0x10,
        LinkToView = 0x20,
        Custom = 0x40,
        CustomField = 0x80
    } //_ColumConfiguration_

    public enum ePerformanceReportViewMode //_SO_V_64_UseLocationHER_
    {
        NoGrouping = 0,
        GroupWithOutScore,
        GroupByScore
    }

    public enum eSecurityAnswerColor //_SO_V_64_
    {
        None = 0,
        Text,
        Cell
    }

    public enum eVisitReportAnswerColor //_ColorVisiRepsortByColorr_
    {
        None = 0,
        Text,
        Cell
    }

    /// <summary>
    /// Nothing is its own bit, 0x10, and not zero, so it can be set or tested beside the other
    /// columns like any of them.
    /// </summary>
    [System.Flags]
    public enum eObsGridShow //_ReportObservationPages_
    {
        StartTime = 0x01,
        Surveyor = 0x02,
        Location = 0x04,
        Score = 0x08,
        Nothing = 0x10,
    }

    public enum eHighLowAnswerColor //_ColorObsGridByScore_
    {
        None = 0,
        Text,
        Cell
    }

    public enum eFirstPage //_RepPagesStartingPoint_
    {
        None = 0,
        Search,
        ViewLatest,
        KPIs,
        GenerateReport,
        ViewReports,        
        ViewSecurityLog,
        ViewAlerts, //_ALERTS_
        DistributionReport
    }

    /// <summary>
    /// Rounds, Dates and DaysBack are separate bits, so more than one mode can be held in one
    /// value.
    /// </summary>
    [System.Flags]
    public enum eHighLowRoundsMode //_NoRoundSelection_
    {
        Rounds = 0x01,
        Dates = 0x02,
        DaysBack = 0x04
    }

    public enum eObsReportRotatePictures //_SO_V_114_g_
    {
        No = 0,
        Rotate90Deg,
        Rotate180Deg,
        Rotate270Deg
    }

    public enum eTextWrapMode //_SO_V_87_
    {
        Dotted = 0,
        WordWrap,
        FixedSize,
        None
    }

    public enum eObservationViewMode //_SO_V_64_
    {
        MysteryShopper = 0,
        SecurityLog
    }

    /// <summary>
    /// The values are positions from 0 to 6, not day counts: Show30DaysBack is 4.
    /// </summary>
    public enum eSecurityLogDaysBack  //_SO_V_64_
    {
        Show1DayBack = 0,
        Show2DaysBack,
        Show5DaysBack,
        Show10DaysBack,
        Show30DaysBack,
        Show60DaysBack,
        Show90DaysBack
    }
}
