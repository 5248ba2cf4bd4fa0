/*
 * Presents a multiple-selection question. Render runs InitRender, which builds one entry per
 * answer in mChoices: a check box for a selectable answer, a label for a non-selectable one, or
 * null for a hidden one. Render then restores the saved choices and adds an other-specify input
 * and an optional add-comment link. Each check box click runs answerChanged. It rebuilds the
 * subject's choice IDs from the checked boxes, enforces exclusive answers, can keep click order,
 * then asks for a relayout that places controls top to bottom. Validation checks the choice count
 * against RangeMin and RangeMax and requires text whenever the other-specify answer is chosen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyToGo.Pocket.Controls;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket;
using SurveyToGo.Logic;

namespace SurveyToGo.QuestionsGUI
{
	public sealed class QuestionMSelect : PocketQuestion
	{
		#region private members

		/// <summary>
		/// rendered choices
		/// </summary>
		private List<Control> mChoices;
		/// <summary>
		/// keep a record of ALL choice controls/widgets from rendering to calculating to determine if exlclusive
		/// </summary>
		private List<Control> mExclusiveChoices;

		/// <summary>
		/// this does not take into consideration multiple other specify or none of the above answers
		/// </summary>
		private TextBox mTextBoxOtherAnswer;
		/// <summary>
		/// Only one of the two other-specify boxes is created, chosen by mIsOtherAnswerNumeric; the
		/// other stays null.
		/// </summary>
		private SPNumEdit mNumBoxOtherAnswer;
		/// <summary>
		/// Set in the constructor when the question allows only integer or only numeric input; with
		/// a null question it stays false and the text box is used.
		/// </summary>
		private bool mIsOtherAnswerNumeric;
		/// <summary>
		/// ID of the other-specify answer found in InitRender, or -1 if there is none; if several
		/// exist, the last one wins.
		/// </summary>
		private int mOtherAnswerId = -1;
		/// <summary>
		/// Created only when ShowAddComment is set, so every use is guarded by the same flag.
		/// </summary>
		private LinkLabel mClickLabel;
		private string mComment = string.Empty;
		/// <summary>
		/// Holds the comment edited through the link label and written back to AnswerComment.
		/// </summary>
		private string mAnswerComment = string.Empty;

		#endregion private members

		#region constructors

		public QuestionMSelect(Question inBaseQues)
			: base(inBaseQues)
		{
			if (inBaseQues != null)
			{
				mIsOtherAnswerNumeric = inBaseQues.OnlyIntegerInput || inBaseQues.OnlyNumericInput;
			}
		}

		#endregion constructors

		#region Base Class Override Methods

		/// <summary>
		/// Other-specify boxes that have no parent are disposed here, while boxes that have one are
		/// not. All references are then cleared so the next Render builds fresh controls.
		/// </summary>
		protected override void DetachSpecific()
		{
			base.DetachSpecific();

			if (mTextBoxOtherAnswer != null && mTextBoxOtherAnswer.Parent == null)
			{
				mTextBoxOtherAnswer.Dispose();
			}

			mTextBoxOtherAnswer = null;


			if (mNumBoxOtherAnswer != null && mNumBoxOtherAnswer.Parent == null)
			{
				mNumBoxOtherAnswer.Dispose();
			}

			mNumBoxOtherAnswer = null;

			mChoices = null;
			mExclusiveChoices = null;
			mClickLabel = null;
		}

		/// <summary>
		/// Any other args type, including null, falls back to a default MSRearrangeArgs whose
		/// FocusOtherSpec is false.
		/// </summary>
		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{

			MSRearrangeArgs msArgs = null;

			//this should not happen but in case...
			if (inArgs is MSRearrangeArgs)
			{
				msArgs = inArgs as MSRearrangeArgs;
			}
			else
			{
				msArgs = new MSRearrangeArgs();
			}

			return ReArrangeControls(msArgs.FocusOtherSpec);
		}

		/// <summary>
		/// Returns the Bottom of the last control placed, or -1 if nothing was placed. For example,
		/// if GetFactorY returns its argument, the first 20-pixel check box sits at 2 and the next
		/// at 27.
		/// </summary>
		private int ReArrangeControls(bool inFocusOnOtherSpec)
		{
			int bottom = -1;

			Control c;

			int top = Scaler.GetFactorY(2);
			int topGap = Scaler.GetFactorY(5);

			List<int> invisibleAnswerIndices = this.InvisibleAnswerIndices;

			bool visible = true;

			// InputPanelDI is shown only when the other-specify box is about to take focus.
			InputPanelDI.Visible = inFocusOnOtherSpec;

			// The box is hidden first and shown again below only when its other-specify check box
			// is checked.
			if (mIsOtherAnswerNumeric)
			{
				mNumBoxOtherAnswer.Visible = false;
			}
			else
			{
				mTextBoxOtherAnswer.Visible = false;
			}

			int maxTindex = 0;

			// mChoices has exactly one entry per answer, so Answers[i] belongs to mChoices[i];
			// null entries for hidden answers are skipped.
			for (int i = 0; i < mChoices.Count; i++)
			{
				c = mChoices[i];

				if (c != null)
				{
					Answer ans = Answers[i];
					visible = !invisibleAnswerIndices.Contains(ans.Index);

					c.Top = top;
					c.TabIndex = maxTindex++;//This setting fixes the jump that was occurring from question to question - in line with the above code for the multi...
					// The width is pinned to MaxWidth, and the zero height leaves the height
					// unconstrained so AutoSize can grow the control to fit wrapped text.
					c.MinimumSize = c.MaximumSize = new System.Drawing.Size(MaxWidth, 0);
					if (c is WrappingCheckBox)
					{
						((WrappingCheckBox)c).AutoSize = true;
					}

					// A control whose answer became hidden still gets a Top but does not push
					// later controls down.
					if (visible)
					{
						top += c.Height + topGap;
						bottom = c.Bottom;
					}

					// The single other-specify box goes directly under a checked other-specify
					// check box. If several are checked, it ends up under the last one.
					if (ans.IsOtherSpecify && c is CheckBox && ((CheckBox)c).Checked)
					{
						if (mIsOtherAnswerNumeric)
						{
							mNumBoxOtherAnswer.Top = top;
							mNumBoxOtherAnswer.Width = MaxWidth;
							mNumBoxOtherAnswer.Visible = true;
							mNumBoxOtherAnswer.TabIndex = maxTindex++;
							top += mNumBoxOtherAnswer.Height + topGap;
							bottom = mNumBoxOtherAnswer.Bottom;
						}
						else
						{
							mTextBoxOtherAnswer.Top = top;
							mTextBoxOtherAnswer.Width = MaxWidth;
							mTextBoxOtherAnswer.Visible = true;
							mTextBoxOtherAnswer.TabIndex = maxTindex++;
							top += mTextBoxOtherAnswer.Height + topGap;
							bottom = mTextBoxOtherAnswer.Bottom;
						}
					}
				}
			}

			// The link label goes after all answers; its Left was set in InitRender.
			if (mLogicQuestion.ShowAddComment)
			{
				mClickLabel.Top = top;
				mClickLabel.Height = Scaler.GetFactorY(16);

				mClickLabel.Width = MaxWidth - Scaler.GetFactorX(2);
				bottom = mClickLabel.Bottom;
			}



			// SelectAll after Focus means typing replaces the existing text.
			if (inFocusOnOtherSpec)
			{
				if (mIsOtherAnswerNumeric)
				{
					mNumBoxOtherAnswer.Focus();
					mNumBoxOtherAnswer.SelectAll();
				}
				else
				{
					mTextBoxOtherAnswer.Focus();
					mTextBoxOtherAnswer.SelectAll();
				}
			}

			if (mIsOtherAnswerNumeric)
			{
				SetSIP(mNumBoxOtherAnswer.Focused);
			}
			else
			{
				SetSIP(mTextBoxOtherAnswer.Focused);
			}

			return bottom;
		}
		#region render

		/// <summary>
		/// base.Render runs first, then the optional controls are created before the per-answer
		/// list.
		/// </summary>
		private void InitRender()
		{
			base.Render();
			if (mLogicQuestion.ShowAddComment)
			{
				mClickLabel = new LinkLabel();
				mClickLabel.Text = Pocket.UILogic.GetSurveyText(this.ObneVan, eUIPartsSubType.QuestionsAddComment);
				mClickLabel.TextAlign = (this.RTL) ? System.Drawing.ContentAlignment.MiddleRight : System.Drawing.ContentAlignment.MiddleLeft;
				mClickLabel.Click += mClickLabel_Click;
				mClickLabel.Font = FontLib.PDAAnswerFonts.Tahoma7BoldUnderLine;
				mClickLabel.Left = Scaler.GetFactorX(7);
				mClickLabel.Width = MaxWidth - Scaler.GetFactorX(2);
				mClickLabel.Tag = 0;
			}

			if (mIsOtherAnswerNumeric)
			{
				mNumBoxOtherAnswer = Collector.Create(new SPNumEdit());
				mNumBoxOtherAnswer.Left = Scaler.GetFactorX(5);
				mNumBoxOtherAnswer.Visible = false;
				mNumBoxOtherAnswer.Text = string.Empty;
				// Decimal input when OnlyNumericInput is set; otherwise the integer-only flag
				// brought us here, so Integer.
				mNumBoxOtherAnswer.InputType = mLogicQuestion.OnlyNumericInput ? eSPNumEditType.Decimal : eSPNumEditType.Integer;
				mNumBoxOtherAnswer.TextChanged += mOtherAnswer_TextChanged;
			}
			else
			{
				mTextBoxOtherAnswer = Collector.Create(new TextBox());
				mTextBoxOtherAnswer.Left = Scaler.GetFactorX(5);
				mTextBoxOtherAnswer.Visible = false;
				mTextBoxOtherAnswer.Text = string.Empty;
				mTextBoxOtherAnswer.TextChanged += mOtherAnswer_TextChanged;

				// A medium-size box becomes multiline and taller.
				if (mLogicQuestion.MediumSizeTextBox)
				{
					mTextBoxOtherAnswer.Multiline = true;
					mTextBoxOtherAnswer.Height = Scaler.GetFactorY(80);
				}
			}


			mChoices = new List<Control>(Answers.Count);
			mExclusiveChoices = new List<Control>(Answers.Count);

			bool visible;

			List<int> invisibleAnswerIndices = this.InvisibleAnswerIndices;

			for (int i = 0; i < Answers.Count; i++)
			{
				Answer ans = Answers[i];

				// IndexOf returns -1 when the answer index is not in the hidden list.
				visible = (invisibleAnswerIndices.IndexOf(ans.Index) == -1);
				Control answerControl = null;

				if (visible)
				{
					// Non-selectable answers become labels, so answerChanged never collects them
					// as choices.
					if (ans.NotSelectable)
					{
						Label label;
						answerControl = label = Collector.Create(new Label());
						label.Visible = visible;
						label.Left = Scaler.GetFactorX(5);
						label.Text = ans.FinalText;
						UIHelper.SetTextPropsPDA(ans, label);
						label.Tag = ans.ID;
						label.AutoSize = true;
						label.FlatStyle = FlatStyle.Flat;
					}
					else
					{
						if (ans.IsOtherSpecify)
						{
							mOtherAnswerId = ans.ID;
						}

						WrappingCheckBox checkBox;
						answerControl = checkBox = Collector.Create(new WrappingCheckBox());

						if (ans.IsExclusive)
						{
							mExclusiveChoices.Add(checkBox);
						}

						checkBox.Click += answerChanged;
						checkBox.Visible = visible;
						checkBox.Left = Scaler.GetFactorX(5);
						checkBox.Text = ans.FinalText;
						UIHelper.SetTextPropsPDA(ans, checkBox);
						checkBox.AutoSize = true;
						// Tag holds the answer ID as an int; answerChanged reads it back with a
						// cast and with int.Parse.
						checkBox.Tag = ans.ID;
						checkBox.FlatStyle = FlatStyle.Flat;
					}// else - !ans.NotSelectable
				}// if - visible

				// Null is added for hidden answers too, keeping mChoices index-aligned with
				// Answers.
				mChoices.Add(answerControl);

			}// for all answers
		}

		/// <summary>
		/// Setting Checked here restores the saved state before the controls join AnswerPanel. The
		/// other-specify box is always added, loaded with AdditionalText, and stays hidden until
		/// layout shows it.
		/// </summary>
		public override void Render()
		{
			InitRender();

			for (int i = 0; i < Answers.Count; i++)
			{
				Answer ans = Answers[i];

				if (mChoices[i] != null)
				{
					Control c = mChoices[i];

					if (c is CheckBox)
					{
						int ansID = ans.ID;
						((CheckBox)c).Checked = CurrSubjectAnswer.ExistChoiceID(ansID);
					}

					AnswerPanel.Controls.Add(c);

				}// end if                
			}// end foeach

			mComment = CurrSubjectAnswer.AdditionalText;
			mAnswerComment = CurrSubjectAnswer.AnswerComment;

			if (mLogicQuestion.ShowAddComment)
			{
				AnswerPanel.Controls.Add(mClickLabel);
			}

			if (mIsOtherAnswerNumeric)
			{
				mNumBoxOtherAnswer.Text = CurrSubjectAnswer.AdditionalText;
				AnswerPanel.Controls.Add(mNumBoxOtherAnswer);
			}
			else
			{
				mTextBoxOtherAnswer.Text = CurrSubjectAnswer.AdditionalText;
				AnswerPanel.Controls.Add(mTextBoxOtherAnswer);
			}

			DoRelayout();
		}

		/// <summary>
		/// Runs only after rendering is done.
		/// </summary>
		private void answerChanged(object sender, System.EventArgs e)
		{
			if (mRendered)
			{
				bool hasOther = false;
				bool focusOtherSpec = false;


				//used only when the number changes
				int[] lastSelectedAnswr = CurrSubjectAnswer.ChoicesIDs;

                // The previous choice IDs are copied before ResetSubjectAnswer, because tmp
                // carries the earlier click order for KeepClickOrder.
                List<int> tmp;
                if (lastSelectedAnswr != null)
                {
                    tmp = new List<int>(lastSelectedAnswr);
                }
                else
                    tmp = new List<int>();

				ResetSubjectAnswer();

				CurrSubjectAnswer.ScaleID = mLogicQuestion.ScaleID;

				WrappingCheckBox checkBox = sender as WrappingCheckBox;
				bool isChecked = checkBox != null && checkBox.Checked;

				// With answers A, B and an exclusive None, checking None unchecks A and B, and
				// checking A unchecks None. Each unchecked ID is also removed from tmp.
				if (isChecked && mExclusiveChoices.Count > 0)
				{
					if (mExclusiveChoices.Contains(checkBox))
					{
						foreach (Control c in mChoices)
						{
                            if (c != null && c != sender && (c is CheckBox))
							{
                                CheckBox cb = c as WrappingCheckBox;
                                cb.Checked = false;
                                int answerID = int.Parse(cb.Tag.ToString());
                                if (tmp.Contains(answerID))
                                    tmp.Remove(answerID);
                            }
						}
					}
					else
					{
						foreach (WrappingCheckBox checkBoxLocal in mExclusiveChoices)
						{
							if (checkBoxLocal != null)
							{
                                checkBoxLocal.Checked = false;
                                int answerID = int.Parse(checkBoxLocal.Tag.ToString());
                                if (tmp.Contains(answerID))
                                    tmp.Remove(answerID);
                            }
						}
					}
				}


				// Choices are rebuilt in answer order from every checked box. focusOtherSpec is
				// true only when the box just checked is the other-specify one.
				for (int i = 0; i < mChoices.Count; i++)
				{
					WrappingCheckBox c = mChoices[i] as WrappingCheckBox;

					if (c != null && c.Checked)
					{
						CurrSubjectAnswer.AddChoiceID((int)c.Tag);

						if (Answers[i].IsOtherSpecify)
						{
							hasOther = true;
							focusOtherSpec = isChecked && c == checkBox;
						}
					}// end if
				}// end for.

				// With KeepClickOrder, the choices are replaced by tmp, so IDs follow click order.
				// If the previous choices were [3] and answer 1 is clicked, the result is [3, 1],
				// not [1, 3]. This step is skipped when an exclusive box was just checked.
				if (mLogicQuestion.KeepClickOrder)
				{
					if (!isChecked || checkBox == null || !mExclusiveChoices.Contains(checkBox))
					{
						int lastID = checkBox != null ? (int)checkBox.Tag : -1;
						if (lastID != -1)
						{
							if (isChecked)
							{
                                if (!tmp.Contains(lastID))
								{
                                    tmp.Add(lastID);
                                   CurrSubjectAnswer.ChoicesIDs = tmp.ToArray();
                                    
								}
							}
							else
							{
                                if (tmp.Contains(lastID))
								{
                                    tmp.Remove(lastID);
                                  CurrSubjectAnswer.ChoicesIDs = tmp.ToArray();
                                }
							}
						}
					}
				}


				MSRearrangeArgs args = new MSRearrangeArgs();

				args.FocusOtherSpec = focusOtherSpec;
				args.ShouldScrollControl = false;

				// When other-specify is checked, its text is copied into AdditionalText without
				// NUL characters and the view scrolls to the box. Otherwise it scrolls to the
				// clicked check box.
				if (hasOther)
				{
					if (mIsOtherAnswerNumeric)
					{
						if (mNumBoxOtherAnswer != null)
						{
							if (mNumBoxOtherAnswer.Parent != null)
							{
								CurrSubjectAnswer.AdditionalText = mNumBoxOtherAnswer.Text.Replace("\0", "");
								args.ShouldScrollControl = true;
								args.ControlToScroll = mNumBoxOtherAnswer;
							}
						}

					}
					else if (mTextBoxOtherAnswer != null)
					{
						if (mTextBoxOtherAnswer.Parent != null)
						{
							CurrSubjectAnswer.AdditionalText = mTextBoxOtherAnswer.Text.Replace("\0", "");
							args.ShouldScrollControl = true;
							args.ControlToScroll = mTextBoxOtherAnswer;
						}
					}
				}
				else
				{
					args.ShouldScrollControl = true;
					args.ControlToScroll = checkBox;
				}

				DoRelayout(args);

				// Any earlier error message is cleared after every change.
				ErrorMsg = string.Empty;
			}// end if - mRendered        
		}
		#endregion render

		#endregion

		#region other

		/// <summary>
		/// The survey text is formatted with RangeMin and RangeMax. If that formatting throws, the
		/// resource string with the same placeholders is used instead.
		/// </summary>
		protected override void UpdateErrorMsgNew()
		{
			//- selection must be between x and y
			if (this.WasAnsweredCorrectly == false)
			{
				string InvalidAnswerSurveyString = UILogic.GetSurveyText(this.ObneVan, eUIPartsSubType.QuestionsErrMsgSelectBetween);
				try
				{
					ErrorMsg = string.Format(InvalidAnswerSurveyString, mLogicQuestion.RangeMin, mLogicQuestion.RangeMax);
				}
				catch
				{
					ErrorMsg = string.Format(SurveyToGo.Resources.ResMgr.GetString(eQuestionStrings.QuestionsErrMsgSelectBetween), mLogicQuestion.RangeMin, mLogicQuestion.RangeMax);
				}
			}
		}
		/// <summary>
		/// Valid when the question has no answer topics, or when the choice count is within the
		/// range and a chosen other-specify answer has non-empty text. With RangeMin 1 and RangeMax
		/// 2, three choices are invalid.
		/// </summary>
		protected override bool SpecificWasAnsweredCorrectly
		{
			get
			{
				//if its not grades then return true
				return this.IsQuestionWithNoAnswersTopics || ((CurrSubjectAnswer.NumOfChoices >= mLogicQuestion.RangeMin)
					&& (CurrSubjectAnswer.NumOfChoices <= mLogicQuestion.RangeMax)
					&& (!CurrSubjectAnswer.ExistChoiceID(mOtherAnswerId) || CurrSubjectAnswer.AdditionalText != string.Empty));
			}//end get wasansweredcorrectly            
		}//end bool
		#endregion other

		#region events

		/// <summary>
		/// Keeps AdditionalText in step with typing, with NUL characters stripped as in
		/// answerChanged.
		/// </summary>
		private void mOtherAnswer_TextChanged(object sender, System.EventArgs e)
		{
			if (mIsOtherAnswerNumeric)
			{
				CurrSubjectAnswer.AdditionalText = mNumBoxOtherAnswer.Text.Replace("\0", "");
			}
			else
			{
				CurrSubjectAnswer.AdditionalText = mTextBoxOtherAnswer.Text.Replace("\0", "");
			}
		}

		/// <summary>
		/// SmallEdit receives the current comment and the RTL flag; its result replaces the stored
		/// comment.
		/// </summary>
		private void mClickLabel_Click(object sender, System.EventArgs e)
		{
			mAnswerComment = SmallEdit.EditString(mAnswerComment, RTL);
			CurrSubjectAnswer.AnswerComment = mAnswerComment;
		}


		#endregion events

		#region nested classes
		/// <summary>
		/// FocusOtherSpec tells ReArrangeControls to focus the other-specify box and select its
		/// text.
		/// </summary>
		private class MSRearrangeArgs : RearrangeArgs
		{
			public bool FocusOtherSpec;
		}

		#endregion nested classes        
	}
}
