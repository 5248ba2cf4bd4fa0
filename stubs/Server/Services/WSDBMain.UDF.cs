// Stand-in for the remote server: the user defined fields of the DBMain service (WSDBMain.asmx),
// their descriptors and their values per survey, kept in the UDFDescriptors and UDFValues tables,
// with the SOAP actions, namespaces, headers and wire types of the suite's proxy
// SurveyToGo.WebServices.Services.DBMain.WSDBMain, and only the web methods the suite calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using Mono.Data.Sqlite;
using SurveyToGo.WebServices.Services.DBMain;

namespace STGServer.Services
{
	public partial class WSDBMain
	{
		/// <summary>True when inError is null; else tells the caller why the call did nothing.</summary>
		private bool UDFDone(string inError)
		{
			if (inError == null)
				return true;
			AuthInfoHeaderValue.NotAuthorized = inError == UDFStore.ServerScopeRefused;
			Fail(inError);
			return false;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetUDFDescriptors", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public UDFWireDescriptor[] GetUDFDescriptors(bool inIncludingServer, bool inIncludingOrg, Guid inSurveyID, int inFolderID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			return UDFStore.GetDescriptors(account, inIncludingServer, inIncludingOrg, inSurveyID, inFolderID);
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "SetUDFDescriptors", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool SetUDFDescriptors(ref UDFWireDescriptor[] inDescriptors)
		{
			Account account = Auth();
			return account != null && UDFDone(UDFStore.SetDescriptors(account, inDescriptors));
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "RemoveDescriptors", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool RemoveDescriptors(int[] inIDs)
		{
			Account account = Auth();
			return account != null && UDFDone(UDFStore.RemoveDescriptors(account, inIDs));
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "SetValues", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool SetValues(Guid inSurveyID, UDFWireValue[] inValues)
		{
			Account account = Auth();
			return account != null && UDFDone(UDFStore.SetValues(account, inSurveyID, inValues));
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteUDFValuesForSurvey", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DeleteUDFValuesForSurvey(Guid inSurveyID)
		{
			Account account = Auth();
			return account != null && UDFDone(UDFStore.DeleteValues(account, inSurveyID));
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetUDFValuesForSurvey", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public UDFWireValue[] GetUDFValuesForSurvey(Guid inSurveyID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			UDFWireValue[] values = UDFStore.GetValues(account, inSurveyID);
			if (values == null)
				Fail(UDFStore.NoSuchSurvey);
			return values;
		}
	}

	/// <summary>
	/// The user defined fields of the organisations. A field is defined for the whole server, an
	/// organisation, a folder or a survey (its scope); a survey sees the fields of all four. Each
	/// call that changes fields is done whole or not at all.
	/// </summary>
	public static class UDFStore
	{
		// The numbers of the suite's eUDFScope, eUDFFieldType and eUDFValueType.
		private const int kScopeServer = 0, kScopeOrganization = 1, kScopeFolder = 2, kScopeSurvey = 3;
		private const int kFieldTypeCount = 2, kValueTypeCount = 7;

		public const string ServerScopeRefused = "Only the server's administrators may define server-wide fields.";
		public const string NoSuchSurvey = "No such survey.";

		private static string Text(int inValue)
		{
			return inValue.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>The folder of a survey of the account's organisation; null when it is none.</summary>
		private static object SurveyFolder(SqliteConnection inConnection, Account inAccount, Guid inSurveyID)
		{
			return ServerStore.Scalar(inConnection, "SELECT FolderID FROM Surveys WHERE SurveyID = @id AND OrgID = @org AND Deleted = 0",
				"@id", inSurveyID.ToString(), "@org", inAccount.OrgID);
		}

		/// <summary>The fields a survey (in a folder) sees, in the order they were defined.</summary>
		private static List<UDFWireDescriptor> QueryDescriptors(SqliteConnection inConnection, Account inAccount, bool inServer, bool inOrg, Guid inSurveyID, int inFolderID)
		{
			List<UDFWireDescriptor> descriptors = new List<UDFWireDescriptor>();
			foreach (DataRow row in ServerStore.Query(inConnection,
				"SELECT * FROM UDFDescriptors WHERE (Scope = @server AND @withServer <> 0) OR (OrgID = @org AND ((Scope = @orgScope AND @withOrg <> 0) " +
				"OR (Scope = @folder AND ObjectID = @folderID) OR (Scope = @survey AND ObjectID = @surveyID))) ORDER BY UDFID",
				"@server", kScopeServer, "@withServer", inServer ? 1 : 0, "@org", inAccount.OrgID, "@orgScope", kScopeOrganization,
				"@withOrg", inOrg ? 1 : 0, "@folder", kScopeFolder, "@folderID", Text(inFolderID),
				"@survey", kScopeSurvey, "@surveyID", inSurveyID.ToString()).Rows)
			{
				UDFWireDescriptor descriptor = new UDFWireDescriptor();
				descriptor.ID = Convert.ToInt32(row["UDFID"]);
				descriptor.Name = (string)row["Name"];
				descriptor.ObjectID = (string)row["ObjectID"];
				descriptor.Scope = Convert.ToByte(row["Scope"]);
				descriptor.FieldType = Convert.ToByte(row["FieldType"]);
				descriptor.ValueType = Convert.ToByte(row["ValueType"]);
				descriptor.Nullable = Convert.ToInt64(row["Nullable"]) != 0;
				descriptor.ExtraInfo = row["ExtraInfo"] as byte[];
				descriptors.Add(descriptor);
			}
			return descriptors;
		}

		public static UDFWireDescriptor[] GetDescriptors(Account inAccount, bool inServer, bool inOrg, Guid inSurveyID, int inFolderID)
		{
			return ServerStore.Run(connection => QueryDescriptors(connection, inAccount, inServer, inOrg, inSurveyID, inFolderID).ToArray());
		}

		/// <summary>
		/// The object of a field's scope as stored: the organisation's ID, a folder ID or a survey
		/// ID of the account's organisation; null when the field names none of them.
		/// </summary>
		private static string ScopeObject(SqliteConnection inConnection, Account inAccount, int inScope, string inObjectID)
		{
			int folderID;
			Guid surveyID;
			switch (inScope)
			{
				case kScopeOrganization:
					return string.Equals(inObjectID, inAccount.OrgID, StringComparison.OrdinalIgnoreCase) ? inAccount.OrgID : null;
				case kScopeFolder:
					return int.TryParse(inObjectID, NumberStyles.Integer, CultureInfo.InvariantCulture, out folderID)
						&& Storage.FolderExists(inConnection, inAccount, folderID) ? Text(folderID) : null;
				case kScopeSurvey:
					return Guid.TryParse(inObjectID, out surveyID) && SurveyFolder(inConnection, inAccount, surveyID) != null ? surveyID.ToString() : null;
			}
			return null;
		}

		/// <summary>Adds the fields with no ID (giving them their new IDs) and updates the others.</summary>
		public static string SetDescriptors(Account inAccount, UDFWireDescriptor[] ioDescriptors)
		{
			if (ioDescriptors == null)
				return "No fields were sent.";
			return ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (UDFWireDescriptor descriptor in ioDescriptors)
					{
						string error = SetDescriptor(connection, inAccount, descriptor);
						if (error != null)
							return error;
					}
					transaction.Commit();
					return null;
				}
			});
		}

		private static string SetDescriptor(SqliteConnection inConnection, Account inAccount, UDFWireDescriptor ioDescriptor)
		{
			if (ioDescriptor == null || string.IsNullOrEmpty(ioDescriptor.Name))
				return "A field needs a name.";
			if (ioDescriptor.FieldType >= kFieldTypeCount || ioDescriptor.ValueType >= kValueTypeCount)
				return "The field " + ioDescriptor.Name + " has no valid field type or value type.";
			if (ioDescriptor.Scope == kScopeServer)
				return ServerScopeRefused;
			string objectID = ScopeObject(inConnection, inAccount, ioDescriptor.Scope, ioDescriptor.ObjectID);
			if (objectID == null)
				return "The field " + ioDescriptor.Name + " names no organisation, folder or survey of yours.";
			if (ioDescriptor.ID > 0 && ServerStore.Scalar(inConnection, "SELECT UDFID FROM UDFDescriptors WHERE UDFID = @id AND OrgID = @org",
				"@id", ioDescriptor.ID, "@org", inAccount.OrgID) == null)
				return "No such field: " + Text(ioDescriptor.ID) + ".";
			if (ServerStore.Scalar(inConnection, "SELECT UDFID FROM UDFDescriptors WHERE OrgID = @org AND Scope = @scope AND ObjectID = @object " +
				"AND FieldType = @type AND Name = @name AND UDFID <> @id", "@org", inAccount.OrgID, "@scope", ioDescriptor.Scope, "@object", objectID,
				"@type", ioDescriptor.FieldType, "@name", ioDescriptor.Name, "@id", ioDescriptor.ID) != null)
				return "A field named " + ioDescriptor.Name + " exists already.";
			object[] values = { "@id", ioDescriptor.ID, "@org", inAccount.OrgID, "@name", ioDescriptor.Name, "@object", objectID, "@scope", ioDescriptor.Scope,
				"@type", ioDescriptor.FieldType, "@valueType", ioDescriptor.ValueType, "@nullable", ioDescriptor.Nullable ? 1 : 0, "@extra", ioDescriptor.ExtraInfo };
			if (ioDescriptor.ID > 0)
				ServerStore.Execute(inConnection, "UPDATE UDFDescriptors SET Name = @name, ObjectID = @object, Scope = @scope, FieldType = @type, " +
					"ValueType = @valueType, Nullable = @nullable, ExtraInfo = @extra WHERE UDFID = @id AND OrgID = @org", values);
			else
			{
				ServerStore.Execute(inConnection, "INSERT INTO UDFDescriptors (OrgID, Name, ObjectID, Scope, FieldType, ValueType, Nullable, ExtraInfo) " +
					"VALUES (@org, @name, @object, @scope, @type, @valueType, @nullable, @extra)", values);
				ioDescriptor.ID = (int)ServerStore.LastID(inConnection);
			}
			ioDescriptor.ObjectID = objectID;
			return null;
		}

		/// <summary>Removes fields of the account's organisation, and their values.</summary>
		public static string RemoveDescriptors(Account inAccount, int[] inIDs)
		{
			if (inIDs == null)
				return "No fields were named.";
			return ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (int id in inIDs)
					{
						if (ServerStore.Execute(connection, "DELETE FROM UDFDescriptors WHERE UDFID = @id AND OrgID = @org", "@id", id, "@org", inAccount.OrgID) == 0)
							return "No such field: " + Text(id) + ".";
						ServerStore.Execute(connection, "DELETE FROM UDFValues WHERE UDFID = @id", "@id", id);
					}
					transaction.Commit();
					return null;
				}
			});
		}

		/// <summary>The values of a survey's questions and interviews; null when it is no survey of the account's organisation.</summary>
		public static UDFWireValue[] GetValues(Account inAccount, Guid inSurveyID)
		{
			return ServerStore.Run(connection =>
			{
				if (SurveyFolder(connection, inAccount, inSurveyID) == null)
					return null;
				List<UDFWireValue> values = new List<UDFWireValue>();
				foreach (DataRow row in ServerStore.Query(connection, "SELECT * FROM UDFValues WHERE SurveyID = @survey ORDER BY rowid",
					"@survey", inSurveyID.ToString()).Rows)
				{
					UDFWireValue value = new UDFWireValue();
					value.UDFID = Convert.ToInt32(row["UDFID"]);
					value.type = Convert.ToByte(row["FieldType"]);
					value.typeID = (byte[])row["TypeID"];
					value.valueType = Convert.ToByte(row["ValueType"]);
					value.isNull = Convert.ToInt64(row["NullValue"]) != 0;
					value.stringVal = row["StringVal"] as string;
					value.decimalVal = decimal.Parse((string)row["DecimalVal"], CultureInfo.InvariantCulture);
					value.binVal = row["BinVal"] as byte[];
					values.Add(value);
				}
				return values.ToArray();
			});
		}

		/// <summary>
		/// Stores values of a survey's questions and interviews, each for a field that the survey
		/// sees and of that field's field type and value type; a field that is not nullable takes
		/// no null value.
		/// </summary>
		public static string SetValues(Account inAccount, Guid inSurveyID, UDFWireValue[] inValues)
		{
			if (inValues == null)
				return "No values were sent.";
			return ServerStore.Run(connection =>
			{
				object folder = SurveyFolder(connection, inAccount, inSurveyID);
				if (folder == null)
					return NoSuchSurvey;
				Dictionary<int, UDFWireDescriptor> fields = new Dictionary<int, UDFWireDescriptor>();
				foreach (UDFWireDescriptor field in QueryDescriptors(connection, inAccount, true, true, inSurveyID, Convert.ToInt32(folder)))
					fields[field.ID] = field;
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (UDFWireValue value in inValues)
					{
						UDFWireDescriptor field;
						if (value == null || !fields.TryGetValue(value.UDFID, out field))
							return "A value names no field of the survey.";
						if (value.type != field.FieldType || value.valueType != field.ValueType || value.typeID == null || value.typeID.Length == 0)
							return "A value of the field " + field.Name + " is of another kind or belongs to no question or interview.";
						if (value.isNull && !field.Nullable)
							return "The field " + field.Name + " needs a value.";
						ServerStore.Execute(connection,
							"INSERT OR REPLACE INTO UDFValues (UDFID, SurveyID, FieldType, TypeID, ValueType, NullValue, StringVal, DecimalVal, BinVal) " +
							"VALUES (@id, @survey, @type, @typeID, @valueType, @null, @string, @decimal, @bin)",
							"@id", value.UDFID, "@survey", inSurveyID.ToString(), "@type", value.type, "@typeID", value.typeID, "@valueType", value.valueType,
							"@null", value.isNull ? 1 : 0, "@string", value.stringVal, "@decimal", value.decimalVal.ToString(CultureInfo.InvariantCulture), "@bin", value.binVal);
					}
					transaction.Commit();
					return null;
				}
			});
		}

		public static string DeleteValues(Account inAccount, Guid inSurveyID)
		{
			return ServerStore.Run(connection =>
			{
				if (SurveyFolder(connection, inAccount, inSurveyID) == null)
					return NoSuchSurvey;
				ServerStore.Execute(connection, "DELETE FROM UDFValues WHERE SurveyID = @survey", "@survey", inSurveyID.ToString());
				return null;
			});
		}
	}
}
