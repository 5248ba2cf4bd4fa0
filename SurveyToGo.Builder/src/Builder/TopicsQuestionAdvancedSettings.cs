/*
 * Adds the three-state clear-invisible option to the basic question settings for questions that
 * have topics, and is the base of the counter and stopper settings. It stores Inherit, True or
 * False and maps them to and from the question's override flag and boolean. LoadFromQuestion and
 * SetToQuestion each end by calling the base class.
 */
using System.ComponentModel;

namespace SurveyToGo.Builder
{
    public class TopicsQuestionAdvancedSettings : BasicQuestionAdvnacedSettings
    {
        #region Properties

        //----------------------------------------------------
        private eInheritTrueFalse mClearInvisible;
        [DefaultValue(eInheritTrueFalse.Inherit)]
        [Category("3. Execute")]
        [Description("Clear Invisible Answer/Topic Values")]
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
            // Override off loads as Inherit whatever ClearInvisible holds, and override on with
            // ClearInvisible true loads as True.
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
            if (mClearInvisible == eInheritTrueFalse.Inherit)
            {
                ioQuestion.OverrideSurveyClearInvisible = false;
            }
            else
            {
                // Saving True writes override true and ClearInvisible true, and saving False
                // writes override true and ClearInvisible false.
                ioQuestion.OverrideSurveyClearInvisible = true;
                ioQuestion.ClearInvisible = (mClearInvisible == eInheritTrueFalse.True) ? true : false;
            }
            base.SetToQuestion(ioQuestion);
        }

        #endregion
    }
}
