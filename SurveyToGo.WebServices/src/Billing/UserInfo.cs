/*
 * Carries a user's organization, user name, password and external reference number by storing them
 * in a UserLoginInfoHeader. Each string property reads or writes the matching member of that
 * header directly.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace SurveyToGo.WebServices.Services.Billing
{
	public class UserInfo
	{
		/// <summary>
		/// Replacing the header changes what the four string properties below return and where they
		/// write.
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
		
        public string	ExtRefNum           
        {
			get { return mUserInfo.ExtRefNum;   }
			set	{ mUserInfo.ExtRefNum = value;	}
        }
		
		/// <summary>
		/// Field initializers run before either constructor body, so both constructors start with a
		/// header for the setters to work on.
		/// </summary>
		protected UserLoginInfoHeader   mUserInfo           = new UserLoginInfoHeader();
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
