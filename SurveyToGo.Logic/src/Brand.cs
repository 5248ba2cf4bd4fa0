/*
 * Holds one row of the Brands table: a brand ID and organisation, a name, four pane strings, spare
 * extra fields and the organisation name. The base SurveyObject reads and writes it by column
 * index through the overrides at the end. Their switch cases follow the order of sTypes and
 * sNames. Clone returns a new Brand filled by the base class CopyFields.
 */
using System;
using System.Data.SqlClient;

namespace SurveyToGo.Logic
{
	public class Brand : SurveyObject
	{
		#region class data
		/// <summary>
		/// Fixed column count reported by GetNumOfCols. It is not derived from the arrays, so it
		/// must equal the 14 entries in sTypes and sNames.
		/// </summary>
		private const int sNumOfCols = 14;

		protected int mBrandID;
		protected string mOrgID;
		protected string mName;
		protected string mLeftPane;
		protected string mRightPane;
		protected string mTopPane;
		protected string mBottomPane;
		protected string mExtraText1;
		protected string mExtraText2;
		protected bool mExtraBool1;
		protected bool mExtraBool2;
		protected int mExtraInt1;
		protected int mExtraInt2;
		protected string mOrgName;

		/// <summary>
		/// Column types by index, parallel to sNames and to the cases in both column switches.
		/// </summary>
		private static Type[] sTypes = 
									{
										typeof(int),
										typeof(string),
										typeof(string),
										typeof(string),
										typeof(string),
										typeof(string),
										typeof(string),
										typeof(string),
										typeof(string),
										typeof(bool),
										typeof(bool),
										typeof(int),
										typeof(int),
										typeof(string)
									};

		private static string[] sNames = 
									{
										"BrandID",
										"OrgId",
										"Name",
										"LeftPane",
										"RightPane",
										"TopPane",
										"BottomPane",
										"ExtraText1",
										"ExtraText2",
										"ExtraBool1",
										"ExtraBool2",
										"ExtraInt1",
										"ExtraInt2",
										"OrgName"
									};

		#endregion
		#region Properties
		public int BrandID
		{
			get { return mBrandID; }
			set { mBrandID = value; }
		}
		public string OrgID
		{
			get { return mOrgID; }
			set { mOrgID = value; }
		}
		public string Name
		{
			get { return mName; }
			set { mName = value; }
		}
		public string LeftPane
		{
			get { return mLeftPane; }
			set { mLeftPane = value; }
		}
		public string RightPane
		{
			get { return mRightPane; }
			set { mRightPane = value; }
		}
		public string TopPane
		{
			get { return mTopPane; }
			set { mTopPane = value; }
		}
		public string BottomPane
		{
			get { return mBottomPane; }
			set { mBottomPane = value; }
		}
		public string ExtraText1
		{
			get { return mExtraText1; }
			set { mExtraText1 = value; }
		}
		public string ExtraText2
		{
			get { return mExtraText2; }
			set { mExtraText2 = value; }
		}
		public bool ExtraBool1
		{
			get { return mExtraBool1; }
			set { mExtraBool1 = value; }
		}
		public bool ExtraBool2
		{
			get { return mExtraBool2; }
			set { mExtraBool2 = value; }
		}
		public int ExtraInt1
		{
			get { return mExtraInt1; }
			set { mExtraInt1 = value; }
		}
		public int ExtraInt2
		{
			get { return mExtraInt2; }
			set { mExtraInt2 = value; }
		}
		public string OrgName
		{
			get { return mOrgName; }
			set { mOrgName = value; }
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Strings start empty and OrgID starts as the text of Guid.Empty. ExtraInt1 and ExtraInt2
		/// start at -1, while BrandID stays 0 and both extra bools stay false.
		/// </summary>
		public Brand()
		{
			mOrgID = Guid.Empty.ToString();
			mName = string.Empty;
			mLeftPane = string.Empty;
			mRightPane = string.Empty;
			mTopPane = string.Empty;
			mBottomPane = string.Empty;
			mExtraText1 = string.Empty;
			mExtraText2 = string.Empty;
			mExtraInt1 = -1;
			mExtraInt2 = -1;
			mOrgName = string.Empty;
		}
		#endregion
		#region Clone
		/// <summary>
		/// The copy starts from constructor defaults and is then filled by the base class
		/// CopyFields.
		/// </summary>
		public Brand Clone()
		{
			Brand wBrand = new Brand();
			this.CopyFields(wBrand);
			return wBrand;
		}
		#endregion

		/// <summary>
		/// Returns the boxed value of column inIdx, or null for an index outside 0..13.
		/// </summary>
		internal override object GetColumnData(int inIdx)
		{
			object o = null;
			switch(inIdx)
			{
				case 0:
					o = BrandID;
					break;
				case 1:
					o = OrgID;
					break;
				case 2:
					o = Name;
					break;
				case 3:
					o = LeftPane;
					break;
				case 4:
					o = RightPane;
					break;
				case 5:
					o = TopPane;
					break;
				case 6:
					o = BottomPane;
					break;
				case 7:
					o = ExtraText1;
					break;
				case 8:
					o = ExtraText2;
					break;
				case 9:
					o = ExtraBool1;
					break;
				case 10:
					o = ExtraBool2;
					break;
				case 11:
					o = ExtraInt1;
					break;
				case 12:
					o = ExtraInt2;
					break;
				case 13:
					o = OrgName;
					break;
			}
			return o;
		}
		/// <summary>
		/// Casts inData straight to the column type with no type test. A DBNull or other wrong type
		/// throws InvalidCastException, and null for an int or bool column throws
		/// NullReferenceException. Null for a string column is stored as null. An unknown index
		/// changes nothing and still returns true.
		/// </summary>
		internal override bool SetColumnData(int inIdx, object inData)
		{
			bool result = true;
			switch(inIdx)
			{
				case 0:
					BrandID = (int)inData;
					break;
				case 1:
					OrgID = (string)inData;
					break;
				case 2:
					Name = (string)inData;
					break;
				case 3:
					LeftPane = (string)inData;
					break;
				case 4:
					RightPane = (string)inData;
					break;
				case 5:
					TopPane = (string)inData;
					break;
				case 6:
					BottomPane = (string)inData;
					break;
				case 7:
					ExtraText1 = (string)inData;
					break;
				case 8:
					ExtraText2 = (string)inData;
					break;
				case 9:
					ExtraBool1 = (bool)inData;
					break;
				case 10:
					ExtraBool2 = (bool)inData;
					break;
				case 11:
					ExtraInt1 = (int)inData;
					break;
				case 12:
					ExtraInt2 = (int)inData;
					break;
				case 13:
					OrgName = (string)inData;
					break;
			}
			return result;
		}
		internal override int GetNumOfCols()
		{
			return sNumOfCols;
		}
		/// <summary>
		/// Indexes sNames without a range check, so an index outside 0..13 throws
		/// IndexOutOfRangeException.
		/// </summary>
		internal override string GetColumnName(int inIdx)
		{
			return sNames[inIdx];
		}
		internal override Type GetColumnType(int inIdx)
		{
			return sTypes[inIdx];
		}
	}
}
