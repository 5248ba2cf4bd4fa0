using SurveyToGo.UserLogic.Interfaces;

namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// Interface for helper functions of the rule app interface
    /// </summary>
    public interface IRuleFunctions
    {
        /// <summary>
        /// Get the number of subjects with a specific field value bwtween DateTime.UtcNow - daysBack*24*60
		/// and DateTime.UtcNow (rounded up to DATE on the hour).
        /// </summary>
        /// <param name="fieldName">The field to seach in</param>
        /// <param name="fieldValue">The field value to seach for</param>
        /// <param name="daysBack">the number of days back to search in</param>
        /// <returns>int value of the number of subjects that fit the parameters in the given time</returns>
        int GetHitCount(string fieldName, DVar fieldValue, int daysBack);

        /// <summary>
        /// Get the number of subjects with a specific field value bwtween DateTime.UtcNow - daysBack*24*60
		/// and DateTime.UtcNow (rounded up to DATE on the hour).
        /// </summary>
        /// <param name="fieldName">The field to seach in</param>
        /// <param name="fieldValue">The field value to seach for</param>
		/// <param name="fieldName2">The field 2 to seach in</param>
        /// <param name="fieldValue2">The field 2 value to seach for</param>
        /// <param name="daysBack">the number of days back to search in</param>
        /// <returns>int value of the number of subjects that fit the parameters in the given time</returns>
        int GetHitCount(string fieldName, DVar fieldValue, string fieldName2, DVar fieldValue2, int daysBack);
		
		/// <summary>
        /// Get the number of subjects with a specific field values bwtween DateTime.UtcNow - daysBack*24*60
		/// and DateTime.UtcNow (rounded up to DATE on the hour).
        /// </summary>
        /// <param name="inDaysBack">the number of days back to search in</param>
        /// <param name="inSearch">The fields and values to seach for</param>
        /// <returns>int value of the number of subjects that fit the parameters in the given time</returns>
        int GetHitCount(int inDaysBack, params SearchField[] inSearch);

		/// <summary>
        /// Get the number of subjects with a specific field values bwtween DateTime.UtcNow - daysBack*24*60
		/// and DateTime.UtcNow (rounded up to DATE on the hour).
		/// Only in the same location as the subject
        /// </summary>
        /// <param name="fieldName">The field to seach in</param>
        /// <param name="fieldValue">The field value to seach for</param>
        /// <param name="daysBack">the number of days back to search in</param>
        /// <returns>int value of the number of subjects that fit the parameters in the given time and location</returns>
        int GetLocationHitCount(string fieldName, DVar fieldValue, int daysBack);

		/// <summary>
        /// Get the number of subjects with a specific field values bwtween DateTime.UtcNow - daysBack*24*60
		/// and DateTime.UtcNow (rounded up to DATE on the hour).
		/// Only in the same location as the subject
        /// </summary>
        /// <param name="inDaysBack">the number of days back to search in</param>
        /// <param name="inSearch">The fields and values to seach for</param>
        /// <returns>int value of the number of subjects that fit the parameters in the given time and location</returns>
        int GetLocationHitCount(int inDaysBack, params SearchField[] inSearch);

		/// <summary>
        /// Get the number of subjects with a specific field values bwtween DateTime.UtcNow - daysBack*24*60
		/// and DateTime.UtcNow (rounded up to DATE on the hour).
		/// Only in the parent location of the subject
        /// </summary>
        /// <param name="fieldName">The field to seach in</param>
        /// <param name="fieldValue">The field value to seach for</param>
        /// <param name="daysBack">the number of days back to search in</param>
        /// <returns>int value of the number of subjects that fit the parameters in the given time and location</returns>
        int GetHierarchyHitCount(string hierarchyName, string fieldName, DVar fieldValue, int daysBack);

		/// <summary>
        /// Get the number of subjects with a specific field values bwtween DateTime.UtcNow - daysBack*24*60
		/// and DateTime.UtcNow (rounded up to DATE on the hour).
		/// Only in the parent location of the subject
        /// </summary>
        /// <param name="inDaysBack">the number of days back to search in</param>
        /// <param name="inSearch">The fields and values to seach for</param>
        /// <returns>int value of the number of subjects that fit the parameters in the given time and location</returns>
        int GetHierarchyHitCount(string hierarchyName, int inDaysBack, params SearchField[] inSearch);
	}
}
