/*
 * Pairs the text a rule choice shows with the rule format it stands for. ToString returns only the
 * display text, so a control listing items by ToString shows that.
 */
using System.Windows.Forms;


namespace SurveyToGo.Builder.RuleBuilder
{
    public class RuleItem
    {
        protected string mDisplay;
        protected string mRuleFormat;

        public RuleItem(string inDisplay, string inRuleFormat)
        {
            mDisplay = inDisplay;
            mRuleFormat = inRuleFormat;
        }

        public override string ToString()
        {
            return mDisplay;
        }

        public string RuleFormat
        {
            get
            {
                return mRuleFormat;
            }
        }
    }
}
