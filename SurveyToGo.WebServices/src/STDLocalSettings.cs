/*
 * Holds connection settings for the web service clients, served through the IWSSettings interface.
 * The constructor fixes every value, and every property but URLBase just returns what it was
 * given. URLBase alone does work: when no base was given it reads the current user's registry on
 * each call and falls back to a fixed local address. Nothing can be changed after construction, so
 * a new instance is needed for new settings.
 */
using System;
using Microsoft.Win32;

namespace SurveyToGo.WebServices
{
  /// <summary>
  /// Connection settings given once, by value. Without a URL, the service address is the
  /// ServerUrl value that the designer's settings read from the registry, else this machine.
  /// </summary>
  public class STDLocalSettings : IWSSettings
  {
    private const string kRegKey = "Software\\Lorbenix\\SurveyToGo\\";
    private const string kURLBaseValue = "ServerUrl";
    private const string kLocalURLBase = "http://127.0.0.1:8090/";

    private bool mUseIE;
    private bool mUseUserDefinedCredentials;
    private string mURLBase;
    private string mProxy;
    private string mProxyCredUser;
    private string mProxyCredPassword;
    private string mProxyCredDomain;
    private bool mUseDefaultTimeouts;
    private int mTimeout;
    private bool mUseUserDefinedProxyCredentials;
    private string mCredUser;
    private string mCredPassword;
    private string mCredDomain;

    /// <summary>
    /// Stores each argument as passed, with no checks. A null or empty inURLBase is kept as is, so
    /// that URLBase takes its registry path later rather than here.
    /// </summary>
    public STDLocalSettings(bool inUseIE, bool inUseUserDefinedCredentials, string inURLBase, string inProxy,
      string inProxyCredUser, string inProxyCredPassword, string inProxyCredDomain, bool inUseDefaultTimeouts,
      int inTimeout, bool inUseUserDefinedProxyCredentials, string inCredUser, string inCredPassword, string inCredDomain)
    {
      mUseIE = inUseIE;
      mUseUserDefinedCredentials = inUseUserDefinedCredentials;
      mURLBase = inURLBase;
      mProxy = inProxy;
      mProxyCredUser = inProxyCredUser;
      mProxyCredPassword = inProxyCredPassword;
      mProxyCredDomain = inProxyCredDomain;
      mUseDefaultTimeouts = inUseDefaultTimeouts;
      mTimeout = inTimeout;
      mUseUserDefinedProxyCredentials = inUseUserDefinedProxyCredentials;
      mCredUser = inCredUser;
      mCredPassword = inCredPassword;
      mCredDomain = inCredDomain;
    }

    public string URLBase
    {
      get
      {
        // An empty string counts as no base, just like null.
        if (!string.IsNullOrEmpty(mURLBase))
        {
          return mURLBase;
        }
        // OpenSubKey returns null when the key is missing, so that case is handled below. A using
        // block with a null resource does not throw.
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(kRegKey))
        {
          // The as cast gives null when the value is stored as a non-string type, so such a value
          // also leads to the fallback.
          string regURLBase = key == null ? null : key.GetValue(kURLBaseValue) as string;
          return string.IsNullOrEmpty(regURLBase) ? kLocalURLBase : regURLBase;
        }
      }
    }

    public string Proxy
    {
      get { return mProxy; }
    }

    public bool UseIE
    {
      get { return mUseIE; }
    }

    public bool UseUserDefinedCredentials
    {
      get { return mUseUserDefinedCredentials; }
    }

    public bool UseDefaultTimeouts
    {
      get { return mUseDefaultTimeouts; }
    }

    /// <summary>
    /// Returned unchanged whatever UseDefaultTimeouts says; weighing the two is left to the caller.
    /// </summary>
    public int Timeout
    {
      get { return mTimeout; }
    }

    public bool UseUserDefinedProxyCredentials
    {
      get { return mUseUserDefinedProxyCredentials; }
    }

    public string CredUser
    {
      get { return mCredUser; }
    }

    public string CredPassword
    {
      get { return mCredPassword; }
    }

    public string CredDomain
    {
      get { return mCredDomain; }
    }

    public string ProxyCredUser
    {
      get { return mProxyCredUser; }
    }

    public string ProxyCredPassword
    {
      get { return mProxyCredPassword; }
    }

    public string ProxyCredDomain
    {
      get { return mProxyCredDomain; }
    }
  }
}
