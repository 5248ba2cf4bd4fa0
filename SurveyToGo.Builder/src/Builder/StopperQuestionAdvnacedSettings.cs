/*
 * Edits the two display options of a stopper question and copies them between a question and this
 * object. LoadFromQuestion reads SmallRender and IsSigleStopper before the base load, and
 * SetToQuestion writes them before the base save. The topic-level settings, including the
 * clear-invisible choice, are then handled by TopicsQuestionAdvancedSettings on the same question.
 */
namespace SurveyToGo.Builder
{
    public class StopperQuestionAdvnacedSettings : TopicsQuestionAdvancedSettings
    {
        #region Private

        //----------------------------------------------------

        private bool mSmallRender;
        private bool mIsSigleStopper;

        #endregion

        #region Properties

        //----------------------------------------------------

        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Small Mode Render")]
        [System.ComponentModel.Category("4. Display")]
        public bool SmallRender
        {
            get { return mSmallRender; }
            set { mSmallRender = value; }
        }

        //----------------------------------------------------
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Use single stopper")]
        [System.ComponentModel.Category("4. Display")]
        public bool IsSigleStopper
        {
            get { return mIsSigleStopper; }
            set { mIsSigleStopper = value; }
        }
        #endregion

        #region Methods

        //----------------------------------------------------
        public override void LoadFromQuestion(SurveyToGo.Logic.Question inQuestion)
        {
            // Both flags are copied as plain booleans, so a save after an unedited load writes the
            // same values back.
            mSmallRender = inQuestion.SmallRender;
            mIsSigleStopper = inQuestion.IsSigleStopper;       
            base.LoadFromQuestion(inQuestion);
        }
        //----------------------------------------------------
        public override void SetToQuestion(SurveyToGo.Logic.Question ioQuestion)
        {
            ioQuestion.SmallRender = mSmallRender;
            ioQuestion.IsSigleStopper = mIsSigleStopper;
            base.SetToQuestion(ioQuestion);
        }
        #endregion
    }
}
