/*
 * Exposes three display options of a counter question as editable properties and copies them
 * between a question and this object. LoadFromQuestion reads the three flags before the base load,
 * and SetToQuestion writes them before the base save. The topic-level settings, such as the
 * clear-invisible choice, are then handled by TopicsQuestionAdvancedSettings on the same question.
 * Each property only stores and returns its field, and the component-model attributes group them
 * under display with false as the default.
 */
namespace SurveyToGo.Builder
{
    public class CounterQuestionAdvnacedSettings : TopicsQuestionAdvancedSettings
    {
        #region Private

        //----------------------------------------------
        private bool mAllowManualInput;
        private bool mSmallRender;
        private bool mKeepCounterTimes;

        #endregion

        #region Properties

        //----------------------------------------------
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Store counter intervals")]
        [System.ComponentModel.Category("4. Display")]
        public bool KeepCounterTimes
        {
            get { return mKeepCounterTimes; }
            set { mKeepCounterTimes = value; }
        }
        //----------------------------------------------
        [System.ComponentModel.Category("4. Display")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Small Mode Render")]
        public bool SmallRender
        {
            get { return mSmallRender; }
            set { mSmallRender = value; }
        }
        //----------------------------------------------
        [System.ComponentModel.Category("4. Display")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Allow Manual Input")]
        public bool AllowManualInput
        {
            get { return mAllowManualInput; }
            set { mAllowManualInput = value; }
        }
        #endregion

        #region Methods

        //----------------------------------------------------
        public override void LoadFromQuestion(SurveyToGo.Logic.Question inQuestion)
        {
            // Values are copied straight across with no conversion, so a load followed by an
            // unedited save writes the same three flags back.
            mAllowManualInput = inQuestion.AllowManualInput;
            mSmallRender = inQuestion.SmallRender;
            mKeepCounterTimes = inQuestion.KeepCounterTimes;
            base.LoadFromQuestion(inQuestion);
        }
        //----------------------------------------------------
        public override void SetToQuestion(SurveyToGo.Logic.Question ioQuestion)
        {
            // Every field is written, so a save overwrites all three flags on the question even if
            // none was changed.
            ioQuestion.AllowManualInput = mAllowManualInput;
            ioQuestion.SmallRender = mSmallRender;
            ioQuestion.KeepCounterTimes = mKeepCounterTimes;
            base.SetToQuestion(ioQuestion);
        }
        #endregion
    }
}
