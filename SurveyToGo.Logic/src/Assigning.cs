/*
 * Holds one assignment row of the SurveyorsInstancesSubjects table used by Assignings. A row
 * records who it belongs to (organisation, user id, IsUser and UserUnique), which survey instance
 * and subject stores it covers, and a quota measured against a count of executings. The base
 * SurveyObject reaches the data by column index through SetColumnData, GetColumnData,
 * GetColumnName and GetColumnType, so the case order in those switches must match the sTypes and
 * sNames arrays. Equals and GetHashCode both come from the ToString key. CanExecute and
 * DecreaseExecutings apply the quota rule to the executings count.
 */
using System;
using System.Data.SqlClient;

namespace SurveyToGo.Logic
{
	/// //SMO CopyVersion=None
	public class Assigning : SurveyObject
	{
		#region class data
		/// <summary>
		/// Shown by QuataToString in place of a number when the quota is -1.
		/// </summary>
		protected const string kUnlimitedQuataString = "Unlimited";

		protected decimal	mInstanceID;
		protected string	mUserID;
		protected string	mOrgID;
		protected bool		mIsUser;
		protected string	mUserUnique;
		protected string	mSubSubjStoreID;
		protected string	mSubjStoreID;
		/// <summary>
		/// -1 means no limit. CanExecute and QuataToString both test for exactly -1, so any other
		/// negative value is treated as an ordinary limit.
		/// </summary>
		protected int		mQuata;
		/// <summary>
		/// Counts executions against mQuata. It is set from column 8 and lowered by
		/// DecreaseExecutings.
		/// </summary>
		protected int		mExecutings;
		protected string	mExtraText1;
		protected bool		mExtraBool1;
		protected bool		mExtraBool2;
		protected int		mExtraInt1;
		protected int		mExtraInt2;
		protected Guid		mSurveyID;
		protected string	mSubjectName;
		protected string	mTicket;
		protected byte		mMode;

		/// <summary>
		/// Column types by index. Entry i must match the type SetColumnData tests for and
		/// GetColumnData returns at index i, and the array's length (18) is what GetNumOfCols
		/// reports.
		/// </summary>
		private static Type[] sTypes = 
									{
										typeof(decimal),
										typeof(string),
										typeof(string),
										typeof(bool),
										typeof(string),
										typeof(string),
										typeof(string),
										typeof(int),
										typeof(int),
										typeof(string),
										typeof(bool),
										typeof(bool),
										typeof(int),
										typeof(int),
										typeof(Guid),
										typeof(string),
										typeof(string),
										typeof(byte)
									};
		/// <summary>
		/// Column names by index, parallel to sTypes. Index 1 is named GroupID but is read into and
		/// written from UserID.
		/// </summary>
		private static string[] sNames = 
									{
										"InstanceID",
										"GroupID",
										"OrgId",
										"IsUser",
										"UserUnique",
										"SubSubjStoreID",
										"SubjStoreID",
										"Quata",
										"Executings",
										"ExtraText1",
										"ExtraBool1",
										"ExtraBool2",
										"ExtraInt1",
										"ExtraInt2",
										"SurveyID",
										"SubjectName",
										"Ticket",
										"Mode"
									};

		#endregion

		#region Properties
		public decimal InstanceID
		{
			get { return mInstanceID; }
			set { mInstanceID = value; }
		}
		public string UserID
		{
			get { return mUserID; }
			set { mUserID = value; }
		}
		public string OrgID
		{
			get { return mOrgID; }
			set { mOrgID = value; }
		}
		public bool IsUser
		{
			get { return mIsUser; }
			set { mIsUser = value; }
		}
		public string UserUnique
		{
			get { return mUserUnique; }
			set { mUserUnique = value; }
		}
		public string SubSubjStoreID
		{
			get { return mSubSubjStoreID; }
			set { mSubSubjStoreID = value; }
		}
		public string SubjStoreID
		{
			get { return mSubjStoreID; }
			set { mSubjStoreID = value; }
		}
		public int Quata
		{
			get { return mQuata; }
			set { mQuata = value; }
		}
		public byte Mode
		{
			get { return mMode; }
			set { mMode = value; }
		}
		public int Executings
		{
			get { return mExecutings; }
			set { mExecutings = value; }
		}
		public string ExtraText1
		{
			get { return mExtraText1; }
			set { mExtraText1 = value; }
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
		public string Ticket
		{
			get { return mTicket; }
			set { mTicket = value; }
		}
		public Guid SurveyID
		{
			get { return mSurveyID; }
			set { mSurveyID = value; }
		}
		public string SubjectName
		{
			get { return mSubjectName; }
			set { mSubjectName = value; }
		}

		#endregion
		#region Constructors
		/// <summary>
		/// Defaults are InstanceID -1, OrgID the text of Guid.Empty, quota -1 (unlimited),
		/// ExtraBool2 true, ExtraInt2 -1 and Mode 0xFF. Executings, ExtraBool1 and ExtraInt1 keep
		/// their zero or false defaults.
		/// </summary>
		public Assigning()
		{
			this.mInstanceID	= -1;
			this.mUserID		= string.Empty;
			this.mOrgID			= Guid.Empty.ToString();
			this.mIsUser		= true;
			this.mUserUnique	= string.Empty;
			this.mSubSubjStoreID= string.Empty;
			this.mSubjStoreID	= string.Empty;
			this.mQuata			= -1;
			this.mExtraText1	= string.Empty;
			this.mExtraBool2	= true;
			this.mExtraInt2		= -1;
			this.mSurveyID		= Guid.Empty;
			this.mSubjectName	= string.Empty;
			this.mTicket		= string.Empty;
			this.mMode			= 0xFF;
		}
		#endregion

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}
		/// <summary>
		/// Two objects are equal when their ToString texts match. InstanceID, Quata, Executings,
		/// Mode and the extra fields play no part, and obj need not be an Assigning.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && this.ToString() == obj.ToString();
		}
		/// <summary>
		/// Builds the identity key. For example, OrgID "o", UserID "u", IsUser true, UserUnique
		/// "x", SubjStoreID "s1", SubSubjStoreID "s2" and survey g give "o_u_True_x_s1_s2_g". The
		/// subject store comes before the sub-subject store.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}", 
									this.OrgID, 
									this.UserID, 
									this.IsUser, 
									this.UserUnique,
									this.SubjStoreID,
									this.SubSubjStoreID,
									this.SurveyID);
		}

		/// <summary>
		/// Quota as display text: 5 gives "5", and -1 gives the Unlimited string.
		/// </summary>
		public string QuataToString()
		{
			if (mQuata != -1)
				return mQuata.ToString();
			return kUnlimitedQuataString;
		}
		public bool CanExecute
		{
			get
			{
				// Example: with Quata 3, Executings 2 gives true and Executings 3 gives false.
				// With Quata -1 it is true at any count.
				return mQuata == -1 || mExecutings < mQuata;
			}
		}
		/// <summary>
		/// Lowers Executings by one for each subject in inSubjects that RefersToSubject matches.
		/// Two matching subjects therefore lower it by two.
		/// </summary>
		public void DecreaseExecutings(Subjects inSubjects)
		{
			foreach (Subject subject in inSubjects)
			{
				if (RefersToSubject(subject))
					this.Executings--;
			}
		}

		/// <summary>
		/// A subject matches only when the instance, both store IDs, the survey and UserUnique are
		/// all equal, with strings compared by value. OrgID and UserID are not compared.
		/// </summary>
		protected bool RefersToSubject(Subject inSubject)
		{
			return	this.mInstanceID == inSubject.InstanceID &&
					this.mSubSubjStoreID == inSubject.SubSubjStoreID &&
					this.mSubjStoreID == inSubject.SubjStoreID &&
					this.mSurveyID == inSubject.mSurveyID &&
					this.mUserUnique == inSubject.UserUnique;
		}

		/// <summary>
		/// Stores inData at column inIdx only if it has the expected type. A value of another type,
		/// such as DBNull or null, leaves the field unchanged and still returns true. Only an index
		/// outside 0..17 returns false.
		/// </summary>
		internal override bool SetColumnData(int inIdx, object inData)
		{
			bool wResult = true;
			switch (inIdx)
			{
				case 0:
					if (inData is decimal)
						this.InstanceID = (decimal)inData;
					break;
				case 1:
					if (inData is string)
						this.UserID = (string)inData;
					break;
				case 2:
					if (inData is string)
						this.OrgID = (string)inData;
					break;
				case 3:
					if (inData is bool)
						this.IsUser = (bool)inData;
					break;
				case 4:
					if (inData is string)
						this.UserUnique = (string)inData;
					break;
				case 5:
					if (inData is string)
						this.SubSubjStoreID = (string)inData;
					break;
				case 6:
					if (inData is string)
						this.SubjStoreID = (string)inData;
					break;
				case 7:
					if (inData is int)
						this.Quata = (int)inData;
					break;
				case 8:
					if (inData is int)
						this.Executings = (int)inData;
					break;
				case 9:
					if (inData is string)
						this.ExtraText1 = (string)inData;
					break;
				case 10:
					if (inData is bool)
						this.ExtraBool1 = (bool)inData;
					break;
				case 11:
					if (inData is bool)
						this.ExtraBool2 = (bool)inData;
					break;
				case 12:
					if (inData is int)
						this.ExtraInt1 = (int)inData;
					break;
				case 13:
					if (inData is int)
						this.ExtraInt2 = (int)inData;
					break;
				case 14:
					if (inData is Guid)
						this.SurveyID = (Guid)inData;
					break;
				case 15:
					if (inData is string)
						this.SubjectName = (string)inData;
					break;
				case 16:
					if (inData is string)
						this.Ticket = (string)inData;
					break;
				case 17:
					if (inData is byte)
						this.Mode = (byte)inData;
					break;
				default:
					wResult = false;
					break;
			}

			return wResult;
		}
		/// <summary>
		/// Returns the boxed field for column inIdx, or null for an index outside 0..17.
		/// </summary>
		internal override object GetColumnData(int inIdx)
		{
			object wObj = null;
			switch (inIdx)
			{
				case 0:
					wObj = this.InstanceID;
					break;
				case 1:
					wObj = this.UserID;
					break;
				case 2:
					wObj = this.OrgID;
					break;
				case 3:
					wObj = this.IsUser;
					break;
				case 4:
					wObj = this.UserUnique;
					break;
				case 5:
					wObj = this.SubSubjStoreID;
					break;
				case 6:
					wObj = this.SubjStoreID;
					break;
				case 7:
					wObj = this.Quata;
					break;
				case 8:
					wObj = this.Executings;
					break;
				case 9:
					wObj = this.ExtraText1;
					break;
				case 10:
					wObj = this.ExtraBool1;
					break;
				case 11:
					wObj = this.ExtraBool2;
					break;
				case 12:
					wObj = this.ExtraInt1;
					break;
				case 13:
					wObj = this.ExtraInt2;
					break;
				case 14:
					wObj = this.SurveyID;
					break;
				case 15:
					wObj = this.SubjectName;
					break;
				case 16:
					wObj = this.Ticket;
					break;
				case 17:
					wObj = this.Mode;
					break;
			}
			return wObj;
		}
		/// <summary>
		/// Taken from sTypes, so adding a column means extending sTypes, sNames and both switches
		/// together.
		/// </summary>
		internal override int GetNumOfCols()
		{
			return sTypes.Length;
		}
		/// <summary>
		/// There is no range check: an index outside 0..17 throws IndexOutOfRangeException from the
		/// array.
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
