/*
 * Declares a changeable list of users with the same shape as IGroupList: bool Add and Remove, bulk
 * loading from IUsers, and export as IUsers or as an array.
 */
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Security
{
	public interface IUserList
	{
		void	Clear();
		int		Count  { get; }

		bool					Add(IUser inUser);
		bool					Remove(IUser inUser);

		IUsers					GetUsers();
		IUser[]					ToArray();

		void AddFromList(IUsers inUsers);
	}
}
