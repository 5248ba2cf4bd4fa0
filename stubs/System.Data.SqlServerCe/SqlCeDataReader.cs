// Stand-in for SQL Server Compact's SqlCeDataReader, handing on to SQLite's reader (Mono.Data.Sqlite),
// written from its callers (012 ResultsDAL, DBConnection, LocationPropsMgr).
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeDataReader : IDisposable
	{
		private readonly SqliteCommand command;
		internal readonly SqliteDataReader Reader;

		internal SqlCeDataReader(SqliteCommand command, SqliteDataReader reader)
		{
			this.command = command;
			Reader = reader;
		}

		public bool Read()
		{
			return Reader.Read();
		}

		public object this[string name]
		{
			get { return GetValue(GetOrdinal(name)); }
		}

		public int GetInt32(int ordinal)
		{
			return (int)GetValue(ordinal);
		}

		/// <summary>
		/// Throws for a name that the result does not have.
		/// </summary>
		public int GetOrdinal(string name)
		{
			int ordinal = Reader.GetOrdinal(name);
			if (ordinal < 0)
			{
				throw new IndexOutOfRangeException(name);
			}
			return ordinal;
		}

		/// <summary>
		/// Columns of a table come back as their declared type. SQLite gives a whole number computed
		/// by the statement (COUNT(...), 1 + 1) as Int64, where SQL CE gives int: one that fits is an int.
		/// </summary>
		internal object GetValue(int ordinal)
		{
			object value = Reader.GetValue(ordinal);
			if (value is long && Reader.GetDataTypeName(ordinal) == string.Empty && (long)value >= int.MinValue && (long)value <= int.MaxValue)
			{
				return (int)(long)value;
			}
			return value;
		}

		public void Close()
		{
			Reader.Close();
			command.Dispose();
		}

		public void Dispose()
		{
			Close();
		}
	}
}
