namespace ALVATRA.ProjectProfile
{
    using System;

    /// <summary>
    /// Represents a column in a list.
    /// </summary>
    public class ListColumn
    {
        eListColumnType mType = eListColumnType.Custom;
        bool mSortBy;
        bool mSortAsc;
        string mHeader;
        string mQuestionID;
        string mFieldName;
        eHorAlign mHorizontalAlignment = eHorAlign.Center;
        eObsListColor mColorType;

        /// <summary>
        /// Gets or Sets the Horizontal Alignment of a column.
        /// </summary>
        public eHorAlign HorizontalAlignment
        {
            get { return mHorizontalAlignment; }
            set { mHorizontalAlignment = value; }
        }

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
        public eListColumnType Type
        {
            get { return mType; }
            set { mType = value; }
        }

        /// <summary>
        /// Gets or Sets the QuestionID to represent.
        /// </summary>
        public string QuestionID
        {
            get { return mQuestionID; }
            set { mQuestionID = value; }
        }

        /// <summary>
        /// Gets or Sets the Field to show.
        /// </summary>
        public string FieldName
        {
            get { return mFieldName; }
            set { mFieldName = value; }
        }

        /// <summary>
        /// Gets or Sets the Color behavior for the column.
        /// </summary>
        public eObsListColor ColorType
        {
            get { return mColorType; }
            set { mColorType = value; }
        }

        /// <summary>
        /// Custom columns are labelled by their QuestionID. Every other type is labelled by the
        /// type name.
        /// </summary>
        public override string ToString()
        {
            if (mType != eListColumnType.Custom)
            {
                return string.Format("{0} - [{1}]", mHeader, mType);
            }

            return string.Format("{0} - [{1}]", mHeader, mQuestionID);
        }
    }
}
