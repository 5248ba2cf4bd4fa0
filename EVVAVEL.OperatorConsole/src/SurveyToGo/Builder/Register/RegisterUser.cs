using SurveyToGo.ControlLib;

namespace SurveyToGo.Builder.Register
{
	/// <summary>
	/// The registration's answer to the console: whether its registration and buying options are
	/// offered. The designer checks product keys (RegisterForm) only on a key install; an internet
	/// install (built with SUPPORTREGISTRATION) registers and buys through the user's account
	/// instead, so only there are these options shown.
	/// </summary>
	public static class RegisterUser
	{
		public static bool ShowRegisterOption()
		{
			return GeneralInfo.IsINETInstall;
		}
	}
}
