/*
 * A date/time question for the pocket UI: a DateTimePicker holds the value, and a check box beside
 * it decides whether that value counts as an answer. Render builds the controls, applies the
 * calendar format, adds them to the answer panel, and loads either the stored answer or a default.
 * Checking the box writes the picker's value into the subject answer and raises OnAnswered, and
 * unchecking it resets the answer. For date-only or time-only formats, an optional button sets the
 * picker to now and checks the box.
 */
using System;
using SurveyToGo.Logic;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket;

namespace SurveyToGo.QuestionsGUI
{
	/// <summary>
	/// Description of QuestionDateTime.
	/// </summary>
	public sealed class QuestionDateTime: PocketQuestion
	{	
		private DateTimePicker mCalender;
		private Button mButton;
		private CheckBox mCheckActivatePicker;

		public QuestionDateTime(Question inBaseQues): base(inBaseQues)
		{
		}
		
		protected override void DetachSpecific()
		{
			base.DetachSpecific ();
			mCalender = null;
			mButton = null;
		
			mCheckActivatePicker = null;
		}
		
		void InitRender()//Y
		{
			// Controls are created here; UpdateRender must run afterwards because it formats
			// mCalender, which exists only after this method.
			base.Render();
			 
			mCalender = new DateTimePicker();			
			mCalender.ValueChanged +=new EventHandler(this.answerChanged);			
			
			//Create a check box to activate DateTimePicker
			mCheckActivatePicker = Collector.Create(new CheckBox());
			mCheckActivatePicker.Bounds = Scaler.CreateRectangle(5,2,16,20);
			mCheckActivatePicker.Checked = false;
			mCheckActivatePicker.CheckStateChanged +=new EventHandler(mCheckActivatePicker_CheckStateChanged);
			//Add to DateTimePicker location
			mCalender.Bounds = new Rectangle(mCheckActivatePicker.Right + Scaler.GetFactorX(4), Scaler.GetFactorY(2),Scaler.GetFactorX(180), Scaler.GetFactorY(20));
			
			mCalender.Font = AnswerFont;
			// The Today/Now button exists only when NoButton is off and the format is date-only or
			// time-only; ReArrangeAnswerPanel checks the same condition before it reads mButton.
			if(!mLogicQuestion.NoButton)
				if(mLogicQuestion.DateTimeFormat == eDateTimeFormat.OnlyDate || mLogicQuestion.DateTimeFormat == eDateTimeFormat.OnlyTime)
				{
					mButton = Collector.Create(new Button());
					if(mLogicQuestion.DateTimeFormat == eDateTimeFormat.OnlyDate)
						mButton.Text = UILogic.GetSurveyText(ObneVan,eUIPartsSubType.QuestionDateTimeToday);
					else
						mButton.Text = UILogic.GetSurveyText(ObneVan,eUIPartsSubType.QuestionDateTimeNow);

					mButton.Bounds = Scaler.CreateRectangle(50,0, 120,20);
					mButton.Location = new Point(mButton.Location.X,mCalender.Bottom + 3);
					mButton.Click += new EventHandler(this.mButton_Click);
				}
		}
		
		
		void mButton_Click(object sender, EventArgs e)
		{
			if(mLogicQuestion.DateTimeFormat == eDateTimeFormat.OnlyDate)
			mCalender.Value = DateTime.Now;
			
			else
			mCalender.Value = DateTime.Now;
		
			
			mCheckActivatePicker.Checked = true;
		}
		
	
		public override void Render()//Y
		{
			InitRender();	
			UpdateRender();
			 
			AnswerPanel.Controls.Add(mCalender);
			AnswerPanel.Controls.Add(mCheckActivatePicker);
			if(mButton!=null)
			AnswerPanel.Controls.Add(mButton);
			
			//Calender Value should be changed according to user Answer or current time.
			DateTime mTime = DateTime.Now;
			
			// Setting mCalender.Value and Checked here fires answerChanged and the check-box
			// handler; their mRendered guard decides whether these changes made in code write back
			// to the answer.
			try 
			{
				if (!CurrSubjectAnswer.IsEmpty())
				{				
					mTime = CurrSubjectAnswer.DateTimeAnswer;

					// A stored DateTime.MinValue is treated as no value, so the picker and check
					// box keep the state they were created with.
					if(mTime!=DateTime.MinValue)
					{
						mCalender.Value = mTime;
						mCheckActivatePicker.Checked = true;
					}
				}
				else
				{
					if(LogicQuestion.StartEmpty && mLogicQuestion.DateTimeFormat == eDateTimeFormat.OnlyDate )
						mCalender.Value = mCalender.MinDate;//Preference of user survey hidden
					else
						mCalender.Value = mTime;

					mCheckActivatePicker.Checked = false;
				}						
			} 
			catch (Exception ex)
			{
				ex.ToString();
			}
			
			
			DoRelayout(null);
		}
		
		
		#region Member of class PocketQuestion
		
		
		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			// Returns the y position below the last control plus a 5-pixel gap; for example, a
			// picker ending at 22 gives 27, and a button ending at 45 gives 50.
			int incrementPos = mCalender.Bottom + 5;
			
			//Questions with a Button to set date in DateOnly or TimeOnly format
			if(mLogicQuestion.DateTimeFormat == eDateTimeFormat.OnlyDate || mLogicQuestion.DateTimeFormat == eDateTimeFormat.OnlyTime)
			{
				if(!mLogicQuestion.NoButton)
				incrementPos = mButton.Bottom + 5; 
			}
			
			return incrementPos;
		}

		private void answerChanged(object sender, EventArgs e)
		{
			// A change made while the box is unchecked is not stored directly: unless auto-advance
			// is on, it checks the box, and the check-box handler then stores the value and raises
			// OnAnswered.
			if (mCheckActivatePicker != null && mCheckActivatePicker.Checked == true)
			{
				AnswerChanged(mCalender.Value);
			}
			else
			{
				if (!mLogicQuestion.AutoAdvanceAfterAnswer)
					mCheckActivatePicker.Checked = true;
			}
		}
		private void AnswerChanged(DateTime inDateTime)
		{
			if (mRendered){ // Can be change also during rendering -> LoadAnswer
				// we need to remove DateTime Kind
				CurrSubjectAnswer.DateTimeAnswer = DateTime.SpecifyKind( inDateTime, DateTimeKind.Unspecified);
				ErrorMsg = string.Empty;
			}
		}
		
		public override void UpdateRender()
		{			
			base.UpdateRender();
			UIHelper.SetCalendarFormat(mCalender, mLogicQuestion);

		}

		protected override void UpdateErrorMsgNew()
		{
			// An unanswered question gets an error message only when null answers are not allowed;
			// otherwise ErrorMsg is left as it was.
			if (WasAnswered == false)
			{
				if (mLogicQuestion.AllowNull == false)
				{
					// Set Error Message
					ErrorMsg = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionsErrMsgSelectDate);
				}
			}
		}
		
		private void mCheckActivatePicker_CheckStateChanged(object sender, EventArgs e)
		{
			if (mRendered && mCheckActivatePicker != null)
			{
				if (mCheckActivatePicker.Checked == true)
				{
					AnswerChanged(mCalender.Value);
					OnAnswered(SurveyToGo.ExecuteEngines.IdxChangeEventArgs.CreateEmptyArgs());
				}
				else
				{
					// Unchecking clears the stored answer, so an unchecked picker counts as no
					// answer whatever value it shows.
					CurrSubjectAnswer.Reset();
				}
			}
		}
		#endregion		
	}
}
