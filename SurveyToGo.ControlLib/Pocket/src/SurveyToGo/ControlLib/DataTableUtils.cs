/*
 * Reads DataRow values with a fallback default and turns objects into trimmed strings, passing
 * nulls through.
 */
using System;
using System.Data;

namespace SurveyToGo.ControlLib
{
    public class DataTableUtils
    {
        public static T GetDefaultRowValue<T>(DataRow inRow, DataRowVersion inVersion, int inCol, T inDefault)
        {
            T retVal = inDefault;
            DataColumn colCol = inRow.Table.Columns[inCol];
            if (!inRow.IsNull(colCol, inVersion))
                retVal = (T)inRow[colCol, inVersion];
            return retVal;
        }

        public static string GetTrimmed(Object inObject)
        {
            string retVal = null;
            if (inObject != null)
                retVal = inObject.ToString().Trim();
            return retVal;
        }

    }
}
