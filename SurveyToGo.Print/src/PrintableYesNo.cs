/*
 * Prints a yes/no question by adding two answers to the copied answer list. They are indexed 0 and
 * 1, so they print as 1 and 2, and their wording follows the text direction.
 */
using System;
using System.Drawing.Printing;
using SurveyToGo.Logic;

namespace SurveyToGo.Print
{
	public class PrintableYesNo : PrintableQuestion
	{
		public PrintableYesNo(Question inBaseQuestion, int inIterationID)
			: base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
		{
			InstructionText = "Please circle the selected answer.";
			if (EffectiveRTL) 
			{
				InstructionText = "הקף/י בעיגול את התשובה הרצויה";
			}
			Answer ans = new Answer();
			ans.QuestionID = ID;
			ans.Index = 0;
			ans.Text = EffectiveRTL ? "כן" : "Yes";
			Answers.Add(ans);
			
			ans = new Answer();
			ans.Text = EffectiveRTL ? "לא" : "No";
			ans.Index = 1;
			ans.QuestionID = ID;
			Answers.Add(ans);
		}
	}
}
