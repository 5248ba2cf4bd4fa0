#pragma warning disable 1591

namespace EVVAVEL.OperatorConsole.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RotateNoneFlipNone")]
        public global::EVVAVEL.OperatorConsole.Operations.DblRotateFlipType PreRotateImages {
            get {
                return ((global::EVVAVEL.OperatorConsole.Operations.DblRotateFlipType)(this["PreRotateImages"]));
            }
            set {
                this["PreRotateImages"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseLargeFonts {
            get {
                return ((bool)(this["UseLargeFonts"]));
            }
            set {
                this["UseLargeFonts"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowShortIDInReviewer {
            get {
                return ((bool)(this["ShowShortIDInReviewer"]));
            }
            set {
                this["ShowShortIDInReviewer"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int OrgColumnDateFilters {
            get {
                return ((int)(this["OrgColumnDateFilters"]));
            }
            set {
                this["OrgColumnDateFilters"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int OrgColumnDateFiltersDefault {
            get {
                return ((int)(this["OrgColumnDateFiltersDefault"]));
            }
            set {
                this["OrgColumnDateFiltersDefault"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int ExportColumnDateFilters {
            get {
                return ((int)(this["ExportColumnDateFilters"]));
            }
            set {
                this["ExportColumnDateFilters"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int ExportColumnDateFiltersDefault {
            get {
                return ((int)(this["ExportColumnDateFiltersDefault"]));
            }
            set {
                this["ExportColumnDateFiltersDefault"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int OrgColumnDateForGrid {
            get {
                return ((int)(this["OrgColumnDateForGrid"]));
            }
            set {
                this["OrgColumnDateForGrid"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OrgAutoGetOperationControl {
            get {
                return ((bool)(this["OrgAutoGetOperationControl"]));
            }
            set {
                this["OrgAutoGetOperationControl"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags OrgSubjectStatusFilter {
            get {
                return ((global::EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags)(this["OrgSubjectStatusFilter"]));
            }
            set {
                this["OrgSubjectStatusFilter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int ProjectColumnDateForGrid {
            get {
                return ((int)(this["ProjectColumnDateForGrid"]));
            }
            set {
                this["ProjectColumnDateForGrid"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int ProjectColumnDateFilters {
            get {
                return ((int)(this["ProjectColumnDateFilters"]));
            }
            set {
                this["ProjectColumnDateFilters"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int ProjectColumnDateFiltersDefault {
            get {
                return ((int)(this["ProjectColumnDateFiltersDefault"]));
            }
            set {
                this["ProjectColumnDateFiltersDefault"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ProjectAutoGetOperationControl {
            get {
                return ((bool)(this["ProjectAutoGetOperationControl"]));
            }
            set {
                this["ProjectAutoGetOperationControl"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int ProjectDaysFilter {
            get {
                return ((int)(this["ProjectDaysFilter"]));
            }
            set {
                this["ProjectDaysFilter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ObservationGood")]
        public global::EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags ProjectSubjectStatusFilter {
            get {
                return ((global::EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags)(this["ProjectSubjectStatusFilter"]));
            }
            set {
                this["ProjectSubjectStatusFilter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LimitFreeScenarioNameToNums {
            get {
                return ((bool)(this["LimitFreeScenarioNameToNums"]));
            }
            set {
                this["LimitFreeScenarioNameToNums"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int OrgDaysFilter {
            get {
                return ((int)(this["OrgDaysFilter"]));
            }
            set {
                this["OrgDaysFilter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ExportDaysFilter {
            get {
                return ((int)(this["ExportDaysFilter"]));
            }
            set {
                this["ExportDaysFilter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DefaultFitToWindow {
            get {
                return ((bool)(this["DefaultFitToWindow"]));
            }
            set {
                this["DefaultFitToWindow"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IncludeInactiveSurveys {
            get {
                return ((bool)(this["IncludeInactiveSurveys"]));
            }
            set {
                this["IncludeInactiveSurveys"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CollapseWhenNoValues {
            get {
                return ((bool)(this["CollapseWhenNoValues"]));
            }
            set {
                this["CollapseWhenNoValues"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ColorQuestionsInReviewer {
            get {
                return ((bool)(this["ColorQuestionsInReviewer"]));
            }
            set {
                this["ColorQuestionsInReviewer"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DoNotAddMSStyle {
            get {
                return ((bool)(this["DoNotAddMSStyle"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DoNotCollapseTreeWhenOpeningDesigner {
            get {
                return ((bool)(this["DoNotCollapseTreeWhenOpeningDesigner"]));
            }
            set {
                this["DoNotCollapseTreeWhenOpeningDesigner"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShouldUpgradeSettings {
            get {
                return ((bool)(this["ShouldUpgradeSettings"]));
            }
            set {
                this["ShouldUpgradeSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ConfigXMLs")]
        public string ConfigXMLsDirectory {
            get {
                return ((string)(this["ConfigXMLsDirectory"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultURL {
            get {
                return ((string)(this["DefaultURL"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("test.test")]
        public string STGWebURL {
            get {
                return ((string)(this["STGWebURL"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6,0")]
        public string NonWorkingDays {
            get {
                return ((string)(this["NonWorkingDays"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowAllSurveysNode {
            get {
                return ((bool)(this["ShowAllSurveysNode"]));
            }
            set {
                this["ShowAllSurveysNode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        public global::EVVAVEL.OperatorConsole.Operations.eTriStateSetting LangSetting {
            get {
                return ((global::EVVAVEL.OperatorConsole.Operations.eTriStateSetting)(this["LangSetting"]));
            }
            set {
                this["LangSetting"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        public global::EVVAVEL.OperatorConsole.Operations.eTriStateSetting RTLSetting {
            get {
                return ((global::EVVAVEL.OperatorConsole.Operations.eTriStateSetting)(this["RTLSetting"]));
            }
            set {
                this["RTLSetting"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MRU {
            get {
                return ((string)(this["MRU"]));
            }
            set {
                this["MRU"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TALTALORSession {
            get {
                return ((string)(this["TALTALORSession"]));
            }
            set {
                this["TALTALORSession"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FavoriteTabs {
            get {
                return ((string)(this["FavoriteTabs"]));
            }
            set {
                this["FavoriteTabs"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DoNotAskLoadSession {
            get {
                return ((bool)(this["DoNotAskLoadSession"]));
            }
            set {
                this["DoNotAskLoadSession"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DoNotAskEditTaskBatchOnCreate {
            get {
                return ((bool)(this["DoNotAskEditTaskBatchOnCreate"]));
            }
            set {
                this["DoNotAskEditTaskBatchOnCreate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DoEditBatchOnCreate {
            get {
                return ((bool)(this["DoEditBatchOnCreate"]));
            }
            set {
                this["DoEditBatchOnCreate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public string RTL {
            get {
                return ((string)(this["RTL"]));
            }
            set {
                this["RTL"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TasksAutoGetProjectTasks {
            get {
                return ((bool)(this["TasksAutoGetProjectTasks"]));
            }
            set {
                this["TasksAutoGetProjectTasks"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TasksAutoGetOrgTasks {
            get {
                return ((bool)(this["TasksAutoGetOrgTasks"]));
            }
            set {
                this["TasksAutoGetOrgTasks"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TasksAutoGetProjectBatchs {
            get {
                return ((bool)(this["TasksAutoGetProjectBatchs"]));
            }
            set {
                this["TasksAutoGetProjectBatchs"] = value;
            }
        }
    }
}

#pragma warning restore 1591
