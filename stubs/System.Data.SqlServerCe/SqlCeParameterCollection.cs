// Stand-in for SQL Server Compact's SqlCeParameterCollection, written from its callers (012 ResultsDAL):
// the parameters of a SqlCeCommand in the order they were added.
using System;
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeParameterCollection
	{
		internal readonly List<SqlCeParameter> Items = new List<SqlCeParameter>();

		public SqlCeParameter Add(SqlCeParameter value)
		{
			Items.Add(value);
			return value;
		}

		public SqlCeParameter Add(string parameterName, SqlDbType dbType, int size, string sourceColumn)
		{
			return Add(new SqlCeParameter(parameterName, dbType, size, sourceColumn));
		}

		/// <summary>
		/// Names match without regard to case, as in SQL CE.
		/// </summary>
		public SqlCeParameter this[string parameterName]
		{
			get
			{
				SqlCeParameter parameter = Items.Find(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
				if (parameter == null)
				{
					throw new IndexOutOfRangeException("No parameter named " + parameterName + ".");
				}
				return parameter;
			}
		}
	}
}
