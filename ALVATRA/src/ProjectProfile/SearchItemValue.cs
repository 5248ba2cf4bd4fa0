namespace ALVATRA.ProjectProfile
{
    /// <summary>
    /// Represents a Locations item to search on, in an Observer project.
    /// </summary>
    public class SearchItemValue
    {
        string mValue;
        string mText;

        /// <summary>
        /// Gets or Sets the Value to search on.
        /// </summary>
        public string Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        /// <summary>
        /// Gets or Sets the Text which is shown in the client.
        /// </summary>
        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }

        /// <summary>
        /// For display only, showing the text first and then the value.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - {1}", mText, mValue);
        }
    }
}
