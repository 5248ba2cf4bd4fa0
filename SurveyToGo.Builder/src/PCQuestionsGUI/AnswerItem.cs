/*
 * Wraps a Logic.Answer so that list controls show its FinalText through ToString, and exposes the
 * answer and its ID.
 */
using System.Windows.Forms;

namespace SurveyToGo.PCQuestionsGUI
{
	public class AnswerItem
	{
		protected Logic.Answer mAnswer;
		public AnswerItem(Logic.Answer inAnswer)
		{
			mAnswer = inAnswer;
		}
		
		public override string ToString()
		{
			return mAnswer.FinalText;
		}
		
		public int AnswerId
		{
			get
			{
				return mAnswer.ID;
			}
		}
		
		public Logic.Answer Answer
		{
			get
			{
				return mAnswer;
			}
		}
	}
}
