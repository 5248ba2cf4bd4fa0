using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Resources;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.QuestionsGUI
{
	public sealed class QuestionScale : PocketQuestion
	{
		private TrackBar mTrackBar;
		private Label mLabelCurrRate;
		private Label mLableLow;
		private Label mLableHigh;

		#region Construction destruction

		public QuestionScale( Question inBaseQues ) : base( inBaseQues ) {}

		/// <summary>
		/// Calls the base detach first, then drops the four control references, so a later Render
		/// must rebuild them through InitRender.
		/// </summary>
		protected override void DetachSpecific()
		{
			base.DetachSpecific();

			mTrackBar = null;
			mLabelCurrRate = null;
			mLableLow = null;
			mLableHigh = null;
		}
		#endregion
		#region Render

		/// <summary>
		/// InitRender builds the controls and UpdateRender loads texts, range and the stored value
		/// before anything is added to AnswerPanel. The track bar is brought to the front so it
		/// draws above any overlapping label, and DoRelayout then positions everything.
		/// </summary>
		public override void Render()
		{
			InitRender();
			UpdateRender();
			
			AnswerPanel.Controls.Add( mLableHigh );
			AnswerPanel.Controls.Add( mLableLow );
			AnswerPanel.Controls.Add( mTrackBar );
			AnswerPanel.Controls.Add( mLabelCurrRate );

			mTrackBar.BringToFront();
			DoRelayout( null );
		}

		private void InitRender()
		{
			base.Render();

			mLableLow = Collector.Create( new Label() ); 
			mLableHigh = Collector.Create( new Label() ); 
			mLabelCurrRate = Collector.Create( new Label() ); 
			mLableLow.UseMnemonic = false;
			mLableHigh.UseMnemonic = false;
			mLabelCurrRate.UseMnemonic = false;
			mTrackBar = new TrackBar();
			mTrackBar.ValueChanged += new EventHandler( answerChanged );
			
			mLableLow.Font = mLableHigh.Font = mLabelCurrRate.Font = AnswerFont;
			mLableLow.TextAlign = ContentAlignment.TopLeft;
			mLableLow.RightToLeft = RightToLeft.No;
			mLableLow.Left = 5;
			// In right-to-left mode the high label keeps its default alignment, and the track bar
			// is forced left-to-right so its minimum end stays on the left beside the low label.
			if ( !RTL )
			{
				mLableHigh.TextAlign = ContentAlignment.TopRight;
			}
			mTrackBar.Left = 5;
			mTrackBar.Height = Scaler.GetFactorY( 45 ); 
			if ( RTL )
			{
				mTrackBar.RightToLeft = RightToLeft.No;
			}
			mLabelCurrRate.Left = 5;
		}

		protected override int ReArrangeAnswerPanel( RearrangeArgs inArgs )
		{
			return ReArrangeControls();
		}

		/// <summary>
		/// Stacks the controls top-down: the low and high labels share one row as half-width
		/// columns, the track bar sits under the taller of them, and the current-rate label sits
		/// below that. With a scale factor of 1 and MaxWidth 200, the low label sits at x 5 with
		/// width 85 and the high label at x 116 with width 89.
		/// </summary>
		public int ReArrangeControls()
		{
			int PrefferedHeight = -1;
			int CurrTop = Scaler.GetFactorY( 5 );

			mLableLow.Location = new Point( 5, CurrTop );
			mLableHigh.Location = new Point( MaxWidth/2 + Scaler.GetFactorX( 16 ), CurrTop );

			mLableLow.MinimumSize = mLableLow.MaximumSize = new Size( MaxWidth/2 - Scaler.GetFactorX( 15 ), 0 );
			mLableHigh.MinimumSize = mLableHigh.MaximumSize = new Size( MaxWidth/2 - Scaler.GetFactorX( 16 ) + Scaler.GetFactorX( 5 ), 0 );
			// Equal minimum and maximum widths with a zero maximum height let AutoSize grow each
			// label downward to fit wrapped text while its width stays fixed.
			mLableLow.AutoSize = mLableHigh.AutoSize = true;
			
			mTrackBar.Width = MaxWidth;
			mTrackBar.Location = new Point( 5, MaxBottomLabels() + CurrTop );

			mLabelCurrRate.Width = MaxWidth;
			mLabelCurrRate.Location = new Point( 5, mTrackBar.Bottom + Scaler.GetFactorY( 2 ) );

			PrefferedHeight = mLabelCurrRate.Bottom + CurrTop;

			return PrefferedHeight;
		}

		private void UpdateCurrRateLabel()
		{
			mLabelCurrRate.Text = ResMgr.GetString( PocketQuestion.eQuestionStrings.QuestionScaleCurrRate ) + mTrackBar.Value.ToString();
		}

		/// <summary>
		/// Writes to the answer only once mRendered is set, and clears any error message on every
		/// change.
		/// </summary>
		private void answerChanged( object sender, EventArgs e )
		{
			if ( mRendered )
			{
				CurrSubjectAnswer.NumAnswer = mTrackBar.Value;
				UpdateCurrRateLabel();
				ErrorMsg = string.Empty;
			}
		}
#endregion
		#region Navigation Methods

		public override void Enter( bool inFromRender )
		{
			base.Enter( inFromRender );
		}
		#endregion


		public override void UpdateRender()
		{
			int Gap = Scaler.GetFactorY( 5 );

			mLableLow.Text = mLogicQuestion.TranslatedLowerText;
			mLableHigh.Text = mLogicQuestion.TranslatedUpperText;

			// The handler is detached so that setting Minimum, Maximum and Value does not fire it
			// midway. It then runs once directly, and is reattached afterwards.
			mTrackBar.ValueChanged -= new EventHandler( answerChanged );
			mTrackBar.Minimum = (int)mLogicQuestion.RangeMin;
			mTrackBar.Maximum = (int)mLogicQuestion.RangeMax;
			mTrackBar.LargeChange = 1;
			// Defaults to the smaller range end, so RangeMin 10 and RangeMax 1 give 1. A non-empty
			// stored answer replaces this value, and if reading that answer throws, the default is
			// kept.
			int InitValue = Math.Min( (int)mLogicQuestion.RangeMin, (int)mLogicQuestion.RangeMax );
			try
			{
				InitValue = !CurrSubjectAnswer.IsEmpty() ? CurrSubjectAnswer.NumAnswer : InitValue;
			}
			catch ( Exception exp )
			{
				exp.ToString();
			}
			mTrackBar.Value = InitValue;
			answerChanged( this, EventArgs.Empty );
			mTrackBar.ValueChanged += new EventHandler( answerChanged );

			UpdateCurrRateLabel();
		}
#region Validation
		protected override void UpdateErrorMsgNew()
		{
			// Sets the error only for an unanswered question that disallows nulls; otherwise
			// ErrorMsg is left unchanged.
			if ( !WasAnswered && !mLogicQuestion.AllowNull )
			{
				ErrorMsg = ResMgr.GetString( eQuestionStrings.QuestionsErrMsgNotAnswered );
			}
		}
#endregion
		/// <summary>
		/// Both labels share the same top, so comparing heights picks the label with the lower
		/// bottom edge.
		/// </summary>
		private int MaxBottomLabels()
		{
			int Max = mLableLow.Bottom;
			if ( mLableLow.Height < mLableHigh.Height )
			{
				Max = mLableHigh.Bottom;
			}
			return Max;
		}


	}
}
