/*
 * Reads a value from a DataRow with a fallback for DBNull, and turns any object into trimmed text.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace SurveyToGo.ControlLib
{
	public class DataTableUtils
	{
		public static T GetDefaultRowValue<T>(DataRow inRow, DataRowVersion inVersion, int inCol, T inDefault)
		{
			T ret = inDefault;
			DataColumn col = inRow.Table.Columns[inCol];
			if (inRow.IsNull(col, inVersion) == false)
			{
				// This is an unboxing cast, so it throws InvalidCastException when the stored type
				// is not exactly T, for example an int column read as long.
				ret = (T)(inRow[col, inVersion]);
			}
			return ret;
		}

		public static string GetTrimmed(object inObject)
		{
			string ret = null;
			// Null input gives null rather than an empty string.
			if (inObject != null)
			{
				ret = inObject.ToString().Trim();
			}
			return ret;
		}
	}
}
