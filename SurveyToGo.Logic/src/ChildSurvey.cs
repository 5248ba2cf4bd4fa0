/*
 * Represents one link from a survey to a child survey, with the button style and text shown for it
 * and its place in the list. Fields go to and from a column-indexed row through the SurveyObject
 * overrides, and sTypes and sNames give the type and name for each index. ItemOrder sets the sort
 * order that ChildSurveysIdxComparer and the ChildSurveys sort statement apply.
 */
namespace SurveyToGo.Logic
{
	using System;

	public class ChildSurvey : SurveyObject
	{

		 private Guid mSurveyID = Guid.Empty;

		public Guid SurveyID {
			get {
				return mSurveyID;
			}
			set {
				mSurveyID = value;
			}
		}

		 private Guid mChildSurveyID = Guid.Empty;

		public Guid ChildSurveyID {
			get {
				return mChildSurveyID;
			}
			set {
				mChildSurveyID = value;
			}
		}

		 private string mButtonStyle = string.Empty;

		 private string mButtonText = string.Empty;

		/// <summary>
		/// Kept from the constructor; the shown members only use its ID, which is read once.
		/// </summary>
		protected Survey mSurvey;
		private int mFlags;
		/// <summary>
		/// Stored as a raw integer, unlike the boolean Deleted of Attachment, and passed through
		/// unchanged.
		/// </summary>
		private int mDeleted;
		private int mItemOrder;

		/// <summary>
		/// inSurvey must be non-null because its ID is read at once.
		/// </summary>
		public ChildSurvey (Survey inSurvey)
		{
			mSurvey = inSurvey;
			mSurveyID = inSurvey.ID;
		}

		[CodeGen]
		public bool DontAllowEdit {
			get {
				return Utils.IsFlagSet (mFlags, 1);
			}

			set {
				Utils.UpdateFlags (ref mFlags, 1, value);
			}
		}

		public int Deleted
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

		public string ButtonText {
			get {
				return mButtonText;
			}

			set {
				mButtonText = value;
			}
		}

		public string ButtonStyle {
			get {
				return mButtonStyle;
			}

			set {
				mButtonStyle = value;
			}
		}

		public int ItemOrder {
			get {
				return mItemOrder;
			}

			set {
				mItemOrder = value;
			}
		}

		/// <summary>
		/// Seven columns; the order here must match sNames and both switch statements.
		/// </summary>
		private static Type[] sTypes = {
			typeof (Guid),
			typeof (Guid),
			typeof (string),
			typeof (string),
			typeof (int),
			typeof (int),
			typeof (int),
		};

		private static string[] sNames = {
			"SurveyID",
			"ChildSurveyID",
			"ButtonStyle",
			"ButtonText",
			"Flags",
			"Deleted",
			"ItemOrder"
		};

		/// <summary>
		/// Indexes outside 0 to 6 yield null.
		/// </summary>
		internal override object GetColumnData (int inIdx)
		{
			object rc = null;
			switch (inIdx) {
			case 0 :
				rc = mSurveyID;
				break;
			case 1 :
				rc = mChildSurveyID;
				break;
			case 2 :
				rc = mButtonStyle;
				break;
			case 3 :
				rc = mButtonText;
				break;
			case 4 :
				rc = mFlags;
				break;
			case 5 :
				rc = mDeleted;
				break;
			case 6 :
				rc = mItemOrder;
				break;
			}

			return rc;
		}

		/// <summary>
		/// Data of the wrong type is ignored and still reports success; only an unknown index
		/// returns false.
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
				if (inData is Guid) {
					mChildSurveyID = (Guid)inData;
				}
				break;
			case 2 :
				if (inData is string) {
					mButtonStyle = (string)inData;
				}
				break;
			case 3 :
				if (inData is string) {
					mButtonText = (string)inData;
				}
				break;
			case 4 :
				if (inData is int) {
					mFlags = (int)inData;
				}
				break;
			case 5 :
				if (inData is int) {
					mDeleted = (int)inData;
				}
				break;
			case 6 :
				if (inData is int) {
					mItemOrder = (int)inData;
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


	};
}
