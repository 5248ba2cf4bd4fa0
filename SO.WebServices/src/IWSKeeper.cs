using System.Web.Services.Protocols;

namespace SO.WebServices
{
  /// <summary>
  /// Holds the proxy and the user info of the SOMain helper, and tells when to build a new proxy.
  /// </summary>
  public interface IWSKeeper
  {
    SoapHttpClientProtocol Service { get; set; }

    object UserInfo { get; set; }

    bool ShouldInit();
  }
}
