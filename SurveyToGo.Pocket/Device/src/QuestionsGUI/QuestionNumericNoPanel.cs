/*
 * Renders a numeric question as one number edit box and keeps the subject's decimal answer in step
 * with it. Render builds the box through InitRender, fills it from the stored answer or clears it,
 * adds it to the answer panel and lays out again. UpdateRender then applies the question's range
 * and its integer or decimal mode. Typing replaces the stored answer. An answer counts as correct
 * only when it is present and inside the inclusive range; otherwise a range error message is
 * built.
 */
namespace SurveyToGo.QuestionsGUI
{
	using System;
	using System.Windows.Forms;
	using SurveyToGo.ControlLib.Pocket;
	using SurveyToGo.Logic;
	using SurveyToGo.Pocket;
	using System.Drawing;
	using SurveyToGo.Resources;
	
	public sealed class QuestionNumericNoPanel : PocketQuestion
	{
		private SPNumEdit mNumBox;
		
		/// <summary>
		/// Construction of the object
		/// </summary>
		/// <param name="inBaseQues">Question object based on which the field is rendered</param>
		public  QuestionNumericNoPanel(Question inBaseQues) : base(inBaseQues)
		{
			// The on-screen input panel is turned on as soon as the question is created, since the
			// answer is typed.
			SetSIP(true);
		}

		#region Public properties
		public decimal Minimum
		{
			get 
			{
				return mLogicQuestion.RangeMin;
			}
		}
		
		public decimal Maximum
		{
			get
			{
				return mLogicQuestion.RangeMax;
			}
		}
		#endregion

		#region Overridden methods

		/// <summary>
		/// Clears renderes information from the global variables
		/// </summary>
		protected override void DetachSpecific()
		{
			base.DetachSpecific();
			mNumBox = null;
		}

		/// <summary>
		/// Base rendering runs first. The box is then placed at the standard left and top question
		/// offsets and sized 100 by 16, all scaled by Scaler for the screen.
		/// </summary>
		private void InitRender()
		{
			base.Render();
			mNumBox = Collector.Create(new SPNumEdit());
			mNumBox.Bounds = new Rectangle(Scaler.GetFactorX(QuestionSizes.kDeltaFromLeft),
														Scaler.GetFactorY(QuestionSizes.kDeltaFromTop),
														Scaler.GetFactorX(100),
														Scaler.GetFactorY(16));
			mNumBox.InputType = mLogicQuestion.mAllowFloat ? eSPNumEditType.Decimal : eSPNumEditType.Integer;
			mNumBox.TextChanged += new EventHandler(answerChanged);
			// We don't want SIP to dissapear after the first click or tap
			mNumBox.GotFocus += new EventHandler(mNumBox_GotFocus);
			mNumBox.Font = AnswerFont;
		}

		/// <summary>
		/// Renders the view
		/// </summary>
		public override void Render()
		{
			InitRender();
			
			// A non-empty stored answer is shown through SetValue; otherwise the box text is
			// cleared.
			if (!CurrSubjectAnswer.IsEmpty())
			{
				mNumBox.SetValue(CurrSubjectAnswer.DecAnswer);
			}
			else
			{
				// ALways, not only when NA is answer
				mNumBox.Text = String.Empty;
			}

			AnswerPanel.Controls.Add(mNumBox);
			DoRelayout(null);
		}

		/// <summary>
		///	Returns the bottom of the numeric box.
		/// </summary>
		override protected int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
            // The answer panel ends at the box's bottom edge.
            return mNumBox.Bottom;
	    }

		public override void UpdateRender()
		{
			mNumBox.Min = Minimum;
			mNumBox.Max = Maximum;
			mNumBox.InputType = mLogicQuestion.mAllowFloat ? eSPNumEditType.Decimal : eSPNumEditType.Integer;
		}

		/// <summary>
		/// Edits are ignored until mRendered is set. The stored answer is reset before the box is
		/// read, so an emptied box leaves the answer empty. Any edit also clears the error message.
		/// </summary>
		private void answerChanged(object sender, EventArgs e)
		{
			if (mRendered)
			{
				ResetSubjectAnswer();
				if (mNumBox.Text != String.Empty)
				{
					CurrSubjectAnswer.DecAnswer = mNumBox.Value;
				}
				ErrorMsg = String.Empty;
			}
		}

		protected override void UpdateErrorMsgNew()
		{
			if (!WasAnsweredCorrectly)
			{
				// The survey's own message is formatted with the minimum as {0} and the maximum as
				// {1}. If that formatting throws, the built-in resource text is used with the same
				// two values.
				string sError = Pocket.UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionsErrMsgValueBetween);
				try
				{
					this.ErrorMsg = String.Format(sError, this.mLogicQuestion.RangeMin, this.mLogicQuestion.RangeMax);
				}
				catch
				{
					this.ErrorMsg = String.Format(ResMgr.GetString(eQuestionStrings.QuestionsErrMsgValueBetween), 
								this.mLogicQuestion.RangeMin, this.mLogicQuestion.RangeMax);

				}
			}
		}
		#endregion

		#region Overridden answer check methods
		/// <summary>
		/// Any exception during the range check counts as a wrong answer.
		/// </summary>
		protected override bool SpecificWasAnsweredCorrectly
		{
			get
			{
				bool bRet = true;
				try
				{
					bRet = IsInRange();
				}
				catch
				{
					bRet = false;
				}
				
				return bRet;
			}
		}

		/// <summary>
		/// Bounds are inclusive. With RangeMin 1 and RangeMax 10, the answers 1 and 10 pass and
		/// 10.5 fails. An empty answer always fails.
		/// </summary>
		private bool IsInRange()
		{
			bool	bRet = false;

			if (!CurrSubjectAnswer.IsEmpty())
			{
				try
				{
					bRet = (CurrSubjectAnswer.DecAnswer >= this.mLogicQuestion.RangeMin) &&
						(CurrSubjectAnswer.DecAnswer <= this.mLogicQuestion.RangeMax);
				}
				catch
				{
					bRet = false;
				}
			}

			return bRet;
		}
		#endregion

		/// <summary>
		/// Focuses the numeric box and puts the caret at the end of its text.
		/// </summary>
		public override void Enter(bool inFromRender)
		{
			base.Enter(inFromRender);

			if (mRendered)
			{
				if (!inFromRender)
				{
					mNumBox.Focus();
				}

				// The caret moves after the last character even when focus was not moved because
				// the call came from rendering.
				mNumBox.Select(mNumBox.Text.Length, mNumBox.Text.Length);
			}
		}

		private void mNumBox_GotFocus(object sender, EventArgs e)
		{
			// The input panel is shown on every focus, so it comes back after later taps.
			InputPanelDI.Visible = true;
		}
	}
}
