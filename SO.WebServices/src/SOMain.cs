using System;
using System.Net;
using System.Web.Services.Protocols;

using SOServices.Services.SOMain;

namespace SO.WebServices
{
  /// <summary>
  /// Helper over the SO services proxy. The keeper, settings, proxy and user are shared by every
  /// instance; Service and SetProxyDefaults are also reached through an instance.
  /// </summary>
  public class SOMain
  {
    private static IWSKeeper sKeeper;
    private static IWSSettings sSettings;

    private static SO_Services SharedService
    {
      get { return (SO_Services)sKeeper.Service; }
    }

    public SO_Services Service
    {
      get { return SharedService; }
    }

    public static AuthInfoHeader AuthInfoHeader
    {
      get { return SharedService.AuthInfoHeaderValue; }
    }

    public static UserInfo UserInfo
    {
      get { return (UserInfo)sKeeper.UserInfo; }
    }

    /// <summary>
    /// Must run before Init or any other member, since they all dereference sKeeper and sSettings.
    /// </summary>
    public static void BaseInit(IWSKeeper inKeeper, IWSSettings inSettings)
    {
      sKeeper = inKeeper;
      sSettings = inSettings;
    }

    /// <summary>
    /// The SO login header carries no key, so inUnique goes nowhere.
    /// </summary>
    public static void Init(UserInfo inUserInfo, eAuthClientType inType, string inUnique, string inAppName)
    {
      if (sKeeper.ShouldInit())
      {
        sKeeper.Service = new SO_Services();
        UpdateUrl(SharedService);
        SetDefaults(SharedService);
      }

      if (sKeeper.ShouldInit() || UserInfo != inUserInfo)
      {
        sKeeper.UserInfo = inUserInfo;
        SharedService.UserLoginInfoHeaderValue = UserInfo.UserInfoHeader;
      }

      SharedService.UserLoginInfoHeaderValue.ClientType = inType;
      SharedService.UserLoginInfoHeaderValue.AppName = inAppName;
    }

    /// <summary>
    /// Logs in with the user given to Init, then asks for the survey server's address, the user's
    /// client and external reference (kept in UserInfo, so later calls send it). outFailedLogin
    /// tells that the service refused the user.
    /// </summary>
    public static bool Login(out SOClientWire outClient, out string outSTGAPIURL, out User outUser, out string outErrorMessage, out bool outFailedLogin)
    {
      outClient = null;
      outSTGAPIURL = null;
      outUser = null;
      outFailedLogin = !SharedService.Login(out outErrorMessage);
      if (outFailedLogin)
      {
        return false;
      }

      string extRefNum;
      if (!SharedService.GetSTGAPIURL(out extRefNum, out outSTGAPIURL, out outErrorMessage, out outClient, out outUser))
      {
        return false;
      }
      UserInfo.ExtRefNum = extRefNum;
      return true;
    }

    public void SetProxyDefaults(SoapHttpClientProtocol ioService)
    {
      SetDefaults(ioService);
    }

    /// <summary>
    /// The browser's (system) proxy or the one named in the settings, with the user's proxy
    /// credentials when asked for; the settings give the timeout in seconds.
    /// </summary>
    private static void SetDefaults(SoapHttpClientProtocol ioService)
    {
      if (sSettings.UseIE)
      {
        ioService.Proxy = WebRequest.GetSystemWebProxy();
      }
      else if (!string.IsNullOrEmpty(sSettings.Proxy))
      {
        ioService.Proxy = new WebProxy(sSettings.Proxy, true);
      }

      if (ioService.Proxy != null)
      {
        if (sSettings.UseUserDefinedCredentials)
        {
          ioService.Proxy.Credentials = new NetworkCredential(sSettings.ProxyCredUser, sSettings.ProxyCredPassword, sSettings.ProxyCredDomain);
        }
        else
        {
          ioService.Proxy.Credentials = CredentialCache.DefaultCredentials;
        }
      }
      ioService.Credentials = CredentialCache.DefaultCredentials;

      if (!sSettings.UseDefaultTimeouts)
      {
        ioService.Timeout = sSettings.Timeout * 1000;
      }
    }

    /// <summary>
    /// Points a proxy at the service under the current settings; URLBase is joined without a
    /// separator, so it needs a trailing slash.
    /// </summary>
    public static void UpdateUrl(SO_Services ioService)
    {
      ioService.Url = sSettings.URLBase + "SOMain.asmx";
    }
  }
}
