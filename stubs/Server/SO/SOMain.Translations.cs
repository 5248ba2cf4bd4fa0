// Stand-in for the remote SO server: translation tables. Each table (an "entity type": a project's list or
// one level of a location hierarchy) is numbered by the server and holds rows that give a value its
// translated value and description (columns named as eTranslationColumns); all kept in the stand-in's store.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web.Services;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using Mono.Data.Sqlite;
using SOServices.Services.SOMain;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kTranslationTable = "TranslationTable";
		private const string kTranslationRows = "TranslationRows";
		private const string NoTranslationTable = "No such translation table.";

		/// <summary>A translation table's header as stored: the wire and the hierarchy level or project it belongs to.</summary>
		public class TranslationTableRecord
		{
			public TranslationTableWire Wire;
			public Guid ProjectID;
			public int HierarchyItemID;
			public int HierarchyItemType;
		}

		private static TranslationTableRecord FindTranslationTable(SqliteConnection inConnection, string inOrgID, int inHierarchyID, int inItemID, int inItemType)
		{
			return SOStore.List<TranslationTableRecord>(inConnection, kTranslationTable, inOrgID, null).Find(t =>
				t.Wire.HierarchyID == inHierarchyID && t.HierarchyItemID == inItemID && t.HierarchyItemType == inItemType);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool AddNewTranslationTable(string inName, Guid inProjectID, int inHierarchyID, int inHierarchyItemId, int inHierarchyItemType, bool inDeleted, out int outEntityTypeID, out string outErrorMessage)
		{
			int id = 0;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (string.IsNullOrEmpty(inName))
					return "A translation table needs a name.";
				if (inHierarchyID > 0 && !SOStore.Exists(connection, kHierarchy, account.OrgID, inHierarchyID))
					return NoHierarchy;
				if (inHierarchyID > 0 && FindTranslationTable(connection, account.OrgID, inHierarchyID, inHierarchyItemId, inHierarchyItemType) != null)
					return "The hierarchy level has a translation table already.";
				TranslationTableRecord record = new TranslationTableRecord();
				record.Wire = new TranslationTableWire();
				record.Wire.ID = id = SOStore.NewID(connection, kTranslationTable);
				record.Wire.Name = inName;
				record.Wire.HierarchyID = inHierarchyID;
				record.ProjectID = inProjectID;
				record.HierarchyItemID = inHierarchyItemId;
				record.HierarchyItemType = inHierarchyItemType;
				SOStore.Put(connection, kTranslationTable, account.OrgID, id, inProjectID, inName, record);
				return null;
			});
			outEntityTypeID = id;
			return ok;
		}

		/// <summary>The table of a hierarchy level; -1 when it has none.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool GetTranslationTableEntityIDByHierarchy(int inHierarchyId, int inHierarchyItemId, int inHierarchyItemType, out int outID, out string outError)
		{
			int id = -1;
			bool ok = Do(out outError, (account, connection) =>
			{
				TranslationTableRecord record = FindTranslationTable(connection, account.OrgID, inHierarchyId, inHierarchyItemId, inHierarchyItemType);
				if (record != null)
					id = record.Wire.ID;
				return null;
			});
			outID = id;
			return ok;
		}

		/// <summary>The tables, those of one project only when asked (with OnlyProject).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public TranslationTableWire[] GetTranslationTablesInfo(TranslationTableQueryParams inParams, out string outError)
		{
			List<TranslationTableWire> tables = new List<TranslationTableWire>();
			bool ok = Do(out outError, (account, connection) =>
			{
				foreach (TranslationTableRecord record in SOStore.List<TranslationTableRecord>(connection, kTranslationTable, account.OrgID, null))
					if (inParams == null || !inParams.OnlyProject || record.ProjectID == inParams.ProjectID)
						tables.Add(record.Wire);
				return null;
			});
			return ok ? tables.ToArray() : null;
		}

		/// <summary>A table's rows; null (and why) when there is no such table.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetTranslationTable(int inTranslationTableID, out string outError)
		{
			DataSet rows = null;
			Do(out outError, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kTranslationTable, account.OrgID, inTranslationTableID))
					return NoTranslationTable;
				rows = TranslationRows(connection, account.OrgID, inTranslationTableID);
				return null;
			});
			return rows;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetTranslationTableByHierarchy(int inHierarchyId, int inHierarchyItemId, int inHierarchyItemType, out string outError)
		{
			DataSet rows = null;
			Do(out outError, (account, connection) =>
			{
				TranslationTableRecord record = FindTranslationTable(connection, account.OrgID, inHierarchyId, inHierarchyItemId, inHierarchyItemType);
				if (record == null)
					return NoTranslationTable;
				rows = TranslationRows(connection, account.OrgID, record.Wire.ID);
				return null;
			});
			return rows;
		}

		/// <summary>Stores the rows sent, each under the table its EntityType names.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateTranslationTable(DataSet inTranslationTable, out string outError)
		{
			return Do(out outError, (account, connection) => PutTranslationRows(connection, account.OrgID, inTranslationTable));
		}

		/// <summary>
		/// Takes a hierarchy's translation rows (each under the table its EntityType names); a row that comes without
		/// a translation keeps the one already stored for its value.
		/// </summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateHierarchyTranslationTable(int inHierarchyID, DataSet inTranslationTable, bool inIgnoreHeaders, out string outError)
		{
			return Do(out outError, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kHierarchy, account.OrgID, inHierarchyID))
					return NoHierarchy;
				return PutTranslationRows(connection, account.OrgID, inTranslationTable);
			});
		}

		/// <summary>Removes the tables of a hierarchy's levels and their rows.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DeleteHierarchyTranslationTable(int inHierarchyID, bool inLogicalDelete, bool inIgnoreHeader, out string outErrors)
		{
			return Do(out outErrors, (account, connection) =>
			{
				foreach (TranslationTableRecord record in SOStore.List<TranslationTableRecord>(connection, kTranslationTable, account.OrgID, null))
					if (record.Wire.HierarchyID == inHierarchyID)
					{
						SOStore.Delete(connection, kTranslationRows, account.OrgID, record.Wire.ID);
						if (!inIgnoreHeader)
							SOStore.Delete(connection, kTranslationTable, account.OrgID, record.Wire.ID);
					}
				return null;
			});
		}

		private static string PutTranslationRows(SqliteConnection inConnection, string inOrgID, DataSet inRows)
		{
			if (inRows == null || inRows.Tables.Count == 0)
				return "No translation rows were sent.";
			DataTable incoming = inRows.Tables[0];
			string entityColumn = eTranslationColumns.EntityType.ToString();
			if (!incoming.Columns.Contains(entityColumn))
				return "The translation rows name no table (" + entityColumn + ").";
			Dictionary<string, DataTable> byTable = new Dictionary<string, DataTable>();
			foreach (DataRow row in incoming.Rows)
			{
				string entity = row[entityColumn].ToString();
				if (!byTable.ContainsKey(entity))
				{
					int id;
					if (!int.TryParse(entity, out id) || !SOStore.Exists(inConnection, kTranslationTable, inOrgID, id))
						return NoTranslationTable + " (" + entity + ")";
					byTable[entity] = incoming.Clone();
				}
				byTable[entity].ImportRow(row);
			}
			foreach (KeyValuePair<string, DataTable> table in byTable)
			{
				DataSet old = TranslationRows(inConnection, inOrgID, int.Parse(table.Key));
				if (old.Tables.Count > 0)
					foreach (DataRow row in table.Value.Rows)
						foreach (DataRow stored in old.Tables[0].Rows)
							if (Text(stored, eTranslationColumns.SrcValue) == Text(row, eTranslationColumns.SrcValue))
								foreach (eTranslationColumns dest in new[] { eTranslationColumns.DestValue, eTranslationColumns.DestDescription })
									if (Text(row, dest).Length == 0 && Text(stored, dest).Length > 0)
										row[dest.ToString()] = Text(stored, dest);
				table.Value.TableName = "Translation";
				DataSet data = new DataSet("Translation");
				data.Tables.Add(table.Value);
				StringWriter xml = new StringWriter();
				data.WriteXml(xml, XmlWriteMode.WriteSchema);
				SOStore.Put(inConnection, kTranslationRows, inOrgID, table.Key, null, null, xml.ToString());
			}
			return null;
		}

		/// <summary>The rows of a table (an empty set when it has none yet).</summary>
		private static DataSet TranslationRows(SqliteConnection inConnection, string inOrgID, int inTableID)
		{
			DataSet data = new DataSet("Translation");
			string xml = SOStore.Get<string>(inConnection, kTranslationRows, inOrgID, inTableID);
			if (xml != null)
				data.ReadXml(new StringReader(xml), XmlReadMode.ReadSchema);
			return data;
		}

		/// <summary>The translated description of a value of a hierarchy level; null when none is given.</summary>
		private static string TranslatedName(SqliteConnection inConnection, string inOrgID, int inHierarchyID, int inItemID, string inValue)
		{
			foreach (TranslationTableRecord record in SOStore.List<TranslationTableRecord>(inConnection, kTranslationTable, inOrgID, null))
				if (record.Wire.HierarchyID == inHierarchyID && record.HierarchyItemID == inItemID)
				{
					DataSet rows = TranslationRows(inConnection, inOrgID, record.Wire.ID);
					if (rows.Tables.Count > 0)
						foreach (DataRow row in rows.Tables[0].Rows)
							if (Text(row, eTranslationColumns.SrcValue) == inValue && Text(row, eTranslationColumns.DestDescription).Length > 0)
								return Text(row, eTranslationColumns.DestDescription);
				}
			return null;
		}

		private static string Text(DataRow inRow, eTranslationColumns inColumn)
		{
			string name = inColumn.ToString();
			return inRow.Table.Columns.Contains(name) && inRow[name] != DBNull.Value ? inRow[name].ToString() : string.Empty;
		}
	}
}
