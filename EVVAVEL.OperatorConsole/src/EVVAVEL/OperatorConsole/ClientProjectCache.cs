using System;
using System.Collections.Generic;
using Lorbenix.GenericLib;
using ALVATRA;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Caches are maintained to perform quick calculations for common purposes. (i.e., determining which project currently exists for a given teamID)
	/// The AlvaTraProvider encapsulates calls to the server database, so queries for these common data are minimised.
	/// </summary>
	public class ClientProjectCache
	{
		/// <summary>
		/// Lazily created singleton with no locking, like ProjectSurveyCache.
		/// </summary>
		private static ClientProjectCache sThis;
		private bool mInited;
		#region Private
		/// <summary>
		/// Clients listed here are kept but flagged as hidden. This list is only replaced through
		/// SetList and never follows server events.
		/// </summary>
		private List<Guid> mInvisibleClient = new List<Guid>();
		private Dictionary<Guid, string> mProjectIdToProjectName = new Dictionary<Guid, string>();
		private Dictionary<Guid, string> mClientIdToClientName = new Dictionary<Guid, string>();
		/// <summary>
		/// Maps each client to its projects. The two name dictionaries are kept separately and are
		/// not kept in step with this map automatically.
		/// </summary>
		private DicOfList<Guid, Guid> mClientProjects = new DicOfList<Guid, Guid>();// Client, projects
		#region Constructors
		private ClientProjectCache()
		{
			mClientProjects.Clear();
		}
		#endregion
		#endregion

		#region Public
		/// <summary>
		/// Singleton
		/// </summary>
		public static ClientProjectCache Instance
		{
			get 
			{
				if (sThis == null)
				{
					sThis = new ClientProjectCache();
				}
				return sThis;
			}
		}
		/// <summary>
		/// Add ALVATRAProvider events.
		/// </summary>
		/// <param name="inProv"></param>
		public void Init(ALVATRAProvider inProv)
		{
			if (!mInited)
			{
				// Set before subscribing so repeated Init calls never attach the handlers twice.
				mInited = true;
				inProv.ProjectRemoved += new ALVATRAProvider.ProjectChagnedHandler(inProv_ProjectRemoved);
				inProv.ProjectAdded += new ALVATRAProvider.ProjectChagnedHandler(inProv_ProjectAdded);
				inProv.ProjectChanged += new ALVATRAProvider.ProjectChagnedHandler(inProv_ProjectChanged);
				inProv.ClientRemoved += new ALVATRAProvider.ClientChagnedHandler(inProv_ClientRemoved);
				inProv.ClientAdded += new ALVATRAProvider.ClientChagnedHandler(inProv_ClientAdded);
				inProv.ClientChanged += new ALVATRAProvider.ClientChagnedHandler(inProv_ClientChanged);
			}
		}

		void inProv_ProjectChanged(Guid inClientID, Guid inProjectID, string inName)
		{
			ProjectRenamed(inProjectID, inName);
		}
		/// <summary>
		/// Rename client caches.
		/// </summary>
		/// <param name="inClientID"></param>
		/// <param name="inName"></param>
		void inProv_ClientChanged(Guid inClientID, string inName)
		{
			ClientRenamed(inClientID, inName);
		}
		/// <summary>
		/// Remove client caches.
		/// </summary>
		void inProv_ClientRemoved(Guid inClientID, string inName)
		{
			RemoveClient(inClientID);
		}
		/// <summary>
		/// Remove project caches.
		/// </summary>
		void inProv_ProjectRemoved(Guid inClientID, Guid inProjectID, string inName)
		{
			RemoveProject(inClientID, inProjectID);
		}
		/// <summary>
		/// Add client caches.
		/// </summary>
		/// <param name="inClientID"></param>
		/// <param name="inName"></param>
		void inProv_ClientAdded(Guid inClientID, string inName)
		{
			AddClient(inClientID, inName);
		}
		/// <summary>
		/// Add project caches.
		/// </summary>
		/// <param name="inClientID"></param>
		/// <param name="inProjectID"></param>
		/// <param name="inProjectName"></param>
		void inProv_ProjectAdded(Guid inClientID, Guid inProjectID, string inProjectName)
		{
			AddProject(inClientID, inProjectID, inProjectName);
		}
		/// <summary>
		/// Bulk insert client/projects.
		/// </summary>
		/// <param name="inAll"></param>
		/// <param name="inListOfInvisible"></param>
		/// <param name="inProjectIdToProjectName"></param>
		/// <param name="inClientIdToClientName"></param>
		public void SetList(DicOfList<Guid, Guid> inAll, List<Guid> inListOfInvisible, Dictionary<Guid, string> inProjectIdToProjectName, Dictionary<Guid, string> inClientIdToClientName)
		{
			// All four collections are stored by reference without copying, and they replace
			// whatever was cached before.
			mClientProjects = inAll;
			mInvisibleClient = inListOfInvisible;
			mProjectIdToProjectName = inProjectIdToProjectName;
			mClientIdToClientName = inClientIdToClientName;

		}
		/// <summary>
		/// Checks if the client is included in the "invisible" list.
		/// </summary>
		/// <param name="inClientID"></param>
		/// <returns></returns>
		public bool IsInvisibleClient(Guid inClientID)
		{
			return (mInvisibleClient.IndexOf(inClientID) != -1);
		}
		/// <summary>
		/// Add a new project.
		/// </summary>
		/// <param name="inClientID"></param>
		/// <param name="inProjectID"></param>
		/// <param name="inProjectName"></param>
		public void AddProject(Guid inClientID, Guid inProjectID, string inProjectName)
		{
			mClientProjects.AddToList(inClientID, inProjectID);
			// The first name is kept when a project is added again. Only a ProjectChanged event
			// updates it.
			if(!mProjectIdToProjectName.ContainsKey(inProjectID))
				mProjectIdToProjectName.Add(inProjectID, inProjectName);
		}
		/// <summary>
		/// Add a new client.
		/// </summary>
		/// <param name="inClientID"></param>
		/// <param name="inClientName"></param>
		public void AddClient(Guid inClientID, string inClientName)
		{
			if(!mClientIdToClientName.ContainsKey(inClientID))
				mClientIdToClientName.Add(inClientID, inClientName);
		}

		/// <summary>
		/// Renames a given project from the cache.
		/// </summary>
		/// <param name="inProjectID"></param>
		/// <param name="inNewName"></param>
		public void ProjectRenamed(Guid inProjectID, string inNewName)
		{
			// Renames of IDs not yet cached are ignored rather than added.
			if (mProjectIdToProjectName.ContainsKey(inProjectID))
				mProjectIdToProjectName[inProjectID] = inNewName;
		}
		/// <summary>
		/// Renames a given client from the cache.
		/// </summary>
		/// <param name="inClientID"></param>
		/// <param name="inNewName"></param>
		public void ClientRenamed(Guid inClientID, string inNewName)
		{
			if (mClientIdToClientName.ContainsKey(inClientID))
				mClientIdToClientName[inClientID] = inNewName;
		}
		/// <summary>
		/// Removes an project from the cache.
		/// </summary>
		/// <param name="inClientID"></param>
		/// <param name="inProjectID"></param>
		/// <returns></returns>
		public bool RemoveProject(Guid inClientID, Guid inProjectID)
		{
			// The name is dropped even when the project is not found under the given client, so
			// the return value reflects only the client-project map.
			if (mProjectIdToProjectName.ContainsKey(inProjectID))
				mProjectIdToProjectName.Remove(inProjectID);
			return mClientProjects.RemoveFromList(inClientID, inProjectID);
		}
		/// <summary>
		/// Removes a client from the cache.
		/// </summary>
		/// <param name="inClientID"></param>
		public void RemoveClient(Guid inClientID)
		{
			// Only the name is removed. The client's project list and any invisible flag stay
			// cached, so GetClientIDByProjectID can still find this client while
			// GetClientNamePyProjectID returns null.
			if (mClientIdToClientName.ContainsKey(inClientID))
				mClientIdToClientName.Remove(inClientID);
		}
		/// <summary>
		/// Convienient method to get the name of a project with the ID.
		/// </summary>
		/// <param name="inProjectID"></param>
		/// <returns></returns>
		public string GetProjectName(Guid inProjectID)
		{
			// Returns null when the ID is unknown, since TryGetValue sets the out value to null.
			string ret = null;			
			mProjectIdToProjectName.TryGetValue(inProjectID, out ret);
			return ret;
		}
		/// <summary>
		/// Convienient method to get the name of a client with the ID.
		/// </summary>
		/// <param name="inClientID"></param>
		/// <returns></returns>
		public string GetClientName(Guid inClientID)
		{
			string ret = null;
			mClientIdToClientName.TryGetValue(inClientID, out ret);
			return ret;
		}
		/// <summary>
		/// Convienient method to get the name of a client with the ID of one of its projects.
		/// </summary>
		/// <param name="inProjectID"></param>
		/// <returns></returns>
		public string GetClientNamePyProjectID(Guid inProjectID)
		{
			string ret = null;
			Guid clientid = GetClientIDByProjectID(inProjectID);
			// Guid.Empty stands for no owning client here, so a client whose ID is Guid.Empty
			// could never be found.
			if (clientid != Guid.Empty)
			{
				mClientIdToClientName.TryGetValue(clientid, out ret);
			}
			return ret;
		}
		public Guid GetClientIDByProjectID(Guid inProjectID)
		{
			Guid clientID = Guid.Empty;
			foreach (KeyValuePair<Guid, List<Guid>> kp in mClientProjects)
			{
				if (kp.Value.Contains(inProjectID))
				{
					clientID = kp.Key;
					break;
				}
			}
			return clientID;
		}
		#endregion
	}
}
