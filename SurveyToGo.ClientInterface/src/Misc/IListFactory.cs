namespace SurveyToGo.ClientInterface.Misc
{
	/// <summary>
	/// A factory of empty lists, as made by ISTGAPI.CreateListFactory; cast it to the list factory
	/// of the kind asked for.
	/// </summary>
	public interface IListFactory
	{
	}
}
