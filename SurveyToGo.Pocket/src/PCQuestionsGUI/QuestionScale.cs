/*
 * Shows a numeric rating question as a track bar between a low and a high caption, with a label
 * below that shows the current value. Render builds the controls in InitRender, fills them from
 * the logic question in UpdateRender, adds them to AnswerPanel and requests a layout.
 * ReArrangeAnswerPanel then stacks the captions, the track bar and the value label, and returns
 * the height used. Moving the bar writes the value into the current subject answer once mRendered
 * is set.
 */
namespace SurveyToGo.PCQuestionsGUI
{
	public sealed class QuestionScale : PocketQuestion
	{
		#region variables

		System.Windows.Forms.TrackBar mTrackBar;
		System.Windows.Forms.Label mLabelCurrRate;
		System.Windows.Forms.Label mLableLow;
		System.Windows.Forms.Label mLableHigh;
		#endregion

		#region constructor/destructor

		///<summary>constructor</summary>
		public QuestionScale(SurveyToGo.Logic.Question inBaseQues) :
			base(inBaseQues)
		{
		}
		#endregion

		protected override void DetachSpecific(){
			base.DetachSpecific();

			mTrackBar = null;
			mLabelCurrRate = null;
			mLableLow = null;
			mLableHigh = null;
		}

		#region base overrides
		///<summary>render the control</summary>
		public override void Render()
		{
			InitRender();
			UpdateRender();

			// InitRender and UpdateRender have already created and filled these controls; the
			// track bar is brought to the front so the captions cannot cover it.
			AnswerPanel.Controls.Add(mLableHigh);
			AnswerPanel.Controls.Add(mLableLow);
			AnswerPanel.Controls.Add(mTrackBar);
			AnswerPanel.Controls.Add(mLabelCurrRate);
			mTrackBar.BringToFront();

			DoRelayout(null);
		}

		///<summary>Initializes fixed render parameters</summary>
		private void InitRender()
		{
			base.Render();

			mLableLow = SurveyToGo.ControlLib.Pocket.Collector.Create(new System.Windows.Forms.Label());
			mLableHigh = SurveyToGo.ControlLib.Pocket.Collector.Create(new System.Windows.Forms.Label());
            mLabelCurrRate = SurveyToGo.ControlLib.Pocket.Collector.Create(new System.Windows.Forms.Label());
            
            // With UseMnemonic off, an ampersand in survey text shows as a plain character instead
            // of an access-key underline.
            mLableLow.UseMnemonic = false;
            mLableHigh.UseMnemonic = false;
            mLabelCurrRate.UseMnemonic = false;
			mTrackBar = new System.Windows.Forms.TrackBar();
			mTrackBar.ValueChanged += new System.EventHandler(answerChanged);
            
            mLableLow.Font = AnswerFont;
            mLableHigh.Font = AnswerFont;
            mLabelCurrRate.Font = AnswerFont;
            
            mLableLow.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			mLableLow.RightToLeft = System.Windows.Forms.RightToLeft.No;
			mLableLow.Left = 5;
			mLableLow.AutoSize = true;
			if(!RTL){
				mLableHigh.TextAlign = System.Drawing.ContentAlignment.TopRight;
			}
			mLableHigh.Left = MaxWidth / 2 + 16;
			mLableHigh.AutoSize = true;

			mTrackBar.Left = 5;
			mTrackBar.Width = MaxWidth;
			mTrackBar.Height = 45;
			// The track bar is forced to left-to-right, so its minimum stays on the left even in a
			// right-to-left survey.
			if(RTL){
				mTrackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
			}

			mLabelCurrRate.Left = 5;
			mLabelCurrRate.AutoSize = true;
		}

		///<summary>Re-arrange controls in AnswerPanel</summary>
		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			int yGap = SurveyToGo.ControlLib.Pocket.Scaler.GetFactorY(5);

			//fix x-es
            mLableLow.Location = new System.Drawing.Point(5, 5);
            mLableHigh.Location = new System.Drawing.Point(MaxWidth / 2 + 16, 5);			

			// Setting the minimum and maximum size to the same width with height 0 fixes the width
			// but leaves the height free, so AutoSize wraps long captions downward. For example,
			// with scale factors that return their input and MaxWidth 200, the low caption is 85
			// wide at x 5 and the high caption is 89 wide at x 116.
			mLableLow.MinimumSize = mLableLow.MaximumSize = new System.Drawing.Size( MaxWidth/2  - SurveyToGo.ControlLib.Pocket.Scaler.GetFactorX(15), 0 );
			mLableHigh.MinimumSize = mLableHigh.MaximumSize = new System.Drawing.Size( MaxWidth/2  - SurveyToGo.ControlLib.Pocket.Scaler.GetFactorX(16) + SurveyToGo.ControlLib.Pocket.Scaler.GetFactorX(5), 0);
			mLableLow.AutoSize = true;
			mLableHigh.AutoSize = true;

			mTrackBar.Width = MaxWidth;
            // The bar sits 5 below the taller caption, so a wrapped caption pushes the bar and the
            // value label down.
            mTrackBar.Location = new System.Drawing.Point(5, MaxBottomLabels() + 5);

			mLabelCurrRate.Width = MaxWidth;
            mLabelCurrRate.Location = new System.Drawing.Point(5, mTrackBar.Bottom + 2);

			// Returns the panel height used: the value label's bottom plus a scaled 5-pixel gap.
			return mLabelCurrRate.Bottom + yGap;
		}

		private void UpdateCurrRateLabel()
		{
            mLabelCurrRate.Text = SurveyToGo.Pocket.UILogic.GetSurveyText(ObneVan,  SurveyToGo.Logic.eUIPartsSubType.QuestionScaleCurrRate) + mTrackBar.Value.ToString();
		}

		///<summary>occurs when answer changed</summary>
		private void answerChanged(object sender, System.EventArgs e)
		{
			// Changes are ignored while mRendered is false, so they cannot write into the subject
			// answer.
			if (mRendered)
			{
				base.CurrSubjectAnswer.NumAnswer = mTrackBar.Value;
				UpdateCurrRateLabel();
				ErrorMsg = string.Empty;
			}
		}

		public override void Enter()
		{
			base.Enter();
		}

		#endregion
		#region implement PocketQuestion methods

		public override void UpdateRender()
		{
			mLableLow.Top = 5;
			mLableHigh.Top = 5;

			//fill up controls with text/values
			mLableLow.Text = mLogicQuestion.TranslatedLowerText;
			mLableHigh.Text = mLogicQuestion.TranslatedUpperText;

			// The handler is detached so that setting Minimum, Maximum and Value does not fire
			// answerChanged for intermediate values.
			mTrackBar.ValueChanged -= new System.EventHandler(answerChanged);
			mTrackBar.Minimum = (int)(mLogicQuestion.RangeMin);
			mTrackBar.Maximum = (int)(mLogicQuestion.RangeMax);
			mTrackBar.LargeChange = 1;

            // The default is the smaller range bound, kept when the answer is empty or reading it
            // throws; for example, range 1 to 10 with no answer puts the bar at 1.
            int value = System.Math.Min((int)mLogicQuestion.RangeMin, (int)mLogicQuestion.RangeMax);
            
            try
            {
                value = (CurrSubjectAnswer.IsEmpty()) ? value : CurrSubjectAnswer.NumAnswer;
            }
            catch (System.Exception ex)
            {
                ex.ToString();
            }
            mTrackBar.Value = value;
			// This is called directly because the handler is detached. When mRendered is set, it
			// stores the shown value, so an empty answer becomes the smaller bound.
			this.answerChanged(this, System.EventArgs.Empty);
			mTrackBar.ValueChanged += new System.EventHandler(answerChanged);

			UpdateCurrRateLabel();
		}

		///<summary>identify an error </summary>
		protected override void UpdateErrorMsgNew()
		{
			// The message is set only for an unanswered question that disallows null; otherwise
			// ErrorMsg keeps its value.
			if(!WasAnswered && !mLogicQuestion.AllowNull){
				ErrorMsg = SurveyToGo.Pocket.UILogic.GetSurveyText(ObneVan, SurveyToGo.Logic.eUIPartsSubType.QuestionsErrMsgSelectRate);
			}
		}
		#endregion

		private int MaxBottomLabels()
		{
            int maxBottom = mLableLow.Bottom;
            // Both captions start at top 5, so comparing heights picks the same caption as
            // comparing bottoms; on equal heights the low caption's bottom is used.
            if (mLableLow.Height < mLableHigh.Height)
            {
                maxBottom = mLableHigh.Bottom;
            }

			return maxBottom;
		}

	}//eof QuestionScale
}//eof SurveyToGo.PCQuestionsGUI
