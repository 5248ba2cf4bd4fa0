/*
 * Keeps organization, user name, password and external reference number inside one
 * UserLoginInfoHeader. The string properties forward every read and write to that header, and
 * UserInfoHeader hands over or replaces it whole.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace SurveyToGo.WebServices.Services.Security
{
	public class UserInfo
	{
		/// <summary>
		/// The forwarding properties always use the header held at the time of the call, so
		/// assigning a new one discards earlier values.
		/// </summary>
		public UserLoginInfoHeader	UserInfoHeader		
        {
			get { return mUserInfo;}
			set	{ mUserInfo = value;  }
        }
 
        public string	Organization		
        {
			get { return mUserInfo.Organization;}
			set	{ mUserInfo.Organization = value;}
        }
 
        public string	UserName            
        {
			get { return mUserInfo.UserName;    }
			set	{ mUserInfo.UserName = value; 	}
        }
 
        public string	Password            
        {
			get { return mUserInfo.Password;    }
			set	{ mUserInfo.Password = value; 	}
        }

        public string ExtRefNum
        {
            get { return mUserInfo.ExtRefNum; }
            set { mUserInfo.ExtRefNum = value; }
        }		
		/// <summary>
		/// Created here rather than in a constructor so the parameterless constructor also yields a
		/// usable header.
		/// </summary>
		protected UserLoginInfoHeader   mUserInfo           = new UserLoginInfoHeader();
		/// <summary>
		/// Arguments are stored as given, with no checks for null or empty values.
		/// </summary>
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
