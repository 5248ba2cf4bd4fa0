/*
 * Holds a product key as five 5-character segments. It shows them joined with dashes and hands
 * them to the decoder as one undashed character array.
 */
namespace ProductRegister
{
	public class PresentKey
	{
		private string mSegment1;
		private string mSegment2;
		private string mSegment3;
		private string mSegment4;
		private string mSegment5;

		public PresentKey(string inSegment1, string inSegment2, string inSegment3, string inSegment4, string inSegment5)
		{
			mSegment1 = inSegment1;
			mSegment2 = inSegment2;
			mSegment3 = inSegment3;
			mSegment4 = inSegment4;
			mSegment5 = inSegment5;
		}

		/// <summary>
		/// Expects the dashed 29-character form, so each segment starts 6 characters after the
		/// previous one to skip its dash.
		/// </summary>
		public PresentKey(string inFullString)
			: this(
				inFullString.Substring(0, 5),
				inFullString.Substring(6, 5),
				inFullString.Substring(12, 5),
				inFullString.Substring(18, 5),
				inFullString.Substring(24, 5))
		{ }

		internal PresentKey() { }
		/// <summary>
		/// Reads the undashed 25-character form, with segments back to back at steps of 5.
		/// </summary>
		internal void InitFromString(string inFullString)
		{
			mSegment1 = inFullString.Substring(0, 5);
			mSegment2 = inFullString.Substring(5, 5);
			mSegment3 = inFullString.Substring(10, 5);
			mSegment4 = inFullString.Substring(15, 5);
			mSegment5 = inFullString.Substring(20, 5);
		}

		public string GetDisplay()
		{
			return mSegment1 + "-" + mSegment2 + "-" + mSegment3 + "-" + mSegment4 + "-" + mSegment5;
		}

		public char[] GetCharArray()
		{
			// Drops the dashes so that the first character is the one the decoder uses as its
			// offset.
			string theString = mSegment1 + mSegment2 + mSegment3 + mSegment4 + mSegment5;
			return theString.ToCharArray();
		}

		public override string ToString()
		{
			return GetDisplay();
		}
	}
}
