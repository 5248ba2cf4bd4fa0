// Stand-in for the remote SO server: the calls beside the queries that the suite makes from its store:
// unmerging subjects from a project's cubes, a project's rounds (those of the survey server stand-in named
// for the project), a subject's row of a hierarchy, report links and paths (the stored report's file,
// written under the server's data folder), the organisation's and clients' logos (kept as they are
// given), the subjects' viewed marks, and the child items that name a project's new objects (its reports).
// The organisation's web reports address is the one its properties (on the survey server) keep.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Mono.Data.Sqlite;
using SOServices.Services.SOMain;
using SOWS.Data;
using STGServer.Services;
using OrgPropsWire = SurveyToGo.WebServices.Services.DBMain.OrgPropsWire;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kOrgLogo = "OrgLogo";
		private const string kClientLogo = "ClientLogo";
		private const string kSubjectViewed = "SubjectViewed";
		private const string kChildItem = "ChildItem";

		/// <summary>The size the server asks logos to have (the stand-in keeps a logo as it is given).</summary>
		private const int kLogoWidth = 200, kLogoHeight = 100;

		/// <summary>
		/// Takes the subjects out of the project's reports: their rows leave the tables of the project's
		/// cubes, and each gets a history entry with the status it ends in and the reason.
		/// </summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UnMergeSubjects(Guid inProjectID, int[] inSubjectIDs, int inStatusAtEnd, string inReason, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				foreach (SOCubeWire cube in SOStore.List<SOCubeWire>(connection, kCube, account.OrgID, inProjectID))
				{
					SOCubeWire table = CubeTableOf(connection, account.OrgID, cube.ID);
					CubeSettings settings;
					string error;
					if (table == null || table.Properties.StartsWith("CREATE VIEW") || !CubeSettings.DeSerializeCubeSettings(cube.Properties, out settings, out error) || settings == null)
						continue;
					Dimension subject = Array.Find(settings.Dimensions ?? new Dimension[0], d => d.KnownType == kSubjectKnownType);
					if (subject != null)
						foreach (int id in inSubjectIDs ?? new int[0])
							ServerStore.Execute(connection, string.Format("DELETE FROM [{0}] WHERE [{1}] = @subject", TableOf(cube.ID), FixName(subject.Name)), "@subject", id);
				}
				foreach (int id in inSubjectIDs ?? new int[0])
					ServerStore.Execute(connection, "INSERT INTO SubjectHistory (SubjectID, Date, UserID, UserName, Status, Reason, Action) VALUES (@id, @date, @user, @name, @status, @reason, @action)",
						"@id", id, "@date", DateTime.Now.Ticks, "@user", account.UserID, "@name", account.UserName, "@status", inStatusAtEnd,
						"@reason", inReason ?? string.Empty, "@action", "UnMerge");
				return null;
			});
		}

		/// <summary>The project's rounds: the survey server's rounds whose external reference is the project.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public RoundWire[] GetProjectRounds(Guid inProjectID, out string outErrors)
		{
			List<RoundWire> rounds = new List<RoundWire>();
			bool ok = Do(out outErrors, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				foreach (DataRow row in ServerStore.Query(connection, "SELECT RoundID, Name FROM Rounds WHERE OrgID = @org AND ExtRefNum = @project ORDER BY RoundID",
					"@org", account.OrgID, "@project", inProjectID.ToString()).Rows)
					rounds.Add(new RoundWire { ID = Convert.ToInt32(row["RoundID"]), Name = (string)row["Name"] });
				return null;
			});
			return ok ? rounds.ToArray() : null;
		}

		/// <summary>The rows of the hierarchy's data for the subject (its location code or key), in one table.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public DataSet GetDataForSubject(int inHierarchyID, string inSubjectID)
		{
			DataSet data = null;
			string error;
			Do(out error, (account, connection) =>
			{
				HiearchyDataWire[] rows = SOStore.Get<HiearchyDataWire[]>(connection, kHierarchyData, account.OrgID, inHierarchyID);
				if (rows == null)
					return "The hierarchy has no data.";
				DataTable table = new DataTable("SubjectData");
				foreach (string column in new[] { "ID", "HierarchyItemID", "ParentID", "LocationCode", "PersonCode" })
					table.Columns.Add(column, typeof(int));
				foreach (string column in new[] { "Key", "LocationName", "PersonName" })
					table.Columns.Add(column, typeof(string));
				foreach (HiearchyDataWire row in rows)
					if (!row.Deleted && (row.LocationCode.ToString() == inSubjectID || row.Key == inSubjectID))
						table.Rows.Add(row.ID, row.HierarchyItemID, row.ParentID, row.LocationCode, row.PersonCode, row.Key, row.LocationName, row.PersonName);
				data = new DataSet("SubjectData");
				data.Tables.Add(table);
				return null;
			});
			return data;
		}

		/// <summary>The stored report's file, written (again) under the server's data folder; null and why in outError when there is none.</summary>
		private string ReportFile(Guid inReportID, out string outError)
		{
			string path = null;
			Do(out outError, (account, connection) =>
			{
				ReportWire report = SOStore.Get<ReportWire>(connection, kReport, account.OrgID, inReportID);
				byte[] data = report == null ? null : SOStore.Get<byte[]>(connection, kReportFile, account.OrgID, inReportID);
				if (data == null)
					return NoReport;
				string folder = Path.Combine((string)AppDomain.CurrentDomain.GetData(ServerStore.DataFolderKey), "reports", inReportID.ToString());
				Directory.CreateDirectory(folder);
				path = Path.Combine(folder, Path.GetFileName(string.IsNullOrEmpty(report.FileName) ? report.Name + ".xls" : report.FileName));
				File.WriteAllBytes(path, data);
				return null;
			});
			return path;
		}

		/// <summary>The report's file as a link (a file URL: the stand-in serves on this machine only).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetReportLink(Guid inReportID, out string outLink, out string outErrorMessage)
		{
			string path = ReportFile(inReportID, out outErrorMessage);
			outLink = path == null ? null : new Uri(path).AbsoluteUri;
			return path != null;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetReportFilePath(Guid inReportID, out string outLink, out string outErrorMessage)
		{
			outLink = ReportFile(inReportID, out outErrorMessage);
			return outLink != null;
		}

		/// <summary>The link of the report's file: the stand-in keeps one file a report, the latest, whatever the date.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetMostUpdatedReportFileURL(Guid inReportID, DateTime inDate, out string outUpdatedReportFileURL, out string outErrorMessage)
		{
			return GetReportLink(inReportID, out outUpdatedReportFileURL, out outErrorMessage);
		}

		/// <summary>The address of the organisation's web reports site, as its properties (the survey server's UpdateOrgProps) keep it.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public string GetOrgWebReportURL(out string outErrors)
		{
			string url = null;
			Do(out outErrors, (account, connection) =>
			{
				string data = (string)ServerStore.Scalar(connection, "SELECT Data FROM OrgProps WHERE OrgID = @id", "@id", account.OrgID);
				if (data != null)
					url = ((OrgPropsWire)new XmlSerializer(typeof(OrgPropsWire)).Deserialize(new StringReader(data))).WebReportsURL;
				return string.IsNullOrEmpty(url) ? "The organization has no web reports address." : null;
			});
			return url;
		}

		/// <summary>Keeps a logo (its image as given) as the object inID of a kind, or removes it when no image is given.</summary>
		private bool PutLogo(string inKind, Func<Account, SqliteConnection, object> inID, byte[] inImageData, out string outErrors)
		{
			return Do(out outErrors, (account, connection) =>
			{
				object id = inID(account, connection);
				if (id == null)
					return "No such client.";
				if (inImageData == null || inImageData.Length == 0)
					SOStore.Delete(connection, inKind, account.OrgID, id);
				else
					SOStore.Put(connection, inKind, account.OrgID, id, null, null, inImageData);
				return null;
			});
		}

		private bool GetLogo(string inKind, Func<Account, SqliteConnection, object> inID, out byte[] outImageData, out string outErrors)
		{
			byte[] data = null;
			bool ok = Do(out outErrors, (account, connection) =>
			{
				object id = inID(account, connection);
				if (id == null)
					return "No such client.";
				data = SOStore.Get<byte[]>(connection, inKind, account.OrgID, id);
				return data == null ? "No logo was uploaded." : null;
			});
			outImageData = data;
			return ok;
		}

		private static object ClientOf(Account inAccount, SqliteConnection inConnection, SOClientWire inClient)
		{
			return inClient != null && SOStore.Exists(inConnection, kClient, inAccount.OrgID, inClient.ClientID) ? (object)inClient.ClientID : null;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool SetOrgLogo([XmlElement(DataType = "base64Binary")] byte[] inImageData, bool inResizeLogo, out string outErrors)
		{
			return PutLogo(kOrgLogo, (account, connection) => account.OrgID, inImageData, out outErrors);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetOrgLogo([XmlElement(DataType = "base64Binary")] out byte[] outImageData, out string outErrors)
		{
			return GetLogo(kOrgLogo, (account, connection) => account.OrgID, out outImageData, out outErrors);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool SetClientLogo(SOClientWire inClient, [XmlElement(DataType = "base64Binary")] byte[] inImageData, bool inResizeLogo, out string outErrors)
		{
			return PutLogo(kClientLogo, (account, connection) => ClientOf(account, connection, inClient), inImageData, out outErrors);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetClientLogo(SOClientWire inClient, [XmlElement(DataType = "base64Binary")] out byte[] outImageData, out string outErrors)
		{
			return GetLogo(kClientLogo, (account, connection) => ClientOf(account, connection, inClient), out outImageData, out outErrors);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetConfigLogoSize(out int outConfigLogoWidth, out int outConfigLogoHeight, out string outErrors)
		{
			outConfigLogoWidth = kLogoWidth;
			outConfigLogoHeight = kLogoHeight;
			return Do(out outErrors, (account, connection) => null);
		}

		/// <summary>A mark's user as the SO names its users, "organisation/user" (ALVATRA shows the part after the last '/').</summary>
		private static string ViewerID(Account inAccount)
		{
			return inAccount.OrgName + "/" + inAccount.UserName;
		}

		/// <summary>Runs inWork over the viewed marks of each subject of the project, storing what it leaves (removing the subject's item when none are left).</summary>
		private bool ChangeViewed(Guid inProjectID, int[] inSubjectIDs, out string outErrors, Action<Account, List<SubjectViewedDetailsWire>> inWork)
		{
			return Do(out outErrors, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				foreach (int subject in inSubjectIDs ?? new int[0])
				{
					string id = inProjectID + "/" + subject;
					List<SubjectViewedDetailsWire> marks = new List<SubjectViewedDetailsWire>(SOStore.Get<SubjectViewedDetailsWire[]>(connection, kSubjectViewed, account.OrgID, id) ?? new SubjectViewedDetailsWire[0]);
					inWork(account, marks);
					if (marks.Count == 0)
						SOStore.Delete(connection, kSubjectViewed, account.OrgID, id);
					else
						SOStore.Put(connection, kSubjectViewed, account.OrgID, id, inProjectID, null, marks.ToArray());
				}
				return null;
			});
		}

		/// <summary>Marks the subjects as handled by the caller with the action (and comment).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsSubjectViewed(int[] inSubjectIDs, int inUserRole, bool inIsInternal, int inAction, Guid inProjectID, int inFlags, string inComment, out string outErrors)
		{
			return ChangeViewed(inProjectID, inSubjectIDs, out outErrors, (account, marks) =>
				marks.Add(new SubjectViewedDetailsWire { UserID = ViewerID(account), Action = inAction, DateViewed = DateTime.Now, Comment = inComment ?? string.Empty }));
		}

		/// <summary>Puts the comment on the caller's last mark of each subject (a mark with no action when it has none).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsCommentToSubjectsViewed(int[] inSubjectIDs, int inUserRole, bool inIsInternal, Guid inProjectID, int inFlags, string inComment, out string outErrors)
		{
			return ChangeViewed(inProjectID, inSubjectIDs, out outErrors, (account, marks) =>
			{
				SubjectViewedDetailsWire mine = marks.FindLast(m => m.UserID == ViewerID(account));
				if (mine == null)
					marks.Add(new SubjectViewedDetailsWire { UserID = ViewerID(account), Action = 0, DateViewed = DateTime.Now, Comment = inComment ?? string.Empty });
				else
					mine.Comment = inComment ?? string.Empty;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool SelSubjectViewedDetails(int inSubjectID, Guid inProjectID, out SubjectViewedDetailsWire[] outSubjectViewedDetails, out string outErrors)
		{
			List<SubjectViewedDetailsWire> found = null;
			bool ok = ChangeViewed(inProjectID, new[] { inSubjectID }, out outErrors, (account, marks) => found = new List<SubjectViewedDetailsWire>(marks));
			outSubjectViewedDetails = ok ? found.ToArray() : null;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DelViewedSubjectAll(int inSubjectID, Guid inProjectID, out string outErrors)
		{
			return ChangeViewed(inProjectID, new[] { inSubjectID }, out outErrors, (account, marks) => marks.Clear());
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DelViewedSubjectByAction(int inSubjectID, Guid inProjectID, int inAction, out string outErrors)
		{
			return ChangeViewed(inProjectID, new[] { inSubjectID }, out outErrors, (account, marks) => marks.RemoveAll(m => m.Action == inAction));
		}
			/// <summary>A new item (its ID) under an object of the organisation (a project, whose reports take their IDs from these).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool CreateChildItem(Guid inParentID, int inItemType, int inExternalSystem, out Guid outItemID)
		{
			Guid id = Guid.NewGuid();
			string error;
			bool ok = Do(out error, (account, connection) =>
			{
				if (ServerStore.Scalar(connection, "SELECT 1 FROM SOItems WHERE ID = @id AND OrgID = @org", "@id", inParentID.ToString(), "@org", account.OrgID) == null)
					return "No such parent item.";
				SOStore.Put(connection, kChildItem, account.OrgID, id, inParentID, inItemType.ToString(), inExternalSystem);
				return null;
			});
			outItemID = ok ? id : Guid.Empty;
			return ok;
		}

		/// <summary>Removes a child item and the report that took its ID.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public void DeleteItem(Guid inItemID)
		{
			string error;
			Do(out error, (account, connection) =>
			{
				if (!SOStore.Delete(connection, kChildItem, account.OrgID, inItemID))
					return "No such item.";
				SOStore.Delete(connection, kReport, account.OrgID, inItemID);
				SOStore.Delete(connection, kReportFile, account.OrgID, inItemID);
				return null;
			});
		}
	}
}
