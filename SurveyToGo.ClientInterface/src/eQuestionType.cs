namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The type of a question as the client API shows it. SingleAnswer is the first member and the
	/// fallback for logic types that have no entry here.
	/// </summary>
	public enum eQuestionType
	{
		SingleAnswer,
		MultiAnswer,
		MultiAnswerWithinCategories,
		ThruQuestion,
		Open,
		Numeric,
		DateTime,
		Phone,
		Email,
		Barcode,
		Image,
		Video,
		Audio,
		Location,
		RecordLocations,
		Stopper,
		Section,
		Expression,
		MultiSelectTopics,
		InterViewerNumeric,
		NumericGrid,
		SingleSelectNumericGrid,
		DualNumericGrid,
		OpenEndedMultiple,
		WelcomeScreen,
		FinishScreen,
		Comment
	}
}
