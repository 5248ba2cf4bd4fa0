/*
 * Numeric answer entry through a single SPNumEdit box with no on-screen number panel, relying on
 * the device soft keyboard instead. Render builds the box, fills it from the stored answer, adds
 * it to AnswerPanel and asks the base class to relayout. Every text change rewrites
 * CurrSubjectAnswer.DecAnswer once mRendered is set. SpecificWasAnsweredCorrectly checks that
 * answer against RangeMin and RangeMax, and UpdateErrorMsgNew fills ErrorMsg with both bounds when
 * it fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.Resources;

namespace SurveyToGo.PCQuestionsGUI
{
	public sealed class QuestionNumericNoPanel : PocketQuestion
	{
	
		#region Members

		/// <summary>
		/// Built anew by each Render and dropped on detach, so it is null outside a rendered
		/// lifetime.
		/// </summary>
		private SPNumEdit mNumBox;
		
		#endregion Members

		#region ctor

		public QuestionNumericNoPanel(Question inBaseQues) : base(inBaseQues)
		{
			// Marks the question as a soft-keyboard user; the GotFocus handler below is what
			// raises the keyboard.
			mUsesSIP = true;
		}

		#endregion ctor

		#region Caliburn calls

		protected override void DetachSpecific()
		{
			base.DetachSpecific ();
			mNumBox = null;
		}

		#endregion

		#region Properties
		
		public decimal Minimum
		{ get { return mLogicQuestion.RangeMin; }	}

		public decimal Maximum
		{ get { return mLogicQuestion.RangeMax; }	}

		#endregion Properties

		#region Render

		private void InitRender()
		{
			// Base rendering runs before the box is built; the RTL branch below reads
			// AnswerPanel.Width.
			base.Render();

			mNumBox = Collector.Create(new SPNumEdit());
			// Fixed pixel bounds: left 5, top 12, width 100, height 16, with no scaling applied.
			mNumBox.Bounds = new Rectangle(5,12,100,16);
			
			//SPQ 4395
			if(this.RTL)
			{
				// Initial RTL position, e.g. panel width 240 gives left 185; ReArrangeAnswerPanel
				// recomputes it on every relayout.
				mNumBox.Left = AnswerPanel.Width - 5 - 50;
			}

			//SPQ 4571
			if(mLogicQuestion.mAllowFloat)
			{
				// The logic question's mAllowFloat flag picks decimal or integer input;
				// UpdateRender applies the same choice again.
				mNumBox.InputType =  eSPNumEditType.Decimal;
			}
			else
			{
				mNumBox.InputType =  eSPNumEditType.Integer;
			}

			// Edits go to answerChanged, which ignores them until mRendered is set.
			mNumBox.TextChanged +=new EventHandler(answerChanged);
			mNumBox.GotFocus+=new EventHandler(mNumBox_GotFocus);
			
			//SPQ 4814
			mNumBox.Font = AnswerFont;
		}

		public override void Render()
		{
			InitRender();
			
			if (!CurrSubjectAnswer.IsEmpty())
			{
				mNumBox.SetValue(CurrSubjectAnswer.DecAnswer);
			}
			else
			{
				mNumBox.Text = string.Empty;
			}

			this.AnswerPanel.Controls.Add(mNumBox);
			
			base.DoRelayout(null);
		}

		protected override int ReArrangeAnswerPanel(PocketQuestion.RearrangeArgs inArgs)
		{
			if(this.RTL)
			{
				// RTL puts the box 30 px from the right edge, e.g. panel 240 and box 100 give left
				// 110; the returned bottom is the height used by the answer panel.
				mNumBox.Left = AnswerPanel.Width - mNumBox.Width - 5 - 25;
			}
			return(mNumBox.Bottom);
		}

		public override void UpdateRender()
		{
			// Pushes the current range from the logic question into the box.
			mNumBox.Min = Minimum;
			mNumBox.Max = Maximum;

			//SPQ 4571
			if(mLogicQuestion.mAllowFloat)
			{
				mNumBox.InputType =  eSPNumEditType.Decimal;
			}
			else
			{
				mNumBox.InputType =  eSPNumEditType.Integer;
			}
		}

		#endregion Render

		#region events

		private void answerChanged(object sender, System.EventArgs e)
		{
			if(mRendered)
			{
				// The answer is cleared first, so emptying the box leaves it empty, which
				// IsInRange treats as invalid.
				ResetSubjectAnswer();
				if(mNumBox.Text != string.Empty)
					CurrSubjectAnswer.DecAnswer = mNumBox.Value;
                // Any edit clears a previous error message.
                ErrorMsg = string.Empty; //SPR#2950 
			}
		}
        
		#endregion events

        #region Answer Validation

        protected override void UpdateErrorMsgNew() 
        {
            if (!WasAnsweredCorrectly)
            {
				string msg = ResMgr.GetString(  eQuestionStrings.QuestionsErrMsgValueBetween );//"Please enter a value between {0} and {1}";
				try
				{
					// RangeMin and RangeMax fill the {0} and {1} slots of the resource text.
					ErrorMsg = string.Format( msg, mLogicQuestion.RangeMin ,mLogicQuestion.RangeMax);
				}
				catch
				{
					ErrorMsg =  string.Format( ResMgr.GetString(  eQuestionStrings.QuestionsErrMsgValueBetween ),//"Please enter a value between {0} and {1}",
						mLogicQuestion.RangeMin ,mLogicQuestion.RangeMax);
				}			
			}
		}
		
        protected override bool SpecificWasAnsweredCorrectly
		{
			get
			{
				// An exception while checking the range counts as a wrong answer.
				bool wasGood = true;
				try
				{
					wasGood = IsInRange();  
				}
				catch
				{
					wasGood = false;   
				}
			  //and the pervious validations
			  return(wasGood);
			}    
		}
	
        private bool IsInRange()
		{
			// An empty answer fails; a filled one passes inclusively, e.g. range 1 to 10 accepts
			// 10 but rejects 10.5.
			bool wasGood = false;
			if (!CurrSubjectAnswer.IsEmpty())
			{
				try
				{
					wasGood = (CurrSubjectAnswer.DecAnswer >= mLogicQuestion.RangeMin && 
									CurrSubjectAnswer.DecAnswer <= mLogicQuestion.RangeMax ) ;
				}
				catch
				{
					wasGood = false;
				}
			}
			return(wasGood) ;
		}
		#endregion Answer Validation 
		public override void Enter()
		{
			base.Enter ();
			if (mRendered)
			{
				// Focus is given only after rendering, since mNumBox is null before that.
				mNumBox.Focus();
				mNumBox.Select(mNumBox.Text.Length,mNumBox.Text.Length); //set cursor to end of field							
			}

		}
		#region SIP methods

		private void mNumBox_GotFocus(object sender, EventArgs e)
		{
			// Raises the soft keyboard whenever the box gains focus.
			SetKeyBoard(true);
		}
		
		#endregion SIP methods
	}
}
