/*
 * Defines the options for report profiles, covering the survey hierarchy, graph tabs, filter
 * parameters, the visit report header and times, score marking, graph legends and the report types
 * a score is shown in. Most are ordered choices starting at 0. eShowScoreReportType is a bit set.
 * Several enums end with a user-selection member beside fixed show or hide choices.
 */
namespace ALVATRA.ProjectProfile
{
    public enum eSurveyParts //_SurveyHierchy_
    {
        QuestionShortID = 0,
        ChapterName,
        ScoreName
    }

    public enum eShowGraphTab //_SO_V_64_
    {
        Show = 0, Hide, Default
    }

    /// <summary>
    /// In this enum and the next two, 0 means All, so the default value puts no filter on printed,
    /// viewed or status.
    /// </summary>
    public enum ePrintedParamOption
    {
        All=0,
        Printed,
        NotPrinted
    }

    public enum eViewedParamOption
    {
        All=0,
        Viewed,
        NotViewed
    }

    /// <summary>
    /// BeingHandledOrFollowed is 5 and sits after the two single states it joins. Handled is 6.
    /// </summary>
    public enum eStatusParamOption
    {
        All = 0,
        NotViewed,
        Viewed,
        BeingHandled,
        BeingFollowed,
        BeingHandledOrFollowed,
        Handled
    }

    public enum eHeaderLogoBGColor //_OrgLogoInReportHeader_
    {
        Gray = 0,
        White
    }

    public enum eVisitReportTimes //_RemoveTimesFromVisitReport_
    {
        None = 0,
        StartAndEnd,
        Start,
        End
    } 

    public enum eVisitReportTitle //_NameChangesInVisitReport_
    {
        Default = 0,
        ProjectName,
        Custom
    }

    public enum eVisitReportDate //_ChangeDateFormatInVisitReport_
    {
        None = 0,
        Default,
    }

    public enum eDistribGraphOrTable //_SO_V_64_
    {
        Table = 0,
        Graph,
        Both,
    }

    public enum eDefaultKPIReportType
    {
        None = 0,
        MainScores,
        SubScores,
        FirstHierarcheyItem,
        SavedReport
    }

    public enum eScoreMarkType
    {
        None = 0,
        TextColor,
        CellColor
    }

    public enum eDefaultScore //_DefaultScoreInReport_
    {
        RootScore = 0,
        MainCategories,
        SubCategories
    }

    public enum eDefaultScorePerfTime //_SO_V_64_
    {
        Question = 0,
        MainCategories,
        SubCategories
    }

    /// <summary>
    /// StoreReport, ConcentrateReport and VisitationReport are bits 1, 2 and 4, so 3 is a store and
    /// concentrate report together.
    /// </summary>
    [System.Flags]
    public enum eShowScoreReportType //_SO_V_24_ //_SO_V64_0_
    {
        None = 0,
        StoreReport = 1,
        ConcentrateReport = 2,
        VisitationReport = 4,
        /// <summary>
        /// 0x7ffffff sets the low 27 bits, which cover all three report bits, so testing All
        /// against any one of them succeeds.
        /// </summary>
        All = 0x7ffffff
    }

    public enum eObsListColor //_ObsReportIdentityMarkerColors_
    {
        None = 0,
        Text,
        Cell,
        Row,
    }

    public enum eObsListColorByScore //_UniColorOptForObsReport_
    {
        None = 0,
        Text,
        Cell,
        Row,
    }

    /// <summary>
    /// 0 is Show, so the default value shows the item. UserSelection (2) is a third state beside
    /// the two fixed choices.
    /// </summary>
    public enum eShowHide
    {
        Show = 0,
        Hide,
        UserSelection
    }

    public enum eObsReportBoredrQuestions //_SO_V_114_g_
    {
        None = 0,
        Above,
    }

    public enum eScoreReportGraphLegendPosition
    {
        Bottom = 0,
        Left,
        Right,
        Top,
        None
    } //_ScoreReportGraphLegendPosition

}
