// Stand-in for the remote SO server: the hierarchies of a client (levels of items, e.g. region >
// branch) and the hierarchies that each project uses.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using Mono.Data.Sqlite;
using SOServices.Services.SOMain;
using STGServer.Services;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kHierarchy = "Hierarchy";
		/// <summary>The IDs of the hierarchies of a project, one list per project.</summary>
		private const string kProjectHierarchies = "ProjectHierarchies";
		private const string NoHierarchy = "No such hierarchy.";

		/// <summary>Answers hierarchies (inList gives them, or why not), with their items only when inLoad.</summary>
		private bool ListHierarchies(bool inLoad, out HierarchyWire[] outHierarchies, out string outError, Func<Account, SqliteConnection, List<HierarchyWire>, string> inList)
		{
			List<HierarchyWire> hierarchies = new List<HierarchyWire>();
			bool ok = Do(out outError, (account, connection) => inList(account, connection, hierarchies));
			if (ok && !inLoad)
				foreach (HierarchyWire hierarchy in hierarchies)
					hierarchy.Items = null;
			outHierarchies = ok ? hierarchies.ToArray() : null;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool AddHierarchy(Guid inClientID, string inName, string inDescription, out HierarchyWire outHierarchy, out string outErrorMessage)
		{
			HierarchyWire hierarchy = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kClient, account.OrgID, inClientID))
					return NoClient;
				hierarchy = new HierarchyWire();
				hierarchy.ID = SOStore.NewID(connection, kHierarchy);
				hierarchy.ClientId = inClientID;
				hierarchy.Name = inName;
				hierarchy.Description = inDescription;
				hierarchy.Items = new HierarchyItem[0];
				SOStore.Put(connection, kHierarchy, account.OrgID, hierarchy.ID, inClientID, inName, hierarchy);
				return null;
			});
			outHierarchy = hierarchy;
			return ok;
		}

		/// <summary>
		/// Stores a hierarchy as sent (its client stays); its new items (ID 0 or less) get IDs of their
		/// own, and items under a new item follow it.
		/// </summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdateHierarchy(HierarchyWire ioHierarchy, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				HierarchyWire stored = ioHierarchy == null ? null : SOStore.Get<HierarchyWire>(connection, kHierarchy, account.OrgID, ioHierarchy.ID);
				if (stored == null)
					return NoHierarchy;
				ioHierarchy.ClientId = stored.ClientId;
				ioHierarchy.Items = ioHierarchy.Items ?? new HierarchyItem[0];
				int next = 1;
				foreach (HierarchyItem item in ioHierarchy.Items)
					next = Math.Max(next, item.ID + 1);
				Dictionary<int, int> newIDs = new Dictionary<int, int>();
				foreach (HierarchyItem item in ioHierarchy.Items)
					if (item.ID <= 0)
					{
						newIDs[item.ID] = next;
						item.ID = next++;
					}
				foreach (HierarchyItem item in ioHierarchy.Items)
					if (item.ParentId < 0 && newIDs.ContainsKey(item.ParentId))
						item.ParentId = newIDs[item.ParentId];
				SOStore.Put(connection, kHierarchy, account.OrgID, ioHierarchy.ID, ioHierarchy.ClientId, ioHierarchy.Name, ioHierarchy);
				return null;
			});
		}

		/// <summary>Removes a hierarchy that no project uses.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DeleteHierarchy(int inHierarchyID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				foreach (int[] used in SOStore.List<int[]>(connection, kProjectHierarchies, account.OrgID, null))
					if (Array.IndexOf(used, inHierarchyID) >= 0)
						return "A project uses the hierarchy.";
				return SOStore.Delete(connection, kHierarchy, account.OrgID, inHierarchyID) ? null : NoHierarchy;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetHierarchies(Guid inClientID, bool inLoad, out HierarchyWire[] outHierarchies, out string outErrorMessage)
		{
			return ListHierarchies(inLoad, out outHierarchies, out outErrorMessage, (account, connection, hierarchies) =>
			{
				if (!SOStore.Exists(connection, kClient, account.OrgID, inClientID))
					return NoClient;
				hierarchies.AddRange(SOStore.List<HierarchyWire>(connection, kHierarchy, account.OrgID, inClientID));
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetHierarchiesByIDs(int[] inHierarchyIDs, bool inLoad, out HierarchyWire[] outHierarchies, out string outErrorMessage)
		{
			return ListHierarchies(inLoad, out outHierarchies, out outErrorMessage, (account, connection, hierarchies) =>
			{
				hierarchies.AddRange(SOStore.ListByIDs<HierarchyWire>(connection, kHierarchy, account.OrgID, inHierarchyIDs));
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetHierarchiesLocation(int inLocationID, Guid inClientID, bool inLoad, out HierarchyWire[] outHierarchies, out string outErrorMessage)
		{
			return ListHierarchies(inLoad, out outHierarchies, out outErrorMessage, (account, connection, hierarchies) =>
			{
				if (!SOStore.Exists(connection, kClient, account.OrgID, inClientID))
					return NoClient;
				hierarchies.AddRange(SOStore.List<HierarchyWire>(connection, kHierarchy, account.OrgID, inClientID).FindAll(hierarchy => hierarchy.LocationId == inLocationID));
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool SetProjectHierarchies(Guid inProjectID, int[] inHierarchies, out string outError)
		{
			return Do(out outError, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				foreach (int id in inHierarchies ?? new int[0])
					if (!SOStore.Exists(connection, kHierarchy, account.OrgID, id))
						return NoHierarchy;
				SOStore.Put(connection, kProjectHierarchies, account.OrgID, inProjectID, inProjectID, null, inHierarchies ?? new int[0]);
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectHierarchyIDs(Guid inProjectID, out int[] outHierarchyIDs, out string outErrors)
		{
			int[] ids = null;
			bool ok = Do(out outErrors, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				ids = SOStore.Get<int[]>(connection, kProjectHierarchies, account.OrgID, inProjectID) ?? new int[0];
				return null;
			});
			outHierarchyIDs = ids;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetProjectsByHierarchy(int inHierarchyID, out SOProjectWire[] outProjects, out string outErrorMessage)
		{
			SOProjectWire[] projects = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kHierarchy, account.OrgID, inHierarchyID))
					return NoHierarchy;
				projects = SOStore.List<SOProjectWire>(connection, kProject, account.OrgID, null).FindAll(project =>
					Array.IndexOf(SOStore.Get<int[]>(connection, kProjectHierarchies, account.OrgID, project.ID) ?? new int[0], inHierarchyID) >= 0).ToArray();
				return null;
			});
			outProjects = projects;
			return ok;
		}
	}
}
