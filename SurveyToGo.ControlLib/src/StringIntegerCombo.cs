using System;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// A text paired with a number, as shown in a list and stored by its number. It equals another
	/// pair, or a plain int, with the same number, so a list of pairs can be searched by number.
	/// </summary>
	public class StringIntegerCombo
	{
		private string mString;
		private int mInteger;

		public StringIntegerCombo(string inString, int inInteger)
		{
			mString = inString;
			mInteger = inInteger;
		}

		/// <summary>
		/// From an { number, text } pair, such as a question's index and text.
		/// </summary>
		public StringIntegerCombo(object[] inIntegerAndString)
			: this(Convert.ToString(inIntegerAndString[1]), Convert.ToInt32(inIntegerAndString[0]))
		{
		}

		public string String
		{
			get { return mString; }
		}

		public int Integer
		{
			get { return mInteger; }
		}

		public override string ToString()
		{
			return mString;
		}

		public override bool Equals(object obj)
		{
			if (obj is StringIntegerCombo)
				return ((StringIntegerCombo)obj).mInteger == mInteger;
			if (obj is int)
				return (int)obj == mInteger;
			return false;
		}

		public override int GetHashCode()
		{
			return mInteger;
		}
	}
}
