// Stand-in for the remote SO server: the clients of an organisation and their locations.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using Mono.Data.Sqlite;
using SOServices.Services.SOMain;

namespace SOServer.Services
{
	public partial class SOMain
	{
		private const string kClient = "Client";
		private const string kClientLocation = "ClientLocation";
		private const string NoClient = "No such client.";

		private static bool SameName(string inLeft, string inRight)
		{
			return !string.IsNullOrEmpty(inLeft) && string.Equals(inLeft, inRight, StringComparison.OrdinalIgnoreCase);
		}

		private static SOClientWire FindClient(SqliteConnection inConnection, string inOrgID, string inName)
		{
			foreach (SOClientWire client in SOStore.List<SOClientWire>(inConnection, kClient, inOrgID, null))
				if (SameName(client.ClientName, inName))
					return client;
			return null;
		}

		/// <summary>Why another client (not inID) of the organisation has the name or English name; null when both are free.</summary>
		private static string ClientNameTaken(SqliteConnection inConnection, string inOrgID, Guid inID, string inName, string inEnglishName)
		{
			foreach (SOClientWire client in SOStore.List<SOClientWire>(inConnection, kClient, inOrgID, null))
				if (client.ClientID != inID && (SameName(client.ClientName, inName) || SameName(client.ClientEnglishName, inEnglishName)))
					return "A client named " + client.ClientName + " (" + client.ClientEnglishName + ") already exists.";
			return null;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetClients(out SOClientWire[] outSOClients, out string outErrorMessage)
		{
			SOClientWire[] clients = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				clients = SOStore.List<SOClientWire>(connection, kClient, account.OrgID, null).ToArray();
				return null;
			});
			outSOClients = clients;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public SOClientWire GetClientByID(Guid inClientID, out string outErrorMessage)
		{
			SOClientWire client = null;
			Do(out outErrorMessage, (account, connection) =>
			{
				client = SOStore.Get<SOClientWire>(connection, kClient, account.OrgID, inClientID);
				return client == null ? NoClient : null;
			});
			return client;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool CheckClientNamesAviability(string inClientName, string inClientEnglishName, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) => ClientNameTaken(connection, account.OrgID, Guid.Empty, inClientName, inClientEnglishName));
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool InsertClient(Guid inClientID, string inClientName, string inDescription, int inFalgs, string inURL, string inClientEnglishName, out SOClientWire outClient, out string outErrorMessage)
		{
			SOClientWire client = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (string.IsNullOrEmpty(inClientName))
					return "A client needs a name.";
				if (SOStore.Exists(connection, kClient, account.OrgID, inClientID))
					return "The client exists.";
				string taken = ClientNameTaken(connection, account.OrgID, inClientID, inClientName, inClientEnglishName);
				if (taken != null)
					return taken;
				client = new SOClientWire();
				client.ClientID = inClientID;
				client.ClientName = inClientName;
				client.ClientEnglishName = inClientEnglishName;
				client.Description = inDescription;
				client.Flags = inFalgs;
				client.OrganizationID = account.OrgID;
				client.URL = inURL;
				SOStore.Put(connection, kClient, account.OrgID, inClientID, null, inClientName, client);
				return null;
			});
			outClient = client;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool UpdateClient(SOClientWire inClient, out string outErrors)
		{
			return Do(out outErrors, (account, connection) =>
			{
				if (inClient == null || !SOStore.Exists(connection, kClient, account.OrgID, inClient.ClientID))
					return NoClient;
				if (string.IsNullOrEmpty(inClient.ClientName))
					return "A client needs a name.";
				string taken = ClientNameTaken(connection, account.OrgID, inClient.ClientID, inClient.ClientName, inClient.ClientEnglishName);
				if (taken != null)
					return taken;
				inClient.OrganizationID = account.OrgID;
				SOStore.Put(connection, kClient, account.OrgID, inClient.ClientID, null, inClient.ClientName, inClient);
				return null;
			});
		}

		/// <summary>Removes a client that has no projects left, with its locations.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DeleteClient(Guid inClientID, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kClient, account.OrgID, inClientID))
					return NoClient;
				if (SOStore.List<SOProjectWire>(connection, kProject, account.OrgID, inClientID).Count > 0)
					return "The client still has projects.";
				SOStore.DeleteChildren(connection, null, account.OrgID, inClientID);
				SOStore.Delete(connection, kClient, account.OrgID, inClientID);
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public string GetClientWebReportURL(SOClientWire inClient, out string outErrors)
		{
			string url = null;
			Do(out outErrors, (account, connection) =>
			{
				SOClientWire client = inClient == null ? null : SOStore.Get<SOClientWire>(connection, kClient, account.OrgID, inClient.ClientID);
				if (client == null)
					return NoClient;
				url = client.URL;
				return null;
			});
			return url;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetClientLocationIDs(Guid inClientID, out int[] outLocationIDs, out string outErrorMessage)
		{
			int[] locations = null;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kClient, account.OrgID, inClientID))
					return NoClient;
				locations = SOStore.List<int>(connection, kClientLocation, account.OrgID, inClientID).ToArray();
				return null;
			});
			outLocationIDs = locations;
			return ok;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool AddClientLocation(Guid inClientID, int[] inLocationIDs, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kClient, account.OrgID, inClientID))
					return NoClient;
				foreach (int location in inLocationIDs ?? new int[0])
					SOStore.Put(connection, kClientLocation, account.OrgID, inClientID + "/" + location, inClientID, null, location);
				return null;
			});
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool RemoveClientLocations(Guid inClientID, int[] inLocationIDs, out string outErrorMessage)
		{
			return Do(out outErrorMessage, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kClient, account.OrgID, inClientID))
					return NoClient;
				foreach (int location in inLocationIDs ?? new int[0])
					SOStore.Delete(connection, kClientLocation, account.OrgID, inClientID + "/" + location);
				return null;
			});
		}
	}
}
