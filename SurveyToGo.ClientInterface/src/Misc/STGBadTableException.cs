namespace SurveyToGo.ClientInterface.Misc
{
	/// <summary>
	/// This exception is used to indicate a table-related exception
	/// </summary>
	public class STGBadTableException : STGAPIException
	{
		/// <summary>
		/// The row that was requested
		/// </summary>
		private int mRow;
		/// <summary>
		/// the column that was requested
		/// </summary>
		private int mCol;
		/// <summary>
		/// true if the exception was raised because a parameter was out of range; false otherwise
		/// </summary>
		private bool mOutOfRange;

		/// <summary>
		/// This constructor is used if the cell was not found or if the cell had no content
		/// </summary>
		/// <param name="inMessage">The message</param>
		public STGBadTableException(string inMessage) : this(-1,-1,inMessage)
		{
		}
		/// <summary>
		/// This constructor is used to create a bad exception with a row and olumn that was requested
		/// </summary>
		/// <param name="inRow">Row</param>
		/// <param name="inColumn">Column</param>
		/// <param name="inMessage">Message</param>
		public STGBadTableException(int inRow, int inColumn, string inMessage) : this(inRow, inColumn, inMessage, false)
		{
		}
		/// <summary>
		/// This constructor is used to create a bad exception with a row and olumn that was requested
		/// </summary>
		/// <param name="inRow">Row</param>
		/// <param name="inColumn">Column</param>
		/// <param name="inMessage">Message</param>
		/// <param name="inOutOfRange"><b>True</b> indicates an out of range exception</param>
		public STGBadTableException(int inRow, int inColumn, string inMessage, bool inOutOfRange) : base(inMessage)
		{
			// When built from the message-only constructor, row and column are both -1 and
			// out-of-range is false.
			mRow = inRow;
			// A value of -1 here means no cell position was given, as when the cell was not found
			// or had no content.
			mCol = inColumn;
			// Only the four-argument constructor can set this; the others always pass false.
			mOutOfRange = inOutOfRange;
		}
		/// <summary>
		/// Get the requested row
		/// </summary>
		public int Row
		{
			// Returns -1 when no row was supplied, so check for it before using this as an index.
			get
			{
				return mRow;
			}
		}
		/// <summary>
		/// <b>True</b> if this user caused an out of range exception; <b>false</b> otherwise
		/// </summary>
		public bool OutOfRange
		{
			// Lets a caller tell a bad row or column index apart from a missing or empty cell.
			get
			{
				return mOutOfRange;
			}
		}
		/// <summary>
		/// Get the requested column
		/// </summary>
		public int Column
		{
			get
			{
				return mCol;
			}
		}
	}
}
