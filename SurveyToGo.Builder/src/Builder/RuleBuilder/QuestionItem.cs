/*
 * Wraps a logic Question for list display, showing it as its one-based index and its text cut to
 * thirty characters, and hands back the wrapped question.
 */
namespace SurveyToGo.Builder.RuleBuilder
{
	public class QuestionItem
	{
		protected SurveyToGo.Logic.Question mQuestion;

		public QuestionItem(SurveyToGo.Logic.Question inQuestion)
		{
			mQuestion = inQuestion;
		}

    public override string ToString()
    {
      string strQText = mQuestion.mText;
      if(strQText.Length > 30)
      {
        strQText = strQText.Substring(0, 30);
        strQText += "...";
      }
      // A stored mIdx of 0 displays as "(1)".
      return string.Format("({0}) {1}", mQuestion.mIdx + 1, strQText);
    }

		public SurveyToGo.Logic.Question Question
		{
      get{return mQuestion;}
		}


	}
}
