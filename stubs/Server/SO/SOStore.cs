// Stand-in for the remote SO server: its storage, the SOItems table (site/SOServer.schema.sql) in the
// SQLite file of the main server stand-in (STGServer.Services.ServerStore), one row per object of an
// organisation with its wire object as XML.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Xml.Serialization;
using Mono.Data.Sqlite;
using STGServer.Services;

namespace SOServer.Services
{
	public static class SOStore
	{
		public const string SchemaFile = "SOServer.schema.sql";

		private static bool sSchemaReady;
		private static readonly Dictionary<Type, XmlSerializer> sSerializers = new Dictionary<Type, XmlSerializer>();

		/// <summary>Runs inWork over the store (under the store's one lock), its table made at the first call.</summary>
		public static T Run<T>(Func<SqliteConnection, T> inWork)
		{
			return ServerStore.Run(connection =>
			{
				if (!sSchemaReady)
				{
					ServerStore.Execute(connection, File.ReadAllText(Path.Combine(HttpRuntime.AppDomainAppPath, SchemaFile)));
					sSchemaReady = true;
				}
				return inWork(connection);
			});
		}

		private static XmlSerializer Serializer(Type inType)
		{
			lock (sSerializers)
			{
				XmlSerializer serializer;
				if (!sSerializers.TryGetValue(inType, out serializer))
				{
					serializer = new XmlSerializer(inType);
					sSerializers.Add(inType, serializer);
				}
				return serializer;
			}
		}

		private static T Read<T>(object inData)
		{
			using (StringReader reader = new StringReader((string)inData))
				return (T)Serializer(typeof(T)).Deserialize(reader);
		}

		/// <summary>Stores (adds or replaces) the object inID of a kind.</summary>
		public static void Put(SqliteConnection inConnection, string inKind, string inOrgID, object inID, object inParentID, string inName, object inItem)
		{
			StringWriter data = new StringWriter();
			Serializer(inItem.GetType()).Serialize(data, inItem);
			ServerStore.Execute(inConnection, "INSERT OR REPLACE INTO SOItems (Kind, ID, OrgID, ParentID, Name, Data) VALUES (@kind, @id, @org, @parent, @name, @data)",
				"@kind", inKind, "@id", inID.ToString(), "@org", inOrgID, "@parent", (inParentID ?? string.Empty).ToString(), "@name", inName ?? string.Empty, "@data", data.ToString());
		}

		/// <summary>The object inID of a kind in the organisation, or null (the default of T).</summary>
		public static T Get<T>(SqliteConnection inConnection, string inKind, string inOrgID, object inID)
		{
			object data = ServerStore.Scalar(inConnection, "SELECT Data FROM SOItems WHERE Kind = @kind AND ID = @id AND OrgID = @org",
				"@kind", inKind, "@id", inID.ToString(), "@org", inOrgID);
			return data == null ? default(T) : Read<T>(data);
		}

		/// <summary>The objects of a kind in the organisation, those of one parent when inParentID is given, in the order they were first stored.</summary>
		public static List<T> List<T>(SqliteConnection inConnection, string inKind, string inOrgID, object inParentID)
		{
			DataTable rows = ServerStore.Query(inConnection, "SELECT Data FROM SOItems WHERE Kind = @kind AND OrgID = @org AND (@parent IS NULL OR ParentID = @parent) ORDER BY rowid",
				"@kind", inKind, "@org", inOrgID, "@parent", inParentID == null ? null : inParentID.ToString());
			List<T> items = new List<T>();
			foreach (DataRow row in rows.Rows)
				items.Add(Read<T>(row["Data"]));
			return items;
		}

		/// <summary>The objects of a kind whose IDs are listed (those of the organisation only), in the order of the list.</summary>
		public static List<T> ListByIDs<T>(SqliteConnection inConnection, string inKind, string inOrgID, System.Collections.IEnumerable inIDs) where T : class
		{
			List<T> items = new List<T>();
			if (inIDs != null)
				foreach (object id in inIDs)
				{
					T item = Get<T>(inConnection, inKind, inOrgID, id);
					if (item != null)
						items.Add(item);
				}
			return items;
		}

		public static bool Exists(SqliteConnection inConnection, string inKind, string inOrgID, object inID)
		{
			return ServerStore.Scalar(inConnection, "SELECT 1 FROM SOItems WHERE Kind = @kind AND ID = @id AND OrgID = @org",
				"@kind", inKind, "@id", inID.ToString(), "@org", inOrgID) != null;
		}

		/// <summary>Whether another object of the kind (not inID) under the parent has the name.</summary>
		public static bool NameTaken(SqliteConnection inConnection, string inKind, string inOrgID, object inParentID, string inName, object inID)
		{
			return ServerStore.Scalar(inConnection, "SELECT 1 FROM SOItems WHERE Kind = @kind AND OrgID = @org AND ParentID = @parent AND Name = @name AND ID <> @id",
				"@kind", inKind, "@org", inOrgID, "@parent", (inParentID ?? string.Empty).ToString(), "@name", inName ?? string.Empty, "@id", (inID ?? string.Empty).ToString()) != null;
		}

		/// <summary>Removes the object inID of a kind; false when the organisation has none.</summary>
		public static bool Delete(SqliteConnection inConnection, string inKind, string inOrgID, object inID)
		{
			return ServerStore.Execute(inConnection, "DELETE FROM SOItems WHERE Kind = @kind AND ID = @id AND OrgID = @org",
				"@kind", inKind, "@id", inID.ToString(), "@org", inOrgID) > 0;
		}

		/// <summary>
		/// Removes the objects of a kind (of every kind when inKind is null) that belong to the parent,
		/// or to a part of it (a parent "ID/part", e.g. a project's hierarchy).
		/// </summary>
		public static int DeleteChildren(SqliteConnection inConnection, string inKind, string inOrgID, object inParentID)
		{
			return ServerStore.Execute(inConnection, "DELETE FROM SOItems WHERE (@kind IS NULL OR Kind = @kind) AND OrgID = @org AND (ParentID = @parent OR ParentID LIKE @parent || '/%')",
				"@kind", inKind, "@org", inOrgID, "@parent", inParentID.ToString());
		}

		/// <summary>The next number for an object of a kind that the server numbers (templates, cubes ...).</summary>
		public static int NewID(SqliteConnection inConnection, string inKind)
		{
			return Convert.ToInt32(ServerStore.Scalar(inConnection, "SELECT COALESCE(MAX(CAST(ID AS INTEGER)), 0) + 1 FROM SOItems WHERE Kind = @kind", "@kind", inKind));
		}
	}
}
