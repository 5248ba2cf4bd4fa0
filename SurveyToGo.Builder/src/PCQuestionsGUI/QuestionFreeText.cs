/*
 * Renders a free-text question in one of four forms and writes the respondent's input back into
 * CurrSubjectAnswer. The forms are a pick from a fixed two-item data list (combo box, list box,
 * auto-complete text box or radio buttons), a signature pad, a paint-on-image pad over a blank
 * white bitmap, or a text box with an optional letters-left label. Render first calls InitRender
 * to build the controls for the active form, then fills them from the stored answer, adds them to
 * AnswerPanel and requests a relayout; ReArrangeControls sizes and stacks them and returns the
 * lowest Y used. Most event handlers act only once mRendered is set: they store the value in
 * TextAnswer and the display text in AdditionalText, then clear ErrorMsg.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.Resources;
using SurveyToGo.ControlLib.Pocket;
using System.Collections.Generic;
using SurveyToGo.PCQuestionsGUI;
using SurveyToGo.ExecuteEngines;

using static SurveyToGo.ControlLib.Pocket.FontLib;	

namespace SurveyToGo.PCQuestionsGUI
{
	/// <summary>
	/// Each LogicQuestion flag picks one branch in InitRender, Render, ReArrangeControls and
	/// SpecificWasAnsweredCorrectly, so a new display mode must be added to all four in the same
	/// order of checks.
	/// </summary>
	public sealed class QuestionFreeText : PocketQuestion
	{
		private Label mLabelTxtLen;
		private TextBox mTextBox;
		private SignatureControl mSign;	   
		private Button 
			mSignClear;
		private List<WrappingRadioButton> 
			mRadios;
		private ComboBox mCombo;
		private SimpleDataList
			mSimpleDataList;
		private AutoCompleteTextBox
			mTextBoxAutoComplete;
		/// <summary>
		/// Auto-complete entries built from mSimpleDataList; rebuilt only when null, which
		/// DetachSpecific ensures before each new render.
		/// </summary>
		private AutoCompleListItem[]
			mItems;
		/// <summary>
		/// One-shot timer: its Tick handler disables it, then focuses the auto-complete box.
		/// </summary>
		private Timer
			mTimer;
		private ListBox
			mList;

		public QuestionFreeText(Question inBaseQues) : base(inBaseQues)
		{
			// The on-screen keyboard is wanted only for typed input, not for the drawing modes;
			// ReArrangeControls and Enter overwrite this flag later.
			mUsesSIP = ! inBaseQues.ShowAsSignature && ! inBaseQues.ShowAsPaintOnImage;
		}

		protected override void DetachSpecific()
		{
			// Base cleanup runs first, then the timer and any label never added to a parent are
			// disposed. Every field is nulled so the next InitRender creates new controls instead
			// of reusing detached ones.
			base.DetachSpecific();

			if (mTimer != null)
			{ 
				mTimer.Dispose();
				mTimer = null; 
			}
			if (mLabelTxtLen != null && mLabelTxtLen.Parent == null) 
			{
				mLabelTxtLen.Dispose();
				mLabelTxtLen = null;
			}

			mSimpleDataList = null;
			mTextBox = null;
			mSign = null;		 
			mSignClear = null;
			mRadios = null;
			mCombo = null;
			mTextBoxAutoComplete = null;
			mItems = null;
			mList = null;
		}

		/// <summary>
		/// Builds, but does not add to AnswerPanel, the controls for the active mode; Render adds
		/// them after filling them from the saved answer.
		/// </summary>
		private void InitRender()
		{
			base.Render(); 

			if (LogicQuestion.AnswerFromList)
			{
				// The list always holds the same two items, so every list-based control below
				// shows exactly two choices.
				mSimpleDataList = new SimpleDataList();
				mSimpleDataList.Items = new SimpleDataListItem[2];
				mSimpleDataList.Items[0] = new SimpleDataListItem();
				mSimpleDataList.Items[0].Display = "Disp1"; 
				mSimpleDataList.Items[0].Value = "Val1";
				mSimpleDataList.Items[1] = new SimpleDataListItem();
				mSimpleDataList.Items[1].Display = "Disp2";
				mSimpleDataList.Items[1].Value = "Val2";

				if (mLogicQuestion.RenderCombo)
				{
					mCombo = (ComboBox)Collector.Create(new ComboBox());
					mCombo.Visible = true;
					mCombo.Location = new Point(5, 12);
					mCombo.Font = AnswerFont;
                    if (RTL)
                    {
                        mCombo.RightToLeft = RightToLeft.Yes;
                    }
					mCombo.DropDownStyle = ComboBoxStyle.DropDownList;
					for (int i = 0; i < mSimpleDataList.Items.Length; ++i)
					{
						// The item objects themselves are added, so the handlers can cast
						// SelectedItem back to SimpleDataListItem to read Value and Display.
						mCombo.Items.Add(mSimpleDataList.Items[i]);
					}
					mCombo.SelectedIndexChanged += new EventHandler(answerChanged_combo);
				}
				else if (mLogicQuestion.RenderList)
				{
					mList = (ListBox)Collector.Create(new ListBox());
					mList.Visible = true;
					mList.Location = new Point(5, 12);
					mList.Height = 195;
					mList.Font = AnswerFont;
					mList.HorizontalScrollbar = !mLogicQuestion.DoNotShowHScrollInList;
                    if (RTL)
                    {
                        mList.RightToLeft = RightToLeft.Yes;
                    }
					for (int i = 0; i < mSimpleDataList.Items.Length; ++i)
					{
						mList.Items.Add(mSimpleDataList.Items[i]);
					}
					mList.SelectedIndexChanged += new EventHandler(answerChanged_list);
				}
				else if (mLogicQuestion.AutoComplete)
				{
					mTextBoxAutoComplete = (AutoCompleteTextBox)Collector.Create(new AutoCompleteTextBox());
					if(mLogicQuestion.AutoCompleteNotFullList)
					{
						mTextBoxAutoComplete.PartialList = true;
						mTextBoxAutoComplete.PartialListText = 
							Resources.ResMgr.GetString((Enum)PocketQuestion.eQuestionStrings.QuestionsAutoCompleteLong);
					}
					mTextBoxAutoComplete.Visible = true;
					mTextBoxAutoComplete.Location = new Point(5, 12);
					mTextBoxAutoComplete.Font = AnswerFont;
					mTextBoxAutoComplete.GotFocus += new EventHandler(mTextBox_GotFocus);
					mTextBoxAutoComplete.IndexChanged += new AutoCompleteTextBox.IndexChangedHandler(mTextBoxAutoComplete_IndexChanged);
                    if (RTL)
                    {
                        mTextBoxAutoComplete.TextAlign = HorizontalAlignment.Right;
                        mTextBoxAutoComplete.Multiline = true;
                    }
					// Height is 1.1 font heights, e.g. a 20-pixel font gives 22 pixels.
					mTextBoxAutoComplete.Height = (int)(AnswerFont.GetHeight()*1.1);

					// mList is reused here as the drop-down for the auto-complete box;
					// SetItemsAndListBox binds the items to it.
					mList = (ListBox)Collector.Create(new ListBox());
					mList.Font = AnswerFont;

					mTimer = new Timer();
					mTimer.Interval = 50;
					mTimer.Tick += new EventHandler(mTimer_Tick);
                    mList.Left = 5;
                    mList.Size = new Size(MaxWidth + 12, 110);

					if (mItems == null)
					{
						mItems = new AutoCompleListItem[mSimpleDataList.Items.Length];
						for (int i=0;i<mSimpleDataList.Items.Length;++i)
						{
							mItems[i] = new AutoCompleListItem(mSimpleDataList.Items[i].Display,
								mSimpleDataList.Items[i].Value);
						}
					}
					mTextBoxAutoComplete.SetItemsAndListBox(mItems, mList, false);
					mList.HorizontalScrollbar = !mLogicQuestion.DoNotShowHScrollInList;
				}
				else
				{
					mRadios = new List<WrappingRadioButton>();
					mRadios.Capacity = mSimpleDataList.Items.Length;
					for (int i=0;i<mSimpleDataList.Items.Length;++i)
					{
						WrappingRadioButton aRadio = null;
						aRadio = (WrappingRadioButton)Collector.Create(new WrappingRadioButton());
						aRadio.Text = mSimpleDataList.Items[i].Display;
						aRadio.Click += new EventHandler(answerChanged_Radio);
                        aRadio.Left = 5;
						aRadio.Font = AnswerFont;
						aRadio.AutoSize = true;
						// The Tag carries the stored value, while Text shows the display string;
						// Render and answerChanged_Radio compare and read the Tag.
						aRadio.Tag = mSimpleDataList.Items[i].Value;
						mRadios.Add(aRadio);
					}
				}
			}
			else if (LogicQuestion.ShowAsSignature)
			{
				mSign = new SignatureControl();
				mSign.Location = new Point(5, 12);
				mSign.Size = new Size(207,120);
				mSignClear = new Button();
                if (RTL)
                {
                    // In right-to-left layout the clear button is right-aligned under the pad,
                    // otherwise left-aligned; both sit 12 pixels below it.
                    mSignClear.Location = new Point(mSign.Right - mSignClear.Width, mSign.Bottom + 12);
                }
                else
                {
                    mSignClear.Location = new Point(mSign.Left, mSign.Bottom + 12);
                }

				mSignClear.Text = ResMgr.GetString((Enum)PocketQuestion.eQuestionStrings.QuestionFreeTextClear);
				mSignClear.Click +=  new EventHandler(clrBtn_Click);   
			}
			else if (LogicQuestion.ShowAsPaintOnImage)
			{   
				mSign = new SignatureControl();

				// The background bitmap is disposed right after SetBGImage, so the control must
				// not depend on this Bitmap instance afterwards.
				Bitmap aBg = GetQuestionBGPic();
				mSign.SetColor(Color.Red);
				if(aBg != null)
				{
					mSign.SetBGImage(aBg);
					aBg.Dispose();
				}

				mSign.Location = new Point(5, 12);
				// The pad is 50 pixels shorter than the requested answer area, which leaves room
				// for the clear button beneath it.
				mSign.Size = new Size(MaxWidth,QuestionAnswerRequestedSize - 50);
				mSignClear = new Button();
                if (RTL)
                {
                    mSignClear.Location = new Point(mSign.Right - mSignClear.Width, mSign.Bottom + 12);
                }
                else
                {
                    mSignClear.Location = new Point(mSign.Left, mSign.Bottom + 12);
                }
				mSignClear.Text = ResMgr.GetString((Enum)PocketQuestion.eQuestionStrings.QuestionFreeTextClear);
				mSignClear.Click +=  new EventHandler(clrBtn_Click);   
			}
			else
			{				  
				mLabelTxtLen = (Label)Collector.Create(new Label());
				mTextBox = (TextBox)Collector.Create(new TextBox());
				mTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				mTextBox.TextChanged  += new EventHandler(answerChanged);
				mTextBox.KeyPress += new KeyPressEventHandler(mTextBox_KeyPress);
				mTextBox.GotFocus  += new EventHandler(mTextBox_GotFocus);
				mTextBox.Location = new Point(5, 12);
				mTextBox.Font = AnswerFont;
				// Return keys are accepted even for the single-line box; Multiline is enabled only
				// when SingleLineTextBox is false.
				mTextBox.AcceptsReturn = true;

				if(!mLogicQuestion.SingleLineTextBox)
				{
					mTextBox.Multiline = true;
					mTextBox.ShortcutsEnabled = true;
					mTextBox.ScrollBars = ScrollBars.Vertical;
					mTextBox.WordWrap = true;
				}
				if(mLogicQuestion.ShowAsPassword)
				{
					mTextBox.PasswordChar = '*';
				}

				mLabelTxtLen.Font = AnswerFont;
				mLabelTxtLen.Left = mTextBox.Left;
				// Label height scales with the answer font; ReArrangeControls subtracts it from
				// the text box height when the limit label is shown.
				mLabelTxtLen.Height = PCAnswerFonts.ScaleByFont(16);
			}
		}

		/// <summary>
		/// Returns a new white bitmap as wide as AnswerPanel's client area and 50 pixels shorter
		/// than the answer area, and turns on the pad border. The caller owns and disposes it; a
		/// failure while painting still returns the unpainted bitmap.
		/// </summary>
		private Bitmap GetQuestionBGPic()
		{
			Bitmap aRetVal = null;
			if (aRetVal == null)
			{
				mSign.ShowBorder = true;
				// GetQuestionBGPic uses mSign, so it has to be called after mSign is created.
				aRetVal = new Bitmap(AnswerPanel.ClientSize.Width,QuestionAnswerRequestedSize - 50);
				try
				{
					using (Graphics aGraph = Graphics.FromImage(aRetVal))
					{
						aGraph.FillRectangle(System.Drawing.Brushes.White, new Rectangle(new Point(0, 0), 
							aRetVal.Size));
					}
				}
				catch{}
			}
			return aRetVal;
		}

		public override void Render()
		{
			InitRender();

			if (LogicQuestion.AnswerFromList)
			{
				string aSel = string.Empty;
                try
                {
				
				    // Any exception while reading the stored answer is treated as no selection, so
				    // the controls start cleared.
				    aSel = CurrSubjectAnswer.IsEmpty() ? string.Empty : CurrSubjectAnswer.TextAnswer;
                }
                catch(Exception)
                {
                    aSel = string.Empty;
                }

				if (mLogicQuestion.RenderCombo)
				{
					// Cleared first so nothing is selected when no item's Value matches; if
					// several match, the last one wins.
					mCombo.SelectedIndex = -1;

					for (int i = 0; i < mCombo.Items.Count; i++)					
					{
						if (((SimpleDataListItem)(mCombo.Items[i])).Value == aSel)
							mCombo.SelectedIndex = i;
					}

					AnswerPanel.Controls.Add(mCombo);
				}
				else if (mLogicQuestion.RenderList)
				{
					mList.SelectedIndex = -1;
					for (int i = 0; i < mList.Items.Count; i++)					
					{
						if (((SimpleDataListItem)(mList.Items[i])).Value == aSel)
							mList.SelectedIndex = i;
					}

					AnswerPanel.Controls.Add(mList);
				}
				else if (mLogicQuestion.AutoComplete)
				{
					mTextBoxAutoComplete.SetSelected(aSel);
					AnswerPanel.Controls.Add(mTextBoxAutoComplete);
					AnswerPanel.Controls.Add(mList);
				}
				else
				{
					foreach (WrappingRadioButton aRadio in mRadios)
					{
						// Exactly the radio whose Tag equals the stored value ends up checked; all
						// others are unchecked.
						bool aChecked = (aRadio.Tag.ToString() == aSel);
						aRadio.Checked = aChecked;
						AnswerPanel.Controls.Add(aRadio);
					}
				}
			}
			else if (!LogicQuestion.ShowAsSignature && !LogicQuestion.ShowAsPaintOnImage)
			{
				mTextBox.Text = CurrSubjectAnswer.TextAnswer;
				AnswerPanel.Controls.Add(mTextBox);

				if(mLogicQuestion.LimitFreeText)
				{
					UpdateLabelTxtLen();
					AnswerPanel.Controls.Add(mLabelTxtLen);
				}
			}
			else 
			{
				AnswerPanel.Controls.Add(mSign);
				AnswerPanel.Controls.Add(mSignClear);  

				// A stored drawing is a serialized point list; it is turned back into strokes only
				// when non-empty.
				if (CurrSubjectAnswer.TextAnswer != null && CurrSubjectAnswer.TextAnswer != string.Empty)
				{
					List<Point[]> aLine = SignatureControl.GetStringAsPointList(CurrSubjectAnswer.TextAnswer);
					mSign.Lines = aLine;
				}
			}

            DoRelayout(null);
		}

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }

		/// <summary>
		/// Sizes and positions the controls for the active mode and returns the bottom Y of the
		/// answer controls, or -1 if no branch set it. Example for auto-complete with a requested
		/// size of 200 and a 20-pixel box: the list sits one pixel below the box and is 200 - 1 -
		/// 20 - 1 = 178 pixels tall.
		/// </summary>
		private int ReArrangeControls()
		{
			int aLastYPosAns = -1;
            // Starting from AutoScrollPosition.Y keeps the controls aligned with the panel's
            // current scroll offset.
            int aYPos = AnswerPanel.AutoScrollPosition.Y;

			if (LogicQuestion.AnswerFromList)
			{
				SetKeyBoard(false);
				
				if (mLogicQuestion.RenderCombo)
				{
					mCombo.Width = MaxWidth;
					aLastYPosAns = aYPos = mCombo.Bottom + 5;
				}
				else if (mLogicQuestion.RenderList)
				{
					int aHeight = QuestionAnswerRequestedSize - 5;
					mList.Width = MaxWidth - 5;
					mList.Height = aHeight;

					aYPos = aLastYPosAns = mList.Bottom;
				}
				else if (mLogicQuestion.AutoComplete)
				{
					int aHeight = QuestionAnswerRequestedSize - 1;
					mTextBoxAutoComplete.Top = aYPos;
					mTextBoxAutoComplete.Width = MaxWidth;
					
					mList.Top =mTextBoxAutoComplete.Bottom + 1;
					mList.Width = MaxWidth;
					mList.Height = aHeight - mTextBoxAutoComplete.Height - 1;
					aYPos = aLastYPosAns = mList.Bottom;
				}
				else
				{
					bool aFirst = true;
					foreach (WrappingRadioButton aRadio in mRadios)
					{
						aRadio.Top = aYPos;
						// Fixing minimum and maximum width to MaxWidth with height 0 makes
						// AutoSize wrap the text and grow only in height.
						aRadio.MinimumSize = aRadio.MaximumSize = 
							new Size(MaxWidth, 0);
						
						aRadio.AutoSize = true;
						if(aFirst)
						{
							aYPos += aRadio.Height + 5;
							aLastYPosAns = aRadio.Bottom + 5;
						}
					}
				}
			}
			else if (LogicQuestion.ShowAsSignature || LogicQuestion.ShowAsPaintOnImage)
			{
				SetKeyBoard(false);
				// The clear button is the lowest control in the drawing modes, so its bottom plus
				// a 5-pixel margin is returned.
				aLastYPosAns = mSignClear.Bottom + 5;
			}
			else
			{
				mTextBox.Width = MaxWidth - 5;
				if (!mLogicQuestion.SingleLineTextBox)
				{
					if(mLogicQuestion.MediumSizeTextBox)
					{
						// The cast applies before the multiply: a 13.6-pixel font gives 13 * 5 =
						// 65 pixels.
						mTextBox.Height = (int)AnswerFont.GetHeight() * 5;
					}
					else
					{
						// With a requested size of 200 and a 16-pixel limit label, the box is 200
						// - 12 - (6 + 16) = 166 pixels, leaving the label 6 pixels below it.
						int aTextBoxHeight = QuestionAnswerRequestedSize - 12;
						if (mLogicQuestion.LimitFreeText)
						{
							aTextBoxHeight -= (6 + mLabelTxtLen.Height);
						}
						mTextBox.Height = aTextBoxHeight;
					}
				}
				aLastYPosAns = mTextBox.Bottom;

				if (mLogicQuestion.LimitFreeText)
				{
					mLabelTxtLen.Width = MaxWidth;
					mLabelTxtLen.Top = mTextBox.Bottom + 6;
					aLastYPosAns = mLabelTxtLen.Bottom;
				}
			}

            // Only the auto-complete list keeps the on-screen keyboard after layout; every other
            // mode turns it off here, and Enter turns it back on for the text box.
            if (mLogicQuestion.AutoComplete && mLogicQuestion.AnswerFromList) 
                mUsesSIP = true;
            else
                mUsesSIP = false;

			return aLastYPosAns;
		}

		/// <summary>
		/// Index -1 means no match, which leaves the answer reset; otherwise the item's TextID is
		/// stored as the value and its Text as the display string.
		/// </summary>
		private void mTextBoxAutoComplete_IndexChanged(object sender, AutoCompleteTextBox.AutoCompleteEventArgs inArgs)
		{
			if (mRendered)
			{
				ResetSubjectAnswer();
				if(inArgs.Idx != -1)
				{
					CurrSubjectAnswer.TextAnswer = inArgs.Item.TextID;
					CurrSubjectAnswer.AdditionalText = inArgs.Item.Text;
				}

				ErrorMsg = string.Empty;
				OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
			}
		}

		private void answerChanged_list(object sender, EventArgs e)
		{
			if (mRendered)
			{
				ResetSubjectAnswer();
				if(mList.SelectedIndex != -1)
				{
					CurrSubjectAnswer.TextAnswer = 
						((SimpleDataListItem)(mList.SelectedItem)).Value;
					CurrSubjectAnswer.AdditionalText = 
						((SimpleDataListItem)(mList.SelectedItem)).Display; 
				}

				ErrorMsg = string.Empty;
				OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
			}
		}
		private void answerChanged_combo(object sender, EventArgs e)
		{
			if (mRendered)
			{
				ResetSubjectAnswer();
				if(mCombo.SelectedIndex != -1)
				{
					CurrSubjectAnswer.TextAnswer = 
						((SimpleDataListItem)(mCombo.SelectedItem)).Value;
					CurrSubjectAnswer.AdditionalText = mCombo.Text;
				}

				ErrorMsg = string.Empty;
				OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
			}
		}
		private void answerChanged_Radio(object sender, EventArgs e)
		{
			if (mRendered)
			{ 
				ResetSubjectAnswer();

				foreach (RadioButton aRadio in mRadios)
				{
					if (sender.Equals(aRadio))
					{
						if (aRadio.Checked)
						{
							// Only the radio that raised the event is read, and only if it is now
							// checked, so a click that leaves it unchecked keeps the answer reset.
							CurrSubjectAnswer.TextAnswer = ((WrappingRadioButton)aRadio).Tag.ToString();
							CurrSubjectAnswer.AdditionalText = aRadio.Text;
						}
					}
				}

				ErrorMsg = string.Empty;
				OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
			}
		}


		private void mTimer_Tick(object sender, System.EventArgs e)
		{
			mTimer.Enabled = false;

			if (mLogicQuestion.AutoComplete)
			{
				mTextBoxAutoComplete.Focus();
			}
		}

		/// <summary>
		/// For the text box this copies the current text into the answer; for the drawing modes it
		/// serializes the pad's strokes into TextAnswer. List modes rely only on the base behavior.
		/// </summary>
		public override void AnswerChanged()
		{
			base.AnswerChanged();

			if (!LogicQuestion.AnswerFromList)
			{
				if (!LogicQuestion.ShowAsSignature && !LogicQuestion.ShowAsPaintOnImage)
				{
					answerChanged(mTextBox, EventArgs.Empty); 
				}
				else
				{
					CurrSubjectAnswer.TextAnswer = SignatureControl.GetLinesAsString(mSign.Lines);
					bool aHasSig = mSign.HasSigniture;
				}
			}
		}

		private int TextLen
		{
			get
			{
				return Math.Max(0,mTextBox.Text.Length - 2) ;
			}
		}
		/// <summary>
		/// Refreshes the letters-left label and copies the whole text into the answer on every
		/// change. Typing therefore clears the error message immediately.
		/// </summary>
		private void answerChanged(object sender, EventArgs e)
		{
			if (mRendered)
			{
				UpdateLabelTxtLen();
				CurrSubjectAnswer.TextAnswer = mTextBox.Text.Substring(0, mTextBox.Text.Length);
				ErrorMsg = string.Empty;
			}
		}

		/// <summary>
		/// Shows the limit minus the current length, e.g. a limit of 100 with 30 characters shows
		/// 70; text longer than the limit gives a negative count.
		/// </summary>
		private void UpdateLabelTxtLen()
		{
			mLabelTxtLen.Text = ResMgr.GetString((Enum)PocketQuestion.eQuestionStrings.QuestionFreeTextLettersLeft) + 
				(((mLogicQuestion.FreeTextLimit) - mTextBox.Text.Length ));
		}

		/// <summary>
		/// An unanswered question gets the not-answered message; an answered but invalid one gets
		/// the too-long message with FreeTextLimit substituted for its placeholder.
		/// </summary>
		protected override void UpdateErrorMsgNew()
		{
			if(!WasAnsweredCorrectly)
			{
				if(!WasAnswered)
				{
					ErrorMsg = ResMgr.GetString((Enum)PocketQuestion.eQuestionStrings.QuestionsErrMsgNotAnswered);
				}
				else
				{
					string aString = ResMgr.GetString((Enum)PocketQuestion.eQuestionStrings.QuestionFreeTextToLong);
					try
					{
						ErrorMsg = string.Format(aString, mLogicQuestion.FreeTextLimit );
					}
					catch
					{
						ErrorMsg = string.Format(ResMgr.GetString((Enum)PocketQuestion.eQuestionStrings.QuestionFreeTextToLong), mLogicQuestion.FreeTextLimit);
						
					}
				}

			}
		}   

		public override void Enter()
		{
			base.Enter();
			// Focus and caret placement apply only to the plain text box and only after rendering,
			// because mTextBox exists only then.
			if (!LogicQuestion.AnswerFromList && !LogicQuestion.ShowAsSignature &&!LogicQuestion.ShowAsPaintOnImage && mRendered)
			{
				mTextBox.Focus();
				// Puts the caret after the last character, so typing continues at the end of the
				// saved answer.
				mTextBox.Select(mTextBox.Text.Length, mTextBox.Text.Length);
				mUsesSIP = true;
			}
		}

		/// <summary>
		/// Drawing modes require a recorded answer plus strokes on the pad, and count as correct if
		/// checking the pad throws. List mode passes when there is no list, the list is empty, or a
		/// value is stored. Text mode requires an answer no longer than FreeTextLimit when the
		/// limit is on.
		/// </summary>
		protected override bool SpecificWasAnsweredCorrectly
		{
			get
			{
				bool aRetVal = false;
				if (LogicQuestion.ShowAsSignature)
				{
					try
					{
						aRetVal = WasAnswered && (mSign == null || mSign.HasSigniture);
					}
					catch
					{
						aRetVal = true;
					}
				}
				else if (LogicQuestion.ShowAsPaintOnImage)
				{
					try
					{
						aRetVal = WasAnswered && (mSign == null || mSign.HasSigniture);
					}   
					catch
					{
						aRetVal = true;
					}					
				}
				else if (LogicQuestion.AnswerFromList)
				{
                    aRetVal = mSimpleDataList == null || (mSimpleDataList.Items.Length == 0) || 
                        (String.IsNullOrEmpty(CurrSubjectAnswer.TextAnswer) == false);
				}
				else
				{
					aRetVal = WasAnswered && 
						(!mLogicQuestion.LimitFreeText || CurrSubjectAnswer.TextAnswer.Length <= mLogicQuestion.FreeTextLimit);
				}

				return aRetVal;
			}
		}

		private void mTimerTextChange_Tick(object sender, EventArgs e)
		{
			// Calls answerChanged only when the box text differs from the stored answer, so no
			// extra change is recorded.
			if (mTextBox.Text.Substring(0, mTextBox.Text.Length) != CurrSubjectAnswer.TextAnswer)
			{
				answerChanged(mTextBox, EventArgs.Empty);
			}
		}

		private void mTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// limit the number of possible characters in the free text question to whats
			// specified in the logic question
			if (mLogicQuestion.LimitFreeText)
			{
				int aTextBoxLength = mTextBox.Text.Length;
				// Once the text reaches the limit, printable keys are swallowed, but control
				// characters such as Backspace still pass, so the user can delete.
				if (aTextBoxLength >= mLogicQuestion.FreeTextLimit)
				{
					// first check what type of character we have.
					// For safety reasons set the rest to illegal,
                    string aIllegaChars = "~!@#$%^&*()_+|`-=\\<>?/;:'\"{}[]";
                    // Symbols such as '~', '$', '+', '<' or '=' are not punctuation, letters,
                    // digits or whitespace, so they fall through to the explicit character list
                    // below.
                    if (char.IsPunctuation(e.KeyChar) || char.IsLetterOrDigit(e.KeyChar) || char.IsWhiteSpace(e.KeyChar))
					{
						// illegal!
						e.Handled = true;
                    }
                    else
                    {
                        //check rest of characters
                        if (aIllegaChars.IndexOf(e.KeyChar) != -1)
                        {
						    e.Handled = true;
					    }
                    }
				}
			}
		}

		private void mTextBox_GotFocus(object sender, EventArgs e)
		{
			SetKeyBoard(true);
		}

		/// <summary>
		/// Clears both the stored answer and the drawn strokes, so the drawing-mode correctness
		/// check sees no signature afterwards.
		/// </summary>
		private void clrBtn_Click(object sender, EventArgs e)
		{
			CurrSubjectAnswer.TextAnswer = string.Empty;
			mSign.Clear();
		}
	}
}
