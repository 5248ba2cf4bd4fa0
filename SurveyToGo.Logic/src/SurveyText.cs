/*
 * Stores one piece of survey text, keyed by survey, language, item, parent item, item type and
 * subtype. Fields move to and from a column-indexed row through the SurveyObject overrides, and
 * ItemType goes out as a plain int. Clone copies all fields onto a target, but the target keeps
 * its own survey and language. SurveyTexts uses these keys to find texts.
 */
namespace SurveyToGo.Logic
{
	using System;
	using System.Resources;

	public class SurveyText : SurveyObject
	{

		 private Guid mSurveyID = Guid.Empty;

		 /// <summary>
		 /// -1 here and for the item IDs marks a value not yet set; SurveyTexts.IsTextStored treats
		 /// LangID -1 as no language.
		 /// </summary>
		 private int mLangID = -1;

		 private int mItemID = -1;

		 private int mParentItemID = -1;

		 private string mText = string.Empty;

		 private bool mIsActive = true;

		protected Survey mSurvey;
		bool useCache = true;
		private int mFlags;
		private int mSubType;
		private eSurveyTextItemType mItemType;

		private static Type[] sTypes = {
			typeof (Guid),
			typeof (int),
			typeof (int),
			typeof (int),
			typeof (int),
			typeof (int),
			typeof (string),
			typeof (int),
			typeof (bool)
		};

		private static string[] sNames = {
			"SurveyID",
			"LangID",
			"ItemID",
			"ParentItemID",
			"ItemType",
			"SubType",
			"Text",
			"Flags",
			"IsActive"
		};

		/// <summary>
		/// Leaves mSurvey null and SurveyID as Guid.Empty.
		/// </summary>
		public SurveyText ()
			: this (null)
		{
		}

		public SurveyText (Survey inSurvey)
		{
			if (inSurvey != null) {
				mSurvey = inSurvey;
				mSurveyID = inSurvey.ID;
			}
		}

		public Guid SurveyID {
			get {
				return mSurveyID;
			}
			set {
				mSurveyID = value;
			}
		}

		public int LangID {
			get {
				return mLangID;
			}
			set {
				mLangID = value;
			}
		}

		public int ItemID {
			get {
				return mItemID;
			}
			set {
				mItemID = value;
			}
		}

		public int ParentItemID {
			get {
				return mParentItemID;
			}
			set {
				mParentItemID = value;
			}
		}

		public eSurveyTextItemType ItemType {
			get {
				return mItemType;
			}
			set {
				mItemType = value;
			}
		}

		public int SubType {
			get {
				return mSubType;
			}
			set {
				mSubType = value;
			}
		}

		public string Text {
			get {
				return mText;
			}
			set {
				mText = value;
			}
		}
		
		
		/// <summary>
		/// Matches the field initializer, so a new text is active until column 8 or the setter says
		/// otherwise.
		/// </summary>
		[CodeGenDefaultValue (true)]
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

		public SurveyText Clone ()
		{
			return Clone (null);
		}

		public SurveyText Clone (SurveyText myCopy)
		{
			return Clone (myCopy, true);
		}

		/// <summary>
		/// LangID and SurveyID are read from the target before CopyFields and written back after
		/// it, so only the other fields come from this text. When myCopy is null the fresh target
		/// has LangID -1 and an empty SurveyID, and the clone keeps those.
		/// </summary>
		public SurveyText Clone (SurveyText myCopy, bool inWithNested)
		{
			if (myCopy == null) {
				myCopy = new SurveyText ();
			}
			int duplangID = myCopy.LangID;
			Guid dupId = myCopy.SurveyID;
			CopyFields (myCopy);
			myCopy.SurveyID = dupId;
			myCopy.LangID = duplangID;
			return myCopy;
		}
		internal override object GetColumnData (int inIdx)
		{
			object rc = null;
			switch (inIdx) {
			case 0 :
				rc = mSurveyID;
				break;
			case 1 :
				rc = mLangID;
				break;
			case 2 :
				rc = mItemID;
				break;
			case 3 :
				rc = mParentItemID;
				break;
			case 4 :
				// Written as its integer value; SetColumnData unboxes that integer back into the
				// enum.
				rc = (int)mItemType;
				break;
			case 5 :
				rc = mSubType;
				break;
			case 6 :
				rc = mText;
				break;
			case 7 :
				rc = mFlags;
				break;
			case 8 :
				rc = mIsActive;
				break;
			}

			return rc;
		}

		/// <summary>
		/// Wrong-typed data is ignored but still returns true; indexes outside 0 to 8 return false.
		/// </summary>
		internal override bool SetColumnData (int inIdx, object inData)
		{
			bool rc = true;
			switch (inIdx) {
			case 0 :
				if (inData is Guid) {
					mSurveyID = (Guid)inData;
				}
				break;
			case 1 :
				if (inData is int) {
					mLangID = (int)inData;
				}
				break;
			case 2 :
				if (inData is int) {
					mItemID = (int)inData;
				}
				break;
			case 3 :
				if (inData is int) {
					mParentItemID = (int)inData;
				}
				break;
			case 4 :
				if (inData is int) {
					mItemType = (eSurveyTextItemType)inData;
				}
				break;
			case 5 :
				if (inData is int) {
					mSubType = (int)inData;
				}
				break;
			case 6 :
				if (inData is string) {
					mText = (string)inData;
				}
				break;
			case 7 :
				if (inData is int) {
					mFlags = (int)inData;
				}
				break;
			case 8 :
				if (inData is bool) {
					mIsActive = (bool)inData;
				}
				break;
			default:
				rc = false;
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
			return sNames[inIdx];
		}

		internal override Type GetColumnType (int inIdx)
		{
			return sTypes[inIdx];
		}


	}
}
