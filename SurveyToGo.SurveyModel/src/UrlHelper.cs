/*
 * Fetches an info URL from the DBMain web service for a URL type, language and optional subtype
 * and data. Any exception is swallowed, so callers get an empty string instead of an error.
 */
using System;
using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.WebServices;

namespace SurveyToGo.SurveyModel
{
	public static class UrlHelper
	{
    /// <summary>
    /// Uses empty strings for the subtype and additional data.
    /// </summary>
    public static string GetURL(WebServices.Services.DBMain.eUrlType inType, int inLangCode, out bool outShow)
    {
      return GetURL(inType, string.Empty, string.Empty, inLangCode, out outShow);
    }
    public static string GetURL(WebServices.Services.DBMain.eUrlType inType, string inSubType, string inAdditionalData, int inLangCode, out bool outShow)
    {
      string Url = String.Empty;
      // Out parameters must be assigned before returning, even when the call throws.
      outShow = false;
      try
      {
        Url = WebServices.DBMain.Service.GetInfoUrl(inType, inSubType, inAdditionalData, inLangCode, out outShow);
      }
      catch { }
      return Url;
    }
	}
}
