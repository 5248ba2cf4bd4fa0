namespace ALVATRA
{
    using System.Data;
    using System.Data.SqlClient;
    using SOServices.Services.SOMain;

    /// <summary>
    /// Represents a translation for something else.  This has inconsistant use across the API.
    /// </summary>
    public class SOTranslation
    {
        /// <summary>
        /// Creates a new instance of the SOTranslation class.
        /// </summary>
        public SOTranslation()
        {
        }

        int         mOrder = 0;
        /// <summary>
        /// Gets or Sets the order of this translation.
        /// </summary>
        public int Order
        {
            get { return mOrder; }
            set { mOrder = value; }
        }

        string      mValue;
        /// <summary>
        /// Gets or Sets the actual value of the translation.
        /// </summary>
        public string Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        string      mText;
        /// <summary>
        /// Gets or Sets the displayed text. (Does not get saved to any database with the value, highly context dependent.)
        /// </summary>
        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }

        /// <summary>
        /// Loads the data from a row in the dimension translation table.
        /// </summary>
        /// <param name="inRow">The row of data to load.</param>
        public void LoadData(DataRow inRow)
        {
            mValue = inRow[eDimensionTranslationColumns.EntityID.ToString()].ToString();
            mText = inRow[eDimensionTranslationColumns.EntityName.ToString()].ToString();
            mOrder = int.Parse(inRow[eDimensionTranslationColumns.Order.ToString()].ToString());
        }

        public override string ToString()
        {
            return mText;
        }
    }
}
