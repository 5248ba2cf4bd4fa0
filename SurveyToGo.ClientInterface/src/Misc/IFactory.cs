namespace SurveyToGo.ClientInterface.Misc
{
	/// <summary>
	/// A factory of API objects of one kind (see eFactoryType); cast it to that factory's
	/// interface.
	/// </summary>
	public interface IFactory
	{
	}
}
