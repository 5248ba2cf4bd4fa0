/*
 * Renders a counter question as one row per visible topic, each with a plus button, a counter
 * display, a minus button and a reset button. Render builds the controls, relayouts them and seeds
 * zero values, after which every button click or typed edit updates mValues and calls
 * answerChanged. answerChanged then rewrites the whole subject answer from mValues. When
 * KeepCounterTimes is set, each change also appends a timed entry to sbIntervals, which is stored
 * in the answer's AdditionalText. The mHandleTextChange flag stops programmatic text writes from
 * being handled as typed edits.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic.Pocket;
using MsgBox = SurveyToGo.ControlLib.Pocket.MsgBox;
using System.Globalization;
using SurveyToGo.Pocket;
using SurveyToGo.Resources;

namespace SurveyToGo.QuestionsGUI
{
	public sealed class QuestionCounters : PocketQuestion
	{
		/// <summary>
		/// Per-topic control arrays are indexed by position in base.Topics, not by Topic.Index;
		/// entries stay null for invisible topics, and button and counter entries also stay null
		/// for NotSelectable topics.
		/// </summary>
		private DisposablePanel [] mTopicPanels = null;
		/// <summary>
		/// Holds SPNumEdit boxes when AllowManualInput is set, otherwise plain Labels, so code here
		/// only touches the Control members common to both.
		/// </summary>
		private Control []  mCounterLables = null;
		private Label []  mTopicLabels = null;
		private Button []  mPlusButtons = null;
		private Button []  mMinusButtons = null;
		private Button []  mResetButtons = null;
		
		/// <summary>
		/// Current count per topic position; answerChanged copies it into the subject answer.
		/// </summary>
		private int[] mValues = null;

		private DateTime mLastTimeStamp;

		private const string kIntervalDelimiter = "&";
		private const string kIntervalInitialized = "*";
		/// <summary>
		/// Event log of "topic;value;time" entries, each ending with kIntervalDelimiter; a
		/// previously saved log is followed by kIntervalInitialized before new entries.
		/// </summary>
		private StringBuilder sbIntervals = new StringBuilder();

		private bool mSmallCounter = true;

		/// <summary>
		/// False while code writes counter text itself, so counterLabel_TextChanged ignores those
		/// writes instead of re-entering answerChanged.
		/// </summary>
		private bool mHandleTextChange = true;

		public QuestionCounters(SurveyToGo.Logic.Question inBaseQues) 
			: base(inBaseQues)
		{
			// SmallRender selects the compact fonts and rectangles in InitRender and the compact
			// offsets in ReArrangeControls.
			mSmallCounter = base.LogicQuestion.SmallRender;
		}

	
		protected override void DetachSpecific()
		{
			base.DetachSpecific();

			mTopicPanels = null;
			mCounterLables = null;
			mTopicLabels = null;
			mPlusButtons = null;
			mMinusButtons = null;
			mResetButtons = null;

			mValues = null;
		}//DetachSpecific




		/// <summary>
		/// Creates all row controls and resets state but does not add the panels to AnswerPanel;
		/// Render does that afterwards.
		/// </summary>
		public void InitRender()
		{
			base.Render();

			int topicCount = base.Topics.Count;

			mTopicPanels = new DisposablePanel[topicCount];
			mValues = new int[topicCount];
			// Every position starts at InitialCounterValue; ReArrangeControls later replaces these
			// with saved answer values where they exist.
			for(int i = 0;i < mValues.Length;i++)
				mValues[i] = base.LogicQuestion.InitialCounterValue;
			

			// Clears the interval log so a second render starts a fresh log rather than appending
			// to the old one.
			sbIntervals.Length = 0;

			if (mLogicQuestion.AllowManualInput)
				mCounterLables = new SPNumEdit[topicCount];
			else
				mCounterLables = new Label[topicCount];
			
			mTopicLabels = new Label[topicCount];
			mPlusButtons = new Button[topicCount];
			mMinusButtons = new Button[topicCount];
			mResetButtons = new Button[topicCount];

			Label topicLabel;
			DisposablePanel panel;
			Control counterLabel;

			Font counterFont = null;
			Font buttonFont = null;
				
			Rectangle plusBtnRect;
			Rectangle counterLabelRect;
			Rectangle minusBtnRect;
			Rectangle resetBtnRect;

			if (mSmallCounter)
			{
				counterFont = FontLib.PDATopicFonts.Tahoma975Bold;
				buttonFont = FontLib.PDATopicFonts.Tahoma7Regular;

				plusBtnRect = Scaler.CreateRectangle(0, 0, 60, 20);
				counterLabelRect = Scaler.CreateRectangle(64, 0, 35, 20);
				// The minus and reset sizes are the same in both layouts; only the plus button,
				// counter display and fonts change size.
				minusBtnRect = Scaler.CreateRectangle(0, 0, 35, 20);
				resetBtnRect = Scaler.CreateRectangle(0, 0, 55, 20);
				Scaler.CreateRectangle(0, 0, 60, 90);
			}
			else
			{
				counterFont = FontLib.PDATopicFonts.Arial22Bold;
				buttonFont = FontLib.PDATopicFonts.Arial12Bold;

				plusBtnRect = Scaler.CreateRectangle(0, 0, 60, 42);
				counterLabelRect = Scaler.CreateRectangle(64, 0, 70, 32);
				minusBtnRect = Scaler.CreateRectangle(0, 0, 35, 20);
				resetBtnRect = Scaler.CreateRectangle(0, 0, 55, 20);
				Scaler.CreateRectangle(0, 0, 60, 90);
			}


			//actuall counter
			int idx = -1;
			// Inline topics put their text on the plus button instead of in a separate label above
			// the row.
			bool topicInline = base.LogicQuestion.TopicInline;

			for (int topicIdx = 0; topicIdx < base.Topics.Count; topicIdx++)
			{
				Topic answerTopic = base.Topics[topicIdx];

				if (!base.InvisibleTopicIndices.Contains(answerTopic.Index))
				{
					// idx counts only visible topics, so row shading alternates over what is
					// shown: with visible topics at positions 0, 2 and 5, the one at position 2 is
					// grey.
					idx++;
					//panel
					panel = (DisposablePanel) Collector.Create(new DisposablePanel());
					mTopicPanels[topicIdx] = panel;
					panel.Left = Scaler.GetFactorX(5);
					panel.Height = Scaler.GetFactorY(50);

					if (idx % 2 == 1 && mLogicQuestion.AltRowColors)
						panel.BackColor = Color.LightGray;


					//topic label
					if (answerTopic.EffectiveShowTopicLabel)
					{
						// A NotSelectable topic has no plus button to carry its text, so it keeps
						// its label even when topics are inline.
						if (!topicInline || answerTopic.NotSelectable)
						{
							topicLabel = Collector.Create(new Label());
							topicLabel.UseMnemonic = false;
							topicLabel.Text = answerTopic.FinalText;
							Pocket.UIHelper.SetTextPropsPDA(answerTopic, topicLabel);
						
							topicLabel.AutoSize = true;
							topicLabel.Left = 0;
							topicLabel.Parent = panel;
							mTopicLabels[topicIdx] = topicLabel;
						}
					}

					if (!answerTopic.NotSelectable)
					{
						//plus button
						Button plusButton = new Button();

						// Blank inline text falls back to a "+" caption so the button is never
						// empty.
						if (topicInline && answerTopic.FinalText.Trim() != string.Empty)
						{
							plusButton.Font = buttonFont;
							plusButton.Text = answerTopic.FinalText;
						}
						else
						{
							plusButton.Font = counterFont;
							plusButton.Text = "+";
						}

						plusButton.Bounds = plusBtnRect;
						plusButton.BackColor = Color.Green;
						plusButton.Click +=new EventHandler(plusButton_Click);

						plusButton.Parent = panel;
						mPlusButtons[topicIdx] = plusButton;

						//counter label
						if (mLogicQuestion.AllowManualInput)
							counterLabel = Collector.Create(new SPNumEdit());
						else
							counterLabel = Collector.Create(new Label());
						
						// Placeholder text only; ReArrangeControls writes the real count during
						// layout.
						counterLabel.Text = "0";
						counterLabel.Bounds = counterLabelRect;
						counterLabel.Font = counterFont;

						if (mLogicQuestion.AllowManualInput)
						{
							SPNumEdit numBox = (SPNumEdit)counterLabel;

							numBox.InputType = eSPNumEditType.Integer;

							// Limits the box to RangeMax, matching the cap plusButton_Click
							// applies.
							if (mLogicQuestion.LimitCounter)
							{
								numBox.Max = mLogicQuestion.RangeMax;
								numBox.ValidateOnKeyPressed = true;
							}

							numBox.GotFocus += new EventHandler(mNumBox_GotFocus);
							numBox.TextChanged += new EventHandler(counterLabel_TextChanged);
						}

						counterLabel.Parent = panel;
						mCounterLables[topicIdx] = counterLabel;		

						//minus button
						Button minus = new Button();
						minus.Font = counterFont;
						minus.Text = "-";
						minus.Bounds = minusBtnRect;
						minus.BackColor = Color.Red;
						minus.Click +=new EventHandler(minusButton_Click);

						minus.Parent = panel;
						minus.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
						mMinusButtons[topicIdx] = minus;

						//reset button
						Button reset = new Button();
						reset.Font = AnswerFont;
						reset.Text =ResMgr.GetString(eQuestionStrings.QuestionCounterResetButtonText); 
						reset.Bounds = resetBtnRect;
						reset.BackColor = SystemColors.Control;
						reset.Click +=new EventHandler(resetButton_Click);

						reset.Parent = panel;
						reset.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
						mResetButtons[topicIdx] = reset;
					
					
						minus.FlatStyle = reset.FlatStyle = plusButton.FlatStyle = FlatStyle.Flat;
						// The tag is the topic position, which every click and text handler uses
						// to index mValues and the control arrays.
						counterLabel.Tag = reset.Tag = plusButton.Tag = minus.Tag = topicIdx;
					}
				}
			}//answerTopic
		}//Init
		

		/// <summary>
		/// With CountersStartAsZero, each visible topic whose saved choice is -1 (or missing)
		/// becomes 0 both in mValues and in the answer, so an untouched row counts as answered.
		/// </summary>
		private void InitTopics()
		{
			base.CurrSubjectAnswer.TopicScaleID = base.LogicQuestion.TopicScaleID;

			if (mLogicQuestion.CountersStartAsZero)
			{
				// An empty answer is first filled with -1 for every topic so that ChoicesNums can
				// be indexed by topic.Index below.
				if (base.CurrSubjectAnswer.IsEmpty())
					base.CurrSubjectAnswer.InitChoicesNums(base.Topics.Count, -1, base.GetTopicsOrder());

				for (int i = 0; i < base.Topics.Count; i++)
				{
					Topic topic = base.Topics[i];

					int choiceNum = -1;
					if (!base.InvisibleTopicIndices.Contains(topic.Index))
					{
						if (base.CurrSubjectAnswer.ChoicesNums.Length > topic.Index)
							choiceNum = base.CurrSubjectAnswer.ChoicesNums[topic.Index];

						if (choiceNum == -1)
						{
							mValues[i] = 0;
							base.CurrSubjectAnswer.SetChoiceNum(topic.Index, 0);
						}	
					}
				}
			}
		}//InitTopics


		/// <summary>
		/// Order matters: controls must exist before panels are added, and DoRelayout loads saved
		/// values into mValues before InitTopics zeroes the unset ones.
		/// </summary>
		public override void Render()
		{
			InitRender();

			if (mTopicPanels != null)
			{
				for (int i = 0; i < base.Topics.Count; i++)
				{
					Topic topic = base.Topics[i];
					if (!base.InvisibleTopicIndices.Contains(topic.Index))
					{
						AnswerPanel.Controls.Add(mTopicPanels[i]);
					}
				}	

				if (mLogicQuestion.KeepCounterTimes)
				{
					// A log saved from an earlier visit is kept, and the "*" marks where the
					// entries from this render begin.
					if (!string.IsNullOrEmpty(base.CurrSubjectAnswer.AdditionalText))
					{
						sbIntervals.Append(base.CurrSubjectAnswer.AdditionalText);
						sbIntervals.Append(kIntervalInitialized);
					}

					mLastTimeStamp = DateTime.Now;
					// A session marker entry using topic -999 and the wall-clock time;
					// mLastTimeStamp is set only here, so later intervals measure time since
					// render, not since the previous click.
					sbIntervals.AppendFormat(CultureInfo.CurrentCulture, "-999;0;{0}{1}", mLastTimeStamp.ToString("HH:mm:ss"), kIntervalDelimiter);
				}
			}


			DoRelayout(null);

			InitTopics();
		}//Render



		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			return ReArrangeControls();
		}//ReArrangeAnswerPanel

		/// <summary>
		/// Rebuilds the answer from scratch: after reinitialising to -1, every visible selectable
		/// topic gets its mValues entry, and each counter display is rewritten, showing "0" for -1.
		/// </summary>
		private void answerChanged(object sender, EventArgs e)
		{
			// Writing Text on an SPNumEdit can raise TextChanged; clearing the flag keeps
			// counterLabel_TextChanged from running again during the rewrite.
			mHandleTextChange = false;

			if (mRendered)
			{
				ResetSubjectAnswer();
				base.CurrSubjectAnswer.InitChoicesNums(base.Topics.Count, -1, base.GetTopicsOrder());

				for (int i = 0; i < base.Topics.Count; i++)
				{
					Topic topic = base.Topics[i];
					if (!base.InvisibleTopicIndices.Contains(topic.Index) && !topic.NotSelectable)
					{					
						try
						{
							base.CurrSubjectAnswer.SetChoiceNum(topic.Index, mValues[i]);
						
							if (mValues[i] != -1)
								mCounterLables[i].Text = mValues[i].ToString();
							else
								mCounterLables[i].Text = "0";

							mCounterLables[i].Refresh();
						}
						catch(Exception exc)
						{
							exc.ToString();
						}
					}
				}//topic
				
				if (mLogicQuestion.KeepCounterTimes)
					base.CurrSubjectAnswer.AdditionalText = sbIntervals.ToString();

				MessageBeep(0xFFFFFFFF);
				ErrorMsg = string.Empty;
			}


			mHandleTextChange = true;
		}//AnswerChanged


		
		
		protected override void UpdateErrorMsgNew()
		{				
			if (!WasAnsweredCorrectly)
				ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgCountTopics);
		}//UpdateErrorMsgNew


		/// <summary>
		/// Fails only when ChoicesNums is shorter or longer than Topics, or when a visible,
		/// selectable position still holds -1; for example [3,-1,0] passes if position 1 is
		/// invisible.
		/// </summary>
		protected override bool SpecificWasAnsweredCorrectly
		{
			get
			{
				bool retValue;

				retValue = base.CurrSubjectAnswer.ChoicesNums.Length == base.Topics.Count;
				int attributeValue = 0;

				foreach (int currValue in base.CurrSubjectAnswer.ChoicesNums)
				{
					// attributeValue is the position in ChoicesNums, compared against the
					// invisible and unselectable index lists.
					if (currValue == -1 && base.InvisibleTopicIndices.IndexOf(attributeValue) == -1 && Array.IndexOf(base.UnselecableTopicIndices, attributeValue) == -1)
					{
						retValue = false;
						break;
					}
					attributeValue++;
				}

				return base.IsQuestionWithNoAnswersTopics || retValue || mLogicQuestion.AllowNull;
			}
		}//WasAnsweredCorrectly

		private void minusButton_Click(object sender, EventArgs e)
		{
			mHandleTextChange = false;

			int idx = (int) ((Button) sender).Tag;
			// Counts never drop below zero, but the entry is logged and the answer rewritten even
			// when the value stays at 0.
			if (mValues[idx] > 0)
				--mValues[idx];
		
			AddInterval(base.Topics[idx].Index, mValues[idx]);
			answerChanged(null, null);

			mHandleTextChange = true;
		}//MinusButtonClick



		private void plusButton_Click(object sender, EventArgs e)
		{
			mHandleTextChange = false;

			int idx = (int) ((Button) sender).Tag;

			// At the RangeMax cap the click is ignored entirely, with no log entry; for example,
			// with RangeMax 5 a counter at 5 stays at 5.
			if (!mLogicQuestion.LimitCounter || mValues[idx] < mLogicQuestion.RangeMax)
			{
				// An unset -1 or a 0 both go straight to 1.
				if (mValues[idx] <= 0)
					mValues[idx] = 1;
				else
					++mValues[idx];

				AddInterval(base.Topics[idx].Index, mValues[idx]);
				answerChanged(null, null);
			}

			mHandleTextChange = true;
		}//plusButtonClick

		private void resetButton_Click(object sender, EventArgs e)
		{
			mHandleTextChange = false;

			string message = ResMgr.GetString(eQuestionStrings.QuestionCounterResetText);
			string caption = ResMgr.GetString(eQuestionStrings.QuestionCounterResetCaption);

			DialogResult result;

			// Displays the MessageBox.
			result = MsgBox.Show(null, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

			if (result == DialogResult.Yes)
			{
				int idx = (int) ((Button) sender).Tag;

				// The log entry is written with value 0 before mValues is cleared, only after the
				// user confirms.
				AddInterval(base.Topics[idx].Index, 0);
				mValues[idx] = 0;
				answerChanged(null, null);
			}

			mHandleTextChange = true;
		}//OnResetButtonClick

		private void mNumBox_GotFocus(object sender, EventArgs e)
		{
			if (mLogicQuestion.LimitCounter)
			{
				try
				{
					TextBox tb = sender as TextBox;
					// Selecting all text 100 ms later lets focus handling finish first; a
					// SelectAll inside GotFocus could be undone by that handling. The timer stops
					// and disposes itself on its first tick.
					Timer timer = new Timer();
					timer.Interval = 100;
					timer.Enabled = true;
					timer.Tick += delegate(object obj, EventArgs args)
					{
						try
						{
							timer.Enabled = false;
							tb.SelectAll();
							timer.Dispose();
						}
						catch
						{}
					};
				}
				catch
				{}
			}
		}//mNumBox_GotFocus

		private void counterLabel_Click(object sender, EventArgs e)
		{
			SPNumEdit label = (SPNumEdit) sender;

			label.SelectAll();
		}//counterLable_Click


		/// <summary>
		/// Handles only typed edits; empty or unparsable text counts as 0, so clearing the box
		/// resets the counter.
		/// </summary>
		private void counterLabel_TextChanged(object sender, EventArgs e)
		{
			if (mHandleTextChange)
			{
				int idx = (int) ((TextBox) sender).Tag;

				int val = 0;
				if (!string.IsNullOrEmpty(mCounterLables[idx].Text))
				{
					try
					{
						val = int.Parse(mCounterLables[idx].Text);
					}
					catch
					{ }
				}

				mValues[idx] = val;

				AddInterval(base.Topics[idx].Index, mValues[idx]);
				answerChanged(null, null);
			}
		}//counterLabel_TextChanged


		/// <summary>
		/// Appends "Index+1;value;elapsed&amp;", where elapsed is the TimeSpan since render; for
		/// example topic Index 2 set to 4 gives an entry starting "3;4;".
		/// </summary>
		private void AddInterval(int inTopicIdx, int inValue)
		{
			if (mLogicQuestion.KeepCounterTimes)
			{
				DateTime now = DateTime.Now;
				TimeSpan diff;
				diff = new TimeSpan();
				diff = now.Subtract(mLastTimeStamp);

				sbIntervals.AppendFormat(
					CultureInfo.CurrentCulture,
					"{0};{1};{2}{3}",
						inTopicIdx + 1, inValue, diff, kIntervalDelimiter);
			}
		}//AddInterval
		
		#region Scale Area Layer
		
		/// <summary>
		/// Stacks the visible rows top to bottom, starting at a 5-unit margin, and loads each
		/// counter from the saved answer. It returns the last row's bottom plus 5, or -1 when no
		/// topic is visible.
		/// </summary>
		private int ReArrangeControls()
		{
			int bottom = -1;

			int height = Scaler.GetFactorY(5);
			int resultCnt = 0;
			bool setInitialValue = false;

			for(int j = 0;j < base.Topics.Count;j++)
			{
				Topic topic = base.Topics[j];
				if (!base.InvisibleTopicIndices.Contains(topic.Index))
				{
					resultCnt = 0;
					setInitialValue = true;

					// A missing or -1 saved choice shows 0 but leaves mValues at
					// InitialCounterValue.
					if (base.CurrSubjectAnswer.ChoicesNums.Length > topic.Index &&
						base.CurrSubjectAnswer.ChoicesNums[topic.Index] != -1)
					{
						resultCnt = base.CurrSubjectAnswer.ChoicesNums[topic.Index];
						setInitialValue = false;
					}
				
					int lineHeight = 0;
					int width = MaxWidth - Scaler.GetFactorX(5);

					mTopicPanels[j].Width = width;

					if (mTopicLabels[j] != null)
						mTopicLabels[j].MinimumSize = mTopicLabels[j].MaximumSize = new Size(width, 0);

					// Buttons sit below the topic label when there is one, otherwise at the top of
					// the panel.
					int top = mTopicLabels[j] == null ? 0 : mTopicLabels[j].Bottom;
					
					if (topic.NotSelectable)
					{
						// A NotSelectable row is only as tall as its label plus a small gap.
						lineHeight = top + Scaler.GetFactorY(2);
					}
					else
					{
						// This assignment can raise TextChanged on a number box, so the handler is
						// suppressed while the text is written during layout.
						bool prevHandleTextChange = mHandleTextChange;
						mHandleTextChange = false;
						mCounterLables[j].Text = resultCnt.ToString();
						mHandleTextChange = prevHandleTextChange;
				
						mMinusButtons[j].Top = mPlusButtons[j].Top = top + Scaler.GetFactorY(2);

						if (mSmallCounter)
						{
							mCounterLables[j].Top = mPlusButtons[j].Top;
							// The minus and reset buttons are placed from the panel's right edge,
							// so they stay right-aligned at any MaxWidth.
							mMinusButtons[j].Left = width - Scaler.GetFactorX(92);

							mResetButtons[j].Top = top + Scaler.GetFactorY(2);
						
							lineHeight = mPlusButtons[j].Bottom + Scaler.GetFactorY(5);
						}
						else
						{
							mCounterLables[j].Top =	mPlusButtons[j].Top;
							mMinusButtons[j].Left = width - Scaler.GetFactorX(55);

							mResetButtons[j].Top = top + Scaler.GetFactorY(24);
							
							lineHeight = mPlusButtons[j].Bottom + Scaler.GetFactorY(5);
						}

						mResetButtons[j].Left = mTopicPanels[j].Width - Scaler.GetFactorX(55);
						mValues[j] = setInitialValue ? base.LogicQuestion.InitialCounterValue : resultCnt;
					}

					mTopicPanels[j].Top = height;
					mTopicPanels[j].Height = lineHeight;
					height += mTopicPanels[j].Height;

					bottom = mTopicPanels[j].Bottom + Scaler.GetFactorY(5);
				}
			}//j

			return bottom;
		}//ReArrangeControls


		#endregion


		/// <summary>
		/// Relayouts only after the first render, since before that the controls have not been
		/// placed.
		/// </summary>
		private void numBox_DroppedDownChanged(object sender, EventArgs e)
		{
			if (mRendered)
				UpdateRender();
		}

		/// <summary>
		/// Returns the position of the row panel that directly parents the control, or -1 when none
		/// does.
		/// </summary>
		private int GetPanelIdx(Control inChild)
		{
			int retValue = -1;

			int idx = 0;

			foreach (Panel panel in mTopicPanels)
			{
				if (inChild.Parent == panel)
				{
					retValue = idx;
					break;
				}
					
				idx++;
			}

			return retValue;
		}
	}//CounterQuestion
}//namespace
