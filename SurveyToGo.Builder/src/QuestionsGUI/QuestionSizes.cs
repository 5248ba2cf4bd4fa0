namespace SurveyToGo.QuestionsGUI
{
	/// <summary>
	/// This class defines the definition of laying out a question
	/// </summary>
	internal class QuestionSizes
	{
		#region CONST

		//This is defined by the screen render resolution.
		//These are the const y deltas in the layout
		public const int kDeltaFromLeft				= 5;
		/// <summary>
		/// Values are in unscaled units and pass through Scaler before use, as in the numeric box
		/// bounds.
		/// </summary>
		public const int kDeltaFromTop				= 2;
		public const int kErrorLabelQuestionLabelDiff			= 3;
		public const int kAnswerPanelErrorLabelOrQuestionLabelDiff	= 3;
		public const int kQuestionLabelBottomDiff		= 1;
		public const int kQuestionBottomDiff			= 4;
		public const int kQuestionLabelBigBottomDiff		= 10;

		#endregion
	}
}
