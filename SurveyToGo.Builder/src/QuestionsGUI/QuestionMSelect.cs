/*
 * Shows a question where several answers can be checked, and stores the checked answer IDs and the
 * other-specify text in CurrSubjectAnswer. Render calls InitRender, which builds one control per
 * answer in mChoices, kept index-aligned with Answers. It then restores the checked states, adds
 * the controls to AnswerPanel and relays out. Each checkbox click runs answerChanged, which
 * rebuilds the choice list, applies the exclusive-answer rules, can keep the click order, and
 * triggers relayout through ReArrangeControls. ReArrangeControls stacks the controls and shows the
 * other-specify box under its checked answer. Validation checks the choice count against
 * RangeMin..RangeMax and requires other text when the other answer is chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.Resources;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket;

namespace SurveyToGo.QuestionsGUI
{
	public sealed class QuestionMSelect : PocketQuestion
	{
		#region Controls

		/// <summary>
		/// Entry i belongs to Answers[i]: a Label for a non-selectable answer, a WrappingCheckBox
		/// otherwise, and null for an answer hidden at render time. Render and ReArrangeControls
		/// rely on this alignment.
		/// </summary>
		private List<Control> mChoices;
		/// <summary>
		/// Holds only the checkboxes of answers marked exclusive.
		/// </summary>
		private List<Control> mExclusiveChoices;
		private TextBox mTextBoxOtherAnswer;
		private SPNumEdit mNumBoxOtherAnswer;
		/// <summary>
		/// Selects which of the two other-specify controls InitRender creates; the other one stays
		/// null.
		/// </summary>
		private bool mIsOtherAnswerNumeric;
		/// <summary>
		/// ID of the other-specify answer, or -1 when none was found; if several answers are
		/// other-specify, the last one wins.
		/// </summary>
		private int mOtherAnswerId = -1;
		private string mComment = String.Empty;
		private string mAnswerComment = String.Empty;
		private LinkLabel mClickLabel;

		#endregion Controls

		/// <summary>
		/// Carries a flag asking the relayout to focus and select the other-specify box.
		/// </summary>
		class MSRearrangeArgs : RearrangeArgs
		{
			public bool FocusOtherSpec;
		}

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the QuestionMSelect class.
		/// </summary>
		/// <param name="inBaseQues"></param>
		public QuestionMSelect(Question inBaseQues): base(inBaseQues)
		{
			// The other box is numeric when the question accepts only integers or only numbers;
			// with a null question it stays textual.
			if(inBaseQues != null)
			{
				mIsOtherAnswerNumeric = ( inBaseQues .OnlyIntegerInput || inBaseQues .OnlyNumericInput );
			}
		}
		#endregion Constructors

		#region Disposal
		/// <summary>
		/// An other-answer box is disposed here only when it has no parent; a box that has a parent
		/// is left to its container. All control references are then cleared.
		/// </summary>
		protected override void DetachSpecific()
		{
			base.DetachSpecific();
			// Controls that are components of the use control or controls with withParent = true
			// cannot be disposed of by the user control. The rest are disposed here
			if(mTextBoxOtherAnswer != null && mTextBoxOtherAnswer.Parent == null)
				mTextBoxOtherAnswer.Dispose();
			mTextBoxOtherAnswer = null;

			if( mNumBoxOtherAnswer != null && mNumBoxOtherAnswer .Parent == null )
				mNumBoxOtherAnswer .Dispose();
			mNumBoxOtherAnswer = null;

			mChoices = null;
			mExclusiveChoices = null;
			mTextBoxOtherAnswer = null;
			mNumBoxOtherAnswer = null;
			mClickLabel = null;
		}
		#endregion Disposal

		#region Relayouters

		/// <summary>
		/// Plain RearrangeArgs are replaced by a default MSRearrangeArgs, so FocusOtherSpec is
		/// false unless the caller asked for it.
		/// </summary>
		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			int maxY = 0;
			MSRearrangeArgs args = null;

			if(inArgs is MSRearrangeArgs)
				args = inArgs as MSRearrangeArgs;
			else
				args = new MSRearrangeArgs();

			maxY = ReArrangeControls(args.FocusOtherSpec);
			return maxY;
		}//ReArrangeAnswerPanel()


		/// <summary>
		/// Stacks controls top-down and returns the bottom of the last one placed, or -1 if none.
		/// Example with a factor of 1: topSpace starts at 2, a 20-pixel checkbox fills 2..22, and
		/// the next control starts at 27. A hidden control still gets Top set but does not advance
		/// topSpace.
		/// </summary>
		private int ReArrangeControls(bool inFocusOnOtherSpec)
		{
			int maxY = -1;
			Control c;
			// sub-spacing 
			int topSpace = Scaler.GetFactorY(2);
			// between spacing
			int midSpace = Scaler.GetFactorY(5);

            List<int> notVisibleAnswerIndices = InvisibleAnswerIndices;
            bool shouldBeVisible = true;
			
			// The other box is hidden first and shown again only below a checked other-specify
			// checkbox.
			if( mIsOtherAnswerNumeric )
				mNumBoxOtherAnswer .Visible = false;
			else
				mTextBoxOtherAnswer.Visible = false;
			
			// reset tab order

			int tabIndex = 0;
			Answer tmpAns;

			for(int i=0; i<mChoices.Count; i++)
			{                
				c = mChoices[i];
				if(c != null)
				{
					tmpAns = Answers[i];
					// Visibility is checked against the current hidden list, which can differ from
					// the one used when the controls were created.
					shouldBeVisible = !notVisibleAnswerIndices.Contains(tmpAns.Index);

					c.Top = topSpace;
                    c.TabIndex = tabIndex++;
					// Pins the width to MaxWidth and leaves the height free.
					c.MinimumSize = c.MaximumSize = new Size(MaxWidth, 0);

					// set AutoSize only where we are sure that it works correctly
					if (c is WrappingCheckBox)
						(c as WrappingCheckBox).AutoSize = true;

					if(shouldBeVisible)
					{
						topSpace += c.Height + midSpace;
						maxY = c.Bottom;
					}

					// The other box goes directly below its checkbox and takes the next tab index,
					// so the tab order follows the screen order.
					if(tmpAns.IsOtherSpecify &&
						c is CheckBox && (c as CheckBox).Checked)
					{
						if( mIsOtherAnswerNumeric )
						{
							mNumBoxOtherAnswer .Top = topSpace;
							mNumBoxOtherAnswer .Width = MaxWidth;
							mNumBoxOtherAnswer .Visible = true;
							mNumBoxOtherAnswer .TabIndex = tabIndex++;

							topSpace += (mNumBoxOtherAnswer .Height + midSpace);
							maxY = mNumBoxOtherAnswer .Bottom ;
						}
						else
						{
							mTextBoxOtherAnswer.Top = topSpace;
							mTextBoxOtherAnswer.Width = MaxWidth;
							mTextBoxOtherAnswer.Visible = true;
							mTextBoxOtherAnswer.TabIndex = tabIndex++;

							topSpace += (mTextBoxOtherAnswer.Height + midSpace);
							maxY = mTextBoxOtherAnswer.Bottom;
						}
					}
				}
			}

			// The comment link is placed after all choices, and its bottom becomes the returned
			// maxY.
			if(LogicQuestion.ShowAddComment)
			{
				mClickLabel.Top = topSpace;
				mClickLabel.Height = Scaler.GetFactorY(16);
				mClickLabel.Width = MaxWidth - Scaler.GetFactorX(2);
				maxY = mClickLabel.Bottom;
			}
				         		
			if(inFocusOnOtherSpec)
			{
				if( mIsOtherAnswerNumeric)
				{
					mNumBoxOtherAnswer .Focus();
					mNumBoxOtherAnswer .SelectAll();
				}
				else
				{
					mTextBoxOtherAnswer.Focus();
					mTextBoxOtherAnswer.SelectAll();
				}
			}

			// SetSIP receives whether the other-specify box holds focus after layout.
			if( mIsOtherAnswerNumeric )
				this.SetSIP( mNumBoxOtherAnswer .Focused );
			else
				this.SetSIP(mTextBoxOtherAnswer.Focused);

			return maxY;
		}
		#endregion Relayouters

		#region Renderer
		/// <summary>
		/// Calls base.Render first, then creates the comment link, exactly one of the two
		/// other-answer boxes, and the choice controls. Nothing is added to AnswerPanel here;
		/// Render does that.
		/// </summary>
		private void InitRender()
		{
			// only after hit we always rerender question even if is is rendered as it does not take that long
			base.Render();

			if(LogicQuestion.ShowAddComment)
			{
				mClickLabel = new LinkLabel();
				mClickLabel.Text = Resources.ResMgr.GetString(eQuestionStrings.QuestionsAddComment);
				mClickLabel.TextAlign = (RTL ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft);
				mClickLabel.Click += new EventHandler(mClickLabel_Click);
				mClickLabel.Font = FontLib.PDAAnswerFonts.Tahoma7BoldUnderLine;
				mClickLabel.Left = Scaler.GetFactorX(7);
				mClickLabel.Width = MaxWidth - Scaler.GetFactorX(2);
				mClickLabel.Tag = 0;
			}

			if( mIsOtherAnswerNumeric )
			{
				this.mNumBoxOtherAnswer = Collector .Create( new SPNumEdit() );

				this .mNumBoxOtherAnswer .Left = Scaler.GetFactorX(5);
				this .mNumBoxOtherAnswer .Visible = false;
				this .mNumBoxOtherAnswer .Text = string.Empty;
				// Uses real numbers when OnlyNumericInput is set, otherwise integers, since
				// numeric mode means one of the two flags is set.
				this .mNumBoxOtherAnswer .InputType = 
					LogicQuestion .OnlyNumericInput ? eSPNumEditType.RealNums : eSPNumEditType.IntegerNums;
				this .mNumBoxOtherAnswer .TextChanged += new EventHandler( this .mOtherAnswer_TextChanged );
			}
			else
			{
				this.mTextBoxOtherAnswer = Collector .Create( new TextBox() );

				this.mTextBoxOtherAnswer.Left = Scaler.GetFactorX(5);
				this.mTextBoxOtherAnswer.Visible = false;
				this.mTextBoxOtherAnswer.Text = String.Empty;
				this.mTextBoxOtherAnswer.TextChanged += new EventHandler(this.mOtherAnswer_TextChanged);

				// adjust otherspecify textbot to medium size if specified by author
				if (base.LogicQuestion.MediumSizeTextBox)
				{
					this.mTextBoxOtherAnswer.Multiline = true;
					this.mTextBoxOtherAnswer.Height = Scaler.GetFactorY(80);
				}
			}

			mChoices = new List<Control>(Answers.Count);
			mExclusiveChoices = new List<Control>(Answers.Count);
			List<int> notVisibleAnswerIndices = InvisibleAnswerIndices;
			bool isVisible;

			for(int i=0; i<Answers.Count; i++)
			{
				Answer ans = Answers[i];
				isVisible = notVisibleAnswerIndices.IndexOf(ans.Index) == -1;

				Control tmpC = null;
				if(isVisible)
				{
					if( ans.NotSelectable )
					{
						Label lbl = Collector.Create(new Label());
						tmpC = lbl;

						lbl.Visible = isVisible;
						lbl.Left = Scaler.GetFactorX(5);
						lbl.Text = ans.FinalText ;
                        UIHelper.SetTextPropsPDA(ans, lbl);
						lbl.Tag = ans.ID;
						lbl.AutoSize  = true;
						lbl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
					}
					else
					{
						if(ans.IsOtherSpecify)
							mOtherAnswerId = ans.ID;

						WrappingCheckBox aCheckBox = Collector.Create(new WrappingCheckBox()); 
						tmpC = aCheckBox;

						if(ans.IsExclusive)
							mExclusiveChoices.Add(aCheckBox);

						aCheckBox.Click += new EventHandler(answerChanged);
						aCheckBox.Visible = isVisible;
						aCheckBox.Left = Scaler.GetFactorX(5);
						aCheckBox.Text = ans.FinalText ;
                        UIHelper.SetTextPropsPDA(ans, aCheckBox);
						aCheckBox.AutoSize = true;
						aCheckBox.Tag = ans.ID;
						aCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
					}
				}
				// A null is added for a hidden answer, so mChoices keeps its index alignment with
				// Answers.
				mChoices.Add(tmpC);
			}
		}

		/// <summary>
		/// A checkbox starts checked when its answer ID is among the saved choices; the other box
		/// is filled from AdditionalText before DoRelayout runs.
		/// </summary>
		public override void Render()
		{
			InitRender();

			Answer anAnswer;
			Control c;
			for(int i=0; i<Answers.Count; i++)
			{
				anAnswer = Answers[i];
				
				if(mChoices[i] != null)
				{
					c = (Control)mChoices[i];

					if(c is CheckBox)
					{
						int id = anAnswer.ID;
						(c as CheckBox).Checked = CurrSubjectAnswer.ExistChoiceID(id);
					}

					AnswerPanel.Controls.Add(c);
				}
			}
			
			mComment = CurrSubjectAnswer.AdditionalText;
			mAnswerComment = CurrSubjectAnswer.AnswerComment ;
			if(LogicQuestion.ShowAddComment)
			{
				AnswerPanel.Controls.Add(mClickLabel);
			}
			
			if( mIsOtherAnswerNumeric )
			{
				this .mNumBoxOtherAnswer .Text = CurrSubjectAnswer.AdditionalText;
				AnswerPanel.Controls.Add( this .mNumBoxOtherAnswer );
			}
			else
			{
				mTextBoxOtherAnswer.Text = CurrSubjectAnswer.AdditionalText;
				AnswerPanel.Controls.Add(mTextBoxOtherAnswer);
			}
			DoRelayout();
		}
		#endregion Renderer

		#region Event handlers

		/// <summary>
		/// Called when an answer changes.
		/// </summary>
		private void answerChanged(object sender, EventArgs e)
		{
			// Clicks are ignored until the question has been rendered.
			if (mRendered)
			{
				bool otherIsSelected = false;
				bool otherIsSelectedNow = false;
				// Snapshot of the earlier choices, taken before ResetSubjectAnswer so the
				// KeepClickOrder step can still use the previous order.
				int [] selectedItems = CurrSubjectAnswer.ChoicesIDs;
				List<int> intSelectedItems;
				if(selectedItems == null)
					intSelectedItems = new List<int>();
				else
                    intSelectedItems = new List<int>(selectedItems);
				
				// reset to zero
				ResetSubjectAnswer();

				// save data
				CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;

				// test for exclusives
				CheckBox exclusiveChBox = sender as CheckBox;
				bool checkedState =  (exclusiveChBox != null) && exclusiveChBox.Checked;

				// Checking an exclusive box unchecks every other box; checking a normal box
				// unchecks every exclusive box. Example with A, B and an exclusive None: checking
				// None clears A and B, and later checking A clears None. Unchecking triggers
				// neither rule. Cleared IDs are also removed from the snapshot.
				if (checkedState && mExclusiveChoices.Count > 0)
				{
					if (mExclusiveChoices.Contains(exclusiveChBox))
					{
						foreach (Control c in mChoices)
						{
							if (c != null && c != sender && c is CheckBox)
							{
								(c as CheckBox).Checked = false;
								// reset int version
								if(intSelectedItems != null && intSelectedItems .Contains((int)c .Tag))
								{
									intSelectedItems.Remove((int)c .Tag);
								}
							}
						}
					}
					else
					{
						foreach (CheckBox c in mExclusiveChoices)
						{
							if (c != null)
							{
								c.Checked = false;
								// reset int version
								if(intSelectedItems != null && intSelectedItems .Contains((int)c .Tag))
								{
									intSelectedItems.Remove((int)c .Tag);
								}
							}
						}
					}
				}
 
				// adjust CurSubjectAnswer selection data
				CheckBox selectedBox;
				// Re-adds the checked IDs in panel order; otherIsSelectedNow is true only when
				// this click itself checked the other box.
				for (int iChConrol = 0; iChConrol < mChoices.Count; iChConrol++)
				{
					selectedBox = mChoices[iChConrol] as CheckBox;
					if (selectedBox != null)
					{
						if (selectedBox.Checked)
						{							
							CurrSubjectAnswer.AddChoiceID((int)selectedBox.Tag);

							if(Answers[iChConrol].IsOtherSpecify)
							{
								otherIsSelected = true;
								otherIsSelectedNow = (checkedState) && (sender == selectedBox);
							}
						}
					}
				}
				// trick to keep track of last selected order
				if(LogicQuestion .KeepClickOrder)
				{
					if(
						! 
						(
							checkedState && 
							sender != null && 
							mExclusiveChoices.Contains( sender as Control) 
						) 
					)
					{
						int currClickedControlID = 
							(sender != null) ? 
								(int)(sender as Control).Tag : 
								-1;

						if(currClickedControlID != -1)
						{
							if(checkedState)
							{
								if (
									! intSelectedItems .Contains( currClickedControlID ) 
									)
								{
									intSelectedItems .Add( currClickedControlID );
									CurrSubjectAnswer.ChoicesIDs = intSelectedItems .ToArray();
								}
							}
							else
							{
								if (intSelectedItems .Contains( currClickedControlID ) )
								{
									intSelectedItems .Remove( currClickedControlID );
									CurrSubjectAnswer.ChoicesIDs = intSelectedItems .ToArray();
								}
							}
						}
					}
				}

				// Focuses the other box only when it was just checked. The scroll target is the
				// other box when other is selected and the box has a parent, and the clicked
				// checkbox otherwise.
				MSRearrangeArgs args = new MSRearrangeArgs();
				args.FocusOtherSpec = otherIsSelectedNow;
				args.ShouldScrollControl = false;
				if(otherIsSelected) // relayout, focus and select other text
				{
					if( mIsOtherAnswerNumeric )
					{
						if( mNumBoxOtherAnswer != null && mNumBoxOtherAnswer .Parent != null )
						{
							// Strips null characters before storing the text.
							CurrSubjectAnswer .AdditionalText = mNumBoxOtherAnswer .Text .Replace( "\0", "" );
							args .ShouldScrollControl = true;
							args .ControlToScroll = mNumBoxOtherAnswer;
						}
					}
					else if(mTextBoxOtherAnswer != null && mTextBoxOtherAnswer.Parent != null)
					{
						CurrSubjectAnswer.AdditionalText = mTextBoxOtherAnswer.Text.Replace("\0", "");
						args .ShouldScrollControl = true;
						args .ControlToScroll = mTextBoxOtherAnswer;
					}
				}
				else // relayout
				{
					args .ShouldScrollControl = true;
					args .ControlToScroll = exclusiveChBox;
			}
			
				DoRelayout(args);
				// Clears the error message after every change.
				ErrorMsg = string.Empty;
		}
		}
		#endregion Event handlers

		#region Verifying
		/// <summary>
		/// Updates the message to be displayed when an answer is inappropriate.
		/// </summary>
		protected override void UpdateErrorMsgNew()
		{
			// Fills the select-between message with RangeMin and RangeMax.
			if (!WasAnsweredCorrectly)
			{				
				string msgFormat = Resources.ResMgr.GetString(
					eQuestionStrings.QuestionsErrMsgSelectBetween );

				try
				{
					ErrorMsg = string.Format(msgFormat,
						mLogicQuestion.RangeMin,
						mLogicQuestion.RangeMax);
				}
				catch
				{
					ErrorMsg = string.Format(
						Resources.ResMgr.GetString(
						eQuestionStrings.QuestionsErrMsgSelectBetween ),
						mLogicQuestion.RangeMin,
						mLogicQuestion.RangeMax);
				}
			}
		}


		/// <summary>
		/// Example with RangeMin 1 and RangeMax 3: two choices pass, unless one of them is the
		/// other answer and AdditionalText is empty.
		/// </summary>
		protected override bool SpecificWasAnsweredCorrectly
		{
			get
			{
				return (IsQuestionWithNoAnswersTopics) ||
					((CurrSubjectAnswer.NumOfChoices >= mLogicQuestion.RangeMin &&
					CurrSubjectAnswer.NumOfChoices <= mLogicQuestion.RangeMax) &&
					(!CurrSubjectAnswer.ExistChoiceID(mOtherAnswerId) ||
					CurrSubjectAnswer.AdditionalText != String.Empty));
			}
		}
		#endregion Verifying

		#region Instant update of OtherSpecifiy after TextChanged event
		/// <summary>
		/// Keeps AdditionalText in step with every keystroke, with null characters stripped.
		/// </summary>
		private void mOtherAnswer_TextChanged(object sender, EventArgs e)
		{
			if( this .mIsOtherAnswerNumeric )
				CurrSubjectAnswer .AdditionalText = this .mNumBoxOtherAnswer .Text .Replace( "\0", "" );
			else
				CurrSubjectAnswer .AdditionalText = this .mTextBoxOtherAnswer .Text .Replace( "\0", "" );
		}

        private void mClickLabel_Click(object sender, EventArgs e)
        {

        }

		#endregion Instant update of OtherSpecifiy after TextChanged event
	}  // end class QuestionMSelect
} // end namespace SurveyToGo.QuestionsGUI
