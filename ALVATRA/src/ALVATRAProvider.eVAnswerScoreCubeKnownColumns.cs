/*
 * Extends another column enum: values continue after eSOVAnswerScoreDataCubeKnownColumns.Last.
 */
namespace ALVATRA
{
    public partial class ALVATRAProvider
    {
        public enum eVAnswerScoreCubeKnownColumns
        {
            Location_N = eSOVAnswerScoreDataCubeKnownColumns.Last,
            ScoreDescIsCategory_N,
        }
    }
}
