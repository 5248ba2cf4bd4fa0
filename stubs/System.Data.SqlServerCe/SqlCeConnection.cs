// Stand-in for SQL Server Compact's SqlCeConnection, handing on to SQLite (Mono.Data.Sqlite), written
// from its callers (012 DBConnection, ResultsDAL, LocationPropsMgr; 011 ObneVan).
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeConnection : IDisposable
	{
		internal readonly SqliteConnection Connection;

		public SqlCeConnection(string connectionString)
		{
			Connection = new SqliteConnection(SqlCeEngine.SqliteConnectionString(connectionString));
		}

		public ConnectionState State
		{
			get { return Connection.State; }
		}

		public void Open()
		{
			Connection.Open();
		}

		public void Close()
		{
			Connection.Close();
		}

		public SqlCeCommand CreateCommand()
		{
			return new SqlCeCommand(null, this);
		}

		public SqlCeTransaction BeginTransaction()
		{
			return new SqlCeTransaction(Connection.BeginTransaction());
		}

		public void Dispose()
		{
			Connection.Dispose();
		}
	}
}
