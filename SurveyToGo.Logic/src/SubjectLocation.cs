/*
 * Holds one location value for a subject, named by LocationName and stored in the "Name" column.
 * Each value field has its own column: a short string, an integer, a decimal and a long text.
 * Fields move to and from a column-indexed row through the SurveyObject overrides. Clone builds a
 * new instance and fills it with CopyFields.
 */
namespace SurveyToGo.Logic
{
	using System;

	public class SubjectLocation : SurveyObject
	{
		/// <summary>
		/// -1 until a subject ID is set or loaded; ValueInt and ValueDec also start at -1.
		/// </summary>
		private int mSubjectID = -1;

		public int SubjectID {
			get {
				return mSubjectID;
			}
			set {
				mSubjectID = value;
			}
		}

		private string mName = string.Empty;

		public string LocationName {
			get {
				return mName;
			}
			set {
				mName = value;
			}
		}
		private bool mDeleted;

		public bool Deleted {
			get {
				return mDeleted;
			}
			set {
				mDeleted = value;
			}
		}
		/// <summary>
		/// A byte, so SetColumnData accepts only a boxed byte for column 3; a boxed int is ignored.
		/// </summary>
		private byte mFlags;

		public byte Flags {
			get {
				return mFlags;
			}
			set {
				mFlags = value;
			}
		}
		private string mValueStr = string.Empty;
		public string ValueStr {
			get {
				return mValueStr;
			}
			set {
				mValueStr = value;
			}
		}
		private int mValueInt = -1;
		public int ValueInt {
			get {
				return mValueInt;
			}
			set {
				mValueInt = value;
			}
		}
		private decimal mValueDec = new Decimal (-1);
		public decimal ValueDec {
			get {
				return mValueDec;
			}
			set {
				mValueDec = value;
			}
		}
		private string mValueText = string.Empty;
		public string ValueText {
			get {
				return mValueText;
			}
			set {
				mValueText = value;
			}
		}

		public SubjectLocation ()
		{
		}

		/// <summary>
		/// The copy is a separate SubjectLocation filled by CopyFields, so later changes to the
		/// copy's fields do not touch this instance.
		/// </summary>
		public SubjectLocation Clone ()
		{
			SubjectLocation clone = new SubjectLocation ();
			CopyFields (clone);
			return clone;
		}

		internal override object GetColumnData (int inIdx)
		{
			object rc = null;
			switch (inIdx) {
			case 0 :
				rc = mSubjectID;
				break;
			case 1 :
				rc = mName;
				break;
			case 2 :
				rc = mDeleted;
				break;
			case 3 :
				rc = mFlags;
				break;
			case 4 :
				rc = mValueStr;
				break;
			case 5 :
				rc = mValueInt;
				break;
			case 6 :
				rc = mValueDec;
				break;
			case 7 :
				rc = mValueText;
				break;
			}

			return rc;
		}

		/// <summary>
		/// No default case, so every index, in range or not, returns true; wrong-typed data leaves
		/// the field unchanged.
		/// </summary>
		internal override bool SetColumnData (int inIdx, object inData)
		{
			bool rc = true;
			switch (inIdx) {
			case 0 :
				if (inData is int) {
					mSubjectID = (int)inData;
				}
				break;
			case 1 :
				if (inData is string) {
					mName = (string)inData;
				}
				break;
			case 2 :
				if (inData is bool) {
					mDeleted = (bool)inData;
				}
				break;
			case 3 :
				if (inData is byte) {
					mFlags = (byte)inData;
				}
				break;
			case 4 :
				if (inData is string) {
					mValueStr = (string)inData;
				}
				break;
			case 5 :
				if (inData is int) {
					mValueInt = (int)inData;
				}
				break;
			case 6 :
				if (inData is decimal) {
					mValueDec = (decimal)inData;
				}
				break;
			case 7 :
				if (inData is string) {
					mValueText = (string)inData;
				}
				break;
			}

			return rc;
		}

		internal override int GetNumOfCols ()
		{
			// Counts sNames here, 8 entries, which sTypes must match.
			return sNames.Length;
		}

		internal override string GetColumnName (int inIdx)
		{
			return sNames[inIdx];
		}

		internal override Type GetColumnType (int inIdx)
		{
			return sTypes[inIdx];
		}

		private static Type[] sTypes = {
			typeof (int),
			typeof (string),
			typeof (bool),
			typeof (byte),
			typeof (string),
			typeof (int),
			typeof (decimal),
			typeof (string)
		};

		private static string[] sNames = {
			"SubjectID",
			"Name",
			"Deleted",
			"Flags",
			"ValueStr",
			"ValueInt",
			"ValueDec",
			"ValueText"
		};
	}
}
