/*
 * Numeric answer question with two modes chosen by LogicQuestion.ShowAsCalc. In the plain mode one
 * NumericTextBox opens its own number dropdown and its value becomes CurrSubjectAnswer.DecAnswer.
 * In calculator mode a shared NumericInputPanel with function keys drives two boxes, an amount and
 * a multiplier, and the answer is a memory value mOrigVal plus the truncated product. The memory
 * is read back from the stored answer by ResetView, which the Store and Reset keys also call, and
 * Switch moves the panel between the boxes. Validation checks the inclusive range, accepts an
 * empty answer when AllowNull is set, and in calculator mode resets the boxes on failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.Resources;

namespace SurveyToGo.QuestionsGUI
{
	public sealed class QuestionNumeric : PocketQuestion
	{
		#region Members

		/// <summary>
		/// In calculator mode this box holds the amount and mNumBox2 the multiplier.
		/// </summary>
		private NumericTextBox mNumBox;
		private NumericTextBox mNumBox2;
		/// <summary>
		/// The panel, the second box and the memory label are created only in calculator mode and
		/// stay null otherwise.
		/// </summary>
		private NumericInputPanel mPanel;
		private Label mLblMemory;
		
		//indicates wich numbox is currently active
		private bool mFirstIsActive;
		//orig val before the last answer was entered. this val will get changed
		private int mOrigVal;

		#endregion Members

		#region ctor

		public QuestionNumeric(Question inBaseQues) : base(inBaseQues)
		{
		}

		#endregion ctor

		#region Properties
		
		public decimal Minimum
		{ get { return mLogicQuestion.RangeMin; }	}

		public decimal Maximum
		{ get { return mLogicQuestion.RangeMax; }	}

		#endregion Properties

		#region Caliburn calls

		protected override void DetachSpecific()
		{
			mNumBox = null;
			mNumBox2 = null;
			mPanel = null;
			mLblMemory = null;
		}

		#endregion

		#region Render

		private void InitRender()
		{
			base.Render();

			mNumBox  = Collector.Create(new NumericTextBox(true));
			mNumBox.Bounds = Scaler.CreateRectangle(5,2,85,16);
			
			mNumBox.AllowDecimal = mLogicQuestion.mAllowFloat;
			mNumBox.ValueChanged += new EventHandler(answerChanged);
			mNumBox.Font = this.AnswerFont;

			Rectangle rect = new Rectangle();
			// Area just below the first box: 130 scaled units tall for the box's own dropdown, 150
			// for the calculator panel.
			rect.Location = new Point(Scaler.GetFactorX(5), mNumBox.Bottom +  Scaler.GetFactorY(5));
			rect.Height = Scaler.GetFactorY(130);
			
			if (!this.LogicQuestion.ShowAsCalc)
			{
				// The plain mode lets the box own its dropdown; its width is set later by
				// ReArrangeControls.
				mNumBox.OwnNumeric = true;
				mNumBox.InputPanelBounds = rect;
			}
			else
			{
				mPanel = Collector.Create(new NumericInputPanel(true));
				rect.Height = Scaler.GetFactorY(150);
				mPanel.Bounds = rect;
				mPanel.ShowFLine = true;
				mPanel.F1Text    = ResMgr.GetString(eQuestionStrings.QuestionNumericStore);//"Store (M+)";
				mPanel.F2Text    = ResMgr.GetString(eQuestionStrings.QuestionNumericSwitch);//"Switch (SW)";
				mPanel.F3Text    = ResMgr.GetString(eQuestionStrings.QuestionNumericReset);//"Reset (RST)";
				mPanel.ClearText = ResMgr.GetString(eQuestionStrings.QuestionNumericClear);//"CLR";
				mPanel.Func += new NumericInputPanel.FuncHanlder(mPanel_Func);
			    // The panel starts attached to the first box; Switch hands it to the other box.
			    mNumBox.NumericPanel = mPanel;

				// Narrowed so one row fits 5 + 75 + 3 + 75 + 3 + 64 scaled units for both boxes
				// and the memory label.
				mNumBox.Width  = Scaler.GetFactorX(75); 

				mNumBox2 = Collector.Create(new NumericTextBox(true));
				mNumBox2.Location = new Point(mNumBox.Right + Scaler.GetFactorX(3), Scaler.GetFactorY(2));
				mNumBox2.Size = Scaler.CreateSize(75,16);
				mNumBox2.AllowDecimal = mLogicQuestion.mAllowFloat;
				mNumBox2.ValueChanged+=new EventHandler(answerChanged);
				mNumBox2.Font = this.AnswerFont;

				mLblMemory = Collector.Create(new Label());
				mLblMemory.Text = "M = 0";
				mLblMemory.TextAlign = System.Drawing.ContentAlignment.TopLeft;
				mLblMemory.Font = AnswerFont;
				mLblMemory.Location = new Point(mNumBox2.Right+Scaler.GetFactorX(3), Scaler.GetFactorY(2));
				mLblMemory.Size = Scaler.CreateSize(64,16);
			  
			
				mFirstIsActive = true;
			}
		}

		//SPQ 5329 / Numeric control should show input panel when pgae is scrolled
		protected override int ReArrangeAnswerPanel(PocketQuestion.RearrangeArgs inArgs)
		{
			return ReArrangeControls();
		}

		public int ReArrangeControls()
		{
			int retVal = -1;
			
			//SPQ 5329 / Numeric control should show input panel when pgae is scrolled
			if (this.LogicQuestion.ShowAsCalc)
			{
				// The calculator panel fills the width and its bottom is the height used.
				mPanel.Width = MaxWidth - Scaler.GetFactorX(5);
				retVal = mPanel.Bottom;
			}
			else
			{
				Rectangle rect = mNumBox.InputPanelBounds;
				rect.Width = MaxWidth - Scaler.GetFactorX(5);
				mNumBox.InputPanelBounds = rect;
				// Flipping DroppedDown twice ends in the starting state, passing once through the
				// opposite state with the widened bounds already set.
				mNumBox.DroppedDown=!mNumBox.DroppedDown;
				mNumBox.DroppedDown=!mNumBox.DroppedDown;

				retVal = mNumBox.InputPanelBounds.Bottom;
			}

			return retVal;
		}


		public override void Render()
		{
			this.InitRender();
			
			this.AnswerPanel.Controls.Add(mNumBox);
			if (this.LogicQuestion.ShowAsCalc)
			{
				this.AnswerPanel.Controls.Add(mPanel);
				this.AnswerPanel.Controls.Add(mNumBox2);
				this.AnswerPanel.Controls.Add(mLblMemory);
			
				// Calculator mode does not put the stored answer in a box; ResetView shows it as
				// memory instead.
				ResetView();
			}
			else
			{
				if (!CurrSubjectAnswer.IsEmpty())
				{
					mNumBox.Value = CurrSubjectAnswer.DecAnswer;
				}
				else
				{
					mNumBox.Text = string.Empty;
				}
			}
			base.DoRelayout(null);
		}


		
		private void ResetView()
		{
			ResetView(true);
		}

		private void ResetView(bool inAllGood)
		{            
			//set clear on the first num box
			//this must be a original value
			if (inAllGood)
			{
				try
				{
					// The memory is the stored answer truncated to int, e.g. 12.7 gives 12; a
					// failed read leaves 0.
					mOrigVal = 0;
					if(CurrSubjectAnswer.TextAnswer != string.Empty)
						mOrigVal = (int) CurrSubjectAnswer.DecAnswer;
				}
				catch{}

				// Showing 0 and 1 with ClearOnNextInput means the first key typed replaces the
				// placeholder.
				mNumBox.Text = "0";
				mNumBox.ClearOnNextInput = true;

				if(this.LogicQuestion.ShowAsCalc)
				{
					mLblMemory.Text = "M = " + mOrigVal;
					mNumBox2.Text = "1";
					mNumBox2.ClearOnNextInput = true;
					// Returns the panel to the first box if the second one holds it.
					if(!mFirstIsActive)
						Switch();
				}
			}
			else
			{

				//invalid answer should be cleared too
				mNumBox.ClearOnNextInput = true;
				// After an invalid answer the memory and boxes keep their values, but the first
				// box clears on the next key and regains the panel.
				if(!mFirstIsActive)
					Switch();
			}
		}

		public override void UpdateRender()
		{
			// Only the first box receives the range and decimal setting.
			mNumBox.Minimum = Minimum;
			mNumBox.Maximum = Maximum;
			mNumBox.AllowDecimal = mLogicQuestion.mAllowFloat;
		}

		#endregion Render

		#region events

		private void answerChanged(object sender, System.EventArgs e)
		{
			if(mRendered)
			{
				ResetSubjectAnswer();
				if(this.LogicQuestion.ShowAsCalc)
				{
					decimal num1 = 0;
					decimal num2 = 0;
					if(mNumBox.Text != String.Empty)
					{
						try
						{
							// Text that fails to parse counts as 0.
							num1 = decimal.Parse(mNumBox.Text);
						}
						catch{}
					}
					if(mNumBox2.Text != String.Empty)
					{
						try
						{
							num2 = decimal.Parse(mNumBox2.Text);
						}
						catch{}
					}
					int num3 = mOrigVal;
					try
					{
						// E.g. memory 10, amount 2.5, multiplier 3: 10 + (int)7.5 = 17; if the
						// conversion throws, the answer stays at the memory value.
						num3 += (int)(num1 * num2);
					}
                    catch { }
					CurrSubjectAnswer.DecAnswer = (decimal) num3;
				}
				else
				{
					// Empty text leaves the answer cleared by ResetSubjectAnswer above.
					if(mNumBox.Text != string.Empty)
						CurrSubjectAnswer.DecAnswer = mNumBox.Value;
				}
                ErrorMsg = string.Empty; //SPR#2950 
			}
		}
        
		#endregion events

        #region Answer Validation

        protected override void UpdateErrorMsgNew() 
        {
            if (!WasAnsweredCorrectly)
            {
                if (this.LogicQuestion.ShowAsCalc)
                {
                    // A failed calculator answer makes the boxes clear on the next input.
                    ResetView(false);
                }

				string msg = ResMgr.GetString(  eQuestionStrings.QuestionsErrMsgValueBetween );//"Please enter a value between {0} and {1}";
				try
				{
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
            else if ( LogicQuestion.AllowNull)
            {
                // An empty answer passes only when the question allows null; a filled one must lie
                // inclusively between RangeMin and RangeMax.
                wasGood = true;
            }
			return(wasGood) ;
		}
		//numeric with rangs and no allow null should go straight to answer message
		protected override bool HasHardValidations
		{
			get
			{
				// Reported true unconditionally for this question type.
				return(true) ;
			}
		}
		#endregion Answer Validation 

		#region help

		public override void Enter(bool inFromRender)
		{
			base.Enter (inFromRender);
			if (mRendered)
			{
				// Opens the number input whenever the question is entered after rendering.
				mNumBox.DroppedDown=true;
			}

		}
		#endregion help

		#region Calc Panel

		private void mPanel_Func(Object inSender, int inFunc)
		{
			// Panel keys 0, 1 and 2 are F1 to F3; any other value is ignored.
			switch(inFunc)
			{
				case 0: //F1
					MemStore();
					break;
				case 1: //F2
					Switch();
					break;
				case 2: //F3
					MemClear();
					break;
			}
		}

		private void MemStore()
		{
			// Store re-reads the answer as memory, e.g. memory 10 with 2 × 3 entered gives answer
			// 16, then M = 16 and the boxes return to 0 and 1.
			ResetView();
		}

		private void Switch()
		{
			// Switching away from a first box whose value is 0 is refused with a beep.
			if(mFirstIsActive && mNumBox.Value == 0)
				MessageBeep(300);
			else
			{
				NumericTextBox actBox = mFirstIsActive ? mNumBox : mNumBox2;
				NumericTextBox unActBox = mFirstIsActive ? mNumBox2 : mNumBox;
				mFirstIsActive = !mFirstIsActive;
				
				// The panel leaves the active box and attaches to the other one.
				actBox.NumericPanel = null;
				unActBox.NumericPanel = mPanel;
			}
		}

		private void MemClear()
		{
			string caption = ResMgr.GetString(eQuestionStrings.QuestionNumericResetCaption);
			string text    = ResMgr.GetString(eQuestionStrings.QuestionNumericResetText);
							 
			if(MsgBox.Show(null, text, caption,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question,
							MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// On Yes the stored text is cleared, so ResetView reads a memory of 0; the default
				// button is No.
				CurrSubjectAnswer.TextAnswer = string.Empty;
				ResetView();
			}
		}

		#endregion Calc Panel
	}
}
