namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The kind of response a question takes, which decides the response property of a result
	/// answer that applies (Response for SingleAnswer, MultiAnswer for MultiAnswer, MultiResponse
	/// for SingleAnswerAndTopics, StringResponse for Open, and so on).
	/// </summary>
	public enum eResponseType
	{
		Unknown,
		SingleAnswer,
		SingleAnswerAndTopics,
		MultiAnswer,
		Open,
		MultiText,
		YesNo,
		Numeric,
		MultiInteger,
		Decimal,
		MultiDecimal,
		DateTime,
		MultiDateTime,
		TimeSpan,
		MultiTimeSpan,
		Phone,
		Barcode,
		Image,
		Location,
		Section
	}
}
