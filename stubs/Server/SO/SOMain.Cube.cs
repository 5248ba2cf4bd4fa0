// Stand-in for the remote SO server: the tables of a project's cubes. Each cube that is not virtual gets
// one SQLite table (Cube_<cube ID>) in the server's store, its columns the cube definition's facts,
// dimensions and measurements (CubeSettings, part 050), named as the console names them (FixName);
// the table's definition is kept as a "CubeTable" item of the organisation. A virtual cube (the
// answers joined to the score info) is a view over the project's two cubes it names.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using Mono.Data.Sqlite;
using SOServices.Services.SOMain;
using SOWS.Data;
using STGServer.Services;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kCubeTable = "CubeTable";
		private const string NoCubeTable = "The cube has no table.";

		/// <summary>A cube's name as a table or column name, as the console writes it (049's Utils.FixString).</summary>
		private static string FixName(string inName)
		{
			StringBuilder name = new StringBuilder();
			foreach (char c in inName.Trim())
				if (c == ' ')
					name.Append('_');
				else if ("'\":\r\n([<>])@$#&".IndexOf(c) < 0)
					name.Append(c);
			return name.ToString();
		}

		private static string TableOf(int inCubeID)
		{
			return "Cube_" + inCubeID;
		}

		/// <summary>The SQL that makes the cube's table (or view), from its definition; why not in outError.</summary>
		private static string CubeTableSQL(SqliteConnection inConnection, string inOrgID, SOCubeWire inCube, CubeSettings inSettings, out string outError)
		{
			outError = null;
			if (inSettings.IsVirtual)
				return CubeViewSQL(inConnection, inOrgID, inCube, inSettings, out outError);
			List<string> columns = new List<string>();
			List<string> keys = new List<string>();
			foreach (CubeColumn fact in inSettings.Facts ?? new CubeColumn[0])
				columns.Add(string.Format("[{0}] {1}", FixName(fact.Name), fact.Type));
			foreach (Dimension dimension in inSettings.Dimensions ?? new Dimension[0])
			{
				string column = string.Format("[{0}] {1}{2}", FixName(dimension.Name), dimension.Type, dimension.Nullable ? string.Empty : " NOT NULL");
				if (!string.IsNullOrEmpty(dimension.DefaultValue))
					column += " DEFAULT '" + dimension.DefaultValue.Replace("'", "''") + "'";
				columns.Add(column);
				if (dimension.Primary)
					keys.Add("[" + FixName(dimension.Name) + "]");
			}
			foreach (Measurment measurment in inSettings.Measurments ?? new Measurment[0])
				columns.Add(string.Format("[{0}] {1}", FixName(measurment.Name), measurment.Type));
			if (keys.Count > 0)
				columns.Add("PRIMARY KEY (" + string.Join(", ", keys.ToArray()) + ")");
			return string.Format("CREATE TABLE [{0}] (\n\t{1}\n)", TableOf(inCube.ID), string.Join(",\n\t", columns.ToArray()));
		}

		/// <summary>A virtual cube: its first default cube joined to its second on the column pairs, both cubes of the project.</summary>
		private static string CubeViewSQL(SqliteConnection inConnection, string inOrgID, SOCubeWire inCube, CubeSettings inSettings, out string outError)
		{
			outError = null;
			CubeJoinInfo join = inSettings.JoinInfo != null && inSettings.JoinInfo.Length > 0 ? inSettings.JoinInfo[0] : null;
			SOCubeWire first = null, second = null;
			if (join != null)
				foreach (SOCubeWire cube in SOStore.List<SOCubeWire>(inConnection, kCube, inOrgID, inCube.ProjectID))
				{
					if (cube.Type == join.FirstDefaultCube)
						first = cube;
					else if (cube.Type == join.SecondDefaultCube)
						second = cube;
				}
			if (first == null || second == null)
			{
				outError = "The cubes that the virtual cube joins are not in the project.";
				return null;
			}
			CubeSettings firstSettings, secondSettings;
			string error;
			if (!CubeSettings.DeSerializeCubeSettings(first.Properties, out firstSettings, out error) || !CubeSettings.DeSerializeCubeSettings(second.Properties, out secondSettings, out error))
			{
				outError = error;
				return null;
			}
			List<string> columns = new List<string>();
			foreach (CubeColumn fact in inSettings.Facts ?? new CubeColumn[0])
				columns.Add(string.Format("{0}.[{1}] AS [{2}]", fact.BaseDefaultCube == join.SecondDefaultCube ? "b" : "a", FixName(fact.BaseName ?? fact.Name), FixName(fact.Name)));
			foreach (Dimension dimension in inSettings.Dimensions ?? new Dimension[0])
			{
				CubeSettings baseSettings = dimension.BaseDefaultCube == join.SecondDefaultCube ? secondSettings : firstSettings;
				if (ColumnOf(baseSettings, dimension.BaseName ?? dimension.Name) != null)
					columns.Add(string.Format("{0}.[{1}] AS [{2}]", baseSettings == secondSettings ? "b" : "a", FixName(dimension.BaseName ?? dimension.Name), FixName(dimension.Name)));
			}
			foreach (Measurment measurment in inSettings.Measurments ?? new Measurment[0])
				columns.Add(string.Format("{0}.[{1}] AS [{2}]", measurment.BaseDefaultCube == join.SecondDefaultCube ? "b" : "a", FixName(measurment.BaseName ?? measurment.Name), FixName(measurment.Name)));
			List<string> on = new List<string>();
			foreach (CubeColumnPair pair in join.JoinInfo ?? new CubeColumnPair[0])
			{
				string a = KnownColumnOf(firstSettings, pair.FirstKnownColumn), b = KnownColumnOf(secondSettings, pair.SecondKnownColumn);
				if (a == null || b == null)
					continue;
				string[] compare = { "=", ">", ">=", "<", "<=", "=" };
				int c = (int)pair.Compare;
				on.Add(pair.Compare == eCubeColimnPairCompare.NULL_IfZero
					? string.Format("NULLIF(a.[{0}], 0) = b.[{1}]", a, b)
					: string.Format("a.[{0}] {1} b.[{2}]", a, c >= 0 && c < compare.Length ? compare[c] : "=", b));
			}
			return string.Format("CREATE VIEW [{0}] AS SELECT {1} FROM [{2}] a {3} JOIN [{4}] b ON {5}", TableOf(inCube.ID), string.Join(", ", columns.ToArray()),
				TableOf(first.ID), join.UseLeftJoin ? "LEFT" : "INNER", TableOf(second.ID), on.Count > 0 ? string.Join(" AND ", on.ToArray()) : "1 = 1");
		}

		private static CubeColumn ColumnOf(CubeSettings inSettings, string inName)
		{
			foreach (Dimension dimension in inSettings.Dimensions ?? new Dimension[0])
				if (dimension.Name == inName)
					return dimension;
			return null;
		}

		private static string KnownColumnOf(CubeSettings inSettings, int inKnownColumn)
		{
			foreach (Dimension dimension in inSettings.Dimensions ?? new Dimension[0])
				if (dimension.KnownColumn == inKnownColumn)
					return FixName(dimension.Name);
			return null;
		}

		/// <summary>The table kept for the cube of the organisation, or null.</summary>
		private static SOCubeWire CubeTableOf(SqliteConnection inConnection, string inOrgID, int inCubeID)
		{
			return SOStore.Get<SOCubeWire>(inConnection, kCubeTable, inOrgID, inCubeID);
		}

		private static void DropCubeTable(SqliteConnection inConnection, SOCubeWire inTable)
		{
			ServerStore.Execute(inConnection, string.Format("DROP {0} IF EXISTS [{1}]", inTable.Properties.StartsWith("CREATE VIEW") ? "VIEW" : "TABLE", TableOf(inTable.ID)));
		}

		/// <summary>Makes (again) the table of a stored cube from its definition.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool CreateCubeTable(int inCubeID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				SOCubeWire cube = SOStore.Get<SOCubeWire>(connection, kCube, account.OrgID, inCubeID);
				if (cube == null)
					return NoCube;
				CubeSettings settings;
				string error;
				if (!CubeSettings.DeSerializeCubeSettings(cube.Properties, out settings, out error) || settings == null)
					return "The cube's definition is not readable: " + error;
				string sql = CubeTableSQL(connection, account.OrgID, cube, settings, out error);
				if (sql == null)
					return error;
				SOCubeWire old = CubeTableOf(connection, account.OrgID, inCubeID);
				if (old != null)
					DropCubeTable(connection, old);
				ServerStore.Execute(connection, sql);
				SOCubeWire table = new SOCubeWire();
				table.ID = cube.ID;
				table.Name = TableOf(cube.ID);
				table.Properties = sql;
				table.ProjectID = cube.ProjectID;
				table.Type = cube.Type;
				SOStore.Put(connection, kCubeTable, account.OrgID, cube.ID, cube.ProjectID, FixName("cube_" + cube.Name), table);
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DeleteCubeTable(int inCubeID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				SOCubeWire table = CubeTableOf(connection, account.OrgID, inCubeID);
				if (table == null)
					return NoCubeTable;
				DropCubeTable(connection, table);
				SOStore.Delete(connection, kCubeTable, account.OrgID, inCubeID);
				return null;
			});
		}

		/// <summary>The SQL that made the cube's table.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetCubeTableDefinition(int inCubeID, out string outSQL, out string outErrorMessage)
		{
			string sql = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				SOCubeWire table = CubeTableOf(connection, account.OrgID, inCubeID);
				if (table == null)
					return NoCubeTable;
				sql = table.Properties;
				return null;
			});
			outSQL = sql;
			return ok;
		}

		/// <summary>Empties the tables of the cubes (a virtual cube's view holds no rows of its own).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool ClearCubeTableData(int[] inCubeIDs, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				foreach (int id in inCubeIDs ?? new int[0])
				{
					SOCubeWire table = CubeTableOf(connection, account.OrgID, id);
					if (table == null)
						return NoCubeTable;
					if (!table.Properties.StartsWith("CREATE VIEW"))
						ServerStore.Execute(connection, string.Format("DELETE FROM [{0}]", TableOf(id)));
				}
				return null;
			});
		}

		/// <summary>
		/// Adds the rows of each table of the data set to the table of the organisation's cube that
		/// it names ("cube_" and the cube's name; of cubes so named, the one made last); a row with the
		/// key of a row there replaces it when the cube says so (ReplaceRowsOnMerge). A virtual cube's
		/// rows are those of the cubes it joins, so rows named for it are not kept.
		/// </summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsertDummyDataToCubeTables(DataSet inDataSet, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				foreach (DataTable data in inDataSet == null ? new DataTable[0] : ToArray(inDataSet.Tables))
				{
					object id = ServerStore.Scalar(connection, "SELECT ID FROM SOItems WHERE Kind = @kind AND OrgID = @org AND Name = @name ORDER BY CAST(ID AS INTEGER) DESC LIMIT 1",
						"@kind", kCubeTable, "@org", account.OrgID, "@name", data.TableName);
					if (id == null)
						return "No cube table " + data.TableName + ".";
					SOCubeWire table = CubeTableOf(connection, account.OrgID, Convert.ToInt32(id));
					if (table.Properties.StartsWith("CREATE VIEW"))
						continue;
					SOCubeWire cube = SOStore.Get<SOCubeWire>(connection, kCube, account.OrgID, table.ID);
					CubeSettings settings;
					string error;
					bool replace = cube != null && CubeSettings.DeSerializeCubeSettings(cube.Properties, out settings, out error) && settings.ReplaceRowsOnMerge;
					List<string> names = new List<string>(), values = new List<string>();
					foreach (DataColumn column in data.Columns)
					{
						names.Add("[" + column.ColumnName + "]");
						values.Add("@p" + values.Count);
					}
					string sql = string.Format("INSERT {0}INTO [{1}] ({2}) VALUES ({3})", replace ? "OR REPLACE " : string.Empty, TableOf(table.ID),
						string.Join(", ", names.ToArray()), string.Join(", ", values.ToArray()));
					foreach (DataRow row in data.Rows)
					{
						object[] parameters = new object[data.Columns.Count * 2];
						for (int i = 0; i < data.Columns.Count; i++)
						{
							parameters[2 * i] = "@p" + i;
							parameters[2 * i + 1] = row[i];
						}
						ServerStore.Execute(connection, sql, parameters);
					}
				}
				return null;
			});
		}

		private static DataTable[] ToArray(DataTableCollection inTables)
		{
			DataTable[] tables = new DataTable[inTables.Count];
			inTables.CopyTo(tables, 0);
			return tables;
		}
	}
}
