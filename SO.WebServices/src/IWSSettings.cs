namespace SO.WebServices
{
  /// <summary>
  /// Connection settings of the SO services: the address and the proxy with its credentials.
  /// </summary>
  public interface IWSSettings
  {
    string URLBase { get; }
    string Proxy { get; }
    bool UseIE { get; }
    bool UseUserDefinedCredentials { get; }
    bool UseDefaultTimeouts { get; }
    int Timeout { get; }

    string ProxyCredUser { get; }
    string ProxyCredPassword { get; }
    string ProxyCredDomain { get; }
  }
}
