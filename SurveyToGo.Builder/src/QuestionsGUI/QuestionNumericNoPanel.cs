using System;

using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Resources;
using SurveyToGo.Logic;


namespace SurveyToGo.QuestionsGUI
{
	/// <summary>
	/// This is the numeric question sub class. It will come with the following:
	/// 1) answer TextBox
	/// 2) Validation for numeric and range (opt) 
	/// </summary>
	public sealed class QuestionNumericNoPanel : PocketQuestion 
	{
		#region DATA MEMBERS

		//--- VIEW -----------------------------//
		private SPNumEdit mNumBox;

		#endregion


		#region CTOR

		// -------------------------------------------------------------
		//  CTOR
		// -------------------------------------------------------------
		/// <summary>
		/// This will call it's parent CTOR to set the underlying question and then
		/// will enable the SIP
		/// </summary>
		/// <param name="inBaseQues">The underlying question. Note that is must have
		/// QuestionType == SpecialQuestion, as this class must have it's own sp</param>
		public QuestionNumericNoPanel(Logic.Question inBaseQues):base(inBaseQues)
		{
			//2)
			SetSIP(true);
		}




		#endregion 


		#region PROPERTIES

		public decimal Minimum
		{
			get { return mLogicQuestion.RangeMin; }
		}

		public decimal Maximum
		{
			get { return mLogicQuestion.RangeMax; }
		}

		#endregion


		#region Methods

		// -------------------------------------------------------------
		//  DetachSpecific
		// -------------------------------------------------------------
		/// <summary>
		/// This method will be called by Detach in the parent after the parent is finished.
		/// This should be a complete detach, meaning it will must remove all controls etc.
		/// which needed for state holding while on the form (rare)
		/// </summary>
		protected override void DetachSpecific()
		{
			//1)
			base.DetachSpecific();
 
			//2)
			mNumBox = null;
		}
 
		#endregion 


		#region RENDERING LOGIC

		//--------------------------------------------------------------
		// InitRender
		//--------------------------------------------------------------
		/// <summary>
		/// This method will init the render. That is create the controls manually
		/// and set their properties
		/// </summary>
		private void InitRender()
		{
			//1)
			base.Render();

			//2)
			mNumBox			= Collector.Create(new SPNumEdit());
			mNumBox.Bounds	= new System.Drawing.Rectangle(Scaler.GetFactorX(QuestionSizes.kDeltaFromLeft),
										   Scaler.GetFactorY(QuestionSizes.kDeltaFromTop),
										   Scaler.GetFactorX(100),
										   Scaler.GetFactorY(16));
			mNumBox.InputType	= mLogicQuestion.mAllowFloat ?	eSPNumEditType.allowDecimals :
				eSPNumEditType.allowIntegers;
			mNumBox.TextChanged	+= new EventHandler(answerChanged);
			mNumBox.GotFocus	+= new EventHandler(mNumBox_GotFocus);
			mNumBox.Font		= AnswerFont;
		}

		// -------------------------------------------------------------
		//  Render
		// -------------------------------------------------------------
		/// <summary>
		/// For specific render
		/// </summary>
		public override void Render()
		{
			//1)
			InitRender();

			//2)
			if(!CurrSubjectAnswer.IsEmpty())
			{
				// The box is only filled from a stored answer; an empty answer leaves the text
				// blank rather than showing zero.
				mNumBox.SetValue(CurrSubjectAnswer.DecAnswer);
			}
			else
			{
				mNumBox.Text =	String.Empty;
			}

			//3)
			AnswerPanel.Controls.Add(mNumBox);

			//Allways do last
			//5)
			DoRelayout(null);
		}

		// -------------------------------------------------------------
		//  ReArrangeAnswerPanel
		// -------------------------------------------------------------
		/// <summary>
		/// This is to relayout controls which might be effected by error msg.
		/// </summary>
		protected override int ReArrangeAnswerPanel(PocketQuestion.RearrangeArgs inArgs)
		{
			//1)
			return mNumBox.Bottom;
		}
 
		//---- UPDATE RENDER ------//

		// -------------------------------------------------------------
		//  UpdateRender
		// -------------------------------------------------------------
		//This function will somehow call render, or just do the rendering.
		//This is called after someone puts new values to the underlying 
		//question. We need to update to take effect on the form
		public override void UpdateRender()
		{
			// Min and Max are only pushed to the box here, not in InitRender, so a range change
			// takes effect only after UpdateRender is called.
			mNumBox.Min		= Minimum;
			mNumBox.Max		= Maximum;
			mNumBox.InputType = mLogicQuestion.mAllowFloat ? eSPNumEditType.allowDecimals :
				eSPNumEditType.allowIntegers;
		}

		// -------------------------------------------------------------
		//  answerChanged
		// -------------------------------------------------------------
		/// <summary>
		/// This will handle the event when the answer is changed,and will
		/// set the error message to nothing.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void answerChanged(object sender, EventArgs e)
		{
			//ONLY IF IN RENDER MODE!!!
			if(mRendered) 
			{
				// The old answer is cleared first, so deleting all the text leaves the answer
				// empty instead of keeping the last number.
				ResetSubjectAnswer();

				if(mNumBox.Text!=String.Empty)
					CurrSubjectAnswer.DecAnswer =  mNumBox.Value;

				// Any edit clears the error until validation runs again.
				ErrorMsg = string.Empty;
			}
		}
 
		// -------------------------------------------------------------
		//  updateErrorMsgNew
		// -------------------------------------------------------------
		/// <summary>
		/// This fn. will update the error msg label
		/// </summary>
		protected override void UpdateErrorMsgNew()
		{
			//If answer not correct, print error message string
			if (!(WasAnsweredCorrectly))
			{
				string sErrMessage	= ResMgr.GetString(eQuestionStrings.QuestionsErrMsgValueBetween);
				try
				{
				
					// The resource string is expected to hold {0} for the minimum and {1} for the
					// maximum, e.g. "between 1 and 10".
					ErrorMsg		= String.Format(sErrMessage,mLogicQuestion.RangeMin,mLogicQuestion.RangeMax);
				}
				catch
				{
					// Retries the same format with a freshly fetched string; if that also throws,
					// the exception leaves this method.
					ErrorMsg		= String.Format(ResMgr.GetString(eQuestionStrings.QuestionsErrMsgValueBetween),mLogicQuestion.RangeMin,mLogicQuestion.RangeMax);
				}
			}
		}


		protected override bool SpecificWasAnsweredCorrectly
		{
			get 
			{
				// Any exception while checking the range counts as a wrong answer rather than
				// propagating.
				bool bRetVal = true;

				try 
				{
					//is sp in range?
					bRetVal = IsInRange();
				} 
				catch 
				{ 
					bRetVal = false; 
				}

				return bRetVal;
			}
		}
		private bool IsInRange()
		{
			bool bRetVal = false;

			// An empty answer is never in range, so an unanswered numeric question fails
			// validation.
			if (!CurrSubjectAnswer.IsEmpty())
			{
				try
				{
					// Both bounds are inclusive: with RangeMin 1 and RangeMax 10, both 1 and 10
					// pass.
					bRetVal = 
						CurrSubjectAnswer.DecAnswer >= mLogicQuestion.RangeMin &&
						CurrSubjectAnswer.DecAnswer <= mLogicQuestion.RangeMax;
				}
				catch
				{
					bRetVal = false;
				}
			}
			return bRetVal;
		}

		/// <summary>
		/// This entering method will focus the answer box and move the cursor to its end
		/// </summary>
		public override void Enter(bool inFromRender)
		{
			//1)
			base.Enter(inFromRender);

			//2)
			if(mRendered)
			{
				// When entered from Render the box is not focused here; the caret is still moved
				// to the end in both cases.
				if(!inFromRender)
				{
					mNumBox.Focus();
				}

				//move cursor to end
				mNumBox.Select(mNumBox.Text.Length,mNumBox.Text.Length);
			}
		}

		private void mNumBox_GotFocus(object sender, EventArgs e)
		{
		}
 
		#endregion RENDERING LOGIC


		#region INNER CLASSES


		#endregion
	}
}
