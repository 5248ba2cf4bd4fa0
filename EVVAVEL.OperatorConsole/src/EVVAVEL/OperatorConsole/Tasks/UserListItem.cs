using SurveyToGo.ClientInterface.Security;

namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>A user in a list or combo, shown by its name.</summary>
	public class UserListItem
	{
		private IUser mUser;

		public UserListItem(IUser inUser)
		{
			mUser = inUser;
		}

		public IUser User
		{
			get { return mUser; }
		}

		public override string ToString()
		{
			return mUser.Name;
		}
	}
}
