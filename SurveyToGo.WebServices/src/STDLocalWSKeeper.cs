using System;
using System.Web.Services.Protocols;

namespace SurveyToGo.WebServices
{
  /// <summary>
  /// Holds one helper's proxy and user info; asks for a new proxy on every Init.
  /// </summary>
  public class STDLocalWSKeeper : IWSKeeper
  {
    private object mUserInfo;
    private SoapHttpClientProtocol mService;

    public SoapHttpClientProtocol Service
    {
      get { return mService; }
      set { mService = value; }
    }

    public object UserInfo
    {
      get { return mUserInfo; }
      set { mUserInfo = value; }
    }

    public bool ShouldInit()
    {
      return true;
    }
  }
}
