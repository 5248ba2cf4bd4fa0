/*
 * Wizard page for result-export options. It copies values in both directions between its controls
 * and a shared ExportInfo. The constructor loads defaults and fills the two status combos.
 * OnBeforeShow then reloads the languages, rounds and text types, calls WritePage to push
 * ExportInfo into the controls, and rebuilds the subject-store list, the location list and the
 * column-order control when the store set has changed. OnBack and OnNext both call ReadPage, which
 * writes the controls back, so leaving the page in either direction keeps the edits. The rounds
 * list and its Select all box update each other under the mHandleCheckAllStatus guard, and
 * extra-column titles are edited in a PropertyGrid through ColTitles, which reads and writes
 * ExportProps directly.
 */
namespace SurveyToGo.ExportWizard
{
    using Lorbenix.GenericLib;
    using Lorbenix.UILib.Wizard;
    using SurveyToGo.Logic;
    using SurveyToGo.Providers;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class ResultsOptionsPage : WizPage
    {
        /// <summary>
        /// Settings object that every read and write on this page goes through. The constructor
        /// calls LoadPropsDefaults on it before any control or wrapper reads it.
        /// </summary>
        private ExportInfo mExportInfo;
        /// <summary>
        /// Store array the field lists were last built from. OnBeforeShow compares it by reference
        /// with EmptyResultsSubjStores, so showing the page again with the same array keeps the
        /// existing rows instead of clearing and rebuilding them.
        /// </summary>
        private ResultsSubjStore[] mResultsSubjStores;
        /// <summary>
        /// Cached together with mResultsSubjStores when the lists are rebuilt; the rebuild decision
        /// is taken only from the subject-store array.
        /// </summary>
        private LocationStore[] mLocationStores;
        /// <summary>
        /// Wrapper bound to propertyGrid1. Its setters write straight into ExportProps, so grid
        /// edits need no ReadPage step.
        /// </summary>
        private ColTitles mTitles;

        /// <summary>
        /// Reentrancy guard shared by clbRounds_ItemCheck and chkAllRounds_CheckedChanged. Each
        /// handler clears it before changing the other control, so the handler that change triggers
        /// returns at once instead of undoing the first change.
        /// </summary>
        private bool mHandleCheckAllStatus = true;

        /// <summary>
        /// Order matters here. LoadPropsDefaults must fill ExportProps before ColTitles wraps it.
        /// The status combos are filled only once, here, because they come from the enum and not
        /// from the survey.
        /// </summary>
        public ResultsOptionsPage(ExportInfo inExportInfo)
        {
            this.InitializeComponent();
            this.mExportInfo = inExportInfo;
            this.mExportInfo.LoadPropsDefaults();
            this.LoadSubjectStatus();
            this.mTitles = new ColTitles(this.mExportInfo.ExportProps);
            this.propertyGrid1.SelectedObject = this.mTitles;
            base.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right) | (AnchorStyles.Top | AnchorStyles.Left));
        }

        /// <summary>
        /// ItemCheck fires for a user click on a round. It clears Select all, and
        /// chkAllRounds_CheckedChanged then finds the guard false and leaves the other rounds as
        /// they are. When code sets the items with the guard already false, Select all is not
        /// touched.
        /// </summary>
        private void clbRounds_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (this.mHandleCheckAllStatus)
            {
                this.mHandleCheckAllStatus = false;
                this.chkAllRounds.Checked = false;
                this.mHandleCheckAllStatus = true;
            }
        }

        /// <summary>
        /// Pushes ExportInfo values into the controls. OnBeforeShow calls it after the language,
        /// round and text-type lists are filled, because several steps select entries from those
        /// lists. btnReset_Click also calls it after clearing the settings.
        /// </summary>
        private void WritePage()
        {
            // The title-format box is enabled only when the provider reports SupportsColumnName;
            // with no provider it stays editable.
            if ((this.mExportInfo != null) && (this.mExportInfo.Provider != null))
            {
                this.txtFormat.Enabled = this.mExportInfo.Provider.SupportsColumnName;
            }
            else
            {
                this.txtFormat.Enabled = true;
            }
            // A new wrapper is built on each write so the grid shows the dictionary that
            // ExportProps returns now, for example after Clear.
            this.mTitles = new ColTitles(this.mExportInfo.ExportProps);
            this.propertyGrid1.SelectedObject = this.mTitles;
            this.checkIncludeFiltered.Checked = this.mExportInfo.IncludeFiltered;
            this.chkIncludeNotCompleted.Checked = this.mExportInfo.IncludeNotCompleted;
            this.checkSwapRowsCols.Checked = this.mExportInfo.SwapRowsCols;
            this.chkDeleteExportedResults.Checked = this.mExportInfo.DeleteResultsAfterExport;
            this.cbDoNotExportText.Checked = this.mExportInfo.DoNotExportTextQuestions;
            this.cbDoNotExportOtherSpec.Checked = this.mExportInfo.DoNotExportOtherSpecify;
            this.txtFormat.Text = this.mExportInfo.ColTitleFormat;
            this.chkIgnoreNull.Checked = this.mExportInfo.IgnoreIsNull;
            // Setting Checked raises the matching CheckedChanged handler only when the value
            // actually changes. That handler enables the date pickers and loads their dates from
            // the filter.
            this.checkFilterSubmitDate.Checked = this.mExportInfo.SubmitDateFilter.IsEnabled;
            this.checkFilterUploadDate.Checked = this.mExportInfo.UploadDateFilter.IsEnabled;
            this.checkFilterVisitEndDate.Checked = this.mExportInfo.VisitEndDateFilter.IsEnabled;
            // The box means the opposite of the stored flag: a checked Ignore box stores
            // QAResposibleList as false.
            this.chkIgnoreQAResp.Checked = !this.mExportInfo.QAResposibleList;
            this.chkFlatHierarchy.Checked = this.mExportInfo.FlatChapterHierarchy;
            // Depends on InitRounds having filled clbRounds. An empty RoundsFilter leaves every
            // round as InitRounds added it.
            SetRoundsListChecksFromString(mExportInfo.RoundsFilter);
            ObjectString<eSubjectStatus> ddlSubjectStatus = null;
            // Only the first entry of FromStatusesInt can be shown, because the combo holds a
            // single choice. With no entry, the combo keeps its current selection.
            if (this.mExportInfo.FromStatusesInt != null && this.mExportInfo.FromStatusesInt.Length > 0)
            {
                // The loop starts at 1 because index 0 is the plain string "ALL", and the cast
                // below would fail on it. If no status value matches, the selection is left
                // unchanged.
                for (int i = 1; i < this.ddlFromStatus.Items.Count; i++)
                {
                    ddlSubjectStatus = (Lorbenix.GenericLib.ObjectString<eSubjectStatus>)this.ddlFromStatus.Items[i];
                    if ((int)ddlSubjectStatus.Value == this.mExportInfo.FromStatusesInt[0])
                    {
                        this.ddlFromStatus.SelectedIndex = i;
                        break;
                    }
                }
            }

            // eSubjectStatus.None stands for "None", which is left at index 0.
            if (this.mExportInfo.MoveToStatus != eSubjectStatus.None)
            {
                // Skips index 0 for the same reason: it holds the string "None" and not an
                // ObjectString.
                for (int i = 1; i < this.ddlToStatus.Items.Count; i++)
                {
                    if (((Lorbenix.GenericLib.ObjectString<eSubjectStatus>)this.ddlToStatus.Items[i]).Value == this.mExportInfo.MoveToStatus)
                    {
                        this.ddlToStatus.SelectedIndex = i;
                        break;
                    }
                }
            }

            // Indices follow the item order set in the designer: 0 All, 1 Test, 2 Production. Any
            // other mode value shows as All.
            switch (this.mExportInfo.ExportSubjectMode)
            {
                case eExportSubjectMode.All:
                    this.cmbMode.SelectedIndex = 0;
                    break;
                case eExportSubjectMode.Test:
                    this.cmbMode.SelectedIndex = 1;
                    break;
                case eExportSubjectMode.Production:
                    this.cmbMode.SelectedIndex = 2;
                    break;
                default:
                    this.cmbMode.SelectedIndex = 0;
                    break;
            }

            // ComboBox matches SelectedItem through Items.IndexOf, so this fresh wrapper selects
            // an entry only if it compares equal to one of the wrappers added in OnBeforeShow.
            this.ddlTextType.SelectedItem = new Lorbenix.GenericLib.ObjectString<eTextType>(this.mExportInfo.TextType);
            // A stored ID of -1 means no language was chosen. The combo then keeps the empty
            // selection it has after LoadSurveyLanguages cleared it.
            if (this.mExportInfo.ExportLangID != -1)
            {
                // The loop has no break, so if two languages share the ID, the last one is
                // selected.
                for (int i = 0; i < this.ddlLanguage.Items.Count; i++)
                {
                    if (((SurveyLanguage)this.ddlLanguage.Items[i]).LangID == this.mExportInfo.ExportLangID)
                    {
                        this.ddlLanguage.SelectedIndex = i;
                    }
                }
            }

            // Language choice applies only to the Default text type, the same rule
            // ddlTextType_SelectedIndexChanged applies when the user changes the type.
            this.ddlLanguage.Enabled = (this.mExportInfo.TextType == eTextType.Default);

            // Empty stored values do not overwrite the boxes, so any text already in them stays.
            if (!string.IsNullOrEmpty(this.mExportInfo.FromSubjectData))
            {
                this.txtSubjectDataFrom.Text = this.mExportInfo.FromSubjectData;
            }

            if (!string.IsNullOrEmpty(this.mExportInfo.ToSubjectData))
            {
                this.txtSubjectDataTo.Text = this.mExportInfo.ToSubjectData;
            }

            this.ShowExportInfo();
        }

        /// <summary>
        /// Checks exactly the rounds whose IDs appear in the stored filter string and unchecks the
        /// rest. The Select all box is not changed here.
        /// </summary>
        private void SetRoundsListChecksFromString(string inRoundsStr)
        {
            // An empty string stands for no round filter. The list keeps the all-checked state
            // InitRounds gave it.
            if (!string.IsNullOrEmpty(inRoundsStr))
            {
                int[] arrRounds = ExportInfo.StringToIntArray(inRoundsStr);

                // Guard off, so the ItemCheck events raised by SetItemChecked do not clear Select
                // all.
                mHandleCheckAllStatus = false;
                for (int i = 0; i < clbRounds.Items.Count; i++)
                {
                    RoundItem round = (RoundItem)clbRounds.Items[i];
                    // Example: if the parsed array is {3, 7}, the rounds with ID 3 and 7 end up
                    // checked and every other round unchecked.
                    if (Array.IndexOf(arrRounds, round.ID) != -1)
                    {
                        clbRounds.SetItemChecked(i, true);
                    }
                    else
                    {
                        clbRounds.SetItemChecked(i, false);
                    }
                }
                mHandleCheckAllStatus = true;
            }
        }

        /// <summary>
        /// Builds the stored rounds filter from the check states. When every round has the same
        /// state, it returns an empty string, which SetRoundsListChecksFromString reads back as all
        /// checked.
        /// </summary>
        private string GetRoundStringFromCheckList()
        {
            string retVal = string.Empty;
            // Example: with rounds 3, 5 and 7 and only 5 unchecked, the states differ, so the IDs
            // 3 and 7 are joined by ExportInfo.IntArrayToString. With all three checked, or none
            // checked, the result stays empty.
            if (!AreAllChecksInListSame())
            {
                List<int> lst = new System.Collections.Generic.List<int>();
                for (int i = 0; i < clbRounds.Items.Count; i++)
                {
                    if (clbRounds.GetItemChecked(i))
                    {
                        RoundItem round = (RoundItem)clbRounds.Items[i];
                        lst.Add(round.ID);
                    }
                }
                retVal = ExportInfo.IntArrayToString(lst.ToArray());
            }
            return retVal;
        }

        /// <summary>
        /// Returns true for an empty list, a single round, or a list where every check matches the
        /// first one.
        /// </summary>
        private bool AreAllChecksInListSame()
        {
            bool retVal = true;
            if (clbRounds.Items.Count > 0)
            {
                bool value = clbRounds.GetItemChecked(0);
                // Stops at the first mismatch. For checks [true, true, false], index 2 differs
                // from index 0 and the loop ends with false.
                for (int i = 1; (i < clbRounds.Items.Count) && (retVal != false); i++)
                {
                    if (clbRounds.GetItemChecked(i) != value)
                    {
                        retVal = false;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Writes every control back into ExportInfo. OnBack and OnNext call it; an edit the user
        /// abandons with Back is still saved.
        /// </summary>
        private void ReadPage()
        {
            this.mExportInfo.IncludeFiltered = this.checkIncludeFiltered.Checked;
            this.mExportInfo.IncludeNotCompleted = this.chkIncludeNotCompleted.Checked;
            this.mExportInfo.SwapRowsCols = this.checkSwapRowsCols.Checked;
            this.mExportInfo.DeleteResultsAfterExport = this.chkDeleteExportedResults.Checked;
            this.mExportInfo.DoNotExportTextQuestions = this.cbDoNotExportText.Checked;
            this.mExportInfo.DoNotExportOtherSpecify = this.cbDoNotExportOtherSpec.Checked;
            this.mExportInfo.FlatChapterHierarchy = this.chkFlatHierarchy.Checked;
            // Stores an empty string when all rounds share one check state, as
            // GetRoundStringFromCheckList explains.
            this.mExportInfo.RoundsFilter = GetRoundStringFromCheckList();

            // Both pair arrays are refreshed before GetColsArray receives mExportInfo.
            this.GenerateSubjectPairsList();
            this.GenerateLocationPairsList();

            // The two arrays the control returns go to ColsArray and ColsArrayFlat, in that order.
            int[][] arrCols = colsOrderControl1.GetColsArray(this.mExportInfo);
            this.mExportInfo.ColsArray = arrCols[0];
            this.mExportInfo.ColsArrayFlat = arrCols[1];

            // An unchecked picker checkbox stores an open bound. For example, with low unchecked
            // and high checked, the range runs from DateTime.MinValue to the picked date. The
            // pickers' state is read even when the filter itself is off.
            SubmitDateFilter submitFilter = this.mExportInfo.SubmitDateFilter;
            submitFilter.IsEnabled = this.checkFilterSubmitDate.Checked;
            submitFilter.DateLow = this.datePickerSubmitLow.Checked ? this.datePickerSubmitLow.Value : DateTime.MinValue;
            submitFilter.DateHigh = this.datePickerSubmitHigh.Checked ? this.datePickerSubmitHigh.Value : DateTime.MaxValue;

            SubmitDateFilter uploadFilter = this.mExportInfo.UploadDateFilter;
            uploadFilter.IsEnabled = this.checkFilterUploadDate.Checked;
            uploadFilter.DateLow = this.datePickerUploadLow.Checked ? this.datePickerUploadLow.Value : DateTime.MinValue;
            uploadFilter.DateHigh = this.datePickerUploadHigh.Checked ? this.datePickerUploadHigh.Value : DateTime.MaxValue;

            SubmitDateFilter visitEndFilter = this.mExportInfo.VisitEndDateFilter;
            visitEndFilter.IsEnabled = this.checkFilterVisitEndDate.Checked;
            visitEndFilter.DateLow = this.datePickerVisitEndLow.Checked ? this.datePickerVisitEndLow.Value : DateTime.MinValue;
            visitEndFilter.DateHigh = this.datePickerVisitEndHigh.Checked ? this.datePickerVisitEndHigh.Value : DateTime.MaxValue;

            this.mExportInfo.ColTitleFormat = this.txtFormat.Text;
            this.mExportInfo.IgnoreIsNull = this.chkIgnoreNull.Checked;
            // Stored inverted from the box, matching the inversion in WritePage.
            this.mExportInfo.QAResposibleList = !this.chkIgnoreQAResp.Checked;

            // Index 0 ("ALL") stores an empty string. Any other choice stores the status enum's
            // integer value as text, which WritePage reads back through FromStatusesInt.
            this.mExportInfo.FromStatus = this.ddlFromStatus.SelectedIndex > 0 ? ((int)((Lorbenix.GenericLib.ObjectString<eSubjectStatus>)this.ddlFromStatus.SelectedItem).Value).ToString() : string.Empty;

            // Index 0 ("None") maps back to eSubjectStatus.None.
            this.mExportInfo.MoveToStatus = this.ddlToStatus.SelectedIndex > 0 ? ((Lorbenix.GenericLib.ObjectString<eSubjectStatus>)this.ddlToStatus.SelectedItem).Value : eSubjectStatus.None;

            // Trimmed, so text made only of spaces is stored as empty, and WritePage will then
            // leave the boxes untouched.
            this.mExportInfo.FromSubjectData = this.txtSubjectDataFrom.Text.Trim();
            this.mExportInfo.ToSubjectData = this.txtSubjectDataTo.Text.Trim();

            // With no selection (-1) or an index beyond 2, ExportSubjectMode keeps its previous
            // value.
            if (this.cmbMode.SelectedIndex == 0)
            {
                this.mExportInfo.ExportSubjectMode = eExportSubjectMode.All;
            }
            else if (this.cmbMode.SelectedIndex == 1)
            {
                this.mExportInfo.ExportSubjectMode = eExportSubjectMode.Test;
            }
            else if (this.cmbMode.SelectedIndex == 2)
            {
                this.mExportInfo.ExportSubjectMode = eExportSubjectMode.Production;
            }

            // The as-cast gives null when nothing is selected, and the stored text type is then
            // left unchanged.
            Lorbenix.GenericLib.ObjectString<eTextType> selectedTextType = this.ddlTextType.SelectedItem as Lorbenix.GenericLib.ObjectString<eTextType>;
            if (selectedTextType != null)
            {
                this.mExportInfo.TextType = selectedTextType.Value;
            }

            // No selection, as when the survey has no languages, keeps the stored ExportLangID.
            if (this.ddlLanguage.SelectedIndex != -1)
            {
                this.mExportInfo.ExportLangID = ((SurveyLanguage)this.ddlLanguage.SelectedItem).LangID;
            }

            this.ShowExportInfo();
        }

        /// <summary>
        /// Next stays disabled while the lists reload and rebuild, and is enabled again only after
        /// the rebuild finishes.
        /// </summary>
        public override void OnBeforeShow(NavDirection Direction)
        {
            this.Wizard.NextEnabled = false;
            // The languages and rounds must be loaded before WritePage, which selects entries in
            // them.
            this.LoadSurveyLanguages();
            this.InitRounds();
            // Clearing first keeps the text-type entries from doubling on every visit to the page.
            this.ddlTextType.Items.Clear();
            this.ddlTextType.Items.AddRange(ObjectStringUtils.FromEnum<eTextType>());
            this.WritePage();

            // This is a reference comparison. The lists are rebuilt on the first show, and
            // afterwards only when ExportInfo supplies a different store array; this also reruns
            // BuildColsList.
            if (this.mResultsSubjStores != this.mExportInfo.EmptyResultsSubjStores)
            {
                this.mLocationStores = this.mExportInfo.EmptyLocationStores;
                this.mResultsSubjStores = this.mExportInfo.EmptyResultsSubjStores;
                this.BuildSubjStoreFieldsList();
                this.BuildLocationsFieldsList();
                this.BuildColsList();
            }
            this.Wizard.NextEnabled = true;
            base.OnBeforeShow(Direction);
        }

        /// <summary>
        /// Items.Clear leaves SelectedIndex at -1. With no survey, or a survey with no languages,
        /// the combo stays empty and ReadPage keeps the stored language.
        /// </summary>
        private void LoadSurveyLanguages()
        {
            this.ddlLanguage.Items.Clear();
            if ((this.mExportInfo.Survey != null) && (this.mExportInfo.Survey.SurveyLanguages.Count > 0))
            {
                foreach (SurveyLanguage Lang in this.mExportInfo.Survey.SurveyLanguages)
                {
                    this.ddlLanguage.Items.Add(Lang);
                }
            }
        }

        /// <summary>
        /// Saving on Back means settings changed here survive when the user returns to an earlier
        /// page.
        /// </summary>
        public override void OnBack()
        {
            this.ReadPage();
            base.OnBack();
        }

        /// <summary>
        /// If some questions are excluded in the column-order control, the user must confirm.
        /// Answering No keeps the wizard on this page and does not call ReadPage.
        /// </summary>
        public override void OnNext()
        {
            if (this.colsOrderControl1.AllQuestionsIncluded || (MessageBox.Show("You are not exporting all the questions in this survey.\nAre you sure you want to continue?", "SurveyToGo", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes))
            {
                this.ReadPage();
                base.OnNext();
            }
        }

        /// <summary>
        /// Shared by both Restrict boxes. Each one copies its state to the other. The echo ends
        /// because setting Checked to the value it already has raises no CheckedChanged. The list
        /// view then follows the main box.
        /// </summary>
        private void checkRestrictSPSS_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == this.checkRestrictSPSS)
            {
                this.checkRestrictSPSSsubjStoresFields.Checked = this.checkRestrictSPSS.Checked;
            }
            else
            {
                this.checkRestrictSPSS.Checked = this.checkRestrictSPSSsubjStoresFields.Checked;
            }
            this.listViewSubjStoreFields.RestrictSPSS = this.checkRestrictSPSS.Checked;
        }

        /// <summary>
        /// Fills the subject-store list with one row per distinct field pair across all stores.
        /// Each row collects the names of every store that holds that pair.
        /// </summary>
        protected void BuildSubjStoreFieldsList()
        {
            bool blnExist;
            this.listViewSubjStoreFields.Items.Clear();
            SubjStoreFieldPair[] ExportSubjStoreFieldPairs = this.mExportInfo.SubjStoreFieldPairs;
            if (this.mExportInfo.EmptyResultsSubjStores != null)
            {
                // Numbers distinct rows from 1. A pair already listed from an earlier store does
                // not use up a number.
                int nIndex = 1;
                foreach (ResultsSubjStore Store in this.mExportInfo.EmptyResultsSubjStores)
                {
                    if (Store.FieldPairs != null)
                    {
                        foreach (SubjStoreFieldPair FieldPair in Store.FieldPairs)
                        {
                            blnExist = false;
                            // Linear search over the rows built so far, matching pairs with
                            // Equals. For example, a pair found in stores A and B gives one row
                            // with both store names added.
                            foreach (FieldPairItem item in this.listViewSubjStoreFields.Items)
                            {
                                if (item.FieldPair.Equals(FieldPair))
                                {
                                    item.AddStore(Store.Name);
                                    blnExist = true;
                                    break;
                                }
                            }

                            if (!blnExist)
                            {
                                this.listViewSubjStoreFields.Items.Add(new FieldPairItem(nIndex++, FieldPair, Store.Name));
                            }
                        }
                    }
                }
            }
            this.listViewSubjStoreFields.RestrictSPSS = this.checkRestrictSPSS.Checked;
            foreach (FieldPairItem item in this.listViewSubjStoreFields.Items)
            {
                // Each row first takes the Select all box's state. Rows whose pair is in the saved
                // selection are then forced to checked, so saved pairs only add checks and never
                // remove them.
                item.Checked = this.checkToggleSelectionSubjectStore.Checked;
                if (ExportSubjStoreFieldPairs != null)
                {
                    if (Array.IndexOf(ExportSubjStoreFieldPairs, item.FieldPair) != -1)
                    {
                        item.Checked = true;
                    }
                }
            }

            // An empty list hides the tab and selects the first tab. When the list has rows again,
            // TabPages.Add puts the tab back at the end, not at its designer position.
            if (this.listViewSubjStoreFields.Items.Count == 0)
            {
                if (this.tabControl1.TabPages.Contains(this.tabPageSubjStoresCols))
                {
                    this.tabControl1.TabPages.Remove(this.tabPageSubjStoresCols);
                    this.tabControl1.SelectedIndex = 0;
                }
            }
            else
            {
                if (!this.tabControl1.TabPages.Contains(this.tabPageSubjStoresCols))
                {
                    this.tabControl1.TabPages.Add(this.tabPageSubjStoresCols);
                }
            }
        }

        /// <summary>
        /// Reloads the rounds from the web service on each show, so earlier round checks are
        /// dropped until WritePage reapplies the stored filter.
        /// </summary>
        private void InitRounds()
        {
            string message = string.Empty;
            clbRounds.Items.Clear();

            // With an empty survey ID, no service call is made and the list stays empty.
            if (this.mExportInfo.SurveyID != Guid.Empty)
            {
                try
                {
                    SurveyToGo.WebServices.Services.DBMain.RoundWire[] rounds = SurveyToGo.WebServices.DBMain.Service.GetAllSurveyRounds(this.mExportInfo.SurveyID, out message);
                    foreach (SurveyToGo.WebServices.Services.DBMain.RoundWire round in rounds)
                    {
                        RoundItem roundItem = new RoundItem(round.ID, round.Name);
                        // Each round is added checked, in line with Select all, which is checked
                        // by default in the designer.
                        clbRounds.Items.Add(roundItem, true);
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Same merge as BuildSubjStoreFieldsList, over location stores. Unlike the subject list,
        /// the saved selection fully replaces the default check states.
        /// </summary>
        protected void BuildLocationsFieldsList()
        {
            bool blnExist;

            this.listViewLocations.Items.Clear();
            LocationFieldPair[] selectedFieldPair = this.mExportInfo.LocationFieldPairs;
            if (this.mExportInfo.EmptyLocationStores != null)
            {
                int nIndex = 1;
                LocationFieldPair FieldPair;
                foreach (LocationStore Store in this.mExportInfo.EmptyLocationStores)
                {
                    if (Store.FieldPairs != null)
                    {
                        foreach (SubjStoreFieldPair item in Store.FieldPairs)
                        {
                            // Store.FieldPairs is typed as the subject-store pair, so each entry
                            // is cast to LocationFieldPair. The cast throws for any entry of
                            // another type.
                            FieldPair = (LocationFieldPair)item;
                            blnExist = false;
                            foreach (FieldPairItem fieldPairItem in this.listViewLocations.Items)
                            {
                                if (fieldPairItem.FieldPair.Equals(FieldPair))
                                {
                                    fieldPairItem.AddStore(Store.Name);
                                    blnExist = true;
                                    break;
                                }
                            }

                            if (!blnExist)
                            {
                                this.listViewLocations.Items.Add(new FieldPairItem(nIndex++, FieldPair, Store.Name));
                            }
                        }
                    }
                }
            }

            this.listViewLocations.RestrictSPSS = this.checkRestrictSPSSLocation.Checked;

            foreach (FieldPairItem item in this.listViewLocations.Items)
            {
                // Rows take the toggle box's state only when no saved selection exists. Otherwise
                // a row is checked exactly when its pair is in the saved array.
                item.Checked = this.checkToggleSelectionLocations.Checked;
                if (selectedFieldPair != null)
                {
                    item.Checked = Array.IndexOf(selectedFieldPair, (LocationFieldPair)item.FieldPair) != -1;
                }
            }

            // Brings the toggle box in line with the rows. Setting it raises
            // checkToggleSelectionLocations_CheckedChanged, which reapplies the same state to
            // every row and updates its text. A mixed selection leaves the box as it is.
            if (this.listViewLocations.Items.Count > 0)
            {
                if (this.listViewLocations.CheckedItems.Count == 0)
                {
                    this.checkToggleSelectionLocations.Checked = false;
                }
                else if (this.listViewLocations.Items.Count == this.listViewLocations.CheckedItems.Count)
                {
                    this.checkToggleSelectionLocations.Checked = true;
                }
            }

            // Shows or hides the Location Columns tab the same way as the subject-store tab,
            // including appending it at the end when it is restored.
            if (this.listViewLocations.Items.Count == 0)
            {
                if (this.tabControl1.TabPages.Contains(this.tabPageLocationCols))
                {
                    this.tabControl1.TabPages.Remove(this.tabPageLocationCols);
                    this.tabControl1.SelectedIndex = 0;
                }
            }
            else
            {
                if (!this.tabControl1.TabPages.Contains(this.tabPageLocationCols))
                {
                    this.tabControl1.TabPages.Add(this.tabPageLocationCols);
                }
            }
        }

        /// <summary>
        /// Sets every subject-store row to the box's state. The caption then names the action that
        /// a further click will perform.
        /// </summary>
        private void checkToggleSelection_CheckedChanged(object sender, EventArgs e)
        {
            foreach (FieldPairItem item in this.listViewSubjStoreFields.Items)
            {
                item.Checked = this.checkToggleSelectionSubjectStore.Checked;
            }
            this.checkToggleSelectionSubjectStore.Text = this.checkToggleSelectionSubjectStore.Checked ? "Deselect All" : "Select All";
        }

        /// <summary>
        /// Replaces the saved subject pairs with the checked rows, in the list's display order. The
        /// designer sorts that list ascending.
        /// </summary>
        protected void GenerateSubjectPairsList()
        {
            this.mExportInfo.SubjStoreFieldPairs = new SubjStoreFieldPair[this.listViewSubjStoreFields.CheckedItems.Count];
            int nIndex = 0;
            foreach (FieldPairItem item in this.listViewSubjStoreFields.CheckedItems)
            {
                this.mExportInfo.SubjStoreFieldPairs[nIndex] = item.FieldPair;
                nIndex++;
            }
        }

        /// <summary>
        /// Same as GenerateSubjectPairsList, casting each row's pair back to LocationFieldPair.
        /// </summary>
        protected void GenerateLocationPairsList()
        {
            this.mExportInfo.LocationFieldPairs = new LocationFieldPair[this.listViewLocations.CheckedItems.Count];
            int nIndex = 0;
            foreach (FieldPairItem item in this.listViewLocations.CheckedItems)
            {
                this.mExportInfo.LocationFieldPairs[nIndex] = (LocationFieldPair)item.FieldPair;
                nIndex++;
            }
        }

        /// <summary>
        /// The column-order control builds its own column set from the current export settings.
        /// </summary>
        protected void BuildColsList()
        {
            this.colsOrderControl1.Build(this.mExportInfo);
        }

        /// <summary>
        /// Turning the submit filter on loads the pickers from the saved filter. A bound at
        /// DateTime.MinValue or DateTime.MaxValue means open, so its picker shows today with its
        /// checkbox cleared. For example, a saved DateLow of MinValue shows today, unchecked.
        /// </summary>
        private void checkFilterDate_CheckedChanged(object sender, EventArgs e)
        {
            this.datePickerSubmitLow.Enabled = this.datePickerSubmitHigh.Enabled = this.checkFilterSubmitDate.Checked;
            if (this.checkFilterSubmitDate.Checked)
            {
                SubmitDateFilter submitFilter = this.mExportInfo.SubmitDateFilter;
                this.datePickerSubmitLow.Value = submitFilter.DateLow != DateTime.MinValue ? submitFilter.DateLow : DateTime.Now;
                this.datePickerSubmitHigh.Value = submitFilter.DateHigh != DateTime.MaxValue ? submitFilter.DateHigh : DateTime.Now;
                this.datePickerSubmitLow.Checked = submitFilter.DateLow != DateTime.MinValue;
                this.datePickerSubmitHigh.Checked = submitFilter.DateHigh != DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Fills both status combos from the enum, skipping None and any value with no entry in
        /// the English text table, because the value is used as an index into that table.
        /// </summary>
        private void LoadSubjectStatus()
        {
            this.ddlFromStatus.Items.Clear();
            this.ddlToStatus.Items.Clear();

            // The statuses are sorted by SubjectStatusComparer before the fixed first entries are
            // inserted, so those first entries stay at index 0.
            SubjectStatusComparer comparer = new SubjectStatusComparer();

            List<Lorbenix.GenericLib.ObjectString<eSubjectStatus>> lstSubjectStatuses = new System.Collections.Generic.List<Lorbenix.GenericLib.ObjectString<eSubjectStatus>>();
            foreach (eSubjectStatus item in Enum.GetValues(typeof(eSubjectStatus)))
            {
                if ((item != eSubjectStatus.None) && (Logic.Subject.SubjectStatusTextEng.Length > (int)item))
                {
                    lstSubjectStatuses.Add(new ObjectString<eSubjectStatus>(item, Logic.Subject.SubjectStatusTextEng[(int)item]));
                }
            }
            lstSubjectStatuses.Sort(comparer);
            this.ddlFromStatus.Items.AddRange(lstSubjectStatuses.ToArray());
            this.ddlToStatus.Items.AddRange(lstSubjectStatuses.ToArray());
            // Plain strings go at index 0 after the sorted statuses. WritePage and ReadPage rely
            // on this: they skip index 0 and cast only the later items.
            this.ddlFromStatus.Items.Insert(0, "ALL");
            this.ddlToStatus.Items.Insert(0, "None");
            this.ddlFromStatus.SelectedIndex = 0;
            this.ddlToStatus.SelectedIndex = 0;
        }

        #region Col Title "Properties"
        /// <summary>
        /// PropertyGrid adapter over the ExportProps dictionary. Each property reads or writes the
        /// entry keyed by the matching eExtraColumnTitles name, so grid edits change the shared
        /// dictionary at once.
        /// </summary>
        public class ColTitles
        {
            private HybridDictionary mProps;

            /// <summary>
            /// The dictionary is kept by reference, not copied.
            /// </summary>
            public ColTitles(HybridDictionary inDict)
            {
                this.mProps = inDict;
            }

            /// <summary>
            /// The grid shows DisplayName and groups by Category. This entry appears as Index under
            /// General.
            /// </summary>
            [Category("General"), Description("the surveys unique id"), DisplayName("Index")]
            public string SubjectNum
            {
                get
                {
                    // The HybridDictionary indexer returns null for a missing key, so a title with
                    // no entry shows as empty instead of throwing.
                    return (string)this.mProps[eExtraColumnTitles.ColTitleSubjectNum.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleSubjectNum.ToString()] = value;
                }
            }

            [Category("General"), Description(""), DisplayName("Filtered")]
            public string Filtered
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleFiltered.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleFiltered.ToString()] = value;
                }
            }

            [Category("Surveyor"), Description(""), DisplayName("Surveyor Name")]
            public string SurveyorName
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleSurveyorName.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleSurveyorName.ToString()] = value;
                }
            }

            [Category("Date & Time"), Description(""), DisplayName("Start Date")]
            public string Date
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleDate.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleDate.ToString()] = value;
                }
            }

            [Category("Date & Time"), Description(""), DisplayName("Visit Start Date")]
            public string VisitStart
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleVisitStart.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleVisitStart.ToString()] = value;
                }
            }

            [Category("Date & Time"), Description(""), DisplayName("Visit End Date")]
            public string VisitEnd
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleVisitEnd.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleVisitEnd.ToString()] = value;
                }
            }

            [Category("General"), Description(""), DisplayName("Subject Name")]
            public string SubjectName
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleSubjectName.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleSubjectName.ToString()] = value;
                }
            }

            /// <summary>
            /// Same key pattern as the other titles; only the attributes and the key name differ
            /// from one property to the next.
            /// </summary>
            [Category("General"), Description("The Index of this subject in the organization context"), DisplayName("Running Index")]
            public string RunningIndex
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleRunningIndex.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleRunningIndex.ToString()] = value;
                }
            }

            [Category("General"), Description("The Display Survey Device Index"), DisplayName("SurveyDeviceIndex")]
            public string SurveyDeviceIndex
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleSurveyDeviceIndex.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleSurveyDeviceIndex.ToString()] = value;
                }
            }

            [Category("General"), Description("The Display Device Index"), DisplayName("DeviceIndex")]
            public string DeviceIndex
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleDeviceIndex.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleDeviceIndex.ToString()] = value;
                }
            }

            [Category("General"), Description("The Subject Task ID"), DisplayName("TaskID")]
            public string TaskID
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleTaskID.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleTaskID.ToString()] = value;
                }
            }

            [Category("General"), Description("The Subject LocationID ID"), DisplayName("LocationID")]
            public string LocationID
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleLocationID.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleLocationID.ToString()] = value;
                }
            }

            [Category("General"), Description("The Subject LocationID Name"), DisplayName("LocationName")]
            public string LocationName
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleLocationName.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleLocationName.ToString()] = value;
                }
            }

            [Category("General"), Description(""), DisplayName("Subject Unique Tag")]
            public string UserUnique
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleUserUnique.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleUserUnique.ToString()] = value;
                }
            }

            [Category("Date & Time"), Description(""), DisplayName("Duration")]
            public string Duration
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleDuration.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleDuration.ToString()] = value;
                }
            }

            [Category("General"), Description(""), DisplayName("Subject Data")]
            public string SubjectData
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleSubjectData.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleSubjectData.ToString()] = value;
                }
            }

            [Category("Review"), Description(""), DisplayName("Reviewer Comment")]
            public string ReviewerComment
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleReviewerComment.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleReviewerComment.ToString()] = value;
                }
            }

            [Category("Review"), Description(""), DisplayName("Review Time")]
            public string ReviewTime
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleReviewTime.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleReviewTime.ToString()] = value;
                }
            }

            [Category("Surveyor"), Description(""), DisplayName("Surveyor Comment")]
            public string SurveyorComment
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleSurveyorComment.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleSurveyorComment.ToString()] = value;
                }
            }

            [Category("General"), Description(""), DisplayName("Completed")]
            public string Completed
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleCompleted.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleCompleted.ToString()] = value;
                }
            }

            [Category("General"), Description(""), DisplayName("Stop Question")]
            public string StopQuestion
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleStopQuestion.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleStopQuestion.ToString()] = value;
                }
            }

            [Category("General"), Description(""), DisplayName("Subject Mode")]
            public string SubjectMode
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleSubjectMode.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleSubjectMode.ToString()] = value;
                }
            }

            [Category("Position"), Description(""), DisplayName("Longitude")]
            public string Longitude
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleLongitude.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleLongitude.ToString()] = value;
                }
            }

            [Category("Position"), Description(""), DisplayName("Latitude")]
            public string Latitude
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleLatitude.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleLatitude.ToString()] = value;
                }
            }

            [Category("General"), Description(""), DisplayName("Status")]
            public string Status
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleStatus.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleStatus.ToString()] = value;
                }
            }

            [Category("General"), Description(""), DisplayName("Parent SubjectID")]
            public string ParentSubjectID
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleParentSubjectID.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleParentSubjectID.ToString()] = value;
                }
            }

            /// <summary>
            /// The key stays ColTitleOrigUTCMins, while the grid label reads UTC Offset.
            /// </summary>
            [Category("General"), Description("Universal Time (UTC) Offset"), DisplayName("UTC Offset")]
            public string OrigUTCMins
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleOrigUTCMins.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleOrigUTCMins.ToString()] = value;
                }
            }

            [Category("General"), Description("QA Score value (if defined)"), DisplayName("QA Score")]
            public string QAScore
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleQAScore.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleQAScore.ToString()] = value;
                }
            }

            [Category("General"), Description("Scenario Name (free)"), DisplayName("Free Scenario Name")]
            public string FreeScenarioName
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleFreeScenarioName.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleFreeScenarioName.ToString()] = value;
                }
            }

            [Category("General"), Description("External Reference Number (if defined)"), DisplayName("External Reference Number")]
            public string ExtRefNum
            {
                get
                {
                    return (string)this.mProps[eExtraColumnTitles.ColTitleExtRefNum.ToString()];
                }
                set
                {
                    this.mProps[eExtraColumnTitles.ColTitleExtRefNum.ToString()] = value;
                }
            }
        }
        #endregion

        private void ShowExportInfo()
        {
        }

        private void checkToggleSelectionLocations_CheckedChanged(object sender, EventArgs e)
        {
            foreach (FieldPairItem item in this.listViewLocations.Items)
            {
                item.Checked = this.checkToggleSelectionLocations.Checked;
            }

            this.checkToggleSelectionLocations.Text =  this.checkToggleSelectionLocations.Checked ? "Deselect All" : "Select All";
        }


        private void checkRestrictSPSSLocation_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After the user confirms, the settings are cleared and rewritten into the controls. The
        /// field lists and column order are not rebuilt here.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this.ParentForm, "Are you sure you want to clear all the export settings?", "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.mExportInfo.Clear();
                WritePage();
            }
        }

        /// <summary>
        /// Enables the language combo only for the Default text type. If the selected item is not
        /// an ObjectString wrapper, the combo's enabled state is left as it is.
        /// </summary>
        private void ddlTextType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Lorbenix.GenericLib.ObjectString<eTextType> selectedTextType = this.ddlTextType.SelectedItem as Lorbenix.GenericLib.ObjectString<eTextType>;
            if (selectedTextType != null)
            {
                this.ddlLanguage.Enabled = (selectedTextType.Value == eTextType.Default);
            }
        }

        /// <summary>
        /// Same as the submit-date handler, for the visit-end filter and its pickers.
        /// </summary>
        private void checkFilterVisitEndDate_CheckedChanged(object sender, EventArgs e)
        {
            this.datePickerVisitEndLow.Enabled = this.datePickerVisitEndHigh.Enabled = this.checkFilterVisitEndDate.Checked;
            if (this.checkFilterVisitEndDate.Checked)
            {
                SubmitDateFilter visitEndFilter = this.mExportInfo.VisitEndDateFilter;
                this.datePickerVisitEndLow.Value = visitEndFilter.DateLow != DateTime.MinValue ? visitEndFilter.DateLow : DateTime.Now;
                this.datePickerVisitEndHigh.Value = visitEndFilter.DateHigh != DateTime.MaxValue ? visitEndFilter.DateHigh : DateTime.Now;
                this.datePickerVisitEndLow.Checked = visitEndFilter.DateLow != DateTime.MinValue;
                this.datePickerVisitEndHigh.Checked = visitEndFilter.DateHigh != DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Same as the submit-date handler, for the upload-date filter and its pickers.
        /// </summary>
        private void checkFilterUploadDate_CheckedChanged(object sender, EventArgs e)
        {
            this.datePickerUploadLow.Enabled = this.datePickerUploadHigh.Enabled = this.checkFilterUploadDate.Checked;
            if (this.checkFilterUploadDate.Checked)
            {
                SubmitDateFilter uploadFilter = this.mExportInfo.UploadDateFilter;
                this.datePickerUploadLow.Value = uploadFilter.DateLow != DateTime.MinValue ? uploadFilter.DateLow : DateTime.Now;
                this.datePickerUploadHigh.Value = uploadFilter.DateHigh != DateTime.MaxValue ? uploadFilter.DateHigh : DateTime.Now;
                this.datePickerUploadLow.Checked = uploadFilter.DateLow != DateTime.MinValue;
                this.datePickerUploadHigh.Checked = uploadFilter.DateHigh != DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Applies Select all to every round. The guard is cleared first, so the ItemCheck events
        /// from SetItemChecked do not uncheck Select all again partway through the loop.
        /// </summary>
        private void chkAllRounds_CheckedChanged(object sender, EventArgs e)
        {
            if (mHandleCheckAllStatus)
            {
                mHandleCheckAllStatus = false;
                for (int i = 0; i < clbRounds.Items.Count; i++)
                {
                    clbRounds.SetItemChecked(i, chkAllRounds.Checked);
                }
                mHandleCheckAllStatus = true;
            }
        }

        /// <summary>
        /// Entry type for clbRounds. ID is read when building and applying the round filter.
        /// </summary>
        private class RoundItem
        {
            private string Name;
            public int ID;

            public RoundItem(int inId, string inName)
            {
                this.Name = inName;
                this.ID = inId;
            }

            /// <summary>
            /// CheckedListBox shows each item through ToString, so the round's name is the visible
            /// text.
            /// </summary>
            public override string ToString()
            {
                return this.Name;
            }
        }
    }
}
