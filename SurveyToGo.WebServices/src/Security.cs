using System;
using System.Web.Services.Protocols;

using SurveyToGo.WebServices.Services.Security;

namespace SurveyToGo.WebServices
{
  public class Security
  {
    private static IWSKeeper sKeeper;
    private static IWSSettings sSettings;

    public static AuthInfoHeader AuthInfoHeader
    {
      get { return Security.Service.AuthInfoHeaderValue; }
    }

    /// <summary>
    /// Instance access to the shared static state.
    /// </summary>
    public AuthInfoHeader NoStatAuthInfoHeader
    {
      get { return Security.AuthInfoHeader; }
    }

    public static UserInfo UserInfo
    {
      get { return (UserInfo)sKeeper.UserInfo; }
    }

    public static WSSecurity Service
    {
      get { return (WSSecurity)sKeeper.Service; }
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
        sKeeper.Service = new WSSecurity();
        // URLBase is joined without a separator, so it needs a trailing slash.
        sKeeper.Service.Url = sSettings.URLBase + "WSSecurity.asmx";
        SetProxyDefaults(sKeeper.Service);
      }

      // As in STGSubjStore.Init: the header is replaced only on first setup or for a different
      // UserInfo, the key, client type and app name are rewritten on every call.
      if (sKeeper.ShouldInit() || UserInfo != inUserInfo)
      {
        sKeeper.UserInfo = inUserInfo;
        ((WSSecurity)sKeeper.Service).UserLoginInfoHeaderValue = UserInfo.UserInfoHeader;
      }

      ((WSSecurity)sKeeper.Service).UserLoginInfoHeaderValue.Key = inUnique;
      ((WSSecurity)sKeeper.Service).UserLoginInfoHeaderValue.ClientType = inType;
      ((WSSecurity)sKeeper.Service).UserLoginInfoHeaderValue.AppName = inAppName;
    }

    public static void SetProxyDefaults(SoapHttpClientProtocol ioService)
    {
      SettingsHelper.SetProxyDefaults(sSettings, ioService);
    }
  }
}
