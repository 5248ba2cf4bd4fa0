/*
 * Lets the user edit the survey's answer scales in a modal dialog and, on OK, hands the result
 * back to the engine. EditAnswerScales is the only way in: it sets the engine and survey, clones
 * the survey's scales into ScaleItem wrappers with SetItems, and shows the form. Load fills the
 * list from mItems; each selection change first saves the outgoing scale with SaveCurrItem and
 * then shows the new one with ShowScale. The add, copy, multi-add, multi-update and auto-scale
 * actions change mCurrItem.Data or mItems directly and set mIsDirty, which OnClosing checks. After
 * OK, scales with a blank name or no answers are dropped, the rest replace the survey's scales,
 * and the translation texts of removed scale IDs are deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SPSGWrap;
using System.IO;
namespace SurveyToGo.Builder.AnswerScales
{
    public partial class AnswerScalesEditor : Form
    {
        /// <summary>
        /// Kept parallel to lstSources.Items: a ListView index is used directly as an index into
        /// this list in remove and copy, so every add or remove must happen in both, in the same
        /// position.
        /// </summary>
        private List<ScaleItem> mItems = new List<ScaleItem>();
        /// <summary>
        /// ScaleIDs of scales removed in this session; once OK is confirmed, their translation
        /// texts are removed from the survey.
        /// </summary>
        List<int> mDeletedScales = new List<int>();

        /// <summary>
        /// Row to select when the form loads; it defaults to 0 and EditAnswerScales sets it from
        /// inScaleID.
        /// </summary>
        int mSelectedScaleIndex;
        /// <summary>
        /// The scale whose fields fill the right panel; SaveCurrItem writes into it, so it is
        /// cleared before its row is removed.
        /// </summary>
        ScaleItem mCurrItem;
        int mCurrIdx;
        SurveyEngine mEngine;
        Survey mSurvey;
        /// <summary>
        /// Set by the add, remove, copy, rename, reindex and bulk actions, and read only in
        /// OnClosing to decide whether to ask before discarding.
        /// </summary>
        bool mIsDirty;

        /// <summary>
        /// Private, so the form can only be built through EditAnswerScales, which sets mEngine and
        /// mSurvey before the dialog is shown. The right panel stays disabled until a scale is
        /// selected.
        /// </summary>
        private AnswerScalesEditor()
        {
            InitializeComponent();
            spltRight.Enabled = false;
        }

        /// <summary>
        /// mSurvey must already be set, because the new collection is built for it. The list view
        /// is not filled here; ListSourceEditor_Load does that.
        /// </summary>
        private void SetItems(SurveyScales inItems)
        {
            SurveyScales vNewScales = new SurveyScales(mSurvey);
            inItems.Clone(vNewScales);

            mItems.Clear();
            foreach (SurveyScale vAnLst in vNewScales)
            {
                ScaleItem vItem = new ScaleItem(vAnLst);
                mItems.Add(vItem);
            }
        }

        /// <summary>
        /// Returns -1 unless exactly one row is selected; MultiSelect is off, so this means "no
        /// selection".
        /// </summary>
        private int GetSelectedIndex()
        {
            int vIdx = -1;
            if (lstSources.SelectedIndices.Count == 1)
            {
                vIdx = lstSources.SelectedIndices[0];
            }
            return vIdx;
        }

        /// <summary>
        /// Out-of-range indices are clamped to the last row. For example, removing row 2 of 3
        /// leaves 2 rows, so index 2 becomes 1. On an empty list the index becomes -1 and nothing
        /// is selected.
        /// </summary>
        private void SetSelectedIndex(int inIdx)
        {
            lstSources.SelectedIndices.Clear();

            if (inIdx >= lstSources.Items.Count)
                inIdx = lstSources.Items.Count - 1;

            if (inIdx != -1)
            {
                lstSources.SelectedIndices.Add(inIdx);
            }
        }

        /// <summary>
        /// Copies the editor state into mCurrItem.Data: the trimmed name and description, then the
        /// grid's answers through UpdateScale. Answers still marked with ID -1 get fresh IDs, and
        /// the list row text is refreshed. Returns false and changes nothing when no scale is
        /// current. Callers run it before switching selection, copying, auto-scaling and accepting,
        /// so unsaved edits are not lost.
        /// </summary>
        public bool SaveCurrItem()
        {
            bool vRes = false;

            if (mCurrItem != null)
            {
                mCurrItem.Data.Name = this.txtListSourceName.Text.Trim();
                mCurrItem.Data.Description = this.txtDesc.Text.Trim();
                anwersGrid1.UpdateScale(mCurrItem.Data);
                    
                foreach (Answer vAnswer in mCurrItem.Data.Answers)
                {
                    if (vAnswer.ID == -1)
                    {
                        vAnswer.ID = mCurrItem.Data.GetNextAnswerID();
                    }
                }

                mCurrItem.RefreshItem();
                
                vRes = true;
            }

            return vRes;
        }

        /// <summary>
        /// Opens without preselecting a particular scale; -1 means "no scale ID".
        /// </summary>
        public static bool EditAnswerScales(IWin32Window inOwner, SurveyEngine inEngine)
        {
            return EditAnswerScales(inOwner, inEngine, -1);
        }

        public static bool EditAnswerScales(IWin32Window inOwner, SurveyEngine inEngine, int inScaleID)
        {
            AnswerScalesEditor vDlg = new AnswerScalesEditor();
            vDlg.mSelectedScaleIndex = 0;

            bool vRes = false;

            try
            {
                // The ReIndex button appears only if Ctrl+Shift is held down at the moment the
                // dialog is opened.
                vDlg.btnReIndex.Visible = (ModifierKeys == (Keys.Control | Keys.Shift));
                vDlg.mEngine = inEngine;
                vDlg.mSurvey = inEngine.Survey;
                // The grid and the Add/Copy/Remove buttons are both set up from the same
                // default-language flag.
                vDlg.anwersGrid1.InitForScale(inEngine.IsDefaultLanguageSet());
                vDlg.SetItems(vDlg.mSurvey.SurveyScales);
                LockUIForLanguages(vDlg, inEngine.IsDefaultLanguageSet());
                // If no scale has the ID, the selection stays on row 0; if several match, the last
                // one wins.
                if (inScaleID != -1)
                {
                    for (int i = 0; i < vDlg.mItems.Count; i++)
                    {
                        if (vDlg.mItems[i].Data.ScaleID == inScaleID)
                        {
                            vDlg.mSelectedScaleIndex = i;
                        }
                    }
                }

                if (vDlg.ShowDialog(inOwner) == DialogResult.OK)
                {
                    // A scale is kept only if its name is non-blank and it has at least one
                    // answer. For example, a "New Scale" added but left without answers is
                    // silently dropped here.
                    SurveyScales vNewScales = new SurveyScales(vDlg.mSurvey);

                    foreach (ScaleItem vItem in vDlg.mItems)
                    {
                        if (vItem != null && vItem.Data != null && vItem.Data.Name != null && vItem.Data.Name.Trim() != string.Empty
                            && vItem.Data.Answers.Count > 0)
                        {
                            vNewScales.Add(vItem.Data);
                        }
                    }

                    inEngine.SetSurveyScales(vNewScales);

                    // Runs after the scales are replaced, so translations of every removed ID are
                    // cleared even if the user had confirmed an in-use warning.
                    foreach (int vDeletedScale in vDlg.mDeletedScales)
                    {
                        vDlg.mSurvey.RemoveTranslationText(vDeletedScale, eSurveyTextItemType.Scale);
                    }

                    vRes = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the call with a false result; no message is shown to the
                // user.
                string s = ex.ToString();
            }

            return vRes;
        }

        /// <summary>
        /// Adding, copying and removing scales is allowed only while the default language is set.
        /// </summary>
        private static void LockUIForLanguages(AnswerScalesEditor inForm, bool inIsDefaultLanguage)
        {
            inForm.btnAdd.Enabled = inIsDefaultLanguage;
            inForm.btnCopy.Enabled = inIsDefaultLanguage;
            inForm.btnRemove.Enabled = inIsDefaultLanguage;
        }

        #region Event Handlers

        private void btnAdd_Click(object sender, EventArgs e)
        {
            SurveyScale vNewScale = new SurveyScale(mSurvey);
            vNewScale.Name = "New Scale";

            // The item goes into mItems and the list view at the same position. Selecting it
            // raises SelectedIndexChanged, which saves the previous scale and shows this one.
            mItems.Add(new ScaleItem(vNewScale));
            lstSources.Items.Add(mItems[mItems.Count - 1]);
            SetSelectedIndex(mItems.Count - 1);
            this.mIsDirty = true;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int vIdx = GetSelectedIndex();

            if (vIdx != -1)
            {
                // The form is marked dirty even if the user then declines the in-use prompt.
                this.mIsDirty = true;
                ScaleItem vItem = mItems[vIdx];

                bool vIsOK = true;

                // Confirmation is requested only when the engine reports the scale in use;
                // otherwise it is removed at once.
                if (mEngine.IsScaleInUse(vItem.Data.ScaleID))
                {
                    vIsOK = MessageBox.Show(this, "This scale is in use, are you sure you want to remove it?", "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes;
                }

                if (vIsOK)
                {
                    mDeletedScales.Add(vItem.Data.ScaleID);
                    mItems.RemoveAt(vIdx);

                    // mCurrItem is cleared before the row is removed, so no later SaveCurrItem
                    // writes the editor fields into the scale that was just removed.
                    mCurrItem = null;
                    mCurrIdx = -1;
                    lstSources.Items.RemoveAt(vIdx);
                    // Selects the row that moved up into the removed position, or the new last row
                    // if the removed row was at the end.
                    SetSelectedIndex(vIdx);
                }
            }
        }
        
        /// <summary>
        /// mCurrItem still refers to the previously selected scale at this point, so SaveCurrItem
        /// stores its edits before the fields are overwritten. With no selection, the fields and
        /// grid are cleared and the panel is disabled.
        /// </summary>
        private void lstSources_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveCurrItem();

            mCurrIdx = GetSelectedIndex();
            mCurrItem = mCurrIdx != -1 ? lstSources.Items[mCurrIdx] as ScaleItem : null;
            if (mCurrItem != null)
            {
                ShowScale();
            }
            else
            {
                this.txtDesc.Text = this.txtListSourceName.Text = string.Empty;
                spltRight.Enabled = false;
                anwersGrid1.ShowScale(null, mEngine);
                
            }
        }


        /// <summary>
        /// Assumes mCurrItem is not null. The bulk and auto-scale actions call it to redraw the
        /// grid after changing Data directly.
        /// </summary>
        private void ShowScale()
        {
            txtListSourceName.Text = mCurrItem.Data.Name;
            txtDesc.Text = mCurrItem.Data.Description;

            anwersGrid1.ShowScale(mCurrItem.Data, mEngine);

            spltRight.Enabled = true;
        }

        
        /// <summary>
        /// Rows are added here rather than in the constructor, after EditAnswerScales has filled
        /// mItems and chosen mSelectedScaleIndex.
        /// </summary>
        private void ListSourceEditor_Load(object sender, EventArgs e)
        {
            lstSources.Items.AddRange(mItems.ToArray());
            if (mItems.Count > 0)
            {
                SetSelectedIndex(mSelectedScaleIndex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveCurrItem();

            // With an empty list the result is Abort, so EditAnswerScales does not apply anything.
            // OnClosing will then ask for confirmation if there were changes.
            if (lstSources.Items.Count > 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Abort;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnCreateName_Click(object sender, EventArgs e)
        {
            // The suggested name comes from the grid; an empty suggestion leaves the name box
            // untouched.
            string vName = anwersGrid1.GetName();
            if (!string.IsNullOrEmpty(vName))
            {
                this.txtListSourceName.Text = vName;
                this.mIsDirty = true;
            }
        }

        /// <summary>
        /// Asks only when the form closes without OK and something was changed. Answering No
        /// cancels the close and skips the base handler.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            bool vOK = true;
            if (DialogResult != DialogResult.OK && mIsDirty)
            {
                vOK = MessageBox.Show(this, "You have made changes in this screen, are you sure you want to close without saving the changes?", "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes;
                if (!vOK)
                {
                    e.Cancel = true;
                }
            }

            if (vOK)
            {
                base.OnClosing(e);
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportScales();
        }

        private void btnReIndex_Click(object sender, EventArgs e)
        {
            anwersGrid1.ReIndex();
            mIsDirty = true;
        }
        
        /// <summary>
        /// Each listed scale is turned into a table by the grid from its stored Data. The first
        /// table is copied and the rest are merged into it. Nothing is written if no scale yields a
        /// table.
        /// </summary>
        private void ExportScales()
        {
            DataTable vDT = null;
            SaveFileDialog vDlg = new SaveFileDialog();
            vDlg.Filter = "Excel Files (2003 *.xls)|*.xls|Excel Files (2007 *.xlsx)|*.xlsx"; vDlg.DefaultExt = "xls"; 
            try
            {
                if (vDlg.ShowDialog() == DialogResult.OK)
                {
                    if (lstSources.Items != null && lstSources.Items.Count > 0)
                    {
                        DataTable vScale = null;
                        foreach (ScaleItem vItem in lstSources.Items)
                        {
                            if(anwersGrid1.GetDataAsTable(vItem.Data, out vScale))
                            {
                                if(vDT == null)
                                {
                                    vDT = vScale.Copy();
                                }
                                else
                                {
                                    vDT.Merge(vScale, true);
                                }
                            }
                        }
                    }

                    if (vDT != null && WorkbookWrap.WriteFromTable(vDlg.FileName, vDT, true))
                    {
                        if (MessageBox.Show("File was successfully saved.\r\nDo you want to open the file?", "Success",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            try
                            {
                                // Opens the saved file with its associated program. A failure here
                                // gets its own message, separate from the save errors handled
                                // below.
                                Process.Start(vDlg.FileName);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(this, "Could not open target file.\n\n" + ex.Message, "Error");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        #endregion Event Handlers

        /// <summary>
        /// SaveCurrItem runs first so the clone includes edits still in the editor. The copy is
        /// renamed "New Scale", appended to both lists, and selected.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            int vIdx = GetSelectedIndex();

            if (vIdx != -1)
            {
                mIsDirty = true;
                SaveCurrItem();
                ScaleItem vCurrItem = mItems[vIdx];
                if(vCurrItem != null && vCurrItem.Data != null)
                {
                    SurveyScale vNewScale = new SurveyScale(mSurvey);
                    vCurrItem.Data.Clone(vNewScale);
                    vNewScale.Name = "New Scale";
                    mItems.Add(new ScaleItem(vNewScale));
                    lstSources.Items.Add(mItems[mItems.Count - 1]);
                    SetSelectedIndex(mItems.Count - 1);
                }
            }
        }

        private void MultiAdd(ScaleItem inScaleItem)
        {
            MultiAddAnswersForm vMultiAdd = new MultiAddAnswersForm();
            vMultiAdd.Init(true, false);
            if (vMultiAdd.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                mIsDirty = true;
                string[] vStringItems;
                string vAnswerText;
                string vAnswerValue;
                decimal vValue;
                decimal? vCoding = null;
                // Stays null here, so lines added this way never set a score.
                decimal? vScore = null;
                foreach (string vAnswerLine in vMultiAdd.Answers)
                {
                    if (vAnswerLine != string.Empty)
                    {
                        vStringItems = vAnswerLine.Trim().Replace("@@_@@", string.Empty).Split('[');

                        vAnswerText = vStringItems.Length > 0 ? vStringItems[0] : null;                      
                        vAnswerValue = vStringItems.Length > 1 ? vStringItems[1] : null;    
                        vValue = 0;
                        string vInnerHtml = vStringItems.Length > 2 ? vStringItems[2] : null;

                        if (vStringItems.Length > 0)
                        {
                            // Reset for each line, so a line without a valid number does not
                            // inherit the previous line's coding.
                            vCoding = null; vScore = null;
                            if (decimal.TryParse(vAnswerValue, out vValue))
                            {
                                vCoding = vValue;
                            }

                            AddAnswer(inScaleItem.Data, vAnswerText, null, vStringItems.Length > 2 ? vStringItems[2] : null, vCoding, vScore);                            
                        }
                    }
                }
                ShowScale();
            }
        }

        /// <summary>
        /// Appends a new answer to inScale, skipped when the text is empty. Index is the number of
        /// active answers minus one after the add; for example, with 3 active answers before, the
        /// new one gets index 3. Coding, score and variable name are set only when supplied, and
        /// newlines in the HTML become "&lt;br /&gt;".
        /// </summary>
        protected void AddAnswer(SurveyScale inScale, string inAnsText, string inVarName, string inInnerHtml, decimal? inCoding, decimal? inScore)
        {
            if (inAnsText != string.Empty)
            {
                mIsDirty = true;
                if (inScale.Answers == null)
                {
                    inScale.InitAnswers();
                }

                Answer vA = inScale.Answers.AddNew();
                vA.Text = inAnsText;
                vA.Index = inScale.Answers.GetActiveAnswersCount() - 1;
                vA.ID = inScale.GetNextAnswerID();
                if (inVarName != null)
                {
                    vA.VariableName = inVarName;
                }

                if (inCoding != null && inCoding.HasValue)
                {
                    vA.Coding = inCoding.Value;
                }

                if (inScore != null && inScore.HasValue)
                {
                    vA.Score = inScore.Value;
                }

                if (!string.IsNullOrEmpty(inInnerHtml))
                {
                    inInnerHtml = inInnerHtml.Replace("\n", "<br />");
                    vA.HTMLText = inInnerHtml;
                }
            }
        }


        private void buttonAddMultiTopics_Click(object sender, EventArgs e)
        {
            if (mCurrItem != null)
            {
                MultiAdd(mCurrItem);
            }
        }

        /// <summary>
        /// Builds an evenly spaced scale from the ScaleCreator dialog. For From=1, To=5 with no
        /// flips, it adds answers "1".."5" with codes 1..5 and scores 100, 75, 50, 25, 0. FlipCodes
        /// gives codes 5..1, and FlipScores gives scores 0..100. Any exception is swallowed,
        /// leaving the scale as it was up to that point.
        /// </summary>
        private void btnAddStd_Click(object sender, EventArgs e)
        {
            try
            {
                ScaleCreator.ScaleDetails scaleDetails ;

                if (mCurrItem != null && ScaleCreator.CreateEqualScale(this, out scaleDetails))
                {

                    SaveCurrItem();
                    SurveyScale vCurrScale = mCurrItem.Data;

                    bool vDirection = scaleDetails.From < scaleDetails.To;
                    int vCurrent = scaleDetails.From;
                    int dirCoeff = vDirection ? 1: -1;
                    // FlipCodes starts the codes from To instead of From.
                    int vStepValue = scaleDetails.FlipCodes ? scaleDetails.To : scaleDetails.From;
                    // Codes run the same way as the labels unless FlipCodes reverses them. For
                    // example, From=5, To=1 without flipping gives codes 5..1.
                    int vStepValueDir = (vDirection != scaleDetails.FlipCodes) ? 1 : -1;
                    int vSpan = Math.Abs(scaleDetails.To - scaleDetails.From);
                    // The score step spreads 100 evenly over the span; with From equal to To the
                    // span is 0, so this division throws and no answers are added.
                    decimal vScoreStep = (decimal)100 / (decimal)vSpan;
                    // FlipScores starts at 100 - step*span, which is 0, and counts upward;
                    // otherwise scores start at 100 and count down.
                    decimal? ScoreValue = scaleDetails.FlipScores ? (decimal)100 - vScoreStep * (decimal)vSpan : (decimal)100 ;
                    decimal vScoreValueDir = (scaleDetails.FlipScores) ? vScoreStep : -vScoreStep;

                    while ( (vDirection && vCurrent <= scaleDetails.To)
                            || (!vDirection && vCurrent >= scaleDetails.To))
                    {
                        AddAnswer(vCurrScale, vCurrent.ToString(), null, null, vStepValue, scaleDetails.WithScores ? ScoreValue : null);

                        ScoreValue += vScoreValueDir;

                        vCurrent += dirCoeff;
                        vStepValue += vStepValueDir;
                    }

                    ShowScale();
                }
            }
            catch { }
        }

        private void btnMultiupdate_Click(object sender, EventArgs e)
        {
            if (mCurrItem != null)
            {
                MultiUpdate(mCurrItem);
            }
        }

        /// <summary>
        /// Line n overwrites the answer at position n, and lines beyond the current answer count
        /// are appended. vCount counts non-empty lines. When Remove is set, answers past the last
        /// line are deleted from the end. For example, 5 answers and 3 lines update answers 0-2 and
        /// remove answers 3-4.
        /// </summary>
        private void MultiUpdate(ScaleItem inScaleItem)
        {
            MultiAddAnswersForm vMultiUpd = new MultiAddAnswersForm();
            vMultiUpd.Init(false, true);
            if (vMultiUpd.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                mIsDirty = true;
                string[] vStringItems;
                string vAnswerText;
                string vAnswerValue;
                int vCount = 0;
                decimal vValue;
                decimal? vCoding = null;
                // Never assigned here, so bulk updates leave existing scores unchanged.
                decimal? vScore = null;
                foreach (string vAnswerLine in vMultiUpd.Answers)
                {
                    if (vAnswerLine != string.Empty)
                    {
                        vStringItems = vAnswerLine.Trim().Replace("@@_@@", string.Empty).Split('[');

                        vAnswerText = vStringItems.Length > 0 ? vStringItems[0] : null;
                        vAnswerValue = vStringItems.Length > 1 ? vStringItems[1] : null;
                        string vInnerHtml = vStringItems.Length > 2 ? vStringItems[2] : null;

                        if (vStringItems.Length > 0)
                        {
                            vCoding = null;
                            if (decimal.TryParse(vAnswerValue, out vValue))
                            {
                                vCoding = vValue;
                            }

                            if (vCount < inScaleItem.Data.Answers.Count)
                            {
                                UpdateAnswer(vCount,inScaleItem.Data, vAnswerText, null, vStringItems.Length > 2 ? vStringItems[2] : null, vCoding, vScore);                            
                            }
                            else
                            {
                                AddAnswer(inScaleItem.Data, vAnswerText, null, vStringItems.Length > 2 ? vStringItems[2] : null, vCoding, vScore);                            
                            }
                        }
                        vCount++;
                    }
                }
                if (vMultiUpd.Remove)
                {
                    for (int i = inScaleItem.Data.Answers.Count - 1; i >= vCount; i--)
                    {
                        inScaleItem.Data.Answers.RemoveAt(i);
                    }
                }
                ShowScale();
            }
        }
        /// <summary>
        /// Updates an existing answer
        /// </summary>
        /// <param name="inIdx"></param>
        /// <param name="inScale"></param>
        /// <param name="inAnsText"></param>
        /// <param name="inVarName"></param>
        /// <param name="inInnerHtml"></param>
        /// <param name="inCoding"></param>
        /// <param name="inScore"></param>
        protected void UpdateAnswer(int inIdx,SurveyScale inScale, string inAnsText, string inVarName, string inInnerHtml, decimal? inCoding, decimal? inScore)
        {
            if (inAnsText != string.Empty)
            {
                mIsDirty = true;
                if (inScale.Answers == null)
                {
                    inScale.InitAnswers();
                }

                // The caller checks that inIdx is below Answers.Count before calling.
                Answer vA = inScale.Answers[inIdx];
                vA.Text = inAnsText;
                if (inVarName != null)
                {
                    vA.VariableName = inVarName;
                }

                // A null coding keeps the answer's existing coding, so a line without a valid
                // number changes only the text.
                if (inCoding != null && inCoding.HasValue)
                {
                    vA.Coding = inCoding.Value;
                }

                if (inScore != null && inScore.HasValue)
                {
                    vA.Score = inScore.Value;
                }

                if (!string.IsNullOrEmpty(inInnerHtml))
                {
                    inInnerHtml = inInnerHtml.Replace("\n", "<br />");
                    vA.HTMLText = inInnerHtml;
                }
            }
        }

    }
}
