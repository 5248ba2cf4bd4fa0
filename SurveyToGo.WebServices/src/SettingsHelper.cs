using System;
using System.Net;
using System.Web.Services.Protocols;

namespace SurveyToGo.WebServices
{
  /// <summary>
  /// Applies the connection settings (proxy, credentials, timeout) to a service proxy.
  /// </summary>
  public class SettingsHelper
  {
    public static void SetProxyDefaults(IWSSettings inSettings, SoapHttpClientProtocol ioService)
    {
      // The browser's (system) proxy, or the proxy named in the settings.
      if (inSettings.UseIE)
      {
        ioService.Proxy = WebRequest.GetSystemWebProxy();
      }
      else if (!string.IsNullOrEmpty(inSettings.Proxy))
      {
        ioService.Proxy = new WebProxy(inSettings.Proxy, true);
      }

      if (ioService.Proxy != null)
      {
        if (inSettings.UseUserDefinedProxyCredentials)
        {
          ioService.Proxy.Credentials = new NetworkCredential(inSettings.ProxyCredUser, inSettings.ProxyCredPassword, inSettings.ProxyCredDomain);
        }
        else
        {
          ioService.Proxy.Credentials = CredentialCache.DefaultCredentials;
        }
      }

      if (inSettings.UseUserDefinedCredentials)
      {
        ioService.Credentials = new NetworkCredential(inSettings.CredUser, inSettings.CredPassword, inSettings.CredDomain);
      }
      else
      {
        ioService.Credentials = CredentialCache.DefaultCredentials;
      }

      // The settings give the timeout in seconds, the proxy takes milliseconds.
      if (!inSettings.UseDefaultTimeouts)
      {
        ioService.Timeout = inSettings.Timeout * 1000;
      }
    }
  }
}
