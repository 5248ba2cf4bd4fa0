using System;
using ALVATRA;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// The console's shared connections (set once at login) and small helpers.
	/// </summary>
	public static partial class StaticUtils
	{
		private static SurveyToGo.ClientAPI.APIProvider sSTGAPI;
		private static ALVATRAProvider sALVATRA;

		public static SurveyToGo.ClientAPI.APIProvider STGAPI
		{
			get { return sSTGAPI; }
			set { sSTGAPI = value; }
		}

		public static ALVATRAProvider ALVATRA
		{
			get { return sALVATRA; }
			set { sALVATRA = value; }
		}
	}
}
