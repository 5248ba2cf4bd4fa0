#region Using directives

using System.Windows.Forms;
using ViewAnything.SystemCalls;

using PocketOOMWrapper;

using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.Pocket.ClientCommon;
using SurveyToGo.Logic;
using SurveyToGo.Pocket.ExtraTools.General;
using ControlLib.Pocket;

#endregion

namespace SurveyToGo.Pocket.ExtraTools
{
	/// <summary>
	/// Outcomes of a login attempt.
	/// </summary>
	public enum eLoginResults
	{
		LoggedIn,
        NoOffLineUser,
		NoOnLineUser,
        ServerError,
        BadOnLineSettings,
        ProxyError,
        VersionError,
        UnKnown,
        EmptyCache
	}
}
