// Stand-in for SQL Server Compact's SqlCeTransaction, handing on to a SQLite transaction
// (Mono.Data.Sqlite), written from its callers (012 DBConnection, ResultsDAL, DBUtils).
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeTransaction : IDisposable
	{
		internal readonly SqliteTransaction Transaction;

		internal SqlCeTransaction(SqliteTransaction transaction)
		{
			Transaction = transaction;
		}

		public void Commit()
		{
			Transaction.Commit();
		}

		public void Rollback()
		{
			Transaction.Rollback();
		}

		/// <summary>
		/// A transaction neither committed nor rolled back is rolled back.
		/// </summary>
		public void Dispose()
		{
			Transaction.Dispose();
		}
	}
}
