// Stand-in for SQL Server Compact's SqlCeParameter, written from its callers (012 ResultsDAL, DBConnection):
// a name and a value that SqlCeCommand hands on to SQLite, by position for "?" and by name for "@name".
using System;

namespace System.Data.SqlServerCe
{
	/// <summary>
	/// SQLite stores each value under its own type, so the SqlDbType, size, precision, scale and source
	/// column (which only a DataAdapter Update would read; the suite runs none) are not kept.
	/// </summary>
	public sealed class SqlCeParameter
	{
		internal readonly string ParameterName;

		public SqlCeParameter(string parameterName, SqlDbType dbType)
		{
			ParameterName = parameterName;
		}

		public SqlCeParameter(string parameterName, SqlDbType dbType, int size, string sourceColumn)
			: this(parameterName, dbType)
		{
		}

		public SqlCeParameter(string parameterName, SqlDbType dbType, int size, bool isNullable, byte precision, byte scale,
			string sourceColumn, DataRowVersion sourceVersion, object value)
			: this(parameterName, dbType)
		{
			Value = value;
		}

		public object Value { get; set; }
	}
}
