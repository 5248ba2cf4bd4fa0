/*
 * Exposes the console's user options to a property grid by wrapping the shared
 * Properties.Settings.Default store. Almost every property reads and writes straight through to
 * that store, so the class keeps no copy of its own; the only exception is the NonWorkingDays
 * array. The Category, Description, DefaultValue and Editor attributes are System.ComponentModel
 * metadata: they control how a PropertyGrid groups, labels and edits each entry. Date-column
 * settings are stored as int and cast to and from the flags enum eSubjectExecutionDateColumns.
 * Several of their getters turn a stored zero into a fallback value and write it back, so merely
 * reading them can change the store. Nothing here calls Save, so changes stay in memory until
 * other code persists them.
 */
using System;
using System.ComponentModel;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Every instance sees the same values, because each property goes through the single
    /// Settings.Default object rather than through instance state. A grid bound to one instance
    /// therefore reflects changes made through any other instance or made directly on the store.
    /// </summary>
    public class TALTALORSettings
    {
        #region Constants Sub Titles
        /// <summary>
        /// These strings are the group headings the property grid shows through the Category
        /// attributes below. Properties that share a constant appear under one heading, so changing
        /// a constant's text renames that group in the UI.
        /// </summary>
        private const string kGeneralSettings = "General Settings";
        private const string kOperationControlPanel = "General Operations Control Panel";
        private const string kProjectOperationControlPanel = "Project Operations Control Panel";
        private const string kOrganizationOperationControlPanel = "Organization Operations Control Panel";
        private const string kAdvanceSettings = "Advanced Settings";
        #endregion

        #region Params

        /// <summary>
        /// This is the only per-instance state in the class, and it is not backed by the settings
        /// store. Its value is lost with the instance and starts as null until something assigns
        /// it.
        /// </summary>
        private DayOfWeek[] mNonWorkingDays;
        /// <summary>
        /// Browsable(false) keeps the array out of the property grid, so this value can be set only
        /// from code.
        /// </summary>
        [Browsable(false)]
        public DayOfWeek[] NonWorkingDays
        {
            get { return mNonWorkingDays; }
            set { mNonWorkingDays = value; }
        }

        [Category(kGeneralSettings)]
        [Description("Use right to left alignment")]
        public Operations.eTriStateSetting RTL
        {
            // The global:: prefix resolves the path from the root namespace, so it cannot be
            // captured by a nested type or namespace of the same name. The tri-state value is
            // stored and returned unchanged, with no conversion.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.RTLSetting; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.RTLSetting = value; }
        }

        [Category(kGeneralSettings)]
        [Description("Use right to left texts")]
        public Operations.eTriStateSetting LangSetting
        {
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.LangSetting; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.LangSetting = value; }
        }

        [Category(kGeneralSettings)]
        [Description("Choose the rotation type when displaying attachments as images")]
        [DefaultValue(System.Drawing.RotateFlipType.RotateNoneFlipNone)]
        public Operations.DblRotateFlipType PreRotateImages
        {
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.PreRotateImages; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.PreRotateImages = value; }
        }

        /// <summary>
        /// DefaultValue does not seed the store. It only tells the property grid which value counts
        /// as unchanged, which the grid shows in regular type and allows to be reset. The real
        /// starting value comes from the settings store.
        /// </summary>
        [Category(kGeneralSettings)]
        [Description("Default Value for the Fit To Window options in the picture viewer for attachments")]
        [DefaultValue(true)]
        public bool DefaultFitToWindow
        {
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.DefaultFitToWindow; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.DefaultFitToWindow = value; }
        }

        [Category(kGeneralSettings)]
        [Description("Do Not Collapse Organization Tree When Opening Designer")]
        [DefaultValue(false)]
        public bool DoNotCollapseTreeWhenOpeningDesigner
        {
            // The flag is read fresh from the store on every access, so a change made in the grid
            // is seen by the next caller that reads it.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.DoNotCollapseTreeWhenOpeningDesigner; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.DoNotCollapseTreeWhenOpeningDesigner = value; }
        }

        [Category(kGeneralSettings)]
        [Description("Do not ask to restore last session. Use the LoadLastSession setting")]
        [DefaultValue(false)]
        public bool DoNotAskLoadSession
        {
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.DoNotAskLoadSession; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.DoNotAskLoadSession = value; }
        }
        #endregion

        #region Observation Params

        [Category(kOperationControlPanel)]
        [Description("Indicates if to use large fonts when editing responses")]
        [DefaultValue(false)]
        public bool UseLargeFonts
        {
            // This getter and setter are plain pass-throughs. Unlike the date-column properties
            // further down, it has no fallback or conversion.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.UseLargeFonts; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.UseLargeFonts = value; }
        }

        [Category(kOperationControlPanel)]
        [Description("Limit the free scenario name to be numeric")]
        [DefaultValue(false)]
        public bool LimitFreeScenarioNameToNums
        {
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.LimitFreeScenarioNameToNums; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.LimitFreeScenarioNameToNums = value; }
        }

        [Category(kOperationControlPanel)]
        [Description("Show the question Short ID in the reviewer")]
        [DefaultValue(true)]
        public bool ShowShortIDInReviewer
        {
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.ShowShortIDInReviewer; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.ShowShortIDInReviewer = value; }
        }

        [Category(kOperationControlPanel)]
        [Description("Collapse chapter when all question has no value")]
        [DefaultValue(true)]
        public bool CollapseWhenNoValues
        {
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.CollapseWhenNoValues; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.CollapseWhenNoValues = value; }
        }

        [Category(kOperationControlPanel)]
        [Description("Color answered question in reviewer")]
        [DefaultValue(false)]
        public bool ColorQuestionsInReviewer
        {
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.ColorQuestionsInReviewer; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.ColorQuestionsInReviewer = value; }
        }
        #endregion

        #region Organization Observation Params

        // Start and end DateTime Filters

        [Category(kOrganizationOperationControlPanel)]
        [Description("Which dates columns to use in the Operations Console as filters (Always choose 2 from list)")]
        [DefaultValue(eSubjectExecutionDateColumns.VisitStart | eSubjectExecutionDateColumns.VisitEnd)]
        [Editor(typeof(EVVAVEL.OperatorConsole.FlagEnumUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [FlagEnumMax(2)]
        public eSubjectExecutionDateColumns OrgColumnDateFilters
        {
            // A stored zero means no flags are set, and the getter treats that as unset. It writes
            // VisitStart|VisitEnd into the store before returning. For example, with a fresh store
            // holding 0, the first read changes the stored int to the combined value of those two
            // flags and returns them. Later reads return that combination directly.
            get
            {
                if (Properties.Settings.Default.OrgColumnDateFilters == 0) 
                {
                    Properties.Settings.Default.OrgColumnDateFilters = (int)eSubjectExecutionDateColumns.VisitStart | (int)eSubjectExecutionDateColumns.VisitEnd;
                }
                return (eSubjectExecutionDateColumns)Properties.Settings.Default.OrgColumnDateFilters;
            }
            // The enum is kept as its int value, and this class does not count the selected flags.
            // Any combination, including none, is accepted here. A zero written here is replaced
            // by the default on the next read.
            set { Properties.Settings.Default.OrgColumnDateFilters = (int)value; }
        }

        [Category(kOrganizationOperationControlPanel)]
        [Description("Indicates date set as checked when opening the Operation Console")]
        [DefaultValue(eSubjectExecutionDateColumns.VisitEnd)]
        public eSubjectExecutionDateColumns OrgColumnDateFiltersDefault
        {
            get
            {
                // The same zero-fallback pattern applies, but the replacement is the single
                // VisitEnd flag. The getter writes that flag back to the store, then returns it.
                if (Properties.Settings.Default.OrgColumnDateFiltersDefault == 0)
                {
                    Properties.Settings.Default.OrgColumnDateFiltersDefault = (int)eSubjectExecutionDateColumns.VisitEnd;
                }
                return (eSubjectExecutionDateColumns)Properties.Settings.Default.OrgColumnDateFiltersDefault;
            }
            set { Properties.Settings.Default.OrgColumnDateFiltersDefault = (int)value; }
        }

        [Category(kOrganizationOperationControlPanel)]
        [Description("Which dates columns to display in the Operations Console grid")]
        [DefaultValue(eSubjectExecutionDateColumns.VisitStart | eSubjectExecutionDateColumns.VisitEnd)]
        [Editor(typeof(EVVAVEL.OperatorConsole.FlagEnumUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public eSubjectExecutionDateColumns OrgColumnDateForGrid
        {
            // Unlike the filter properties, this getter has no zero fallback. A stored 0 comes
            // back as an enum value with no flags set rather than being replaced.
            get { return (eSubjectExecutionDateColumns)Properties.Settings.Default.OrgColumnDateForGrid; }
            set { Properties.Settings.Default.OrgColumnDateForGrid = (int)value; }
        }

        [Category(kOrganizationOperationControlPanel)]
        [Description("Indicates if to auto load observations when opening the Operations Console")]
        [DefaultValue(true)]
        public bool OrgAutoGetOperationControl
        {
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.OrgAutoGetOperationControl; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.OrgAutoGetOperationControl = value; }
        }

        [Category(kOrganizationOperationControlPanel)]
        [Description("The amount of days to count back when setting default dates on the date filters")]
        [DefaultValue(30)]
        public int OrgDaysFilter
        {
            // The day count passes through without validation. Zero or negative values reach
            // whatever code sets the default filter dates.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.OrgDaysFilter; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.OrgDaysFilter = value; }
        }

        [Category(kOrganizationOperationControlPanel)]
        [Description("The default checked status when opening the Operation Console")]
        [DefaultValue(EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags.None)]
        [Editor(typeof(EVVAVEL.OperatorConsole.FlagEnumUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags OrgSubjectStatusFilter
        {
            // This value is stored under the enum type itself, so no int cast is needed. The
            // default of None in the attribute affects only the grid display.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.OrgSubjectStatusFilter; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.OrgSubjectStatusFilter = value; }
        }

        #endregion

        #region Project Observation Params

        // Start and end DateTime Filters

        [Category(kProjectOperationControlPanel)]
        [Description("Which dates columns to display in the Operations Console grid")]
        [DefaultValue(eSubjectExecutionDateColumns.VisitStart | eSubjectExecutionDateColumns.VisitEnd)]
        [Editor(typeof(EVVAVEL.OperatorConsole.FlagEnumUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public eSubjectExecutionDateColumns ProjectColumnDateForGrid
        {
            get 
            {
                // This getter also treats a stored zero as unset. It writes the literal int 15
                // back before casting, so the fallback is whichever flag combination that int
                // forms in eSubjectExecutionDateColumns.
                if (Properties.Settings.Default.ProjectColumnDateForGrid == 0)
                {
                    Properties.Settings.Default.ProjectColumnDateForGrid = 15;
                }
                // The cast does not check the int against defined flags. Any stored number,
                // including bits that match no member, comes back as an enum value.
                return (eSubjectExecutionDateColumns)Properties.Settings.Default.ProjectColumnDateForGrid; 
            }
            set { Properties.Settings.Default.ProjectColumnDateForGrid = (int)value; }
        }

        [Category(kProjectOperationControlPanel)]
        [Description("Which dates columns to use in the Operations Console as filters (Always choose 2 from list)")]
        [DefaultValue(eSubjectExecutionDateColumns.VisitStart | eSubjectExecutionDateColumns.VisitEnd)]
        [Editor(typeof(EVVAVEL.OperatorConsole.FlagEnumUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [FlagEnumMax(2)]
        public eSubjectExecutionDateColumns ProjectColumnDateFilters
        {
            get
            {
                // This mirrors OrgColumnDateFilters: a zero is replaced by VisitStart|VisitEnd and
                // persisted before the cast. The two properties are still separate entries in the
                // store, so changing one does not affect the other.
                if (Properties.Settings.Default.ProjectColumnDateFilters == 0)
                {
                    Properties.Settings.Default.ProjectColumnDateFilters = (int)eSubjectExecutionDateColumns.VisitStart | (int)eSubjectExecutionDateColumns.VisitEnd;
                }
                return (eSubjectExecutionDateColumns)Properties.Settings.Default.ProjectColumnDateFilters;
            }
            set { Properties.Settings.Default.ProjectColumnDateFilters = (int)value; }
        }

        [Category(kProjectOperationControlPanel)]
        [Description("Indicates date set as checked when opening the Operation Console")]
        [DefaultValue(eSubjectExecutionDateColumns.VisitEnd)]
        public eSubjectExecutionDateColumns ProjectColumnDateFiltersDefault
        {
            get 
            {
                
                // A stored zero is replaced here by VisitStart, not VisitEnd. The getter's
                // first-read result therefore comes from this line, not from the DefaultValue
                // attribute.
                if (Properties.Settings.Default.ProjectColumnDateFiltersDefault == 0)
                {
                    Properties.Settings.Default.ProjectColumnDateFiltersDefault = (int)eSubjectExecutionDateColumns.VisitStart;
                }
                return (eSubjectExecutionDateColumns)Properties.Settings.Default.ProjectColumnDateFiltersDefault; }
            // Assigning an enum value with no flags stores 0. That triggers the VisitStart
            // fallback on the next read, so this setting cannot stay empty.
            set { Properties.Settings.Default.ProjectColumnDateFiltersDefault = (int)value; }
        }
        

        [Category(kProjectOperationControlPanel)]
        [Description("Indicates if to auto load observations when opening the Operations Console")]
        [DefaultValue(true)]
        public bool ProjectAutoGetOperationControl
        {
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.ProjectAutoGetOperationControl; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.ProjectAutoGetOperationControl = value; }
        }

        [Category(kProjectOperationControlPanel)]
        [Description("The amount of days to count back when setting default dates on the date filters")]
        [DefaultValue(30)]
        public int ProjectDaysFilter
        {
            // This is the project-level counterpart of OrgDaysFilter and is stored in its own
            // entry. Like that one, it is passed through without range checks.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.ProjectDaysFilter; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.ProjectDaysFilter = value; }
        }

        [Category(kProjectOperationControlPanel)]
        [Description("The default checked status when opening the Operation Console")]
        [Editor(typeof(EVVAVEL.OperatorConsole.FlagEnumUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue(EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags.ObservationGood)]
        public EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags ProjectSubjectStatusFilter
        {
            // The grid shows this value through the flags editor, and any combination it produces
            // is stored as-is. The ObservationGood default in the attribute affects only whether
            // the grid shows the value as changed.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.ProjectSubjectStatusFilter; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.ProjectSubjectStatusFilter = value; }
        }

        [Category(kProjectOperationControlPanel)]
        [Description("Indicates if to show results from inactive surveys")]
        [DefaultValue(false)]
        public bool IncludeInactiveSurveys
        {
            // This is a direct pass-through with no side effects. Its value takes effect wherever
            // the surveys list is next built from it.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.IncludeInactiveSurveys; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.IncludeInactiveSurveys = value; }
        }

        #endregion

        #region Advanced Settings Params

        [Category(kAdvanceSettings)]
        [Description("Show All folder survey node on explorer tree (requiers restart the TALTALOR)")]
        [DefaultValue(false)]
        public bool ShowAllFolderSurveyNode
        {
            // The property name differs from the store key it maps to (ShowAllSurveysNode).
            // Renaming either side without the other breaks the link, and the grid would then read
            // a different or missing setting.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.ShowAllSurveysNode; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.ShowAllSurveysNode = value; }
        }

        [Category(kAdvanceSettings)]
        [Description("Do not ask to edit task batch when creating a new one. Use the DoEditBatchOnCreate setting")]
        [DefaultValue(false)]
        public bool DoNotAskEditTaskBatchOnCreate
        {
            // Per its description, this flag skips a prompt, and DoEditBatchOnCreate supplies the
            // answer instead. The two are stored independently, and nothing here keeps them
            // consistent.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.DoNotAskEditTaskBatchOnCreate; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.DoNotAskEditTaskBatchOnCreate = value; }
        }

        [Category(kAdvanceSettings)]
        [Description("When creating task batch should open the task tab on the new created batch.")]
        [DefaultValue(false)]
        public bool DoEditBatchOnCreate
        {
            // Only the value is held here. Whether a new batch's task tab opens is decided by the
            // code that reads this flag.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.DoEditBatchOnCreate; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.DoEditBatchOnCreate = value; }
        }

        [Category(kAdvanceSettings)]
        [Description("Indicates if to auto load tasks when opening the project tasks node")]
        [DefaultValue(true)]
        public bool TasksAutoGetProjectTasks
        {
            // Project tasks, organization tasks and project batches each have their own auto-load
            // toggle. These three properties are independent pass-throughs to separate store
            // entries.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.TasksAutoGetProjectTasks; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.TasksAutoGetProjectTasks = value; }
        }

        [Category(kAdvanceSettings)]
        [Description("Indicates if to auto load tasks when opening the organization tasks")]
        [DefaultValue(true)]
        public bool TasksAutoGetOrgTasks
        {
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.TasksAutoGetOrgTasks; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.TasksAutoGetOrgTasks = value; }
        }

        [Category(kAdvanceSettings)]
        [Description("Indicates if to auto load task batches when batches node")]
        [DefaultValue(true)]
        public bool TasksAutoGetProjectBatchs
        {
            // Like the other advanced options, the value is read on each access. A change made in
            // the grid is seen by the next reader without a restart.
            get { return global::EVVAVEL.OperatorConsole.Properties.Settings.Default.TasksAutoGetProjectBatchs; }
            set { global::EVVAVEL.OperatorConsole.Properties.Settings.Default.TasksAutoGetProjectBatchs = value; }
        }
        #endregion
    }
}
