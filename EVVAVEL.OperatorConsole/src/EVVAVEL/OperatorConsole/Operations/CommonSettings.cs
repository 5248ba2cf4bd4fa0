/*
 * Holds the console's settings in static fields that any code can read or change, so a change made
 * in one place is seen everywhere for the rest of the session. The initial values below apply
 * until something overwrites them. Main returns the first open form as the application's main
 * window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole.Operations
{
    /// <summary>
    /// The console's user settings as the code reads them; Properties.Settings copies its stored
    /// values in here. The initial values are the settings' defaults.
    /// </summary>
    public static class CommonSettings
    {
        public static bool LayoutRTL = false;
        public static bool UseHebrew = false;
        public static bool BuyingEnabled = false;
        public static RotateFlipType PreRotateImages = RotateFlipType.RotateNoneFlipNone;
        public static bool UseLargeFonts = true;
        public static bool LimitFreeScenarioNameToNums = true;
        public static bool ShowShortIDInReviewer = false;

        /// <summary>
        /// Date-column fields are flag sets, so one value can name several columns, as SubmitTime
        /// and UploadTime do here.
        /// </summary>
        public static eSubjectExecutionDateColumns OrgColumnDateFilters = eSubjectExecutionDateColumns.SubmitTime | eSubjectExecutionDateColumns.UploadTime;
        /// <summary>
        /// Kept apart from OrgColumnDateFilters so the filters can be reset to this value.
        /// </summary>
        public static eSubjectExecutionDateColumns OrgColumnDateFiltersDefault = eSubjectExecutionDateColumns.SubmitTime | eSubjectExecutionDateColumns.UploadTime;
        public static eSubjectExecutionDateColumns OrgColumnDateForGrid = eSubjectExecutionDateColumns.SubmitTime | eSubjectExecutionDateColumns.UploadTime;
        public static bool OrgAutoGetOperationControl = true;
        public static int OrgDaysFilter = 1;
        /// <summary>
        /// An empty array here stands for no status selected.
        /// </summary>
        public static eSubjectStatus[] OrgSubjectStatusFilter = new eSubjectStatus[0];

        public static eSubjectExecutionDateColumns ExportColumnDateFilters = eSubjectExecutionDateColumns.SubmitTime | eSubjectExecutionDateColumns.UploadTime;
        public static eSubjectExecutionDateColumns ExportColumnDateFiltersDefault = eSubjectExecutionDateColumns.SubmitTime | eSubjectExecutionDateColumns.UploadTime;
        public static int ExportDaysFilter = 1;

        public static eSubjectExecutionDateColumns ProjectColumnDateForGrid = eSubjectExecutionDateColumns.UploadTime | eSubjectExecutionDateColumns.VisitEnd;
        public static eSubjectExecutionDateColumns ProjectColumnDateFilters = eSubjectExecutionDateColumns.UploadTime | eSubjectExecutionDateColumns.VisitEnd;
        /// <summary>
        /// The project default names VisitEnd alone, although the project filters start with
        /// UploadTime and VisitEnd.
        /// </summary>
        public static eSubjectExecutionDateColumns ProjectColumnDateFiltersDefault = eSubjectExecutionDateColumns.VisitEnd;
        public static bool ProjectAutoGetOperationControl = true;
        /// <summary>
        /// The project view starts with a 30-day window, against one day for the organization and
        /// export views.
        /// </summary>
        public static int ProjectDaysFilter = 30;
        /// <summary>
        /// The project view starts filtered to ObservationGood subjects only.
        /// </summary>
        public static eSubjectStatus[] ProjectSubjectStatusFilter = new eSubjectStatus[] { eSubjectStatus.ObservationGood };

        public static DayOfWeek[] NonWorkingDays = new DayOfWeek[] { DayOfWeek.Saturday, DayOfWeek.Sunday };
        public static bool DefaultFitToWindow = true;
        public static bool IncludeInactiveSurveys = true;
        public static bool CollapseWhenNoValues = true;
        public static bool ColorQuestionsInReviewer = false;
        public static bool ShowAllSurveysNode = false;
        public static bool TasksAutoGetProjectBatchs = true;
        public static bool TasksAutoGetProjectTasks = true;
        public static bool TasksAutoGetOrgTasks = true;

        /// <summary>The console's main window (the first form the application opened).</summary>
        public static Form Main
        {
            // Application.OpenForms lists open forms in opening order, so this is the earliest
            // form still open, or null when none is open.
            get { return Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null; }
        }
    }
}
