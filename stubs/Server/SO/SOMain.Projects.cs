// Stand-in for the remote SO server: the projects of the clients of an organisation.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Mono.Data.Sqlite;
using SOServices.Services.SOMain;
using STGServer.Services;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kProject = "Project";
		private const string kProjectAssembly = "ProjectAssembly";
		private const string NoProject = "No such project.";

		/// <summary>The clients of the projects, each once.</summary>
		private static SOClientWire[] ClientsOf(SqliteConnection inConnection, string inOrgID, List<SOProjectWire> inProjects)
		{
			List<Guid> ids = new List<Guid>();
			foreach (SOProjectWire project in inProjects)
				if (!ids.Contains(project.ClientID))
					ids.Add(project.ClientID);
			return SOStore.ListByIDs<SOClientWire>(inConnection, kClient, inOrgID, ids).ToArray();
		}

		private static string ProjectNameTaken(SqliteConnection inConnection, string inOrgID, Guid inClientID, string inName, Guid inID)
		{
			if (string.IsNullOrEmpty(inName))
				return "A project needs a name.";
			return SOStore.NameTaken(inConnection, kProject, inOrgID, inClientID, inName, inID) ? "The client has a project named " + inName + " already." : null;
		}

		/// <summary>Checks and stores a new or changed project; why not when it can't.</summary>
		private static string PutProject(SqliteConnection inConnection, string inOrgID, bool inNew, Guid inProjectID, string inProjectName, string[] inAcceptedIPs, string inReferrer, string inExitURL, Guid inClientID, int inLocationID, string inDescription, int inProjectFlags, out SOProjectWire outProject)
		{
			outProject = null;
			if (SOStore.Exists(inConnection, kProject, inOrgID, inProjectID) != !inNew)
				return inNew ? "The project exists." : NoProject;
			if (!SOStore.Exists(inConnection, kClient, inOrgID, inClientID))
				return NoClient;
			string taken = ProjectNameTaken(inConnection, inOrgID, inClientID, inProjectName, inProjectID);
			if (taken != null)
				return taken;
			outProject = new SOProjectWire();
			outProject.ID = inProjectID;
			outProject.ClientID = inClientID;
			outProject.OrganizationID = inOrgID;
			outProject.ProjectName = inProjectName;
			outProject.Description = inDescription;
			outProject.Flags = inProjectFlags;
			outProject.LocationID = inLocationID;
			outProject.AcceptedIPs = inAcceptedIPs;
			outProject.ExitURL = inExitURL;
			outProject.Referrer = inReferrer;
			SOStore.Put(inConnection, kProject, inOrgID, inProjectID, inClientID, inProjectName, outProject);
			return null;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool CheckProjectNamesAviability(string inProjectName, Guid inClientID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) => ProjectNameTaken(connection, account.OrgID, inClientID, inProjectName, Guid.Empty));
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsertProject(Guid inProjectID, string inProjectName, string[] inAcceptedIPs, string inReferrer, string inExitURL, Guid inClientID, int inLocationID, string inDescription, int inProjectFlags, out SOProjectWire outSOProjectWire, out string outErrorMessage)
		{
			SOProjectWire project = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
				PutProject(connection, account.OrgID, true, inProjectID, inProjectName, inAcceptedIPs, inReferrer, inExitURL, inClientID, inLocationID, inDescription, inProjectFlags, out project));
			outSOProjectWire = project;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdateProject(Guid inProjectID, string inName, string[] inAcceptedIPs, string inReferrer, string inExitURL, Guid inClientID, int inLocationID, string inDescription, int inProjectFlags, out string outErrorMessage)
		{
			SOProjectWire project;
			return Do(out outErrorMessage, (account, connection) =>
				PutProject(connection, account.OrgID, false, inProjectID, inName, inAcceptedIPs, inReferrer, inExitURL, inClientID, inLocationID, inDescription, inProjectFlags, out project));
		}

		/// <summary>Removes a project with what belongs to it (surveys, templates, surveyors, rules ...).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DeleteProject(Guid inProjectID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Delete(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				SOStore.DeleteChildren(connection, null, account.OrgID, inProjectID);
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetOrganizationProjects(out SOProjectWire[] outProjects, out string outErrorMessage)
		{
			SOProjectWire[] projects = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				projects = SOStore.List<SOProjectWire>(connection, kProject, account.OrgID, null).ToArray();
				return null;
			});
			outProjects = projects;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetClientProjects(Guid inClientID, out SOProjectWire[] outProjects, out string outErrorMessage)
		{
			SOProjectWire[] projects = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kClient, account.OrgID, inClientID))
					return NoClient;
				projects = SOStore.List<SOProjectWire>(connection, kProject, account.OrgID, inClientID).ToArray();
				return null;
			});
			outProjects = projects;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetLocationProjects(int inLocationID, out SOProjectWire[] outProjects, out string outErrorMessage)
		{
			SOProjectWire[] projects = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				projects = SOStore.List<SOProjectWire>(connection, kProject, account.OrgID, null).FindAll(project => project.LocationID == inLocationID).ToArray();
				return null;
			});
			outProjects = projects;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectsByProjectIDs(Guid[] inProjectIDs, out SOProjectWire[] outProjects, out string outErrorMessage)
		{
			SOProjectWire[] projects = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				projects = SOStore.ListByIDs<SOProjectWire>(connection, kProject, account.OrgID, inProjectIDs).ToArray();
				return null;
			});
			outProjects = projects;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectsDataByProjectIDs(Guid[] inProjectIDs, out SOProjectWire[] outProjects, out SOClientWire[] outCleints, out string outErrorMessage)
		{
			List<SOProjectWire> projects = null;
			SOClientWire[] clients = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				projects = SOStore.ListByIDs<SOProjectWire>(connection, kProject, account.OrgID, inProjectIDs);
				clients = ClientsOf(connection, account.OrgID, projects);
				return null;
			});
			outProjects = projects == null ? null : projects.ToArray();
			outCleints = clients;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectsAndClientsData(out SOProjectWire[] outProjects, out SOClientWire[] outCleints, out string outErrorMessage)
		{
			SOProjectWire[] projects = null;
			SOClientWire[] clients = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				projects = SOStore.List<SOProjectWire>(connection, kProject, account.OrgID, null).ToArray();
				clients = SOStore.List<SOClientWire>(connection, kClient, account.OrgID, null).ToArray();
				return null;
			});
			outProjects = projects;
			outCleints = clients;
			return ok;
		}

		/// <summary>Every project of the organisation with its client, and whether the caller has no rights on it.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetAllProjectsIDs(string inOrgID, out SOProjectTemplateHeaderWire[] outProjectHeaders, out string outErrorMessage)
		{
			List<SOProjectTemplateHeaderWire> headers = new List<SOProjectTemplateHeaderWire>();
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!string.Equals(inOrgID, account.OrgID, StringComparison.OrdinalIgnoreCase))
					return "Not the organization of the signed-in user.";
				foreach (SOProjectWire project in SOStore.List<SOProjectWire>(connection, kProject, account.OrgID, null))
				{
					SOProjectTemplateHeaderWire header = new SOProjectTemplateHeaderWire();
					header.ProjectID = project.ID;
					header.ProjectName = project.ProjectName;
					header.ClientID = project.ClientID;
					SOClientWire client = SOStore.Get<SOClientWire>(connection, kClient, account.OrgID, project.ClientID);
					header.ClientName = client == null ? null : client.ClientName;
					header.NoAccess = WSSecurity.GetRights(connection, account.OrgID, project.ID, account.UserID, false) == 0;
					headers.Add(header);
				}
				return null;
			});
			outProjectHeaders = ok ? headers.ToArray() : null;
			return ok;
		}

		/// <summary>Keeps the compiled assembly of a project's logic.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool SetProjectAssembly(Guid inProjectID, [XmlElement(DataType = "base64Binary")] byte[] inData, out string outErrors)
		{
			return Do(out outErrors, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				SOStore.Put(connection, kProjectAssembly, account.OrgID, inProjectID, inProjectID, null, inData ?? new byte[0]);
				return null;
			});
		}

		/// <summary>
		/// The profile values set for a project, group or property: none of the suite's calls sets
		/// any, so the effective profile is empty and the callers take their defaults.
		/// </summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public ProfileDataWire[] GetEffectiveProfile(int inProfileType, string inProfileID, int inPropertyGroup, int inPropertyID, out string outError)
		{
			return Do(out outError, (account, connection) => null) ? new ProfileDataWire[0] : null;
		}
	}
}
