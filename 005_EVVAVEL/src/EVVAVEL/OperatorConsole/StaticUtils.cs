using System;
using ALVATRA;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// The console's shared connections (set once at login) and small helpers.
	/// </summary>
	public static class StaticUtils
	{
		private static ISTGAPI sSTGAPI;
		private static ALVATRAProvider sALVATRA;

		public static ISTGAPI STGAPI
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
