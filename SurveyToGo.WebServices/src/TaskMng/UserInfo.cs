/*
 * Wraps one UserLoginInfoHeader, the type WSTaskMng sends as its request SOAP header, and exposes
 * its organization, user name, password and external reference number as pass-through properties,
 * so both constructors work on the header created at the field.
 */
using System.Web.Services.Protocols;

namespace SurveyToGo.WebServices.Services.TaskMng
{
	public class UserInfo
	{
		public UserLoginInfoHeader	UserInfoHeader
		{
			get { return mUserInfo; }
			// Setting null makes the four pass-through properties throw NullReferenceException.
			set	{ mUserInfo = value; }
		}

		public string	Organization
		{
			get { return mUserInfo.Organization; }
			set	{ mUserInfo.Organization = value; }
		}

		public string	UserName
		{
			get { return mUserInfo.UserName; }
			set	{ mUserInfo.UserName = value; }
		}

		public string	Password
		{
			get { return mUserInfo.Password; }
			set	{ mUserInfo.Password = value; }
		}

		public string ExtRefNum
		{
			get { return mUserInfo.ExtRefNum; }
			set { mUserInfo.ExtRefNum = value; }
		}

		protected UserLoginInfoHeader	mUserInfo = new UserLoginInfoHeader();

		public UserInfo(string inOrganization, string inUserName, string inPassword, string inExtRefNum)
		{
			Organization = inOrganization;
			UserName = inUserName;
			Password = inPassword;
			ExtRefNum = inExtRefNum;
		}

		public UserInfo()
		{
		}
	}
}
