// Stand-in for SQL Server Compact's SqlCeEngine, handing on to SQLite (Mono.Data.Sqlite), written from
// its caller (012 ResultsDAL.Init): creates the database file named by a SQL CE connection string.
using System;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeEngine : IDisposable
	{
		private readonly string dataSource;

		public SqlCeEngine(string connectionString)
		{
			dataSource = DataSource(connectionString);
		}

		/// <summary>
		/// Like SQL CE, refuses to overwrite an existing file and does not create missing folders.
		/// </summary>
		public void CreateDatabase()
		{
			if (File.Exists(dataSource))
			{
				throw new InvalidOperationException("The database file already exists: " + dataSource);
			}
			SqliteConnection.CreateFile(dataSource);
		}

		/// <summary>
		/// The engine holds no open file or connection.
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// The file path of "data source=...; password=..."; backslashes become the system's separator.
		/// </summary>
		internal static string DataSource(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			return ((string)builder["data source"]).Replace('\\', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// The SQLite connection string for a SQL CE one. SQLite has no password: the password is dropped.
		/// Guids are stored as text, so SQL that compares them with '{guid}' literals finds them.
		/// Opening a missing file fails, as it does with SQL CE (SqlCeEngine.CreateDatabase makes it).
		/// </summary>
		internal static string SqliteConnectionString(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder["Data Source"] = DataSource(connectionString);
			builder["Version"] = 3;
			builder["BinaryGUID"] = false;
			builder["FailIfMissing"] = true;
			return builder.ConnectionString;
		}
	}
}
