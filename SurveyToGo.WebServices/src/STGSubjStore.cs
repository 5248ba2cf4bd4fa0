/*
 * Keeps one shared web service proxy and its user login header in a keeper object supplied from
 * outside, so every caller uses the same proxy. BaseInit stores the keeper and settings, and Init
 * then builds the proxy when needed and fills in the login header. The instance properties forward
 * to the static ones.
 */
using System;
using System.Web.Services.Protocols;

using SurveyToGo.WebServices.Services.STGSubjStore;
using SurveyToGo.WebServices.Services;

namespace SurveyToGo.WebServices
{
  public class STGSubjStore
  {
    private static IWSKeeper sKeeper;
    private static IWSSettings sSettings;
    protected static string sOrgID = new System.Guid().ToString();
    
    public static string OrgID
    {
      get { return STGSubjStore.sOrgID; }
      set { STGSubjStore.sOrgID = value; }
    }

    public static AuthInfoHeader AuthInfoHeader
    {
      get { return STGSubjStore.Service.AuthInfoHeaderValue; }
    }

    public AuthInfoHeader NoStatAuthInfoHeader
    {
      get { return STGSubjStore.AuthInfoHeader; }
    }

    public static UserInfo UserInfo
    {
      get { return (UserInfo)sKeeper.UserInfo; }
    }

    public static WSSTGSubjStore Service
    {
      get { return (WSSTGSubjStore)sKeeper.Service; }
    }

    public WSSTGSubjStore NoStatService
    {
      get { return STGSubjStore.Service; }
    }

    /// <summary>
    /// Call this before Init, Service or UserInfo, because each of them reads the stored keeper.
    /// </summary>
    public static void BaseInit(IWSKeeper inKeeper, IWSSettings inSettings)
    {
      sKeeper = inKeeper;
      sSettings = inSettings;
    }

    public static void Init(UserInfo inUserInfo, eAuthClientType inType, string inUnique, string inAppName)
    {
      if (sKeeper.ShouldInit())
      {
        sKeeper.Service = new WSSTGSubjStore();
        // The service file name is appended directly to URLBase, so the base must end with its own
        // separator.
        sKeeper.Service.Url = sSettings.URLBase + "WSSTGSubjStore.asmx";
        SetProxyDefaults(sKeeper.Service);
      }

      // The header is replaced when initializing or when a different user is passed. The key,
      // client type and app name below are overwritten on every call.
      if (sKeeper.ShouldInit() || UserInfo != inUserInfo)
      {
        sKeeper.UserInfo = inUserInfo;
        ((WSSTGSubjStore)sKeeper.Service).UserLoginInfoHeaderValue = UserInfo.UserInfoHeader;
      }

      ((WSSTGSubjStore)sKeeper.Service).UserLoginInfoHeaderValue.Key = inUnique;
      ((WSSTGSubjStore)sKeeper.Service).UserLoginInfoHeaderValue.ClientType = inType;
      ((WSSTGSubjStore)sKeeper.Service).UserLoginInfoHeaderValue.AppName = inAppName;
    }

    public static void SetProxyDefaults(SoapHttpClientProtocol ioService)
    {
      SettingsHelper.SetProxyDefaults(sSettings, ioService);
    }
  }
}
