// Stand-in for SQL Server Compact's SqlCeRowUpdatedEventArgs, written from its caller (012 ResultsDAL
// dbaSubjects_RowUpdated, which reads StatementType, Errors and Row: all of the framework's base class).
using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeRowUpdatedEventArgs : RowUpdatedEventArgs
	{
		public SqlCeRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
			: base(dataRow, command, statementType, tableMapping)
		{
		}
	}
}
