using System;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// Plain data holder for a custom action: its code, the check code that tells whether it is
	/// available, and its id (-1 for one not stored yet).
	/// </summary>
	public class CustomActionData
	{
		private int mID;
		private string mName;
		private string mExpression;
		private string mCheck;

		public CustomActionData(string inName, string inExpression, string inCheck)
			: this(inName, inExpression, inCheck, -1)
		{
		}

		internal CustomActionData(string inName, string inExpression, string inCheck, int inID)
		{
			mID = inID;
			mName = inName;
			mExpression = inExpression;
			mCheck = inCheck;
		}

		internal int ID
		{
			get { return mID; }
			set { mID = value; }
		}

		public int GetID()
		{
			return mID;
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

		public string Check
		{
			get { return mCheck; }
			set { mCheck = value; }
		}
	}
}
