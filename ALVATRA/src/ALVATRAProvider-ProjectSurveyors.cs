/*
 * Manages the surveyors attached to a project, each being a user or a group identified by a string
 * ID. Reads take SOProjectSurveyorWire records from SOMainService and look up the referenced users
 * and groups through STGAPI.UserManager, in one batch per kind. Each record is then wrapped with
 * its resolved object in an SOProjectSurveyor, and GetAllProjectSurveyorUsers flattens groups into
 * a sorted list of distinct users. Inserts, deletes and type changes call the service first. Only
 * when it succeeds do they pass the affected users and groups, as lists built with mSTGAPI list
 * factories, to AssignSurveyorToProjectSurveys, UnAssignSurveyorToProjectSurveys or
 * UpdateAssignSurveyorProjectSurveys. When the service fails without a message, most of them use
 * the authentication header's error text instead.
 */
using SO.WebServices;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Security;
using System;
using System.Collections.Generic;


namespace ALVATRA
{
    public partial class ALVATRAProvider
    {
        /// <summary>
        /// Uses the full, non-trimmed surveyor request.
        /// </summary>
        public bool GetProjectSurveyors(Guid inProjectID, out SOProjectSurveyor[] outSurveyors, out string outErrors)
        {
            return GetProjectSurveyors(false, inProjectID, out outSurveyors, out outErrors);
        }

        /// <summary>
        /// Pulls back all the users that are specified by a project.  It calls GetProjectSurveyors
        /// and takes the array of users and adds them to a list, resolving the users of any groups.
        /// The returned users are sorted ascending by names.
        /// </summary>
        /// <param name="inProjectID"> - The STG Guid for the project</param>
        /// <param name="outUsers"> - An array of STG IUser Interface </param>
        /// <param name="outErrors"> - Any errors that happen and the (e.tostring()) response will be shown</param>
        /// <returns> - True or False depending on success</returns>
        public bool GetAllProjectSurveyorUsers(Guid inProjectID, out IUser[] outUsers, out string outErrors)
        {
            bool aRet = false;
            outUsers = null;

            SOProjectSurveyor[] aSOProjectSurveyor;
            // Passing true requests the trimmed list. On failure, outErrors already holds the
            // reason and outUsers stays null.
            if (GetProjectSurveyors(true, inProjectID, out aSOProjectSurveyor, out outErrors))
            {
                List<IUser> aIUser = new List<IUser>();

                foreach (SOProjectSurveyor aProjectSurveyor in aSOProjectSurveyor)
                {
                    // Groups are expanded to their members through GetUsers. A user who appears in
                    // two groups, or both directly and through a group, is added once, as far as
                    // Contains (which uses the IUser objects' equality) treats the two as the
                    // same.
                    if (aProjectSurveyor.IsGroup)
                    {
                        foreach (IUser aUser in aProjectSurveyor.Group.GetUsers())
                        {
                            if (!aIUser.Contains(aUser))
                            {
                                aIUser.Add(aUser);
                            }
                        }
                    }
                        else
                    {
                        if (!aIUser.Contains(aProjectSurveyor.User))
                            {
                            aIUser.Add(aProjectSurveyor.User);
                        }
                    }
                }

                // string.Compare is culture-sensitive, and a null Name sorts before any other
                // name. List.Sort is not stable, so users with equal names can come out in any
                // order.
                aIUser.Sort(delegate(IUser inUser1, IUser inUser2)
                {
                    //-1 if user1 name comes before user2, 0 if they are the same, and +1 if 1 comes after 2
                    return string.Compare(inUser1.Name, inUser2.Name);
                });
                
                outUsers = aIUser.ToArray();
                aRet = true;
            }

            return aRet;
        }

        /// <summary>
        /// Gets the surveyors of a project.
        /// </summary>
        /// <param name="inIgnoreType"> - when true, the trimmed surveyor list is requested</param>
        /// <param name="inProjectID"> - STGID for the project</param>
        /// <param name="outSurveyors"> - The surveyors that are associated with this project</param>
        /// <param name="outErrors"> - A string will get the output error</param>
        /// <returns>True or False depending on success</returns>
        public bool GetProjectSurveyors(bool inIgnoreType, Guid inProjectID, out SOProjectSurveyor[] outSurveyors, out string outErrors)
        {
            // aSuccess carries only the service result; aRet becomes true only after the whole
            // conversion has finished.
            bool aRet = false;
            bool aSuccess = true;

            // Lookups keyed by user or group ID. They are filled from the batch results below and
            // used to attach the resolved object to each wire record.
            Dictionary<string, IUser> aIUserDictionary = new Dictionary<string, IUser>();
            Dictionary<string, IGroup> aIGroupDictionary = new Dictionary<string, IGroup>();

            // The distinct IDs to request, so each ID is sent only once even when several records
            // name it.
            List<string> aIUserIDArray = new List<string>();
            List<string> aIGroupIDArray = new List<string>();

            outSurveyors = null;
            outErrors = string.Empty;

            try
            {
                SOServices.Services.SOMain.SOProjectSurveyorWire[] aProjectSurveyors = null;
                // inIgnoreType chooses the trimmed service request; both requests fill the same
                // wire array.
                if (inIgnoreType)
                {
                    aSuccess = SOMainService.GetProjectSurveyorsTrimmed(inProjectID, out aProjectSurveyors, out outErrors);
                }
                else
                {
                    aSuccess = SOMainService.GetProjectSurveyors(inProjectID, out aProjectSurveyors, out outErrors);
                }

                if (aSuccess)
                {
                    foreach (SOServices.Services.SOMain.SOProjectSurveyorWire aProjectSurveyor in aProjectSurveyors)
                    {
                        // Both user and group IDs are read from the GroupID field, and IsGroup
                        // alone decides which batch an ID goes into. Example: records [U1, G1, U1]
                        // give user IDs [U1] and group IDs [G1].
                        if (aProjectSurveyor.IsGroup)
                        {
                            if (!aIGroupIDArray.Contains(aProjectSurveyor.GroupID))
                                aIGroupIDArray.Add(aProjectSurveyor.GroupID);
                        }
                        else
                        {
                            if (!aIUserIDArray.Contains(aProjectSurveyor.GroupID))
                                aIUserIDArray.Add(aProjectSurveyor.GroupID);
                        }
                    }

                    // Each batch request is skipped when it has no IDs. Dictionary.Add throws on
                    // an ID repeated in the results, and the catch below turns that into a false
                    // return.
                    if (aIUserIDArray.Count > 0)
                    {
                        IUsers aUsers = STGAPI.UserManager.GetUserByIDs(aIUserIDArray.ToArray());
                        foreach (IUser aSTGUser in aUsers)
                        {
                            aIUserDictionary.Add(aSTGUser.ID, aSTGUser);
                        }
                    }

                    if (aIGroupIDArray.Count > 0)
                    {
                        IGroups aIGroups = STGAPI.UserManager.GetGroupByIDs(aIGroupIDArray.ToArray());
                        foreach (IGroup aSTGGroup in aIGroups)
                        {
                            aIGroupDictionary.Add(aSTGGroup.ID, aSTGGroup);
                        }
                    }

                    List<SOProjectSurveyor> aSOProjectSurveyorList = new List<SOProjectSurveyor>();
                    // Walks the original wire array rather than the ID lists, so output order and
                    // repeats follow the service. The [U1, G1, U1] example yields three surveyors,
                    // two of them sharing the same IUser. A record whose user or group the lookup
                    // did not return is dropped without an error.
                    for (int i = 0; i < aProjectSurveyors.Length; i++)
                    {
                        if (aProjectSurveyors[i].IsGroup)
                        {
                            if (aIGroupDictionary.ContainsKey(aProjectSurveyors[i].GroupID))
                            {
                                aSOProjectSurveyorList.Add(SOProjectSurveyor.GetProjectSurveyor(aProjectSurveyors[i], null, aIGroupDictionary[aProjectSurveyors[i].GroupID]));
                            }
                        }
                        else
                        {
                            if (aIUserDictionary.ContainsKey(aProjectSurveyors[i].GroupID))
                            {
                                aSOProjectSurveyorList.Add(SOProjectSurveyor.GetProjectSurveyor(aProjectSurveyors[i], aIUserDictionary[aProjectSurveyors[i].GroupID], null));
                            }
                        }
                    }

                    outSurveyors = aSOProjectSurveyorList.ToArray();
                    aRet = true;
                }
                else if (outErrors == string.Empty)
                {
                    outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                // On an exception, outSurveyors stays null and the exception text is returned.
                outErrors = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// Inserts several surveyors in one service call, converting each one to a wire object with
        /// its own User and Group. Unlike InsProjectSurveyor, it calls no survey-assignment helper
        /// afterwards, and a failure with no message leaves outErrors empty.
        /// </summary>
        public bool InsProjectSurveyorsWithNoAssignings(SOProjectSurveyor[] inSurveyors, out string outErrors)
        {
            bool aRet = false;
            outErrors = string.Empty;

            try
            {
                // An empty input sends an empty array. A null input or null element throws, and
                // the exception is returned as error text.
                SOServices.Services.SOMain.SOProjectSurveyorWire[] aSOProjectSurveyorWire = new SOServices.Services.SOMain.SOProjectSurveyorWire[inSurveyors.Length];
                for (int i = 0; i < inSurveyors.Length; i++)
                {
                    aSOProjectSurveyorWire[i] = SOProjectSurveyor.GetProjectSurveyorWire(inSurveyors[i],
                                                                                         inSurveyors[i].User, 
                                                                                         inSurveyors[i].Group);
                }

                aRet = SOMainService.InsProjectSurveyors(aSOProjectSurveyorWire, out outErrors);
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// Adds one user or group to the project with the given type and flags, then passes it,
        /// together with inType, to AssignSurveyorToProjectSurveys.
        /// </summary>
        public bool InsProjectSurveyor(Guid inProjectID, IUser inUser, IGroup inGroup, eSOProjectSurveyorType inType, int inFlags, out SOProjectSurveyor outProjectSurveyor, out string outErrorMessage)
        {
            bool aRet = false;
            string aGroupID = string.Empty;
            bool aIsGroup = false;
            outProjectSurveyor = null;
            outErrorMessage = string.Empty;

            try
            {
                // inUser wins when both are given. With both null, reading inGroup.ID throws, and
                // the catch returns the exception text with false.
                if (inUser != null)
                {
                    aGroupID = inUser.ID;
                    aIsGroup = false;
                }
                else
                {
                    aGroupID = inGroup.ID;
                    aIsGroup = true;
                }

                SOServices.Services.SOMain.SOProjectSurveyorWire aSOProjectSurveyorWire = null;
                if (SOMainService.InsProjectSurveyor(inProjectID,
                                                     aGroupID,
                                                     aIsGroup,
                                                     (int)inType,
                                                     inFlags,
                                                     out aSOProjectSurveyorWire, 
                                                     out outErrorMessage))
                {
                    // The helper takes lists, so the single user or group goes into a one-element
                    // list and the other list stays empty.
                    IUserList aUserList = ((IUserListFactory)mSTGAPI.CreateListFactory(eListFactoryType.UserList)).CreateEmptyList();
                    IGroupList aGroupList = ((IGroupListFactory)mSTGAPI.CreateListFactory(eListFactoryType.GroupList)).CreateEmptyList();
                    if (inUser != null)
                    {
                        aUserList.Add(inUser);
                    }
                    else if (inGroup != null)
                    {
                        aGroupList.Add(inGroup);
                    }

                    // The helper's own result is not checked. Once the service insert succeeds the
                    // method returns true, but the helper can overwrite outErrorMessage, so a true
                    // result may come with error text.
                    AssignSurveyorToProjectSurveys(inProjectID, aUserList, aGroupList, inType, out outErrorMessage);

                    // The surveyor is built from the inserted wire record and the caller's own
                    // IUser or IGroup, not re-read through the user manager.
                    outProjectSurveyor = SOProjectSurveyor.GetProjectSurveyor(aSOProjectSurveyorWire, inUser, inGroup);
                    aRet = true;
                }
                else
                {
                    if (outErrorMessage == string.Empty)
                    {
                        outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// Removes every surveyor of the project, or only those of inType when it has a value, and
        /// then passes them to UnAssignSurveyorToProjectSurveys.
        /// </summary>
        public bool DelAllProjectSurveyors(Guid inProjectID, eSOProjectSurveyorType? inType, out string outErrorMessage)
        {
            bool aRet = false;
            outErrorMessage = string.Empty;

            try
            {
                IUserList aUsersList = null;
                IGroupList aGroupsList = null;

                IUserList aFDUsersList = null;
                IGroupList aFDGroupsList = null;

                IUserList aITUsersList = null;
                IGroupList aITGroupsList = null;

                IUserList aALLUsersList = null;
                IGroupList aALLGroupsList = null;

                // All users and groups are read before the service delete, so the unassign step
                // still has them afterwards; only the ALL lists are used. If this read fails, the
                // method returns false without calling the service and leaves outErrorMessage
                // empty.
                if (GetProjectSurveyorsList(inProjectID,
                                            out aUsersList,
                                            out aGroupsList,
                                            out aFDUsersList,
                                            out aFDGroupsList,
                                            out aITUsersList,
                                            out aITGroupsList,
                                            out aALLUsersList,
                                            out aALLGroupsList))
                {
                    // A null inType is sent to the service as Both, while the unassign call below
                    // receives the nullable inType unchanged.
                    if (SOMainService.DelAllProjectSurveyors(inProjectID, inType.HasValue ? (int)inType : (int)eSOProjectSurveyorType.Both, out outErrorMessage))
                    {
                        // As with the insert, the unassign result is not checked, and only its
                        // message is passed out.
                        UnAssignSurveyorToProjectSurveys(inProjectID, aALLUsersList, aALLGroupsList, inType, false, out outErrorMessage);
                        aRet = true;
                    }
                    else
                    {
                        if (outErrorMessage == string.Empty)
                        {
                            outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// Removes one user or group, preferring inUser the same way InsProjectSurveyor does, then
        /// unassigns only that entity. A null inType means Both for the service call.
        /// </summary>
        public bool DelProjectSurveyor(Guid inProjectID, IUser inUser, IGroup inGroup, eSOProjectSurveyorType? inType, out string outErrorMessage)
        {
            bool aRet = false;
            string aGroupID = string.Empty;
            outErrorMessage = string.Empty;

            try
            {
                if (inUser != null)
                {
                    aGroupID = inUser.ID;
                }
                else
                {
                    aGroupID = inGroup.ID;
                }

                if (SOMainService.DelProjectSurveyor(inProjectID,
                                                     aGroupID,
                                                     (int)(inType.HasValue == false ? eSOProjectSurveyorType.Both : inType.Value),
                                                     out outErrorMessage))
                {
                    IUserList aUserList = ((IUserListFactory)mSTGAPI.CreateListFactory(eListFactoryType.UserList)).CreateEmptyList();
                    IGroupList aGroupList = ((IGroupListFactory)mSTGAPI.CreateListFactory(eListFactoryType.GroupList)).CreateEmptyList();
                    if (inUser != null)
                        aUserList.Add(inUser);
                    else if (inGroup != null)
                        aGroupList.Add(inGroup);

                    UnAssignSurveyorToProjectSurveys(inProjectID, aUserList, aGroupList, inType, false, out outErrorMessage);

                    aRet = true;
                }
                else
                {
                    if (outErrorMessage == string.Empty)
                    {
                        outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// Changes a surveyor's type from inType to inNewType in the service. It then passes the
        /// one-element lists and both types to UpdateAssignSurveyorProjectSurveys, whose result is
        /// not checked.
        /// </summary>
        public bool UpdateProjectSurveyorMode(Guid inProjectID, IUser inUser, IGroup inGroup, eSOProjectSurveyorType inType, eSOProjectSurveyorType inNewType, out string outErrorMessage)
        {
            bool aRet = false;
            string aGroupID = string.Empty;
            outErrorMessage = string.Empty;

            try
            {
                if (inUser != null)
                {
                    aGroupID = inUser.ID;
                }
                else
                {
                    aGroupID = inGroup.ID;
                }

                if (SOMainService.UpdProjectSurveyorType(inProjectID, aGroupID, (int)inType, (int)inNewType, out outErrorMessage))
                {
                    IUserList aUserList = ((IUserListFactory)mSTGAPI.CreateListFactory(eListFactoryType.UserList)).CreateEmptyList();
                    IGroupList aGroupList = ((IGroupListFactory)mSTGAPI.CreateListFactory(eListFactoryType.GroupList)).CreateEmptyList();
                    if (inUser != null)
                        aUserList.Add(inUser);
                    else if (inGroup != null)
                        aGroupList.Add(inGroup);

                    UpdateAssignSurveyorProjectSurveys(inProjectID, aUserList, aGroupList, inType, inNewType, out outErrorMessage);

                    aRet = true;
                }
                else
                {
                    if (outErrorMessage == string.Empty)
                    {
                        outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// Calls the service's full delete for a user or group ID string. It takes no project ID
        /// and runs no unassign helper.
        /// </summary>
        public bool DelProjectSurveyorFull(string inGroupID, out string outErrorMessage)
        {
            bool aRet = false;
            outErrorMessage = string.Empty;

            try
            {
                if (SOMainService.DelProjectSurveyorFull(inGroupID, out outErrorMessage))
                {
                    aRet = true;
                }
                else
                {
                    if (outErrorMessage == string.Empty)
                    {
                        outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return aRet;
        }
    }
}
