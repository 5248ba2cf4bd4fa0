namespace SurveyToGo.BuiltInProviders
{
    /// <summary>
    /// The first and last column index (inclusive) of one table when the columns are split over
    /// several tables.
    /// </summary>
    public class ColumnPair
    {
        private int mStartIndex;
        private int mEndIndex;

        public ColumnPair(int inStartIndex, int inEndIndex)
        {
            mStartIndex = inStartIndex;
            mEndIndex = inEndIndex;
        }

        public int StartIndex
        {
            get { return mStartIndex; }
        }

        public int EndIndex
        {
            get { return mEndIndex; }
        }
    }
}
