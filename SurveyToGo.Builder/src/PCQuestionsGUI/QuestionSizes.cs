/*
 * Shared pixel sizes for laying out question controls: constants, plus a few static fields that
 * change at run time. SetQuestionSize caps the question height at 600 and derives the height of
 * the text panel from it.
 */
using System.Drawing;

namespace SurveyToGo.PCQuestionsGUI
{
	internal class QuestionSizes
	{		
		public const int kTopBannerHeight = 64;
		public static int MaxQuestionHeight = 600;
		public static int MaxQuestionTextPanelHeight = 115;
		public const int kCheckBoxHeight = 18;

		public const int kDeltaFromLeft = 5;
		public const int kDeltaFromTop = 12;
		public const int kErrorLabelQuestionLabelDiff = 3;

		public const int kAnswerPanelErrorLabelOrQuestionLabelDiff = 3;
		public const int kQuestionLabelBottomDiff = 10;
		public const int kQuestionBottomDiff = 8;
		public static int kPCQuestionControlPanelsDelta = 2;
		public static int kPCQuestionControlDelta = 23;
		/// <summary>
		/// Set once when the type is initialised, from the two fields as they were then (2 + 23 =
		/// 25); later changes to those fields do not update it.
		/// </summary>
		public static int kPCQuestionControlLabelsDelta = 
			kPCQuestionControlPanelsDelta + kPCQuestionControlDelta;

		public static void SetQuestionSize(Size inNewSize)
		{
			MaxQuestionHeight = inNewSize.Height > 600 ? 600 : inNewSize.Height;
			// Examples: a height of 400 gives 400/4+15 = 115; a height of 800 is capped to 600,
			// which gives 165.
			MaxQuestionTextPanelHeight = MaxQuestionHeight / 4 + 15;
		}	
	}
}
