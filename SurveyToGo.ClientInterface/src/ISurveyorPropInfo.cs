namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// One extra property of surveyors; Flags, PropType and KnownType are the stored numbers.
	/// </summary>
	public interface ISurveyorPropInfo
	{
		int ID { get; }
		string PropName { get; }
		string CodeName { get; }
		int Flags { get; }
		int PropType { get; }
		int ValueListID { get; }
		short KnownType { get; }
		bool Active { get; }
	}
}
