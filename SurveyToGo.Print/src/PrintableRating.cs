/*
 * Prints rating answers with a blank after each number by changing the numbering template, so
 * answer 3 is drawn as "3. _____ " before its text.
 */
using System.Drawing.Printing;
using SurveyToGo.Logic;

namespace SurveyToGo.Print
{
	public class PrintableRating : PrintableQuestion
	{
		public PrintableRating(Question inBaseQuestion, int inIterationID)
			:base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
		{
			AnswerNumberingText  = "{0}. _____ ";
			InstructionText = "Please use the lines to fill up the rating";
			if (EffectiveRTL) 
			{
				InstructionText = "השתמש/י בקווים כדי למלא בהם את הדירוג";
			}

		}

	}
}
