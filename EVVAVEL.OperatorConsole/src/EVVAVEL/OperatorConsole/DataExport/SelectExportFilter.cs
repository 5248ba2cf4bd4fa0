/*
 * A user control that lets the operator limit an export to up to two date ranges, each switched on
 * by its own checkbox, and turns the current selection into an ExportInfo. The constructor asks
 * GenUtils.SetDefaultDates to fill the pickers and checkboxes and to choose which date column each
 * range filters on. Init must supply the survey before CreateExportInfo is called. Every checkbox
 * or picker change raises the DataChanged flag and CreateExportInfo lowers it, so callers can tell
 * whether the selection moved since the last build.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SurveyToGo.Storing;
using SurveyToGo.SurveyModel;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ExportWizard;
using SurveyToGo.RegistryServices;
using SPSGWrap;
using EVVAVEL.OperatorConsole.Operations;

namespace EVVAVEL.OperatorConsole.DataExport
{
    /// <summary>
    /// UI control that contains the export filter form fields.
    /// </summary>
    public partial class SelectExportFilter : UserControl
    {
        /// <summary>
        /// Date column that the first range (the checkbox labelled Submit Date) filters on, set by
        /// SetDefaultDates; None makes CreateExportInfo skip that range even when its box is
        /// checked.
        /// </summary>
        protected eSubjectExecutionDateColumns mFirstFilter;
        /// <summary>
        /// Same as mFirstFilter, for the second range and its checkbox.
        /// </summary>
        protected eSubjectExecutionDateColumns mSecondFilter;
        /// <summary>
        /// Survey whose ID CreateExportInfo passes on; stays null until Init is called.
        /// </summary>
        ISurvey mSurvey = null;

        /// <summary>
        /// Initializes a new instance of the SelectExportFilter class
        /// </summary>
        public SelectExportFilter()
        {
            mDataChanged = true;
            InitializeComponent();
            // Runs after InitializeComponent because it works on the pickers and checkboxes
            // created there; it also fills mFirstFilter and mSecondFilter from the export
            // settings.
            GenUtils.SetDefaultDates(this.dpckFilter1StartDate, this.dpckFilter1EndDate, this.chkFilterDate1,
                                     this.dpckFilter2StartDate, this.dpckFilter2EndDate, this.chkFilterDate2,
                CommonSettings.ExportDaysFilter,
                CommonSettings.ExportColumnDateFilters, CommonSettings.ExportColumnDateFiltersDefault,
                out mFirstFilter, out mSecondFilter);
        }//ctor

        /// <summary>
        /// Starts true so the selection counts as changed until the first CreateExportInfo call.
        /// </summary>
        protected bool mDataChanged = true;

        /// <summary>
        /// Event handler for CheckedChanged event of chkFilterDate1 checkbox
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs object</param>
        private void chkFilterDate1_CheckedChanged(object sender, System.EventArgs e)
        {
            // The two pickers of range one are usable only while its checkbox is checked.
            this.dpckFilter1EndDate.Enabled = dpckFilter1StartDate.Enabled = chkFilterDate1.Checked;
            mDataChanged = true;
        }//chkFilterDate1_CheckedChanged

        /// <summary>
        /// Event handler for CheckedChanged event of chkFilterDate2 checkbox
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs object</param>
        private void chkFilterDate2_CheckedChanged(object sender, System.EventArgs e)
        {
            this.dpckFilter2EndDate.Enabled = dpckFilter2StartDate.Enabled = chkFilterDate2.Checked;
            mDataChanged = true;
        }//chkFilterDate2_CheckedChanged

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="inSurvey">Export survey</param>
        public void Init(ISurvey inSurvey)
        {
            mSurvey = inSurvey;
        }//Initialize

        /// <summary>
        ///  Creates an ExportInfo object
        /// </summary>
        /// <returns>ExportInfo</returns>
        public ExportInfo CreateExportInfo()
        {
            ExportInfo outExportInfo = null;

            // Cleared before the try, so DataChanged reads false after this call even when
            // building fails and null is returned.
            mDataChanged = false;

            ExportHelper.eExportResult exportResult = default(ExportHelper.eExportResult);
            string exportMessage = null;

            try
            {
                string storingPath = RegServices.GetCommonStoringPath(eCommonPaths.Providers);
                List<ExportHelper.DateFilter> filters = new List<ExportHelper.DateFilter>();
                ExportHelper.DateFilter firstDateFilter, secondDateFilter;

                // A range becomes a filter only when its box is checked and a column was chosen;
                // with both ranges off, ExportHelper gets an empty filter array.
                if (chkFilterDate1.Checked && mFirstFilter != eSubjectExecutionDateColumns.None)
                {
                    firstDateFilter = new ExportHelper.DateFilter();
                    // Maps the chosen column to the matching filter type; a column outside these
                    // four cases leaves DateType as the new DateFilter had it.
                    switch (mFirstFilter)
                    {
                        case eSubjectExecutionDateColumns.SubmitTime: firstDateFilter.DateType = ExportHelper.eDateFilterType.Submit; break;
                        case eSubjectExecutionDateColumns.UploadTime: firstDateFilter.DateType = ExportHelper.eDateFilterType.Upload; break;
                        case eSubjectExecutionDateColumns.VisitStart: firstDateFilter.DateType = ExportHelper.eDateFilterType.VisitStart; break;
                        case eSubjectExecutionDateColumns.VisitEnd: firstDateFilter.DateType = ExportHelper.eDateFilterType.VisitEnd; break;
                    }
                    // Both ends go through GenUtils.FixDate, unlike GetSubmitDateRangeIfChecked,
                    // which hands back the raw picker values.
                    firstDateFilter.StartDate = GenUtils.FixDate(dpckFilter1StartDate.Value);
                    firstDateFilter.EndDate = GenUtils.FixDate(dpckFilter1EndDate.Value);
                    filters.Add(firstDateFilter);

                }

                // Same steps as above for the second range, using mSecondFilter and the second
                // pair of pickers.
                if (chkFilterDate2.Checked && mSecondFilter != eSubjectExecutionDateColumns.None)
                {
                    secondDateFilter = new ExportHelper.DateFilter();
                    switch (mSecondFilter)
                    {
                        case eSubjectExecutionDateColumns.SubmitTime: secondDateFilter.DateType = ExportHelper.eDateFilterType.Submit; break;
                        case eSubjectExecutionDateColumns.UploadTime: secondDateFilter.DateType = ExportHelper.eDateFilterType.Upload; break;
                        case eSubjectExecutionDateColumns.VisitStart: secondDateFilter.DateType = ExportHelper.eDateFilterType.VisitStart; break;
                        case eSubjectExecutionDateColumns.VisitEnd: secondDateFilter.DateType = ExportHelper.eDateFilterType.VisitEnd; break;
                    }
                    secondDateFilter.StartDate = GenUtils.FixDate(dpckFilter2StartDate.Value);
                    secondDateFilter.EndDate = GenUtils.FixDate(dpckFilter2EndDate.Value);
                    filters.Add(secondDateFilter);
                }

                // Builds the export description for the survey with the DataTable provider, the
                // providers storing path and the collected filters; exportResult and exportMessage
                // are filled but not read here.
                outExportInfo = ExportHelper.CreateExportInfo
                    (mSurvey.ID,
                     String.Empty, storingPath, string.Empty,
                     ExportHelper.eExportProvider.DataTable,
                     String.Empty, String.Empty, string.Empty, false,
                     filters.ToArray(),
                     false, false, false, string.Empty, false, string.Empty, false, false, false, (int[])null,
                    eExportSubjectMode.All, (bool?)null, 0, true, false, false, (bool?)null, (bool?)null, String.Empty, false, false, string.Empty,
                    false, false, out exportResult, out exportMessage);

            }
            catch
            {
            }

            // Null when any step throws, including when Init was never called and mSurvey.ID
            // fails.
            return outExportInfo;
        }

        /// <summary>
        /// True from construction and after any checkbox or picker change, false right after
        /// CreateExportInfo.
        /// </summary>
        public bool DataChanged
        {
            get { return mDataChanged; }
        }

        private void dpckFilter1StartDate_ValueChanged(object sender, EventArgs e)
        {
            mDataChanged = true;
        }

        private void dpckFilter1EndDate_ValueChanged(object sender, EventArgs e)
        {
            mDataChanged = true;
        }

        private void dpckFilter2StartDate_ValueChanged(object sender, EventArgs e)
        {
            mDataChanged = true;
        }

        private void dpckFilter2EndDate_ValueChanged(object sender, EventArgs e)
        {
            mDataChanged = true;
        }

        /// <summary>
        /// Get Submit Date RangeIfChecked
        /// </summary>
        /// <param name="outStartDate">outStartDate</param>
        /// <param name="outEndDate">outEndDate</param>
        /// <returns>bool</returns>
        public bool GetSubmitDateRangeIfChecked(out DateTime outStartDate, out DateTime outEndDate)
        {
            // The out values are set even when the box is unchecked; only the return value says
            // whether the range applies, and it always reads the first pickers whatever column
            // mFirstFilter names.
            outStartDate = dpckFilter1StartDate.Value;
            outEndDate = dpckFilter1EndDate.Value;
            return chkFilterDate1.Checked;
        }

        /// <summary>
        /// Get Upload Date RangeIfChecked
        /// </summary>
        /// <param name="outStartDate">outStartDate</param>
        /// <param name="outEndDate">outEndDate</param>
        /// <returns>bool</returns>
        public bool GetUploadDateRangeIfChecked(out DateTime outStartDate, out DateTime outEndDate)
        {
            // Same as GetSubmitDateRangeIfChecked, but for the second checkbox and its pickers.
            outStartDate = dpckFilter2StartDate.Value;
            outEndDate = dpckFilter2EndDate.Value;
            return chkFilterDate2.Checked;
        }
    }
}
