/*
 * Shows a date and time answer as a DateTimePicker next to a checkbox that marks whether any
 * answer is stored, plus an optional Now or Today button. Render builds the controls, applies the
 * question's calendar format, restores a saved answer and lays them out. Picker edits, button
 * clicks and checkbox changes all end in AnswerChanged, which writes the picker value into the
 * current subject answer. Once the question is rendered, unchecking the box resets that answer, so
 * the checkbox state, not the picker value, decides whether a date counts as given.
 */
namespace SurveyToGo.PCQuestionsGUI
{
	using System;
	using System.Windows.Forms;

	using SurveyToGo.Logic;
	using SurveyToGo.Pocket;
	using SurveyToGo.Resources;
	using SurveyToGo.ExecuteEngines;

	public sealed class QuestionDateTime : PocketQuestion
	{
		#region Members
		//------------------------------------------------------------------
		//-- Members
		//------------------------------------------------------------------
		private DateTimePicker mCalender;
		/// <summary>
		/// Stays null unless InitRender creates it, so any code that reads it must repeat
		/// InitRender's conditions or check for null.
		/// </summary>
		private Button mButton;
		private CheckBox mCheckActivatePicker;
		#endregion Members

		#region Con/Destructor
		//------------------------------------------------------------------
		//-- Constructor & Destructor
		//------------------------------------------------------------------
		public QuestionDateTime(Question inBaseQues) : base(inBaseQues)
		{
		}
		#endregion Constructor & Destructor

		#region Detach
		//------------------------------------------------------------------
		//-- Detach
		//------------------------------------------------------------------
		protected override void DetachSpecific()
		{
			base.DetachSpecific ();

			mCalender = null;
			mButton = null;
			mCheckActivatePicker = null;
		}
		#endregion Detach

		#region Rendering
		//------------------------------------------------------------------
		//-- Rendering
		//------------------------------------------------------------------
		void InitRender()
		{
			base.Render ();

			// The handler is attached before any value is assigned, so every later write to Value
			// in Render and mButton_Click also runs answerChanged.
			mCalender = new DateTimePicker();
			mCalender.ValueChanged += new EventHandler(answerChanged);

			mCheckActivatePicker = SurveyToGo.ControlLib.Pocket.Collector.Create(new CheckBox());
			mCheckActivatePicker.Bounds = new System.Drawing.Rectangle(SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(5), SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(12), SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(16), SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(20));
			mCheckActivatePicker.Checked = false;
			mCheckActivatePicker.Font = AnswerFont;
			mCheckActivatePicker.CheckStateChanged +=new EventHandler(mCheckActivatePicker_CheckStateChanged);
			mCalender.Bounds = new System.Drawing.Rectangle(mCheckActivatePicker.Right + SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(4), SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(12), SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(180), SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(20));
			// Opens the picker to its earliest allowed date; the StartEmpty branch of Render moves
			// the picker to this minimum.
			mCalender.MinDate = DateTimePicker.MinimumDateTime;
			mCalender.Font = AnswerFont;

			mCalender.ShowCheckBox = false;

			// The button exists only for formats that include a date. ReArrangeAnswerPanel repeats
			// exactly these two tests before reading mButton.Bottom, so both places must change
			// together or layout will dereference a null button.
			if (!mLogicQuestion.NoButton)
			{
				if (mLogicQuestion.DateTimeFormat == eDateTimeFormat.DateAndTime ||
					mLogicQuestion.DateTimeFormat == eDateTimeFormat.OnlyDate)
				{
					mButton = SurveyToGo.ControlLib.Pocket.Collector.Create(new Button());
					mButton.Font = AnswerFont;

					if (mLogicQuestion.DateTimeFormat == eDateTimeFormat.DateAndTime)
					{
						mButton.Text = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionDateTimeNow);
					}
					else
					{
						mButton.Text = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionDateTimeToday);
					}

					mButton.Bounds = new System.Drawing.Rectangle(SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(50), mCalender.Bottom + SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(3), SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(120), SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(20));

					mButton.Click += new EventHandler(mButton_Click);
				}
			}
		}

		private void mButton_Click(object sender, System.EventArgs e)
		{
			if (mLogicQuestion.DateTimeFormat == eDateTimeFormat.DateAndTime)
			{
				mCalender.Value = DateTime.Now;
			}
			else
			{
				mCalender.Value = DateTime.Today;
			}
			// Checking the box fires CheckStateChanged, which stores the new value and raises
			// OnAnswered. The value is therefore set first, so the answer holds the button's date
			// rather than the old one.
			mCheckActivatePicker.Checked = true;
		}

		public override void Render ()
		{
			InitRender ();
			// UpdateRender formats mCalender, so it has to run after InitRender has created it.
			UpdateRender ();
			this.AnswerPanel.Controls.Add(this.mCalender);
			this.AnswerPanel.Controls.Add(this.mCheckActivatePicker);
           
			if (mButton != null)
			{
				this.AnswerPanel.Controls.Add(this.mButton);
			}
            
			DateTime curTime = DateTime.Now;

			try
			{
                
				// No restore if No Answer 
				if (!CurrSubjectAnswer.IsEmpty()) 
				{
					// A stored DateTime.MinValue is treated as no date: the picker keeps its
					// default and the box stays unchecked.
					curTime = CurrSubjectAnswer.DateTimeAnswer;
                    
					// If AllowNull and WasNotAnswered
					if (curTime != DateTime.MinValue)
					{
						mCalender.Value = curTime;
						mCheckActivatePicker.Checked = true;
					}
				}
				else 
				{
					if (mLogicQuestion.StartEmpty && mLogicQuestion.DateTimeFormat == eDateTimeFormat.DateAndTime)
					{
						mCalender.Value = mCalender.MinDate;
					}
					else
					{
						mCalender.Value = curTime;
					}
					// Assigning Value above may have run answerChanged, which checks the box when
					// AutoAdvanceAfterAnswer is off. This line clears that again, so a question
					// without an answer starts unchecked.
					mCheckActivatePicker.Checked = false;
				}
			}
			catch (Exception ex)
			{
                ex.ToString();
			}

			DoRelayout(null);
		}

		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			int bottom = this.mCalender.Bottom + SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(5);

			if (!mLogicQuestion.NoButton)
			{
				if (mLogicQuestion.DateTimeFormat == eDateTimeFormat.DateAndTime ||
					mLogicQuestion.DateTimeFormat == eDateTimeFormat.OnlyDate)
				{
					// Places the bottom below the Now or Today button instead of the picker. This
					// relies on mButton having been created under the same tests.
					bottom = mButton.Bottom + SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.ScaleByFont(5);
				}
			}

			return bottom;
		}
		#endregion Rendering

		#region Helpers: Answers 
		//------------------------------------------------------------------
		//-- Helpers: Answers 
		//------------------------------------------------------------------
		private void answerChanged(object sender, EventArgs e)
		{
			if (mCheckActivatePicker != null && mCheckActivatePicker.Checked)
			{
				AnswerChanged(mCalender.Value);
			}
			else
			{
				// An edit made while the box is unchecked counts as answering. Checking the box
				// stores the value through CheckStateChanged. With auto-advance on, the box stays
				// unchecked and the edit is not stored.
				if (!mLogicQuestion.AutoAdvanceAfterAnswer)
				{
					//	If answered, then check the box
					mCheckActivatePicker.Checked = true;
				}
			}
		}

		private void AnswerChanged(DateTime inDateTime)
		{
			if (this.mRendered)
			{
				// DateTime.Now produces a Local kind; SpecifyKind keeps the same clock reading but
				// stores it with Unspecified kind. Nothing is written before the question is
				// rendered.
				this.CurrSubjectAnswer.DateTimeAnswer = 
					DateTime.SpecifyKind(inDateTime, DateTimeKind.Unspecified);
				ErrorMsg = string.Empty;			
			}
		}
		#endregion Helpers

		public override void UpdateRender()
		{
			base.UpdateRender();
			UIHelper.SetCalendarFormat(this.mCalender, base.LogicQuestion);
		}
		
		#region Validation 
		//------------------------------------------------------------------
		//-- Validation 
		//------------------------------------------------------------------

		// Attribute in settings: AllowNull
		protected override void UpdateErrorMsgNew()
		{
			// This only sets the message and never clears it; AnswerChanged is what clears it once
			// a value is stored.
			if (!WasAnswered && !mLogicQuestion.AllowNull)
			{
				ErrorMsg = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionsErrMsgNotAnswered);
			}
		}

		#endregion Validation 

		private void mCheckActivatePicker_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (mRendered)
			{
				if (mCheckActivatePicker != null)
				{
					if (mCheckActivatePicker.Checked == true)
					{
						AnswerChanged(mCalender.Value);
						OnAnswered(ExecuteEngines.IdxChangeEventArgs.CreateEmptyArgs());
					}
					else
					{
						// Unchecking discards the stored answer, while the picker keeps showing
						// its last value.
						CurrSubjectAnswer.Reset();
					}
				}
			}
		}
	}
}
