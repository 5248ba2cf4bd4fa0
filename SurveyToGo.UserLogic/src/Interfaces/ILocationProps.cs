/*
 * A location property collection; LocationPropImpl gives -1 and an empty name when no data is
 * present.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface ILocationProps : IPropsCollection
	{
		int LocationID { get;}
		int LocationNum { get;}
		string LocationName { get;}
	}
}
