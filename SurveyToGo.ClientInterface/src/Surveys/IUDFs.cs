/*
 * Read-only collection of IUDF items, reachable by integer position or by string name.
 */
namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IUDFs : SurveyToGo.ClientInterface.Base.ISTGEnumBase
	{
		IUDF this[int inIdx] {get;}
		IUDF this[string inName] {get;}
	}
}
