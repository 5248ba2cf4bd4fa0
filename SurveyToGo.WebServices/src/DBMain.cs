using System;
using System.Web.Services.Protocols;

using SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.WebServices
{
  public class DBMain
  {
    private static IWSKeeper sKeeper;
    private static IWSSettings sSettings;
    protected static string sOrgID = new System.Guid().ToString();
    protected static string sUserID = new System.Guid().ToString();

    public static string OrgID
    {
      get { return DBMain.sOrgID; }
      set { DBMain.sOrgID = value; }
    }

    public static string UserID
    {
      get { return DBMain.sUserID; }
      set { DBMain.sUserID = value; }
    }

    public static AuthInfoHeader AuthInfoHeader
    {
      get { return DBMain.Service.AuthInfoHeaderValue; }
    }

    /// <summary>
    /// Instance access to the shared static state.
    /// </summary>
    public AuthInfoHeader NoStatAuthInfoHeader
    {
      get { return DBMain.AuthInfoHeader; }
    }

    public static UserInfo UserInfo
    {
      get { return (UserInfo)sKeeper.UserInfo; }
    }

    public static WSDBMain Service
    {
      get { return (WSDBMain)sKeeper.Service; }
    }

    public WSDBMain NoStatService
    {
      get { return DBMain.Service; }
    }

    public static IWSSettings Settings
    {
      get { return sSettings; }
    }

    /// <summary>
    /// The address the service names are joined to (see UpdateUrl).
    /// </summary>
    public static string BaseURL
    {
      get { return sSettings.URLBase; }
    }

    /// <summary>
    /// Must run before Init or any static member, since they all dereference sKeeper and sSettings.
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
        sKeeper.Service = new WSDBMain();
        UpdateUrl((WSDBMain)sKeeper.Service);
        SetProxyDefaults(sKeeper.Service);
      }

      // As in STGSubjStore.Init: the header is replaced only on first setup or for a different
      // UserInfo, the key, client type and app name are rewritten on every call.
      if (sKeeper.ShouldInit() || UserInfo != inUserInfo)
      {
        sKeeper.UserInfo = inUserInfo;
        ((WSDBMain)sKeeper.Service).UserLoginInfoHeaderValue = UserInfo.UserInfoHeader;
      }

      ((WSDBMain)sKeeper.Service).UserLoginInfoHeaderValue.Key = inUnique;
      ((WSDBMain)sKeeper.Service).UserLoginInfoHeaderValue.ClientType = inType;
      ((WSDBMain)sKeeper.Service).UserLoginInfoHeaderValue.AppName = inAppName;
    }

    public static void SetProxyDefaults(SoapHttpClientProtocol ioService)
    {
      SettingsHelper.SetProxyDefaults(sSettings, ioService);
    }

    /// <summary>
    /// Points a proxy at the service under the current settings; URLBase is joined without a
    /// separator, so it needs a trailing slash.
    /// </summary>
    public static void UpdateUrl(WSDBMain ioService)
    {
      ioService.Url = sSettings.URLBase + "WSDBMain.asmx";
    }
  }
}
