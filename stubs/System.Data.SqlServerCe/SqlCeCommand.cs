// Stand-in for SQL Server Compact's SqlCeCommand, handing on to SQLite (Mono.Data.Sqlite), written from
// its callers (012 ResultsDAL, DBConnection, DBUtils, LocationPropsMgr; 011 DBUtils). The SQL CE syntax
// that the suite's statements use is turned into SQLite's before each run (see Translate).
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeCommand : IDisposable
	{
		internal readonly SqlCeConnection Connection;

		public SqlCeCommand(string commandText, SqlCeConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		public string CommandText { get; set; }

		public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

		public SqlCeTransaction Transaction { get; set; }

		public int ExecuteNonQuery()
		{
			using (SqliteCommand command = Prepare())
			{
				return command.ExecuteNonQuery();
			}
		}

		public SqlCeDataReader ExecuteReader()
		{
			SqliteCommand command = Prepare();
			return new SqlCeDataReader(command, command.ExecuteReader());
		}

		/// <summary>
		/// The first column of the first row, or null when there is no row.
		/// </summary>
		public object ExecuteScalar()
		{
			using (SqlCeDataReader reader = ExecuteReader())
			{
				return reader.Read() ? reader.GetValue(0) : null;
			}
		}

		/// <summary>
		/// A command holds nothing between runs: each run makes and drops its own SQLite command.
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// A SQLite command for CommandText: every "?" takes the next parameter, every "@name" the
		/// parameter of that name ("@@name" is no parameter); both are handed on by position.
		/// </summary>
		private SqliteCommand Prepare()
		{
			List<SqlCeParameter> bound = new List<SqlCeParameter>();
			StringBuilder sql = new StringBuilder();
			string text = CommandText;
			int next = 0;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\'' || c == '"' || c == '[')
				{
					// Literals and quoted names are copied as they are.
					int end = text.IndexOf(c == '[' ? ']' : c, i + 1);
					end = end < 0 ? text.Length - 1 : end;
					sql.Append(text, i, end - i + 1);
					i = end;
				}
				else if (c == '?')
				{
					if (next >= Parameters.Items.Count)
					{
						throw new InvalidOperationException("No value given for parameter " + (next + 1) + " of: " + text);
					}
					bound.Add(Parameters.Items[next++]);
					sql.Append('?');
				}
				else if (c == '@' && i + 1 < text.Length && (char.IsLetter(text[i + 1]) || text[i + 1] == '_') && (i == 0 || text[i - 1] != '@'))
				{
					int end = i + 1;
					while (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'))
					{
						end++;
					}
					bound.Add(Parameters[text.Substring(i, end - i)]);
					sql.Append('?');
					i = end - 1;
				}
				else
				{
					sql.Append(c);
				}
			}

			SqliteCommand command = new SqliteCommand(Translate(sql.ToString()), Connection.Connection,
				Transaction == null ? null : Transaction.Transaction);
			foreach (SqlCeParameter parameter in bound)
			{
				SqliteParameter value = new SqliteParameter();
				value.Value = parameter.Value ?? DBNull.Value;
				command.Parameters.Add(value);
			}
			return command;
		}

		/// <summary>
		/// SQL CE syntax of the suite's statements in SQLite's words:
		/// "DELETE table WHERE" takes FROM; GETDATE() is the local time now;
		/// in CREATE/ALTER TABLE "integer" is "int" (SQL CE's is 32 bits: read back as Int32), type sizes
		/// lose the space before "(" (so "numeric (16, 9)" reads back as decimal), and an
		/// "IDENTITY(seed, step)" column is filled after each insert that leaves it empty, from a
		/// counter per table in __Identity that never goes back (as SQL CE's identity does not).
		/// </summary>
		private static string Translate(string sql)
		{
			sql = Regex.Replace(sql, @"^\s*delete\s+(?!from\s)", "DELETE FROM ", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"\bgetdate\s*\(\s*\)", "datetime('now', 'localtime')", RegexOptions.IgnoreCase);

			Match table = Regex.Match(sql, @"^\s*(create|alter)\s+table\s+\[?(\w+)\]?", RegexOptions.IgnoreCase);
			if (!table.Success)
			{
				return sql;
			}
			Regex identityColumn = new Regex(@"\[?(\w+)\]?\s+int(eger)?\s+(not\s+null\s+)?identity\s*\(\s*(\d+)\s*,\s*(\d+)\s*\)", RegexOptions.IgnoreCase);
			Match identity = identityColumn.Match(sql);
			sql = identityColumn.Replace(sql, "$1 int");
			sql = Regex.Replace(sql, @"\binteger\b", "int", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"\s+\(", "(");
			if (identity.Success && table.Groups[1].Value.ToLowerInvariant() == "create")
			{
				string name = table.Groups[2].Value;
				string column = identity.Groups[1].Value;
				sql += string.Format(
					"; CREATE TABLE IF NOT EXISTS __Identity (TableName nvarchar(128) PRIMARY KEY, NextValue bigint NOT NULL, Step bigint NOT NULL)" +
					"; INSERT OR REPLACE INTO __Identity VALUES ('{0}', {2}, {3})" +
					"; CREATE TRIGGER [{0}__Identity] AFTER INSERT ON [{0}] WHEN NEW.[{1}] IS NULL BEGIN" +
					" UPDATE [{0}] SET [{1}] = (SELECT NextValue FROM __Identity WHERE TableName = '{0}') WHERE rowid = NEW.rowid;" +
					" UPDATE __Identity SET NextValue = NextValue + Step WHERE TableName = '{0}'; END",
					name, column, identity.Groups[4].Value, identity.Groups[5].Value);
			}
			return sql;
		}
	}
}
