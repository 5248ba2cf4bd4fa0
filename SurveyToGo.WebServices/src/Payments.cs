using System;
using System.Web.Services.Protocols;

using SurveyToGo.WebServices.Services.Payments;

namespace SurveyToGo.WebServices
{
  public class Payments
  {
    private static IWSKeeper sKeeper;
    private static IWSSettings sSettings;

    public static UserInfo UserInfo
    {
      get { return (UserInfo)sKeeper.UserInfo; }
    }

    public static WSPayments Service
    {
      get { return (WSPayments)sKeeper.Service; }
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
        sKeeper.Service = new WSPayments();
        // URLBase is joined without a separator, so it needs a trailing slash.
        sKeeper.Service.Url = sSettings.URLBase + "WSPayments.asmx";
        SetProxyDefaults(sKeeper.Service);
      }

      // As in STGSubjStore.Init: the header is replaced only on first setup or for a different
      // UserInfo, the key, client type and app name are rewritten on every call.
      if (sKeeper.ShouldInit() || UserInfo != inUserInfo)
      {
        sKeeper.UserInfo = inUserInfo;
        ((WSPayments)sKeeper.Service).UserLoginInfoHeaderValue = UserInfo.UserInfoHeader;
      }

      ((WSPayments)sKeeper.Service).UserLoginInfoHeaderValue.Key = inUnique;
      ((WSPayments)sKeeper.Service).UserLoginInfoHeaderValue.ClientType = inType;
      ((WSPayments)sKeeper.Service).UserLoginInfoHeaderValue.AppName = inAppName;
    }

    public static void SetProxyDefaults(SoapHttpClientProtocol ioService)
    {
      SettingsHelper.SetProxyDefaults(sSettings, ioService);
    }
  }
}
