/*
 * Describes one custom location property: its names, field type, flags, value list and known type.
 * All fields are filled by SetColumnData, and CodeName, PropName, KnownType and IsActive have no
 * setters. The parameterless GetColumnType maps the property's own field type to a CLR type. The
 * indexed overload instead gives the storage type of one of this record's nine columns.
 */
namespace SurveyToGo.Logic
{
	using System;
	using System.Resources;

	public class LocationProp : SurveyObject
	{
		private int mID;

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

		/// <summary>
		/// Null until loaded, as are mCodeName and mPropName, because the constructor sets nothing.
		/// </summary>
		private string mOrgID;
		
		public string OrgID
		{
			get
			{ 
				return mOrgID;
			}
			set
			{
				mOrgID = value;
			}
		}

		public string CodeName
		{
			get
			{ 
				return mCodeName;
			}
		}

		public string PropName
		{
			get
			{ 
				return mPropName;
			}
		}

		/// <summary>
		/// Casts the stored short to the enum without checking that the value is defined.
		/// </summary>
		public ePropKnownType KnownType
		{
			get
			{ 
				return (ePropKnownType)mKnownType;
			}
		}

		/// <summary>
		/// Maps mPropType to a CLR type: String and Text give string, Number gives int, Bool bool,
		/// Date DateTime, Decimal decimal; any other value returns null.
		/// </summary>
		public Type GetColumnType ()
		{
			Type dtType = null;

			switch ((ePropFieldType) mPropType) {
			case ePropFieldType.String:
				{
					dtType = typeof (string);
					break;
				}
			case ePropFieldType.Number:
				{
					dtType = typeof (int);
					break;
				}
			case ePropFieldType.Bool:
				{
					dtType = typeof (bool);
					break;
				}
			case ePropFieldType.Date:
				{
					dtType = typeof (DateTime);
					break;
				}
			case ePropFieldType.Text:
				{
					dtType = typeof (string);
					break;
				}
			case ePropFieldType.Decimal:
				{
					dtType = typeof (Decimal);
					break;
				}
			}

			return dtType;
		}

		private string mCodeName;
		private string mPropName;
		private int mFlags;
		private int mPropType;
		/// <summary>
		/// Only carried through columns; no shown member reads it otherwise.
		/// </summary>
		private int mValueListID;
		private short mKnownType;
		private bool mActive;

		public LocationProp ()
		{
		}

		public bool IsActive
		{
			get
			{ 
				return mActive;
			}
		}

		[CodeGen]
		public bool HideFromSurveyor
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

		/// <summary>
		/// KnownType is stored as a short and accepts Int16 or Int32 values; sTypes reports
		/// Int32. All indexes return true.
		/// </summary>
		internal override bool SetColumnData (int inIdx, object inData)
		{
			bool rc = true;
			switch (inIdx) {
			case 0:
				if (inData is Int32)
				{
					mID = (int)inData;
				}
				break;
			case 1:
				if (inData is string)
				{
					mOrgID = (string)inData;
				}
				break;
			case 2:
				if (inData is string)
				{
					mPropName = (string)inData;
				}
				break;
			case 3:
				if (inData is string)
				{
					mCodeName = (string)inData;
				}
				break;
			case 4:
				if (inData is Int32)
				{
					mFlags = (int)inData;
				}
				break;
			case 5:
				if (inData is Int32)
				{
					mPropType = (int)inData;
				}
				break;
			case 6:
				if (inData is Int32)
				{
					mValueListID = (int)inData;
				}
				break;
			case 7:
				if (inData is Int16)
				{
					mKnownType = (short)inData;
				}
				else if (inData is Int32)
				{
					// The cast is unchecked by default, so an Int32 outside the short range wraps;
					// 70000 becomes 4464.
					mKnownType = (short)(int)inData;
				}
				break;
			case 8:
				if (inData is bool)
				{
					mActive = (bool)inData;
				}
				break;
			}

			return rc;
		}

		internal override object GetColumnData (int inIdx)
		{
			// Indexes outside 0 to 8 yield null.
			object rc = null;
			switch (inIdx) {
			case 0:
				rc = mID;
				break;
			case 1:
				rc = mOrgID;
				break;
			case 2:
				rc = mPropName;
				break;
			case 3:
				rc = mCodeName;
				break;
			case 4:
				rc = mFlags;
				break;
			case 5:
				rc = mPropType;
				break;
			case 6:
				rc = mValueListID;
				break;
			case 7:
				rc = mKnownType;
				break;
			case 8:
				rc = mActive;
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

		//Create static arrays for both column names and column types
		static Type[] sTypes = {
			   typeof (Int32),
			   typeof (string),
			   typeof (string),
			   typeof (string),
			   typeof (Int32),
			   typeof (Int32),
			   typeof (Int32),
			   typeof (Int32),
			   typeof (bool)
		   };

		static string[] sNames = {
			"ID",
			"OrgID",
			"PropName",
			"CodeName",
			"Flags",
			"PropType",
			"ValueListID",
			"KnownType",
			"Active"
		};

		
	}
}
