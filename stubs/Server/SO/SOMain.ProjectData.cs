// Stand-in for the remote SO server: what a project holds beside its surveys: its surveyors (users and
// groups of the organisation, by type), rules, custom fields, cubes (their definitions) and the
// subjects (interviews of its surveys on the survey server) marked as handled.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;
using Mono.Data.Sqlite;
using SOServices.Services.SOMain;
using STGServer.Services;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kProjectSurveyor = "ProjectSurveyor";
		private const string kProjectRules = "ProjectRules";
		private const string kProjectCustomFields = "ProjectCustomFields";
		private const string kCube = "Cube";
		private const string kHandledSubject = "HandledSubject";
		private const string NoCube = "No such cube.";

		private static string SurveyorKey(Guid inProjectID, string inGroupID, int inType)
		{
			return inProjectID + "/" + inGroupID + "/" + inType;
		}

		/// <summary>Why inID names no user (or group) of the organisation in the main server's tables; null when it does.</summary>
		private static string NoMember(SqliteConnection inConnection, string inOrgID, string inID, bool inIsGroup)
		{
			return ServerStore.Scalar(inConnection, inIsGroup ? "SELECT 1 FROM Groups WHERE GroupID = @id AND OrgID = @org" : "SELECT 1 FROM Users WHERE UserID = @id AND OrgID = @org",
				"@id", inID, "@org", inOrgID) == null ? "No such " + (inIsGroup ? "group." : "user.") : null;
		}

		/// <summary>Stores a surveyor of a project, a user or group of the organisation; why not when it can't.</summary>
		private static string PutSurveyor(SqliteConnection inConnection, string inOrgID, SOProjectSurveyorWire inSurveyor)
		{
			if (!SOStore.Exists(inConnection, kProject, inOrgID, inSurveyor.ProjectID))
				return NoProject;
			string error = NoMember(inConnection, inOrgID, inSurveyor.GroupID, inSurveyor.IsGroup);
			if (error != null)
				return error;
			inSurveyor.OrgID = inOrgID;
			SOStore.Put(inConnection, kProjectSurveyor, inOrgID, SurveyorKey(inSurveyor.ProjectID, inSurveyor.GroupID, inSurveyor.Type), inSurveyor.ProjectID, null, inSurveyor);
			return null;
		}

		private bool ListSurveyors(Guid inProjectID, bool inTrimmed, out SOProjectSurveyorWire[] outSurveyors, out string outErrorMessage)
		{
			List<SOProjectSurveyorWire> surveyors = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				surveyors = SOStore.List<SOProjectSurveyorWire>(connection, kProjectSurveyor, account.OrgID, inProjectID);
				return null;
			});
			if (ok && inTrimmed)
				surveyors = surveyors.FindAll(surveyor => surveyors.Find(first => first.GroupID == surveyor.GroupID && first.IsGroup == surveyor.IsGroup) == surveyor);
			outSurveyors = ok ? surveyors.ToArray() : null;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectSurveyors(Guid inProjectID, out SOProjectSurveyorWire[] outSurveyors, out string outErrorMessage)
		{
			return ListSurveyors(inProjectID, false, out outSurveyors, out outErrorMessage);
		}

		/// <summary>The project's surveyors with each user or group once, whatever its types.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectSurveyorsTrimmed(Guid inProjectID, out SOProjectSurveyorWire[] outSurveyors, out string outErrorMessage)
		{
			return ListSurveyors(inProjectID, true, out outSurveyors, out outErrorMessage);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsProjectSurveyor(Guid inProjectId, string inGroupID, bool inIsGroup, int inType, int inFlags, out SOProjectSurveyorWire outProjectSurveyor, out string outErrorMessage)
		{
			SOProjectSurveyorWire surveyor = new SOProjectSurveyorWire();
			surveyor.ProjectID = inProjectId;
			surveyor.GroupID = inGroupID;
			surveyor.IsGroup = inIsGroup;
			surveyor.Type = inType;
			surveyor.Flags = inFlags;
			bool ok = Do(out outErrorMessage, (account, connection) => PutSurveyor(connection, account.OrgID, surveyor));
			outProjectSurveyor = ok ? surveyor : null;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsProjectSurveyors(SOProjectSurveyorWire[] inProjectSurveyors, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				foreach (SOProjectSurveyorWire surveyor in inProjectSurveyors ?? new SOProjectSurveyorWire[0])
				{
					string error = PutSurveyor(connection, account.OrgID, surveyor);
					if (error != null)
						return error;
				}
				return null;
			});
		}

		/// <summary>Removes the project's surveyors of a type.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DelAllProjectSurveyors(Guid inProjectID, int inType, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				foreach (SOProjectSurveyorWire surveyor in SOStore.List<SOProjectSurveyorWire>(connection, kProjectSurveyor, account.OrgID, inProjectID))
					if (surveyor.Type == inType)
						SOStore.Delete(connection, kProjectSurveyor, account.OrgID, SurveyorKey(inProjectID, surveyor.GroupID, inType));
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DelProjectSurveyor(Guid inProjectID, string inGroupID, int inType, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
				SOStore.Delete(connection, kProjectSurveyor, account.OrgID, SurveyorKey(inProjectID, inGroupID, inType)) ? null : "No such surveyor of the project.");
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdProjectSurveyorType(Guid inProjectID, string inGroupID, int inType, int inNewType, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				SOProjectSurveyorWire surveyor = SOStore.Get<SOProjectSurveyorWire>(connection, kProjectSurveyor, account.OrgID, SurveyorKey(inProjectID, inGroupID, inType));
				if (surveyor == null)
					return "No such surveyor of the project.";
				SOStore.Delete(connection, kProjectSurveyor, account.OrgID, SurveyorKey(inProjectID, inGroupID, inType));
				surveyor.Type = inNewType;
				return PutSurveyor(connection, account.OrgID, surveyor);
			});
		}

		/// <summary>Removes a user or group from the surveyors of every project.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DelProjectSurveyorFull(string inGroupID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				foreach (SOProjectSurveyorWire surveyor in SOStore.List<SOProjectSurveyorWire>(connection, kProjectSurveyor, account.OrgID, null))
					if (surveyor.GroupID == inGroupID)
						SOStore.Delete(connection, kProjectSurveyor, account.OrgID, SurveyorKey(surveyor.ProjectID, inGroupID, surveyor.Type));
				return null;
			});
		}

		/// <summary>Replaces the project's list of one kind (its rules, its custom fields).</summary>
		private bool SetProjectList<T>(string inKind, Guid inProjectID, T[] inItems, out string outError)
		{
			return Do(out outError, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				SOStore.Put(connection, inKind, account.OrgID, inProjectID, inProjectID, null, inItems ?? new T[0]);
				return null;
			});
		}

		private bool GetProjectList<T>(string inKind, Guid inProjectID, out T[] outItems, out string outError)
		{
			T[] items = null;
			bool ok = Do(out outError, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				items = SOStore.Get<T[]>(connection, inKind, account.OrgID, inProjectID) ?? new T[0];
				return null;
			});
			outItems = items;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool SetProjectRules(Guid inProjectID, ProjectRulesWire[] inRules, out string outErrors)
		{
			return SetProjectList(kProjectRules, inProjectID, inRules, out outErrors);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectRules(Guid inProjectID, out ProjectRulesWire[] outProjectRulesWire, out string outErrorMessage)
		{
			return GetProjectList(kProjectRules, inProjectID, out outProjectRulesWire, out outErrorMessage);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool SetProjectCustomFields(Guid inProjectID, SOProjectCustomFieldsWire[] inSOProjectCustomFieldsWire, out string outErrorMessage)
		{
			return SetProjectList(kProjectCustomFields, inProjectID, inSOProjectCustomFieldsWire, out outErrorMessage);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectCustomFields(Guid inProjectID, out SOProjectCustomFieldsWire[] outSOProjectCustomFieldsWire, out string outErrorMessage)
		{
			return GetProjectList(kProjectCustomFields, inProjectID, out outSOProjectCustomFieldsWire, out outErrorMessage);
		}

		/// <summary>Checks and stores a cube's definition; why not when it can't.</summary>
		private static string PutCube(SqliteConnection inConnection, string inOrgID, int inID, string inName, string inProperties, Guid inProjectID, int inType, int inFlags, out SOCubeWire outCube)
		{
			outCube = null;
			if (!SOStore.Exists(inConnection, kProject, inOrgID, inProjectID))
				return NoProject;
			outCube = new SOCubeWire();
			outCube.ID = inID;
			outCube.Name = inName;
			outCube.Properties = inProperties;
			outCube.ProjectID = inProjectID;
			outCube.Type = inType;
			outCube.Flags = inFlags;
			SOStore.Put(inConnection, kCube, inOrgID, inID, inProjectID, inName, outCube);
			return null;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsertCube(string inName, string inProperties, Guid inProjectID, int inType, int inFlags, out SOCubeWire outCube, out string outErrorMessage)
		{
			SOCubeWire cube = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
				PutCube(connection, account.OrgID, SOStore.NewID(connection, kCube), inName, inProperties, inProjectID, inType, inFlags, out cube));
			outCube = cube;
			return ok;
		}

		/// <summary>Changes a cube's definition, and makes its table again from it when asked (SOMain.Cube.cs).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdateCube(int inCubeID, string inName, string inProperties, Guid inProjectID, int inType, int inFlags, bool inRecreateTables, out string outErrorMessage)
		{
			return UpgradeCube(inCubeID, inName, inProperties, inProjectID, inType, inFlags, out outErrorMessage) &&
				(!inRecreateTables || CreateCubeTable(inCubeID, out outErrorMessage));
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpgradeCube(int inCubeID, string inName, string inProperties, Guid inProjectID, int inType, int inFlags, out string outErrorMessage)
		{
			SOCubeWire cube;
			return Do(out outErrorMessage, (account, connection) => !SOStore.Exists(connection, kCube, account.OrgID, inCubeID) ? NoCube :
				PutCube(connection, account.OrgID, inCubeID, inName, inProperties, inProjectID, inType, inFlags, out cube));
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DeleteCube(int inCubeID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) => SOStore.Delete(connection, kCube, account.OrgID, inCubeID) ? null : NoCube);
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetCubesByProjectID(Guid inProjectID, out SOCubeWire[] outCubes, out string outErrorMessage)
		{
			SOCubeWire[] cubes = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				cubes = SOStore.List<SOCubeWire>(connection, kCube, account.OrgID, inProjectID).ToArray();
				return null;
			});
			outCubes = cubes;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetCubesByIDs(int[] inCubeIDs, out SOCubeWire[] outCubes, out string outErrorMessage)
		{
			SOCubeWire[] cubes = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				cubes = SOStore.ListByIDs<SOCubeWire>(connection, kCube, account.OrgID, inCubeIDs).ToArray();
				return null;
			});
			outCubes = cubes;
			return ok;
		}

		private static string HandledKey(Guid inProjectID, int inSubjectID)
		{
			return inProjectID + "/" + inSubjectID;
		}

		/// <summary>Marks subjects of the project handled, now.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool SetHandledSubjects(Guid inProjectID, int[] inSubjectIDs, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				foreach (int subject in inSubjectIDs ?? new int[0])
					SOStore.Put(connection, kHandledSubject, account.OrgID, HandledKey(inProjectID, subject), inProjectID, null, DateTime.Now);
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetIsHandledSubject(Guid inProjectID, int inSubjectID, out bool outIsHandled, out DateTime outWhen, out string outErrorMessage)
		{
			bool handled = false;
			DateTime when = DateTime.MinValue;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				handled = SOStore.Exists(connection, kHandledSubject, account.OrgID, HandledKey(inProjectID, inSubjectID));
				when = SOStore.Get<DateTime>(connection, kHandledSubject, account.OrgID, HandledKey(inProjectID, inSubjectID));
				return null;
			});
			outIsHandled = handled;
			outWhen = when;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DelHandledSubjectBySubjectID(Guid inProjectID, int inSubjectID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
				SOStore.Delete(connection, kHandledSubject, account.OrgID, HandledKey(inProjectID, inSubjectID)) ? null : "The subject is not marked handled.");
		}

		/// <summary>The subjects (interviews kept on the survey server) of the project's surveys that are not marked handled.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetUnHandledSubjects(Guid inProjectID, out int[] outUnHandledSubjects, out string outErrorMessage)
		{
			List<int> subjects = new List<int>();
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				foreach (SOSurveyWire survey in SOStore.List<SOSurveyWire>(connection, kSOSurvey, account.OrgID, inProjectID))
					foreach (DataRow row in ServerStore.Query(connection, "SELECT SubjectID FROM Results WHERE SurveyID = @survey AND OrgID = @org AND Deleted = 0 ORDER BY SubjectID",
						"@survey", survey.STGSurveyID.ToString(), "@org", account.OrgID).Rows)
					{
						int subject = Convert.ToInt32(row["SubjectID"]);
						if (!SOStore.Exists(connection, kHandledSubject, account.OrgID, HandledKey(inProjectID, subject)))
							subjects.Add(subject);
					}
				return null;
			});
			outUnHandledSubjects = ok ? subjects.ToArray() : null;
			return ok;
		}
	}
}
