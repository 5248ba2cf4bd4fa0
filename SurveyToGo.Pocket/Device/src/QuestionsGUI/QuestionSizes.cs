namespace SurveyToGo.QuestionsGUI
{
	/// <summary>
	/// This class contains sizes of Question objects on Pocket PC. 
	/// Defined as constants instead of enumerator so that compiler handles! plus and minus correctly...
	/// </summary>
	class QuestionSizes
	{
		/// <summary>
		/// Some question objects, e.g. Question label, start in the top-left 
		/// corner of a question section, but they do not exactly have the coordinates of 0,0. If this is the case, this constant shoudl be used, 
		/// incremented to the x coordinate of the top-left corner.
		/// </summary>
		public const int kDeltaFromLeft = 5;

		/// <summary>
		/// Some question objects, e.g. Question label, start in the top-left 
		/// corner of a question section, but they do not exactly have the coordinates of 0,0. If this is the case, this constant shoudl be used, 
		/// incremented to the y coordinate of the top-left corner.
		/// </summary>
		public const int kDeltaFromTop = 2;

		/// <summary>
		/// How much should the Error label be lower than Question label.
		/// </summary>
		public const int kErrorLabelQuestionLabelDiff = 3;

		/// <summary>
		/// How much should the UserControl be lower than the lower label : Question label of error label.
		/// </summary>
		public const int kAnswerPanelErrorLabelOrQuestionLabelDiff = 3;

		/// <summary>
		/// How much should the Label Question be above the bottom 
		/// </summary>
		public const int kQuestionLabelBottomDiff = 1;

		/// <summary>
		/// How much should the Label Question be above the bottom 
		/// </summary>
		public const int kQuestionBottomDiff = 4;

		/// <summary>
		/// How much should the Label Question be above the bottom, only for the text answer
		/// </summary>
		public const int kQuestionLabelBigBottomDiff = 10;
	}
}
