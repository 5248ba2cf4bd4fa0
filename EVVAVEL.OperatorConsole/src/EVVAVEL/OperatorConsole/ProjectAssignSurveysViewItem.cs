/*
 * Declares two column-index enums, one for task batch grids and one for task grids. Each enum
 * numbers its members from zero in declaration order and ends with Last. Last's value equals the
 * number of columns listed before it.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;
using ALVATRA;
using STG = EVVAVEL.OperatorConsole;
using ComboItems = EVVAVEL.OperatorConsole.ComboItems;

namespace EVVAVEL.OperatorConsole
{
    public enum eTaskBatchGridColumnType
    {
        BatchID, Assigner, CreationDate, Status, Behavior, Version,
        Name, Description, UpdateDate, CompleteDate, Flags, AssignerName,
        ExtRefID, LocationStoreID, Total, New, InProgress, Assigned,
        CancelRequest, Completed, Canceled, ReturnToSurveyor,
        /// <summary>
        /// Here Last is 23, one past StatusName at 22.
        /// </summary>
        StatusName, Last
    };
    public enum eTaskProjectColumntype
    {
        TaskID, BatchID, UserID, OrgID, CompleteDate, Status, Name,
        LocationText, LocationStoreID, LocationUnique, InstanceID, CancelInstanceID,
        CancelCode, CancelText, DueDate, DayOrder,
        LinkedTaskID, Type, SearchPatternCollectionID, Flags,
        SubjectID, RecordUpdateDate, LocationID, ScenarioID,
        ExtRefNum, FreeScenarioName, StartDate, RoundID, SurveyID,
        /// <summary>
        /// Here Last is 35, one past ExtRefID at 34.
        /// </summary>
        StatusName, Surveyor, BatchName, SurveyName, ProjectName, ExtRefID, Last
    }
}
