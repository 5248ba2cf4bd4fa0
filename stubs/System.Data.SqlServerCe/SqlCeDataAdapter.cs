// Stand-in for SQL Server Compact's SqlCeDataAdapter, handing on to SQLite (Mono.Data.Sqlite), written
// from its callers (012 ResultsDAL, DBUtils, LocationPropsMgr; 011 ObneVan, DBUtils): fills DataTables.
using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
	/// <summary>
	/// The suite fills through the adapter and builds insert/update commands on it, but never runs an
	/// Update: the commands are only held.
	/// </summary>
	public sealed class SqlCeDataAdapter : DataAdapter
	{
		public SqlCeDataAdapter(SqlCeCommand selectCommand)
		{
			SelectCommand = selectCommand;
		}

		public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
			: this(new SqlCeCommand(selectCommandText, selectConnection))
		{
		}

		public SqlCeCommand SelectCommand { get; }

		public SqlCeCommand InsertCommand { get; set; }

		public SqlCeCommand UpdateCommand { get; set; }

		public SqlCeCommand DeleteCommand { get; set; }

		/// <summary>
		/// Adds the rows of SelectCommand to dataTable (and its columns when it has none). A closed
		/// connection is opened for the fill and closed again.
		/// </summary>
		public int Fill(DataTable dataTable)
		{
			SqlCeConnection connection = SelectCommand.Connection;
			bool open = connection.State != ConnectionState.Open;
			if (open)
			{
				connection.Open();
			}
			try
			{
				using (SqlCeDataReader reader = SelectCommand.ExecuteReader())
				{
					return Fill(new DataTable[] { dataTable }, reader.Reader, 0, 0);
				}
			}
			finally
			{
				if (open)
				{
					connection.Close();
				}
			}
		}
	}
}
