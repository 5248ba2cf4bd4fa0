/*
 * Declares no members; implementing it means implementing IPropsCollection.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface IBaseSubjectProps : IPropsCollection
	{
	}
}
