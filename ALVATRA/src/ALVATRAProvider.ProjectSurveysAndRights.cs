/*
 * Links SurveyToGo survey items to SurveyOffice projects and transactions, and manages the access
 * rights and surveyor assignments that go with them. AttachSurveysToProject registers each survey,
 * optionally links it to project transactions, then assigns surveyors either from the project's
 * surveyor list (bucketed by GetProjectSurveyorsList) or copied from a source survey's first
 * instance. On the rights side, SetProjectUsers turns role values into access flag sets through
 * DoSetItemUsers, writes them to the project, and PropagateProjectRights copies the same entries
 * to surveys and reports that keep default rights; GetItemUsers reads them back through
 * AccessTypeToProjectAccess. The remaining methods list clients, projects and survey IDs,
 * converting wire records into SO objects. Results come back as a bool plus an out error string,
 * and several methods catch exceptions into that string.
 */
using System;
using System.Collections.Generic;

using SOServices.Services.SOMain;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Instances;
using Lorbenix.GenericLib;
using ClientInterface = SurveyToGo.ClientInterface;

namespace ALVATRA
{
    public partial class ALVATRAProvider
    {
        /// <summary>
        /// Attaches each survey ID in inSTGSurveyIDs to the project in order, and stops at the
        /// first one that fails; surveys handled before the failure are not undone here. The bool
        /// result reflects only the survey and transaction steps. Surveyor assignment at the end
        /// runs whether or not those steps succeeded, and it writes outErrorMessage again.
        /// Exceptions are caught and returned as text with a false result.
        /// </summary>
        public bool AttachSurveysToProject(Guid inProjectID, ClientInterface.Surveys.ISurvey inSurveyToCopyFrom, SOSurvey inSOSurveyToCopyFrom, Int32 inSurveyVersion, Int32 inSOSurveyTemplate, Int32? inTransactionID, Guid[] inSTGSurveyIDs, out String outErrorMessage)
        {
            Boolean _Retval = false;
            outErrorMessage = String.Empty;

            try
            {
                Boolean _DoAssignSurveyors;
                Boolean _Success = true;
                SOSurvey _SOSurvey;

                // With no source survey, the surveys count as having default assignments. They
                // then take their access from the project and their surveyors from the project's
                // surveyor list.
                bool _HasNonDefaultAssigments = inSOSurveyToCopyFrom != null ? inSOSurveyToCopyFrom.HasNonDefaultAssigments : false;

                // Fetched once before the loop because every survey with default assignments
                // copies access from this same project item.
                ClientInterface.FileSystem.IExternalItem _Project = this.STGAPI.GetExternalItemByID(inProjectID);

                foreach (Guid _STGSurveyID in inSTGSurveyIDs)
                {
                    if (!_HasNonDefaultAssigments)
                    {
                        ClientInterface.FileSystem.IExternalItem _SurveyItem = this.STGAPI.GetExternalItemByID(_STGSurveyID);
                        // A survey ID with no matching external item skips the access copy but is
                        // still registered below.
                        if (_SurveyItem != null)
                            _SurveyItem.CopyAccessFrom(_Project);
                    }
                    // AddSOSurvey runs only when CheckIfSOSurveyExist returns true. Flags come
                    // from the source survey, or 0 when there is none. A false from either call
                    // ends the loop with _Success false.
                    if (CheckIfSOSurveyExist(_STGSurveyID, inProjectID, out _DoAssignSurveyors, out outErrorMessage))
                        _Success = AddSOSurvey(_STGSurveyID, inSurveyVersion, inSOSurveyTemplate, inProjectID, (eSOSurveyFlags)(inSOSurveyToCopyFrom != null ? inSOSurveyToCopyFrom.Flags : 0), out _SOSurvey, out outErrorMessage);
                    else
                        _Success = false;

                    if (!_Success)
                        break;
                }

                // Transactions are touched only after every survey was added and a transaction ID
                // was supplied.
                if (_Success && inTransactionID.HasValue && inTransactionID.HasValue)
                {
                    SOTransaction[] _Transactions;
                    
                    if (GetProjectTransactions(inProjectID, out _Transactions, out outErrorMessage))
                    {
                        foreach (SOTransaction _Trans in _Transactions)
                        {
                            // A value of -1 links the surveys to every transaction of the project;
                            // any other value links them only to the transaction with that ID. The
                            // return of InsertTransactionSurveys does not change _Success.
                            if( inTransactionID.Value == -1 || _Trans.ID == inTransactionID.Value )
                                this.SOMainService.InsertTransactionSurveys(_Trans.ID, inSTGSurveyIDs, out outErrorMessage);
                        }
                    }
                    else
                    {
                        _Success = false;
                    }
                }
                    
                _Retval = _Success;
                // Falls back to the service's auth header error when a step failed without setting
                // its own message.
                if (!_Retval && outErrorMessage == String.Empty)
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;

                // Picks the surveyor source with the same flag used for access above. Default
                // assignments take the project's surveyors. Non-default ones copy from
                // inSurveyToCopyFrom, and nothing is assigned when that is null.
                if (!_HasNonDefaultAssigments)
                {
                    AssignProjectSurveyors(inProjectID, inSTGSurveyIDs, out outErrorMessage);
                }
                else if (inSurveyToCopyFrom != null)
                {
                    CopySurveySurveyors(inSurveyToCopyFrom, inSTGSurveyIDs, out outErrorMessage);
                }

            }
            catch (Exception _Ex)
            {
                outErrorMessage = _Ex.ToString();
            }

            return _Retval;
        }

        /// <summary>
        /// Splits the project's surveyors into user and group lists by surveyor type: test,
        /// production and both. Every surveyor is also added to the matching "All" list, whatever
        /// its type. For example, a group surveyor of type Test lands in outTestGroupList and
        /// outAllGroupList. If GetProjectSurveyors fails, all eight outputs stay null, the result
        /// is false and the service error text is discarded.
        /// </summary>
        private bool GetProjectSurveyorsList (Guid inProjectID, out ClientInterface.Security.IUserList outTestUserList, out ClientInterface.Security.IGroupList outTestGroupList, out ClientInterface.Security.IUserList outProdUserList, out ClientInterface.Security.IGroupList outProdGroupList, out ClientInterface.Security.IUserList outBothUserList, out ClientInterface.Security.IGroupList outBothGroupList, out ClientInterface.Security.IUserList outAllUserList, out ClientInterface.Security.IGroupList outAllGroupList)
        {
            outTestUserList = null;
            outTestGroupList = null;
            outProdUserList = null;
            outProdGroupList = null;
            outBothUserList = null;
            outBothGroupList = null;
            outAllUserList = null;
            outAllGroupList = null;

            String _ErrorMessage;
            Boolean _Retval = false;

            SOProjectSurveyor[] _Surveyors;
            if (GetProjectSurveyors(inProjectID, out _Surveyors, out _ErrorMessage))
            {
                // Each list is created through its own factory call, so the eight outputs are
                // separate, empty list objects.
                outTestUserList = ((ClientInterface.Misc.IUserListFactory)this.mSTGAPI.CreateListFactory(ClientInterface.Misc.eListFactoryType.UserList)).CreateEmptyList();
                outTestGroupList = ((ClientInterface.Misc.IGroupListFactory)this.mSTGAPI.CreateListFactory(ClientInterface.Misc.eListFactoryType.GroupList)).CreateEmptyList();

                outProdUserList = ((ClientInterface.Misc.IUserListFactory)this.mSTGAPI.CreateListFactory(ClientInterface.Misc.eListFactoryType.UserList)).CreateEmptyList();
                outProdGroupList = ((ClientInterface.Misc.IGroupListFactory)this.mSTGAPI.CreateListFactory(ClientInterface.Misc.eListFactoryType.GroupList)).CreateEmptyList();

                outBothUserList = ((ClientInterface.Misc.IUserListFactory)this.mSTGAPI.CreateListFactory(ClientInterface.Misc.eListFactoryType.UserList)).CreateEmptyList();
                outBothGroupList = ((ClientInterface.Misc.IGroupListFactory)this.mSTGAPI.CreateListFactory(ClientInterface.Misc.eListFactoryType.GroupList)).CreateEmptyList();

                outAllUserList = ((ClientInterface.Misc.IUserListFactory)this.mSTGAPI.CreateListFactory(ClientInterface.Misc.eListFactoryType.UserList)).CreateEmptyList();
                outAllGroupList = ((ClientInterface.Misc.IGroupListFactory)this.mSTGAPI.CreateListFactory(ClientInterface.Misc.eListFactoryType.GroupList)).CreateEmptyList();

                foreach (var _Surveyor in _Surveyors)
                {
                    if (_Surveyor.Type == eSOProjectSurveyorType.Test)
                    {
                        if (_Surveyor.IsGroup)
                            outTestGroupList.Add(_Surveyor.Group);
                        else
                            outTestUserList.Add(_Surveyor.User);
                    }
                    else if (_Surveyor.Type == eSOProjectSurveyorType.Production)
                    {
                        if (_Surveyor.IsGroup)
                            outProdGroupList.Add(_Surveyor.Group);
                        else
                            outProdUserList.Add(_Surveyor.User);
                    }
                    else if (_Surveyor.Type == eSOProjectSurveyorType.Both)
                    {
                        if (_Surveyor.IsGroup)
                            outBothGroupList.Add(_Surveyor.Group);
                        else
                            outBothUserList.Add(_Surveyor.User);
                    }

                    // Runs outside the type checks, so a surveyor whose type matches none of the
                    // three branches still reaches the All lists.
                    if (_Surveyor.IsGroup)
                        outAllGroupList.Add(_Surveyor.Group);
                    else
                        outAllUserList.Add(_Surveyor.User);
                }

                _Retval = true;
            }

            return _Retval;
        }

        /// <summary>
        /// Assigns the project's surveyors to each given survey, making three
        /// AssignSurveyoursToSurvey calls per survey: test lists with Test mode, production lists
        /// with Production mode, and "both" lists with All mode. Returns true once the lists were
        /// built, whatever each assignment call reports. outErrorMessage holds whatever the last
        /// call wrote. Returns false if the project's surveyors could not be read or an exception
        /// occurred.
        /// </summary>
        public bool AssignProjectSurveyors(Guid inProjectID, Guid[] inSTGSurveyIDs ,out String outErrorMessage)
        {
            Boolean _Retval = false;
            outErrorMessage = String.Empty;

            try
            {
                ClientInterface.Security.IUserList _TestUserList = null;
                ClientInterface.Security.IGroupList _TestGroupList = null;

                ClientInterface.Security.IUserList _ProdUserList = null;
                ClientInterface.Security.IGroupList _ProdGroupList = null;

                ClientInterface.Security.IUserList _BothUserList = null;
                ClientInterface.Security.IGroupList _BothGroupList = null;

                ClientInterface.Security.IUserList _AllUserList = null;
                ClientInterface.Security.IGroupList _AllGupList = null;

                if (GetProjectSurveyorsList(inProjectID, out _TestUserList, out _TestGroupList, out _ProdUserList, out _ProdGroupList, out _BothUserList, out _BothGroupList, out _AllUserList, out _AllGupList))
                {
                    foreach (Guid _STGSurveyID in inSTGSurveyIDs)
                    {
                        AssignSurveyoursToSurvey(_STGSurveyID, _TestUserList, _TestGroupList, SurveyToGo.ClientInterface.eAssignmentMode.Test, out outErrorMessage);
                        AssignSurveyoursToSurvey(_STGSurveyID, _ProdUserList, _ProdGroupList, SurveyToGo.ClientInterface.eAssignmentMode.Production, out outErrorMessage);
                        // The "both" bucket is written with eAssignmentMode.All, which is the mode
                        // value this file pairs with that bucket throughout.
                        AssignSurveyoursToSurvey(_STGSurveyID, _BothUserList, _BothGroupList, SurveyToGo.ClientInterface.eAssignmentMode.All, out outErrorMessage);
                    }
                    _Retval = true;
                }
            }
            catch (Exception _Ex)
            {
                outErrorMessage = _Ex.ToString();
            }

            return _Retval;
        }

        /// <summary>
        /// Copies surveyor assignments from an existing survey onto each target survey. The source
        /// is only the first instance returned by inSurvey.GetInstances(). A survey with no
        /// instances, or a null instance collection, returns false and leaves outErrorMessage
        /// empty.
        /// </summary>
        public bool CopySurveySurveyors(SurveyToGo.ClientInterface.Surveys.ISurvey inSurvey, Guid[] inSTGSurveyIDs, out String outErrorMessage)
        {
            Boolean _Retval = false;
            outErrorMessage = String.Empty;
            try
            {
                SurveyToGo.ClientInterface.Instances.IInstances _Instances = null;

                _Instances = inSurvey.GetInstances();
                if (_Instances != null && _Instances.Count > 0)
                {
                    IAssignedItem[] _SurveyorItems = _Instances[0].GetInstanceAssignments().AssignedSurveyorItems;
                    var _TestUserList = ((SurveyToGo.ClientInterface.Misc.IUserListFactory)this.mSTGAPI.CreateListFactory(SurveyToGo.ClientInterface.Misc.eListFactoryType.UserList)).CreateEmptyList();
                    var _TestGroupList = ((SurveyToGo.ClientInterface.Misc.IGroupListFactory)this.mSTGAPI.CreateListFactory(SurveyToGo.ClientInterface.Misc.eListFactoryType.GroupList)).CreateEmptyList();

                    var _ProdUserList = ((SurveyToGo.ClientInterface.Misc.IUserListFactory)this.mSTGAPI.CreateListFactory(SurveyToGo.ClientInterface.Misc.eListFactoryType.UserList)).CreateEmptyList();
                    var _ProdGroupList = ((SurveyToGo.ClientInterface.Misc.IGroupListFactory)this.mSTGAPI.CreateListFactory(SurveyToGo.ClientInterface.Misc.eListFactoryType.GroupList)).CreateEmptyList();

                    var _BothUserList = ((SurveyToGo.ClientInterface.Misc.IUserListFactory)this.mSTGAPI.CreateListFactory(SurveyToGo.ClientInterface.Misc.eListFactoryType.UserList)).CreateEmptyList();
                    var _BothGroupList = ((SurveyToGo.ClientInterface.Misc.IGroupListFactory)this.mSTGAPI.CreateListFactory(SurveyToGo.ClientInterface.Misc.eListFactoryType.GroupList)).CreateEmptyList();

                    // Buckets each assigned item by its integer Mode. Test and Production get
                    // their own lists, and any other mode, All included, falls to the "both"
                    // lists. Those lists are then written back with eAssignmentMode.All.
                    foreach (IAssignedItem _AssigendItem in _SurveyorItems)
                    {
                        if (_AssigendItem.IsUser)
                        {
                            switch (_AssigendItem.Mode)
                            {
                                case (int)SurveyToGo.ClientInterface.eAssignmentMode.Test:
                                    _TestUserList.Add(_AssigendItem.User);
                                    break;

                                case (int)SurveyToGo.ClientInterface.eAssignmentMode.Production:
                                    _ProdUserList.Add(_AssigendItem.User);
                                    break;

                                default:
                                    _BothUserList.Add(_AssigendItem.User);
                                    break;
                            }
                        }
                        else
                        {
                            switch (_AssigendItem.Mode)
                            {
                                case (int)SurveyToGo.ClientInterface.eAssignmentMode.Test:
                                    _TestGroupList.Add(_AssigendItem.Group);
                                    break;

                                case (int)SurveyToGo.ClientInterface.eAssignmentMode.Production:
                                    _ProdGroupList.Add(_AssigendItem.Group);
                                    break;

                                default:
                                    _BothGroupList.Add(_AssigendItem.Group);
                                    break;
                            }
                        }
                    }

                    // Uses the same three-call pattern as AssignProjectSurveyors, so both surveyor
                    // sources end in identical mode handling. The true result does not depend on
                    // the individual assignment calls.
                    foreach (Guid _STGSurveyID in inSTGSurveyIDs)
                    {
                        AssignSurveyoursToSurvey(_STGSurveyID, _TestUserList, _TestGroupList, SurveyToGo.ClientInterface.eAssignmentMode.Test, out outErrorMessage);
                        AssignSurveyoursToSurvey(_STGSurveyID, _ProdUserList, _ProdGroupList, SurveyToGo.ClientInterface.eAssignmentMode.Production, out outErrorMessage);
                        AssignSurveyoursToSurvey(_STGSurveyID, _BothUserList, _BothGroupList, SurveyToGo.ClientInterface.eAssignmentMode.All, out outErrorMessage);
                    }
                    _Retval = true;
                }
            }
            catch (Exception _Ex)
            {
                outErrorMessage = _Ex.ToString();
            }

            return _Retval;
        }

        /// <summary>
        /// Thin wrapper over InsertTransactionSurveys for one transaction. It adds the auth header
        /// error when the service fails silently, and turns exceptions into error text.
        /// </summary>
        public bool AttachSurveysToTransactions(Int32 inTransactionID, Guid[] inSTGSurveyIDs, out String outErrorMessage)
        {
            Boolean _Retval = false;
            outErrorMessage = String.Empty;

            try
            {
                _Retval = SOMainService.InsertTransactionSurveys(inTransactionID, inSTGSurveyIDs, out outErrorMessage);
                if (!_Retval && outErrorMessage == String.Empty)
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
            }
            catch (Exception _Ex)
            {
                outErrorMessage = _Ex.ToString();
            }

            return _Retval;
        }

        /// <summary>
        /// Merges the survey ID lists of all projects into one array without duplicates, keeping
        /// first-seen order. For example, {P1: [S1, S2], P2: [S2, S3]} gives [S1, S2, S3], with the
        /// project order following the enumeration of inIDs.Values. The List.Contains check scans
        /// the whole result for each ID, so the cost grows with the square of the total count.
        /// </summary>
        public static Guid[] FlattenProjectSurveyIDs (DicOfList<Guid, Guid> inIDs)
        {
            List<Guid> _List = new List<Guid>();
            foreach (List<Guid> _SurveyIds in inIDs.Values)
            {
                foreach (Guid _SurveyId in _SurveyIds)
                {
                    if (!_List.Contains(_SurveyId))
                        _List.Add(_SurveyId);
                }
            }

            return _List.ToArray();
        }

        /// <summary>
        /// outIDs stays null and the result is false when GetAllProjectSurveys fails; outErrors
        /// carries its message either way.
        /// </summary>
        public bool GetAllProjectSurveysFlat(out Guid[] outIDs, out String outErrors)
        {
            Boolean _Retval = false;
            outIDs = null;
            DicOfList<Guid, Guid> _IDs;
            if (GetAllProjectSurveys(out _IDs, out outErrors))
            {
                outIDs = FlattenProjectSurveyIDs(_IDs);
                _Retval = true;
            }

            return _Retval;
        }

        /// <summary>
        /// Builds client-to-project maps from the light project list of the local user's
        /// organisation. It also lists clients in which the user can access none of the projects.
        /// If GetProjectsLight returns null, the method still returns true, with all outputs empty.
        /// An exception, for example from a duplicate project ID, returns false with the exception
        /// text.
        /// </summary>
        public bool GetAllClientProjects(out DicOfList<Guid, Guid> outIDs, out List<Guid> outListOfInvisibleClients, out Dictionary<Guid, String> outProjectNames, out Dictionary<Guid, String> outClientNames, out String outErrors)
        {
            Boolean _Retval = false;
            outIDs = new DicOfList<Guid, Guid>();
            outErrors = String.Empty;
            outProjectNames = new Dictionary<Guid, string>();
            outClientNames = new Dictionary<Guid, string>();
            outListOfInvisibleClients = new List<Guid>();

            try
            {
                var _Projects = GetProjectsLight(LocalUser.OrgID);
                if (_Projects != null)
                {
                    // Despite its name, this counts each client's projects that the user can
                    // access. Every client first gets an entry of 0. For example, a client with
                    // projects P1 (NoAccess true) and P2 (NoAccess false) ends with 1 and stays
                    // visible.
                    Dictionary<Guid, int> _NoAccessClients = new Dictionary<Guid, int>();

                    foreach (var _Project in _Projects)
                    {
                        if (!_NoAccessClients.ContainsKey(_Project.ClientID))
                            _NoAccessClients.Add(_Project.ClientID, 0);

                        if (!_Project.NoAccess)
                            _NoAccessClients[_Project.ClientID] += 1;

                        // The client name comes from the first project seen for that client; later
                        // projects of the same client do not change it.
                        if (!outClientNames.ContainsKey(_Project.ClientID))
                            outClientNames.Add(_Project.ClientID, _Project.ClientName);

                        outIDs.AddToList(_Project.ClientID, _Project.ProjectID);
                        // Dictionary.Add throws on a repeated project ID, which sends the method
                        // to the catch block with a false result.
                        outProjectNames.Add(_Project.ProjectID, _Project.ProjectName);
                    }

                    foreach (Guid _ClientID in _NoAccessClients.Keys)
                    {
                        // Only clients where every project was flagged NoAccess keep a count of 0
                        // and are reported as invisible.
                        if( _NoAccessClients[_ClientID] == 0)
                            outListOfInvisibleClients.Add(_ClientID);
                    }
                }
                _Retval = true;
            }
            catch (Exception _Ex)
            {
                outErrors = _Ex.ToString();
            }

            return _Retval;
        }

        /// <summary>
        /// Maps each project ID to the STG survey IDs attached to it. It first tries a single bulk
        /// service call. If that call throws, it rebuilds the map by walking clients, then each
        /// client's projects, then each project's surveys. Any exception outside this fallback
        /// returns false with the exception text.
        /// </summary>
        public bool GetAllProjectSurveys(out DicOfList<Guid, Guid> outIDs, out String outErrors)
        {
            Boolean _Retval = false;
            outIDs = null;
            try
            {
                SOSurveyTemplateWireHeader[] _AllSurveys;

                try
                {
                    // get all  SOSurveys
                    if (_Retval = this.SOMainService.GetAllSOSurveyIDs(out _AllSurveys, out outErrors))
                    {
                        outIDs = new DicOfList<Guid, Guid>();
                        foreach (SOSurveyTemplateWireHeader _HeaderData in _AllSurveys)
                        {
                            outIDs.AddToList(_HeaderData.ProjectID, _HeaderData.STGSurveyID);
                        }
                    }
                }
                catch
                {
                    // The bare catch means only an exception from the bulk path triggers this
                    // slower client-by-client walk. It starts again from an empty map.
                    Boolean _Success = true;
                    outIDs = new DicOfList<Guid, Guid>();

                    SOClient[] _Clients = null;
                    if (GetClients(false, out _Clients, out outErrors))
                    {
                        // loop on client's projects
                        for (Int32 _ClientIndex = 0; _Success && _ClientIndex < _Clients.Length; _ClientIndex++)
                        {
                            SOProject[] _Projects = null;
                            _Success = GetClientProjects(_Clients[_ClientIndex].ClientId, out _Projects, out outErrors);
                            if (_Success)
                            {
                                // loop on project's surveys
                                for (Int32 _ProjectIndex = 0; _Success && _ProjectIndex < _Projects.Length; _ProjectIndex++)
                                {
                                    SOSurvey[] _Surveys = null;
                                    _Success = this.GetSOSurveysByProjectID(_Projects[_ProjectIndex].ID, out _Surveys, out outErrors);

                                    if (_Success)
                                    {
                                        foreach (SOSurvey _Survey in _Surveys)
                                        {
                                            outIDs.AddToList(_Survey.ProjectID, _Survey.STGSurveyID);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    _Retval = _Success;
                }
            }
            catch (Exception _Ex)
            {
                outErrors = _Ex.ToString();
            }
            return _Retval;
        }

        /// <summary>
        /// Turns the organisation's project headers into light project objects, one per header, in
        /// the same order. Returns null when the service call fails or anything throws, so callers
        /// must check for null rather than for an empty array.
        /// </summary>
        public SOProjectLight[] GetProjectsLight(String inOrgID)
        {
            SOProjectLight[] _ProjectLight = null;
            try
            {
                String _ErrorMessage;
                SOProjectTemplateHeaderWire[] _ProjectHeaders;

                if (SOMainService.GetAllProjectsIDs(inOrgID, out _ProjectHeaders, out _ErrorMessage))
                {
                    _ProjectLight = new SOProjectLight[_ProjectHeaders.Length];
                    for (int _ProjIndex = 0; _ProjIndex < _ProjectHeaders.Length; _ProjIndex++)
                    {
                        _ProjectLight[_ProjIndex] = SOProjectLight.GetSOProjectLight(_ProjectHeaders[_ProjIndex]);
                    }
                }
            }
            catch (Exception)
            {
                _ProjectLight = null;
            }
            return _ProjectLight;
        }

        /// <summary>
        /// Reads the item's access list and returns one SOUserOrGroup per entry that maps to a role
        /// other than None. With inExcludeWebUsers set, entries whose user or group ExtRefNum is
        /// non-empty are skipped. Returns false only when the item is not found. There is no try
        /// block, so exceptions reach the caller.
        /// </summary>
        public bool GetItemUsers(Guid inProjectID, Boolean inExcludeWebUsers, out SOUserOrGroup[] outUserGroup, out String outError)
        {
            outUserGroup = null;
            Boolean _Retval = false;
            outError = String.Empty;

            ClientInterface.FileSystem.IExternalItem _ExtItem = STGAPI.GetExternalItemByID(inProjectID);
            if (_ExtItem != null)
            {
                List<SOUserOrGroup> _List = new List<SOUserOrGroup>();
                ClientInterface.Security.IAccessList _ACL = _ExtItem.GetAccessList();
                foreach (ClientInterface.Security.IAccessEntry _Entry in _ACL)
                {
                    // The STG access value is cast to the SO flag enum and reduced to a role, so
                    // partial flag sets that fit no role drop out here.
                    eSOProjectAccessType _AccessType = AccessTypeToProjectAccess((eSOAccessType)_Entry.AccessType);
                    if (_AccessType != eSOProjectAccessType.None)
                    {
                        String _Ref = _Entry.IsUser ? _Entry.User.ExtRefNum : _Entry.Group.ExtRefNum;
                        if (!inExcludeWebUsers || String.IsNullOrEmpty(_Ref))
                        {
                            SOUserOrGroup _UserGroup = new SOUserOrGroup();
                            _UserGroup.AccessType = _AccessType;
                            _UserGroup.IsUser = _Entry.IsUser;
                            if (_Entry.IsUser)
                                _UserGroup.User = _Entry.User;
                            else
                                _UserGroup.Group = _Entry.Group;

                            _List.Add(_UserGroup);
                        }
                    }
                }

                _Retval = true;
                outUserGroup = _List.ToArray();
            }
            return _Retval;
        }

        /// <summary>
        /// Maps an access flag set to the widest role whose required flags are all present. Each
        /// test masks the input and compares the result with the required set, so extra bits never
        /// block a match. For example, Read|Write|Execute|RetrieveResults|RetrieveAggregated
        /// without DeleteResults fails the Admin test and matches Manager.
        /// </summary>
        public static eSOProjectAccessType AccessTypeToProjectAccess (eSOAccessType inAccessType)
        {
            eSOProjectAccessType _Retval;

            if ((inAccessType & (eSOAccessType.eatRead | eSOAccessType.eatWrite | eSOAccessType.eatExecute | eSOAccessType.eatRetrieveResults | eSOAccessType.eatDeleteResults | eSOAccessType.eatRetrieveAggregated)) == (eSOAccessType.eatRead | eSOAccessType.eatWrite | eSOAccessType.eatExecute | eSOAccessType.eatRetrieveResults | eSOAccessType.eatDeleteResults | eSOAccessType.eatRetrieveAggregated))
            {
                _Retval = eSOProjectAccessType.Admin;
            }
            else if ((inAccessType & (eSOAccessType.eatRead | eSOAccessType.eatWrite | eSOAccessType.eatExecute | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated)) == (eSOAccessType.eatRead | eSOAccessType.eatWrite | eSOAccessType.eatExecute | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated))
            {
                _Retval = eSOProjectAccessType.Manager;
            }
            else if ((inAccessType & (eSOAccessType.eatRead | eSOAccessType.eatExecute | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated)) == (eSOAccessType.eatRead | eSOAccessType.eatExecute | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated))
            {
                _Retval = eSOProjectAccessType.Reviewer;
            }
            else if ((inAccessType & (eSOAccessType.eatRead | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated)) == (eSOAccessType.eatRead | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated) || (inAccessType & (eSOAccessType.eatRead | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated)) == (eSOAccessType.eatRead))
            {
                _Retval = eSOProjectAccessType.Reader;
            }
            else
            {
                _Retval = eSOProjectAccessType.None;
            }

            return _Retval;
        }

        /// <summary>
        /// Convenience form of DoSetItemUsers for callers that don't need the entry list it
        /// returns.
        /// </summary>
        public bool SetItemUsers (Guid inItemID, SOUserOrGroup[] inUserGroup, out String outError)
        {
            SOAcessEntryList[] _List;
            return DoSetItemUsers(inItemID, inUserGroup, out _List, out outError);
        }
        
        /// <summary>
        /// Builds a new access entry list for the item from the given users and groups, writes it
        /// with SetList, and returns the item's SetList result. Each role turns into the same flag
        /// set AccessTypeToProjectAccess expects, so reading back gives the same role: Reader
        /// writes Read|RetrieveResults|RetrieveAggregated, which maps back to Reader. outACL
        /// mirrors the written entries for later propagation. A missing item returns false with
        /// outACL null.
        /// </summary>
        public bool DoSetItemUsers(Guid inItemID, SOUserOrGroup[] inUserGroup, out SOAcessEntryList[] outACL, out String outError)
        {
            Boolean _Retval = false;
            outError = String.Empty;
            outACL = null;
            List<SOAcessEntryList> _OutList = new List<SOAcessEntryList>();
            SOAcessEntryList newEntry = null;
            ClientInterface.FileSystem.IExternalItem _ExtItem = STGAPI.GetExternalItemByID(inItemID);
            if (_ExtItem != null)
            {

                ClientInterface.Security.IAccessEntryList _ACL = _ExtItem.CreateEntryList();
                eSOAccessType _Access = eSOAccessType.eatNone;
                foreach (SOUserOrGroup _Item in inUserGroup)
                {
                    // Reset for each item, because the switch has no default. A role of None, or
                    // any value without a case, is written as eatNone.
                    _Access = eSOAccessType.eatNone;
                    switch (_Item.AccessType)
                    {
                        case eSOProjectAccessType.Reader:
                            _Access = eSOAccessType.eatRead | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated;
                            break;

                        case eSOProjectAccessType.Reviewer:
                            _Access = eSOAccessType.eatRead | eSOAccessType.eatExecute | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated;
                            break;

                        case eSOProjectAccessType.Manager:
                            _Access = eSOAccessType.eatRead | eSOAccessType.eatWrite | eSOAccessType.eatExecute | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated;
                            break;

                        case eSOProjectAccessType.Admin:
                            _Access = eSOAccessType.eatRead | eSOAccessType.eatWrite | eSOAccessType.eatExecute | eSOAccessType.eatRetrieveResults | eSOAccessType.eatDeleteResults | eSOAccessType.eatRetrieveAggregated;
                            break;
                    }
                    newEntry = new SOAcessEntryList();
                    // Items marked Deleted are written with eatNone instead of being left out, so
                    // both the item's list and outACL still carry an entry for them. The enum cast
                    // keeps the numeric flag value.
                    newEntry.AccessType = (ClientInterface.eSTGAccessType)(_Item.Deleted ? eSOAccessType.eatNone : _Access);
                    if (_Item.IsUser)
                    {
                        _ACL.Add((ClientInterface.eSTGAccessType)(_Item.Deleted ? eSOAccessType.eatNone : _Access), _Item.User);
                        newEntry.User = _Item.User;
                    }
                    else
                    {
                        _ACL.Add((ClientInterface.eSTGAccessType)(_Item.Deleted ? eSOAccessType.eatNone : _Access), _Item.Group);
                        newEntry.Group = _Item.Group;
                    }
                    _OutList.Add(newEntry);
                }
                _Retval = _ExtItem.SetList(_ACL);
                outACL = _OutList.ToArray();
            }
            return _Retval;
        }

        /// <summary>
        /// Writes the project's rights and then, unless inDoNotPropagate is set, copies the same
        /// entries to the project's surveys and reports. Propagation runs only if the project write
        /// succeeded.
        /// </summary>
        public bool SetProjectUsers(Guid inProjectID, SOUserOrGroup[] inUserGroup, Boolean inDoNotPropagate, out String outError)
        {
            Boolean _Retval = false;
            outError = String.Empty;

            SOAcessEntryList[] _ACL;
            _Retval = DoSetItemUsers(inProjectID, inUserGroup, out _ACL, out outError);
            if (_Retval && !inDoNotPropagate)
            {
                _Retval = PropagateProjectRights(inProjectID, _ACL, out outError);
            }

            return _Retval;
        }

        /// <summary>
        /// Rebuilds the access list of every project survey and report whose rights are still
        /// default from the entries just written to the project. Items with non-default rights, and
        /// IDs with no external item, are left alone. _Success holds the result of the most recent
        /// SetList call. If the survey lookup fails, _Success stays true and reports are still
        /// processed.
        /// </summary>
        private bool PropagateProjectRights (Guid inProjectID, SOAcessEntryList[] inList, out String outError)
        {
            Boolean _Retval = false;
            Boolean _Success = true;
            outError = String.Empty;

            SOSurvey[] _Surveys;
            SOReport[] _Reports;
            
            if (GetSOSurveysByProjectID(inProjectID, out _Surveys, out outError))
            {
                foreach (SOSurvey _Survey in _Surveys)
                {
                    if (!_Survey.HasNonDefaultRights)
                    {
                        ClientInterface.FileSystem.IExternalItem _ExtItem = STGAPI.GetExternalItemByID(_Survey.STGSurveyID);
                        if (_ExtItem != null)
                        {
                            ClientInterface.Security.IAccessEntryList _SurveyACL = _ExtItem.CreateEntryList();
                            foreach (var _Item in inList)
                            {
                                if (_Item.User != null)
                                {
                                    _SurveyACL.Add(_Item.AccessType, _Item.User);
                                }
                                else
                                {
                                    _SurveyACL.Add(_Item.AccessType, _Item.Group);
                                }
                            }
                            _Success = _ExtItem.SetList(_SurveyACL);
                        }
                    }
                }

                if (_Surveys.Length == 0)
                    _Success = true;
            }

            // Reports are handled only when the survey step left _Success true and the report
            // lookup succeeds. A failed report lookup does not change _Success.
            if (_Success && GetProjectReports(inProjectID, out _Reports, out outError))
            {
                foreach (SOReport _Report in _Reports)
                {
                    if (!_Report.UseNonDefaultRights)
                    {
                        var _ExtItem = STGAPI.GetExternalItemByID(_Report.ID);
                        if (_ExtItem != null)
                        {
                            var _ReportACL = _ExtItem.CreateEntryList();
                            foreach (var _Item in inList)
                            {
                                // A null User marks an entry as a group entry, because
                                // DoSetItemUsers sets only one of User and Group on each entry.
                                if (_Item.User != null)
                                    _ReportACL.Add(_Item.AccessType, _Item.User);
                                else
                                    _ReportACL.Add(_Item.AccessType, _Item.Group);
                            }
                            _Success = _ExtItem.SetList(_ReportACL);
                        }
                    }
                }
            }

            _Retval = _Success;

            return _Retval;
        }

        /// <summary>
        /// Filters the client's projects in memory by project type. A client with no projects of
        /// that type gives an empty array and true; a failed lookup gives null and false.
        /// </summary>
        public bool GetClientProjectsByType(Guid inClientID, eProjectType inType, out SOProject[] outProjects, out String outErrorMessage)
        {
            Boolean _Retval = false;
            outProjects = null;
            SOProject[] _Projects = null;
            if (GetClientProjects(inClientID, out _Projects, out outErrorMessage))
            {
                List<SOProject> _FilteredList = new List<SOProject>();
                foreach (SOProject _Proj in _Projects)
                {
                    if (_Proj.ProjectType == inType)
                        _FilteredList.Add(_Proj);
                }

                outProjects = _FilteredList.ToArray();
                _Retval = true;
            }

            return _Retval;
        }

        /// <summary>
        /// Converts each wire project from the service into an SOProject, in the same order. When
        /// the service returns false without a message, the auth header error is used instead.
        /// </summary>
        public bool GetClientProjects(Guid inClientID, out SOProject[] outProjects, out String outErrorMessage)
        {
            bool _Retval = false;
            outProjects = null;
            outErrorMessage = String.Empty;

            try
            {
                SOProjectWire[] _AllProjects = null;

                if (this.SOMainService.GetClientProjects(inClientID, out _AllProjects, out outErrorMessage))
                {
                    outProjects = new SOProject[_AllProjects.Length];
                    for (Int32 _Index = 0; _Index < _AllProjects.Length; _Index++)
                    {
                        outProjects[_Index] = SOProject.GetSOProject(_AllProjects[_Index]);
                    }

                    _Retval = true;
                }

                if (!_Retval && outErrorMessage == String.Empty)
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
            }
            catch (Exception _Ex)
            {
                outErrorMessage = _Ex.ToString();
            }

            return _Retval;
        }

        /// <summary>
        /// Same flow as GetClientProjects, but the service looks the projects up by location ID.
        /// </summary>
        public bool GetLocationProjects(Int32 inLocationID, out SOProject[] outProjects, out String outErrorMessage)
        {
            bool _Retval = false;
            outProjects = null;
            outErrorMessage = String.Empty;

            try
            {
                SOProjectWire[] _AllProjects = null;

                if (this.SOMainService.GetLocationProjects(inLocationID, out _AllProjects, out outErrorMessage))
                {
                    outProjects = new SOProject[_AllProjects.Length];
                    for (Int32 _Index = 0; _Index < _AllProjects.Length; _Index++)
                    {
                        outProjects[_Index] = SOProject.GetSOProject(_AllProjects[_Index]);
                    }

                    _Retval = true;
                }

                if (!_Retval && outErrorMessage == String.Empty)
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
            }
            catch (Exception _Ex)
            {
                outErrorMessage = _Ex.ToString();
            }

            return _Retval;
        }

        /// <summary>
        /// Lists the SurveyOffice projects stored as external items in the folder. The filter keeps
        /// items of the SurveyOffice external system with external type 0, and their IDs are
        /// resolved through GetProjectsByProjectIDs. An empty folder returns true with an empty
        /// array. A null item collection returns false with a fixed message.
        /// </summary>
        public Boolean GetFolderProjects(ClientInterface.FileSystem.IFolder inFolder, out SOProject[] outProjects, out String outErrorMessage)
        {
            Boolean _Retval = false;
            outProjects = null;
            outErrorMessage = String.Empty;

            try
            {
                Guid[] _ItemIDs = null;
                var _Filter = (ClientInterface.FileSystem.IExternalItemFilter)this.mSTGAPI.CreateFilter(ClientInterface.Base.eFilterType.eftExternalItemFilter);
                    _Filter.ExternalSystem = SurveyToGo.ClientInterface.eExternalSystem.SurveyOffice;
                    _Filter.ExternalTypes = new int[]{0};

                var _Items = inFolder.GetExternalItems(_Filter);
                if (_Items != null)
                {
                    if (_Items.Count > 0)
                    {
                        _ItemIDs = new Guid[_Items.Count];
                        for (int i = 0; i < _Items.Count; i++)
                        {
                            _ItemIDs[i] = _Items[i].ID;
                        }

                        _Retval = GetProjectsByProjectIDs(_ItemIDs, out outProjects, out outErrorMessage);
                    }
                    else
                    {
                        outProjects = new SOProject[0];
                        _Retval = true;
                    }
                }
                else
                {
                    outErrorMessage = "Failed to get external items.";
                }

            }
            catch (Exception _Ex)
            {
                outErrorMessage = _Ex.ToString();
            }

            return _Retval;
        }

        /// <summary>
        /// Returns false when the project ID has no external item.
        /// </summary>
        public Boolean CheckUserHasProjectRead(Guid inProjectID, ClientInterface.Security.IUser inUser)
        {
            ClientInterface.FileSystem.IExternalItem _Item = mSTGAPI.GetExternalItemByID(inProjectID);

            Boolean _Retval = false;
            if (_Item != null)
            {
                // Uses the effective access, so rights the user gets through groups count. Any
                // grant containing READ returns true.
                _Retval = (_Item.GetEffectiveUserAccess(inUser) & SurveyToGo.ClientInterface.eSTGAccessType.READ) != 0;
            }

            return _Retval;
        }

        /// <summary>
        /// Tests only the value returned by GetGroupAccess for this group; any value that includes
        /// the READ flag counts. A missing project item returns false.
        /// </summary>
        public Boolean CheckGroupHasProjectRead(Guid inProjectID, ClientInterface.Security.IGroup inGroup)
        {
            ClientInterface.FileSystem.IExternalItem _Item = mSTGAPI.GetExternalItemByID(inProjectID);

            Boolean _Retval = false;
            if (_Item != null)
            {
                _Retval = (_Item.GetGroupAccess(inGroup) & SurveyToGo.ClientInterface.eSTGAccessType.READ) != 0;
            }

            return _Retval;
        }

        /// <summary>
        /// Returns null when the service finds no client; the service's error text is discarded.
        /// </summary>
        public SOClient GetClientByID(Guid inClientID)
        {
            SOClient _Retval = null;
            String _ErrorMessage;

            SOClientWire _Client = this.mSOMain.Service.GetClientByID(inClientID, out _ErrorMessage);
            if (_Client != null)
            {
                _Retval = SOClient.GetSoClient(_Client);
            }
            return _Retval;
        }

        /// <summary>
        /// Looks up one project through the batch lookup and returns element 0 of the result.
        /// Returns null when the lookup reports failure; its error text is discarded.
        /// </summary>
        public SOProject GetProjectByID(Guid inProject)
        {
            SOProject _Retval = null;
            String _ErrorMessage;

            SOProject[] _Projects;
            if( GetProjectsByProjectIDs(new Guid[]{inProject}, out _Projects, out _ErrorMessage))
                _Retval = _Projects[0];
            
            return _Retval;
        }

    }
}
