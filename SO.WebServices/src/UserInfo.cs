/*
 * Wraps one UserLoginInfoHeader and passes every property read and write straight through to it,
 * so the header holds all the state. Assigning UserInfoHeader swaps the object that later property
 * calls use. The constructor sets four fields and leaves ExtRefNum at the header's default.
 */
using SOServices.Services.SOMain;

namespace SO.WebServices
{
  /// <summary>
  /// The user of the SO services; every property reads and writes through the login header that
  /// goes with each call.
  /// </summary>
  public class UserInfo
  {
    /// <summary>
    /// Created up front so the properties have an object to use unless the setter assigns null.
    /// </summary>
    protected UserLoginInfoHeader mUserInfo = new UserLoginInfoHeader();

    public UserLoginInfoHeader UserInfoHeader
    {
      get { return mUserInfo; }
      set { mUserInfo = value; }
    }

    public string Organization
    {
      get { return mUserInfo.Organization; }
      set { mUserInfo.Organization = value; }
    }

    public string UserName
    {
      get { return mUserInfo.UserName; }
      set { mUserInfo.UserName = value; }
    }

    public string Password
    {
      get { return mUserInfo.Password; }
      set { mUserInfo.Password = value; }
    }

    public string ClientName
    {
      get { return mUserInfo.ClientName; }
      set { mUserInfo.ClientName = value; }
    }

    public string ExtRefNum
    {
      get { return mUserInfo.ExtRefNum; }
      set { mUserInfo.ExtRefNum = value; }
    }

    public UserInfo(string inOrganization, string inUserName, string inPassword, string inClientName)
    {
      Organization = inOrganization;
      UserName = inUserName;
      Password = inPassword;
      ClientName = inClientName;
    }
  }
}
