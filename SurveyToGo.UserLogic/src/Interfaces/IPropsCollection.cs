/*
 * A set of DVar properties looked up by name, with a data flag, a count and the list of names.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface IPropsCollection
	{
		bool HasData { get;}
		int PropCount { get;}
		string[] PropNames { get;}

		DVar this[string inPropName] {get;}
	}
}
