namespace ALVATRA.ProjectProfile
{
    using System;

    /// <summary>
    /// Represents a column in an alert list.
    /// </summary>
    public class ListAlertColumn
    {
        eHorAlign mHorizontalAlignment = eHorAlign.Center;
        bool mSortBy;
        bool mSortAsc;
        string mHeader;
        eAlertListColumn mType;

        /// <summary>
        /// Gets or Sets if the list should be sorted by this column.
        /// </summary>
        public bool SortBy
        {
            get { return mSortBy; }
            set { mSortBy = value; }
        }

        /// <summary>
        /// Gets or Sets if the list should be sorted ascending.
        /// </summary>
        public bool SortAsc
        {
            get { return mSortAsc; }
            set { mSortAsc = value; }
        }

        /// <summary>
        /// Gets or Sets the column header which is displayed in the list.
        /// </summary>
        public string Header
        {
            get { return mHeader; }
            set { mHeader = value; }
        }

        /// <summary>
        /// Gets or Sets the type of column to represent.
        /// </summary>
        public eAlertListColumn Type
        {
            get { return mType; }
            set { mType = value; }
        }

        /// <summary>
        /// Gets or Sets the Horizontal Alignment of a column.
        /// </summary>
        public eHorAlign HorizontalAlignment
        {
            get { return mHorizontalAlignment; }
            set { mHorizontalAlignment = value; }
        }

        /// <summary>
        /// Only used for display, for example "Status - [Severity]".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - [{1}]", mHeader, mType);
        }
    }
}
