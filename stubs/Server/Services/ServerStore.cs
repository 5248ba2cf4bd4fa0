// Stand-in for the remote server: its own storage, a SQLite file in the data folder that the host
// names (the site's App_Data when it names none). At first start the tables come from the schema
// file beside the .asmx files, and one organisation and one user, its administrator with the rights
// stored, from the settings file there (with the organisation that manages it, when the file names one).
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Xml;
using Mono.Data.Sqlite;

namespace STGServer.Services
{
	public static class ServerStore
	{
		/// <summary>Key of the application domain's data under which the host names the data folder.</summary>
		public const string DataFolderKey = "STGServer.DataFolder";
		public const string SchemaFile = "STGServer.schema.sql";
		public const string SettingsFile = "STGServer.settings.xml";
		public const string DatabaseFile = "STGServer.db";

		private static readonly object sLock = new object();
		private static string sConnectionString;

		/// <summary>
		/// Every call runs under one lock: the stand-in serves few clients, and SQLite takes one
		/// writer at a time anyway.
		/// </summary>
		public static T Run<T>(Func<SqliteConnection, T> inWork)
		{
			lock (sLock)
			{
				using (SqliteConnection connection = new SqliteConnection(GetConnectionString()))
				{
					connection.Open();
					return inWork(connection);
				}
			}
		}

		public static SqliteCommand Command(SqliteConnection inConnection, string inSql, params object[] inNamesAndValues)
		{
			SqliteCommand command = inConnection.CreateCommand();
			command.CommandText = inSql;
			for (int i = 0; i + 1 < inNamesAndValues.Length; i += 2)
				command.Parameters.AddWithValue((string)inNamesAndValues[i], inNamesAndValues[i + 1] ?? DBNull.Value);
			return command;
		}

		public static int Execute(SqliteConnection inConnection, string inSql, params object[] inNamesAndValues)
		{
			using (SqliteCommand command = Command(inConnection, inSql, inNamesAndValues))
				return command.ExecuteNonQuery();
		}

		public static object Scalar(SqliteConnection inConnection, string inSql, params object[] inNamesAndValues)
		{
			using (SqliteCommand command = Command(inConnection, inSql, inNamesAndValues))
			{
				object value = command.ExecuteScalar();
				return value == DBNull.Value ? null : value;
			}
		}

		public static DataTable Query(SqliteConnection inConnection, string inSql, params object[] inNamesAndValues)
		{
			using (SqliteCommand command = Command(inConnection, inSql, inNamesAndValues))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				// Columns and rows as they come, without the keys that DataTable.Load would infer
				// from the schema (a part of a composite key would refuse repeated values).
				DataTable table = new DataTable();
				for (int i = 0; i < reader.FieldCount; i++)
				{
					table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
				}
				object[] values = new object[reader.FieldCount];
				while (reader.Read())
				{
					reader.GetValues(values);
					table.Rows.Add(values);
				}
				return table;
			}
		}

		public static long LastID(SqliteConnection inConnection)
		{
			return (long)Scalar(inConnection, "SELECT last_insert_rowid()");
		}

		private static string GetConnectionString()
		{
			if (sConnectionString == null)
			{
				string site = HttpRuntime.AppDomainAppPath;
				string data = AppDomain.CurrentDomain.GetData(DataFolderKey) as string;
				if (string.IsNullOrEmpty(data))
					data = Path.Combine(site, "App_Data");
				Directory.CreateDirectory(data);
				string file = Path.Combine(data, DatabaseFile);
				bool firstStart = !File.Exists(file);
				string connectionString = "Data Source=" + file + ";Version=3";
				if (firstStart)
				{
					using (SqliteConnection connection = new SqliteConnection(connectionString))
					{
						connection.Open();
						using (SqliteTransaction transaction = connection.BeginTransaction())
						{
							Execute(connection, File.ReadAllText(Path.Combine(site, SchemaFile)));
							CreateFirstAccount(connection, Path.Combine(site, SettingsFile));
							transaction.Commit();
						}
					}
				}
				sConnectionString = connectionString;
			}
			return sConnectionString;
		}

		private static void CreateFirstAccount(SqliteConnection inConnection, string inSettingsFile)
		{
			XmlDocument settings = new XmlDocument();
			settings.Load(inSettingsFile);
			XmlElement org = (XmlElement)settings.SelectSingleNode("/STGServer/Organization");
			XmlElement user = (XmlElement)settings.SelectSingleNode("/STGServer/User");
			string orgID = Guid.NewGuid().ToString();
			Execute(inConnection, "INSERT INTO Orgs (OrgID, Name, EnglishName) VALUES (@id, @name, @english)",
				"@id", orgID, "@name", org.GetAttribute("Name"), "@english", org.GetAttribute("EnglishName"));
			Execute(inConnection, "INSERT INTO Users (UserID, OrgID, UserName, Password, ExtRefNum, Rights) VALUES (@id, @org, @name, @pass, @ext, @rights)",
				"@id", Guid.NewGuid().ToString(), "@org", orgID, "@name", user.GetAttribute("Name"),
				"@pass", user.GetAttribute("Password"), "@ext", user.GetAttribute("ExtRefNum"), "@rights", WSSecurity.AdminRights(false));
			// The organisation that manages the first one (sets its features), with its administrator,
			// as AddOrgWithPropsMail makes a managed organisation.
			XmlElement manager = (XmlElement)settings.SelectSingleNode("/STGServer/ManagingOrganization");
			if (manager != null)
			{
				string managerID = Guid.NewGuid().ToString();
				Execute(inConnection, "INSERT INTO Orgs (OrgID, Name, EnglishName) VALUES (@id, @name, @english)",
					"@id", managerID, "@name", manager.GetAttribute("Name"), "@english", manager.GetAttribute("EnglishName"));
				Execute(inConnection, "INSERT INTO Users (UserID, OrgID, UserName, Password, Rights) VALUES (@id, @org, @name, @pass, @rights)",
					"@id", Guid.NewGuid().ToString(), "@org", managerID, "@name", manager.GetAttribute("User"), "@pass", manager.GetAttribute("Password"), "@rights", WSSecurity.AdminRights(true));
				SurveyToGo.WebServices.Services.DBMain.OrgPropsWire props = new SurveyToGo.WebServices.Services.DBMain.OrgPropsWire();
				props.OrgID = orgID;
				props.OrgName = org.GetAttribute("Name");
				props.ParentOrg = managerID;
				props.ParentUser = manager.GetAttribute("User");
				props.RegisteredDate = DateTime.Now;
				WSDBMain.WriteOrgProps(inConnection, orgID, managerID, props);
			}
		}
	}
}
