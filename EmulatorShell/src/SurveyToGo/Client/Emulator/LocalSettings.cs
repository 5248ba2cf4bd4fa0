/*
 * Adapts a ConnectionMessageData to IWSSettings, so web-service code reads its URL, proxy and
 * timeout settings from the connection data given at construction. Every member is an explicit
 * interface implementation, so it can only be reached through an IWSSettings reference. Proxy and
 * timeout values pass straight through, while the non-proxy credential members return fixed
 * values.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using SurveyToGo.WebServices;


using Microsoft.Win32;

namespace SurveyToGo.Client.Emulator
{
  internal class LocalSettings : IWSSettings
  {
    private ConnectionMessageData mConnData;

    /// <summary>
    /// The argument is stored without any check; every getter below reads from it.
    /// </summary>
    public LocalSettings(ConnectionMessageData inConnData)
    {
      mConnData = inConnData;
    }

    #region IWSSettings Members
    
    string IWSSettings.URLBase 
    {
      get 
      {
        return mConnData.URL;
      }
    }

    string IWSSettings.Proxy
    {
      get 
      {
        return mConnData.ProxyServer;
      }
    }

    bool IWSSettings.UseIE
    {
      get 
      {
        return mConnData.UseIEProxy;
      }
    }

    /// <summary>
    /// Always false, which fits CredUser, CredPassword and CredDomain below all returning empty
    /// strings.
    /// </summary>
    bool IWSSettings.UseUserDefinedCredentials
    {
      get 
      {
        return false ;
      }
    }

    bool IWSSettings.UseUserDefinedProxyCredentials
    {
      get 
      {
        return mConnData.UseUserDefinedProxyCredentials;
      }
    }

    string IWSSettings.ProxyCredUser
    {
      get 
      {
        return mConnData.ProxyUser;
      }
    }

    string IWSSettings.ProxyCredPassword
    {
      get 
      {
        return mConnData.ProxyPassword;
      }
    }

    string IWSSettings.ProxyCredDomain
    {
      get 
      {
        return mConnData.ProxyDomain;
      }
    }

    string IWSSettings.CredUser
    {
      get 
      {
        return string.Empty;
      }
    }

    string IWSSettings.CredPassword
    {
      get 
      {
        return string.Empty;
      }
    }

    string IWSSettings.CredDomain
    {
      get 
      {
        return string.Empty;
      }
    }

    #endregion

    bool IWSSettings.UseDefaultTimeouts
    {
      get
      {
        return mConnData.UseDefaultTimeouts;
      }
    }
    /// <summary>
    /// Passed through unchanged, with no range check here.
    /// </summary>
    int IWSSettings.Timeout
    {
      get
      {
        return mConnData.Timeout;
      }
    }

  }
}
