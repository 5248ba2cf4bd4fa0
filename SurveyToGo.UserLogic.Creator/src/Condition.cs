using System;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// The code text of one rule condition. It converts to and from its text both ways, so rules
	/// can be written and read as plain strings.
	/// </summary>
	[Serializable]
	public class Condition
	{
		private string mText;

		public Condition(string inText)
		{
			mText = inText;
		}

		public string Text
		{
			get { return mText; }
		}

		/// <summary>
		/// Conditions are pasted into generated code through string.Format, which calls ToString.
		/// </summary>
		public override string ToString()
		{
			return mText;
		}

		public static implicit operator Condition(string inText)
		{
			return inText == null ? null : new Condition(inText);
		}

		public static implicit operator string(Condition inCondition)
		{
			return inCondition == null ? null : inCondition.mText;
		}
	}
}
