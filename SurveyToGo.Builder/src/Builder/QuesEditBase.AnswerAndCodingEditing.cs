/*
 * Implements the question editor's handlers for answers, topics, coding and type changes. Most
 * handlers check mSendEvents first, so control changes made while the editor is filling itself in
 * are not pushed back into the question. An accepted edit is written to mQuestion and then
 * reported through one of OnDataChange, OnAnswersChange, OnVariableDataChange, OnUserLogicChange
 * or OnTypeChange, chosen by how wide the change is. RenderCodingList rebuilds the coding grid
 * from the question's active answers or topics, so it must run again after anything that changes
 * coding mode, answer properties or the question type. Answer and variable-name input is checked
 * by CheckAnsDataValidity before it is stored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Web;
using System.Web.Services;
using SurveyToGo.Logic;


namespace SurveyToGo.Builder
{
    public partial class QuesEditBase : System.Windows.Forms.UserControl
    {
		//--------------------------------------------------------------------------
		protected void RenderCodingList()
		{
			// The list is rebuilt from scratch, so any selection is lost; the buttons that act on
			// a selected coding row are disabled until a new selection enables them.
			this.listViewCoding.Items.Clear();
			this.buttonEditLabelCoding.Enabled = false;
            this.buttonAnswerProps.Enabled = false;

			this.colAnswer.Text = "Answer";
			// The checked and unchecked code columns are removed here and added back below only
			// when needed, so repeated renders never add them twice.
			if (this.listViewCoding.Columns.Contains(this.colChkdCode))
			{
				this.listViewCoding.Columns.Remove(this.colChkdCode);
				this.listViewCoding.Columns.Remove(this.colUnChkdCode);
			}

			// A multi-choice question coded into one variable, or a SelectCountries question,
			// shows a numeric code per answer; every other case shows one variable name per
			// answer.
			if ((this.mQuestion.QuestionType == eQuestionType.eqtAmerican && this.radioOneVar.Checked) 
					|| (this.mQuestion.QuestionType == eQuestionType.SelectCountries))
			{
				this.colCoding.Text = "Coding";
			}
			else
			{
				this.colCoding.Text = "Variable Name";
				// The checked and unchecked code columns are added only for answer-based types;
				// the topic-based types in this list never get them.
				if((this.mQuestion.QuestionType != eQuestionType.Timer) &&
					(this.mQuestion.QuestionType != eQuestionType.Timer_Countdown) &&
					(this.mQuestion.QuestionType != eQuestionType.Multi_Level_Timer) &&
					(this.mQuestion.QuestionType != eQuestionType.Map) &&
					(this.mQuestion.QuestionType != eQuestionType.GPS)&&
                    (this.mQuestion.QuestionType != eQuestionType.MultiTable)&&
                    (this.mQuestion.QuestionType != eQuestionType.Barcode)&&
                    (this.mQuestion.QuestionType != eQuestionType.eqtMultimedia))
				{
                    this.listViewCoding.Columns.Add(this.colUnChkdCode);
                    this.listViewCoding.Columns.Add(this.colChkdCode);
                }
				
			}
			// These are the same eight types excluded above; their rows come from Topics, not
			// Answers, and the first column is retitled to match.
			if (this.mQuestion.QuestionType == eQuestionType.Multi_Level_Timer || 
				this.mQuestion.QuestionType == eQuestionType.Timer || 
				this.mQuestion.QuestionType == eQuestionType.Timer_Countdown || 
				this.mQuestion.QuestionType == eQuestionType.Map ||
				this.mQuestion.QuestionType == eQuestionType.GPS ||
                this.mQuestion.QuestionType == eQuestionType.MultiTable ||
                this.mQuestion.QuestionType == eQuestionType.Barcode||
                this.mQuestion.QuestionType == eQuestionType.eqtMultimedia)
			{
				this.colAnswer.Text = "Topic";
				foreach (Topic topic in this.mQuestion.Topics)
				{
					// Inactive topics are skipped, so row positions can differ from topic
					// positions in the collection when any topic is inactive.
					if (topic.IsActive)
						this.listViewCoding.Items.Add(new CodingAnswerItem(topic, this.radioEachAnswer.Checked));
				}
			}
			else
			{
				foreach (Answer ans in this.mQuestion.Answers)
				{
					// Inactive answers are skipped the same way; each row is told whether answers
					// are coded separately so it can show a variable name or a code.
					if (ans.IsActive)
                        this.listViewCoding.Items.Add(new CodingAnswerItem(ans, this.radioEachAnswer.Checked));
				}
			}
            //only multichoice question type with the HasOtherSpecify is true support , show the avanced entry
            this.linkSetOtherSpecVarName.Visible = this.mQuestion.HasOtherSpecify && !this.mQuestion.CodeAnsSepartly && this.mQuestion.QuestionType == eQuestionType.eqtAmerican;
		}
		//--------------------------------------------------------------------------
		protected void UpdateTextBoxSize()
		{
			// SingleLineTextBox is the only switch for multiline; MediumSizeTextBox only matters
			// once the box is multiline.
			this.textBoxFreeText.Multiline = !this.mQuestion.SingleLineTextBox;
			if (this.textBoxFreeText.Multiline)
			{
				// For example, mode index 1 in comboTextBoxMode gives multiline at height 50, and
				// index 2 gives multiline at height 100.
				this.textBoxFreeText.Height = this.mQuestion.MediumSizeTextBox ? 50 : 100;
			}
		}
		//--------------------------------------------------------------------------
		private void comboQuesType_SelectedIndexChanging(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs before the type actually changes, so setting e.Cancel leaves the old selection
            // in place.
            if (this.mSendEvents)
            {
				eQuestionType newType = ((ComboBoxQuestionTypeItem)this.comboQuesType.SelectedItem).QuestionType;
				if (newType == eQuestionType.eqtYesNo &&
					MessageBox.Show(this, "Yes/No questions are not recommended. Please use a MultiChoice with two answers.\r\n" +
						"Press OK if you wish to continue and use Yes/No or Cancel to ignore this change", "SurveyToGo",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
				// The data-loss warning is shown only if the Yes/No prompt did not already cancel,
				// and its default button is No, so pressing Enter keeps the old type.
				if (!e.Cancel && this.mSurveyEngine.IsSurveyDengerous() &&
					MessageBox.Show(this, "Please note that this is a survey with results.\r\n" + 
										  "This action will permanently delete live data.\r\n" +
										  "Are you absolutely sure you wish to continue?", "SurveyToGo", 
										  MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
					e.Cancel = true;
				}
			}
		}
		//--------------------------------------------------------------------------
		private void comboQuesType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.mSendEvents)
			{
				// Events are switched off while the type is applied and the layout is rearranged,
				// so control changes made by ArrangeGuiByQuesType do not feed back into the
				// question.
				this.mSendEvents = false;
				eQuestionType newType = ((ComboBoxQuestionTypeItem)this.comboQuesType.SelectedItem).QuestionType;
				eQuestionType prevType = this.mQuestion.QuestionType;
				// AllowNull is cleared when leaving the numeric type; it is not touched for any
				// other transition.
				if (prevType == eQuestionType.eqtNumeric && newType != eQuestionType.eqtNumeric)
					this.mQuestion.AllowNull = false;

				this.mQuestion.SetQuestionType(newType, true);
				this.ArrangeGuiByQuesType();
				// Events are on again here, so value changes made by ResetMinMaxSelections run
				// their normal handlers.
				this.mSendEvents = true;
				// Only multi-select and SelectCountries questions get fresh selection limits,
				// based on the current active answer count.
				if (this.mQuestion.QuestionType == eQuestionType.eqtMultiSelect || this.mQuestion.QuestionType == eQuestionType.SelectCountries)
					this.ResetMinMaxSelections();

				RenderQuestion();
				this.OnTypeChange();
			}
		}
		//--------------------------------------------------------------------------
		private void ControlValueChangedUserLogic(object sender, System.EventArgs e)
		{
            if (this.mSendEvents && mQuestion != null)
            {
                this.UpdateQuestion();
                this.OnUserLogicChange();
            }
		}
      	//--------------------------------------------------------------------------
        private void ControlValueChanged(object sender, System.EventArgs e)
        {
            if (this.mSendEvents && mQuestion != null)
            {
                // A failure while reading UsesRTF is swallowed so the question update below still
                // runs.
                try
                {
                    // The text-colour panel is disabled while the question text uses RTF.
                    pnlTextColor.Enabled = !textBoxQuestion.UsesRTF;
                }
                catch
                { }
                this.UpdateQuestion();
                OnDataChange();
            }
        }
		//--------------------------------------------------------------------------
        private void RangeChanged(object sender, System.EventArgs e)
        {
            this.UpdateUpDowns();
            if (this.mSendEvents)
            {
                this.UpdateQuestion();
                // Date/time, multi-level timer, map and multimedia ranges are reported as data
                // changes; all other types report them as answer changes.
                if (this.Question.QuestionType == eQuestionType.eqtDateTime ||
					this.Question.QuestionType == eQuestionType.Multi_Level_Timer ||
					this.Question.QuestionType == eQuestionType.Map ||
                    this.Question.QuestionType == eQuestionType.eqtMultimedia)
				{
                    OnDataChange(); 
				}
				else
				{
                    OnAnswersChange();
				}
            }
        }
 		//--------------------------------------------------------------------------
		private void VariableDataChanged(object sender, System.EventArgs e)
		{
			if (this.mSendEvents)
			{
				this.UpdateQuestion();
				this.OnVariableDataChange();
			}
		}
		//--------------------------------------------------------------------------
		private void checkRightAlign_CheckedChanged(object sender, System.EventArgs e)
		{
			// The right-to-left setting is read, its label text refreshed and the control
			// alignment applied, in that order, before the answer change is announced.
			this.GetRightAlign();
			this.SetRightAlignText();
			this.ToggleAlignment();
			this.OnAnswersChange();
		}
		//--------------------------------------------------------------------------
        private void chkShowInstraction_CheckedChanged(object sender, System.EventArgs e)
        {
            // Fires on every check change, with no mSendEvents check, and reports the new
            // instruction setting as an answer change.
            this.GetShowInstruction();
            this.SetShowInstructionText();
            this.OnAnswersChange();
        }
 
		//--------------------------------------------------------------------------
		private void listViewAnswers_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			ListView  listView = (ListView)sender;
			// A null label means the user ended the edit without a new value; the edit is
			// cancelled so nothing is stored.
			if (e.Label != null)
			{
				// Only a label that differs from the answer text is stored; it goes to
				// TranslatedText, and the HTML text is cleared so the plain edit is what gets
				// shown.
				if (((AnswerItem)listView.Items[e.Item]).Answer.Text != e.Label)
				{
					((AnswerItem)listView.Items[e.Item]).Answer.TranslatedText = e.Label;
					((AnswerItem)listView.Items[e.Item]).Answer.TranslatedHtmlText = String.Empty;
					this.OnAnswersChange();
				}
			}
			else 
			{ 
				e.CancelEdit = true;
			}
		}
		//--------------------------------------------------------------------------
		private void UpDownSelections_ValueChanged(object sender, System.EventArgs e)
		{
			// The two spinners bound each other: the minimum can't exceed the current maximum and
			// the maximum can't drop below the current minimum, so min ≤ max always holds after
			// any change.
			this.UpDownMinSelections.Maximum = this.UpDownMaxSelections.Value;
			this.UpDownMaxSelections.Minimum = this.UpDownMinSelections.Value;
			if (this.mSendEvents)
			{
				this.UpdateQuestion();
				this.OnDataChange();
			}
		}
		//--------------------------------------------------------------------------
		private void listViewCoding_BeforeLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
            // When one variable holds all answers and the question uses a scale (ScaleID other
            // than -1), the codes are not editable here.
            if (!this.radioEachAnswer.Checked && mQuestion.ScaleID != -1)
            {
                e.CancelEdit = true;
            }
		}
		//--------------------------------------------------------------------------
		private void listViewCoding_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			CodingAnswerItem item = (CodingAnswerItem)this.listViewCoding.Items[e.Item];
			if (e.Label != null)
			{
				// In separate-coding mode the label is a variable name; otherwise it is a numeric
				// code or one of two special values.
				if (this.radioEachAnswer.Checked)
				{
					AnswerEventArgs inArgs = new AnswerEventArgs(e.Label);
					inArgs.QuesIdx = this.mQuestion.mIdx;
					inArgs.AnsIdx = item.Answer.Index;
					// The new name is checked for format and survey-wide uniqueness; on failure
					// the error is shown and the edit is restarted so the user can correct it.
					this.CheckAnsDataValidity(inArgs);
					if (inArgs.Cancel)
					{
						MessageBox.Show(this, inArgs.ErrorMessage, "SurveyToGo");
						e.CancelEdit = true;
						item.BeginEdit();
						return;
					}
					item.Answer.VariableName = e.Label;
					this.OnVariableDataChange();
				}
				else
				{
					switch (e.Label)
					{
						// An empty label stores the special empty-coding value; the edit is
						// cancelled so the raw text is not kept as the label.
						case "":
							item.SetAnswerCoding(Answer.sCodingEmptyValue);
							e.CancelEdit = true;
							this.OnVariableDataChange();
							break;
						// A single asterisk stores the special value meaning the answer text
						// itself is the code.
						case "*":
							item.SetAnswerCoding(Answer.sCodingAnswerTextValue);
							e.CancelEdit = true;
							this.OnVariableDataChange();
							break;
						default:
							try
							{
								// Any other label must parse as a decimal using the current
								// culture, e.g. "3" or "2.5"; text such as "abc" raises
								// FormatException.
								item.Answer.Coding = Decimal.Parse(e.Label);
								this.OnVariableDataChange();
							}
							catch (System.FormatException ex)
							{
								// Non-numeric input shows a message and reopens the edit instead
								// of keeping the bad label.
								ex.ToString();
								MessageBox.Show(this, "Variable code must be a number", "SurveyToGo");
								e.CancelEdit = true;
								item.BeginEdit();
							}
							break;
					}
				}
			}
			else
			{
				e.CancelEdit = true;
			}
		}
		//--------------------------------------------------------------------------
		private void comboMissing_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Pressing Enter validates the whole question right away instead of waiting for
				// the control to lose focus.
				this.ValidateFields(sender);
			}
		}
		//--------------------------------------------------------------------------
		private void comboMissing_Leave(object sender, System.EventArgs e)
		{

			// Validation on leave runs only while this user control reports Focused.
			if (this.Focused)
			{ 
				this.ValidateFields(sender);
			}
		}
		//--------------------------------------------------------------------------
		private void radioOneVar_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.mSendEvents)
			{
				// Answers are coded separately exactly when the each-answer radio is checked; the
				// single variable name box is only enabled in one-variable mode.
				this.mQuestion.CodeAnsSepartly = this.radioEachAnswer.Checked;
				this.textBoxVarName.Enabled = this.radioOneVar.Checked;
				this.chkAMAtEnd.Enabled = this.radioEachAnswer.Checked;
			
				// The coding grid depends on the coding mode, so it is rebuilt before listeners
				// are told about the change.
				this.RenderCodingList();

				OnVariableDataChange();
			}
			// These visibility updates run even while events are off, so the links stay in step
			// with the radios during initial rendering.
			this.linkResetrAutoCoding.Visible = this.radioOneVar.Checked && this.mQuestion.ScaleID == -1;
		    // The chained assignment shows the other-specify link and the export-as-text box only
		    // in one-variable mode; the next line narrows the link further to multi-choice
		    // questions with an other-specify answer.
		    this.linkSetOtherSpecVarName.Visible = this.chkExportAsText.Visible = radioOneVar.Checked;
            this.linkSetOtherSpecVarName.Visible &= this.mQuestion.HasOtherSpecify && this.mQuestion.QuestionType == eQuestionType.eqtAmerican;
		}

		//-------------------------------------------------------------
		private void btnAnswerProps_Click(object sender, System.EventArgs e)
		{
			if (this.listViewAnswers.SelectedItems.Count > 0)
			{
				int selIdx = this.listViewAnswers.SelectedIndices[0];
				AnswerItem item = (AnswerItem)this.listViewAnswers.SelectedItems[0];

                // Topics are not Answer instances, so theAns is null for them and the
                // other-specify comparison is skipped.
                Answer theAns = item.Answer as Answer;
                // The other-specify flag is captured before the dialog opens so a change to it can
                // be detected afterwards.
                bool isOtherSpecify = theAns != null && theAns.IsOtherSpecify;
                AnswerPropertiesDlg propsDlg = new AnswerPropertiesDlg(this.mSurveyEngine, item.Answer);
				// Edits made inside the dialog are routed through CheckAnsDataValidity via
				// answerPropsDlg_AnswerDataChange.
				propsDlg.AnswerDataChange += new System.EventHandler(this.answerPropsDlg_AnswerDataChange);
				if (propsDlg.ShowDialog(this) == DialogResult.OK)
				{
					this.RenderCodingList();
					// Turning other-specify on or off changes the answer layout, so it is reported
					// as an answer change; any other property edit counts only as a variable
					// change.
					if (theAns != null && isOtherSpecify != theAns.IsOtherSpecify)
					{
						this.OnAnswersChange();
					}
					else
					{
						this.OnVariableDataChange();
					}
					item.Update();
				}
			}
		}
		//--------------------------------------------------------------------------
		private void buttonAnswerProps_Click(object sender, System.EventArgs e)
		{
			if (this.listViewCoding.SelectedItems.Count > 0)
			{
				int selIdx = this.listViewCoding.SelectedIndices[0];
				// Same flow as btnAnswerProps_Click, started from the coding grid instead of the
				// answer list.
				CodingAnswerItem item = (CodingAnswerItem)this.listViewCoding.SelectedItems[0];
                Answer theAns = item.Answer as Answer;
                bool isOtherSpecify = theAns != null && theAns.IsOtherSpecify;
 				AnswerPropertiesDlg propsDlg = new AnswerPropertiesDlg(this.mSurveyEngine, item.Answer);
				propsDlg.AnswerDataChange += new System.EventHandler(this.answerPropsDlg_AnswerDataChange);
				if (propsDlg.ShowDialog(this) == DialogResult.OK)
				{
					// RenderCodingList clears the grid, so the row at selIdx is reselected once
					// the grid has been rebuilt.
					this.RenderCodingList();
                    if (theAns != null && isOtherSpecify != theAns.IsOtherSpecify)
					{
						this.OnAnswersChange();
					}
					else
					{
						this.OnVariableDataChange();
					}
					this.UpdateAnswerListViewItem(selIdx);
					this.listViewCoding.Items[selIdx].Selected = true;
				}
			}
			else
			{
				// With no coding row selected, the buttons that need a selection are disabled.
				this.buttonEditLabelCoding.Enabled = false;
                this.buttonAnswerProps.Enabled = false;
			}
		}
		//--------------------------------------------------------------------------
		private void checkShowNumPanel_CheckedChanged(object sender, System.EventArgs e)
		{
		    // Show-as-calculator depends on the numeric panel, so turning the panel off clears it
		    // too.
		    if (!this.checkShowNumPanel.Checked)
		    {
			    this.checkShowAsCalc.Checked = false;
		    }

		    this.mQuestion.ShowNumericPanel = this.checkShowNumPanel.Checked;
		    this.OnAnswersChange();
		}
		//--------------------------------------------------------------------------
		private void checkIrrelevantColumn_CheckedChanged(object sender, System.EventArgs e)
		{
			// The irrelevant-text combo is usable only while the irrelevant column is turned on.
			this.comboIrrelevantText.Enabled = this.checkIrrelevantColumn.Checked;
			this.mQuestion.IsIrrelevantCol = this.checkIrrelevantColumn.Checked;
			this.OnAnswersChange();
		}
		//--------------------------------------------------------------------------
		private void checkAltRowColor_CheckedChanged(object sender, System.EventArgs e)
		{
			this.mQuestion.AltRowColors = this.checkAltRowColor.Checked;
			this.OnAnswersChange();
		}
		//--------------------------------------------------------------------------
		private void checkDisplayNumbers_CheckedChanged(object sender, System.EventArgs e)
		{
			this.mQuestion.ShowScaleNums = this.checkDisplayNumbers.Checked;
			this.OnAnswersChange();
		}
		//--------------------------------------------------------------------------
		private void checkAutoAdvanceAfterAnswer_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.mSendEvents)
			{
				this.mQuestion.AutoAdvanceAfterAnswer = this.checkAutoAdvanceAfterAnswer.Checked;
		  this.OnAnswersChange();
			}
		}
		//--------------------------------------------------------------------------
		private void dateTimeFormat_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.mSendEvents)
			{
				// Each format radio's Tag holds the name of an eDateTimeFormat member; Enum.Parse
				// turns it into the value and throws if the Tag is not a member name.
				string selected = ((RadioButton)sender).Tag.ToString();
				this.mQuestion.DateTimeFormat = (eDateTimeFormat)Enum.Parse(typeof(eDateTimeFormat), selected);
				// The small picker applies only to time-only format; hiding seconds and treating
				// the value as a time span apply only to date-and-time.
				this.chkShowSmallDTPicker.Enabled = this.mQuestion.DateTimeFormat == eDateTimeFormat.OnlyTime;
				this.chkDoNotShowSeconds.Enabled = this.mQuestion.DateTimeFormat == eDateTimeFormat.DateAndTime;
				this.chkTreatAsTimeSpan.Enabled = this.mQuestion.DateTimeFormat == eDateTimeFormat.DateAndTime;
				this.OnAnswersChange();
            }
		}
		//--------------------------------------------------------------------------
		private void buttonAddAnswer_Click(object sender, System.EventArgs e)
		{
            // Shared by the add-answer and add-topic buttons; the sender decides which list
            // receives the typed text.
            if (sender == this.buttonAddAnswer)
            {
                this.AddAnswer(this.comboBoxNewAnswer.Text);
            }
            else if (sender == this.buttonAddTopic)
            {
			    this.AddTopic(this.comboBoxNewTopic.Text, null, true); 
            }
        }
		//--------------------------------------------------------------------------
		private void buttonAnsRemove_Click(object sender, System.EventArgs e)
        {
            // Shared by both remove buttons and the topics list; anything other than the topic
            // button or list removes from the answers list.
            ListView lvToUse = this.listViewAnswers;
            if (sender == this.buttonTopicRemove || sender == listViewTopics)
            {
                lvToUse = listViewTopics;
            }
            this.RemoveSelectedAnswer(lvToUse);
		}
		//--------------------------------------------------------------------------
		private void buttonAnsUpDown_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Shared by the four move buttons: the sender gives both the direction and the
                // list to act on.
                bool goDown = sender == this.buttonAnsDown || sender == this.buttonTopicDown;
                ListView lvToUse = this.listViewAnswers;
                if (sender == this.buttonTopicDown || sender == this.buttonTopicUp)
                {
                    lvToUse = this.listViewTopics;
                }
                // Only the first selected item moves; with nothing selected this indexing throws
                // and the catch below ends the handler without changes.
                int selIdx = lvToUse.SelectedIndices[0];
                AnswerItem item = (AnswerItem)lvToUse.SelectedItems[0];
                lvToUse.Items.Remove(item);
                // For example, moving up from index 2 removes the item and reinserts it at index
                // 1; moving down from 2 reinserts at 3.
                selIdx = goDown ? (selIdx + 1) : (selIdx - 1);
                lvToUse.Items.Insert(selIdx, item);
                if (item.Answer is Answer)
                {
                    // The same index is used in the question's collection, so this relies on the
                    // list view order matching the Answers or Topics order.
                    this.mQuestion.Answers.Remove(item.Answer);
                    this.mQuestion.Answers.Insert(selIdx, (Answer)item.Answer);
                    // After a reorder, default variable names and codes derived from position are
                    // cleared so they can't point at the old order.
                    this.mQuestion.ClearAnswersDefaultVarAndCoding();
                }
                else
                {
                    this.mQuestion.Topics.Remove(item.Answer);
                    this.mQuestion.Topics.Insert(selIdx, (Topic)item.Answer);
                    this.mQuestion.ClearTopicsDefaultVarAndCoding();
                }
                // Every item's Index is renumbered from its list view position, so indexes stay
                // contiguous from 0.
                foreach (AnswerItem ansItem in lvToUse.Items)
                {
                    ansItem.Answer.Index = ansItem.Index;
                    ansItem.Update();
                }
                this.OnAnswersChange();
                item.Update();
                if (item.Answer is Answer)
                {
                    this.UpdateAnswerListViewItem(selIdx);
                    // The item and the neighbour it swapped with are both refreshed; after moving
                    // up to 1, the other one is at 2.
                    this.UpdateAnswerListViewItem(goDown ? (selIdx - 1) : (selIdx + 1));
                }
                else
                {
                    this.UpdateTopicListViewItem(selIdx);
                    this.UpdateTopicListViewItem(goDown ? (selIdx - 1) : (selIdx + 1));
                }
                lvToUse.Focus();
			}
			catch (System.Exception ex)
			{
				ex.ToString();
			}
		}
        //--------------------------------------------------------------------------
        private void linkSetAllAnswerText_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        { 
        }
        //--------------------------------------------------------------------------
        private void linkResetrAutoCoding_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            bool changed = false;
            foreach (CodingAnswerItem item in this.listViewCoding.Items)
            {
                // Each row's code is reset to its position plus Question.AutoVarNameOffset, so
                // answers at index 0 and 1 get the offset and the offset plus one.
                if (item.SetAnswerCoding(item.Answer.Index + Question.AutoVarNameOffset))
                {
                    changed = true;
                }
            }
            // Exporting as text is also switched off, and that alone counts as a change even when
            // no code moved.
            if (changed || this.mQuestion.ExportAsText)
            {
                changed = true;
                this.mQuestion.ExportAsText = false;
            }

            if (changed)
            {
                this.OnAnswersChange();
            }
        }
        //--------------------------------------------------------------------------
		private void comboTextBoxMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 gives a single-line box, 1 a medium multiline box, 2 a full-size multiline
			// box, and 3 a single-line password box.
			this.mQuestion.ShowAsPassword = false;
			this.mQuestion.SingleLineTextBox = this.comboTextBoxMode.SelectedIndex == 0;
			this.mQuestion.MediumSizeTextBox = this.comboTextBoxMode.SelectedIndex == 1;
			if (this.comboTextBoxMode.SelectedIndex == 3)
			{
				this.mQuestion.ShowAsPassword = true;
				this.mQuestion.SingleLineTextBox = true;
			}
			this.UpdateTextBoxSize();
			this.OnAnswersChange();
		}
		//--------------------------------------------------------------------------
		protected void ResetMinMaxSelections()
		{
			int ansCount = this.mQuestion.Answers.GetActiveAnswersCount();
			// Values are zeroed before the maxima are set, because NumericUpDown throws when Value
			// is set outside its Minimum to Maximum range.
			this.UpDownMinSelections.Minimum = 0;
			this.UpDownMaxSelections.Minimum = 0;
			this.UpDownMinSelections.Value = 0;
			this.UpDownMaxSelections.Value = 0;
			this.UpDownMinSelections.Maximum = ansCount;
			this.UpDownMaxSelections.Maximum = ansCount;
			this.UpDownMaxSelections.Value = ansCount;
			// For example, with 4 active answers the minimum spinner ends at 1 in a range of 1 to
			// 4 and the maximum at 4 in a range of 0 to 4; with no answers both end at 0 in a
			// range of 0 to 0.
			if (ansCount > 0)
			{
				this.UpDownMinSelections.Value = 1;
				this.UpDownMinSelections.Minimum = 1;
			}
		}
		//--------------------------------------------------------------------------
		public void FocusQuestion()
		{
			// The view tab and the question page are selected before focusing, so the text box is
			// visible when it gets focus.
			this.tabPageView.Selected = true;
			this.tabPageQuestion.Selected = true;
			this.textBoxQuestion.FocusText();

		}
		//--------------------------------------------------------------------------
		public void FocusInvalidField()
		{
			// The error text is checked for marker phrases in this order, and the first match
			// picks the tab and field, so a message holding several markers goes to the earliest
			// branch.
			if (this.mQuestion.InvalidError.IndexOf("Execution Rule") != -1)
			{
				this.tabControl1.SelectedTab = this.tabPageRules;
				this.cdeEntranceRule.Focus();
			}
			else if (this.mQuestion.InvalidError.IndexOf("Expression:") != -1)
			{
				this.tabControl1.SelectedTab = this.tabPageView;
				this.cdeExpression.Focus();
			}
			else if (this.mQuestion.InvalidError.IndexOf("Jump Rule(s):") != -1)
			{
				this.tabControl1.SelectedTab = this.tabPageRules;
			}
			else if (this.mQuestion.InvalidError.IndexOf("Condition(s):") != -1)
			{
				this.tabControl1.SelectedTab = this.tabPageRules;
			}
			else if (this.mQuestion.InvalidError.IndexOf("Yes") != -1)
			{
				this.tabControl1.SelectedTab = this.tabPageVariables;
				this.textBoxCodingYes.Focus();
				this.textBoxCodingYes.SelectAll();
			}

			else if (this.mQuestion.InvalidError.IndexOf("No") != -1)
			{
				this.tabControl1.SelectedTab = this.tabPageVariables;
				this.textBoxCodingNo.Focus();
				this.textBoxCodingNo.SelectAll();
			}
		
			else if (this.mQuestion.InvalidError.IndexOf("Missing") != -1)
			{
				this.tabControl1.SelectedTab = this.tabPageVariables;
				this.textBoxMissingValue.Focus();
				this.textBoxMissingValue.SelectAll();
			}
			else if (this.mQuestion.InvalidError.IndexOf("Variable") != -1)
			{
				this.tabControl1.SelectedTab = this.tabPageVariables;
				this.textBoxVarName.Focus();
				this.textBoxVarName.SelectAll();
			}
			else if (this.mQuestion.InvalidError.IndexOf("Start Script") != -1)
			{
				this.tabControl1.SelectedTab = this.tabPageScripts;
				this.cdeStartScript.Focus();
			}
			else if (this.mQuestion.InvalidError.IndexOf("End Script") != -1)
			{
				this.tabControl1.SelectedTab = this.tabPageScripts;
				this.cdeEndScript.Focus();
			}
		}
		//--------------------------------------------------------------------------
		public void UpdateUpDowns()
		{
		}
		//--------------------------------------------------------------------------
        protected override void OnValidating(CancelEventArgs e)
        {
            // Leaving the control always ends with FinalUpdate after the base validation handlers
            // have run.
            base.OnValidating(e);
            this.FinalUpdate();
        }
		//--------------------------------------------------------------------------
		protected void FinalUpdate()
		{
			this.textBoxQuestion.DesignTabSelected = true;
		}
		//--------------------------------------------------------------------------
		private void answerPropsDlg_AnswerDataChange(object sender, System.EventArgs e)
		{
			// Only AnswerEventArgs carry the fields needed for validation; other argument types
			// are ignored.
			if (e is AnswerEventArgs)
			{
				CheckAnsDataValidity((AnswerEventArgs)e);
			}
		}
      	//--------------------------------------------------------------------------
		private void CheckAnsDataValidity(AnswerEventArgs inAnsEventArgs)
		{
			// Positions are shown 1-based, e.g. QuesIdx 0 and AnsIdx 2 give "- Question 1, Answer
			// 3: ".
			string strLocError = string.Format("- Question {0}, Answer {1}: ", inAnsEventArgs.QuesIdx + 1, inAnsEventArgs.AnsIdx + 1);
			inAnsEventArgs.ErrorMessage = "Errors:\n";

			// A jump index of 0 or less is not checked; a positive one must not exceed the number
			// of questions in the survey.
			if ((inAnsEventArgs.JumpIdx > 0) && (inAnsEventArgs.JumpIdx > this.mSurveyEngine.Survey.Questions.Count))
			{
				inAnsEventArgs.Cancel = true;
				inAnsEventArgs.ErrorMessage += strLocError + "Illegal jumping rule (no such question index).\n";
			}
			// An empty variable name skips both name checks; a non-empty one must be unique across
			// the survey and have a legal format, and both errors can be reported at once.
			if (inAnsEventArgs.VarName != String.Empty)
			{
				if (!this.mSurveyEngine.Survey.IsUniqueVarName(inAnsEventArgs.VarName, -1))
				{
					inAnsEventArgs.Cancel = true;
					inAnsEventArgs.ErrorMessage += strLocError + "Illegal Variable Name (must be unique in the survey) [" + inAnsEventArgs.VarName + "].\n";
				}
				if (!Question.IsLegalVarName(inAnsEventArgs.VarName))
				{
					inAnsEventArgs.Cancel = true;
					inAnsEventArgs.ErrorMessage += strLocError + "Illegal Variable Name Format [" + inAnsEventArgs.VarName + "].\n";
				}
			}
            // The other-specify variable name goes through the same two checks with its own
            // messages.
            if (inAnsEventArgs.OtherSpecVarName != String.Empty)
            {
                if (!this.mSurveyEngine.Survey.IsUniqueVarName(inAnsEventArgs.OtherSpecVarName, -1))
                {
                    inAnsEventArgs.Cancel = true;
                    inAnsEventArgs.ErrorMessage += strLocError + "Illegal Variable Name for Other (Specify) (must be unique in the survey) [" + inAnsEventArgs.OtherSpecVarName + "].\n";
                }
                if (!Question.IsLegalVarName(inAnsEventArgs.OtherSpecVarName))
                {
                    inAnsEventArgs.Cancel = true;
                    inAnsEventArgs.ErrorMessage += strLocError + "Illegal Variable Name Format for Other (Specify) [" + inAnsEventArgs.OtherSpecVarName + "].";
                }
            }
			// When no error was appended the message is cleared, so a caller sees an empty message
			// exactly when no check failed; Cancel is only ever set, never cleared here.
			if (inAnsEventArgs.ErrorMessage == "Errors:\n")
			{
				inAnsEventArgs.ErrorMessage = String.Empty;
			}
		}
		//--------------------------------------------------------------------------
		private void ValidateFields(object inSender)
		{
			// On failure the question's InvalidError is shown, and the text of the field that
			// triggered validation is selected and refocused for correction.
			if (!this.mSurveyEngine.ValidateCurrQues(this.Question, true))
			{
				MessageBox.Show(this, this.Question.InvalidError, "SurveyToGo - Invalid Question Fields");
				if (inSender is ComboBox)
				{
					((ComboBox)inSender).SelectAll();
					((ComboBox)inSender).Focus();
				}
				else if (inSender is TextBox)
				{
					((TextBox)inSender).SelectAll();
					((TextBox)inSender).Focus();
				}
			}
		}
		//--------------------------------------------------------------------------
		protected void ToggleAlignment()
		{
			if (this.mQuestion != null)
			{
				// EffectiveRTL decides the direction for the answer-entry controls and the
				// question text alignment.
				if (this.mQuestion.EffectiveRTL == true)
				{
					this.panelYesNo.RightToLeft = this.comboBoxNewAnswer.RightToLeft = this.listViewAnswers.RightToLeft =
						this.textBoxLowerText.RightToLeft = this.textBoxUpperText.RightToLeft = 
						this.comboIrrelevantText.RightToLeft = this.txtQuestionInstruction.RightToLeft = RightToLeft.Yes;
					this.textBoxQuestion.TextAlign = HorizontalAlignment.Right;
					// The yes and no radios get right-to-left label text in this mode and English
					// text otherwise.
					this.radioNo.Text = "לא";
					this.radioYes.Text = "כן";
                    this.colAnsText.TextAlign = HorizontalAlignment.Right;
				}
				else
				{	
					// The free-text panel's direction is reset only in the left-to-right branch.
					this.panelFreeText.RightToLeft = this.panelYesNo.RightToLeft = this.comboBoxNewAnswer.RightToLeft = this.listViewAnswers.RightToLeft =
						this.textBoxLowerText.RightToLeft = this.textBoxUpperText.RightToLeft = 
						this.comboIrrelevantText.RightToLeft = this.txtQuestionInstruction.RightToLeft = RightToLeft.No;
					this.radioNo.Text = "No";
					this.radioYes.Text = "Yes";
					this.textBoxQuestion.TextAlign = HorizontalAlignment.Left;
				}
                this.colAnsText.TextAlign = HorizontalAlignment.Left;
			}
		}
		//--------------------------------------------------------------------------------
		private void listViewAnswers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Shared by the answers and topics lists: every list button is disabled first, then
            // only the sender's own buttons are turned back on.
            ListView lvToUse = (ListView)sender;
            this.buttonTopicDown.Enabled = this.buttonTopicUp.Enabled = this.buttonTopicRemove.Enabled = this.buttonEditLabelTopic.Enabled = this.buttonEditLabelTopicHTML.Enabled =
            this.buttonAnsDown.Enabled = this.buttonAnsUp.Enabled = this.buttonAnsRemove.Enabled = this.buttonEditLabelAnswer.Enabled = this.buttonEditLabelAnswerHTML.Enabled = 
                this.btnAnswerProps.Enabled = false;

			if (lvToUse.SelectedIndices.Count > 0)
			{
				int idx = lvToUse.SelectedIndices[0];
                // Removing works with any selection size but needs the survey's default language
                // to be set.
                this.buttonTopicRemove.Enabled = sender == this.listViewTopics && idx != -1 && this.mSurveyEngine.IsDefaultLanguageSet();
                this.buttonAnsRemove.Enabled = sender == this.listViewAnswers && idx != -1 && this.mSurveyEngine.IsDefaultLanguageSet();
				// Moving and editing need exactly one selected item; down is blocked on the last
				// row and up on the first.
				if (lvToUse.SelectedIndices.Count == 1)
				{
                    this.buttonTopicDown.Enabled = sender == this.listViewTopics && idx != (lvToUse.Items.Count - 1) && idx != -1;
                    this.buttonAnsDown.Enabled = sender == this.listViewAnswers && idx != (lvToUse.Items.Count - 1) && idx != -1;
                    this.buttonTopicUp.Enabled = sender == this.listViewTopics && idx > 0;
                    this.buttonAnsUp.Enabled = sender == this.listViewAnswers && idx > 0;
                    this.buttonEditLabelTopic.Enabled = sender == this.listViewTopics;
                    this.buttonEditLabelTopicHTML.Enabled = sender == this.listViewTopics;
                    this.buttonEditLabelAnswer.Enabled = sender == this.listViewAnswers;
                    this.buttonEditLabelAnswerHTML.Enabled = sender == this.listViewAnswers;
					this.btnAnswerProps.Enabled = sender == this.listViewAnswers;
				}
			}
		}
		//-----------------------------------------------------
		private void comboBoxNewAnswer_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter adds the typed text as a new answer or topic, depending on which combo box
			// raised the key.
			if (e.KeyCode == Keys.Return)
			{
                if (sender == this.comboBoxNewAnswer)
                {
				    this.AddAnswer(this.comboBoxNewAnswer.Text);
                }
                else if (sender == this.comboBoxNewTopic)
                {
                    this.AddTopic(this.comboBoxNewTopic.Text, null, true);
                }
			}
		}
	}//end of class
}
