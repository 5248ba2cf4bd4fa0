/*
 * A mutable bucket record that callers fill in and pass around. The public constructor leaves the
 * ID at -1; only code in this assembly can pass an ID directly, while GetID and SetID expose it to
 * everyone.
 */
using System;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// Plain data holder for a quota bucket; -1 as the id marks a bucket that has none yet.
	/// </summary>
	public class BucketData
	{
		private int mID;
		private string mName;
		private string mExpression;
		private int mDefaultQuota;
		private bool mUserVisible;
		private string mMessage;

		public BucketData(string inName, string inExpression, int inDefaultQuota, bool inUserVisible, string inMessage)
			: this(inName, inExpression, inDefaultQuota, inUserVisible, inMessage, -1)
		{
		}

		internal BucketData(string inName, string inExpression, int inDefaultQuota, bool inUserVisible, string inMessage, int inID)
		{
			mID = inID;
			mName = inName;
			mExpression = inExpression;
			mDefaultQuota = inDefaultQuota;
			mUserVisible = inUserVisible;
			mMessage = inMessage;
		}

		/// <summary>
		/// Copies the ID as well, so a copy refers to the same bucket; the strings are shared,
		/// which cannot cause changes to leak because strings are immutable.
		/// </summary>
		public BucketData(BucketData inOther)
			: this(inOther.mName, inOther.mExpression, inOther.mDefaultQuota, inOther.mUserVisible, inOther.mMessage, inOther.mID)
		{
		}

		/// <summary>
		/// This property and GetID/SetID all read and write the same field.
		/// </summary>
		internal int ID
		{
			get { return mID; }
			set { mID = value; }
		}

		public int GetID()
		{
			return mID;
		}

		public void SetID(int inID)
		{
			mID = inID;
		}

		public string Name
		{
			get { return mName; }
			set { mName = value; }
		}

		public string Expression
		{
			get { return mExpression; }
			set { mExpression = value; }
		}

		public int DefaultQuota
		{
			get { return mDefaultQuota; }
			set { mDefaultQuota = value; }
		}

		/// <summary>
		/// It has no setter, so it keeps the value passed to the constructor.
		/// </summary>
		public bool UserVisible
		{
			get { return mUserVisible; }
		}

		public string Message
		{
			get { return mMessage; }
			set { mMessage = value; }
		}
	}
}
