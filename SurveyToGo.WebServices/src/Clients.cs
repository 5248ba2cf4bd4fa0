using System;
using System.Web.Services.Protocols;

using SurveyToGo.WebServices.Services.Clients;

namespace SurveyToGo.WebServices
{
  public class Clients
  {
    private static IWSKeeper sKeeper;
    private static IWSSettings sSettings;
    protected static string sOrgID = new System.Guid().ToString();
    protected static string sUserID = new System.Guid().ToString();

    public static string OrgID
    {
      get { return Clients.sOrgID; }
      set { Clients.sOrgID = value; }
    }

    public static string UserID
    {
      get { return Clients.sUserID; }
      set { Clients.sUserID = value; }
    }

    public static AuthInfoHeader AuthInfoHeader
    {
      get { return Clients.Service.AuthInfoHeaderValue; }
    }

    public static UserInfo UserInfo
    {
      get { return (UserInfo)sKeeper.UserInfo; }
    }

    public static WSClients Service
    {
      get { return (WSClients)sKeeper.Service; }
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
        sKeeper.Service = new WSClients();
        // URLBase is joined without a separator, so it needs a trailing slash.
        sKeeper.Service.Url = sSettings.URLBase + "WSClients.asmx";
        SetProxyDefaults(sKeeper.Service);
      }

      // As in STGSubjStore.Init: the header is replaced only on first setup or for a different
      // UserInfo, the key, client type and app name are rewritten on every call.
      if (sKeeper.ShouldInit() || UserInfo != inUserInfo)
      {
        sKeeper.UserInfo = inUserInfo;
        ((WSClients)sKeeper.Service).UserLoginInfoHeaderValue = UserInfo.UserInfoHeader;
      }

      ((WSClients)sKeeper.Service).UserLoginInfoHeaderValue.Key = inUnique;
      ((WSClients)sKeeper.Service).UserLoginInfoHeaderValue.ClientType = inType;
      ((WSClients)sKeeper.Service).UserLoginInfoHeaderValue.AppName = inAppName;
    }

    public static void SetProxyDefaults(SoapHttpClientProtocol ioService)
    {
      SettingsHelper.SetProxyDefaults(sSettings, ioService);
    }
  }
}
