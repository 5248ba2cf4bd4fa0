/*
 * Holds FTP settings for a transaction's FTP node, each written as an XML element: server, user
 * name, password, and the remote directories for data files and pictures. All values start empty,
 * and the password is kept and serialized as plain text.
 */
using System.Xml.Serialization;

namespace SOWS
{
	public class FTPData
	{
		private string		mServer					= string.Empty;
		private string		mInnerFileDirectory		= string.Empty;
		private string		mInnerPictureDirectory	= string.Empty;
		private string		mUserName				= string.Empty;
		private string		mPassword				= string.Empty;


		public FTPData()
		{
		}
		[XmlElement("Server")]
		public string Server
		{
			get
			{
				return mServer;
			}
			set
			{
				mServer = value;
			}
		}
		[XmlElement("InnerFileDirectory")]
		public string InnerFileDirectory
		{
			get
			{
				return mInnerFileDirectory;
			}
			set
			{
				mInnerFileDirectory = value;
			}
		}
		[XmlElement("InnerPictureDirectory")]
		public string InnerPictureDirectory
		{
			get
			{
				return mInnerPictureDirectory;
			}
			set
			{
				mInnerPictureDirectory = value;
			}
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
	}
}
