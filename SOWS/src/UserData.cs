/*
 * Holds the user name, password and organization of a transaction's UserData node, each written as
 * an element; the password is stored as plain text.
 */
using System.Xml.Serialization;

namespace SOWS
{
	public class UserData
	{
		private string			mUserName			= string.Empty;
		private string			mPassword			= string.Empty;
		private string			mOrganization		= string.Empty;

		public UserData()
		{
		}
		/// <summary>
		/// Sets all three values at once. The parameterless constructor above is still what
		/// XmlSerializer uses.
		/// </summary>
		public UserData(string inUserName, string inPassword, string inOrganization)
		{
			mUserName		= inUserName;
			mPassword		= inPassword;
			mOrganization	= inOrganization;
		}
		[XmlElement("UserName")]
		public string UserName
		{
			get
			{
				return mUserName;
			}
			set
			{
				mUserName = value;
			}
		}
		[XmlElement("Password")]
		public string Password
		{
			get
			{
				return mPassword;
			}
			set
			{
				mPassword = value;
			}
		}
		[XmlElement("Organization")]
		public string Organization
		{
			get
			{
				return mOrganization;
			}
			set
			{
				mOrganization = value;
			}
		}
	}
}
