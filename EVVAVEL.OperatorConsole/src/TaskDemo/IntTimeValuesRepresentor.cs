namespace TaskDemo
{
    /// <summary>
    /// Holds seven time components as separate integers, stored exactly as passed with no range
    /// checks or carrying, so 90 seconds stays 90 rather than becoming 1 minute 30, and negative
    /// values are kept.
    /// </summary>
    public class IntTimeValuesRepresentor
    {
        /// <summary>
        /// These fields are assigned only in the constructors and exposed through getters alone, so
        /// an instance cannot change after creation.
        /// </summary>
        private int mYears;
        private int mMonths;
        private int mWeeks;
        private int mDays;
        private int mHours;
        private int mMinuts;
        private int mSeconds;


        public int Years
        {
            get { return mYears; }
        }

        public int Months
        {
            get { return mMonths; }
        }

        public int Weeks
        {
            get { return mWeeks; }
        }

        public int Days
        {
            get { return mDays; }
        }

        public int Hours
        {
            get { return mHours; }
        }

        public int Minuts
        {
            get { return mMinuts; }
        }

        public int Seconds
        {
            get { return mSeconds; }
        }
        #region CTOR()

        /// <summary>
        /// Copies each argument into the field at the same position.
        /// </summary>
        public IntTimeValuesRepresentor(int inYears, int inMonths, int inWeeks, int inDays, int inHours, int inMinuts, int inSeconds)
        {
            mYears = inYears;
            mMonths = inMonths;
            mWeeks = inWeeks;
            mDays = inDays;
            mHours = inHours;
            mMinuts = inMinuts;
            mSeconds = inSeconds;
        }

        /// <summary>
        /// Chosen by the three-argument count; years, hours, minutes and seconds are set to zero,
        /// so (2, 1, 3) gives 2 months, 1 week and 3 days.
        /// </summary>
        public IntTimeValuesRepresentor(int inMonths, int inWeeks, int inDays)
        {
            mYears = 0;
            mMonths = inMonths;
            mWeeks = inWeeks;
            mDays = inDays;
            mHours = 0;
            mMinuts = 0;
            mSeconds = 0;
        }

        /// <summary>
        /// Chosen by the four-argument count; years, months and weeks become zero, so (1, 0, 30, 0)
        /// gives 1 day and 30 minutes.
        /// </summary>
        public IntTimeValuesRepresentor(int inDays, int inHours, int inMinuts, int inSeconds)
        {
            mYears = 0;
            mMonths = 0;
            mWeeks = 0;
            mDays = inDays;
            mHours = inHours;
            mMinuts = inMinuts;
            mSeconds = inSeconds;
        }

        #endregion
    }
}
