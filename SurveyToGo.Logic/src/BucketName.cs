/*
 * Holds one bucket of a survey (survey ID, bucket ID, name and default quota) and exposes it as
 * four indexed columns for the SurveyObject base. SetColumnData and GetColumnData map indices 0 to
 * 3 onto these fields, and the column names and types come from the static sNames and sTypes
 * arrays at the same positions. Equality and hashing both use the "SurveyID_BucketID" string, so
 * name and quota play no part in them.
 */
using System;

namespace SurveyToGo.Logic
{
	public class BucketName : SurveyObject
	{
		protected Survey mSurvey = null;
		protected Guid mSurveyID = Guid.Empty;
		/// <summary>
		/// Stays -1 until column 1 or the property is set, so a new bucket prints as "&lt;survey
		/// guid&gt;_-1".
		/// </summary>
		protected int mBucketID = -1;
		protected string mBucketName = string.Empty;
		/// <summary>
		/// Kept at 20 unless column 3 or DefaultQuota supplies another value.
		/// </summary>
		private int mDefaultQuota = 20; //setting a default
	
		#region Opbject Overrides
		
		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		/// <summary>
		/// Compares string forms, so any object whose ToString gives the same text counts as equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && ToString() == obj.ToString();
		}
		#endregion
		public override string ToString()
		{
			return string.Format("{0}_{1}",SurveyID, BucketID);
		}

		#region Constructor
		public BucketName(Survey inSurvey)
		{
			mSurvey = inSurvey;
			// Reads inSurvey.ID at once, so a null survey throws NullReferenceException here.
			mSurveyID = mSurvey.ID;
		}
		#endregion

		#region Properties

		public Guid SurveyID
		{
			get { return mSurveyID; }
			set { mSurveyID = value;}
		}

		public int BucketID
		{
			get { return mBucketID; }
			set { mBucketID = value;}
		}

		public string Name
		{
			get { return mBucketName; }
			set { mBucketName = value; }
		}

		public int DefaultQuota
		{
			get { return mDefaultQuota; }
			set { mDefaultQuota = value; }
		}
		#endregion

		#region SurveyObject Overrides

		/// <summary>
		/// An index outside 0 to 3 returns false. A value of the wrong type is skipped, but the
		/// method still returns true and the field keeps its old value.
		/// </summary>
		internal override bool SetColumnData(int inIdx, object inData)
		{
			bool done = true;

			switch(inIdx)
			{
				case(0):
					if (inData is Guid )
					{
						SurveyID = (Guid)inData;
					}
					break;
				case(1):
					if (inData is int)
					{
						BucketID = (int)inData;
					}
					break;
				case(2):
					if (inData is string)
					{
						Name = (string)inData;
					}
					break;
				case(3):
					if (inData is int)
					{
						DefaultQuota = (int)inData;
					}
					break;
				default:
					done = false;
					break;
			}

			return done;

		}

		/// <summary>
		/// Any index outside 0 to 3 yields null.
		/// </summary>
		internal override object GetColumnData(int inIdx)
		{
			object data = null;

			switch ( inIdx )
			{
				case 0:
					data = SurveyID;
					break;
				case 1:
					data = BucketID;
					break;
				case 2:
					data = Name;
					break;
				case 3:
					data = DefaultQuota;
					break;
			}

			return data;
		}

		internal override int GetNumOfCols()
		{
			return BucketName.sTypes.Length;
		}

		/// <summary>
		/// An index past 3 throws IndexOutOfRangeException from the array.
		/// </summary>
		internal override string GetColumnName(int inIdx )
		{
			return BucketName.sNames[inIdx];
		}

		internal override Type GetColumnType( int inIdx )
		{
			return BucketName.sTypes[inIdx];
		}

		#endregion		

		/// <summary>
		/// Positions must match the switch cases above, and the length of 4 becomes GetNumOfCols.
		/// </summary>
		private static Type[] sTypes = {
										   typeof( Guid ), 
										   typeof( int ),
										   typeof( string ),
										   typeof( int )
									   };

		/// <summary>
		/// Column 2 is stored under "BucketName" even though the property is called Name.
		/// </summary>
		private static string[] sNames = {
											 "SurveyID",
											 "BucketID",
											 "BucketName",
											 "DefaultQuota"

										 };

	}
}
