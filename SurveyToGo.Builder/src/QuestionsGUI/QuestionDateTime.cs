/*
 * Shows a date/time question as a picker, a checkbox that decides whether the picked value counts,
 * and, for Time or Date formats, an optional Now/Today button. Render builds the controls, applies
 * the format, adds them to the panel and loads any stored answer. A checked box stores the picker
 * value and raises OnAnswered. An unchecked box resets the answer. Changing the picker while the
 * box is unchecked ticks the box, unless auto-advance is on. Answers are written only once
 * mRendered is set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Logic;

namespace SurveyToGo.QuestionsGUI
{
	/// <summary>
	/// Summary description for QuestionDateTime.
	/// </summary>
	public sealed class QuestionDateTime : PocketQuestion
	{
		private System.Windows.Forms.DateTimePicker mCalender;
		private System.Windows.Forms.Button mButton;
		/// <summary>
		/// Stays null until InitRender creates it, so answerChanged tests it for null before
		/// reading Checked.
		/// </summary>
		private System.Windows.Forms.CheckBox mCheckActivatePicker=null;


		public QuestionDateTime(SurveyToGo.Logic.Question inBaseQues) : base(inBaseQues)
		{
			
		}


		protected override void DetachSpecific()
		{
			base.DetachSpecific ();
			mCalender = null;
			mButton = null;
			mCheckActivatePicker=null;
		}


		private void InitRender()
		{
			base.Render();
			mCalender				 = new System.Windows.Forms.DateTimePicker();
			mCalender.ValueChanged	+= new EventHandler(this.answerChanged);
           

            mCheckActivatePicker = Collector.Create(new CheckBox());
			mCheckActivatePicker.Bounds=Scaler.CreateRectangle(5,2,16,20);
			mCheckActivatePicker.Checked=false;
			mCheckActivatePicker.CheckStateChanged+=new EventHandler(mCheckActivatePicker_CheckStateChanged);
			// Places the picker just right of the checkbox with a scaled 4-unit gap, 180 scaled
			// units wide and 20 high.
			mCalender.Bounds = new Rectangle(mCheckActivatePicker.Right+Scaler.GetFactorX(4),Scaler.GetFactorY(2),Scaler.GetFactorX(180),Scaler.GetFactorY(20));
            
            mCalender.Font			 = AnswerFont;
						

			if (!mLogicQuestion.NoButton)
			{
				if (mLogicQuestion.DateTimeFormat == eDateTimeFormat.Time || mLogicQuestion.DateTimeFormat == eDateTimeFormat.Date)
				{
					mButton = Collector.Create(new Button());
					if (mLogicQuestion.DateTimeFormat == eDateTimeFormat.Time)
						mButton.Text = SurveyToGo.Resources.ResMgr.GetString(eQuestionStrings.QuestionDateTimeNow);
					else
						mButton.Text = SurveyToGo.Resources.ResMgr.GetString(eQuestionStrings.QuestionDateTimeToday);
					mButton.Bounds = Scaler.CreateRectangle(50, 0, 120, 20);
					// Puts the button 3 pixels under the picker, and ReArrangeAnswerPanel then
					// measures to the button's bottom.
					mButton.Location = new Point(mButton.Location.X,mCalender.Bottom+3);
					
					mButton.Click+= new EventHandler(this.mButton_Click);
				}
			}

		}

		private void mButton_Click(object sender, System.EventArgs e)
		{
			if (mLogicQuestion.DateTimeFormat == eDateTimeFormat.Time)
				mCalender.Value = DateTime.Now;
			else
				mCalender.Value = DateTime.Today;

            // Ticking the box, if it was clear, fires mCheckActivatePicker_CheckStateChanged,
            // which stores the value and raises OnAnswered.
            mCheckActivatePicker.Checked = true;
    

		}


		public override void Render()
		{
			InitRender();
			UpdateRender();
			AnswerPanel.Controls.Add(mCalender);
            AnswerPanel.Controls.Add(mCheckActivatePicker);
			if (mButton != null)
			{
				AnswerPanel.Controls.Add(mButton);
			}
			// Defaults to now, which is what the picker shows when there is no stored answer.
			DateTime dt=DateTime.Now;
			try
			{							
				if (!CurrSubjectAnswer.IsEmpty())
				{
					dt	= CurrSubjectAnswer.DateTimeAnswer;
                    // A stored MinValue counts as no date: the picker keeps its value and the box
                    // stays as it was.
                    if (dt != DateTime.MinValue) {	                     
					   mCalender.Value = dt;
                       mCheckActivatePicker.Checked = true;
                    }
				}
				else // if no answer was given, the default value will be stored
				{
					if ( LogicQuestion.StartEmpty  && mLogicQuestion.DateTimeFormat == eDateTimeFormat.Time)
						mCalender.Value = mCalender.MinDate;
					else
						mCalender.Value = dt;
                    
                    // Setting Value may raise ValueChanged, and answerChanged can then tick the
                    // box, so the box is cleared again afterwards.
                    mCheckActivatePicker.Checked = false;
                    
				}
			}
			catch(Exception ec)
			{
				// Any failure while loading the answer is discarded, and layout still runs.
				ec.ToString();
			}		
			DoRelayout();
		}


		override protected int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			int newPanelContentBottom = mCalender.Bottom + 5;	
	
			if (!mLogicQuestion.NoButton)
			{
                if (mLogicQuestion.DateTimeFormat == eDateTimeFormat.Time || mLogicQuestion.DateTimeFormat == eDateTimeFormat.Date)
				{
					// This is the same condition InitRender uses to create mButton, so mButton
					// exists here.
					newPanelContentBottom = mButton.Bottom + 5;				
				}
			}

			return newPanelContentBottom;
		}


		private void answerChanged(object sender, System.EventArgs e)
		{
            // The value is stored only while the box is ticked. Otherwise the first change ticks
            // the box, and the CheckStateChanged handler stores the value from there.
            if (mCheckActivatePicker != null && mCheckActivatePicker.Checked) {
			   AnswerChanged(mCalender.Value);
            }
            else {
            
               if (!mLogicQuestion.AutoAdvanceAfterAnswer) {       
            
                  mCheckActivatePicker.Checked = true;
               }
            }
		}


		private void AnswerChanged(DateTime inDateTime)
		{
			if (mRendered)
			{		
  					// The kind is set to Unspecified before storing, so the answer is stored
  					// without a time zone kind.
  					CurrSubjectAnswer.DateTimeAnswer =  DateTime.SpecifyKind(inDateTime, System.DateTimeKind.Unspecified);                  
					ErrorMsg	= string.Empty;
				
			} 
		}


		public override void UpdateRender()
		{						
			base.UpdateRender (); 
			UIHelper.SetCalendarFormat(mCalender, mLogicQuestion);
		}


		protected override void UpdateErrorMsgNew()
		{				
			// Only the unanswered, not-nullable case sets a message; otherwise ErrorMsg is left
			// unchanged.
			if (!WasAnswered && !mLogicQuestion.AllowNull)
			{
				ErrorMsg = SurveyToGo.Resources.ResMgr.GetString(eQuestionStrings.QuestionsErrMsgNotAnswered);
				return;
			}
		}


        private void mCheckActivatePicker_CheckStateChanged(object sender, EventArgs e) {
        
            if (mRendered && mCheckActivatePicker != null)  {
                if (mCheckActivatePicker.Checked) {
                    AnswerChanged(mCalender.Value);
                    OnAnswered(IdxChangeEventArgs.CreateEmptyArgs());
                }
                else {
                   // Unticking clears the stored answer, so the date still shown in the picker is
                   // not kept.
                   CurrSubjectAnswer.Reset();
                }
            }
        }


	}

}
