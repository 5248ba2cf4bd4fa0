// Stand-in for the remote server: the SubjStore service (WSSTGSubjStore.asmx) that keeps the subject
// stores of an organisation (their fields and rows), with the SOAP actions, namespaces, headers and
// wire types of the suite's proxy SurveyToGo.WebServices.Services.STGSubjStore.WSSTGSubjStore, and only
// the web methods the suite calls (CreateNewSubStoreWithReturnAndError for the console's new-store
// dialog). A store's fields are the suite's HeaderItem list: one column per item (named by its
// codeName, titled by its name), the tag items making the key of its rows.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using Mono.Data.Sqlite;
using SurveyToGo.SubjectStore.SubjStoreInterface;
using SurveyToGo.WebServices.Services.STGSubjStore;

namespace STGServer.Services
{
	/// <summary>
	/// Every web method starts with Auth, which builds a new AuthInfoHeader from the login header,
	/// so each call's errors go back in that header. A store is one row of the SubjStores table:
	/// its fields are kept as HeaderItem XML and its rows as DataSet XML written without a schema.
	/// Load turns the fields into an empty keyed table with NewData, then reads the rows into it;
	/// Save writes the XML back. Changes to rows or fields go through Change, which loads the
	/// store, runs a delegate on the table and saves the result, reporting any exception the
	/// delegate throws as an error. Reads go through GetRows, which returns a copy of the table the
	/// delegate selects. Renaming, copying and deleting only update or insert SubjStores rows, and
	/// they match only stores of the caller's organisation that are not marked deleted.
	/// </summary>
	[WebService(Namespace = WSSTGSubjStore.Namespace)]
	[WebServiceBinding(Name = "WSSTGSubjStoreSoap", Namespace = WSSTGSubjStore.Namespace)]
	public class WSSTGSubjStore : WebService
	{
		public const string Namespace = "http://STG_WebServices/";
		private const string kDataSet = "SubjectStore";
		private const string kDataTable = "Subjects";
		private const string kNoStore = "No such subject store in the organization.";

		public UserLoginInfoHeader UserLoginInfoHeaderValue;
		public AuthInfoHeader AuthInfoHeaderValue;

		/// <summary>Checks the caller's login header and answers it in the AuthInfoHeader; null when it fails.</summary>
		private Account Auth()
		{
			string error;
			UserLoginInfoHeader login = UserLoginInfoHeaderValue ?? new UserLoginInfoHeader();
			Account account = SignIn.Check(login.Organization, login.UserName, login.Password, out error);
			AuthInfoHeaderValue = new AuthInfoHeader();
			AuthInfoHeaderValue.NotLoggedin = account == null;
			AuthInfoHeaderValue.ErrorMessage = error;
			return account;
		}

		/// <summary>An empty rows table for a store's fields.</summary>
		private static DataTable NewData(HeaderItem[] inHeader)
		{
			DataTable data = new DataTable(kDataTable);
			List<DataColumn> key = new List<DataColumn>();
			foreach (HeaderItem item in inHeader)
			{
				DataColumn column = data.Columns.Add(item.codeName, item.type.Type);
				column.Caption = item.name;
				if (item.isTag)
					key.Add(column);
			}
			data.PrimaryKey = key.ToArray();
			return data;
		}

		/// <summary>The fields and rows of a store of the caller's organisation; null when there is none.</summary>
		private static DataTable Load(SqliteConnection inConnection, Account inAccount, int inStoreID, out string outHeader)
		{
			outHeader = null;
			DataTable rows = ServerStore.Query(inConnection, "SELECT Header, Data FROM SubjStores WHERE StoreID = @id AND OrgID = @org AND Deleted = 0",
				"@id", inStoreID, "@org", inAccount.OrgID);
			if (rows.Rows.Count == 0)
				return null;
			outHeader = (string)rows.Rows[0]["Header"];
			DataTable data = NewData(HeaderItem.ToArray(outHeader));
			DataSet stored = new DataSet(kDataSet);
			stored.Tables.Add(data);
			if (((string)rows.Rows[0]["Data"]).Length > 0)
				stored.ReadXml(new StringReader((string)rows.Rows[0]["Data"]), XmlReadMode.IgnoreSchema);
			data.AcceptChanges();
			return data;
		}

		private static void Save(SqliteConnection inConnection, int inStoreID, string inHeader, DataTable inData)
		{
			StringWriter xml = new StringWriter();
			DataSet stored = inData.DataSet;
			if (stored == null)
			{
				stored = new DataSet(kDataSet);
				stored.Tables.Add(inData);
			}
			stored.AcceptChanges();
			stored.WriteXml(xml, XmlWriteMode.IgnoreSchema);
			ServerStore.Execute(inConnection, "UPDATE SubjStores SET Header = @header, Data = @data, LastModifyDate = @date WHERE StoreID = @id",
				"@header", inHeader, "@data", xml.ToString(), "@date", DateTime.UtcNow.Ticks, "@id", inStoreID);
		}

		/// <summary>Copies the values of the columns both tables have into a row of the store.</summary>
		private static void CopyValues(DataRow inFrom, DataRow ioTo, DataRowVersion inVersion)
		{
			foreach (DataColumn column in ioTo.Table.Columns)
			{
				string source = column.ExtendedProperties["source"] as string ?? column.ColumnName;
				if (inFrom.Table.Columns.Contains(source))
				{
					object value = inFrom[source, inVersion];
					ioTo[column] = value is string && (string)value == string.Empty && column.DataType != typeof(string) ? DBNull.Value : value;
				}
			}
		}

		/// <summary>The store's row that a sent row was read from: by key, or by all its former values when the store has none.</summary>
		private static DataRow Find(DataTable inData, DataRow inSent)
		{
			if (inData.PrimaryKey.Length > 0)
			{
				object[] key = new object[inData.PrimaryKey.Length];
				for (int i = 0; i < key.Length; i++)
					key[i] = inSent[inData.PrimaryKey[i].ColumnName, DataRowVersion.Original];
				return inData.Rows.Find(key);
			}
			foreach (DataRow row in inData.Rows)
			{
				bool same = true;
				foreach (DataColumn column in inData.Columns)
					same &= inSent.Table.Columns.Contains(column.ColumnName) && Equals(row[column], inSent[column.ColumnName, DataRowVersion.Original]);
				if (same)
					return row;
			}
			return null;
		}

		/// <summary>Runs a change of one store's rows (and fields, when inHeader is given); false (with the error told) when it fails.</summary>
		private bool Change(int inStoreID, string inHeader, Func<DataTable, DataTable> inChange)
		{
			Account account = Auth();
			if (account == null)
				return false;
			string error = ServerStore.Run(connection =>
			{
				string header;
				DataTable data = Load(connection, account, inStoreID, out header);
				if (data == null)
					return kNoStore;
				try
				{
					data = inChange(data);
				}
				catch (Exception e)
				{
					return "The data does not fit the store: " + e.Message;
				}
				Save(connection, inStoreID, inHeader ?? header, data);
				return null;
			});
			if (error != null)
				AuthInfoHeaderValue.ErrorMessage = error;
			return error == null;
		}

		private static StoreDesc[] ToStoreDescs(DataTable inRows)
		{
			StoreDesc[] stores = new StoreDesc[inRows.Rows.Count];
			for (int i = 0; i < stores.Length; i++)
			{
				DataRow row = inRows.Rows[i];
				stores[i] = new StoreDesc();
				stores[i].storeID = Convert.ToInt32(row["StoreID"]);
				stores[i].storeName = (string)row["Name"];
				stores[i].Description = (string)row["Description"];
				stores[i].Deleted = Convert.ToInt64(row["Deleted"]) != 0;
				stores[i].LastModifyDate = new DateTime(Convert.ToInt64(row["LastModifyDate"]), DateTimeKind.Utc);
			}
			return stores;
		}

		private StoreDesc[] GetStores(string inWhere, params object[] inNamesAndValues)
		{
			Account account = Auth();
			if (account == null)
				return null;
			List<object> args = new List<object>(inNamesAndValues);
			args.Add("@org");
			args.Add(account.OrgID);
			return ToStoreDescs(ServerStore.Run(connection => ServerStore.Query(connection,
				"SELECT StoreID, Name, Description, Deleted, LastModifyDate FROM SubjStores WHERE OrgID = @org AND " + inWhere + " ORDER BY StoreID", args.ToArray())));
		}

		private DataSet GetRows(int inStoreID, Func<DataTable, DataTable> inSelect)
		{
			Account account = Auth();
			if (account == null)
				return null;
			string header;
			DataTable data = ServerStore.Run(connection => Load(connection, account, inStoreID, out header));
			if (data == null)
			{
				AuthInfoHeaderValue.ErrorMessage = kNoStore;
				return null;
			}
			DataSet result = new DataSet();
			try
			{
				result.Tables.Add(inSelect(data).Copy());
			}
			catch (ArgumentException e)
			{
				AuthInfoHeaderValue.ErrorMessage = e.Message;
				return null;
			}
			return result;
		}

		/// <summary>
		/// Gives the store new fields: an item whose oldName is a field of the store keeps that field's
		/// values (renamed to its codeName), a new item adds an empty field, a field with no item goes.
		/// </summary>
		private static DataTable SetHeader(DataTable inData, string inHeader)
		{
			HeaderItem[] items = HeaderItem.ToArray(inHeader);
			DataTable fields = NewData(items);
			foreach (HeaderItem item in items)
				if (!string.IsNullOrEmpty(item.oldName) && inData.Columns.Contains(item.oldName))
					fields.Columns[item.codeName].ExtendedProperties["source"] = item.oldName;
			foreach (DataRow row in inData.Rows)
			{
				DataRow copy = fields.NewRow();
				CopyValues(row, copy, DataRowVersion.Current);
				fields.Rows.Add(copy);
			}
			return fields;
		}

		/// <summary>Adds a store (of the caller's organisation, whose name inOrgName may give) with its fields and first rows.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "CreateNewSubStoreWithReturnAndError", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool CreateNewSubStoreWithReturnAndError(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, DataSet inDataSet, out int outStoreID, out string outErrors)
		{
			outStoreID = -1;
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null || !string.IsNullOrEmpty(inOrgName) && !string.Equals(inOrgName, account.OrgName, StringComparison.OrdinalIgnoreCase))
			{
				if (account != null)
					AuthInfoHeaderValue.NotAuthorized = true;
				outErrors = account == null ? AuthInfoHeaderValue.ErrorMessage : "Not the organization of the signed-in user.";
				return false;
			}
			DataTable data;
			try
			{
				data = NewData(HeaderItem.ToArray(inHeader));
				if (inDataSet != null && inDataSet.Tables.Count > 0)
					foreach (DataRow row in inDataSet.Tables[0].Rows)
					{
						DataRow copy = data.NewRow();
						CopyValues(row, copy, DataRowVersion.Current);
						data.Rows.Add(copy);
					}
			}
			catch (Exception e)
			{
				outErrors = "The fields or rows are not valid: " + e.Message;
				return false;
			}
			outStoreID = ServerStore.Run(connection =>
			{
				ServerStore.Execute(connection, "INSERT INTO SubjStores (OrgID, Name, Description, StoreType, Flags, LastModifyDate, Header, Data) VALUES (@org, @name, @desc, @type, @flags, 0, '', '')",
					"@org", account.OrgID, "@name", inSubStoreName ?? string.Empty, "@desc", inDescription ?? string.Empty, "@type", inStoreType, "@flags", inFlags);
				int id = (int)ServerStore.LastID(connection);
				Save(connection, id, inHeader, data);
				return id;
			});
			return true;
		}

		/// <summary>Copies a store (its rows too, unless inSaveBlank) under a new name.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "CopySubjectStore", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool CopySubjectStore(int inStoreID, string inSubjectStoreName, bool inSaveBlank, out int outNewStoreID)
		{
			outNewStoreID = -1;
			Account account = Auth();
			if (account == null)
				return false;
			outNewStoreID = ServerStore.Run(connection =>
			{
				ServerStore.Execute(connection, "INSERT INTO SubjStores (OrgID, Name, Description, StoreType, Flags, LastModifyDate, Header, Data) " +
					"SELECT OrgID, @name, Description, StoreType, Flags, @date, Header, CASE WHEN @blank = 1 THEN '' ELSE Data END FROM SubjStores WHERE StoreID = @id AND OrgID = @org AND Deleted = 0",
					"@name", inSubjectStoreName ?? string.Empty, "@date", DateTime.UtcNow.Ticks, "@blank", inSaveBlank ? 1 : 0, "@id", inStoreID, "@org", account.OrgID);
				return ServerStore.Scalar(connection, "SELECT changes()").Equals(1L) ? (int)ServerStore.LastID(connection) : -1;
			});
			if (outNewStoreID == -1)
				AuthInfoHeaderValue.ErrorMessage = kNoStore;
			return outNewStoreID != -1;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "RenameSubjectStore", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool RenameSubjectStore(int inStoreID, string inSubjectStoreNewName)
		{
			Account account = Auth();
			if (account == null)
				return false;
			if (string.IsNullOrEmpty(inSubjectStoreNewName) || ServerStore.Run(connection => ServerStore.Execute(connection,
				"UPDATE SubjStores SET Name = @name, LastModifyDate = @date WHERE StoreID = @id AND OrgID = @org AND Deleted = 0",
				"@name", inSubjectStoreNewName, "@date", DateTime.UtcNow.Ticks, "@id", inStoreID, "@org", account.OrgID)) == 0)
			{
				AuthInfoHeaderValue.ErrorMessage = kNoStore;
				return false;
			}
			return true;
		}

		/// <summary>Marks the store deleted: it leaves the lists of stores, its description stays readable by ID.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "DeleteSubStore", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool DeleteSubStore(int inSubStoreID)
		{
			Account account = Auth();
			if (account == null)
				return false;
			if (ServerStore.Run(connection => ServerStore.Execute(connection, "UPDATE SubjStores SET Deleted = 1, LastModifyDate = @date WHERE StoreID = @id AND OrgID = @org AND Deleted = 0",
				"@date", DateTime.UtcNow.Ticks, "@id", inSubStoreID, "@org", account.OrgID)) == 0)
			{
				AuthInfoHeaderValue.ErrorMessage = kNoStore;
				return false;
			}
			return true;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetStores", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public StoreDesc[] GetStores()
		{
			return GetStores("Deleted = 0");
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetStoresByType", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public StoreDesc[] GetStoresByType(int inStoreType)
		{
			return GetStores("Deleted = 0 AND StoreType = @type", "@type", inStoreType);
		}

		/// <summary>The stores of the type and IDs given, deleted ones too (marked so).</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetStoresByIDs", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public StoreDesc[] GetStoresByIDs(int inStoreType, int[] inStoreIDs)
		{
			List<object> args = new List<object> { "@type", inStoreType };
			List<string> names = new List<string>();
			foreach (int id in inStoreIDs ?? new int[0])
			{
				names.Add("@id" + names.Count);
				args.Add(names[names.Count - 1]);
				args.Add(id);
			}
			return GetStores("StoreType = @type AND StoreID IN (" + string.Join(", ", names.ToArray()) + ")", args.ToArray());
		}

		/// <summary>The store's fields, as the suite's HeaderItem XML.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetHeaders", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool GetHeaders(int inStoreID, out string outHeaders, out string outErrors)
		{
			outHeaders = null;
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return false;
			}
			outHeaders = (string)ServerStore.Run(connection => ServerStore.Scalar(connection, "SELECT Header FROM SubjStores WHERE StoreID = @id AND OrgID = @org AND Deleted = 0",
				"@id", inStoreID, "@org", account.OrgID));
			if (outHeaders == null)
				outErrors = AuthInfoHeaderValue.ErrorMessage = kNoStore;
			return outHeaders != null;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetData(int inStoreID)
		{
			return GetRows(inStoreID, data => data);
		}

		/// <summary>
		/// The store's first inTopCount rows (all of them for 0, none for less: just the fields),
		/// or the one row whose tag is inUserUnique when one is given.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetDataForSubjectTop", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetDataForSubjectTop(int inStoreID, int inTopCount, string inUserUnique)
		{
			return GetRows(inStoreID, data =>
			{
				DataTable top = data.Clone();
				foreach (DataRow row in data.Rows)
					if ((inTopCount == 0 || top.Rows.Count < inTopCount)
						&& (string.IsNullOrEmpty(inUserUnique) || data.PrimaryKey.Length == 1 && Convert.ToString(row[data.PrimaryKey[0]]) == inUserUnique))
						top.ImportRow(row);
				return top;
			});
		}

		/// <summary>
		/// The distinct values of the fields named (comma separated, each maybe in brackets), sorted by them in order:
		/// one table "Group_n" for the n-th string that names fields.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetDataGroupBy", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetDataGroupBy(int inStoreID, string[] inColumnArray)
		{
			List<List<string>> groups = new List<List<string>>();
			foreach (string names in inColumnArray ?? new string[0])
			{
				List<string> columns = new List<string>();
				foreach (string name in (names ?? string.Empty).Split(','))
					if (name.Trim().Trim('[', ']').Length > 0)
						columns.Add(name.Trim().Trim('[', ']'));
				groups.Add(columns);
			}
			DataTable all = null;
			DataSet result = GetRows(inStoreID, data =>
			{
				foreach (List<string> columns in groups)
					foreach (string column in columns)
						if (!data.Columns.Contains(column))
							throw new ArgumentException("No field " + column + " in the subject store.");
				all = data;
				return new DataTable("Groups");
			});
			if (result == null)
				return null;
			result.Tables.Clear();
			for (int i = 0; i < groups.Count; i++)
				if (groups[i].Count > 0)
				{
					DataView view = new DataView(all);
					view.Sort = string.Join(", ", groups[i].ConvertAll(c => "[" + c + "]").ToArray());
					result.Tables.Add(view.ToTable("Group_" + i, true, groups[i].ToArray()));
				}
			return result;
		}

		/// <summary>Applies the rows sent as changes: added rows join the store, changed and deleted ones change or leave it.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "SetData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool SetData(int inStoreID, DataSet inData, int[] inBranchesToEnable, int[] inBranchesToDisable)
		{
			return Change(inStoreID, null, data =>
			{
				if (inData != null && inData.Tables.Count > 0)
					foreach (DataRow sent in inData.Tables[0].Rows)
					{
						DataRow row = sent.RowState == DataRowState.Added ? null : Find(data, sent);
						if (sent.RowState == DataRowState.Deleted)
						{
							if (row != null)
								data.Rows.Remove(row);
						}
						else if (sent.RowState != DataRowState.Unchanged)
						{
							if (row == null)
							{
								row = data.NewRow();
								CopyValues(sent, row, DataRowVersion.Current);
								data.Rows.Add(row);
							}
							else
								CopyValues(sent, row, DataRowVersion.Current);
						}
					}
				return data;
			});
		}

		/// <summary>Replaces all the store's rows with the rows sent.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "SetDataOverride", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool SetDataOverride(int inStoreID, DataSet inData, int[] inBranchesToEnable, int[] inBranchesToDisable)
		{
			return Change(inStoreID, null, data =>
			{
				data.Rows.Clear();
				if (inData != null && inData.Tables.Count > 0)
					foreach (DataRow sent in inData.Tables[0].Rows)
						if (sent.RowState != DataRowState.Deleted)
						{
							DataRow row = data.NewRow();
							CopyValues(sent, row, DataRowVersion.Current);
							data.Rows.Add(row);
						}
				return data;
			});
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "AlterSubjectStore", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool AlterSubjectStore(int inStoreID, string inHeader)
		{
			return Change(inStoreID, inHeader, data => SetHeader(data, inHeader));
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "ModifySubjectStoreColumns", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool ModifySubjectStoreColumns(int inStoreID, string inHeader)
		{
			return Change(inStoreID, inHeader, data => SetHeader(data, inHeader));
		}

		/// <summary>Renames columns: each field whose oldName differs from its codeName keeps the data of its old column.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "RenameSubjectStoreColumns", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool RenameSubjectStoreColumns(int inStoreID, string inHeader)
		{
			return Change(inStoreID, inHeader, data => SetHeader(data, inHeader));
		}
	}
}
