/*
 * Holds one counter row of the InstanceBuckets table, tied to an instance, a survey and a user. A
 * row records a current count, a target, an exceed limit and the action to take on exceeding.
 * Increase and Decrease move the current count. The column-index overrides let the base
 * SurveyObject load and save the nine columns in sNames order. Equality and hashing use the
 * ToString key, which leaves out the current count and the name, so counting never changes a
 * bucket's identity.
 */
using System;
using System.Data.SqlClient;

namespace SurveyToGo.Logic
{
	public class Bucket : SurveyObject
	{
		#region Public Types
		/// <summary>
		/// Stored in column 7 as its int value.
		/// </summary>
		public enum ExceedActionType
		{
			None = 0,
			Cancel = 1,
			Filter = 2,
		}
		/// <summary>
		/// Held only in memory: the Exceed property has no column, so the column methods never read
		/// or write it.
		/// </summary>
		public enum ExceedType
		{
			None = 0,
			ExceedTarget = 1,
			ExceedExceed = 2,
		}
		#endregion
		#region class data
		protected decimal mInstanceID = -1;
		protected Guid	mSurveyID = Guid.Empty;
		protected string mUserID = string.Empty;
		protected int mBucketID = -1;
		protected int mCountCurr = -1;
		protected int mCountTarget = -1;
		protected int mCountExceed = -1;
		protected ExceedActionType mExceedAction;
		/// <summary>
		/// Set only through column 8, BucketName, and read through the Name property.
		/// </summary>
		protected string mName;
		protected ExceedType mExceedType;

		private static Type[] sTypes = 
									{
										typeof(decimal),
										typeof(Guid),
										typeof(string),
										typeof(int),
										typeof(int),
										typeof(int),
										typeof(int),
										typeof(int),
										typeof(string)
									};
		private static string[] sNames = 
									{
										"InstanceID",
										"SurveyID",
										"UserID",
										"BucketID",
										"CountCurr",
										"CountTarget",
										"CountExceed",
										"ExceedAction",
										"BucketName"
									};
		#endregion

		#region Properties
		public decimal InstanceID
		{
			get { return mInstanceID; }
			set { mInstanceID = value; }
		}
		public Guid SurveyID
		{
			get { return mSurveyID; }
			set { mSurveyID = value; }
		}
		public string UserID
		{
			get { return mUserID; }
			set { mUserID = value; }
		}
		public int BucketID
		{
			get { return mBucketID; }
			set { mBucketID = value; }
		}
		public int CountCurr
		{
			get { return mCountCurr; }
			set { mCountCurr = value; }
		}
		public int CountTarget
		{
			get { return mCountTarget; }
			set { mCountTarget = value; }
		}
		public int CountExceed
		{
			get { return mCountExceed; }
			set { mCountExceed = value; }
		}
		public ExceedActionType ExceedAction
		{
			get { return mExceedAction; }
			set { mExceedAction = value; }
		}
		public ExceedType Exceed
		{
			get { return mExceedType; }
			set { mExceedType = value; }
		}
		#endregion

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}
		public override bool Equals(object obj)
		{
			return obj != null && this.ToString() == obj.ToString();
		}
		/// <summary>
		/// Example: instance 5, survey g, user "u", bucket 2, target 100, exceed 110 and action
		/// Cancel give "5_g_u_2_100_110_Cancel". The enum prints by name.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}", 
									this.InstanceID, 
									this.SurveyID, 
									this.UserID, 
									this.BucketID,
									this.CountTarget,
									this.CountExceed,
									this.ExceedAction);
		}
		/// <summary>
		/// Changes only mCountCurr, which the ToString key leaves out, so the equality and hash
		/// code stay the same.
		/// </summary>
		public void Increase()
		{
			mCountCurr++;
		}
		public void Decrease()
		{
			mCountCurr--;
		}

		public string Name
		{
			get
			{
				return mName;
			}
		}

		/// <summary>
		/// Type-checks each value. A mismatch such as DBNull leaves the field unchanged and returns
		/// true, and only an index outside 0..8 returns false. Column 7 arrives as a boxed int and
		/// is unboxed straight to ExceedActionType, so an int outside 0..2 is kept as an unnamed
		/// enum value.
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
					if (inData is Guid)
						this.SurveyID = (Guid)inData;
					break;
				case 2:
					if (inData is string)
						this.UserID = (string)inData;
					break;
				case 3:
					if (inData is int)
						this.BucketID = (int)inData;
					break;
				case 4:
					if (inData is int)
						this.CountCurr = (int)inData;
					break;
				case 5:
					if (inData is int)
						this.CountTarget = (int)inData;
					break;
				case 6:
					if (inData is int)
						this.CountExceed = (int)inData;
					break;
				case 7:
					if (inData is int)
						this.ExceedAction = (ExceedActionType)inData;
					break;
				case 8:
					if (inData is string)
						this.mName = (string)inData;
					break;
				default:
					wResult = false;
					break;
			}

			return wResult;
		}
		internal override object GetColumnData(int inIdx)
		{
			object wObj = null;
			switch (inIdx)
			{
				case 0:
					wObj = this.InstanceID;
					break;
				case 1:
					wObj = this.SurveyID;
					break;
				case 2:
					wObj = this.UserID;
					break;
				case 3:
					wObj = this.BucketID;
					break;
				case 4:
					wObj = this.CountCurr;
					break;
				case 5:
					wObj = this.CountTarget;
					break;
				case 6:
					wObj = this.CountExceed;
					break;
				case 7:
					// Saved as an int to match the typeof(int) entry in sTypes.
					wObj = (int)this.ExceedAction;
					break;
				case 8:
					// A null name is written as an empty string.
					wObj = mName == null ? string.Empty : mName;
					break;
			}
			return wObj;
		}
		/// <summary>
		/// Nine columns, counted from sNames.
		/// </summary>
		internal override int GetNumOfCols()
		{
			return sNames.Length;
		}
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
