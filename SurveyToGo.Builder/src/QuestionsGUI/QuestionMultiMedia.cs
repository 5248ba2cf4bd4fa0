/*
 * Question view for showing multimedia attachments rather than collecting an answer. It lays out
 * back and next image buttons, a caption label and a white content panel inside AnswerPanel. The
 * current item is tracked by mCurrIdx, which the two buttons step by one before refreshing the
 * buttons and the shown item. Render must run InitRender before the controls are added, and
 * ReArrangeAnswerPanel positions them for left-to-right or right-to-left layouts. The question
 * always reports itself answered and correct, and detaching disposes the image list built at
 * render time.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.Resources;

namespace SurveyToGo.QuestionsGUI
{
	public sealed class QuestionMultimedia : PocketQuestion
	{
	
		#region Members
		
		/// <summary>
		/// Controls are recreated by each Render through Collector and released in DetachSpecific.
		/// </summary>
		private ImageButton mBtnBack;
		private ImageButton mBtnNext;
		private Panel mMainPanel;
		private ImageList mImgList;
		private Label mLabel;

		/// <summary>
		/// Starts at -1, before any item; only the back and next click handlers change it.
		/// </summary>
		private int mCurrIdx = -1;
		
		#endregion Members

		#region ctor

		public QuestionMultimedia(Question inBaseQues) : base(inBaseQues)
		{
		}

		#endregion ctor

		#region Caliburn calls

		protected override void DetachSpecific()
		{
			base.DetachSpecific();
			mBtnBack = null;
			mBtnNext=null;
			
			mMainPanel = null;
			
			// Only the image list is disposed here; the controls made through Collector are just
			// dropped.
			if(mImgList != null)
			{
				mImgList.Dispose();
				mImgList = null;
			}
			mLabel = null;
		}

		#endregion

		#region Render

		private void InitRender()
		{
			base.Render();

			// A new list each render; the order of the four Add calls fixes indexes 0 and 1 for
			// the back button and 2 and 3 for the next button.
			mImgList = new ImageList();
			mImgList.Images.Add(new Bitmap(Assembly.
				GetExecutingAssembly().
				GetManifestResourceStream("SurveyToGo.Builder.Resources.icoBack02White.bmp")));
			mImgList.Images.Add(new Bitmap(Assembly.
				GetExecutingAssembly().
				GetManifestResourceStream("SurveyToGo.Builder.Resources.icoBack02GrayWhite.bmp")));
			mImgList.Images.Add(new Bitmap(Assembly.
				GetExecutingAssembly().
				GetManifestResourceStream("SurveyToGo.Builder.Resources.icoFwdWhite.bmp")));
			mImgList.Images.Add(new Bitmap(Assembly.
				GetExecutingAssembly().
				GetManifestResourceStream("SurveyToGo.Builder.Resources.icoFwdGrayWhite.bmp")));

			mBtnNext = Collector.Create(new ImageButton());
			mBtnNext.Size = Scaler.SmallIconSize;
			mBtnNext.Top = Scaler.GetFactorY(2);
			// Normal and pressed states share one bitmap; only the disabled state has its own.
			mBtnNext.Image =mBtnNext.PressedImage =  mImgList.Images[2];
			mBtnNext.DisabledImage = mImgList.Images[3];
			mBtnNext.Click += new EventHandler(mBtnNext_Click);

			
			mBtnBack = Collector.Create(new ImageButton());
			mBtnBack.Size = Scaler.SmallIconSize;
			mBtnBack.Top = Scaler.GetFactorY(2);
			mBtnBack.Image = mBtnBack.PressedImage = mImgList.Images[0];
			mBtnBack.DisabledImage = mImgList.Images[1];
			mBtnBack.Click += new EventHandler(mBtnBack_Click);
			
			mLabel = Collector.Create(new Label());
			mLabel.Font = AnswerFont;
			mLabel.Top = Scaler.GetFactorY(2);

			mMainPanel = Collector.Create(new Panel());
			
			mMainPanel.Left = Scaler.GetFactorX(5);
			// Provisional top; ReArrangeControls moves the panel below whichever of label and
			// buttons is lower.
			mMainPanel.Top = mBtnBack.Bottom + Scaler.GetFactorY(2);
			mMainPanel.BackColor = Color.White;
			
			InitPicCollector();
		}
			
		/// <summary>
		/// Sets events of collector
		/// </summary>
		private void InitPicCollector()
		{
		}
		#region events from collector

		private void MultiMedia_Changed(string inPath, string inOldPath)
		{
			// Changes and removals refresh while keeping the current index; a newly created file
			// refreshes without it.
			RefreshMe(true);
		}

		private void MultiMedia_FileRemoved(string inPath)
		{
			RefreshMe(true);
		}

		private void MultiMedia_FileCreated(string inPath)
		{
			RefreshMe(false);
		}

		private void RefreshMe(bool inRememberIndex)
		{
		}
		#endregion events from collector

		public override void Render()
		{
			InitRender();

			AnswerPanel.Controls.Add(mBtnBack);
			AnswerPanel.Controls.Add(mBtnNext);
			AnswerPanel.Controls.Add(mMainPanel);
			AnswerPanel.Controls.Add(mLabel);
			
			// Order matters: the attachment list is built before an item is shown, and the buttons
			// are refreshed after.
			BuildQuestAttach();
			ShowMultimediaItemFromList();
			RefreshNavButtons();
			
			base.DoRelayout(null);
		}

		protected override int ReArrangeAnswerPanel(PocketQuestion.RearrangeArgs inArgs)
		{
			return ReArrangeControls();
		}
		
        private int ReArrangeControls()
        {
            int retVal = 0;

            // RTL puts both buttons at the left with the label at the right; the other branch
            // mirrors this, e.g. MaxWidth 240, button width 16 and a factor of 5 give next at 219
            // and back at 198.
            if(this.RTL)
            {
                mBtnBack.Left = Scaler.GetFactorX(5);
                mBtnNext.Left = mBtnBack.Right + Scaler.GetFactorX(5);
            
                mLabel.Left = MaxWidth - mLabel.Width - Scaler.GetFactorX(5);
            }
            else
            {
                mBtnNext.Left = MaxWidth - mBtnNext.Width - Scaler.GetFactorX(5);
                mBtnBack.Left = mBtnNext.Left - mBtnBack.Width - Scaler.GetFactorX(5);

                mLabel.Left = Scaler.GetFactorX(5);
            }
			
			// Keeps the label at least 16 scaled units tall so the panel below it clears the text.
			mLabel.Height = Math.Max(mLabel.Height,Scaler.GetFactorY(16));

			mMainPanel.Top = Math.Max(mLabel.Bottom, mBtnBack.Bottom) + Scaler.GetFactorY(2);
			mMainPanel.Width = MaxWidth - Scaler.GetFactorX(5);
			// The height is chosen so the panel's bottom equals QuestionAnswerRequestedSize, which
			// is therefore the value returned.
			mMainPanel.Height = this.QuestionAnswerRequestedSize - mMainPanel.Top;
            
			retVal = mMainPanel.Bottom;
			return(retVal);
		}

		#endregion Render

		#region Answer Validation



		public override bool WasAnswered
		{
			get
			{
				// Reported as answered unconditionally, since the view takes no input.
				return(true);
			}
		}
        
        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                // No specific validation applies, so the answer is always correct.
                bool wasGood = true;

                return(wasGood);
            }
        } 

		#endregion Answer Validation 
		#region events
		#region For multimedia show pic

		#region navigation - Answers - SPR#3013
		/// <summary>
		/// Shows the pic from QTattach list with hte defined index
		/// </summary>
		private void ShowMultimediaItemFromList()
		{
		}
		#endregion navigation - Answers - SPR#3013

		private void RefreshNavButtons()
		{
			
		}

		private void BuildQuestAttach()
		{
		
		}

		#endregion For multimedia show pic
		#region navigation - Answers - SPR#3013
		private void mBtnNext_Click(object sender, EventArgs e)
		{
			// Steps forward, then refreshes the buttons before showing the item; the back handler
			// does the same in reverse.
			mCurrIdx ++;
			RefreshNavButtons();
			ShowMultimediaItemFromList();
		}

		private void mBtnBack_Click(object sender, EventArgs e)
		{
			mCurrIdx --;
			RefreshNavButtons();
			ShowMultimediaItemFromList();
		}
		#endregion navigation - Answers - SPR#3013
		#endregion events

	}
}
