/*
 * Handles the question editor's controls for answer and topic scales, display styles, panel sizes
 * and many per-question flags. Each handler copies the control's new state onto mQuestion, then
 * calls OnAnswersChange, or OnVariableDataChange for the other-specify position. Nearly every
 * handler first checks mSendEvents, which is cleared while control values are set in code, so such
 * changes neither write back to the question nor raise notifications. The combo fill and reset
 * methods clear it around their own SelectedIndex assignment and restore the earlier value
 * afterwards. A scale switch asks for confirmation when items exist and, on refusal, moves the
 * combo back to the question's current scale.
 */
using System;
using System.Windows.Forms;
using Lorbenix.GenericLib;
using SurveyToGo.Logic;


namespace SurveyToGo.Builder
{
	public partial class QuesEditBase : System.Windows.Forms.UserControl
    {
        
        private void cmbScale_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no answers the new scale is applied at once; otherwise CheckScaleSecurity must
            // get the user's consent first.
            if (mSendEvents)
            {
                if (((mQuestion.Answers.Count == 0)) || CheckScaleSecurity())
                {

                    // Every entry in cmbAnswerScale is an ObjectString<int> added by
                    // FillAnswersScaleCombo, with -1 for <NONE>, so the cast holds and Value is
                    // the scale id handed to the engine.
                    ObjectString<int> lObj = (ObjectString<int>)this.cmbAnswerScale.SelectedItem;
                    mSurveyEngine.SetQuestionAnswerScale(mQuestion, lObj.Value, false, false);

                    OnAnswersChange();
                    RenderAnswers();
                    ResetMinMaxSelections();
                    SetAnswerScaleUI();
                }
                else
                {
                    // The user declined, so the combo returns to the entry matching the question's
                    // unchanged ScaleID, without this handler running again.
                    FixQuestionScaleCombo();
                }
            }
        }
        private bool CheckScaleSecurity()
        {
            bool lAnswer = true;
            // Coming from no scale (-1), the user is warned that current answers will be deleted;
            // when a scale is already set, the decision is left to the engine's SureToRemove.
            if (mQuestion.ScaleID == -1)
            {
                lAnswer = MessageBox.Show("Moving into scale will delete all current answers.\r\nAre you sure you want to continue", Program.cProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;               
            }
            else
            {
                lAnswer = mSurveyEngine.SureToRemove();
            }
            return lAnswer;
        }

        private void cmbTopicScale_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                // Same flow as the answer scale, applied to topics: confirmation only when topics
                // exist, and a refusal restores the combo from TopicScaleID.
                if (((mQuestion.Topics.Count == 0)) || MovingToTopicScaleOK())
                {

                    ObjectString<int> lObj = (ObjectString<int>)this.cmbTopicScale.SelectedItem;
                    mSurveyEngine.SetQuestionTopicScale(mQuestion, lObj.Value, false, false);

                    OnAnswersChange();
                    RenderAnswers();
                    ResetMinMaxSelections();
                    SetAnswerScaleUI();
                }
                else
                {
                    FixQuestionTopicScaleCombo();
                }
            }
        }
        private bool MovingToTopicScaleOK()
        {
            bool lAnswer = true;
            if (mQuestion.TopicScaleID == -1)
            {
                lAnswer = MessageBox.Show("Moving into scale will delete all current topics.\r\nAre you sure you want to continue", Program.cProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;                
            }
            else
            {
                lAnswer = mSurveyEngine.SureToRemove();
            }
            return lAnswer;
        }

        private void FillAnswersScaleCombo()
        {
            cmbAnswerScale.Items.Clear();

            ObjectString<int> lNoneObj = new ObjectString<int>(-1, "<NONE>");
            cmbAnswerScale.Items.Add(lNoneObj);

            ObjectString<int>[] lItems = mSurveyEngine.ScaleItems;
            cmbAnswerScale.Items.AddRange(lItems);

            // Set the selected item:
            int lSelectedIndex = 0;
            // Only ids above 0 are searched for, and lIndex starts at 1 because position 0 holds
            // <NONE>. With ScaleItems values 5, 8 and 12 and a ScaleID of 8, the loop stops with
            // index 2. An id of 0 or below, or one not in the list, leaves <NONE> selected.
            if (mQuestion.ScaleID > 0)
            {
                int lIndex = 1;
                foreach (ObjectString<int> lScaleObj in lItems)
                {
                    if (lScaleObj.Value == mQuestion.ScaleID)
                    {
                        lSelectedIndex = lIndex;
                        break;
                    }
                    lIndex++;
                }
            }

            // Set Selected index without event:
            bool lSend = mSendEvents;
            // Assigning SelectedIndex raises SelectedIndexChanged, which would otherwise rerun the
            // scale change through the handler. The earlier flag value is restored rather than
            // forced to true, so a caller that had already turned events off keeps them off.
            mSendEvents = false;
            cmbAnswerScale.SelectedIndex = lSelectedIndex;
            mSendEvents = lSend;
        }
        private void FixQuestionScaleCombo()
        {
            // Unlike the fill methods, this scans every item from index 0 including <NONE>, so a
            // ScaleID of -1 matches <NONE> directly; an id not found also falls back to index 0.
            int lSelectedIndex = 0;
            int lIndex = 0;
            foreach (ObjectString<int> lScaleObj in cmbAnswerScale.Items)
            {
                if (lScaleObj.Value == mQuestion.ScaleID)
                {
                    lSelectedIndex = lIndex;
                    break;
                }
                lIndex++;
            }

            // Set Selected index without event:
            bool lSend = mSendEvents;
            mSendEvents = false;
            cmbAnswerScale.SelectedIndex = lSelectedIndex;
            mSendEvents = lSend;
        }
        private void FixQuestionTopicScaleCombo()
        {
            int lSelectedIndex = 0;
            int lIndex = 0;
            foreach (ObjectString<int> lScaleObj in cmbTopicScale.Items)
            {
                if (lScaleObj.Value == mQuestion.TopicScaleID)
                {
                    lSelectedIndex = lIndex;
                    break;
                }
                lIndex++;
            }

            // Set Selected index without event:
            bool lSend = mSendEvents;
            mSendEvents = false;
            cmbTopicScale.SelectedIndex = lSelectedIndex;
            mSendEvents = lSend;
        }
        private void FillTopicsScaleCombo()
        {
            cmbTopicScale.Items.Clear();

            ObjectString<int> lNoneObj = new ObjectString<int>(-1, "<NONE>");
            cmbTopicScale.Items.Add(lNoneObj);

            ObjectString<int>[] lItems = mSurveyEngine.ScaleItems;
            cmbTopicScale.Items.AddRange(lItems);

            // Set the selected item:
            int lSelectedIndex = 0;
            // Same offset rule as FillAnswersScaleCombo, matched against TopicScaleID.
            if (mQuestion.TopicScaleID > 0)
            {
                int lIndex = 1;
                foreach (ObjectString<int> lScaleObj in lItems)
                {
                    if (lScaleObj.Value == mQuestion.TopicScaleID)
                    {
                        lSelectedIndex = lIndex;
                        break;
                    }
                    lIndex++;
                }
            }

            // Set Selected index without event:
            bool lSend = mSendEvents;
            mSendEvents = false;
            cmbTopicScale.SelectedIndex = lSelectedIndex;
            mSendEvents = lSend;
        }

        private void chkDoNotShowSeconds_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.NoSeconds = this.chkDoNotShowSeconds.Checked;
                OnAnswersChange();
            }
        }

        /// <summary>
        /// Lets other code raise the change notification while still honouring mSendEvents, so
        /// calls made during programmatic loading are ignored.
        /// </summary>
        public void SetAnswersChanged()
        {
            if (mSendEvents)
            {
                OnAnswersChange();
            }
        }

        private void chkDTStartEmpty_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.StartEmpty = this.chkDTStartEmpty.Checked;
                OnAnswersChange();
            }
        }

        private void chkNoButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.NoButton = this.chkNoButton.Checked;
                OnAnswersChange();
            }
        }

        private void chkTreatAsTimeSpan_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.TreatAsTimeSpan = this.chkTreatAsTimeSpan.Checked;
                OnAnswersChange();
            }
        }

        private void lnkEditQuestionAttachments_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The attachments dialog opens whatever mSendEvents is; only the notification depends
            // on the dialog returning true and on events being on.
            bool lShowDialog = SurveyToGo.Builder.Attachments.LinkSurveyAttachments.Show(this.FindForm(), mSurveyEngine, mQuestion);
            if (lShowDialog && mSendEvents)
            {
                OnAnswersChange();
            }
        }

        private void cmbRenderMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.AmericanRenderMode = GetSelectedAmericanRenderMode();
                OnAnswersChange();
            }
        }

        private void chkShowImage_CheckedChanged(object sender, System.EventArgs e)
        {
            // This exclusion runs outside the mSendEvents check, so the other two boxes are
            // cleared even when the image box is checked from code.
            if (this.chkShowImage.Checked)
            {
                // regular bullet would do
                this.chkTextUseList.Checked = false;
                // Lets just go one at the time
                this.checkShowAsSig.Checked = false;
            }
            if (mSendEvents)
            {
                mQuestion.ShowAsPaintOnImage = this.chkShowImage.Checked;
                OnAnswersChange();
            }
        }

        private void cmbQPanel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                // The mode is stored first so that INTERNALUseCustomQPanelHeight, read next,
                // reflects the new selection when deciding whether the height box is editable.
                mQuestion.INTERNALQuestionPanelHeightMode = GetSelectedQuestionPanelSize();
                this.numQPanel.Enabled = mQuestion.INTERNALUseCustomQPanelHeight;
                OnAnswersChange();
            }
        }

        private void numQPanel_TextChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                // The typed height is stored only in custom-height mode, and the (int) cast drops
                // any fraction, so 120.6 becomes 120; the notification fires in either mode.
                if (mQuestion.INTERNALUseCustomQPanelHeight)
                {
                    mQuestion.TextPanelHeight = (int)this.numQPanel.Value;
                }
                OnAnswersChange();
            }
        }

        private void cmbAPanel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.INTERNALAnswerPanelHeightMode = GetSelectedAnswerPanelSize();
                this.numAPanel.Enabled = mQuestion.INTERNALUseCustomAPanelHeight;
                OnAnswersChange();
            }
        }

        private void numAPanel_TextChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                if (mQuestion.INTERNALUseCustomAPanelHeight)
                {
                    mQuestion.AnswerPanelHeight = (int)this.numAPanel.Value;
                }
                OnAnswersChange();
            }
        }

        private void chkUseScaleRandom_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.UseScaleRandom = chkUseScaleRandom.Checked;
                OnAnswersChange();
            }

        }

        private void chkLimitCounterMax_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.LimitCounter = this.chkLimitCounterMax.Checked;
                // The limit box's enabled state follows the checkbox only through this handler,
                // which does nothing while mSendEvents is false.
                this.numLimitCounter.Enabled = this.chkLimitCounterMax.Checked;
                OnAnswersChange();
            }
        }

        private void ExportIntervalCoding_Changed(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                // Shared by the export radio buttons. Both properties are recomputed from the
                // current checks, so it makes no difference which button raised the event.
                // TreatAsTimeSpan is also written by chkTreatAsTimeSpan_CheckedChanged, so
                // whichever handler runs last decides it.
                mQuestion.TreatAsTimeSpan = this.rbExportIntervalsSplittedWithSpan.Checked;
                mQuestion.ExportTopicsUnSplited = this.rbExportIntervalUnsplitted.Checked;
                OnAnswersChange();
            }
        }
        private void colorQuestion_ColorChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                // Color.Empty and black are stored as -1, and any other color as its ARGB integer;
                // pure red, for example, gives -65536. White's ARGB is 0xFFFFFFFF, which as an int
                // is also -1.
                mQuestion.DisplayColor = (colorQuestion.Color != System.Drawing.Color.Empty && colorQuestion.Color != System.Drawing.Color.Black) ? colorQuestion.Color.ToArgb() : -1;
                OnAnswersChange();
            }
        }   
        private void colorInstruction_ColorChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                // Same scheme as the question color, except that blue rather than black maps to
                // -1.
                mQuestion.InstructionsColor = (colorInstruction.Color != System.Drawing.Color.Empty && colorInstruction.Color != System.Drawing.Color.Blue) ? colorInstruction.Color.ToArgb() : -1;
                OnAnswersChange();
            }
        }


        private void cmbStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.QuestionFontStyle = GetSelectedQuestionFontStyle();
                OnAnswersChange();
            }
        }

        private void ddlInstructionStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.QuestionInstructionFontStyle = GetSelectedQuestionInstructionFontStyle();
                OnAnswersChange();
            }
        }

        private void chkMSAtEnd_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                // This box and chkAMAtEnd both write the same OtherSpecAtEnd flag, and they raise
                // OnVariableDataChange rather than OnAnswersChange.
                mQuestion.OtherSpecAtEnd = chkMSAtEnd.Checked;
                OnVariableDataChange();
            }
        }

        private void chkAMAtEnd_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.OtherSpecAtEnd = chkAMAtEnd.Checked;
                OnVariableDataChange();
            }

        }

        private void lnkEditImageProps_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            EditAnswerImageProps lDlg = new EditAnswerImageProps(mSurveyEngine, mQuestion);
            // The dialog opens regardless of mSendEvents; the change is announced only after OK
            // while events are on.
            if (lDlg.ShowDialog() == DialogResult.OK)
            {
                if (mSendEvents)
                {
                    OnAnswersChange();
                }
            }
        }

        private void txtQuestionInstruction_TextChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                // Runs on every keystroke, storing the whole text and notifying each time.
                mQuestion.TranslatedInstructionText = txtQuestionInstruction.Text;
                OnAnswersChange();
            }
        }

        protected const decimal kMinimumLowerLimit = 10000;

        private void chkMSKeepClickOrder_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.KeepClickOrder = chkMSKeepClickOrder.Checked;
                OnAnswersChange();
            }
        }

        private void chkAutoReset_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                bool lProceed = true;
                // Only turning the option on asks for confirmation. On No, the box is unchecked
                // below, which raises this handler again with Checked false; that pass skips the
                // prompt, stores false and notifies.
                if (chkAutoReset.Checked)
                {
                    lProceed = MessageBox.Show("Each time the surveyor will hit this question the answer will be cleared, are you sure?", Program.cProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes;
                }
                if (lProceed)
                {
                    mQuestion.AlwaysResetBeforeShow = chkAutoReset.Checked;
                    OnAnswersChange();
                }
                else
                {
                    chkAutoReset.Checked = false;
                }
            }
        }

        private void chkHideTakePic_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.HideMMAction = chkHideTakePic.Checked;
                OnAnswersChange();
            }
        }

        #region Allow Null

        private void chkAllowNull_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mSendEvents)
            {
                mQuestion.AllowNull = chkAllowNull.Checked;
                OnAnswersChange();
            }
        }

        #endregion Allow Null

        #region Rule Builder
        private void cdeEntranceRule_CheckCode(object sender, CodeEditing.CodeEditor.CheckScriptEventArgs e)
        {
            // Checking of the entrance rule is delegated to the engine's UserLogic, whose result
            // the editor receives through OutErrors.
            e.OutErrors = mSurveyEngine.UserLogic.CheckCondition(e.Code);
        }

        private void cdeEntranceRule_AuxLink(object sender, EventArgs e)
        {
            RuleBuilder.RuleBuilderForm frmForm = new RuleBuilder.RuleBuilderForm();
            frmForm.Init(mQuestion);
            // On OK the built rule replaces the editor's whole code rather than being appended to
            // it.
            if (frmForm.ShowDialog(this) == DialogResult.OK)
            {
                cdeEntranceRule.Code = frmForm.Rule;
            }
        }
        #endregion Rule Builder
    }
}
