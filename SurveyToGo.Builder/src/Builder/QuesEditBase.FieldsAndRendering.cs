/*
 * Holds the question editor's fields, its hookup to the survey engine, the change notifications it
 * sends, and the rendering that copies a question into its controls. Init subscribes to four
 * engine events and gives the jump-rules list its two callbacks. Setting Question then calls
 * RenderQuestion, which turns mSendEvents off and selects the type entry. It then shows the panels
 * that type uses and fills every control from the question and from the engine's QuesAttachedData
 * before restoring the flag. Edits reach the engine only through the On...Change methods, which
 * forward to an engine Do... method only while mSendEvents is on and a question is set. Dispose
 * removes the same four subscriptions that Init adds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using Lorbenix.GenericLib;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// The question editor: shows the selected question of the survey engine and writes every
    /// edit back to it. Init hooks it to the engine; the editor then follows the engine's
    /// selection (it shows itself only while a question is selected).
    /// </summary>
    public partial class QuesEditBase : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set by Init; null before it, so setting Question earlier would fail inside
        /// RenderQuestion.
        /// </summary>
        protected SurveyEngine mSurveyEngine;
        /// <summary>
        /// Null means no question: the setter then renders nothing, and the change methods send
        /// nothing.
        /// </summary>
        protected SurveyToGo.Logic.Question mQuestion;
        /// <summary>
        /// False while the editor fills its controls from the question, so the change handlers
        /// neither write back nor raise change events.
        /// </summary>
        protected bool mSendEvents = true;
        /// <summary>
        /// Rebuilt on every ArrangeGuiByQuesType for the current type and shown in propGrid.
        /// </summary>
        private BasicQuestionAdvnacedSettings mAdvancedSettings;
        /// <summary>
        /// Disposed with the editor when it has been created.
        /// </summary>
        private MultiAddAnswersForm mMultiAddAnswersForm;
        /// <summary>
        /// The combo index of the question's current type, -1 before the first render; the guarded
        /// handler compares against it to tell a real change and to put back a refused one.
        /// </summary>
        private int mQuesTypeIndex = -1;

        /// <summary>
        /// Raised by the answer/topic properties links: the host shows the properties of the
        /// question's answers or topics.
        /// </summary>
        public event EventHandler EditAnswerProperties;
        public event EventHandler EditTopicsProperties;

        public QuesEditBase()
        {
            InitializeComponent();
            // These combos are filled once here; RenderQuestion only selects among their items.
            FillFixedCombos();
        }

        /// <summary>
        /// Must be called before Question is set.
        /// </summary>
        public void Init(SurveyEngine inSurveyEngine)
        {
            mSurveyEngine = inSurveyEngine;
            // These four subscriptions are removed again in Dispose, so any event added here has
            // to be removed there as well.
            mSurveyEngine.SelectedItemChanged += new EventHandler(mSurveyEngine_SelectedItemChanged);
            mSurveyEngine.SurveyLanguageChanged += new EventHandler(mSurveyEngine_SurveyLanguageChanged);
            mSurveyEngine.QuestionMoved += new SurveyEngine.QuestionEventHandler(mSurveyEngine_QuestionMoved);
            mSurveyEngine.SavingSurvey += new CancelEventHandler(mSurveyEngine_SavingSurvey);
            // The jump-rules list asks the editor for the values and target names it shows through
            // these two callbacks.
            jumpConditionsListView1.SetDelegates(GetListOfValuesForJumpRules, GetTargetNameForJumpRules);
        }

        public SurveyToGo.Logic.Question Question
        {
            get { return mQuestion; }
            set
            {
                // Setting null keeps the controls showing the previous question; they are not
                // cleared.
                mQuestion = value;
                if (mQuestion != null)
                {
                    RenderQuestion();
                }
            }
        }

        #region Change events
        protected void OnAnswersChange()
        {
            // All four change methods share this guard and differ only in which engine
            // notification they raise.
            if (mSendEvents && mQuestion != null)
                mSurveyEngine.DoAnswersChanged(mQuestion);
        }

        protected void OnDataChange()
        {
            if (mSendEvents && mQuestion != null)
                mSurveyEngine.DoQuesDataChanged(mQuestion);
        }

        protected void OnVariableDataChange()
        {
            if (mSendEvents && mQuestion != null)
                mSurveyEngine.DoVarDataChanged(mQuestion);
        }

        protected void OnTypeChange()
        {
            if (mSendEvents && mQuestion != null)
                mSurveyEngine.DoQuesTypeChanged(mQuestion);
        }

        /// <summary>
        /// The rules and scripts are kept in the question's data (UpdateQuestion wrote them).
        /// </summary>
        protected void OnUserLogicChange()
        {
            // Rule and script edits are reported to the engine as a data change of the question.
            OnDataChange();
        }
        #endregion

        /// <summary>
        /// The combos whose items do not depend on the survey.
        /// </summary>
        private void FillFixedCombos()
        {
            // RenderQuestion finds the entry by QuestionType, not by position, so this order is
            // only the order the user sees.
            comboQuesType.Items.AddRange(new object[] {
                new ComboBoxQuestionTypeItem("Single choice", eQuestionType.eqtAmerican),
                new ComboBoxQuestionTypeItem("Multiple selection", eQuestionType.eqtMultiSelect),
                new ComboBoxQuestionTypeItem("Yes/No", eQuestionType.eqtYesNo),
                new ComboBoxQuestionTypeItem("Numeric", eQuestionType.eqtNumeric),
                new ComboBoxQuestionTypeItem("Free text", eQuestionType.eqtFreeText),
                new ComboBoxQuestionTypeItem("Rating", eQuestionType.eqtRating),
                new ComboBoxQuestionTypeItem("Scale (low/high)", eQuestionType.eqtScale),
                new ComboBoxQuestionTypeItem("Topics (matrix)", eQuestionType.eqtMatrix),
                new ComboBoxQuestionTypeItem("Topics, one answer each", eQuestionType.eqtMultiTopics),
                new ComboBoxQuestionTypeItem("Text only (no question)", eQuestionType.eqtNoQuestion),
                new ComboBoxQuestionTypeItem("Date/Time", eQuestionType.eqtDateTime),
                new ComboBoxQuestionTypeItem("Counters", eQuestionType.eqtCounters),
                new ComboBoxQuestionTypeItem("Stopper", eQuestionType.eqtStopper),
                new ComboBoxQuestionTypeItem("Massive multiple selection", eQuestionType.eqtMassiveMultiSelect),
                new ComboBoxQuestionTypeItem("Expression", eQuestionType.eqtExpression),
                new ComboBoxQuestionTypeItem("Topics, text each", eQuestionType.eqtMultiText),
                new ComboBoxQuestionTypeItem("Topics, number each", eQuestionType.eqtMultiNumeric),
                new ComboBoxQuestionTypeItem("Multimedia", eQuestionType.eqtMultimedia) });

            // The index meanings 0 single line, 1 medium, 2 large, 3 password are the ones
            // RenderQuestion selects from the question's text box flags.
            comboTextBoxMode.Items.AddRange(new object[] { "Single line", "Medium", "Large", "Password" });
            cmbFreeTextExportStyle.Items.AddRange(new object[] { "Default", "As text", "Both ways" });
            cmbMultiColumnFirstItem.Items.AddRange(new object[] { "Normal", "First item left", "First item on top" });
            // index + 1 is the collect type (eCollectType without Unknown)
            ddlCollectType.Items.AddRange(new object[] { "Picture", "Sound", "Video" });

            // Every enum value gets an item labelled with its name; SelectObject later finds an
            // item by its Value, not by its text.
            foreach (eAmericanRenderMode lMode in Enum.GetValues(typeof(eAmericanRenderMode)))
                cmbRenderMode.Items.Add(new ObjectString<eAmericanRenderMode>(lMode, lMode.ToString()));
            // The same list of font styles fills both the question style combo and the instruction
            // style combo.
            foreach (eQuestionFontStyle lStyle in Enum.GetValues(typeof(eQuestionFontStyle)))
            {
                cmbStyle.Items.Add(new ObjectString<eQuestionFontStyle>(lStyle, lStyle.ToString()));
                ddlInstructionStyle.Items.Add(new ObjectString<eQuestionFontStyle>(lStyle, lStyle.ToString()));
            }
            // The panel-height modes are listed explicitly, in this order, for both the question
            // panel and the answer panel.
            foreach (ePanelHeight lHeight in new ePanelHeight[] { ePanelHeight.Inherit, ePanelHeight.Auto, ePanelHeight.Small, ePanelHeight.Regular, ePanelHeight.Big, ePanelHeight.Huge, ePanelHeight.Custom })
            {
                cmbQPanel.Items.Add(new ObjectString<ePanelHeight>(lHeight, lHeight.ToString()));
                cmbAPanel.Items.Add(new ObjectString<ePanelHeight>(lHeight, lHeight.ToString()));
            }
        }

        /// <summary>
        /// A value outside the spinner's range shows as the nearest end of it.
        /// </summary>
        private static void SetUpDown(NumericUpDown inUpDown, decimal inValue)
        {
            // NumericUpDown throws ArgumentOutOfRangeException for a value out of range, so it is
            // clamped first; e.g. Maximum 10 and 25 give 10, Minimum 0 and -3 give 0.
            inUpDown.Value = Math.Min(inUpDown.Maximum, Math.Max(inUpDown.Minimum, inValue));
        }

        private static void SelectObject<T>(ComboBox inCombo, T inValue)
        {
            // Clearing first means a value with no matching item leaves the combo empty instead of
            // keeping the previous question's choice.
            inCombo.SelectedIndex = -1;
            for (int i = 0; i < inCombo.Items.Count; i++)
            {
                // Every item must be an ObjectString<T> of the same T, as FillFixedCombos makes
                // them; Equals compares boxed enum values by value.
                if (Equals(((ObjectString<T>)inCombo.Items[i]).Value, inValue))
                {
                    inCombo.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Fills every control from mQuestion and its attached data, with events off.
        /// </summary>
        protected void RenderQuestion()
        {
            // The old value is restored at the end rather than forced to true, so a render inside
            // another render leaves events off until the outer one ends.
            bool lOldSend = mSendEvents;
            mSendEvents = false;

            for (int i = 0; i < comboQuesType.Items.Count; i++)
                if (((ComboBoxQuestionTypeItem)comboQuesType.Items[i]).QuestionType == mQuestion.QuestionType)
                    comboQuesType.SelectedIndex = i;
            // Recorded while events are off, so the type selection made by rendering is never
            // taken for a user's change.
            mQuesTypeIndex = comboQuesType.SelectedIndex;

            ArrangeGuiByQuesType();
            RenderQuestionTexts();

            // Indeterminate means the question follows the survey; only with DoNotUseSurveyRTL set
            // does its own mRightAlign show as checked or unchecked.
            if (mQuestion.DoNotUseSurveyRTL)
                checkRightAlign.CheckState = mQuestion.mRightAlign ? CheckState.Checked : CheckState.Unchecked;
            else
                checkRightAlign.CheckState = CheckState.Indeterminate;
            SetRightAlignText();
            // The same three-state rule applies to the instruction: Indeterminate unless the
            // question overrides the survey's setting.
            if (mQuestion.DoNotUseSurveyShowInstruction)
                chkShowInstraction.CheckState = mQuestion.ShowInstruction ? CheckState.Checked : CheckState.Unchecked;
            else
                chkShowInstraction.CheckState = CheckState.Indeterminate;
            SetShowInstructionText();

            // RangeMax and RangeMin serve three uses: selection counts for multi-select types, the
            // counter limit for counters, and numeric limits for every other type.
            if (mQuestion.QuestionType == eQuestionType.eqtMultiSelect || mQuestion.QuestionType == eQuestionType.eqtMassiveMultiSelect)
            {
                SetUpDown(UpDownMaxSelections, mQuestion.RangeMax);
                SetUpDown(UpDownMinSelections, mQuestion.RangeMin);
            }
            else if (mQuestion.QuestionType == eQuestionType.eqtCounters)
            {
                numLimitCounter.SetValue(mQuestion.RangeMax);
            }
            else
            {
                numEditUpLimit.SetValue(mQuestion.RangeMax);
                numEditLowLimit.SetValue(mQuestion.RangeMin);
            }
            chkLimitCounterMax.Checked = mQuestion.LimitCounter;
            numLimitCounter.Enabled = mQuestion.LimitCounter;

            chkMSKeepClickOrder.Checked = mQuestion.KeepClickOrder;
            chkAutoReset.Checked = mQuestion.AlwaysResetBeforeShow;
            numTopicPercentage.SetValue(mQuestion.TopicPercentage);
            textBoxVarName.Text = mQuestion.VariableName;
            textBoxMissingValue.Text = mQuestion.MissingValue;
            txtShortID.Text = mQuestion.ShortID;
            txtScoreName.Text = mQuestion.ScoreName;
            checkInteger.Checked = !mQuestion.mAllowFloat;
            chkGlobalMax.Checked = mQuestion.SupportGlobalMax;
            numEditGlobalMax.Enabled = mQuestion.SupportGlobalMax;
            numEditGlobalMax.SetValue(mQuestion.GlobalMax);
            chkShowTotalNumeric.Checked = mQuestion.ShowTotalNumeric;
            chkMustReachGlobalMax.Checked = mQuestion.MustReachGlobalMax;
            checkShowNumPanel.Checked = mQuestion.ShowNumericPanel;
            checkShowAsCalc.Checked = mQuestion.ShowAsCalc;

            // A FreeTextLimit of -1 means no limit: the box is disabled and keeps whatever it
            // showed before.
            checkFreeTextLimit.Checked = mQuestion.FreeTextLimit != -1;
            textBoxFreeTextLimit.Enabled = checkFreeTextLimit.Checked;
            if (mQuestion.FreeTextLimit != -1)
                textBoxFreeTextLimit.SetValue(mQuestion.FreeTextLimit);
            checkShowAsSig.Checked = mQuestion.ShowAsSignature;
            chkShowImage.Checked = mQuestion.ShowAsPaintOnImage;
            chkTextUseList.Checked = mQuestion.AnswerFromList;
            txtTextListSource.Text = mQuestion.ListSource;
            txtTextListDisplay.Text = mQuestion.ListDisplay;
            txtTextListValue.Text = mQuestion.ListValue;
            // Password takes priority over the size flags; otherwise single line gives 0, medium
            // gives 1, and neither gives 2 (Large).
            comboTextBoxMode.SelectedIndex = mQuestion.ShowAsPassword ? 3 : (mQuestion.SingleLineTextBox ? 0 : (mQuestion.MediumSizeTextBox ? 1 : 2));
            UpdateTextBoxSize();
            SetUpDown(upDownTopicsInPage, mQuestion.NumTopicsInPage);
            chkCaclOnlyOneTime.Checked = mQuestion.CalcOnlyOneTime;

            numNumOfColumns.SetValue(mQuestion.NumOfColumns);
            SetComboFromMultiColumn();
            chkRenderClientSupport.Checked = mQuestion.SupportClientSide;
            txtOnChangeScript.Code = mQuestion.OnChangeWebClientScript;
            chkTopicInlineWithAnswer.Checked = mQuestion.TopicInline;

            chkDoNotRandom.Checked = mQuestion.DoNotRandom;
            checkRandomAnswers.Checked = mQuestion.RandomAnswers;
            checkRandomedQuestion.Checked = mQuestion.Randomed;
            SetUpDown(UpDownRandomGroup, mQuestion.RandomGroup);
            UpDownRandomGroup.Enabled = mQuestion.Randomed;
            chkUseScaleRandom.Checked = mQuestion.UseScaleRandom;
            numAnswerPanelHeight.SetValue(mQuestion.AnswerPanelHeight);
            chkFreezeTopicHeaders.Checked = mQuestion.FreezeTopicHeader;
            chkNotShowListScrolls.Checked = mQuestion.DoNotShowHScrollInList;
            SetComboCollectType();
            chkHideTakePic.Checked = mQuestion.HideMMAction;
            chkAllowNull.Checked = mQuestion.AllowNull;

            SetSelectedQuestionFontStyle(mQuestion.QuestionFontStyle);
            SetSelectedQuestionInstructionFontStyle(mQuestion.QuestionInstructionFontStyle);
            // -1 means no color of its own, shown as black for the question and blue for the
            // instruction.
            colorQuestion.Color = (mQuestion.DisplayColor != -1) ? Color.FromArgb(mQuestion.DisplayColor) : Color.Black;
            colorInstruction.Color = (mQuestion.InstructionsColor != -1) ? Color.FromArgb(mQuestion.InstructionsColor) : Color.Blue;

            SelectObject(cmbQPanel, mQuestion.INTERNALQuestionPanelHeightMode);
            // The height boxes are enabled only when the question uses a custom panel height.
            numQPanel.Enabled = mQuestion.INTERNALUseCustomQPanelHeight;
            numQPanel.SetValue(mQuestion.TextPanelHeight);
            SelectObject(cmbAPanel, mQuestion.INTERNALAnswerPanelHeightMode);
            numAPanel.Enabled = mQuestion.INTERNALUseCustomAPanelHeight;
            numAPanel.SetValue(mQuestion.AnswerPanelHeight);
            SelectObject(cmbRenderMode, mQuestion.AmericanRenderMode);

            // One property feeds both check boxes; ArrangeGuiByQuesType shows chkAMAtEnd for
            // single choice and chkMSAtEnd for the other types.
            chkAMAtEnd.Checked = chkMSAtEnd.Checked = mQuestion.OtherSpecAtEnd;
            radioEachAnswer.Checked = mQuestion.CodeAnsSepartly;
            radioOneVar.Checked = !mQuestion.CodeAnsSepartly;
            // The variable name is editable only when the answers are coded into one variable.
            textBoxVarName.Enabled = radioOneVar.Checked;
            rdoMSBoth.Checked = mQuestion.ExportBothWays;
            // E.g. CodeAnsSepartly true with ExportBothWays false checks the dichotomous option;
            // ExportBothWays true checks the both-ways option instead.
            rdoMSDich.Checked = mQuestion.CodeAnsSepartly && !mQuestion.ExportBothWays;
            chkExportAsText.Checked = mQuestion.ExportAsText;
            SetComboForFreeTextExportStyle();
            textBoxCodingYes.Text = mQuestion.YesCoding;
            textBoxCodingNo.Text = mQuestion.NoCoding;

            checkIrrelevantColumn.Checked = mQuestion.IsIrrelevantCol;
            comboIrrelevantText.Enabled = mQuestion.IsIrrelevantCol;
            chkCountNotAnswered.Checked = mQuestion.ScoreForUnanswered;
            chkExportable.Checked = mQuestion.Exportable;
            chkNotPrintable.Checked = mQuestion.NotIncludeInPrint;
            checkAutoAdvanceAfterAnswer.Checked = mQuestion.AutoAdvanceAfterAnswer;
            checkAltRowColor.Checked = mQuestion.AltRowColors;
            chkInitCounters.Checked = mQuestion.CountersStartAsZero;
            checkDisplayNumbers.Checked = mQuestion.ShowScaleNums;
            chkFlipScale.Checked = mQuestion.FlipScale;
            checkStartPage.Checked = mQuestion.QuesStartsANewPage;
            lblNewPageView.Visible = lblNewPageVars.Visible = lblNewPageRules.Visible = lblNewPageScripts.Visible = lblNewPageAdvncd.Visible = mQuestion.QuesStartsANewPage;
            chkAllowComments.Checked = mQuestion.ShowAddComment;

            chkShowSmallDTPicker.Checked = mQuestion.ShowSmallDTPicker;
            chkDoNotShowSeconds.Checked = mQuestion.NoSeconds;
            chkDTStartEmpty.Checked = mQuestion.StartEmpty;
            chkNoButton.Checked = mQuestion.NoButton;
            radioDTDate.Checked = mQuestion.DateTimeFormat == eDateTimeFormat.OnlyDate;
            radioDTTime.Checked = mQuestion.DateTimeFormat == eDateTimeFormat.OnlyTime;
            radioDTDateTime.Checked = mQuestion.DateTimeFormat == eDateTimeFormat.DateAndTime;
            // The small picker applies only to time-only format, and the seconds and time-span
            // options only to date-and-time format.
            chkShowSmallDTPicker.Enabled = mQuestion.DateTimeFormat == eDateTimeFormat.OnlyTime;
            chkDoNotShowSeconds.Enabled = chkTreatAsTimeSpan.Enabled = mQuestion.DateTimeFormat == eDateTimeFormat.DateAndTime;

            // Each of these two properties drives both a check box and a radio button.
            chkExportTopicUnSplitted.Checked = rbExportIntervalUnsplitted.Checked = mQuestion.ExportTopicsUnSplited;
            chkTreatAsTimeSpan.Checked = rbExportIntervalsSplittedWithSpan.Checked = mQuestion.TreatAsTimeSpan;

            // A survey-wide setting, shown on every question's page.
            checkRestrictSPSS.Checked = mQuestion.Survey.RestrictSPSS;

            // Rules, scripts and the expression come from the engine's QuesAttachedData, not from
            // mQuestion.
            cdeEntranceRule.Code = mSurveyEngine.QuesAttachedData.EntranceRule;
            cdeExpression.Code = mSurveyEngine.QuesAttachedData.Expression;
            checkIsShortExpression.Checked = mSurveyEngine.QuesAttachedData.IsShortExpression;
            cdeStartScript.Code = mSurveyEngine.QuesAttachedData.StartScript;
            cdeEndScript.Code = mSurveyEngine.QuesAttachedData.EndScript;
            jumpConditionsListView1.SetRules(mSurveyEngine.QuesAttachedData.JumpInfo);
            validationConditionListView1.SetRules(mSurveyEngine.QuesAttachedData.GetValidateInfo());

            // These lists depend on the survey, so they are rebuilt on every render, unlike the
            // fixed combos.
            FillAnswersScaleCombo();
            FillTopicsScaleCombo();
            FillListCombo();
            FillListSourceCombo();
            FillStoreCombo(null);
            EnableTextAnswerFromList(mQuestion.AnswerFromList);
            RenderAnswers();
            SetAnswerScaleUI();
            // Controls that depend on the language are locked or unlocked according to whether the
            // engine has a default language set.
            LockLanguageUI(mSurveyEngine.IsDefaultLanguageSet());
            ToggleAlignment();

            mSendEvents = lOldSend;
        }

        /// <summary>
        /// Lists the question's answers and topics and their coding.
        /// </summary>
        protected void RenderAnswers()
        {
            // Redraw is suspended while each list is rebuilt.
            listViewAnswers.BeginUpdate();
            listViewAnswers.Items.Clear();
            foreach (Answer lAnswer in mQuestion.Answers)
                listViewAnswers.Items.Add(new AnswerItem(lAnswer));
            listViewAnswers.EndUpdate();

            listViewTopics.BeginUpdate();
            listViewTopics.Items.Clear();
            // Topics are wrapped in AnswerItem just like answers.
            foreach (Topic lTopic in mQuestion.Topics)
                listViewTopics.Items.Add(new AnswerItem(lTopic));
            listViewTopics.EndUpdate();

            RenderCodingList();
            // Called directly so that whatever depends on the answer selection follows the rebuilt
            // list, whose items all start unselected.
            listViewAnswers_SelectedIndexChanged(listViewAnswers, EventArgs.Empty);
        }

        /// <summary>
        /// Answers taken from a scale are edited in the scale, not here.
        /// </summary>
        protected void SetAnswerScaleUI()
        {
            // E.g. ScaleID 7 makes the answers read-only here, and so does a missing default
            // language; only ScaleID -1 with a default language set allows editing.
            bool lOwnAnswers = mQuestion.ScaleID == -1 && mSurveyEngine.IsDefaultLanguageSet();
            comboBoxNewAnswer.Enabled = buttonAddAnswer.Enabled = buttonAddMultiAnswers.Enabled = btnMultiUpdateAnswers.Enabled = lOwnAnswers;
            listViewAnswers.LabelEdit = lOwnAnswers;
            bool lOwnTopics = mQuestion.TopicScaleID == -1 && mSurveyEngine.IsDefaultLanguageSet();
            comboBoxNewTopic.Enabled = buttonAddTopic.Enabled = buttonAddMultiTopics.Enabled = btnMultiUpdateTopics.Enabled = lOwnTopics;
            listViewTopics.LabelEdit = lOwnTopics;
            // Resetting the automatic coding is offered only when the answers share one variable
            // and do not come from a scale.
            linkResetrAutoCoding.Visible = radioOneVar.Checked && mQuestion.ScaleID == -1;
        }

        /// <summary>
        /// Shows the parts of the editor that the question's type uses.
        /// </summary>
        protected void ArrangeGuiByQuesType()
        {
            eQuestionType lType = mQuestion.QuestionType;
            pnlAnswers.Visible = mQuestion.IsAnswersQuestion;
            pnlTopics.Visible = mQuestion.IsTopicsQuestion;
            panelYesNo.Visible = lType == eQuestionType.eqtYesNo;
            panelFreeText.Visible = pnlFreeTextOpts.Visible = lType == eQuestionType.eqtFreeText || lType == eQuestionType.eqtMultiText;
            pnlNumeric.Visible = lType == eQuestionType.eqtNumeric || lType == eQuestionType.eqtMultiNumeric;
            pnlSelections.Visible = lType == eQuestionType.eqtMultiSelect || lType == eQuestionType.eqtMassiveMultiSelect || lType == eQuestionType.eqtAmerican;
            // For single choice the min/max spinners and the click-order and at-end options are
            // hidden, and chkAMAtEnd is shown instead.
            UpDownMinSelections.Visible = UpDownMaxSelections.Visible = chkMSKeepClickOrder.Visible = chkMSAtEnd.Visible = lType != eQuestionType.eqtAmerican;
            chkAMAtEnd.Visible = lType == eQuestionType.eqtAmerican;
            pnlDateTime.Visible = lType == eQuestionType.eqtDateTime;
            pnlCounters.Visible = lType == eQuestionType.eqtCounters;
            pnlScale.Visible = lType == eQuestionType.eqtScale || lType == eQuestionType.eqtRating;
            cdeExpression.Visible = checkIsShortExpression.Visible = lType == eQuestionType.eqtExpression;
            chkCaclOnlyOneTime.Visible = lType == eQuestionType.eqtExpression;
            ddlCollectType.Visible = chkHideTakePic.Visible = lType == eQuestionType.eqtMultimedia;
            rdoMSDich.Visible = rdoMSBoth.Visible = lType == eQuestionType.eqtMultiSelect;
            radioOneVar.Visible = radioEachAnswer.Visible = lType == eQuestionType.eqtAmerican;
            textBoxCodingYes.Visible = textBoxCodingNo.Visible = lType == eQuestionType.eqtYesNo;

            // Types with no settings of their own get null here and fall back to the basic
            // settings, so propGrid never shows null.
            mAdvancedSettings = CreateAdvancedSettings(mQuestion);
            if (mAdvancedSettings == null)
                mAdvancedSettings = new BasicQuestionAdvnacedSettings();
            LoadAdvancedSettings();
            propGrid.SelectedObject = mAdvancedSettings;
        }

        protected void SetRightAlignText()
        {
            // The caption tells the user when the box is following the survey's setting.
            checkRightAlign.Text = (checkRightAlign.CheckState == CheckState.Indeterminate) ? "Right to left (as the survey)" : "Right to left";
        }

        protected void SetShowInstructionText()
        {
            chkShowInstraction.Text = (chkShowInstraction.CheckState == CheckState.Indeterminate) ? "Show instruction (as the survey)" : "Show instruction";
        }

        /// <summary>
        /// The type combo asks before a change (comboQuesType_SelectedIndexChanging); a refused
        /// change puts the previous type back.
        /// </summary>
        private void comboQuesType_SelectedIndexChangedGuarded(object sender, EventArgs e)
        {
            // Selections made while rendering, and reselecting the current type, are not treated
            // as changes.
            if (!mSendEvents || comboQuesType.SelectedIndex == mQuesTypeIndex)
                return;
            CancelEventArgs lArgs = new CancelEventArgs();
            comboQuesType_SelectedIndexChanging(sender, lArgs);
            if (lArgs.Cancel)
            {
                // Events are turned off while the previous type is put back, so the put-back
                // reaches no change handler.
                mSendEvents = false;
                comboQuesType.SelectedIndex = mQuesTypeIndex;
                mSendEvents = true;
                return;
            }
            // The new index is recorded before the change handler runs, so anything it renders
            // compares against the new type.
            mQuesTypeIndex = comboQuesType.SelectedIndex;
            comboQuesType_SelectedIndexChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mSurveyEngine != null)
                {
                    // Unsubscribing with a new delegate works because delegates with the same
                    // method and target compare equal.
                    mSurveyEngine.SelectedItemChanged -= new EventHandler(mSurveyEngine_SelectedItemChanged);
                    mSurveyEngine.SurveyLanguageChanged -= new EventHandler(mSurveyEngine_SurveyLanguageChanged);
                    mSurveyEngine.QuestionMoved -= new SurveyEngine.QuestionEventHandler(mSurveyEngine_QuestionMoved);
                    mSurveyEngine.SavingSurvey -= new CancelEventHandler(mSurveyEngine_SavingSurvey);
                }
                if (components != null)
                    components.Dispose();
                if (mMultiAddAnswersForm != null)
                    mMultiAddAnswersForm.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
