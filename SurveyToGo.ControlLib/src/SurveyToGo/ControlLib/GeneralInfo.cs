/*
 * Exposes fixed platform flags; each property returns a hard-coded constant, so any branch that
 * tests them always takes the same path.
 */
namespace SurveyToGo.ControlLib
{
	public static class GeneralInfo
	{
		public static bool IsPPC
		{
			get{ return true;}
		}

		public static bool IsWeb
		{
			get{ return false;}
		}

		public static bool IsPPCOnly
		{
			get { return true; }
		}

		public static bool IsWebOnly
		{
			get { return false; }
		}

		public static bool IsINETInstall
		{
			get { return true; }
		}
	}
}
