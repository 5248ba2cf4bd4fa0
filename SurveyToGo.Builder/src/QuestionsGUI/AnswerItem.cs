/*
 * Wraps an Answer for display, giving its final text as the item's text and exposing the Answer
 * and its ID.
 */
namespace SurveyToGo.QuestionsGUI
{
	using SurveyToGo;
	using SurveyToGo.Logic;

	/// ----------------------------------------------------------
	/// <summary>
	/// Class: AnswerItem ()
	/// </summary>
	///  
	public class AnswerItem
	{
		protected Answer mAnswer;

		public AnswerItem (Answer inAnswer)
		{
			mAnswer= inAnswer;
		}

		/// <summary>
		/// Reads FinalText on each call, so the shown text follows later changes to the Answer.
		/// </summary>
		public override string ToString ()
		{
			return mAnswer.FinalText;
		}


		public Answer Answer
		{
			get
			{
				return(mAnswer);
			}
		}

		public int AnswerId 
		{
			get
			{
				return(mAnswer.ID);
			}
		}
	}
}
