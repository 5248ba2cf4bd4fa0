/*
 * Shared constants and enums for the operator console: a timeout, date-column flags, grid column
 * and settings identifiers, and a report-viewer interface. The only link between members is that
 * kALLeSubjectExecutionDateColumns is built by OR-ing all nonzero eSubjectExecutionDateColumns
 * bits. Several names repeat across enums with different numbers, so values from one enum cannot
 * stand in for another.
 */
using System;
using System.Web.UI;
using System.Web;
using System.Windows.Forms;
using System.Data.SqlTypes;


namespace EVVAVEL.OperatorConsole
{
    public static class CommonConst
	{
        public const int kLongTimeOut = 600000; // 10 min 
        /// <summary>
        /// ORs the four nonzero bits 0x01|0x02|0x04|0x08, giving 0x0F (15); any flag added to the
        /// enum must also be added here or this mask will leave it out.
        /// </summary>
        public const eSubjectExecutionDateColumns kALLeSubjectExecutionDateColumns = eSubjectExecutionDateColumns.SubmitTime | eSubjectExecutionDateColumns.UploadTime | eSubjectExecutionDateColumns.VisitStart | eSubjectExecutionDateColumns.VisitEnd;
	}

    /// <summary>
    /// Each named value is a separate bit, so they combine; for example, SubmitTime|VisitEnd is
    /// 0x09.
    /// </summary>
    [Flags]
    public enum eSubjectExecutionDateColumns
    {
        None = 0x0,
        SubmitTime = 0x01,
        UploadTime = 0x02,
        VisitStart = 0x04,
        VisitEnd = 0x08
    }

    public enum eWindow { SO_ObservationControlSize, SO_ObservationControlState }

	#region public enum eDataViewType
    /// <summary>
    /// With no explicit numbers after the first, the values are 0, 1 and 2 in listed order.
    /// </summary>
    public enum eSurveyDataViewType
    {
        OnlyResults = 0,
        OnlyScores,
        ResultsAndScores
    }
    #endregion

    #region public enum eOpGridMode
    
    /// <summary>
    /// Numbering starts at 1, so 0 (the enum default) matches no named setting.
    /// </summary>
    public enum eTALTALORGeneralSettings
    {
        OrgOpGridColumnsNoChild = 1,
        ProjectOpGridColumnsNoChild = 2,
        FolderOpGridColunnsNoChild = 3,
        OrgOpGridColumnsWithChild = 4,
        ProjectOpGridColumnsWithChild = 5,
        FolderOpGridColunnsWithChild = 6,
        TaskBatchGridColumns = 7,
        TaskProjectGridColumns = 8,
    };

    /// <summary>
    /// Values run from 0 in listed order, so Last equals the count of members before it (39).
    /// SubmitTime here is 7, not the flag value 0x01 of eSubjectExecutionDateColumns, so the two
    /// enums must not be cast into each other.
    /// </summary>
    public enum eOpGridColumnType
    {
        SubjectID = 0,
        SurveyID,
        SurveyName,
        SurveyorName,
        UserID,
        LocationStoreID,
        LocationName,
        SubmitTime,
        UploadTime,
        StatusName,
        RoundID,
        RoundName,
        VisitStart,
        VisitEnd,
        ScenarioID,
        ScenarioName,
        ExtRefNum,
        Test,
        QAScore, 
        Score,
        Latitude, 
        Longitude, 
        UserUnique,
        Name,
        SubSubjStoreID,
        SubjStoreID,
        SubjectData,
        ExtUserID,
        ClientData,
        OrigUTCMins,
        Attachments,
        FreeScenarioName,
        Version,
        ChildSubejctCount,
        RunningIndex,
        SurveyDisplayDeviceIndex,
        LocationIDOrNum,
        DisplayDeviceIndex,
        TaskID,
        Last
    }

    public enum eOpGridMode { Organization, Project, Folder }
	#endregion

    #region public enum eSurveyorsType
    /// <summary>
    /// Same members as the eSurveyorsType enums in the Rights and SurveyManager namespaces, but
    /// each is a separate type.
    /// </summary>
    public enum eSurveyorsType
    {
        Group, User
    }
    #endregion

	#region public enum eLocationConstraints
	public enum eLocationConstraints { AuxTag }
	#endregion

	#region eLocatioExtendedProps

	public enum eLocatioExtendedProps { IsShadow, OriginalShadowIDX }
	
	#endregion

    /// <summary>
    /// Returns report items as arrays through Items and SelectedItems, and takes a new set of
    /// reports through SetReports.
    /// </summary>
    public interface IReportDataViewer
    {
        ListViewReportItem[] SelectedItems { get; }

        void SetReports(ALVATRA.SOReport[] inReports);

        ListViewReportItem[] Items { get; }
    }

}
