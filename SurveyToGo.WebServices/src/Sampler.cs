using System;
using System.Web.Services.Protocols;

using SurveyToGo.WebServices.Services.Sampler;

namespace SurveyToGo.WebServices
{
  public class Sampler
  {
    private static IWSKeeper sKeeper;
    private static IWSSettings sSettings;

    public static UserInfo UserInfo
    {
      get { return (UserInfo)sKeeper.UserInfo; }
    }

    public static WSSampler Service
    {
      get { return (WSSampler)sKeeper.Service; }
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
        sKeeper.Service = new WSSampler();
        // URLBase is joined without a separator, so it needs a trailing slash.
        sKeeper.Service.Url = sSettings.URLBase + "WSSampler.asmx";
        SetProxyDefaults(sKeeper.Service);
      }

      // As in STGSubjStore.Init: the header is replaced only on first setup or for a different
      // UserInfo, the key, client type and app name are rewritten on every call.
      if (sKeeper.ShouldInit() || UserInfo != inUserInfo)
      {
        sKeeper.UserInfo = inUserInfo;
        ((WSSampler)sKeeper.Service).UserLoginInfoHeaderValue = UserInfo.UserInfoHeader;
      }

      ((WSSampler)sKeeper.Service).UserLoginInfoHeaderValue.Key = inUnique;
      ((WSSampler)sKeeper.Service).UserLoginInfoHeaderValue.ClientType = inType;
      ((WSSampler)sKeeper.Service).UserLoginInfoHeaderValue.AppName = inAppName;
    }

    public static void SetProxyDefaults(SoapHttpClientProtocol ioService)
    {
      SettingsHelper.SetProxyDefaults(sSettings, ioService);
    }
  }
}
