/*
 * Holds shared constants: project access roles built by OR-ing eSOAccessType values, where Reader,
 * Reviewer, Manager and Admin each add rights to the previous role, plus a column suffix string.
 */
namespace ALVATRA
{
    public class Consts
    {
        public Consts()
        {
        }

        #region project access levels
        public const eSOAccessType eSOProjectAccessReader = eSOAccessType.eatRead | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated;
        /// <summary>
        /// Grants only eatRead, without the two retrieve rights that the current Reader role
        /// includes.
        /// </summary>
        public const eSOAccessType eSOProjectAccessReaderOLD = eSOAccessType.eatRead;
        /// <summary>
        /// Reviewer is Reader plus eatExecute.
        /// </summary>
        public const eSOAccessType eSOProjectAccessReviewer = eSOAccessType.eatRead | eSOAccessType.eatExecute | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated;
        public const eSOAccessType eSOProjectAccessManager = eSOAccessType.eatRead | eSOAccessType.eatWrite | eSOAccessType.eatExecute | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated;
        /// <summary>
        /// Admin is Manager plus eatDeleteResults, and it is the only role here with that right.
        /// </summary>
        public const eSOAccessType eSOProjectAccessAdmin = eSOAccessType.eatRead | eSOAccessType.eatWrite | eSOAccessType.eatExecute | eSOAccessType.eatRetrieveResults | eSOAccessType.eatDeleteResults | eSOAccessType.eatRetrieveAggregated;
        #endregion

        public const string kIndexColumnSufix = "DBLIDX";
    }
}
