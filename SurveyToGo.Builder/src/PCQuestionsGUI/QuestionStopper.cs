/*
 * Times one or more topics with a stopwatch and stores the elapsed milliseconds for each topic, by
 * topic index, in the subject answer's ChoicesNums. In single-stopper mode one Start/Stop button
 * times the topics one after another, and a single label shows the current topic. Otherwise each
 * topic gets its own row: Start begins timing, Lap records the next topic, and Stop records every
 * remaining topic. A 10 ms WinForms timer only refreshes the display from Environment.TickCount;
 * the recorded values are computed at the moment of the click. mTopicTimed, the index of the next
 * topic to record, ties the click handlers, the display code and the timer together.
 */
namespace SurveyToGo.PCQuestionsGUI
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using SurveyToGo.Logic;
	using SurveyToGo.Pocket;
	using SurveyToGo.QuestionsGUI;
	using SurveyToGo.ControlLib.Pocket;
	using SurveyToGo.Resources;
	using SurveyToGo.ExecuteEngines;

	public sealed class QuestionStopper : PocketQuestion
	{
		#region Members
		//------------------------------------------------------------------
		//-- Members
		//------------------------------------------------------------------
		private DisposablePanel[] mTopicPanels;
		/// <summary>
		/// One counter label per topic row, used only in multi-topic mode.
		/// </summary>
		private Label[] mCounterLables;
		private System.Windows.Forms.Timer mTimer;
		/// <summary>
		/// Index of the next topic to receive a time. It reaches Topics.Count once every topic has
		/// been recorded.
		/// </summary>
		private int mTopicTimed = 0;
		/// <summary>
		/// Environment.TickCount captured at Start. All elapsed times are measured from this value,
		/// so the times of later topics are cumulative.
		/// </summary>
		private int mStartTickCount = 0;
		private Button mStartButton;
		private Button mLapButton;
		/// <summary>
		/// For example, with three topics timed one after another, the stored values are 2000, 5000
		/// and 9000 rather than separate intervals.
		/// </summary>
		private Label mCounterLabel; // for single stopper
		private Label[] mTopicLabels;
		#endregion Members



		#region Constructor & Destructor
		//------------------------------------------------------------------
		//-- Constructor & Destructor
		//------------------------------------------------------------------

		public QuestionStopper(Question inBaseQues) : base(inBaseQues)
		{
		}

		public override void ClearQuestion()
		{
			this.mTopicTimed = 0;
		}

		#endregion Constructor & Destructor



		#region Detach
		//------------------------------------------------------------------
		//-- Detach
		//------------------------------------------------------------------
		protected override void DetachSpecific()
		{
			base.DetachSpecific ();

			// The timer is stopped before it is disposed, so no Tick reaches the detached
			// controls.
			if (mTimer != null)
			{
				mTimer.Enabled = false;
				mTimer.Dispose();
			}

			mTopicPanels = null;
			mCounterLables = null;
			mStartButton = null;
			mLapButton = null;
			mCounterLabel = null;
			mTopicLabels = null;
		}
		#endregion Detach



		#region Rendering
		//------------------------------------------------------------------
		//-- Rendering
		//------------------------------------------------------------------
		public void InitRender()
		{
			Font counterFont = SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.Arial18Bold;

			base.Render ();

			mTimer = new System.Windows.Forms.Timer();
			mTimer.Interval = 10; 
			mTimer.Tick += new EventHandler(mTimer_Tick);
			
			
			// With no topics nothing is created. ReArrangeControls then returns -1 and does not
			// touch the controls.
			if (base.Topics.Count > 0)
			{				
				Label topicLabel;

				float fontFactor = FontLib.PCTopicFonts.FontFactor;

				if (mLogicQuestion.IsSigleStopper)
				{
					mTopicLabels = new Label[1];

					topicLabel = Collector.Create(new Label());
					topicLabel.Text = base.Topics[0].FinalText;
					topicLabel.UseMnemonic = false;
					topicLabel.AutoSize = true;
					topicLabel.Top = 12;
					topicLabel.Parent = this.AnswerPanel;
					topicLabel.Font = FontLib.PCTopicFonts.Tahoma975Bold;
					mTopicLabels[0] = topicLabel;

					mCounterLabel = Collector.Create(new Label());
					// The display uses the hours-minutes-seconds form with no milliseconds,
					// matching GetTimeStringNoMSAndTopic.
					mCounterLabel.Text = "   " + "00:00:00";
					mCounterLabel.Font = counterFont;
					mCounterLabel.Parent = this.AnswerPanel;

					mStartButton = new Button();
					mStartButton.Font = FontLib.PCTopicFonts.Tahoma925UnderLine;
					mStartButton.Text = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionStopperStart);
					mStartButton.BackColor = System.Drawing.Color.Green;
					mStartButton.Click += new EventHandler(startButton_Click);

					if (RTL)
					{
						topicLabel.TextAlign = ContentAlignment.TopLeft;
						// The zero or placeholder coordinates here are overwritten by
						// ReArrangeControls, which sets the final Left positions.
						mStartButton.Bounds = new Rectangle(0, 12, (int) (55 * fontFactor), (int) (30 * fontFactor));
						mCounterLabel.Bounds = new Rectangle(5, 12, 0, 32);
					}
					else
					{
						topicLabel.Left = 5;
						mCounterLabel.Bounds = new Rectangle(0, 5, 160, 32);
						mStartButton.Bounds = new Rectangle(0, 12, (int) (65 * fontFactor), (int) (30 * fontFactor));
					}

					mCounterLabel.AutoSize = true;
				}
				else
				{
					mStartButton = new Button();
					mStartButton.Font = counterFont;
					mStartButton.Text = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionStopperStart);
					mStartButton.BackColor = System.Drawing.Color.Green;
					mStartButton.Click += new EventHandler(startButton_Click);

					mLapButton = new Button();
					mLapButton.Font = counterFont;
					mLapButton.Text = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionStopperLap) + "1";
					// The Lap button stays hidden until Start is pressed, and ResetStart hides it
					// again.
					mLapButton.Visible = false;
					mLapButton.BackColor = System.Drawing.Color.LightBlue;
					mLapButton.Click += new EventHandler(lapButton_Click);

					if (RTL)
					{
						mLapButton.Bounds = new Rectangle(5, 12, (int) (100 * fontFactor), (int) (42 * fontFactor));
						mStartButton.Bounds = new Rectangle(0, 12, (int) (100 * fontFactor), (int) (42 * fontFactor));
					}
					else
					{
						mStartButton.Bounds = new Rectangle(5, 12, (int) (100 * fontFactor), (int) (42 * fontFactor));
						mLapButton.Bounds = new Rectangle(0, 12, (int) (100 * fontFactor), (int) (42 * fontFactor));
					}

					mTopicPanels = new DisposablePanel[base.Topics.Count];
					mCounterLables = new Label[base.Topics.Count];
					mTopicLabels = new Label[base.Topics.Count];
					Label counterLabel;

					for (int i=0; i < base.Topics.Count; i++)
					{
						DisposablePanel panel;

						panel = (DisposablePanel)Collector.Create(new DisposablePanel());
						mTopicPanels[i] = panel;

						panel.Left = 5;
						// Every second row, the odd indices, is shaded when AltRowColors is set.
						if (i % 2 == 1 && mLogicQuestion.AltRowColors)
						{
							panel.BackColor = System.Drawing.Color.LightGray;
						}

						topicLabel = Collector.Create(new Label());
						topicLabel.UseMnemonic = false;
						topicLabel.Text = base.Topics[i].FinalText;
						topicLabel.AutoSize = true;

						topicLabel.Location = new Point(5, 5);
						topicLabel.Parent = panel;
						mTopicLabels[i] = topicLabel;
            
						UIHelper.SetTextPropsPC(null, base.Topics[i], topicLabel);

						counterLabel = Collector.Create(new Label());
						counterLabel.Location = new Point(0, 5);
						counterLabel.AutoSize = true;
						counterLabel.Text = "00:00:00.00";
						counterLabel.Font = counterFont;
						counterLabel.Parent = panel;
						mCounterLables[i] = counterLabel;

						if (RTL) 
						{
							counterLabel.Left = 5;
							// The time string is forced to read left to right even when the survey
							// is laid out right to left.
							counterLabel.RightToLeft = RightToLeft.No;
						}

						mLapButton.FlatStyle = mStartButton.FlatStyle = FlatStyle.Flat;
					}
				}
			}
		}

		public override void UpdateRender()
		{
			base.UpdateRender ();

			AnswerPanel.Controls.Add(this.mStartButton);

			if (mLogicQuestion.IsSigleStopper)
			{
				// Shows the first stored time when an answer already exists. The label is prefixed
				// with mTopicTimed + 1, not with the topic that was timed.
				if (base.CurrSubjectAnswer.ChoicesNums.Length > 0)
				{
					if (mCounterLabel != null)
					{
						mCounterLabel.Text = GetTimeStringNoMSAndTopic(base.CurrSubjectAnswer.ChoicesNums[0]);
					}
				}
			}
			else
			{
				AnswerPanel.Controls.Add(this.mLapButton);

				// Saved times are shown only when the answer holds exactly one value per topic;
				// otherwise every row shows zero.
				bool needInit = base.CurrSubjectAnswer.ChoicesNums.Length == base.Topics.Count;

				for (int i=0; i < base.Topics.Count; i++)
				{
					mCounterLables[i].Text = "00:00:00.00";
					if (needInit)
					{
						mCounterLables[i].Text = GetTimeString(base.CurrSubjectAnswer.ChoicesNums[i]);
					}
					AnswerPanel.Controls.Add(this.mTopicPanels[i]);
				}
			}
		}

		public override void Render ()
		{
			InitRender ();
			UpdateRender ();
			DoRelayout (null);

			// The answer is tagged with the question's topic scale after the controls are built.
			base.CurrSubjectAnswer.TopicScaleID = mLogicQuestion.TopicScaleID;
		}

		/// <summary>
		/// Arrange controls
		/// </summary>
		/// <returns>The bottom of AnswerPanel, used for auto-resizing of the form</returns>
		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			return ReArrangeControls();
		}		



		public int ReArrangeControls()
		{
			int bottom = -1;

			if (base.Topics.Count > 0)
			{
				int top = mStartButton.Bottom + 10;

				if (mLogicQuestion.IsSigleStopper)
				{
					int counterWidth = mStartButton.Width + mCounterLabel.Width;

					mTopicLabels[0].AutoSize = true;

					if (RTL)
					{
						// The topic label gets the width left over after the button and counter,
						// minus two 5-pixel margins. The label is then right-aligned to MaxWidth.
						mTopicLabels[0].MinimumSize = mTopicLabels[0].MaximumSize = new Size(MaxWidth - counterWidth - 5 - 5, 0);
						mTopicLabels[0].Left = MaxWidth - mTopicLabels[0].Width;
						mStartButton.Left = mCounterLabel.Right + 5;
					}
					else
					{		
						mTopicLabels[0].MinimumSize = mTopicLabels[0].MaximumSize = new Size(MaxWidth - counterWidth, 0);

						// For example, with MaxWidth 300, a 65-pixel button and a 100-pixel
						// counter, the button starts at 140 and the counter at 205.
						int leftStart = 5 + MaxWidth - counterWidth;
						mStartButton.Left = leftStart;
						mCounterLabel.Left = leftStart + mStartButton.Width;
					}

					bottom = Math.Max(mTopicLabels[0].Bottom, mCounterLabel.Bottom) + 5;
                
				}
				else
				{
					if (RTL)
					{
						mStartButton.Left = MaxWidth - mStartButton.Width - 20;
					}
					else
					{
						mLapButton.Left = MaxWidth - mLapButton.Width;
					}
                
					for (int i=0; i < base.Topics.Count; i++)
					{
						mTopicPanels[i].Top = top;
						mTopicPanels[i].Width = MaxWidth;

						// Fixing the minimum and maximum width to the space beside the counter
						// makes AutoSize wrap long topic text downward instead of widening the
						// row.
						mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new Size(MaxWidth - mCounterLables[i].Width, 0);
						mTopicLabels[i].AutoSize = true;

						mCounterLables[i].Left = MaxWidth - mCounterLables[i].Width;

                
						// Rows are stacked. Each row is as tall as its taller child plus 5, and
						// the next row starts at that row's bottom.
						mTopicPanels[i].Height = Math.Max(mTopicLabels[i].Bottom, mCounterLables[i].Bottom) + 5;
						top += mTopicPanels[i].Height;

						bottom = mTopicPanels[i].Bottom + 5;
					}
				}
			}

			return bottom;
		}
		#endregion Rendering

		#region > Validation <
		//------------------------------------------------------------------
		//-- Validation 
		//------------------------------------------------------------------
		protected override void UpdateErrorMsgNew()
		{
			if (!WasAnsweredCorrectly)
			{
				ErrorMsg = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionsErrMsgTimeTopics);			
			}
		}
    
		protected override bool SpecificWasAnsweredCorrectly
		{
			get 
			{
				bool answeredCorrectly = (base.CurrSubjectAnswer.ChoicesNums.Length == base.Topics.Count);

				// An answer counts when there is one value per topic, or when AllowNull accepts
				// any state.
				return answeredCorrectly || mLogicQuestion.AllowNull;
			}
		}
		#endregion

		#region Events 
		//------------------------------------------------------------------
		//-- Events
		//------------------------------------------------------------------
		private void CheckNeedStopStopper()
		{
			// Called before navigating away. A running stopwatch is stopped and its elapsed time
			// recorded, so leaving the question does not lose the measurement.
			if (this.mTimer.Enabled)
			{
				this.mTimer.Enabled = false;
				this.StoppStopper();
				this.mTopicTimed = 0;
			}
		}

		private void startButton_Click(object sender, System.EventArgs e)
		{
			if (!this.mTimer.Enabled)
			{
				string resetText = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionStopperResetText);
				string resetCaption = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionStopperResetCaption.ToString());

				// Starts without asking when a single-stopper sequence is part-way through, or
				// when the answer does not yet hold a value per topic. Only a complete answer that
				// would be overwritten triggers the confirmation dialog, because || short-circuits
				// before MessageBox.Show.
				if ((mLogicQuestion.IsSigleStopper && this.mTopicTimed > 0 && this.mTopicTimed < base.Topics.Count) || 
					(base.CurrSubjectAnswer.ChoicesNums.Length != base.Topics.Count) ||
					MessageBox.Show(resetText, resetCaption, MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question, 
					MessageBoxDefaultButton.Button1) == DialogResult.Yes
					)
				{
					// A single stopper part-way through keeps its earlier times and continues from
					// mTopicTimed. Every other start clears all results and begins again at the
					// first topic.
					if (!mLogicQuestion.IsSigleStopper || this.mTopicTimed >= base.Topics.Count || 
						this.mTopicTimed == 0)
					{
						this.mTopicTimed = 0;
						this.ResetAllResults();
					}

					mStartButton.Text = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionStopperStop);
					mStartButton.BackColor = System.Drawing.Color.Red;
					if (this.mLapButton != null)
					{
						this.mLapButton.Visible = true;
					}

					this.mStartTickCount = Environment.TickCount;
					this.mTimer.Enabled = true;
				}
			}
			else
			{
				// Stop: the timer is disabled first, then the elapsed time is recorded.
				this.ResetStart();
				this.StoppStopper();

				if (mLogicQuestion.IsSigleStopper)
				{
					// A relayout is needed because StoppStopper has just changed the topic label's
					// text, which can change its wrapped height.
					this.DoRelayout(null);
				}
			}
			MessageBeep(0xFFFFFFFF);
		}

		private void StoppStopper()
		{
			int mSeconds = Environment.TickCount - this.mStartTickCount;
			string time = GetTimeString(mSeconds);

			int[] choiceNums = base.CurrSubjectAnswer.ChoicesNums;

			if (mLogicQuestion.IsSigleStopper)
			{
				// Relies on ChoicesNums already having one slot per topic, which ResetAllResults
				// creates at the start of each sequence.
				choiceNums[this.mTopicTimed] = mSeconds;
				this.mTopicTimed++;

				// After the last topic the label goes back to the first topic's text, ready for a
				// new sequence.
				if (this.mTopicTimed >= base.Topics.Count || this.mTopicTimed == 0)
				{
					mTopicLabels[0].Text = base.Topics[0].FinalText;
				}
				else
				{
					mTopicLabels[0].Text = base.Topics[this.mTopicTimed].FinalText;
				}
			}
			else
			{
				// Stop fills every topic not yet lapped with the same final time. For example,
				// with three topics, a lap at 2000 ms and a stop at 5000 ms give 2000, 5000, 5000.
				for (int i=this.mTopicTimed; i < base.Topics.Count; i++)
				{
					choiceNums[i] = mSeconds;
					this.mCounterLables[i].Text = time;
				}
			}

			// The array is assigned back so the answer's setter receives the changed values.
			base.CurrSubjectAnswer.ChoicesNums = choiceNums;
		}

		private void ResetAllResults()
		{
			ResetSubjectAnswer();
			for (int i=0; i < base.Topics.Count; i++)
			{
				// Fills the answer with one zero per topic, so later code can write to
				// ChoicesNums[mTopicTimed] by index.
				base.CurrSubjectAnswer.AddChoiceNum(0);
			}

			RenderCounterLables(0);
			ErrorMsg = string.Empty;
		}

		private void ResetStart()
		{
			this.mTimer.Enabled = false;
			mStartButton.Text = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionStopperStart);
			mStartButton.BackColor = System.Drawing.Color.Green;
			if (this.mLapButton != null)
			{
				this.mLapButton.Visible = false;
				this.mLapButton.Text = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionStopperLap) + "1";
			}
		}

		/// <summary>
		/// Records the current topic's cumulative time and moves to the next topic.
		/// </summary>
		private void lapButton_Click(object sender, System.EventArgs e)
		{
			int mSeconds = Environment.TickCount - this.mStartTickCount;

			int[] choiceNums = base.CurrSubjectAnswer.ChoicesNums;
			choiceNums[this.mTopicTimed] = mSeconds;
			base.CurrSubjectAnswer.ChoicesNums = choiceNums;

			this.mTopicTimed++;
			// The Lap caption shows the next topic's number, starting from 1. After the last
			// topic, ResetStart stops the timer without calling StoppStopper, since every topic
			// already has a time.
			if (this.mTopicTimed < base.Topics.Count)
			{
				this.mLapButton.Text = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionStopperLap) + (this.mTopicTimed + 1);
			}
			else
			{
				this.ResetStart();
			}
			MessageBeep(0xFFFFFFFF);
		}

		private void mTimer_Tick(object sender, System.EventArgs e)
		{
			int mSeconds = Environment.TickCount - this.mStartTickCount;
			RenderCounterLables(mSeconds);
		}

		private void RenderCounterLables(int inMSeconds)
		{
			if (mLogicQuestion.IsSigleStopper)
			{
				string time;

				time = GetTimeStringNoMSAndTopic(inMSeconds);
				
				mCounterLabel.Text = time;
			}
			else
			{
				// Recorded topics show their stored times and unrecorded ones show the running
				// time. Once all are recorded, the labels are left unchanged.
				if (this.mTopicTimed < base.Topics.Count)
				{
					int i=0;
					for (; i < mTopicTimed; i++)
					{
						mCounterLables[i].Text = GetTimeString(base.CurrSubjectAnswer.ChoicesNums[i]);
					}

					string time;

					time = GetTimeString(inMSeconds);
				
					for (; i < base.Topics.Count; i++)
					{
						mCounterLables[i].Text = time;
					}
				}
			}
		}

		#endregion Events 

		#region Helper
		//------------------------------------------------------------------
		//-- Helper
		//------------------------------------------------------------------
		private string GetTimeStringNoMSAndTopic(int inMSeconds)
		{
			string format = "{3}-{0:D2}:{1:D2}:{2:D2}";

			// For example, 3,723,456 ms with mTopicTimed 0 gives S = 3, M = 2 and H = 1, so the
			// result is "1-01:02:03". Hours wrap at 60 because of the % 60.
			int S = (inMSeconds / 1000) % 60;
			int M = (inMSeconds / 1000 / 60) % 60;
			int H = (inMSeconds / 1000 / 60 / 60) % 60;

			return string.Format(format, H, M, S, mTopicTimed + 1);
		}

		private string GetTimeString(int inMSeconds)
		{
			string format = "{0:D2}:{1:D2}:{2:D2}.{3:D2}";

			// The same 3,723,456 ms gives MS = 456, shown as hundredths 45, so the result is
			// "01:02:03.45".
			int MS = inMSeconds % 1000;
			int S = (inMSeconds / 1000) % 60;
			int M = (inMSeconds / 1000 / 60) % 60;
			int H = (inMSeconds / 1000 / 60 / 60) % 60;

			return string.Format(format, H, M, S, MS/10);
		}

		#endregion Helper

		public override int BeforeNavigating (IdxChangeEventArgs e)
		{
			// The stopwatch is stopped before the base navigation logic runs, so any validation it
			// performs sees the recorded times.
			CheckNeedStopStopper();
			return base.BeforeNavigating (e);
		}
	}
}
