/*
 * Exposes mail settings as string properties that read and write fields of an OrgPropsWire object
 * passed in at construction. Each property passes a private key to GetMailInfo or SetMailInfo.
 * These pick the wire field through a switch that runs only when the mail type chosen at
 * construction is Alert. The wire object is held by reference, not copied, so every set lands
 * directly on that shared instance.
 */
using SurveyToGo.ClientInterface;
using SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Survey To GO - Implementation of IMailInfo
	/// Uses OrgPropsWire to get and set properties.
	/// </summary>
	internal class MailInfoImpl : IMailInfo 
	{
		private OrgPropsWire mOrgPropsWire;
		/// <summary>
		/// Alert is the only member, so it is the only type for which the getters and setters do
		/// anything.
		/// </summary>
		public enum eMailType
		{
			Alert
		}
		
		/// <summary>
		/// Fixed at construction; it selects which set of wire fields the switches below touch.
		/// </summary>
		private eMailType mType;

		public MailInfoImpl(OrgPropsWire inWire,eMailType inType)
		{
			mOrgPropsWire = inWire;
			mType = inType;
		}

		/// <summary>
		/// For example, reading Server with type Alert returns ALERT_MAIL_SERVER. A non-Alert type
		/// or an unmatched key returns null.
		/// </summary>
		private string GetMailInfo(eMailInfoType inInfo)
		{
			string result = null;
			if (eMailType.Alert == mType)
			{
				switch(inInfo)
				{
					case eMailInfoType.Server:
						result = mOrgPropsWire.ALERT_MAIL_SERVER;
						break;
					case eMailInfoType.Sender:
						result = mOrgPropsWire.ALERT_MAIL_FROM;
						break;
					case eMailInfoType.SenderDisplay:
						result = mOrgPropsWire.ALERT_MAIL_FROM_DISPLAY;
						break;
					case eMailInfoType.User:
						result = mOrgPropsWire.ALERT_MAIL_USER;
						break;
					case eMailInfoType.Password:
						result = mOrgPropsWire.ALERT_MAIL_PASS;
						break;
					case eMailInfoType.ReplyTo:
						result = mOrgPropsWire.ALERT_REPLY_TO;
						break;
					default:
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// With a non-Alert type or an unmatched key, the value is dropped silently, with no
		/// exception and no change to the wire.
		/// </summary>
		private void SetMailInfo(eMailInfoType inInfo,string inValue)
		{
			if (eMailType.Alert == mType)
			{
				switch(inInfo)
				{
					case eMailInfoType.Server:
						mOrgPropsWire.ALERT_MAIL_SERVER = inValue;
						break;
					case eMailInfoType.Sender:
						mOrgPropsWire.ALERT_MAIL_FROM = inValue;
						break;
					case eMailInfoType.SenderDisplay:
						mOrgPropsWire.ALERT_MAIL_FROM_DISPLAY = inValue;
						break;
					case eMailInfoType.User:
						mOrgPropsWire.ALERT_MAIL_USER = inValue;
						break;
					case eMailInfoType.Password:
						mOrgPropsWire.ALERT_MAIL_PASS = inValue;
						break;
					case eMailInfoType.ReplyTo:
						mOrgPropsWire.ALERT_REPLY_TO = inValue;
						break;
					default:
						break;
				}
			}
		}


		#region Properties
		public string ReplyTo
		{
			get
			{
				return GetMailInfo(eMailInfoType.ReplyTo);
			}
			set
			{
				SetMailInfo(eMailInfoType.ReplyTo,value);
			}
		}

		public string Server
		{
			get
			{
				return GetMailInfo(eMailInfoType.Server);
			}
			set
			{
				SetMailInfo(eMailInfoType.Server,value);
			}
		}

		public string SenderAddress
		{
			get
			{
				return GetMailInfo(eMailInfoType.Sender);
			}
			set
			{
				SetMailInfo(eMailInfoType.Sender,value);
			}
		}

		public string SenderDisplayName
		{
			get
			{
				return GetMailInfo(eMailInfoType.SenderDisplay);
			}
			set
			{
				SetMailInfo(eMailInfoType.SenderDisplay,value);
			}
		}

		public string User
		{
			get
			{
				return GetMailInfo(eMailInfoType.User);
			}
			set
			{
				SetMailInfo(eMailInfoType.User,value);
			}
		}

		public string Password
		{
			get
			{
				return GetMailInfo(eMailInfoType.Password);
			}
			set
			{
				SetMailInfo(eMailInfoType.Password,value);
			}
		}
		#endregion

		/// <summary>
		/// Private keys that tie each public property to one wire field. Adding a setting needs a
		/// member here plus a case in both switches.
		/// </summary>
		private enum eMailInfoType
		{
			Server,
			Sender,
			SenderDisplay,
			User,
			Password,
			ReplyTo
		}

	}
}
