namespace SurveyToGo.ClientInterface.Execution
{
	/// <summary>
	/// Runs a survey on this client.
	/// </summary>
	public interface IClientExecuter
	{
	}
}
