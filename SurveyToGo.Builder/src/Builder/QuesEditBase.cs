/*
 * Moves values between the question editor's WinForms controls and the question object mQuestion,
 * and keeps the answer and topic list views in step with the question's Answers and Topics
 * collections. Most event handlers write one property and raise OnAnswersChange. UpdateQuestion
 * instead copies every control at once, including the advanced settings and the script, jump and
 * validation data held on mSurveyEngine.QuesAttachedData. The shared mSendEvents flag gates the
 * handlers: RenderQuestionTexts, and AddAnswer and AddTopic when not raising events, clear it
 * while they set controls and restore it afterwards so those changes are not written back.
 * AddAnswer and RemoveSelectedAnswer also keep the min and max selection spinners sized to the
 * number of answers.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyToGo;
using SurveyToGo.Logic;
using Lorbenix.GenericLib;

namespace SurveyToGo.Builder
{
    public partial class QuesEditBase : System.Windows.Forms.UserControl
    {
        #region Advanced settings
        /// <summary>
        /// Runs when a property grid value is edited. The whole advanced-settings object is written
        /// back into the question, then listeners are told the answers changed. Both steps are
        /// skipped while mSendEvents is false, so grid updates made while it is off do not reach
        /// the question.
        /// </summary>
        private void propGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            if (mSendEvents)
            {
                SetAdvancedSettings();
                OnAnswersChange();
            }
        }
        /// <summary>
        /// Chooses the advanced-settings class that matches a question type. Answer-list types
        /// (American, MultiSelect, MassiveMultiSelect) get AnswerQuestionAdvancedSettings, and
        /// topic-based types (Matrix, MultiTopics, MultiText, MultiNumeric) get
        /// TopicsQuestionAdvancedSettings. NoQuestion, Counters and Stopper each have their own
        /// class, and the other listed types share the basic class. For example, eqtMatrix yields a
        /// TopicsQuestionAdvancedSettings. A type with no case here leaves the result null.
        /// </summary>
        static BasicQuestionAdvnacedSettings CreateAdvancedSettings(SurveyToGo.Logic.Question inQuestion)
        {
            BasicQuestionAdvnacedSettings lRetVal = null;
            switch (inQuestion.QuestionType)
            {
                case eQuestionType.eqtNumeric: lRetVal = new BasicQuestionAdvnacedSettings(); break;
                case eQuestionType.eqtAmerican: lRetVal = new AnswerQuestionAdvancedSettings(); break;
                case eQuestionType.eqtDateTime: lRetVal = new BasicQuestionAdvnacedSettings(); break;
                case eQuestionType.eqtFreeText: lRetVal = new BasicQuestionAdvnacedSettings(); break;
                case eQuestionType.eqtMultiSelect: lRetVal = new AnswerQuestionAdvancedSettings(); break;
                case eQuestionType.eqtMassiveMultiSelect: lRetVal = new AnswerQuestionAdvancedSettings(); break;
                case eQuestionType.ShowText: lRetVal = new BasicQuestionAdvnacedSettings(); break;
                case eQuestionType.eqtMatrix: lRetVal = new TopicsQuestionAdvancedSettings(); break;
                case eQuestionType.eqtMultiTopics: lRetVal = new TopicsQuestionAdvancedSettings(); break;
                case eQuestionType.eqtNoQuestion: lRetVal = new EmptyQuestionAdvnacedSettings(); break;
                case eQuestionType.eqtCounters: lRetVal = new CounterQuestionAdvnacedSettings(); break;
                case eQuestionType.eqtStopper: lRetVal = new StopperQuestionAdvnacedSettings(); break;
                case eQuestionType.PageBreak: lRetVal = new BasicQuestionAdvnacedSettings(); break;
                case eQuestionType.eqtExpression: lRetVal = new BasicQuestionAdvnacedSettings(); break;
                case eQuestionType.eqtMultiText: lRetVal = new TopicsQuestionAdvancedSettings(); break;
                case eQuestionType.eqtMultiNumeric: lRetVal = new TopicsQuestionAdvancedSettings(); break;
                case eQuestionType.eqtMultimedia: lRetVal = new BasicQuestionAdvnacedSettings(); break;
            }
            return lRetVal;
        }
        /// <summary>
        /// Copies question state into mAdvancedSettings. SetAdvancedSettings does the reverse, the
        /// same call UpdateQuestion makes directly. Both need mAdvancedSettings and mQuestion to be
        /// set.
        /// </summary>
        private void LoadAdvancedSettings()
        {
            mAdvancedSettings.LoadFromQuestion(mQuestion);
        }
        private void SetAdvancedSettings()
        {
            mAdvancedSettings.SetToQuestion(mQuestion);
        }
        #endregion // Advanced settings
        #region Events
        /// <summary>
        /// Like the other handlers here, it writes to the question only while mSendEvents is true
        /// and then notifies listeners. Combo entries map to eCollectType by position plus one:
        /// index 0 stores enum value 1 and index 2 stores 3. UpdateQuestion uses the same mapping,
        /// so the combo order must follow the enum order.
        /// </summary>
        private void ddlCollectType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.CollectType = (eCollectType)(this.ddlCollectType.SelectedIndex + 1);
                OnAnswersChange();
            }
        }

        private void chkNotShowListScrolls_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.DoNotShowHScrollInList = this.chkNotShowListScrolls.Checked;
                OnAnswersChange();
            }
        }

        /// <summary>
        /// Handles only the checkbox path. For counter questions, UpdateQuestion takes this flag
        /// from rbExportIntervalUnsplitted instead.
        /// </summary>
        private void chkExportTopicUnSplitted_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.ExportTopicsUnSplited = chkExportTopicUnSplitted.Checked;
                OnAnswersChange();
            }

        }
        private void chkInitCounters_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.CountersStartAsZero = chkInitCounters.Checked;
                OnAnswersChange();
            }
        }

        private void chkFlipScale_CheckedChanged(object sender, EventArgs e)
        {
            mQuestion.FlipScale = chkFlipScale.Checked;
            OnAnswersChange();
        }

        /// <summary>
        /// Rather than setting one property, runs the full UpdateQuestion pass, so every control's
        /// current value is copied into the question before the notification.
        /// </summary>
        private void chkRenderClientSupport_CheckedChanged(object sender, EventArgs e)
        {
            if (mSendEvents)
            {
                UpdateQuestion();
                OnAnswersChange();
            }
        }

        /// <summary>
        /// Fires on text edits. The cast truncates the control's decimal Value to an int.
        /// </summary>
        private void numNumOfColumns_TextChanged(object sender, EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.NumOfColumns = (int)numNumOfColumns.Value;
                OnAnswersChange();
            }
        }
        /// <summary>
        /// Raises the data-change notification, not the answers-change one that the other handlers
        /// here use.
        /// </summary>
        private void numTopicPercentage_TextChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.TopicPercentage = (int)numTopicPercentage.Value;
                OnDataChange();
            }
        }
        #endregion // Events
        #region Methods
        /// <summary>
        /// Resets the question and re-renders the controls from its reset state. It then blanks the
        /// new-answer combo and the question text before notifying listeners.
        /// </summary>
        public virtual void Clear()
        {
            mQuestion.Reset();
            RenderQuestion();
            this.comboBoxNewAnswer.Text = String.Empty;
            this.textBoxQuestion.MainText = String.Empty;
            OnAnswersChange();
        }

        /// <summary>
        /// Copies the editor's current control state into mQuestion in one pass and does nothing
        /// when no question is loaded. Advanced settings are written first, so any property they
        /// share with the assignments below ends up with the control's value. The final block
        /// writes to mSurveyEngine.QuesAttachedData rather than to the question.
        /// </summary>
        protected void UpdateQuestion()
        {
            if (mQuestion != null)
            {
                mAdvancedSettings.SetToQuestion(mQuestion);

                // Which controls feed RangeMin and RangeMax depends on the type. Multi-select
                // types use the selection-count spinners. Counters set only RangeMax, leaving
                // RangeMin as it was, plus the LimitCounter flag. Every other type uses the
                // numeric low and high limits.
                if (mQuestion.QuestionType == eQuestionType.eqtMultiSelect || mQuestion.QuestionType == eQuestionType.eqtMassiveMultiSelect)
                {
                    mQuestion.RangeMax = this.UpDownMaxSelections.Value;
                    mQuestion.RangeMin = this.UpDownMinSelections.Value;
                }
                else if (mQuestion.QuestionType == eQuestionType.eqtCounters)
                {
                    mQuestion.RangeMax = this.numLimitCounter.Value;
                    mQuestion.LimitCounter = this.chkLimitCounterMax.Checked;
                }
                else
                {
                    mQuestion.RangeMax = this.numEditUpLimit.Value;
                    mQuestion.RangeMin = this.numEditLowLimit.Value;
                }
                mQuestion.TranslatedText = textBoxQuestion.Text;
                mQuestion.TranslatedHtmlText = textBoxQuestion.Html;
                mQuestion.TranslatedRtfText = textBoxQuestion.RTF;
                mQuestion.TranslatedIrrelevantColText = comboIrrelevantText.Text;
                mQuestion.TranslatedInstructionText = txtQuestionInstruction.Text;
                mQuestion.KeepClickOrder = chkMSKeepClickOrder.Checked;
                mQuestion.AlwaysResetBeforeShow = chkAutoReset.Checked;
                mQuestion.TopicPercentage = (int)numTopicPercentage.Value;
                mQuestion.VariableName = textBoxVarName.Text.Trim();
                mQuestion.MissingValue = textBoxMissingValue.Text;
                mQuestion.ShortID = txtShortID.Text.Trim();
                mQuestion.ScoreName = txtScoreName.Text.Trim();
                // The checkbox means integer-only, so it is inverted: checked stores mAllowFloat
                // as false.
                mQuestion.mAllowFloat = !checkInteger.Checked;
                mQuestion.SupportGlobalMax = this.chkGlobalMax.Checked;
                mQuestion.ShowTotalNumeric = this.chkShowTotalNumeric.Checked;
                mQuestion.MustReachGlobalMax = chkMustReachGlobalMax.Checked;
                // The current flag is passed in, so the text editor's decision can take the
                // question's previous RTF state into account.
                mQuestion.INTERNALHasRTF = textBoxQuestion.ShouldUseRTF(mQuestion.INTERNALHasRTF);

                GetRightAlign();
                GetShowInstruction();

                mQuestion.DoNotRandom = chkDoNotRandom.Checked;
                mQuestion.RandomAnswers = checkRandomAnswers.Checked;
                mQuestion.Randomed = checkRandomedQuestion.Checked;
                // Written unconditionally here, but overwritten further down from numAPanel when a
                // custom answer panel height is in use.
                mQuestion.AnswerPanelHeight = (int)(this.numAnswerPanelHeight.Value);
                mQuestion.FreezeTopicHeader = chkFreezeTopicHeaders.Checked;
                mQuestion.DoNotShowHScrollInList = chkNotShowListScrolls.Checked;

                // Same position-plus-one mapping as ddlCollectType_SelectedIndexChanged. With no
                // selection (-1), the stored value is 0.
                mQuestion.CollectType = (eCollectType)(this.ddlCollectType.SelectedIndex + 1);

				mQuestion.HideMMAction = chkHideTakePic.Checked;

                mQuestion.AllowNull= this.chkAllowNull.Checked;

                mQuestion.QuestionFontStyle = GetSelectedQuestionFontStyle();
                mQuestion.QuestionInstructionFontStyle = GetSelectedQuestionInstructionFontStyle();

                // Color.Empty and black both store -1 instead of an ARGB value. Any other color is
                // stored as its ToArgb integer; for example, Color.Red stores -65536.
                this.mQuestion.DisplayColor =
                    (this.colorQuestion.Color != Color.Empty && colorQuestion.Color != Color.Black)
                    ? colorQuestion.Color.ToArgb()
                    : -1;

                // Same scheme for the instruction color, except that blue is the value mapped to
                // -1.
                this.mQuestion.InstructionsColor =
                    (this.colorInstruction.Color != Color.Empty && colorInstruction.Color != Color.Blue)
                    ? colorInstruction.Color.ToArgb()
                    : -1;

                this.mQuestion.UseScaleRandom = this.chkUseScaleRandom.Checked;

                this.mQuestion.RandomGroup = (int)UpDownRandomGroup.Value;

                // The panel mode is stored before INTERNALUseCustomQPanelHeight is checked, and
                // numQPanel is copied only when that flag is true. The answer panel below follows
                // the same order.
                mQuestion.INTERNALQuestionPanelHeightMode = GetSelectedQuestionPanelSize();

                // True only for American and MultiSelect questions with chkAMAtEnd checked. For
                // every other type it is set to false whatever the checkbox says.
                this.mQuestion.OtherSpecAtEnd = ((this.mQuestion.QuestionType == eQuestionType.eqtAmerican) && this.chkAMAtEnd.Checked) ||
                             ((this.mQuestion.QuestionType == eQuestionType.eqtMultiSelect) && this.chkAMAtEnd.Checked);

                if (mQuestion.INTERNALUseCustomQPanelHeight)
                {
                    mQuestion.TextPanelHeight = (int)numQPanel.Value;
                }

                mQuestion.INTERNALAnswerPanelHeightMode = GetSelectedAnswerPanelSize();
                if (mQuestion.INTERNALUseCustomAPanelHeight)
                {
                    mQuestion.AnswerPanelHeight = (int)numAPanel.Value;
                }

                // Separate coding depends on a type-specific control: radioEachAnswer for American
                // and rdoMSDich for MultiSelect. AddAnswer and UpdateAnswer read this flag to
                // decide whether a code is parsed as a number or kept as a variable name.
                mQuestion.CodeAnsSepartly =
                    ((mQuestion.QuestionType == eQuestionType.eqtAmerican) && radioEachAnswer.Checked) ||
                      ((mQuestion.QuestionType == eQuestionType.eqtMultiSelect) && this.rdoMSDich.Checked);

                // The free-text export style is encoded by combo position: index 1 sets
                // ExportAsText and index 2 sets ExportBothWays. For MultiSelect, rdoMSBoth sets
                // ExportBothWays.
                mQuestion.ExportBothWays = ((mQuestion.QuestionType == eQuestionType.eqtMultiSelect) && this.rdoMSBoth.Checked) ||
                                            ((mQuestion.QuestionType == eQuestionType.eqtFreeText) && this.cmbFreeTextExportStyle.SelectedIndex == 2);

                // chkExportAsText sets ExportAsText for any question type, independent of the
                // free-text combo.
                mQuestion.ExportAsText = ((mQuestion.QuestionType == eQuestionType.eqtFreeText) && this.cmbFreeTextExportStyle.SelectedIndex == 1) ||
                                            (this.chkExportAsText.Checked);

                mQuestion.YesCoding = textBoxCodingYes.Text;
                mQuestion.NoCoding = textBoxCodingNo.Text;

                mQuestion.IsIrrelevantCol = this.checkIrrelevantColumn.Checked;
                mQuestion.AmericanRenderMode = GetSelectedAmericanRenderMode();
                mQuestion.ScoreForUnanswered = this.chkCountNotAnswered.Checked;

                mQuestion.Exportable = chkExportable.Checked;
                mQuestion.NotIncludeInPrint = chkNotPrintable.Checked;
                mQuestion.AutoAdvanceAfterAnswer = checkAutoAdvanceAfterAnswer.Checked;
                mQuestion.AltRowColors = checkAltRowColor.Checked;
                mQuestion.CountersStartAsZero = chkInitCounters.Checked;

                mQuestion.ShowScaleNums = checkDisplayNumbers.Checked;
                mQuestion.FlipScale = chkFlipScale.Checked;
                mQuestion.QuesStartsANewPage = checkStartPage.Checked;
                mQuestion.ShowAddComment = chkAllowComments.Checked;

                mQuestion.ShowSmallDTPicker = chkShowSmallDTPicker.Checked;
                mQuestion.NoSeconds = chkDoNotShowSeconds.Checked;
                this.mQuestion.StartEmpty = this.chkDTStartEmpty.Checked;
                this.mQuestion.NoButton = this.chkNoButton.Checked;

                // Counter questions take these two flags from radio buttons and other types take
                // them from checkboxes. For example, a counter with rbExportIntervalUnsplitted
                // unchecked stores ExportTopicsUnSplited as false even if chkExportTopicUnSplitted
                // is checked.
                if (mQuestion.QuestionType == eQuestionType.eqtCounters)
                {
                    mQuestion.ExportTopicsUnSplited = rbExportIntervalUnsplitted.Checked;
                    mQuestion.TreatAsTimeSpan = rbExportIntervalsSplittedWithSpan.Checked;
                }
                else
                {
                    mQuestion.ExportTopicsUnSplited = chkExportTopicUnSplitted.Checked;
                    mQuestion.TreatAsTimeSpan = chkTreatAsTimeSpan.Checked;
                }

                mQuestion.NumOfColumns = (int)numNumOfColumns.Value;
                SetMultiColumnFromCombo();

                mQuestion.SupportClientSide = chkRenderClientSupport.Checked;
                mQuestion.OnChangeWebClientScript = txtOnChangeScript.Code;
                mQuestion.TopicInline = chkTopicInlineWithAnswer.Checked;

                // textBoxFreeTextLimit serves two types. For free text and multi text it feeds
                // FreeTextLimit, stored only when checkFreeTextLimit is checked and -1 otherwise.
                // For page breaks it feeds NumTopicsInPage. EvalListSource runs only after the
                // three list fields are stored.
                if (this.mQuestion.QuestionType == eQuestionType.eqtFreeText || this.mQuestion.QuestionType == eQuestionType.eqtMultiText)
                {
                    this.mQuestion.FreeTextLimit = this.checkFreeTextLimit.Checked ? (int)textBoxFreeTextLimit.Value : -1;
                    this.mQuestion.ShowAsSignature = this.checkShowAsSig.Checked;
                    this.mQuestion.ShowAsPaintOnImage = this.chkShowImage.Checked;
                    this.mQuestion.AnswerFromList = this.chkTextUseList.Checked;
                    this.mQuestion.ListSource = this.txtTextListSource.Text;
                    this.mQuestion.ListDisplay = this.txtTextListDisplay.Text;
                    this.mQuestion.ListValue = this.txtTextListValue.Text;
                    this.EvalListSource();
                }
                else if (this.mQuestion.QuestionType == eQuestionType.PageBreak)
                {
                    this.mQuestion.NumTopicsInPage = (int)this.textBoxFreeTextLimit.Value;
                }
                else if (this.mQuestion.QuestionType == eQuestionType.eqtExpression)
                {
                    this.mQuestion.CalcOnlyOneTime = this.chkCaclOnlyOneTime.Checked;
                }

                // Multi-numeric questions store the global maximum and the total and remaining
                // texts. Every other type stores the lower and upper texts instead, so each group
                // is left untouched for the other case.
                if (this.mQuestion.QuestionType == eQuestionType.eqtMultiNumeric)
                {
                    this.mQuestion.GlobalMax = (int)this.numEditGlobalMax.Value;
                    this.mQuestion.TranslatedTotalText = this.txtTotalNumeric.Text; ;
                    this.mQuestion.TranslatedRemainText = this.txtMNumericRemainText.Text;
                    
                }
                else
                {
                    this.mQuestion.TranslatedLowerText = textBoxLowerText.Text;
                    this.mQuestion.TranslatedUpperText = textBoxUpperText.Text;
                }

				// This flag is on the owning survey, not the question, so applying any question's
				// editor sets it for the whole survey.
				this.mQuestion.Survey.RestrictSPSS = this.checkRestrictSPSS.Checked;

                //setting the right data attachment
                this.mSurveyEngine.QuesAttachedData.EntranceRule = cdeEntranceRule.Code;
                this.mSurveyEngine.QuesAttachedData.Expression = cdeExpression.Code;
                this.mSurveyEngine.QuesAttachedData.IsShortExpression = checkIsShortExpression.Checked;
                this.mSurveyEngine.QuesAttachedData.JumpInfo = jumpConditionsListView1.GetJumpInfo();
                this.mSurveyEngine.QuesAttachedData.SetValidateInfo(this.validationConditionListView1.GetValidationInfo());
                this.mSurveyEngine.QuesAttachedData.EndScript = cdeEndScript.Code;
                this.mSurveyEngine.QuesAttachedData.StartScript = cdeStartScript.Code;
            }
        }

        /// <summary>
        /// Maps the three-state checkbox onto two question flags. Checked and Unchecked set
        /// mRightAlign explicitly and DoNotUseSurveyRTL to true. Indeterminate sets
        /// DoNotUseSurveyRTL to false and leaves mRightAlign as it was.
        /// </summary>
        private void GetRightAlign()
        {
            switch (checkRightAlign.CheckState)
            {
                case CheckState.Checked:
                    mQuestion.mRightAlign = true;
                    mQuestion.DoNotUseSurveyRTL = true;
                    break;
                case CheckState.Indeterminate:
                    mQuestion.DoNotUseSurveyRTL = false;
                    break;
                case CheckState.Unchecked:
                    mQuestion.mRightAlign = false;
                    mQuestion.DoNotUseSurveyRTL = true;
                    break;
            }
        }

        /// <summary>
        /// Same three-state mapping as GetRightAlign, applied to ShowInstruction and
        /// DoNotUseSurveyShowInstruction.
        /// </summary>
        private void GetShowInstruction()
        {
            switch (chkShowInstraction.CheckState)
            {
                case CheckState.Checked:
                    mQuestion.ShowInstruction = true;
                    mQuestion.DoNotUseSurveyShowInstruction = true;
                    break;
                case CheckState.Indeterminate:
                    mQuestion.DoNotUseSurveyShowInstruction = false;
                    break;
                case CheckState.Unchecked:
                    mQuestion.ShowInstruction = false;
                    mQuestion.DoNotUseSurveyShowInstruction = true;
                    break;
            }
        }

        /// <summary>
        /// Returns RadioButtons when nothing is selected, or when the selected item is not an
        /// ObjectString&lt;eAmericanRenderMode&gt;, because the failed cast is swallowed.
        /// </summary>
        private SurveyToGo.Logic.eAmericanRenderMode GetSelectedAmericanRenderMode()
        {
            eAmericanRenderMode lRetVal = eAmericanRenderMode.RadioButtons;
            if (this.cmbRenderMode.SelectedIndex != -1)
            {
                // We do it this way cause it might have been loaded with a newer mode we don't support
                try
                {
                    lRetVal = ((ObjectString<eAmericanRenderMode>)this.cmbRenderMode.SelectedItem).Value;
                }
                catch { }
            }
            return lRetVal;
        }

        /// <summary>
        /// Falls back to Inherit when nothing is selected or the selected item cannot be cast. The
        /// other combo getters below follow the same default-then-cast pattern.
        /// </summary>
        private SurveyToGo.Logic.ePanelHeight GetSelectedAnswerPanelSize()
        {
            ePanelHeight lRetVal = ePanelHeight.Inherit;
            if (this.cmbAPanel.SelectedIndex != -1)
            {
                // We do it this way cause it might have been loaded with a newer mode we don't support
                try
                {
                    lRetVal = ((ObjectString<ePanelHeight>)this.cmbAPanel.SelectedItem).Value;
                }
                catch { }
            }
            return lRetVal;
        }

        private SurveyToGo.Logic.eQuestionFontStyle GetSelectedQuestionFontStyle()
        {
            eQuestionFontStyle lRetVal = eQuestionFontStyle.Default;
            if (this.cmbStyle.SelectedIndex != -1)
            {
                // We do it this way cause it might have been loaded with a newer mode we don't support
                try
                {
                    lRetVal = ((ObjectString<eQuestionFontStyle>)this.cmbStyle.SelectedItem).Value;
                }
                catch { }
            }
            return lRetVal;
        }
        /// <summary>
        /// Selects by building a new ObjectString wrapper, so the match depends on how the combo
        /// compares it with its existing items. Any exception is ignored.
        /// </summary>
        private void SetSelectedQuestionFontStyle(SurveyToGo.Logic.eQuestionFontStyle inStyle)
        {
            try
            {
                this.cmbStyle.SelectedItem = new ObjectString<eQuestionFontStyle>(inStyle);
            }
            catch { }
        }
        /// <summary>
        /// Reads ddlInstructionStyle with the same default and cast fallback as
        /// GetSelectedQuestionFontStyle.
        /// </summary>
        private SurveyToGo.Logic.eQuestionFontStyle GetSelectedQuestionInstructionFontStyle()
        {
            eQuestionFontStyle lRetVal = eQuestionFontStyle.Default;
            if (this.ddlInstructionStyle.SelectedIndex != -1)
            {
                // We do it this way cause it might have been loaded with a newer mode we don't support
                try
                {
                    lRetVal = ((ObjectString<eQuestionFontStyle>)this.ddlInstructionStyle.SelectedItem).Value;
                }
                catch { }
            }
            return lRetVal;
        }
        /// <summary>
        /// Counterpart of SetSelectedQuestionFontStyle for the instruction style combo.
        /// </summary>
        private void SetSelectedQuestionInstructionFontStyle(SurveyToGo.Logic.eQuestionFontStyle inStyle)
        {
            try
            {
                this.ddlInstructionStyle.SelectedItem = new ObjectString<eQuestionFontStyle>(inStyle);
            }
            catch { }
        }

        private SurveyToGo.Logic.ePanelHeight GetSelectedQuestionPanelSize()
        {
            ePanelHeight lRetVal = ePanelHeight.Inherit;
            if (this.cmbQPanel.SelectedIndex != -1)
            {
                // We do it this way cause it might have been loaded with a newer mode we don't support
                try
                {
                    lRetVal = ((ObjectString<ePanelHeight>)this.cmbQPanel.SelectedItem).Value;
                }
                catch { }
            }
            return lRetVal;
        }
        /// <summary>
        /// Adds an answer with no variable name and raises the change notification. The call
        /// resolves to the three-argument overload, which passes a null HTML text on.
        /// </summary>
        protected void AddAnswer(string inAnsText)
        {
            AddAnswer(inAnsText, null, true);
        }
        /// <summary>
        /// Appends an answer to the question and to listViewAnswers, then resets the entry combo
        /// and widens the selection spinners. An empty text adds nothing; a null text is not equal
        /// to String.Empty, so it passes the check. When inRaiseEvent is false, mSendEvents is
        /// turned off so the control changes below do not trigger handlers, and it is restored at
        /// the end instead of notifying.
        /// </summary>
        protected void AddAnswer(string inAnsText,
            string inVarName, string inInnerHtml, bool inRaiseEvent)
        {
            if (inAnsText != String.Empty)
            {
                bool lOldSendEvents = mSendEvents;
                if (inRaiseEvent == false)
                {
                    this.mSendEvents = false;
                }

                // The answer collection is created on first use, so a question with no collection
                // yet can still take an answer.
                if (mQuestion.Answers == null)
                {
                    mQuestion.InitAnswers();
                }

                Answer lAnswer = mQuestion.Answers.AddNew();

                lAnswer.Text = inAnsText;
                // Index is the active-answer count, read after AddNew, minus one. ID comes from
                // the question's own counter, not from the list position.
                lAnswer.Index = mQuestion.Answers.GetActiveAnswersCount() - 1;
                lAnswer.ID = mQuestion.GetNextAnswerID();

                if (inVarName != null)
                {
                    // For American and MultiSelect questions not coded separately, and for
                    // MultiTopics and MassiveMultiSelect, the second value is a numeric code, so
                    // "3" becomes Coding 3. A value that fails the culture-dependent decimal
                    // parse, such as "Q1a", is caught and Coding keeps its prior value. In every
                    // other case the value is stored as the variable name.
                    if ((mQuestion.QuestionType == eQuestionType.eqtAmerican && mQuestion.CodeAnsSepartly == false)
                        || (mQuestion.QuestionType == eQuestionType.eqtMultiTopics)
                        || (mQuestion.QuestionType == eQuestionType.eqtMassiveMultiSelect)
                        || (mQuestion.QuestionType == eQuestionType.eqtMultiSelect && mQuestion.CodeAnsSepartly == false)
                        )
                    {
                        try
                        {
                            lAnswer.Coding = decimal.Parse(inVarName);
                        }
                        catch (Exception ex)
                        {
                            string Message = ex.ToString();
                        }
                    }
                    else
                    {
                        lAnswer.VariableName = inVarName;
                    }

                }

                if (!String.IsNullOrEmpty(inInnerHtml))
                {
                    // Newlines become <br /> tags so line breaks carry over into the HTML text;
                    // carriage returns are left in place.
                    inInnerHtml = inInnerHtml.Replace("\n", "<br />");
                    lAnswer.HTMLText = inInnerHtml;
                }

                AnswerItem itemToAdd = new AnswerItem(lAnswer);

                this.listViewAnswers.Items.Add(itemToAdd);

                // The entry combo is cleared and refocused so the next answer can be typed
                // straight away.
                this.comboBoxNewAnswer.Validate();
                (this.comboBoxNewAnswer).SelectedIndex = -1;
                this.comboBoxNewAnswer.Text = String.Empty;
                this.comboBoxNewAnswer.Focus();

                itemToAdd.Selected = true;
                // Each Maximum is raised before any Value is set, because NumericUpDown rejects a
                // Value above its Maximum. A max spinner sitting at the old answer count follows
                // the new count: with 3 answers and a max of 3, adding a fourth sets the max to 4.
                // A minimum of 0 is raised to 1 and the floor is fixed there.
                this.UpDownMinSelections.Maximum++;
                this.UpDownMaxSelections.Maximum++;
                if (this.UpDownMaxSelections.Value == this.listViewAnswers.Items.Count - 1)
                {
                    this.UpDownMaxSelections.Value = this.listViewAnswers.Items.Count;
                }

                if (this.UpDownMinSelections.Value == 0)
                {
                    this.UpDownMinSelections.Value = 1;
                    this.UpDownMinSelections.Minimum = 1;
                }

                // mSendEvents is changed only when inRaiseEvent is false, so only that branch
                // restores it.
                if (inRaiseEvent)
                {
                    this.OnAnswersChange();
                }
                else
                {
                    this.mSendEvents = lOldSendEvents;
                }
            }
        }
        protected void AddAnswer(string inAnsText,
            string inVarName, bool inRaiseEvent)
        {
            AddAnswer(inAnsText, inVarName, null, inRaiseEvent);
        }
        protected void AddTopic(string inTopicText, string inVarName, bool inRaiseEvent)
        {
            AddTopic(inTopicText, inVarName, null, inRaiseEvent);
        }
        /// <summary>
        /// Topic counterpart of AddAnswer, with the same empty-text check, lazy collection
        /// creation, HTML conversion and event suppression. The variable name is always stored as
        /// text, and the selection spinners are not changed.
        /// </summary>
        protected void AddTopic(string inTopicText, string inVarName, string inInnerHtml, bool inRaiseEvent)
        {
            if (inTopicText != String.Empty)
            {
                bool lOldSendEvents = mSendEvents;
                if (inRaiseEvent == false)
                {
                    this.mSendEvents = false;
                }
                if (mQuestion.Topics == null)
                {
                    mQuestion.InitTopics();
                }

                Topic lTopic = mQuestion.Topics.AddNew();

                lTopic.Text = inTopicText;
                lTopic.Index = mQuestion.Topics.GetActiveTopicsCount() - 1;
                lTopic.ID = mQuestion.GetNextTopicID();

                if (inVarName != null)
                {
                    lTopic.VariableName = inVarName;
                }

                if (!String.IsNullOrEmpty(inInnerHtml))
                {
                    inInnerHtml = inInnerHtml.Replace("\n", "<br />");
                    lTopic.HTMLText = inInnerHtml;
                }

                AnswerItem itemToAdd = new AnswerItem(lTopic);
                this.listViewTopics.Items.Add(itemToAdd);

                this.comboBoxNewTopic.Validate();
                (this.comboBoxNewTopic).SelectedIndex = -1;
                (this.comboBoxNewTopic).Focus();

                itemToAdd.Selected = true;

                if (inRaiseEvent)
                {
                    this.OnAnswersChange();
                }
                else
                {
                    this.mSendEvents = lOldSendEvents;
                }
            }
        }
        /// <summary>
        /// Edits the answer shown at a list row in place, writing the translated text fields, then
        /// refreshes the row. A row that is not an AnswerItem is skipped. The variable-name or
        /// coding rule and the failed-parse behavior match AddAnswer. A null or empty HTML text
        /// leaves the existing HTML as it was.
        /// </summary>
        protected void UpdateAnswer(int inIdx,
            string inAnsText, string inVarName, string inInnerHtml)
        {
            AnswerItem item = this.listViewAnswers.Items[inIdx] as AnswerItem;
            if (item != null)
            {
                IAnswer lAnswer = item.Answer;
                lAnswer.TranslatedText = inAnsText;
                if (inVarName != null)
                {
                    if ((mQuestion.QuestionType == eQuestionType.eqtAmerican && mQuestion.CodeAnsSepartly == false)
                        || (mQuestion.QuestionType == eQuestionType.eqtMultiTopics)
                        || (mQuestion.QuestionType == eQuestionType.eqtMassiveMultiSelect)
                        || (mQuestion.QuestionType == eQuestionType.eqtMultiSelect && mQuestion.CodeAnsSepartly == false)
                        )
                    {
                        try
                        {
                            lAnswer.Coding = decimal.Parse(inVarName);
                        }
                        catch (Exception ex)
                        {
                            string Message = ex.ToString();
                        }
                    }
                    else
                    {
                        lAnswer.VariableName = inVarName;
                    }
                }


                if (!String.IsNullOrEmpty(inInnerHtml))
                {
                    inInnerHtml = inInnerHtml.Replace("\n", "<br />");
                    lAnswer.TranslatedHtmlText = inInnerHtml;
                }

                item.Update();
            }
        }
        /// <summary>
        /// Like UpdateAnswer but for the topic list, except that the variable name is always stored
        /// as text and never parsed into a coding.
        /// </summary>
        protected void UpdateTopic(int inIdx,
            string inTopicText, string inVarName, string inInnerHtml)
        {
            AnswerItem item = this.listViewTopics.Items[inIdx] as AnswerItem;
            if (item != null)
            {
                IAnswer lTopic = item.Answer;
                lTopic.TranslatedText = inTopicText;
                if (inVarName != null)
                {
                    lTopic.VariableName = inVarName;
                }

                if (!String.IsNullOrEmpty(inInnerHtml))
                {
                    inInnerHtml = inInnerHtml.Replace("\n", "<br />");
                    lTopic.TranslatedHtmlText = inInnerHtml;
                }

                item.Update();

            }
        }
        /// <summary>
        /// Removes every selected row from the given list once mSurveyEngine.SureToRemove confirms.
        /// Each item is taken out of Answers or Topics according to its runtime type. Afterwards,
        /// default variables and codings for the affected collection are cleared, and row positions
        /// are written back so each remaining item's Index matches its list position.
        /// </summary>
        protected void RemoveSelectedAnswer(ListView inList)
        {
            if (inList.SelectedItems.Count > 0 && mSurveyEngine.SureToRemove())
            {
                // Selected items are copied into an array first, because removing rows changes the
                // SelectedItems collection being read.
                AnswerItem[] ansToRemove = new AnswerItem[inList.SelectedItems.Count];
                inList.SelectedItems.CopyTo(ansToRemove, 0);
                // The index of the last selected row decides which row is selected after removal.
                int lFocusIdx = (ansToRemove[ansToRemove.Length - 1]).Index;
                foreach (AnswerItem ansItem in ansToRemove)
                {
                    inList.Items.Remove(ansItem);
                    if (ansItem.Answer is Logic.Answer)
                    {
                        mQuestion.Answers.Remove(ansItem.Answer);
                    }
                    else
                    {
                        mQuestion.Topics.Remove(ansItem.Answer);
                    }
                }
                bool lRemoveFromAnswers = true;
                if (inList == this.listViewAnswers)
                {
                    mQuestion.ClearAnswersDefaultVarAndCoding();
                }
                else
                {
                    lRemoveFromAnswers = false;
                    mQuestion.ClearTopicsDefaultVarAndCoding();
                }
                foreach (AnswerItem ansItem in inList.Items)
                {
                    ansItem.Answer.Index = ansItem.Index;
                }
                // Reselects the row now at that index, or the last row if the index is past the
                // end. With five rows and rows 1 and 3 removed, focus index 3 is past the three
                // remaining rows, so row 2 is selected. With no rows left, nothing is selected.
                int lSelectIdx = (lFocusIdx < inList.Items.Count) ? lFocusIdx : inList.Items.Count - 1;
                if (lSelectIdx >= 0)
                {
                    inList.Items[lSelectIdx].Selected = true;
                }
                OnAnswersChange();
                // For the answer list, the spinner values are pulled down to the new count,
                // minimum first and then maximum, before both Maximum limits are set to that
                // count. For example, a max of 5 with three answers left becomes 3. For the topic
                // list, the data-change notification is raised as well.
                if (lRemoveFromAnswers)
                {
                    // Fix Max Min stuff
                    if (this.UpDownMaxSelections.Value > this.listViewAnswers.Items.Count && this.listViewAnswers.Items.Count > 0)
                    {
                        if (this.UpDownMinSelections.Value > this.listViewAnswers.Items.Count)
                        {
                            this.UpDownMinSelections.Value = this.listViewAnswers.Items.Count;
                        }
                        this.UpDownMaxSelections.Value = this.listViewAnswers.Items.Count;
                    }
                    this.UpDownMinSelections.Maximum = this.UpDownMaxSelections.Maximum = this.listViewAnswers.Items.Count;
                }
                else
                {
                    this.OnDataChange();
                }
                inList.Focus();
            }
        }
        /// <summary>
        /// Refreshes one answer row from its object. Indexes at or past the row count are ignored.
        /// </summary>
        protected void UpdateAnswerListViewItem(int inAnswerIdx)
        {
            if (listViewAnswers.Items.Count > inAnswerIdx)
            {
                AnswerItem answerItem = (AnswerItem)listViewAnswers.Items[inAnswerIdx];
                answerItem.Update();
            }
        }
        protected void UpdateTopicListViewItem(int inTopicIndex)
        {
            if (listViewTopics.Items.Count > inTopicIndex)
            {
                AnswerItem answerItem = (AnswerItem)listViewTopics.Items[inTopicIndex];
                answerItem.Update();
            }
        }
        /// <summary>
        /// Loads the question texts into the editors. The rich text box receives HTML, RTF, plain
        /// text and the RTF flag first. The plain text boxes are then set with mSendEvents off so
        /// their change handlers do not write the values back, and the previous flag is restored
        /// afterwards.
        /// </summary>
        private void RenderQuestionTexts()
        {
            // Setup texts
            if (mQuestion != null)
            {
                this.textBoxQuestion.SetTexts(
                    this.mQuestion.TranslatedHtmlText,
                    this.mQuestion.TranslatedRtfText,
                    this.mQuestion.TranslatedText,
                    this.mQuestion.INTERNALHasRTF);

                bool lOldSendEvents = mSendEvents; mSendEvents = false;
                textBoxLowerText.Text = mQuestion.TranslatedLowerText;
                textBoxUpperText.Text = mQuestion.TranslatedUpperText;
                comboIrrelevantText.Text = mQuestion.TranslatedIrrelevantColText;
                this.txtTotalNumeric.Text = mQuestion.TranslatedTotalText;
                this.txtMNumericRemainText.Text = mQuestion.TranslatedRemainText;
                this.txtQuestionInstruction.Text = mQuestion.TranslatedInstructionText;
                mSendEvents = lOldSendEvents;
            }
        }
        #endregion
    }
}
