/*
 * Assigns and unassigns surveyors and surveyor groups on a project's surveys through the
 * SurveyToGo client API, and talks to the SO main web service for rounds, user hierarchies,
 * subject-viewed records, project alerts, custom field permissions and project roles. The
 * project-wide assignment methods get the project's surveys from GetSOSurveysByProjectID and pass
 * each one to a per-survey method. That method reaches the survey's default-instance assignment
 * through GetInstaceAssigment. Most service-calling methods catch exceptions, return the exception
 * text as exc.ToString() in an out error string, and return false or null instead of throwing.
 * Each project's role is cached in mProjectRole. The smaller types pass the provider's connection
 * settings to the web service layer, build POS project data from its wire form, and provide
 * array-to-string and bit-flag helpers.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using System.Net.Cache;
using System.Net.Security;
using System.Resources;
using System.Data;
using System.Collections.Generic;

using ST_GRAPI = SurveyToGo.ClientAPI;  // STGclientInterface aka STG_Services Client API
using ST_CI = SurveyToGo.ClientInterface;
using STG_CIM = SurveyToGo.ClientInterface.Misc;
using SO_WS = SO.WebServices;
using SOClass = SOServices.Services.SOMain;
using SO_CIH = SurveyToGo.API.Helper;
using SO_WSM = SO.WebServices.SOMain;           // SOServices_Support


namespace ALVATRA
{
	public partial class ALVATRAProvider
	{
		public delegate void ClientChagnedHandler(Guid inClientID, string inName);
		public delegate void ProjectChagnedHandler(Guid inClientID, Guid inProjectID, string inName);

		public delegate void SurveyProjectChagnedHandler(Guid inProjectID, Guid inSurveyID);

		/////
		//UnAssignSurveyorsFull
		//will unassign the surveyors/groups (fullmode, survey/monitor) from 
		//the survey, assumes survey was just published.
		/////
		public bool UnAssignSurveyorsFull(ST_CI.Surveys.ISurvey inSurvey, out string outErrorMessage)
		{
			// Stays false unless every step in the try block runs without throwing.
			bool fullSucceeded = false;


			ST_CI.Instances.IInstances instances = null;
			ST_CI.Security.IUsers surveyors = null;
			ST_CI.Security.IGroups groups = null;

			outErrorMessage = string.Empty;
			try
			{


				// Only the first instance is read for current assignments; surveyors and groups
				// stay null when the survey has no instances.
				instances = inSurvey.GetInstances();

				if (instances != null && instances.Count > 0)
				{
					surveyors = instances[0].GetInstanceAssignments().AssignedSurveyors;
					groups = instances[0].GetInstanceAssignments().AssignedSurveyorGroups;
				}

				// The current assignments are copied into fresh empty lists from the API's list
				// factories, and those lists are what gets passed to the unassign call.
				ST_CI.Security.IUserList surveyorList = ((STG_CIM.IUserListFactory)(mSTGAPI.CreateListFactory(STG_CIM.eListFactoryType.UserList))).CreateEmptyList();
				ST_CI.Security.IGroupList groupList = ((STG_CIM.IGroupListFactory)(mSTGAPI.CreateListFactory(STG_CIM.eListFactoryType.GroupList))).CreateEmptyList();


				if (surveyors.Count > 0)
				{

					for (int i = 0; i < surveyors.Count; i++)
					{
						surveyorList.Add(surveyors[i]);
					}
				}
				if (groups.Count > 0)
				{
					for (int i = 0; i < groups.Count; i++)
					{
						groupList.Add(groups[i]);
					}
				}

				// A null type means no assignment-mode filter is passed on, so every mode is
				// removed. outErrorMessage takes whatever message this call leaves.
				UnAssignSurveyoursToSurvey(inSurvey.ID, surveyorList, groupList, null, out outErrorMessage);



				fullSucceeded = true;
			}
			catch (Exception exc)
			{
                outErrorMessage = exc.ToString();
			}
			return fullSucceeded;
		}

		/// <summary>
		/// Applies one assignment to every survey of a project that has only default assignments.
		/// The project's surveyor type is turned into an STG assignment mode by GetAssgimentMode.
		/// </summary>
		private bool AssignSurveyorToProjectSurveys(Guid inProjectID,
			ST_CI.Security.IUserList inUserList,
			ST_CI.Security.IGroupList inGroupList,
			eSOProjectSurveyorType inType,
			out string outErrors)
		{
			bool bResult = false;
			SOSurvey[] soSurveys = null;
			outErrors = string.Empty;

			try
			{
				// bResult is false when the lookup fails or any survey's assignment fails, and
				// outErrors then holds the last failing survey's message.
				if (GetSOSurveysByProjectID(inProjectID, out soSurveys, out outErrors))
				{
					// A successful lookup that yields no array counts as success, because there is
					// nothing to assign.
					if (soSurveys != null)
					{
						bResult = true;
						foreach (SOSurvey soSurvey in soSurveys)
						{
							// Surveys flagged with non-default assignments keep their own
							// assignments and are left alone.
							if (!soSurvey.HasNonDefaultAssigments)
							{
                                // A per-survey variable is used so that a survey that succeeds
                                // does not overwrite the message of an earlier failure.
                                string surveyErrors;
                                if (!AssignSurveyoursToSurvey(soSurvey.STGSurveyID, inUserList, inGroupList, GetAssgimentMode(inType), out surveyErrors))
                                {
                                    bResult = false;
                                    outErrors = surveyErrors;
                                }
                            }
						}
					}
					else
					{
						bResult = true;
					}
				}

			}
			catch (Exception exc)
			{
                outErrors = exc.ToString();
			}

			return bResult;
		}

        /// <summary>
        /// Same loop as AssignSurveyorToProjectSurveys but removes assignments. A null inType is
        /// passed through as "all modes". inIgnoreDefaultAssigments set to true also reaches
        /// surveys that have non-default assignments.
        /// </summary>
        private bool UnAssignSurveyorToProjectSurveys(Guid inProjectID, ST_CI.Security.IUserList inUserList, 
            ST_CI.Security.IGroupList inGroupList, eSOProjectSurveyorType? inType, bool inIgnoreDefaultAssigments, out string outErrors)
        {
            bool bResult = false;
            SOSurvey[] soSurveys = null;
            outErrors = string.Empty;

            try
            {

                // If the survey lookup fails, the method returns false and outErrors holds the
                // lookup's message.
                if (GetSOSurveysByProjectID(inProjectID, out soSurveys, out outErrors))
                {
                    if (soSurveys != null)
                    {
                        bResult = true;
                        foreach (SOSurvey soSurvey in soSurveys)
                        {
                            if (inIgnoreDefaultAssigments || !soSurvey.HasNonDefaultAssigments)
                            {
                                string surveyErrors;
                                if (!UnAssignSurveyoursToSurvey(soSurvey.STGSurveyID, inUserList, inGroupList, inType, out surveyErrors))
                                {
                                    bResult = false;
                                    outErrors = surveyErrors;
                                }
                            }
                        }
                    }
                    else
                    {
                        bResult = true;

                    }
                }

            }
            catch (Exception exc)
            {
                outErrors = exc.ToString();
            }

            return bResult;
        }

		/// <summary>
		/// Moves the given users and groups from mode inType to mode inNewType on each default-only
		/// survey of the project. The same last-failure-wins error handling is used as in the other
		/// project-wide loops.
		/// </summary>
		private bool UpdateAssignSurveyorProjectSurveys(Guid inProjectID,
			ST_CI.Security.IUserList inUserList,
			ST_CI.Security.IGroupList inGroupList,
			eSOProjectSurveyorType inType,
			eSOProjectSurveyorType inNewType,
			out string outErrors)
		{
			bool bResult = false;
			SOSurvey[] soSurveys = null;
			outErrors = string.Empty;

			try
			{
				if (GetSOSurveysByProjectID(inProjectID, out soSurveys, out outErrors))
				{
					if (soSurveys != null)
					{
						bResult = true;
						foreach (SOSurvey soSurvey in soSurveys)
						{
							//do only default surveys
							if (!soSurvey.HasNonDefaultAssigments)
							{
								string surveyErrors;
								if (!UpdateAssignSurveyours(soSurvey.STGSurveyID, inUserList, inGroupList,
									inType, inNewType, out surveyErrors))
								{
									bResult = false;
									outErrors = surveyErrors;
								}
							}
						}
					}
					else
					{
						bResult = true;

					}
				}

			}
			catch (Exception exc)
			{
                outErrors = exc.ToString();
			}

			return bResult;
		}

		/////
		//Assign Suverys
		/////	
        protected bool AssignSurveyoursToSurvey(Guid inSurveyID, ST_CI.Security.IUserList inUserList,
            ST_CI.Security.IGroupList inGroupList, ST_CI.eAssignmentMode inType, out string outErrors)
        {
			// Becomes true once AssignSurveyorsAndGroups returns. A null assignment leaves it
			// false, with GetInstaceAssigment's message in outErrors.
			bool bisOk = false;
			ST_CI.Instances.IInstanceAssignment ia = null;

			outErrors = string.Empty;

			try
			{

				// On success, outErrors still holds the message that GetInstaceAssigment preset,
				// so callers must judge success by the returned bool.
				ia = GetInstaceAssigment(inSurveyID, out outErrors);

				if (ia != null)
				{
			
					ia.AssignSurveyorsAndGroups(inUserList, inGroupList, inType);
					bisOk = true;
				}

			}
			catch (Exception exc)
			{
                outErrors = exc.ToString();
			}

			return bisOk;
		}

        //type of null means all
        protected bool UnAssignSurveyoursToSurvey(Guid inSurveyID, ST_CI.Security.IUserList inUserList, 
            ST_CI.Security.IGroupList inGroupList, eSOProjectSurveyorType? inType, out string outErrors)
        {
            bool bisOk = false;
            ST_CI.Instances.IInstanceAssignment ia = null;

            outErrors = string.Empty;

            try
            {

                ia = GetInstaceAssigment(inSurveyID, out outErrors);

                if (ia != null)
                {
                    ST_CI.eAssignmentMode? assignMode = null;
                	// The null check and HasValue test the same thing; either way, only a supplied
                	// type is mapped to an assignment mode.
                	if (inType != null && inType.HasValue)
                	{
                		assignMode = GetAssgimentMode(inType.Value);
                	}

                    // The fourth argument is null here. UpdateAssignSurveyours uses the same call
                    // with a target mode in that position.
                    ia.UnAssignSurveyorsAndGroups(inUserList, inGroupList, assignMode, null);
                    bisOk = true;
                }
            }
            catch (Exception exc)
            {
                outErrors = exc.ToString();
            }

            return bisOk;
        }

		/////
		//UnAssign Surveys
		/////
		protected bool UpdateAssignSurveyours(Guid inSurveyID, ST_CI.Security.IUserList inUserList,
			ST_CI.Security.IGroupList inGroupList, eSOProjectSurveyorType inType , eSOProjectSurveyorType inNewType, out string outErrors)
		{
			bool bisOk = false;
			ST_CI.Instances.IInstanceAssignment ia = null;

			outErrors = string.Empty;

			try
			{

				// The current mode goes in third position and the new mode in fourth, both
				// converted through GetAssgimentMode. For example, Test to Production passes Test
				// and then Production.
				ia = GetInstaceAssigment(inSurveyID, out outErrors);

				if (ia != null)
				{
					//remove selected users/groups [inType] 
                    ia.UnAssignSurveyorsAndGroups(inUserList, inGroupList, GetAssgimentMode(inType), GetAssgimentMode(inNewType));
					bisOk = true;
				}
			}
			catch (Exception exc)
			{
                outErrors = exc.ToString();
			}

			return bisOk;
		}

		/// <summary>
		/// Walks from the survey ID to the survey, then to its default instance, then to that
		/// instance's assignment. Any missing step returns null with a message naming the survey.
		/// </summary>
		private ST_CI.Instances.IInstanceAssignment GetInstaceAssigment(Guid inSurveyID, out string outErrors)
		{
			ST_CI.Instances.IInstanceAssignment ia = null;
			ST_CI.Surveys.ISurvey stgSurvey = null;
			ST_CI.Instances.IInstance inst = null;

			outErrors = string.Empty;
			try
			{
				//inSurveyID is really stgSID.  Doesn't have to be multiple projects, but 
				//fits the pattern of the other functions.								

				stgSurvey = mSTGAPI.GetSurveyByID(inSurveyID);

				if (stgSurvey != null)
				{
					inst = stgSurvey.GetDefaultInstance();
					if (inst != null)
					{
						// This message is set before the call and is left in place when an
						// assignment comes back. A non-null result, not an empty message, marks
						// success.
						outErrors = string.Format("Could not get Instance Assignment. SurveyID [{0}]", stgSurvey.ID);
						ia = inst.GetInstanceAssignments();
					}
					else
					{
						outErrors = string.Format("Could not get default instance. SurveyID[{0}]", stgSurvey.ID);

					}
				}
				else
				{
					outErrors = string.Format("Could not get survey [{0}]", inSurveyID);
				}

			}
			catch (Exception exc)
			{
                outErrors = exc.ToString();
			}
			return ia;
		}

		public SOProjectRound[] GetRounds(Guid inProjectID)
		{
			string errors;
			// The service's error text is received but not returned; callers see only the
			// converted rounds.
			SOClass.RoundWire[] wireRounds = mSOMain.Service.GetProjectRounds(inProjectID, out errors);
			return ALVATRA.SOProjectRound.CreateFromWire(wireRounds);
		}
		public ST_CI.IRounds GetProjectRounds(Guid inProjectID)
		{
			// The STG round store is keyed by the project ID in string form.
			return STGAPI.GetRounds(inProjectID.ToString());
		}

		public ST_CI.IRound AddRound(string inName, string inDescription, DateTime inStart, DateTime inEnd, int inFlags, Guid inProjectID, out string outErrors)
		{
			ST_CI.IRound result = null;
			SOSurvey[] soSurveys = null;
			List<Guid> surveyIds = new List<Guid>();
			outErrors = string.Empty;

			try
			{
				// The round is created first and filled in afterwards; Update saves the
				// description and dates set below.
				ST_CI.IRound stgRound = STGAPI.AddRound(inName, inProjectID.ToString());

				if (stgRound != null)
				{
					stgRound.Description = inDescription;
					stgRound.Start = inStart;
					stgRound.End = inEnd;
					stgRound.Update();

					// The new round is linked to every survey the project has in SO.
					if (GetSOSurveysByProjectID(inProjectID, out soSurveys, out outErrors))
					{
						foreach (var soSurvey in soSurveys)
						{
							surveyIds.Add(soSurvey.STGSurveyID);
						}

						// AddSurveyRound is skipped when the project has no surveys, but the round
						// is still returned.
						if (surveyIds.Count > 0)
						{
							STGAPI.AddSurveyRound(stgRound.ID, surveyIds.ToArray());
						}

                        // result is set only after the survey lookup succeeds. If the lookup
                        // fails, the round created above has already been saved, yet null is
                        // returned with the lookup's error.
                        result = stgRound;

					}

				}
			}
			catch (Exception exc)
			{
                outErrors = exc.ToString();
			}

			return result;
		}

		public bool InsUserHierarchy(SOUserHierarchy inUserHierarchy, out string outErrors)
		{
			bool bres = false;
			outErrors = string.Empty;
			try
			{
				// A null wire object ends the method with false and an empty error string.
				SOClass.UserHierarchyWire usH = SOUserHierarchy.GetUserHierarchyWire(inUserHierarchy);
				if (usH != null)
				{
					bres = SOMainService.InsUserHierarchy(usH, out outErrors);
				}
			}
			catch (Exception exc)
			{
				outErrors = exc.ToString();
			}

			return bres;
		}

		public bool GetUserHierarchy(string inUserID, bool inIsGroup, out SOUserHierarchy[] outUserHierarchies, out string outErrors)
		{ 
			bool bres = false;
			outUserHierarchies = null;

			try
			{
				SOClass.UserHierarchyWire[] usHWire;

				List<SOUserHierarchy> usHList = new List<SOUserHierarchy>();

				// outErrors is assigned through this out argument, which is why it has no initial
				// value above.
				if (SOMainService.GetUserHierarchy(inUserID, inIsGroup, out usHWire, out outErrors))
				{
					foreach (SOClass.UserHierarchyWire w in usHWire)
					{
						usHList.Add(SOUserHierarchy.GetSOUserHierarchy(w));
					}

					// When the service reports success, the caller gets an array, possibly empty,
					// with one converted entry per wire record.
					outUserHierarchies = usHList.ToArray();
					bres = true;
				}
			}
			catch (Exception exc)
			{
				outErrors = exc.ToString();
			}

			return bres;
		}

		public bool ReportSubjectViewed(int[] inSubjectIDs, eSubjectViewedAction inAction, 
			eSOProjectAccessType inRole,
			Guid inProjectID, int inFlags, string inComment, out string outErrors)
		{
			bool ok = false;
			int reducedRole = 0;
			outErrors = string.Empty;
			try
			{
				// The access type is reduced to the integer the service expects, and the user's
				// internal or external status is sent alongside it.
				reducedRole = GetReducedUserRole(inRole);
				ok = SOMainService.InsSubjectViewed(inSubjectIDs, reducedRole, IsUserInternal, (int)inAction,
					inProjectID, inFlags, inComment, out outErrors);
			}
			catch (Exception exc)
			{
				outErrors = exc.ToString();
			}
			return ok;
		}

		public bool AddCommentSubjectViewed(int[] inSubjectIDs,
			eSOProjectAccessType inRole,
			Guid inProjectID, int inFlags, string inComment, out string outErrors)
		{
			bool ok = false;
			int reducedRole = 0;
			outErrors = string.Empty;
			try
			{
				// Uses the same role reduction and internal flag as ReportSubjectViewed, but
				// without an action code.
				reducedRole = GetReducedUserRole(inRole);
				ok = SOMainService.InsCommentToSubjectsViewed(inSubjectIDs, reducedRole,
					IsUserInternal,
					inProjectID, inFlags, inComment, out outErrors);
			}
			catch (Exception exc)
			{
				outErrors = exc.ToString();
			}
			return ok;
		}

		/// <summary>
		/// Maps access types to descending integers: Reader is 3, Reviewer is 2, and Manager and
		/// Admin are both 1. Any other access type gives 0.
		/// </summary>
		private int GetReducedUserRole(eSOProjectAccessType inRole)
		{
			int i = 0;

			switch (inRole)
			{
				case eSOProjectAccessType.Reader:
					i = 3;
					break;
				case eSOProjectAccessType.Reviewer:
					i = 2;
					break;
				case eSOProjectAccessType.Manager:
				case eSOProjectAccessType.Admin:
					i = 1;
					break;
			}

			return i;
		}

		/// <summary>
		/// True only when the hierarchy's projects are fetched and the user is Admin in every one
		/// of them. An empty project list gives true, and a failed fetch or any exception gives
		/// false.
		/// </summary>
		public bool IsHierarchyAdmin(int inHierarchyID)
		{
			bool isAdmin = false;

			try
			{
				SOClass.SOProjectWire[] ps;
				string er;
				
				if (SOMainService.GetProjectsByHierarchy(inHierarchyID, out ps, out er))
				{
					isAdmin = true;

					if (ps.Length > 0)
					{
						// The loop stops at the first non-admin project. For projects A (Admin), B
						// (Reviewer) and C, B ends the loop and C's role is never fetched.
						for(int x = 0; x < ps.Length && isAdmin != false; x ++)
						{
							isAdmin = IsProjectAdmin(ps[x].ID);
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return isAdmin;
		}

		public bool IsProjectAdmin(Guid inProjectID)
		{
			return (GetProjectRole(inProjectID) == eSOProjectAccessType.Admin);
		}

		public eSOProjectAccessType GetProjectRole(Guid inProjectID)
		{
			// The cache is created on first use.
			if (mProjectRole == null)
			{
				mProjectRole = new Dictionary<Guid, eSOProjectAccessType>();
			}

			eSOProjectAccessType val;
			// Only the first request for a project calls the service; later requests for the same
			// project return the cached role.
			if (!mProjectRole.TryGetValue(inProjectID, out val))
			{
				int access = SOMainService.GetProjectAccess(inProjectID);
				val = AccessTypeToProjectAccess((eSOAccessType)access);
				mProjectRole.Add(inProjectID, val);
			}

			return val;
		}

		public bool IsUserInternal
		{
			get
			{
				// A user is internal when there is no external reference number, or when the user
				// ID does not contain it. With ID "abc123" and ExtRefNum "123", the user counts as
				// external.
				return (string.IsNullOrEmpty(LocalUser.ExtRefNum) ||
					(LocalUser.ID.IndexOf(LocalUser.ExtRefNum) == -1));
			}
		}

		/// <summary>
		/// Builds one query action for each of the three modes that is not Off. The Handled mode
		/// adds three actions: Handled, StartHandled and StartedFolowup.
		/// </summary>
		public Queries.SubjectViewQueryInfo CreateQueryInfo(
			eSOProjectAccessType inRole,
			ProjectProfile.eSubjectViewedMode inSubjectViewMode,
			ProjectProfile.eSubjectViewedMode inSubjectPrintMode,
			ProjectProfile.eSubjectViewedMode inSubjectHandledMode)
		{
			bool view = (inSubjectViewMode != ProjectProfile.eSubjectViewedMode.Off);
			bool print = (inSubjectPrintMode != ProjectProfile.eSubjectViewedMode.Off);
			bool handled = (inSubjectHandledMode != ProjectProfile.eSubjectViewedMode.Off);

			Queries.SubjectViewQueryInfo info = new Queries.SubjectViewQueryInfo();

			List<Queries.SubjectViewQueryInfo.SubjectViewQueryInfoAction> actions =
				new List<Queries.SubjectViewQueryInfo.SubjectViewQueryInfoAction>();

			if (view)
			{
				// For example, view mode PerRole with role Reviewer gives "2". If handled mode is
				// InternalExternal for an internal user, each of its three actions gets "1".
				int aColExtraValue = GetAddColumnExtraValue(inSubjectViewMode, inRole);
				Queries.SubjectViewQueryInfo.SubjectViewQueryInfoAction vwAct =
					new Queries.SubjectViewQueryInfo.SubjectViewQueryInfoAction();
				vwAct.Action = eSubjectViewedAction.Viewed;
				vwAct.Mode = inSubjectViewMode;
				vwAct.Value = aColExtraValue.ToString();
				actions.Add(vwAct);
			}

			if (print)
			{
				int aColExtraValue = GetAddColumnExtraValue(inSubjectPrintMode, inRole);
				Queries.SubjectViewQueryInfo.SubjectViewQueryInfoAction prtAct =
					new Queries.SubjectViewQueryInfo.SubjectViewQueryInfoAction();
				prtAct.Action = eSubjectViewedAction.Printed;
				prtAct.Mode = inSubjectPrintMode;
				prtAct.Value = aColExtraValue.ToString();
				actions.Add(prtAct);
			}

			if (handled)
			{
				int aColExtraValue = GetAddColumnExtraValue(inSubjectHandledMode, inRole);
				Queries.SubjectViewQueryInfo.SubjectViewQueryInfoAction hldAct =
					new Queries.SubjectViewQueryInfo.SubjectViewQueryInfoAction();
				hldAct.Action = eSubjectViewedAction.Handled;
				hldAct.Mode = inSubjectHandledMode;
				hldAct.Value = aColExtraValue.ToString();
				actions.Add(hldAct);

				hldAct = new Queries.SubjectViewQueryInfo.SubjectViewQueryInfoAction();
				hldAct.Action = eSubjectViewedAction.StartHandled;
				hldAct.Mode = inSubjectHandledMode;
				hldAct.Value = aColExtraValue.ToString();
				actions.Add(hldAct);

				hldAct = new Queries.SubjectViewQueryInfo.SubjectViewQueryInfoAction();
				hldAct.Action = eSubjectViewedAction.StartedFolowup;
				hldAct.Mode = inSubjectHandledMode;
				hldAct.Value = aColExtraValue.ToString();
				actions.Add(hldAct);
			}

			info.Actions = actions.ToArray();
			return info;
		}

		/// <summary>
		/// PerRole yields the reduced role number, InternalExternal yields 1 for internal users and
		/// 0 for external ones, and any other mode yields -1.
		/// </summary>
		private int GetAddColumnExtraValue(ProjectProfile.eSubjectViewedMode inMode, eSOProjectAccessType inRole)
		{
			int value = -1;

			switch (inMode)
			{
				case ProjectProfile.eSubjectViewedMode.PerRole:
					value = GetReducedUserRole(inRole);
					break;
				case ProjectProfile.eSubjectViewedMode.InternalExternal:
					value = (IsUserInternal ? 1 : 0);
					break;
			}

			return value;
		}

		public bool ClearSubjectViewed(int inSubjectID, Guid inProjectID,
                    bool inDoAll, int inSubjectStatus, out string outErrors)
		{
			bool ok = false;
            string csACTION = "Clearing Subject Viewed Flag";
			string stgMsg = String.Empty;

			outErrors = string.Empty;

			try
			{
				// With inDoAll, every viewed record for the subject in the project is deleted;
				// otherwise only the Printed record is deleted.
				if (inDoAll)
				{
					ok = SOMainService.DelViewedSubjectAll(inSubjectID, inProjectID, out outErrors);
					stgMsg = "Clearing All Subject Viewed";
				}
				else
				{
					ok = SOMainService.DelViewedSubjectByAction(inSubjectID, inProjectID,
						(int)eSubjectViewedAction.Printed, out outErrors);
					stgMsg = "Clearing Subject Printed Flag";
				}

				// A history entry is written to STG only after the delete succeeds, with a message
				// that tells which kind of clear ran.
				if (ok)
				{
                    STGAPI.InsSubjectCustomActionHistory(inSubjectID, csACTION, inSubjectStatus, stgMsg);
				}

			}
			catch (Exception exc)
			{
				outErrors = exc.ToString();
			}

			return ok;
		}

		public bool GetSubjectViewedDetails(int inSubjectID, Guid inProjectID,
			out SOSubjectViewedDetails[] outDetails,
			out string outErrors)
		{
			bool ok = false;
			outErrors = string.Empty;
			outDetails = null;

			try
			{
				SOClass.SubjectViewedDetailsWire[] details;

				if (SOMainService.SelSubjectViewedDetails(inSubjectID, inProjectID,
					out details, out outErrors))
				{
					// The output array has the same length and order as the wire records.
					outDetails = new SOSubjectViewedDetails[details.Length];

					for (int x = 0; x < details.Length; x++)
					{
						outDetails[x] = SOSubjectViewedDetails.GetSOSubjectViewedDetails(details[x]);
					}

					ok = true;

				}


			}
			catch (Exception exc)
			{
				outErrors = exc.ToString();
			}
			return ok;
		}
		         
        public DataSet GetProjectAlerts(Guid inProjectID, GeneralSearchParams inSearchParams, out string outErrors)
        {
            DataSet ds = null;

			outErrors = string.Empty;

			try
			{
                // Only the Start and End fields of the search parameters are sent to the service.
                ds = SOMainService.GetProjectAlerts(inProjectID, inSearchParams.Start, inSearchParams.End, out outErrors);
			}
			catch (Exception exc)
			{
				outErrors = exc.ToString();
			}

			return ds;

        }

		public SOCustomFieldNameValue[] GetCustomFieldsPermissionByUser(Guid inProjectId, string inGroupId, out string outErrors)
		{
			SOCustomFieldNameValue[] resultData = null;

			outErrors = string.Empty;

			try
			{
				SOClass.CustomFieldNameValueWire[] data = SOMainService.GetCustomFieldsByUser(inProjectId, inGroupId, out outErrors);
			
				// A null or empty service result gives null rather than an empty array.
				if (data != null && data.Length > 0)
				{
					resultData = new SOCustomFieldNameValue[data.Length];
					
					for (int i = 0; i < data.Length; i++)
					{
						resultData[i] = SOCustomFieldNameValue.GetSOCustomFieldANameValue(data[i]);
					}
				}
			}
			catch (Exception exc)
			{
				outErrors = exc.ToString();
			}

			return resultData;
		}

		public bool SetUserCustomFieldsPermission(string inGroupId, SOCustomFieldNameValue[] inCustomFieldNameValues, out string outError)
		{
			bool result = false;
			outError = string.Empty;

			try
			{
				List<SOClass.CustomFieldNameValueWire> data = new List<SOClass.CustomFieldNameValueWire>();

				foreach (SOCustomFieldNameValue i in inCustomFieldNameValues)
				{
					data.Add(SOCustomFieldNameValue.GetCustomFieldNameValueWire(i));
				}

				// Uses SetUserAccessToFields, while AddUserCustomFieldsPermission uses
				// AddUserAccessToFields with the same converted data.
				result = SOMainService.SetUserAccessToFields(inGroupId, data.ToArray(), out outError);
			}
			catch (Exception exc)
			{
				outError = exc.ToString();
			}

			return result;
		}

		public bool AddUserCustomFieldsPermission(string inGroupId, SOCustomFieldNameValue[] inCustomFieldNameValues, out string outError)
		{
			bool result = false;
			outError = string.Empty;

			try
			{
				List<SOClass.CustomFieldNameValueWire> data = new List<SOClass.CustomFieldNameValueWire>();

				foreach (SOCustomFieldNameValue i in inCustomFieldNameValues)
				{
					data.Add(SOCustomFieldNameValue.GetCustomFieldNameValueWire(i));
				}

				result = SOMainService.AddUserAccessToFields(inGroupId, data.ToArray(), out outError);
			}
			catch (Exception exc)
			{
				outError = exc.ToString();
			}

			return result;
		}

		public bool RemoveAccessToAllFields(Guid inProjectId, string inGroupId, out string outErrors)
		{
			// Unlike its neighbours, this method has no try/catch, so service exceptions reach the
			// caller.
			return SOMainService.RemoveAccessToAllFields(inProjectId, inGroupId, out outErrors);
		}

		public ST_CI.eAssignmentMode GetAssgimentMode(eSOProjectSurveyorType inSoProjectSurveyorTye)
		{
			// Both, and any value not matched below, map to All.
			ST_CI.eAssignmentMode am = ST_CI.eAssignmentMode.All;

			switch (inSoProjectSurveyorTye)
			{
				case eSOProjectSurveyorType.Production:
					am = ST_CI.eAssignmentMode.Production;
					break;
				case eSOProjectSurveyorType.Test:
					am = ST_CI.eAssignmentMode.Test;
					break;
				case eSOProjectSurveyorType.Both:
					am = ST_CI.eAssignmentMode.All;
					break;

			}

			return am;
		}

        //Get Features from STGAPI
		public bool GetEffectiveFeature(Guid inProjectID, eSOFeature inFeature)
		{
			//check global, if false and ProjectID is anything but Gid.Empty
			//check Project

            bool isOk = false;
			
			// Guid.Empty is sent as an empty string, not as a zero GUID string; the feature enum
			// is sent as its integer value.
			isOk = STGAPI.FeatureManager.IsFeatureEnabled((inProjectID == Guid.Empty ? string.Empty : inProjectID.ToString()), (int)inFeature);

			return isOk;

		}

		public bool IsEffectiveFeatureInAnyProject(eSOFeature inFeature)
		{
            bool isOk = false;

			// Asks the feature manager whether the feature is enabled in any project, passing the
			// feature as its integer value.
			isOk = STGAPI.FeatureManager.IsFeatureEnabledAny((int)inFeature);
			
			return isOk;

		}

		/// <summary>
		/// Matches the Comparison&lt;IUser&gt; shape. It orders users by Name with a
		/// culture-sensitive comparison, in which a null name sorts before any other name.
		/// </summary>
		private static int CompareUsersByName(ST_CI.Security.IUser inLeft, ST_CI.Security.IUser inRight)
		{
			return string.Compare(inLeft.Name, inRight.Name);
		}

		
	}

	//Replace the IWSKeeper: Caller can't set the iscached value in BaseServiceManager.GetProxy...
	internal class LocalWSKeeper : SO.WebServices.IWSKeeper
	{
		/// <summary>
		/// Holds whatever user info and web service proxy are assigned to it, with no conversion or
		/// checks.
		/// </summary>
		private object mUserInfo;
		private SoapHttpClientProtocol mService;

		public SoapHttpClientProtocol Service
		{
			get { return mService; }
			set { mService = value; }
		}
		public object UserInfo
		{
			get { return mUserInfo; }
			set { mUserInfo = value; }
		}

		/// <summary>
		/// Always answers true, whatever state the keeper is in.
		/// </summary>
		public bool ShouldInit()
		{
			return true;
		}
	}

	//Replace the IWSSettings: Get rid of config files in web ws.
	internal class LocalSettings : SO.WebServices.IWSSettings
	{
		/// <summary>
		/// Every setting is read from the provider at the moment it is asked for, so later changes
		/// on the provider are seen without building a new LocalSettings.
		/// </summary>
		private ALVATRAProvider mProvider;

		public LocalSettings(ALVATRAProvider inProvider)
		{
			mProvider = inProvider;
		}
		/// <summary>
		/// Implemented explicitly, so Proxy can be reached only through an IWSSettings reference.
		/// </summary>
		string SO.WebServices.IWSSettings.Proxy
		{
			get { return mProvider.Proxy; }
		}
		public string URLBase
		{
			get { return mProvider.URL; }
		}

		public bool UseIE
		{
			get { return mProvider.UseIE; }
		}
		public bool UseUserDefinedCredentials
		{
			get { return mProvider.UseUserDefinedCredentials; }
		}
		public string ProxyCredUser
		{
			get { return mProvider.ProxyCredUser; }
		}
		public string ProxyCredPassword
		{
			get { return mProvider.ProxyCredPassword; }
		}
		public string ProxyCredDomain
		{
			get { return mProvider.ProxyCredDomain; }
		}
		public bool UseDefaultTimeouts
		{
			get { return mProvider.UseDefaultTimeouts; }
		}
		public int Timeout
		{
			get { return mProvider.Timeout; }
		}
	}


	public class POSProject
	{
		private POSTemplate mPOSTemplate;
		private Guid mSTGAttachID = Guid.Empty;
		private Guid mProjectID = Guid.Empty;

		public POSProject()
		{

		}

		public Guid STGAttachID
		{
			get { return mSTGAttachID; }
			set { mSTGAttachID = value; }
		}
		public Guid ProjectID
		{
			get { return mProjectID; }
			set { mProjectID = value; }
		}
		public POSTemplate POSTemplate
		{
			get { return mPOSTemplate; }
			set { mPOSTemplate = value; }
		}

		/// <summary>
		/// Copies the IDs directly and converts the nested template with
		/// POSTemplate.GetPOSTemplate.
		/// </summary>
		internal static ALVATRA.POSProject GetPOSProject(SOClass.POSProjectWire inPOSProjectWire)
		{
			POSProject p = new POSProject();

			p.ProjectID = inPOSProjectWire.ProjectID;
			p.STGAttachID = inPOSProjectWire.STGAttachID;
			p.POSTemplate = ALVATRA.POSTemplate.GetPOSTemplate(inPOSProjectWire.POSTemplate);

			return p;

		}

		/// <summary>
		/// The attach ID is used as the display text.
		/// </summary>
		public override string ToString()
		{
			return STGAttachID.ToString();
		}
	}

	public class Utils
	{
		/// <summary>
		/// The private constructor stops instances from being created; all members are static.
		/// </summary>
		private Utils()
		{
		}

		public static string[] GetArrAsStringArray<T>(T[] inArr)
		{
			// A null or empty input gives an empty array, and the loop condition also guards
			// against null.
			string[] retArr = inArr != null && inArr.Length > 0 ? new string[inArr.Length] : new string[0];
			for (int i = 0; inArr != null && i < inArr.Length; i++)
			{
				retArr[i] = inArr[i].ToString();
			}
			return retArr;
		}

		/// <summary>
		/// Joins the values with ", ", and with inWithTag wraps each value in single quotes. For
		/// example, [1, 2] gives "'1', '2'", or "1, 2" without tags.
		/// </summary>
		public static string GetArrAsString<T>(T[] inArr, bool inWithTag)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			bool first = true;
			foreach (T val in inArr)
			{
				if (!first)
				{
					sb.Append(", ");
				}
				else
				{
					first = false;
				}
				if (inWithTag)
				{
					sb.Append("'" + val + "'");
				}
				else
				{
					sb.Append(val);
				}
			}
			return sb.ToString();
		}

		public static void UpdateFlags(ref uint ioFlags, uint inFlag, bool inAdd)
		{
			// The flag bits are always cleared first, so inAdd both sets and clears. With flags
			// 0b0110 and flag 0b0010, false gives 0b0100 and true gives 0b0110.
			ioFlags = ioFlags & ~(inFlag);
			if (inAdd)
			{
				ioFlags = ioFlags | inFlag;
			}
		}

		public static bool IsFlagSet(int inFlags, int inFlag)
		{
			// True if any bit of inFlag is set. With a mask of several bits, such as 0b0110
			// against flags 0b0100, the result is still true.
			return (inFlags & inFlag) != 0;
		}

		public static void UpdateFlags(ref int ioFlags, int inFlag, bool inAdd)
		{
			// Same clear-then-set steps as the uint overload; with signed ints, a flag of the sign
			// bit is handled the same way.
			ioFlags = ioFlags & ~(inFlag);
			if (inAdd)
			{
				ioFlags = ioFlags | inFlag;
			}
		}

		public static bool IsFlagSet(uint inFlags, uint inFlag)
		{
			return (inFlags & inFlag) != 0;
		}
	}
}
