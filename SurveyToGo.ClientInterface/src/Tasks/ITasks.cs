/*
 * Read-only task collection, indexed by position or name, with lookup by integer ID.
 */
namespace SurveyToGo.ClientInterface.Tasks
{
	public interface ITasks : SurveyToGo.ClientInterface.Base.ISTGEnumBase
	{
		ITask this[int inIdx] {get;}
		ITask this[string inName] {get;}
		ITask GetTaskByID(int inID);
	}
}
