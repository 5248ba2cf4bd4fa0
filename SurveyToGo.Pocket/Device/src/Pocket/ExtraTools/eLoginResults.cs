/*
 * Declares nine outcomes with implicit values in declaration order: LoggedIn is 0 and EmptyCache
 * is 8, so inserting a member renumbers every one after it.
 */
#region Using directives

using System.Windows.Forms;


using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.Pocket.ClientCommon;
using SurveyToGo.Logic;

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
