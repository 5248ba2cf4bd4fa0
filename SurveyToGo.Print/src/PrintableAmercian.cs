/*
 * Sets the one-answer circling instruction for a single-choice printed question, switching to
 * right-to-left wording when the question is right-to-left; layout and drawing come entirely from
 * the base class.
 */
using System.Drawing.Printing;
using SurveyToGo.Logic;

namespace SurveyToGo.Print
{
	public class PrintableAmercian : PrintableQuestion
	{
		public PrintableAmercian(Question inBaseQuestion, int inIterationID)
			:base(inBaseQuestion,inBaseQuestion.Survey, inIterationID)
		{
			InstructionText = "Please circle the selected answer (only one answer allowed)";
			if (EffectiveRTL) 
			{
				string allowmentText = "(רק תשובה אחת מותרת)";
				string instructionText = "סמן/י עיגול סביב התשובה הרצויה";
				InstructionText = instructionText + " " + allowmentText;
			}
		}
	}
}
