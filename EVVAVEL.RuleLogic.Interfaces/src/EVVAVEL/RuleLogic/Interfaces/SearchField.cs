using SurveyToGo.UserLogic.Interfaces;

namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// a class that helps build calls to GetHitCount.
    /// </summary>
    public class SearchField
    {

        /// <summary>
        /// the name of the field to search
        /// </summary>
        public string FieldName;

        /// <summary>
        /// the values to search in.
        /// </summary>
		public DVar[] FieldValues;

        /// <summary>
        /// a static method to help create an array of searchfields.
        /// </summary>
        /// <param name="inName">the name of the field to search.</param>
        /// <param name="inValues">the value to seach in.</param>
        /// <returns></returns>        
        public static SearchField Create(string inName, params DVar[] inValues)
            { return new SearchField(inName, inValues); }

        /// <summary>
        /// Constructor for the SearchField class.
        /// </summary>
        /// <param name="inName">the name of the field to search.</param>
        /// <param name="inValues">the value to seach in.</param>
        public SearchField(string inName, params DVar[] inValues)
        {
            // The fields keep the caller's array itself, so later changes to that array show up
            // here; with no values the array is empty, not null.
            FieldName = inName;
            // If the params argument is passed an explicit null, FieldValues becomes null.
            FieldValues = inValues;
        }
    }
}
