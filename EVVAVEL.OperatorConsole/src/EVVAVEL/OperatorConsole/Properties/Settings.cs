/*
 * Copies the persisted settings into the static CommonSettings and converts stored ints, enum
 * names and strings into the types CommonSettings expects. The constructor hooks the load and save
 * events, so SetSettings runs after each load and before each save. After a load, while
 * ShouldUpgradeSettings is true, the handler calls Upgrade, clears the flag and saves. Failures in
 * the upgrade or in the conversions are swallowed, so bad stored values cannot stop the console
 * from starting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SurveyToGo.ClientInterface;
using System.Configuration;
using EVVAVEL.OperatorConsole.Operations;

using SurveyToGo.RegistryServices;

namespace EVVAVEL.OperatorConsole.Properties
{
    internal sealed partial class Settings {
		 
        public Settings()
        {
            // Pushes the loaded values into CommonSettings, running the upgrade first when it is
            // still pending.
            this.SettingsLoaded += new SettingsLoadedEventHandler(Settings_SettingsLoaded);
            // Re-applies the values before they are written, so CommonSettings matches what gets
            // stored.
            this.SettingsSaving += new SettingsSavingEventHandler(Settings_SettingsSaving);
        }
        
        void Settings_SettingsSaving(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SetSettings();
        }

        // Under Mono, setting a value after Upgrade() (which reloads the values) loads them again
        // and raises SettingsLoaded inside this handler, without end; the inner call is skipped.
        private bool mInUpgrade;

        void Settings_SettingsLoaded(object sender, SettingsLoadedEventArgs e)
        {
            if (mInUpgrade)
                return;
            mInUpgrade = true;
            try
            {
                // Set to true by default, so the upgrade runs until a save with the flag cleared
                // succeeds.
                if (ShouldUpgradeSettings)
                {
                    this.Upgrade();
                    ShouldUpgradeSettings = false;
                    // Save raises SettingsSaving, so SetSettings already runs once here, before
                    // the call at the end of this handler.
                    this.Save();
                }
            }
            catch
            {
                //not critical if the upgrade does not work, so carry on
            }
            // Reset outside the try, so a failed upgrade does not leave later loads skipped.
            mInUpgrade = false;

            SetSettings();
        }
        
        public void SetSettings()
        {
            // If any line throws, the assignments after it are skipped and the earlier ones stay
            // in CommonSettings.
            try
            {
                RegServices.SetMailNotifValue(eWebPropsRegNames.STG_WebUrl.ToString(), STGWebURL);

                // Default follows the current UI culture; otherwise only Yes enables it. The
                // language choice below follows the same rule.
                if (RTLSetting == eTriStateSetting.Default)
                {
                    CommonSettings.LayoutRTL = System.Threading.Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft;
                }
                else
                {
                    CommonSettings.LayoutRTL = (RTLSetting == eTriStateSetting.Yes);
                }

                if (LangSetting == eTriStateSetting.Default)
                {
                    // With Default, Hebrew is used only when the current UI language code is "he".
                    CommonSettings.UseHebrew = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "he";
                }
                else
                {
                    CommonSettings.UseHebrew = (LangSetting == eTriStateSetting.Yes);
                }

                CommonSettings.BuyingEnabled = SurveyToGo.Builder.Register.RegisterUser.ShowRegisterOption();
                // Converts by member name, so Enum.Parse throws for any DblRotateFlipType name
                // that RotateFlipType lacks, which ends the method here.
                CommonSettings.PreRotateImages = (System.Drawing.RotateFlipType) Enum.Parse(typeof(System.Drawing.RotateFlipType),PreRotateImages.ToString());
                CommonSettings.UseLargeFonts = UseLargeFonts;
                CommonSettings.LimitFreeScenarioNameToNums =  LimitFreeScenarioNameToNums;
                CommonSettings.ShowShortIDInReviewer = ShowShortIDInReviewer;
                // The int is cast without validation, so any stored number passes through; the
                // default 3 becomes (eSubjectExecutionDateColumns)3.
                CommonSettings.OrgColumnDateFilters = (eSubjectExecutionDateColumns)OrgColumnDateFilters;
                CommonSettings.OrgColumnDateFiltersDefault = (eSubjectExecutionDateColumns)OrgColumnDateFiltersDefault;
                CommonSettings.OrgColumnDateForGrid = (eSubjectExecutionDateColumns)OrgColumnDateForGrid;
                CommonSettings.OrgAutoGetOperationControl = OrgAutoGetOperationControl;
                CommonSettings.OrgDaysFilter = OrgDaysFilter;

                CommonSettings.ExportColumnDateFilters = (eSubjectExecutionDateColumns)ExportColumnDateFilters;
                CommonSettings.ExportColumnDateFiltersDefault = (eSubjectExecutionDateColumns)ExportColumnDateFiltersDefault;
                CommonSettings.ExportDaysFilter = ExportDaysFilter;

                CommonSettings.ProjectColumnDateForGrid = (eSubjectExecutionDateColumns)ProjectColumnDateForGrid;
                CommonSettings.ProjectColumnDateFilters = (eSubjectExecutionDateColumns)ProjectColumnDateFilters;
                CommonSettings.ProjectColumnDateFiltersDefault = (eSubjectExecutionDateColumns)ProjectColumnDateFiltersDefault;
                CommonSettings.ProjectAutoGetOperationControl = ProjectAutoGetOperationControl;
                CommonSettings.ProjectDaysFilter = ProjectDaysFilter;

                CommonSettings.NonWorkingDays = GetNonWorkingDays();
                CommonSettings.ProjectSubjectStatusFilter = GetStatusArray(ProjectSubjectStatusFilter);
                CommonSettings.OrgSubjectStatusFilter = GetStatusArray(OrgSubjectStatusFilter);

                CommonSettings.DefaultFitToWindow = DefaultFitToWindow;
                CommonSettings.IncludeInactiveSurveys = IncludeInactiveSurveys;
                CommonSettings.CollapseWhenNoValues = CollapseWhenNoValues;
                CommonSettings.ColorQuestionsInReviewer = ColorQuestionsInReviewer;

                CommonSettings.ShowAllSurveysNode = ShowAllSurveysNode;
                CommonSettings.TasksAutoGetProjectBatchs = TasksAutoGetProjectBatchs;
                CommonSettings.TasksAutoGetProjectTasks = TasksAutoGetProjectTasks;
                CommonSettings.TasksAutoGetOrgTasks = TasksAutoGetOrgTasks;

            }
            catch
            {
                //hey, bad luck, but we must be able to get around bad settings
            }
        }
        
        /// <summary>
        /// Reads Settings.Default rather than an instance, because the method is static. It returns
        /// null instead of a partial array when any entry fails to parse.
        /// </summary>
        private static DayOfWeek[] GetNonWorkingDays()
        {
            DayOfWeek[] retDays = null;
            try
            {
                List<DayOfWeek> allDays = new List<DayOfWeek>();
                string[] nwdArray = Settings.Default.NonWorkingDays.Split(new char[] { ',' });
                foreach (string strDay in nwdArray)
                {
                    // DayOfWeek numbers Sunday as 0, so the default "6,0" gives Saturday and
                    // Sunday.
                    allDays.Add((DayOfWeek)Int32.Parse(strDay));
                }
                retDays = allDays.ToArray();
            }
            catch
            {
                //can't do anything about this
            }
            return retDays;
        }

        /// <summary>
        /// Maps flags to statuses by position, so the order of eSurveyStatusFlags members must
        /// match the numbering of eSubjectStatus. None as input gives an empty array.
        /// </summary>
        private static SurveyToGo.ClientInterface.eSubjectStatus[] GetStatusArray(EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags inFlags)
        {
            List<SurveyToGo.ClientInterface.eSubjectStatus> getStatus = new List<SurveyToGo.ClientInterface.eSubjectStatus>();
            // Counts every value that Enum.GetValues returns, None included, so i is each flag's
            // position in that sorted order.
            Int32 i = 0;
            foreach(Operations.eSurveyStatusFlags item in Enum.GetValues(typeof(EVVAVEL.OperatorConsole.Operations.eSurveyStatusFlags)))
            {                
                // A combined value whose bits overlap inFlags also matches here and adds its own
                // index.
                if(item != Operations.eSurveyStatusFlags.None && (item & inFlags) != Operations.eSurveyStatusFlags.None)
                {
                    // For example, a set flag returned third from GetValues adds
                    // (eSubjectStatus)2.
                    getStatus.Add((eSubjectStatus)i);
                }
                
                i++;
            }

            return getStatus.ToArray();
        }

    }
}
