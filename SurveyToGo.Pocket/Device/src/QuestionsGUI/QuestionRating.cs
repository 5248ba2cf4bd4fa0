using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket;
using SurveyToGo.Logic;

namespace SurveyToGo.QuestionsGUI
{
    public sealed class QuestionRating : PocketQuestion
    {
        #region private members

        private ListViewRating mListViewRating;

        #endregion private members

        #region constructors

        public QuestionRating(Question inBaseQues): base(inBaseQues)
        {
        }

        #endregion constructors


        #region Base Class Override Methods

        protected override void DetachSpecific()
        {
            base.DetachSpecific();
            mListViewRating = null;
        }

        #region render

        /// <summary>
        /// this method initiales the rendering of the list of answers
        /// </summary>
        private void InitRender()
        {
            mListViewRating = new ListViewRating();
            mListViewRating.ListView.BorderStyle = BorderStyle.FixedSingle;
            mListViewRating.RightAlign = this.RTL;

            mListViewRating.Location = Scaler.CreatePoint(5, 2);
        }

        public override void Render()
        {
            // The base render runs first so AnswerPanel exists before the rating list is added to
            // it.
            base.Render();

            // Init the method
            InitRender();

            // display the previous choice from the subject
            int[] selectedAnswers = CurrSubjectAnswer.ChoicesIDs;

            if (selectedAnswers != null)
            {
                // holder of the answer
                Answer ans;

                // in here only display the exact choice from the db
                foreach (int selAns in selectedAnswers)
                {
                    // IDs no longer found among the answers, or whose answer is hidden, are
                    // skipped.
                    Answers.FindByID(selAns, out ans);
                        if (ans != null && !InvisibleAnswerIndices.Contains(ans.Index))
                    {
                        mListViewRating.AddItemChecked(ans.FinalText, ans.ID, ans.NotSelectable);
                    }
                }
            }


            // Add all the other answers that didn't exist in the previous choice
            foreach (Answer ans in Answers)
            {
                // if they don't exist in the previous order, add them at the end in the order they are in the db
                if ((selectedAnswers == null || System.Array.IndexOf<int>(selectedAnswers, ans.ID) == -1) && !InvisibleAnswerIndices.Contains(ans.Index))
                {
                    mListViewRating.AddItem(ans.FinalText, ans.ID, ans.NotSelectable);
                }

            }


            // Stores the current order straight away, so the answer reflects the list as shown
            // even if the user never reorders it.
            CollectRating();

            // The handler is hooked after the initial fill so that adding items does not fire it.
            mListViewRating.OrderChange += new System.EventHandler(answerChanged);

            AnswerPanel.Controls.Add(mListViewRating);

            DoRelayout();
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }
        public int ReArrangeControls()
        {

          mListViewRating.Width = MaxWidth -5;


            // The list takes the requested height less a small scaled margin.
            mListViewRating.Height = QuestionAnswerRequestedSize - Scaler.GetFactorY(4);

            return mListViewRating.Bottom;
        }
          
        #endregion render

        #endregion

        #region Private methods

        private void answerChanged(object sender, System.EventArgs e)
        {
            // Ignores order changes raised before rendering has finished.
            if (mRendered)
            {
                CollectRating();
            }
        }
        //Collecting ratings...

        private void CollectRating()
        {

            // The list's item tags in display order become the saved ranking.
            CurrSubjectAnswer.ChoicesIDs = mListViewRating.Tags;
            CurrSubjectAnswer.ScaleID = mLogicQuestion.ScaleID;

        }
        #endregion private methodss

        #region other

        protected override void UpdateErrorMsgNew()
        {
            //- selection must be between x and y
            if (this.WasAnsweredCorrectly == false)
            {
                string InvalidAnswerSurveyString = UILogic.GetSurveyText(this.ObneVan, eUIPartsSubType.QuestionsErrMsgSelectBetween);
                // The survey's message text is used as a format string; if it has bad
                // placeholders, the built-in resource message is used instead.
                try
                {
                    ErrorMsg = string.Format(InvalidAnswerSurveyString, mLogicQuestion.RangeMin , mLogicQuestion.RangeMax);
                }
                catch
                {
                    ErrorMsg = string.Format(SurveyToGo.Resources.ResMgr.GetString(eQuestionStrings.QuestionsErrMsgSelectBetween), mLogicQuestion.RangeMin, mLogicQuestion.RangeMax);
                }
            }
        }

        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                //if its not graded then return true
                return this.IsQuestionWithNoAnswersTopics || ((CurrSubjectAnswer.NumOfChoices >= mLogicQuestion.RangeMin) && (CurrSubjectAnswer.NumOfChoices <= mLogicQuestion.RangeMax));
            }//end get wasansweredcorrectly            
        }//end bool
        #endregion other
    }
}
