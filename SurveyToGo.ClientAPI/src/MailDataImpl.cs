/*
 * Carries one sent-mail record. The internal constructor reads every field from a MailData wire
 * object once. After that, each property only reads or writes its own private field. The wire
 * object is not kept, so setting a property here changes only this instance and nothing is written
 * back to the source record.
 */
using System;
using SurveyToGo.ClientInterface;
using SurveyToGo.WebServices.Services.DBMain;
using eSendMethod = SurveyToGo.ClientInterface.eSendMethod;

namespace SurveyToGo.ClientAPI
{


	/// <summary>
	/// Implementation of IMailData object
	/// </summary>
	internal class MailDataImpl : IMailData
	{
		private string mSentTo;
		private DateTime mSentAt;
		private string mSubject;
		private string mBody;
		private bool mSent;
		private bool mError;
		private eSendMethod mSendMethod;
		private Int32 mSmsCount;
		private string mErrorMessage;

		#region IMailData Members

		public string SentTo
		{
			get
			{
				return mSentTo;
			}
			set
			{
				mSentTo = value;
			}
		}

		public DateTime SentAt
		{
			get
			{
				return mSentAt;
			}
			set
			{
				mSentAt = value;
			}
		}

		public string Subject
		{
			get
			{
				return mSubject;
			}
			set
			{
				mSubject = value;
			}
		}

		public string Body
		{
			get
			{
				return mBody;
			}
			set
			{
				mBody = value;
			}
		}

		public bool Sent
		{
			get
			{
				return mSent;
			}
			set
			{
				mSent = value;
			}
		}

		public bool Error
		{
			get
			{
				return mError;
			}
			set
			{
				mError = value;
			}
		}

		public eSendMethod SendMethod
		{
			get
			{
				return mSendMethod;
			}
			set
			{
				mSendMethod = value;
			}
		}

		public int SmsCount
		{
			get
			{
				return mSmsCount;
			}
			set
			{
				mSmsCount = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return mErrorMessage;
			}
			set
			{
				mErrorMessage = value;
			}
		}

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor for internal use only.
		/// </summary>
		/// <param name="inData">Internal wire object</param>
		internal MailDataImpl(MailData inData)
		{
			// Reference values such as strings are taken as they are on the wire object. Null
			// members stay null, because nothing here checks or replaces them.
			mSentTo = inData.SentTo;
			mSentAt = inData.SentAt;
			mSubject = inData.Subject;
			mBody = inData.Body;
			mSent = inData.Sent;
			mError = inData.Error;
			// This cast converts by underlying number, not by name. A wire value of 2 becomes
			// whichever client eSendMethod member has the number 2, and a number with no matching
			// member is still kept.
			mSendMethod = (eSendMethod)inData.SendMethod;
			mSmsCount = inData.SmsCount;
			mErrorMessage = inData.ErrorMessage;
		}
		#endregion
	}
}
