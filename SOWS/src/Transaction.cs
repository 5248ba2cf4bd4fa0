/*
 * Holds one transaction's settings as read from or written to XML. These cover user data, which
 * steps to run (tail, merge, file and picture transfer, picture rotation), the minutes between
 * processing runs and file naming. They also cover FTP details, mail and SMS targets, delay days,
 * UTC offset, formatters and cubes. TransactionHandler converts XML to this object and back. Field
 * defaults apply whenever the XML omits an element. The ID and the formatter lookup table are kept
 * out of the XML. GetFormatterData builds its per-type index on first use and reuses it
 * afterwards.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

namespace SOWS
{
	[Serializable]
	[XmlRoot("Transaction", Namespace="", IsNullable=false)]
	public class Transaction
	{
		private int						mID					= -1;
		private string					mName				= string.Empty;
		private UserData				mUserData			= null;
		private bool					mTail				= false;
		private bool					mMerge				= false;
		private bool					mTransferFiles		= false;
		private bool					mTransferPictures	= false;
		private bool					mRotatePictures		= false;
		/// <summary>
		/// 60 applies when the XML has no MinutesBetweenProcess element.
		/// </summary>
		private int						mMinutesBetweenProcess = 60;
		/// <summary>
		/// These start as empty objects rather than null, so reading them needs no null check
		/// unless the XML or a caller replaces them with null.
		/// </summary>
		private FilePrefixes			mFilePrefixes		= new FilePrefixes();
		private FileSuffixes			mFileSuffixes		= new FileSuffixes();
		private FTPData					mFTP				= null;
		private string					mMailOnError		= string.Empty;
		private string					mMailOnSuccess		= string.Empty;
		private string					mMailOnTail			= string.Empty;
		private string					mSMSOnSuccess		= string.Empty;
		private string					mSMSOnError			= string.Empty;
		private int						mNumberOfDelayDays	= 0;
		private int						mTakeAllDates		= 0;
		// The values of the variable  -1 for false, 0 for no value, and 1 for true.
		private FormatterData[]			mFormattersData		= null;
		private TransactionCube[]		mCubes				= null;

		/// <summary>
		/// Filled on the first GetFormatterData call and never rebuilt. Replacing FormattersData
		/// after that first lookup does not change what lookups return.
		/// </summary>
		private Hashtable				mHashFormatters		= null;
		private bool												mUseUTCDiff												= false;																																																	
		private int													mUTCDiff													= 0;																																																					

		public Transaction()
		{
		}
		/// <summary>
		/// Not read from or written to XML, so it stays -1 after deserialization until a caller
		/// sets it.
		/// </summary>
		[XmlIgnore()]
		public int ID
		{
			get
			{
				return mID;
			}
			set
			{
				mID = value;
			}
		}
		[XmlElement("MinutesBetweenProcess")]
		public int MinutesBetweenProcess
		{
			get
			{
				return mMinutesBetweenProcess;
			}
			set
			{
				mMinutesBetweenProcess = value;
			}
		}
		[XmlElement("MailOnError")]
		public string MailOnError
		{
			get
			{
				return mMailOnError;
			}
			set
			{
				mMailOnError = value;
			}
		}
		[XmlElement("MailOnSuccess")]
		public string MailOnSuccess
		{
			get
			{
				return mMailOnSuccess;
			}
			set
			{
				mMailOnSuccess = value;
			}
		}
		[XmlElement("UTCDiff")]
		public int UTCDiff
		{
			get
			{
				return mUTCDiff;
			}
			set
			{
				mUTCDiff = value;
			}
		}
		[XmlElement("UseUTCDiff")]
		public bool UseUTCDiff
		{
			get
			{
				return mUseUTCDiff;
			}
			set
			{
				mUseUTCDiff = value;
			}
		}

		[XmlElement("MailOnTail")]
		public string MailOnTail
		{
			get
			{
				return mMailOnTail;
			}
			set
			{
				mMailOnTail = value;
			}
		}
		[XmlElement("SMSOnSuccess")]
		public string SMSOnSuccess
		{
			get
			{
				return mSMSOnSuccess;
			}
			set
			{
				mSMSOnSuccess = value;
			}
		}
		[XmlElement("SMSOnError")]
		public string SMSOnError
		{
			get
			{
				return mSMSOnError;
			}
			set
			{
				mSMSOnError = value;
			}
		}
		[XmlElement("Name")]
		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}
		/// <summary>
		/// The XML element is UserData while the property is User.
		/// </summary>
		[XmlElement("UserData")]
		public UserData User
		{
			get
			{
				return mUserData;
			}
			set
			{
				mUserData = value;
			}
		}
		/// <summary>
		/// DoTail and the other Do* properties map to elements without the prefix: Tail, Merge,
		/// TransferPictures, RotatePictures, TransferFiles.
		/// </summary>
		[XmlElement("Tail")]
		public bool DoTail
		{
			get
			{
				return mTail;
			}
			set
			{
				mTail = value;
			}
		}
		[XmlElement("Merge")]
		public bool DoMerge
		{
			get
			{
				return mMerge;
			}
			set
			{
				mMerge = value;
			}
		}
		[XmlElement("TransferPictures")]
		public bool DoTransferPictures
		{
			get
			{
				return mTransferPictures;
			}
			set
			{
				mTransferPictures = value;
			}
		}
		[XmlElement("RotatePictures")]
		public bool DoRotatePictures
		{
			get
			{
				return mRotatePictures;
			}
			set
			{
				mRotatePictures = value;
			}
		}
		[XmlElement("TransferFiles")]
		public bool DoTransferFiles
		{
			get
			{
				return mTransferFiles;
			}
			set
			{
				mTransferFiles = value;
			}
		}
		[XmlElement("FTP")]
		public FTPData FTP
		{
			get
			{
				return mFTP;
			}
			set
			{
				mFTP = value;
			}
		}
		[XmlElement("TakeAllDates")]
		public int TakeAllDates
		{
			get
			{
				return mTakeAllDates;
			}
			set
			{
				mTakeAllDates = value;
			}
		}
		/// <summary>
		/// Turns TakeAllDates into three states: 1 gives true, -1 gives false, and 0 or any other
		/// number gives null.
		/// </summary>
		[XmlIgnore()]
		public bool? ShouldTakeAllDates
		{
			get
			{
				bool? retVal = null;

				if(mTakeAllDates == 1)
				{
					retVal = true;
				}
				else if(mTakeAllDates == -1)
				{
					retVal = false;
				}

				return retVal;
			}
		}
		[XmlElement("NumberOfDelayDays")]
		public int NumberOfDelayDays
		{
			get
			{
				return mNumberOfDelayDays;
			}
			set
			{
				mNumberOfDelayDays = value;
			}
		}
		[XmlElement("FilePrefixes")]
		public FilePrefixes FilePrefixes
		{
			get
			{
				return mFilePrefixes;
			}
			set
			{
				mFilePrefixes= value;
			}
		}
		[XmlElement("FileSuffixes")]
		public FileSuffixes FileSuffixes
		{
			get
			{
				return mFileSuffixes;
			}
			set
			{
				mFileSuffixes= value;
			}
		}
		[XmlArray("Formatters")]
		[XmlArrayItem("Formatter")]
		public FormatterData[] FormattersData
		{
			get
			{
				return mFormattersData;
			}
			set
			{
				mFormattersData = value;
			}
		}
		[XmlArray("Cubes")]
		[XmlArrayItem("Cube")]
		public TransactionCube[] Cubes
		{
			get
			{
				return mCubes;
			}
			set
			{
				mCubes= value;
			}
		}

		/// <summary>
		/// Returns the first formatter in FormattersData whose Type equals inFormatterType. It
		/// returns null if none matches or FormattersData was null at the first call. Repeated
		/// types are skipped when the table is built, so with two Summary formatters only the first
		/// is ever returned.
		/// </summary>
		public FormatterData GetFormatterData(eFormatterType inFormatterType)
		{
			FormatterData retVal = null;

			// Runs only once. When FormattersData is null the table stays empty for good.
			if(mHashFormatters == null)
			{
				mHashFormatters = new Hashtable();
				if(FormattersData != null)
				{
					foreach(FormatterData currFormatterData in FormattersData)
					{
						if(mHashFormatters.Contains(currFormatterData.Type) == false)
						{
							mHashFormatters.Add(currFormatterData.Type, currFormatterData);
						}
					}
				}
			}
			// Keys are boxed enum values, which Hashtable compares by value, so equal formatter
			// types match.
			if(mHashFormatters.Contains(inFormatterType) == true)
			{
				retVal = (FormatterData)mHashFormatters[inFormatterType];
			}
		
			return retVal;
		}
	}
}
