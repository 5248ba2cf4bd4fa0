using System;
using System.Collections.Generic;
using ALVATRA;
using Lorbenix.GenericLib;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Caches are maintained to perform quick calculations for common purposes. (i.e., determining which project currently exists for a given teamID)
	/// The AlvaTraProvider encapsulates calls to the server database, so queries for these common data are minimised.
	/// </summary>
	public class ProjectSurveyCache
	{
		/// <summary>
		/// Created lazily on first read of Instance with no locking, so first use from two threads
		/// at once could create two instances.
		/// </summary>
		private static ProjectSurveyCache sThis;
		private bool mInited;
		#region Private
		//flattened list
		private List<Guid> mSurveys = new List<Guid>();
		/// <summary>
		/// Maps each project to the surveys in it. mSurveys is the same IDs flattened, and every
		/// change here must be followed by adding to or rebuilding mSurveys or SurveyExist goes
		/// stale.
		/// </summary>
		private DicOfList<Guid, Guid> mProjectSurveys = new DicOfList<Guid, Guid>();// ProjectID, Surveys
		#region Constructors
		private ProjectSurveyCache()
		{
			mSurveys.Clear();
			mProjectSurveys.Clear();
		}
		#endregion
		#endregion

		#region Public
		public static ProjectSurveyCache Instance
		{
			get // singleton
			{
				if (sThis == null)
				{
					sThis = new ProjectSurveyCache();
				}
				return sThis;
			}
		}
		/// <summary>
		/// Only the first call subscribes. Later calls, even with a different provider, do nothing,
		/// so events are never handled twice.
		/// </summary>
		public void Init(ALVATRAProvider inProv)
		{
			if (!mInited)
			{
				mInited = true;
				inProv.SurveyAdded += new ALVATRAProvider.SurveyProjectChagnedHandler(inProv_SurveyAdded);
				inProv.SurveyRemoved += new ALVATRAProvider.SurveyProjectChagnedHandler(inProv_SurveyRemoved);
				inProv.ProjectRemoved += new ALVATRAProvider.ProjectChagnedHandler(inProv_ProjectRemoved);
				AddExistingSurveyToProject.AddingSurvey += new AddExistingSurveyToProject.CanAddSurveyToProject(AddExistingSurveyToProject_AddingSurvey);
			}
		}

		/// <summary>
		/// Vetoes adding a survey to a project when the survey is already cached under any project,
		/// so a survey belongs to at most one project in this cache.
		/// </summary>
		private bool AddExistingSurveyToProject_AddingSurvey(Guid inSurveyID, Guid inProjectID)
		{
			return !SurveyExist(inSurveyID);
		}

		/// <summary>
		/// Exceptions are swallowed so a failing cache update never reaches the provider that
		/// raised the event. The cache may then disagree with the server.
		/// </summary>
		void inProv_ProjectRemoved(Guid inClientID, Guid inProjectID, string inName)
		{
			try
			{
				RemoveProject(inProjectID);
			}
			catch 
			{ }
		}
		void inProv_SurveyRemoved(Guid inProjectID, Guid inSurveyID)
		{
			try
			{
				RemoveSurvey(inProjectID, inSurveyID);
			}
			catch
			{ }
		}
		void inProv_SurveyAdded(Guid inProjectID, Guid inSurveyID)
		{
			try
			{
				AddSurvey(inProjectID, inSurveyID);
			}
			catch
			{ }
		}

		/// <summary>
		/// Adds a survey to a give project, maintains the flat list
		/// </summary>
		/// <param name="inProjectID"></param>
		/// <param name="inSurveyID"></param>
		public void AddSurvey(Guid inProjectID, Guid inSurveyID)
		{
			// Skips duplicates so the flat list keeps each survey once. The project list is still
			// appended to either way.
			if (!mSurveys.Contains(inSurveyID))
			{
				mSurveys.Add(inSurveyID);
			}
			mProjectSurveys.AddToList(inProjectID, inSurveyID);
		}
		/// <summary>
		/// Set the cache
		/// </summary>
		/// <param name="inAll"></param>
		public void AddSurveyRange(DicOfList<Guid, Guid> inAll)
		{
			// Takes the caller's dictionary by reference without copying, so later changes the
			// caller makes to it also change this cache.
			mProjectSurveys = inAll;
			RebuildFullList();
		}
		#region Private 
		/// <summary>
		/// Maintain the flat list.
		/// </summary>
		private void RebuildFullList()
		{
			mSurveys.Clear();
			// Rebuilt from scratch after every bulk set or removal, so its cost grows with the
			// total survey count.
			mSurveys.AddRange(ALVATRAProvider.FlattenProjectSurveyIDs(mProjectSurveys));
		}
		#endregion
		/// <summary>
		/// Returns the project ID of a given survey by going through the survey-sets searching for the correct one.
		/// </summary>
		/// <param name="inSurveyID"></param>
		/// <returns></returns>
		public Guid GetProjectIDBySurveyID(Guid inSurveyID)
		{
			Guid projectID = Guid.Empty;
			foreach (KeyValuePair<Guid, List<Guid>> kp in mProjectSurveys)
			{
				if (kp.Value.Contains(inSurveyID))
				{
					projectID = kp.Key;
					break;
				}
			}
			return projectID;
		}
		/// <summary>
		/// Convienient way to get the client name by only knowing the survey ID
		/// </summary>
		/// <param name="inSurveyID"></param>
		/// <returns></returns>
		public string GetClientName(Guid inSurveyID)
		{
			// Returns an empty string when the survey has no project, but may return null when the
			// project or its client has no cached name.
			string ret = string.Empty;
			Guid projectID = GetProjectIDBySurveyID(inSurveyID);
			if (projectID != Guid.Empty)
			{
				ret = ClientProjectCache.Instance.GetClientNamePyProjectID(projectID);
			}
			return ret;
		}
		/// <summary>
		/// Convienient way to get the project name by only knowing the survey ID
		/// </summary>
		/// <param name="inSurveyID"></param>
		/// <returns></returns>
		public string GetProjectName(Guid inSurveyID)
		{
			string ret = string.Empty;
			Guid projectID = GetProjectIDBySurveyID(inSurveyID);
			if (projectID != Guid.Empty)
			{
				ret = ClientProjectCache.Instance.GetProjectName(projectID);
			}
			return ret;
		}
		/// <summary>
		/// Checks if a survey exists in one of the project/client sets.
		/// </summary>
		/// <param name="inSurveyID"></param>
		/// <returns></returns>
		public bool SurveyExist(Guid inSurveyID)
		{
			return mSurveys.Contains(inSurveyID);
		}
		/// <summary>
		/// Returns the list of surveyIDs for a given project
		/// </summary>
		/// <param name="inProjectID"></param>
		/// <returns></returns>
		public Guid[] GetProjectSurveyIDs(Guid inProjectID)
		{
			Guid[] ret = null;
			// An empty array is returned when the project is unknown, so callers need not check
			// for null.
			List<Guid> srvList = mProjectSurveys[inProjectID];
			if (srvList != null)
			{
				ret = srvList.ToArray();
			}
			if (ret == null)
				return new Guid[0];
			return ret;
		}
		/// <summary>
		/// Removes an entire projects.
		/// </summary>
		/// <param name="inProjectID"></param>
		/// <returns></returns>
		public bool RemoveProject(Guid inProjectID)
		{
			bool pass = false;
			if (mProjectSurveys.Remove(inProjectID))
			{
				pass = true;
				RebuildFullList();
			}
			return pass;

		}
		/// <summary>
		/// Removes a given survey from a given project.
		/// </summary>
		/// <param name="inProjectID"></param>
		/// <param name="inSurveyID"></param>
		/// <returns></returns>
		public bool RemoveSurvey(Guid inProjectID, Guid inSurveyID)
		{
			bool pass = false;
			if (mProjectSurveys.RemoveFromList(inProjectID, inSurveyID))
			{
				pass = true;
				RebuildFullList();
			}
			return pass;
		}
		#endregion
	}
}
