/*
 * Static helpers for reading table data: a typed read of one column in a chosen row version with a
 * fallback for null, and a trimmed string that passes null through.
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

			DataColumn aCol = inRow.Table.Columns[inCol];

			if (!inRow.IsNull(aCol, inVersion))
			{
				// This is an unboxing cast, so T must match the stored type exactly. For example,
				// reading an int column as long throws InvalidCastException.
				retVal = (T)inRow[aCol,inVersion];
			}

			return retVal;
		}

		public static string GetTrimmed(object inObject)
		{
			string retVal = null;

			if ( inObject != null)
			{
			  retVal = inObject.ToString().Trim();
			}

			return retVal;

		}
	}
}
