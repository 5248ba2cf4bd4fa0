namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// Reports the platform the library was built for.
	/// For WinMobile devices, POCKETPC will be set.
	/// </summary>
	public static class GeneralInfo
	{
		public static bool IsPPC
		{
			get
			{
#if POCKETPC
				return true;
#else
				return false;
#endif
			}
		}
		public static bool IsWeb
		{
			get
			{
#if POCKETPC
				return false;
#else
				return true;
#endif
			}
		}
		public static bool IsPPCOnly
		{
			get
			{
#if POCKETPC && !WEBSERVER && !WEBUI
				return true;
#else
				return false;
#endif
			}
		}
		public static bool IsWebOnly
		{
			get
			{
#if !POCKETPC || WEBSERVER || WEBUI
				return true;
#else
				return false;
#endif

			}
		}
		public static bool IsINETInstall
		{
			get
			{
#if SUPPORTREGISTRATION
				return true;
#else
				return false;
#endif
			}
		}
	}
}
