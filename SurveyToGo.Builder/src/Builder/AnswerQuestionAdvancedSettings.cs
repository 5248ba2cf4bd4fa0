/*
 * Holds the clear-invisible choice of an answer question as a three-state value for editing, and
 * converts it to and from the question's pair of override flag and boolean. LoadFromQuestion fills
 * the field from a question and SetToQuestion writes it back. Each then passes the same question
 * to the base class, so the inherited settings move in the same call.
 */
namespace SurveyToGo.Builder
{
    public class AnswerQuestionAdvancedSettings : BasicQuestionAdvnacedSettings
    {

        #region Properties

        //----------------------------------------------------
        private eInheritTrueFalse mClearInvisible;
        [System.ComponentModel.DefaultValue(eInheritTrueFalse.Inherit)]
        [System.ComponentModel.Category("3. Execute")]
        [System.ComponentModel.Description("Clear Invisible Answer/Topic Values")]
        public eInheritTrueFalse ClearInvisible
        {
            get { return mClearInvisible; }
            set { mClearInvisible = value; }
        }
        #endregion

        #region Methods

        //----------------------------------------------------
        public override void LoadFromQuestion(SurveyToGo.Logic.Question inQuestion)
        {
            // Only an explicit override gives True or False. For example, override true with
            // ClearInvisible false loads as False, while override false loads as Inherit whatever
            // ClearInvisible holds.
            if (inQuestion.OverrideSurveyClearInvisible == true)
            {
                mClearInvisible = inQuestion.ClearInvisible == true ? eInheritTrueFalse.True : eInheritTrueFalse.False;
            }
            else
            {
                mClearInvisible = eInheritTrueFalse.Inherit;
            }
            base.LoadFromQuestion(inQuestion);
        }

        //----------------------------------------------------
        public override void SetToQuestion(SurveyToGo.Logic.Question ioQuestion)
        {
            // Inherit clears only the override flag and leaves the question's ClearInvisible as it
            // was; choosing True or False later writes it again.
            if (mClearInvisible == eInheritTrueFalse.Inherit)
            {
                ioQuestion.OverrideSurveyClearInvisible = false;
            }
            else
            {
                ioQuestion.OverrideSurveyClearInvisible = true;
                ioQuestion.ClearInvisible = (mClearInvisible == eInheritTrueFalse.True) ? true : false;
            }

            base.SetToQuestion(ioQuestion);
        }

        #endregion
    }
}
