/*
 * Represents one language of a survey and maps it to nine table columns through parallel type and
 * name arrays, which the collection base uses for DataSet storage. A LangID of -1 marks the
 * survey's default language, whose right-to-left setting lives on the survey rather than on this
 * object. Clone copies the fields into another language object while keeping that object's own
 * LangID and SurveyID.
 */
using System;

namespace SurveyToGo.Logic
{
	public class SurveyLanguage : SurveyObject
	{
		private Guid    mSurveyID       = Guid.Empty;
		/// <summary>
		/// -1 marks the default language; see IsDefault.
		/// </summary>
		private int     mLangID         = -1;
		private int     mLangCode       = -1;
		private string  mLangNetCode    = String.Empty;
		private string  mName           = String.Empty;
		/// <summary>
		/// Image and Flags have no public property here and are set only through SetColumnData.
		/// </summary>
		private byte[]  mImage          = null;
		private int     mFlags          = 0;
		private bool    mIsRTL          = false;
		private bool    mIsActive       = true;
		
		protected Survey   mSurvey         = null;
		
		/// <summary>
		/// Order must match the case numbers in GetColumnData and SetColumnData, since CreateTable
		/// builds columns from these two arrays.
		/// </summary>
		private static Type[] sTypes = 
			new Type[] { typeof (Guid),
							 typeof (int),
							 typeof (int),
							 typeof (string),
							 typeof (string),
                             typeof (byte[]),
                             typeof (int),
							 typeof (bool),
							 typeof (bool)};
		
		private static String[] sNames = new String[] {"SurveyID",
															 "LangID",
															 "LangCode",
															 "LangNetCode",
															 "Name",
                                                             "Image",
                                                             "Flags",
															 "IsRTL",
																"IsActive"};

        public bool IsDefault
        {
            get { return mLangID == -1; }
        }
        public Guid SurveyID
        {
            get
            {
                return this.mSurveyID;
            }
            set
            {
                mSurveyID = value;
            }
        }

        public int LangID
        {
            get
            {
                return mLangID;
            }
            set
            {
                mLangID = value;
            }
        }

        public int LangCode
        {
            get
            {
                return mLangCode;
            }
            set
            {
                mLangCode = value;
            }
        }

        public string LangNetCode
        {
            get
            {
                return this.mLangNetCode;
            }
            set
            {
                mLangNetCode = value;
            }
        }

        public string Name
        {
            get
            {
                return this.mName;
            }
            set
            {
                mName = value;
            }
        }

        /// <summary>
        /// Gives direct access to the stored field, without the survey redirect that IsRTL applies.
        /// </summary>
        public bool IsRTLCodeGen
        {
            get { return mIsRTL; }
            set { mIsRTL = value; }
        }

        [CodeGen]
        public bool IsRTL
        {
            // For the default language the value comes from and goes to the owning survey, so
            // mSurvey must be set; the parameterless constructor leaves it null. A set also always
            // updates the stored field.
            get { return IsDefault ?  mSurvey.IsSurveyRTL : mIsRTL; }
            set { if (IsDefault) {mSurvey.IsSurveyRTL = value;} mIsRTL = value; }
        }

        [CodeGenDefaultValue(true)]
        public bool IsActive
        {
            get
            {
                return mIsActive;
            }
            set
            {
                mIsActive = value;
            }
        }
		

		public SurveyLanguage() :
            this((Survey)null)
		{
		}

		/// <summary>
		/// A null survey leaves mSurvey null and SurveyID empty.
		/// </summary>
		public SurveyLanguage(Survey inSurvey)
		{
			if(inSurvey != null)
			{
				mSurvey = inSurvey;
				mSurveyID = inSurvey.ID;
			}
		}
		
		public SurveyLanguage Clone()
		{
			return this.Clone(null, true);
		}

		public SurveyLanguage Clone(SurveyLanguage myCopy)
		{
			return this.Clone(myCopy, true);
		}
                
		/// <summary>
		/// The target's LangID and SurveyID are read before CopyFields and written back after it,
		/// so the copy keeps its own identity. Cloning into a new object gives LangID -1 and an
		/// empty SurveyID, so that copy reports IsDefault as true.
		/// </summary>
		public SurveyLanguage Clone(SurveyLanguage myCopy,bool inWithNested)
		{
			if (myCopy == null)
			{
				myCopy = new SurveyLanguage();
			}
			int lID = myCopy.LangID;
			Guid lSurveyID = myCopy.SurveyID;

			// Copy the attributes
			CopyFields(myCopy);

			myCopy.SurveyID = lSurveyID;
			myCopy.LangID = lID;
			// Return the new Copy
			return myCopy;
		}


		internal override object GetColumnData(int inIdx)
		{
			object lData = null;

			switch (inIdx)
			{
				case 0:
					lData = mSurveyID;
					break;

				case 1:
					lData = mLangID;
					break;

				case 2:
					lData = mLangCode;
					break;

				case 3:
					lData = mLangNetCode;
					break;
				
				case 4:
					lData = mName;
					break;

                case 5:
					lData = mImage;
					break;

				case 6:
					lData = mFlags;
					break;

				case 7:
					// Reads the stored field directly, and SetColumnData writes it directly, so
					// saving or loading never touches the survey's setting.
					lData = mIsRTL;
					break;
                case 8:
					lData = mIsActive;
					break;
			}
			return lData;
		}

		internal override bool SetColumnData(int inIdx, object inData)
		{
			// A value of a different type, such as DBNull, is ignored and the case still returns
			// true. Only an unknown index returns false.
			bool lResult = true;

			switch (inIdx)
			{
				case 0:
					if (inData is Guid)
					{
						mSurveyID = (Guid) inData;
					}
					break;

				case 1:
					if (inData is int)
					{
						mLangID = (int) inData;
					}
					break;

				case 2:
					if (inData is int)
					{
						mLangCode = (int) inData;
					}
					break;

				case 3:
					if (inData is string)
					{
						mLangNetCode = (string) inData;
					}
					break;

				case 4:
					if (inData is string)
					{
						mName = (string) inData;
					}
					break;

				case 5:
					if (inData is byte[])
					{
						mImage = (byte[]) inData;
					}
					break;
				case 6:
					if (inData is int)
					{
						mFlags = (int) inData;
					}
					break;

				case 7:
					if(inData is bool)
					{
						mIsRTL = (bool)inData;
					}
					break;
				case 8:
					if(inData is bool)
					{
						mIsActive = (bool)inData;
					}
					break;
				
				default:
					lResult = false;
					break;
			}
			return lResult;
		}

		internal override int GetNumOfCols()
		{
			// Taken from sTypes, so sNames must keep the same length of nine.
			return sTypes.Length;
		}

		internal override string GetColumnName(int inIdx)
		{
			return sNames[inIdx];
		}

		internal override Type GetColumnType(int inIdx)
		{
			return sTypes[inIdx];
		}

        public override string ToString()
        {
            // Formatting or displaying the object shows its name.
            return this.Name;
        }


	}
}
