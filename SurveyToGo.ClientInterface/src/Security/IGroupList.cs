/*
 * Declares a changeable list of groups. Add and Remove return a bool, AddFromList loads a whole
 * IGroups collection, and the contents can be exported as IGroups or as an array.
 */
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Security
{
	public interface IGroupList
	{
		void	Clear();
		int		Count { get; }
    
		bool    Add(IGroup inGroup);
	    
		bool	Remove(IGroup inGroup);

		IGroups	GetGroups();
		
		IGroup[] ToArray();

		void AddFromList(IGroups inUsers);
	}
}
