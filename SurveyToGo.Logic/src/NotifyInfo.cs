/*
 * Stores the settings of one e-mail notification and maps them to 22 table columns, so the shared
 * collection base can save and load it through a DataSet. The parallel arrays sTypes and sNames
 * give each column's type and name, and GetColumnData and SetColumnData use the same index for the
 * same field, so all four must change together. Subject fields live in one string where every
 * field is followed by a comma, with a separate counter kept by the add, remove and reset methods.
 * Option bits are packed into one flags value that the boolean flag properties read and update.
 */
using System;

namespace SurveyToGo.Logic
{
	/// <summary>
	/// NotifyInfo holds the e-mail data used to send a notification for an instance.
	/// Properties:
	///		From
	///		CC
	///		BCC
	///		Subject
	///		Subject Fields
	///		Message
	///		Link Text
	///		Orientation (text orientation)
	///		Mail server settings
	/// </summary>
	public class NotifyInfo : SurveyObject
	{

        /// <summary>
        /// Bit values combined into mFlags. Each is a separate power of two so options can be set
        /// independently; HideSTG plus NoUrls gives 9.
        /// </summary>
        [Flags]
        public enum eFlags
        {
            HideSTG = 1,
            UseNTLM = 2,
            NoHiddenImage = 4,
            NoUrls = 8
        };

        /// <summary>
        /// Stored as a short in mType and saved through column 20 as that raw short.
        /// </summary>
        public enum eType : short
        {
            Unspecified = 0,
            Regular = 1,
            Reminder = 2, //not completed
            StartedReminder = 3 //started but not completed
        }

        //Fields separetor
        protected const char kFieldsDelim = ',';
        
        /// <summary>
        /// -1 means no ID has been assigned. Clone also resets the copy's ID to this value.
        /// </summary>
        protected decimal mNotifyInfoID = -1;
        protected decimal mInstanceID = -1;
        /// <summary>
        /// Defaults for a new object. SetColumnData replaces each one only when the loaded value
        /// has the column's type.
        /// </summary>
        protected string mFrom = "SurveyToGo";
        protected string mCC = string.Empty;
        protected string mBCC = string.Empty;
        protected string mReportTo = string.Empty;
        protected string mSubject = string.Empty;
        protected string mMessage = string.Empty;
        protected string mLinkText = "Click here to conduct the survey";
        protected bool mRTL = true;
        protected bool mIsHTML = true;
        protected int mBrandID = 0; //Invalid value
        /// <summary>
        /// Each stored field is followed by kFieldsDelim, so adding A then B yields "A,B,".
        /// </summary>
        protected string mSubjectFields = string.Empty;
        /// <summary>
        /// Counts fields added through AddSubjectField. Assigning SubjectFields directly, as
        /// SetColumnData does, does not update it.
        /// </summary>
        protected int mNumOfFields = 0;
        //Mail Server Info
        protected bool mUseDefaultServer = true;
        protected string mSMTPServer = string.Empty;
        protected string mSMTPUser = string.Empty;
        protected string mSMTPPassword = string.Empty;
        protected string mName = string.Empty;
        protected string mExtraText1 = string.Empty;
        //simple flags, represents the options set by the user from Designer. over and above the brand setting specifics.
        protected uint mFlags = 0;
        //email type
        protected short mType = (short)eType.Unspecified;

        protected decimal mBaseTemplate = -1;


		/// <summary>
		/// Column types in column order. Entry i must match the type GetColumnData returns for
		/// index i and the type SetColumnData accepts, since CreateTable builds DataColumns from
		/// it.
		/// </summary>
		private static Type[] sTypes = 
			new Type[] { typeof (decimal),
							 typeof (decimal),
							 typeof (string),
							 typeof (string),
							 typeof (string),
							 typeof (string),
							 typeof (string),
							 typeof (string),
							 typeof (string),
							 typeof (bool),
							 typeof (bool),
							 typeof (int),
							 typeof (string),
							 typeof (bool),
							 typeof (string),
							 typeof (string),
							 typeof (string),
							 typeof (string),
                             typeof (string),
                             typeof (uint),
                             typeof (short),
                             typeof (decimal)};
		
		/// <summary>
		/// Column names in the same order as sTypes. Its length, 22, is the column count reported
		/// by GetNumOfCols.
		/// </summary>
		private static String[] sNames = new String[] {"NotifyInfoID",
															 "InstanceID",
															 "From",
															 "CC",
															 "BCC",
															 "ReportTo",
															 "Subject",
															 "Message",
															 "LinkText",
															 "RTL",
															 "IsHTML",
															 "BrandID",
							  "SubjectFields",
							  "UseDefaultServer",
							  "SMTPServer",
							  "SMTPUser",
							  "SMTPPassword",
							  "Name",
                              "ExtraText1",
                              "Flags",
                              "Type",
                              "BaseTemplate"};



		/// <summary>
		/// Leaves InstanceID at -1; the other constructor sets it.
		/// </summary>
		public NotifyInfo():base()
		{
		}

		public NotifyInfo(decimal inInstanceID) : this()
		{
			mInstanceID = inInstanceID;
		}

        /// <summary>
        /// Copies the fields into a fresh object, then sets its ID to -1 so the copy carries no
        /// assigned ID.
        /// </summary>
        public NotifyInfo Clone()
        {
            NotifyInfo lRetInfo = new NotifyInfo();

            CopyFields(lRetInfo);//will copy all the inherited attributes..

            lRetInfo.mNotifyInfoID = -1;
            return lRetInfo;
        }

		#region Properties

		public decimal NotifyInfoID
		{
			get
			{
				return mNotifyInfoID;
			}
			set
			{
				mNotifyInfoID = value;
			}
		}

		public decimal InstanceID
		{
			get
			{
				return mInstanceID;
			}
			set
			{
				mInstanceID = value;
			}
		}

		public string From
		{
			get
			{
				return mFrom;
			}
			set
			{
				mFrom = value;
			}
		}

		public string CC
		{
			get
			{
				return mCC;
			}
			set
			{
				mCC = value;
			}
		}

		public string BCC
		{
			get
			{
				return mBCC;
			}
			set
			{
				mBCC = value;
			}
		}

		public string ReportTo
		{
			get
			{
				return mReportTo;
			}
			set
			{
				mReportTo = value;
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

		public string Message
		{
			get
			{
				return mMessage;
			}
			set
			{
				mMessage = value;
			}
		}

		public string LinkText
		{
			get
			{
				return mLinkText;
			}
			set
			{
				mLinkText = value;
			}
		}

		public bool RTL
		{
			get
			{
				return mRTL;
			}
			set
			{
				mRTL = value;
			}
		}

		public bool IsHTML
		{
			get
			{
				return mIsHTML;
			}
			set
			{
				mIsHTML = value;
			}
		}

		public int BrandID
		{
			get
			{
				return mBrandID;
			}
			set
			{
				mBrandID = value;
			}
		}

		public string SubjectFields
		{
			get
			{
				return mSubjectFields;
			}
			set
			{
				mSubjectFields = value;
			}
		}

		public bool UseDefaultServer
		{
			get
			{
				return mUseDefaultServer;
			}
			set
			{
				mUseDefaultServer = value;
			}
		}

		public string SMTPServer
		{
			get
			{
				return mSMTPServer;
			}
			set
			{
				mSMTPServer = value;
			}
		}

		public string SMTPUser
		{
			get
			{
				return mSMTPUser;
			}
			set
			{
				mSMTPUser = value;
			}
		}

		public string SMTPPassword
		{
			get
			{
				return mSMTPPassword;
			}
			set
			{
				mSMTPPassword = value;
			}
		}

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

        public string ExtraText1
        {
            get
            {
                return mExtraText1;
            }
            set
            {
                mExtraText1 = value;
            }
        }

        public uint Flags
        {
            get
            {
                return mFlags;
            }
            set
            {
                mFlags = value;
            }
        }

        #region Flags
        
        
        /// <summary>
        /// Each flag property reads or sets one bit of mFlags, so it is persisted only through the
        /// Flags column, index 19.
        /// </summary>
        [CodeGen]
        public bool HideSTG
        {
            get
            {
                return Utils.IsFlagSet(mFlags, (uint)eFlags.HideSTG);
            }
            set
            {
                Utils.UpdateFlags(ref mFlags, (uint)eFlags.HideSTG, value);
            }
        }

        [CodeGen]
        public bool UseNTLM
        {
            get
            {
                return Utils.IsFlagSet(mFlags, (uint)eFlags.UseNTLM);
            }
            set
            {
                Utils.UpdateFlags(ref mFlags, (uint)eFlags.UseNTLM, value);
            }
        }

        [CodeGen]
        public bool NoHiddenImage
        {
            get
            {
                return Utils.IsFlagSet(mFlags, (uint)eFlags.NoHiddenImage);
            }
            set
            {
                Utils.UpdateFlags(ref mFlags, (uint)eFlags.NoHiddenImage, value);
            }
        }

        [CodeGen]
        public bool NoUrls
        {
            get
            {
                return Utils.IsFlagSet(mFlags, (uint)eFlags.NoUrls);
            }
            set
            {
                Utils.UpdateFlags(ref mFlags, (uint)eFlags.NoUrls, value);
            }
        }

        #endregion

        /// <summary>
        /// The cast back to eType does not check range, so a stored value outside 0 to 3 comes back
        /// as an unnamed eType value.
        /// </summary>
        public NotifyInfo.eType Type
        {
            get
            {
                return (eType)mType;
            }
            set
            {
                mType = (Int16)value;
            }
        }

        public decimal BaseTemplate
        {
            get { return mBaseTemplate; }
            set { mBaseTemplate = value; }
        }


		/// <summary>
		/// Reflects only the add, remove and reset calls, not the contents of SubjectFields.
		/// </summary>
		public int NumOfFields
		{
			get
			{
				return mNumOfFields;
			}
		}

		/// <summary>
		/// Clears both the stored string and the counter so they start again in step.
		/// </summary>
		public void Reset()
		{
			mNumOfFields = 0;
			mSubjectFields = String.Empty;
		}

		/// <summary>
		/// Searches for the field followed by the delimiter but does not check the character before
		/// it, so "B" is also found in "AB,". RemoveSubjectField does check that boundary.
		/// </summary>
		public bool ExistSubjectField(string inField)
		{
			return mSubjectFields.IndexOf(String.Format("{0}{1}",inField,kFieldsDelim)) != -1;
		}

		public string[] Fields
		{
			get
			{
				// Because every field ends with the delimiter, the split has a trailing empty
				// element: "A,B," gives A, B and an empty string.
				char[] lDelim = {kFieldsDelim};
				return mSubjectFields.Split(lDelim);
			}
			set
			{
				// Setting replaces all fields. Reset clears the string and the counter, then each
				// value is appended with its delimiter.
				Reset();
				foreach(string lField in value)
				{
					AddSubjectField(lField);
				}
			}
		}

		/// <summary>
		/// Removes the first whole stored field equal to inField, and the count drops by one.
		/// </summary>
		public void RemoveSubjectField(string inField)
		{
			// A delimiter is prefixed to both the stored string and the search term, so only whole
			// fields match. The extra leading character shifts the match by one, so the index
			// found equals the field's start in the unprefixed string. For "A,B," and "B", ",B,"
			// is found at 2 in ",A,B,", and removing 2 characters at 2 leaves "A,".
			string lField = String.Format("{0}{1}",inField,kFieldsDelim);
			int lIdx = (kFieldsDelim + mSubjectFields).IndexOf(kFieldsDelim + lField);
			if(lIdx != -1)
			{
				String lNewStr = mSubjectFields.Remove(lIdx, lField.Length);
				mSubjectFields = lNewStr;
				mNumOfFields--;
			}
		}

		public void AddSubjectField(string inField)
		{
			// No duplicate check: adding an existing field stores it again and raises the count.
			mSubjectFields += String.Format("{0}{1}",inField,kFieldsDelim);
			mNumOfFields++;
		}

		#endregion

		#region SurveyObject Members Overriden

		/// <summary>
		/// Returns the value for column inIdx in sTypes order. An index outside 0 to 21 returns
		/// null.
		/// </summary>
		internal override object GetColumnData(int inIdx)
		{
			object lData = null;

			switch (inIdx)
			{
				case 0: 
					lData = this.NotifyInfoID;
					break;
				case 1:
					lData = this.InstanceID;
					break;
				case 2:
					lData = this.From;
					break;
				case 3:
					lData = this.CC;
					break;
				case 4: 
					lData = this.BCC;
					break;
				case 5:
					lData = this.ReportTo;
					break;
				case 6:
					lData = this.Subject;
					break;
				case 7: 
					lData = this.Message;
					break;
				case 8:
					lData = this.LinkText;
					break;
				case 9:
					lData = this.RTL;
					break;
				case 10: 
					lData = this.IsHTML;
					break;
				case 11:
					lData = this.BrandID;
					break;
				case 12:
					lData = this.SubjectFields;
					break;
				case 13:
					lData = this.UseDefaultServer;
					break;
				case 14: 
					lData = this.SMTPServer;
					break;
				case 15:
					lData = this.SMTPUser;
					break;
				case 16:
					lData = this.SMTPPassword;
					break;
				case 17: 
					lData = this.Name;
					break;
                case 18:
					lData = this.ExtraText1;
					break;
				case 19: 
					lData = this.Flags;
					break;
                case 20:
                    // Read from the short field rather than the Type property, matching the
                    // typeof(short) entry in sTypes.
                    lData = this.mType;
                    break;
                case 21:
                    lData = this.mBaseTemplate;
                    break;
			}
			return lData;
		}

		internal override bool SetColumnData(int inIdx, object inData)
		{
            // Each case assigns only when the runtime type matches the column. Any other value,
            // such as DBNull from an empty cell, leaves the current value and still counts as
            // success.
            bool lResult = true;
            try
            {
                switch (inIdx)
                {
                    case 0:
                        if (inData is decimal)
                        {
                            this.NotifyInfoID = (decimal)inData;
                        }
                        break;
                    case 1:
                        if (inData is decimal)
                        {
                            this.InstanceID = (decimal)inData;
                        }
                        break;
                    case 2:
                        if (inData is string)
                        {
                            this.From = (string)inData;
                        }
                        break;
                    case 3:
                        if (inData is string)
                        {
                            this.CC = (string)inData;
                        }
                        break;
                    case 4:
                        if (inData is string)
                        {
                            this.BCC = (string)inData;
                        }
                        break;
                    case 5:
                        if (inData is string)
                        {
                            this.ReportTo = (string)inData;
                        }
                        break;
                    case 6:
                        if (inData is string)
                        {
                            this.Subject = (string)inData;
                        }
                        break;
                    case 7:
                        if (inData is string)
                        {
                            this.Message = (string)inData;
                        }
                        break;
                    case 8:
                        if (inData is string)
                        {
                            this.LinkText = (string)inData;
                        }
                        break;
                    case 9:
                        if (inData is bool)
                        {
                            this.RTL = (bool)inData;
                        }
                        break;
                    case 10:
                        if (inData is bool)
                        {
                            this.IsHTML = (bool)inData;
                        }
                        break;
                    case 11:
                        if (inData is int)
                        {
                            this.BrandID = (int)inData;
                        }
                        break;
                    case 12:
                        if (inData is string)
                        {
                            // Assigning the whole string here does not change NumOfFields.
                            this.SubjectFields = (string)inData;
                        }
                        break;
                    case 13:
                        if (inData is bool)
                        {
                            this.UseDefaultServer = (bool)inData;
                        }
                        break;
                    case 14:
                        if (inData is string)
                        {
                            this.SMTPServer = (string)inData;
                        }
                        break;
                    case 15:
                        if (inData is string)
                        {
                            this.SMTPUser = (string)inData;
                        }
                        break;
                    case 16:
                        if (inData is string)
                        {
                            this.SMTPPassword = (string)inData;
                        }
                        break;
                    case 17:
                        if (inData is string)
                        {
                            this.Name = (string)inData;
                        }
                        break;
                    case 18:
                        if (inData is string)
                        {
                            this.ExtraText1 = (string)inData;
                        }
                        break;
                    case 19:
                        // Flags accepts int or uint. Convert.ToUInt32 throws on a negative int;
                        // the catch below absorbs it and Flags stays unchanged.
                        if (inData is int || inData is uint)
                        {
                            this.Flags = Convert.ToUInt32(inData);
                        }
                        break;
                    case 20:
                        // Type accepts a 16- or 32-bit integer. An Int32 outside the short range
                        // makes Convert.ToInt16 throw, which the same catch handles.
                        if (inData is Int16 || inData is Int32)
                        {
                            this.mType = Convert.ToInt16(inData);
                        }
                        break;
                    case 21:
                        if (inData is decimal)
                        {
                            this.mBaseTemplate = (decimal)inData;
                        }
                        break;
                    default:
                        // Only an index outside the defined columns reports false, which stops the
                        // positional load loop in SurveyObjectCollection.
                        lResult = false;
                        break;
                }
            }
            catch (Exception e)
            {
                // The exception is discarded and lResult stays true, so a failed conversion does
                // not stop loading.
                e.ToString();
            }
			return lResult;
		}

		internal override int GetNumOfCols()
		{
			// Counts from sNames, so sNames must stay the same length as sTypes.
			return sNames.Length;
		}

		internal override string GetColumnName(int inIdx)
		{
			// Throws IndexOutOfRangeException for an index of 22 or more, while GetColumnData
			// returns null.
			return sNames[inIdx];
		}

		internal override Type GetColumnType(int inIdx)
		{
			return sTypes[inIdx];
		}

		#endregion
		
	}
}
