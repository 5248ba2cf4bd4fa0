/*
 * Holds one survey attachment record and moves it to and from a column-indexed row through the
 * SurveyObject column overrides. The same index selects the same field in SetColumnData and
 * GetColumnData, and the entry at that index in sTypes and sNames. Hide, IsLeftLogo and
 * IsRightLogo are views over the single mFlags integer that Flags exposes whole. Both constructors
 * need a non-null Survey, whose ID becomes the default SurveyID.
 */
namespace SurveyToGo.Logic
{
	using System;

	public class Attachment : SurveyObject
	{

		/// <summary>
		/// Owning survey; it is read only in the constructor, to copy its ID into mSurveyID.
		/// </summary>
		protected Survey mSurvey;

		protected bool mDeleted;
		/// <summary>
		/// Packed option bits; Hide uses mask 1, IsLeftLogo mask 2 and IsRightLogo mask 4, all
		/// through the Utils flag helpers.
		/// </summary>
		protected int mFlags;
		protected eSurveyAttachmentType mType;

		protected Guid mSurveyID = Guid.Empty;

		public Guid SurveyID
		{
			get
			{ 
				return mSurveyID;
			}
			set
			{
				mSurveyID = value;
			}
		}

		protected Guid mAttachID = Guid.Empty;

		public Guid AttachID
		{
			get
			{ 
				return mAttachID;
			}
			set
			{
				mAttachID = value;
			}
		}

		[CodeGen]
		public bool Hide
		{
			get
			{ 
				return Utils.IsFlagSet (mFlags, 1);
			}
			set
			{
				Utils.UpdateFlags (ref mFlags, 1, value);
			}
		}

		[CodeGen]
		public bool IsLeftLogo
		{
			get
			{ 
				return Utils.IsFlagSet (mFlags, 2);
			}
			set
			{
				Utils.UpdateFlags (ref mFlags, 2, value);
			}
		}

		[CodeGen]
		public bool IsRightLogo
		{
			get
			{ 
				return Utils.IsFlagSet (mFlags, 4);
			}

			set
			{
				Utils.UpdateFlags (ref mFlags, 4, value);
			}
		}

		protected string mName = string.Empty;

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
		/// The setter stores the given value; loading column 3 can also set
		/// it.
		/// </summary>
		public bool Deleted
		{
			get
			{ 
				return mDeleted;
			}
			set
			{
				mDeleted = value;
			}
		}

		public int Flags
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

		public eSurveyAttachmentType Type
		{
			get
			{ 
				return mType;
			}
			set
			{
				mType = value;
			}
		}

		/// <summary>
		/// Column types in column order; GetNumOfCols returns this length (8), so sNames must keep
		/// the same length and order.
		/// </summary>
		private static Type[] sTypes = {
			typeof (Guid),
			typeof (Guid),
			typeof (string),
			typeof (int),
			typeof (int),
			typeof (int),
			typeof (int),
			typeof (string)
		};

		private static string[] sNames = {
			"AttachmentID",
			"SurveyID",
			"Name",
			"Deleted",
			"Flags",
			"ExtRefKey",
			"Type",
			"Description"
		};

		/// <summary>
		/// Dereferences inSurvey at once, so a null survey throws NullReferenceException.
		/// </summary>
		public Attachment (Survey inSurvey)
		{
			mSurvey = inSurvey;
			mSurveyID = mSurvey.ID;
		}

		/// <summary>
		/// Copies type, external key, visibility and ID from the header; the header must be
		/// non-null, and the visibility goes into mFlags through Hide.
		/// </summary>
		public Attachment (Survey inSurvey, SrvAttachHeader inHeader, string inName, string inDesc) : this (inSurvey)
		{
			mName = inName;
			mType = inHeader.Type;
			mDescription = inDesc;
			mExtRefKey = inHeader.ExtRefKey;
			Hide = inHeader.NotVisible;
			mAttachID = inHeader.AttachID;
		}

		public int ExtRefKey
		{
			get
			{ 
				return mExtRefKey;
			}
			set
			{
				mExtRefKey = value;
			}
		}

		/// <summary>
		/// -1 is the value of an attachment built without a header or a loaded column 5.
		/// </summary>
		protected int mExtRefKey = -1;

		protected string mDescription = string.Empty;

		public string Description
		{
			get
			{ 
				return mDescription;
			}
			set
			{
				mDescription = value;
			}
		}

		public override string ToString ()
		{
			// Yields "<SurveyID>_<AttachID>", both Guids in their default string form.
			return String.Format ("{0}_{1}", SurveyID, AttachID);
		}

		/// <summary>
		/// A value of the wrong runtime type leaves the field unchanged but still returns true;
		/// only an index outside 0 to 7 returns false.
		/// </summary>
		internal override bool SetColumnData (int inIdx, object inData)
		{
			bool rc = true;
			switch (inIdx) {
			case 0 :
				if (inData is Guid) {
					mAttachID = (Guid)inData;
				}
				break;
			case 1 :
				if (inData is Guid) {
					mSurveyID = (Guid)inData;
				}
				break;
			case 2 :
				if (inData is string) {
					mName = (string)inData;
				}
				break;
			case 3 :
				if (inData is int) {
					// Only the stored integer 1 counts as deleted; 0, 2 or -1 all give false.
					mDeleted = ((int)inData == 1);
				}
				break;
			case 4 :
				if (inData is int) {
					mFlags = (int)inData;
				}
				break;
			case 5 :
				if (inData is int) {
					mExtRefKey = (int)inData;
				}
				break;
			case 6 :
				if (inData is int) {
					mType = (eSurveyAttachmentType)(int)inData;
				}
				break;
			case 7 :
				if (inData is string) {
					mDescription = (string)inData;
				}
				break;
			default:
				rc = false;
				break;
			}

			return rc;
		}

		internal override object GetColumnData (int inIdx)
		{
			// Indexes outside 0 to 7 yield null.
			object rc = null;
			switch (inIdx) {
			case 0 :
				rc = mAttachID;
				break;
			case 1 :
				rc = mSurveyID;
				break;
			case 2 :
				rc = mName;
				break;
			case 3 :
				rc = mDeleted ? 1 : 0;
				break;
			case 4 :
				rc = mFlags;
				break;
			case 5 :
				rc = mExtRefKey;
				break;
			case 6 :
				rc = mType;
				break;
			case 7 :
				rc = mDescription;
				break;
			}

			return rc;
		}

		internal override int GetNumOfCols ()
		{
			return sTypes.Length;
		}

		internal override string GetColumnName (int inIdx)
		{
			// Indexes outside the array throw IndexOutOfRangeException; GetColumnType behaves the
			// same.
			return sNames[inIdx];
		}

		internal override Type GetColumnType (int inIdx)
		{
			return sTypes[inIdx];
		}


	}
}
