/*
 * A subject property collection; SubjectPropImpl returns empty strings when it has no data.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface ISubjectProps : IPropsCollection
	{
		string Name { get;}
		string ID { get;}
	}
}
