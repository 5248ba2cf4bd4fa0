using System.Data.SqlClient;

namespace SurveyToGo.Logic
{
    public class SqlParamHelper
    {
       /// <summary>
       /// this class contains only static functions, there for no constructor.
       /// </summary>
        private SqlParamHelper()
        {
        }


        /// <summary>
        /// This function, changes the param values in "sqlParams" to
        /// the values in the "sourceObject". we assume the sqlParams has 
        /// an "@ID" and an "@XML" as first two params
        /// </summary>
        public static void SetSqlParameters(SqlParameterCollection sqlParams, SurveyObject sourceObject)
        {
            int i;
            // Column i is written to parameter i + 1, so parameter 0 is never set here; the
            // collection must hold at least numOfCols + 1 parameters.
            int numOfCols = sourceObject.GetNumOfCols();

            for (i = 0; i < numOfCols; i++)
            {
                sqlParams[i + 1].Value = sourceObject.GetColumnData(i);
            }
        }
    }
}
