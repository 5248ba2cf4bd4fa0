/*
 * A survey question type for multimedia that renders through the base question and always reports
 * itself as answered and as answered correctly. Render runs the base render before the relayout,
 * and rearranging the answer panel reports 0. A current-item index starts at -1, becomes 0 when
 * the attachment list is built, and is moved by the next and back handlers. Those handlers then
 * refresh the navigation buttons and show the item at that index, while the file change, creation
 * and removal handlers all go through RefreshMe.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.SsgLib;
using SurveyToGo.SurveyModel;


namespace SurveyToGo.PCQuestionsGUI
{
	/// <summary>
	/// Summary description for QuestionMultimedia.
	/// </summary>
	/// 
	public sealed class QuestionMultimedia : PocketQuestion
	{
        private System.Windows.Forms.Panel mMainPanel;
		private System.Windows.Forms.Label mLabel;
        private int mCurrIdx = -1;
        
		public QuestionMultimedia(Logic.Question inBaseQues) : base(inBaseQues)
		{
		}

		/// <summary>
		/// The base cleanup runs first, then the label reference is dropped.
		/// </summary>
		protected override void DetachSpecific()
		{
			base.DetachSpecific();
			mLabel = null;
		}

		//The main render call
		private void InitRender()
		{
            //init the base master wrap
            base.Render(); 
        }

		public override void Render()
		{
			//inits
			InitRender();

			//and lets layout
			this.DoRelayout(null);
		}

        private void InitPicCollector()
        {
            this.mMainPanel.Controls.Clear();
        }

        void MultiMedia_Changed(string inPath, string inOldPath)
        {
            RefreshMe(true);
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }

        /// <summary>
        /// Always yields 0, which ReArrangeAnswerPanel hands back to the base layout.
        /// </summary>
        private int ReArrangeControls()
        {
            int retVal = 0;

            return retVal;
        }

        public override bool WasAnswered
        {
            get
            {
                //we always were answered correctly....
               return true;
            }
        }

        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                //we always were answered correctly....
               bool ret = true;

                return ret;
            }
        }

        private void ShowMultimediaItemFromList()
        {
        }

        private void BuildQuestAttach()
        {
            mCurrIdx = 0;
        }

        private void RefreshNavButtons()
        {
        }

        /// <summary>
        /// File changes and removals pass true to keep the current index, while file creation
        /// passes false.
        /// </summary>
        private void RefreshMe(bool inRememberIndex)
        {
        }

        private void MultiMedia_FileRemoved(string inPath)
        {
            RefreshMe(true);
        }

        private void MultiMedia_FileCreated(string inPath)
        {
            RefreshMe(false);
        }

        #region Event Handlers for the Nav buttons

        /// <summary>
        /// The index moves first, so the navigation buttons and the shown item both reflect the new
        /// position.
        /// </summary>
        private void mBtnNext_Click(object sender, System.EventArgs e)
        {
            mCurrIdx++;

            RefreshNavButtons();

            ShowMultimediaItemFromList();
        }

        private void mBtnBack_Click(object sender, System.EventArgs e)
        {
            mCurrIdx--;

            RefreshNavButtons();

            ShowMultimediaItemFromList();
        }
        #endregion
    }
}
