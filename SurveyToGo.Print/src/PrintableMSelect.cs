/*
 * Builds the multi-select instruction by formatting RangeMin and RangeMax into an English or
 * right-to-left template. For example, minimum 1 and maximum 3 give "(minimum: 1, maximum: 3)".
 */
using System;
using System.Drawing.Printing;
using SurveyToGo.Logic;

namespace SurveyToGo.Print
{
	public class PrintableMSelect : PrintableQuestion
	{
		public PrintableMSelect(Question inBaseQuestion, int inIterationID)
			:base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
		{
			string instructionText = "Please circle the selected answers (minimum: {0}, maximum: {1})";
			if (EffectiveRTL)
			{
				string selectText = "סמן/י עיגול סביב התשובות הרצויות";
				string minText = "מינימום:";
				string maxText = "מקסימום:";
				instructionText = selectText + " ({1}" + maxText + ", {0}" + minText + ") " + selectText;
				instructionText = selectText + " (" + minText + " {0}, " + maxText + " {1}) ";
			}
			InstructionText = String.Format(instructionText, RangeMin, RangeMax);
		}

	}
}
