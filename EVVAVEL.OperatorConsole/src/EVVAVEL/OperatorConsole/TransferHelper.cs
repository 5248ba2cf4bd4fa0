/*
 * Runs two operator tasks against the survey API and the ALVATRA provider, and every handler
 * depends on Init having been called after construction to fill the provider, API and project
 * fields. The first tab loads surveyor users and groups into checked lists, using each one's
 * current surveyor flag as its check state. Its Update button sends a flip request for each item
 * whose check now differs from that flag, then reloads. The second tab lists surveys that no
 * project holds yet. The operator can bundle the checked surveys into one Simple project under an
 * existing, new or default client, or create one project per survey named after it. Project
 * creation goes through the shared mASProjectData, so the attach and surveyor steps act on the
 * project it last created.
 */
#region Using Directveis

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EVVAVEL.OperatorConsole;
using System.Collections.Generic;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Surveys;
using ALVATRA;
using System.Windows.Forms;
using Lorbenix.GenericLib;
using SurveyToGo.ClientInterface.Instances;

#endregion

namespace EVVAVEL.OperatorConsole
{
    public partial class TransferHelper : Form
    {
        /// <summary>
        /// All four fields stay null until Init runs, so any button clicked before Init fails
        /// inside its handler's catch, or with an unhandled exception where the handler has none.
        /// </summary>
        private ALVATRAProvider mALVATRA = null;
        private ISTGAPI mSTGAPI = null;
        /// <summary>
        /// Holds the project most recently made by CreateProject; DoCreateNewSimpleProject reads
        /// its ProjectID and Project, so creating and populating must happen in that order on this
        /// same instance.
        /// </summary>
        private ASProjectData mASProjectData = null;
        private ASProjectManager mASProjectManager = null;

        #region Form Life Cycle

        /// <summary>
        /// Builds the designer layout only; the API and provider come later through Init.
        /// </summary>
        public TransferHelper()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The manager is created before the data object because ASProjectData is built over it;
        /// calling Init again replaces all four references and drops any project held by the old
        /// mASProjectData.
        /// </summary>
        public void Init(ALVATRAProvider inALVATRA)
        {
            mALVATRA = inALVATRA;
            mSTGAPI = inALVATRA.STGAPI;
            mASProjectManager = new ASProjectManager(inALVATRA);
            mASProjectData = new ASProjectData(mASProjectManager);
        }

        #endregion

        #region Making User/Group IsSurveyor

        /// <summary>
        /// Wraps an IUser so the checked list shows its Name through ToString while keeping the
        /// object for UpdateIsSurveyor; because the list is Sorted, item indexes follow names, not
        /// load order.
        /// </summary>
        private class UserItem 
        {
            private IUser mUser;
            public UserItem(IUser inUser)
            {
                mUser = inUser;
            }

            public IUser IUser
            {
                get { return mUser; }
            }

            public override string ToString()
            {
                return mUser.Name;
            }
        }

        /// <summary>
        /// Group counterpart of UserItem, used the same way by the groups list.
        /// </summary>
        private class GroupItem 
        {
            private IGroup mGroup;
            public GroupItem(IGroup inGroup)
            {
                mGroup = inGroup;
            }

            public IGroup IGroup
            {
                get { return mGroup; }
            }

            public override string ToString()
            {
                return mGroup.Name;
            }
        }
        
        
        /// <summary>
        /// Fills both lists from the API; the check state of each item is the baseline that
        /// UpdateIsSurveyor later diffs against.
        /// </summary>
        private void LoadUsersAndGroups()
        {
            // Each BeginUpdate is paired with an EndUpdate in the finally block, so the lists
            // repaint even when loading throws.
            lstIsSurveyorGroups.BeginUpdate();
            lstIsSurveyorUsers.BeginUpdate();
            Cursor = Cursors.WaitCursor;
            try
            {
                // Both lists are emptied first, so if the group fetch fails the users list stays
                // filled and the groups list stays empty.
                lstIsSurveyorUsers.Items.Clear();
                lstIsSurveyorGroups.Items.Clear();
                string errMsg;
                // A null result is the failure signal; errMsg is thrown into the catch below and
                // shown, and the group fetch is skipped.
                IUsers users = mSTGAPI.UserManager.GetUsers(eUserGroupType.Surveyor, out errMsg);
                if (users != null)
                {
                    foreach (IUser user in users)
                    {
                        // The item's check state is set from the user's current IsSurveyor flag,
                        // so an untouched item always matches its flag.
                        lstIsSurveyorUsers.Items.Add(new UserItem(user), user.IsSurveyor);
                    }
                }
                else
                {
                    throw new Exception(errMsg);
                }

                IGroups groups = mSTGAPI.UserManager.GetGroups(eUserGroupType.Surveyor, out errMsg);
                if (groups != null)
                {
                    foreach (IGroup group in groups)
                    {
                        lstIsSurveyorGroups.Items.Add(new GroupItem(group), group.IsSurveyor);
                    }
                }
                else
                {
                    throw new Exception(errMsg);
                }
            }
            catch(Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
            finally
            {
                Cursor = Cursors.Default;
                lstIsSurveyorUsers.EndUpdate();
                lstIsSurveyorGroups.EndUpdate();
            }
        }

        /// <summary>
        /// Builds both change lists first and sends requests afterwards; an item is sent only when
        /// its check state differs from the IsSurveyor value of the object captured at load.
        /// Example: a user loaded with IsSurveyor true and then unchecked gives isChecked false,
        /// which differs from true, so the update is sent with !true = false.
        /// </summary>
        private void UpdateIsSurveyor()
        {
            List<IUser> usersToUpdate = new List<IUser>();
            List<IGroup> groupsToUpdate = new List<IGroup>();
            
            Cursor = Cursors.WaitCursor;
            try
            {
                for (int i = 0; i < lstIsSurveyorUsers.Items.Count; i++)
                {
                    // Check state is read through CheckedIndices rather than the item itself, one
                    // index at a time across the whole list.
                    bool isChecked = lstIsSurveyorUsers.CheckedIndices.Contains(i);
                    UserItem currUserItem = lstIsSurveyorUsers.Items[i] as UserItem;
                    if (currUserItem.IUser.IsSurveyor != isChecked)
                    {
                        usersToUpdate.Add(currUserItem.IUser);
                    }
                }

                for (int i = 0; i < lstIsSurveyorGroups.Items.Count; i++)
                {
                    bool isChecked = lstIsSurveyorGroups.CheckedIndices.Contains(i);
                    GroupItem currGroupItem = lstIsSurveyorGroups.Items[i] as GroupItem;
                    if (currGroupItem.IGroup.IsSurveyor != isChecked)
                    {
                        groupsToUpdate.Add(currGroupItem.IGroup);
                    }
                }

                // The requests run only after both diff passes; an exception from one request
                // skips the remaining ones and jumps to the catch.
                foreach (IUser user in usersToUpdate)
                {
                    mSTGAPI.UserManager.UpdateUserIsSurveyor(user.ID, user.ExtRefNum, !user.IsSurveyor);
                }

                foreach (IGroup group in groupsToUpdate)
                {
                    mSTGAPI.UserManager.UpdateGroupIsSurveyor(group.ID, group.ExtRefNum, !group.IsSurveyor);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
            finally
            {
                Cursor = Cursors.Default;
                // Reloading in finally re-reads the lists even after a failure and also resets the
                // baseline, so a second Update resends nothing that the reload already reflects.
                LoadUsersAndGroups();
            }
        }

        #endregion

        #region Event Handlers

        private void btnLoadIsSurveyors_Click(object sender, EventArgs e)
        {
            LoadUsersAndGroups();
        }

        /// <summary>
        /// Errors from UpdateIsSurveyor are shown in their own message box inside it, and this
        /// completion message follows either way.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            UpdateIsSurveyor();
            MessageBox.Show("Finish Update");
        }
        #endregion

        #region Making Simple Projects
        
        /// <summary>
        /// Merges the access lists of all given surveys into one project access entry per distinct
        /// user and per distinct group, ORing their access-type flags. Example: a user with
        /// AccessType 1 on one survey and 2 on another ends with 1 | 2 = 3, which is then passed
        /// through AccessTypeToProjectAccess. An empty survey array gives an empty result.
        /// </summary>
        public static SOUserOrGroup[] CreateSOProjectUserOrGroup(ISurvey[] inSurveys)
        {
            Dictionary<string, IUser> usersDic = new Dictionary<string, IUser>();
            Dictionary<string, IGroup> groupsDic = new Dictionary<string, IGroup>();
            // Users and groups are kept in separate maps keyed by ID string, so a user and a group
            // whose ID strings are equal do not merge.
            Dictionary<string, int> tmpProjectAccessUsersDict = new Dictionary<string, int>();
            Dictionary<string, int> tmpProjectAccessGroupsDict = new Dictionary<string, int>();

            foreach (ISurvey survey in inSurveys)
            {
                IAccessList accessList = survey.GetAccessList();
                foreach (IAccessEntry accessEntry in accessList)
                {
                    Dictionary<string, int> tmpProjectAccessDict = null;
                    string tmpKeyID = null;
                    // Any entry whose IsUser is false is handled as a group.
                    if (accessEntry.IsUser)
                    {
                        tmpProjectAccessDict = tmpProjectAccessUsersDict;
                        tmpKeyID = accessEntry.User.ID;
                        // The first IUser object seen for an ID is kept; later entries for that ID
                        // only add flags.
                        if (!usersDic.ContainsKey(tmpKeyID))
                        {
                            usersDic.Add(tmpKeyID, accessEntry.User);
                        }
                    }
                    else
                    {
                        tmpProjectAccessDict = tmpProjectAccessGroupsDict;
                        tmpKeyID = accessEntry.Group.ID;
                        if (!groupsDic.ContainsKey(tmpKeyID))
                        {
                            groupsDic.Add(tmpKeyID, accessEntry.Group);
                        }
                    }

                    if (tmpProjectAccessDict.ContainsKey(tmpKeyID))
                    {
                        tmpProjectAccessDict[tmpKeyID] = tmpProjectAccessDict[tmpKeyID] | (int)accessEntry.AccessType;
                    }
                    else
                    {
                        tmpProjectAccessDict.Add(tmpKeyID, (int)accessEntry.AccessType);
                    }
                }
            }

            // The result lists all users first and then all groups, each in dictionary enumeration
            // order; Added is set true on every entry.
            List<SOUserOrGroup> retVal = new List<SOUserOrGroup>();
            foreach (KeyValuePair<string, int> tmpKeyValue in tmpProjectAccessUsersDict)
            {
                SOUserOrGroup projectAccessItem = new SOUserOrGroup();
                projectAccessItem.Added = true;
                projectAccessItem.AccessType = ALVATRAProvider.AccessTypeToProjectAccess((eSOAccessType)tmpKeyValue.Value);
                projectAccessItem.IsUser = true;
                projectAccessItem.User = usersDic[tmpKeyValue.Key];
                retVal.Add(projectAccessItem);
            }

            foreach (KeyValuePair<string, int> tmpKeyValue in tmpProjectAccessGroupsDict)
            {
                SOUserOrGroup projectAccessItem = new SOUserOrGroup();
                projectAccessItem.Added = true;
                projectAccessItem.AccessType = ALVATRAProvider.AccessTypeToProjectAccess((eSOAccessType)tmpKeyValue.Value);
                projectAccessItem.IsUser = false;
                projectAccessItem.Group = groupsDic[tmpKeyValue.Key];
                retVal.Add(projectAccessItem);
            }
            
            return retVal.ToArray();
        }

        /// <summary>
        /// Collects the surveyors assigned on each survey's default instance, emits one Production
        /// surveyor per distinct user and group, and splits the survey IDs by whether each survey's
        /// own assignment set equals the union. Example: survey A assigns {u1, g1} and B assigns
        /// {u1}; the union is {u1, g1}, so A goes to outSurveyWithDefault and B, with 1 item
        /// against 2, goes to outSurveysWithNonDefault.
        /// </summary>
        public static SOProjectSurveyor[] CreateSOProjectSurveyors(SOProject inProject, ISurvey[] inSurveys, out Guid[] outSurveyWithDefault, out Guid[] outSurveysWithNonDefault)
        {
            Dictionary<string, IUser> tmpUsersDic = new Dictionary<string, IUser>();
            Dictionary<string, IGroup> tmpGroupsDic = new Dictionary<string, IGroup>();
            
            // Maps each survey ID to the keys assigned on it; tmpDefaultSurveyorsList is the union
            // of all keys across users and groups, in first-seen order.
            DicOfList<Guid, string> tmpDefaultSurveyors = new DicOfList<Guid, string>();
            List<string> tmpDefaultUsers = new List<string>();
            List<string> tmpDefaultGroups = new List<string>();
            List<string> tmpDefaultSurveyorsList = new List<string>();
            IInstanceAssignment tmpInstanceAssignments;
            foreach (ISurvey survey in inSurveys)
            {

                // Every survey gets an entry, even one with no assignments, so each input survey
                // lands in one of the two output arrays.
                tmpDefaultSurveyors.Add(survey.ID, new List<string>());
                tmpInstanceAssignments = survey.GetDefaultInstance().GetInstanceAssignments();
                foreach (IAssignedItem assignedUserOrGroup in tmpInstanceAssignments.AssignedSurveyorItems)
                {
                    List<string> tmpUserOrGroupArray = null;
                    string tmpKeyID = null;
                    if (assignedUserOrGroup.IsUser)
                    {
                        tmpUserOrGroupArray = tmpDefaultUsers;
                        tmpKeyID = assignedUserOrGroup.User.ID;
                        if (!tmpUsersDic.ContainsKey(tmpKeyID))
                        {
                            tmpUsersDic.Add(tmpKeyID, assignedUserOrGroup.User);
                        }
                    }
                    else
                    {
                        tmpUserOrGroupArray = tmpDefaultGroups;
                        tmpKeyID = assignedUserOrGroup.Group.ID;
                        if (!tmpGroupsDic.ContainsKey(tmpKeyID))
                        {
                            tmpGroupsDic.Add(tmpKeyID, assignedUserOrGroup.Group);
                        }
                    }

                    // A key enters its per-kind list and the union list only the first time it is
                    // seen, while the per-survey list below records it on every survey that
                    // assigns it.
                    if (!tmpUserOrGroupArray.Contains(tmpKeyID))
                    {
                        tmpUserOrGroupArray.Add(tmpKeyID);
                        tmpDefaultSurveyorsList.Add(tmpKeyID);
                    }
                    tmpDefaultSurveyors.AddToList(survey.ID, tmpKeyID);
                }
            }

            List<SOProjectSurveyor> retVal = new List<SOProjectSurveyor>();

            foreach (string id in tmpDefaultUsers)
            {
                SOProjectSurveyor surveyor = SOProjectSurveyor.CreateProjectSurveyor(inProject);
                surveyor.User = tmpUsersDic[id];
                surveyor.Type = eSOProjectSurveyorType.Production;
                retVal.Add(surveyor);
            }

            foreach (string id in tmpDefaultGroups)
            {
                SOProjectSurveyor surveyor = SOProjectSurveyor.CreateProjectSurveyor(inProject);
                surveyor.Group = tmpGroupsDic[id];
                surveyor.Type = eSOProjectSurveyorType.Production;
                retVal.Add(surveyor);
            }

            List<Guid> tmpSurveysWithDefault = new List<Guid>();
            List<Guid> tmpSurveysWithNonDefault = new List<Guid>();
            // A survey with no assignments matches only when the union is empty as well, which
            // happens only when no survey has assignments.
            foreach (Guid surveyId in tmpDefaultSurveyors.Keys)
            {
                if (ListsAreTheSame(tmpDefaultSurveyors[surveyId], tmpDefaultSurveyorsList))
                {
                    tmpSurveysWithDefault.Add(surveyId);
                }
                else
                {
                    tmpSurveysWithNonDefault.Add(surveyId);
                }
            }
            outSurveysWithNonDefault = tmpSurveysWithNonDefault.ToArray();
            outSurveyWithDefault = tmpSurveysWithDefault.ToArray();
            
            return retVal.ToArray();
        }


        /// <summary>
        /// Returns true only when both lists are non-null, their counts are equal and every element
        /// of left appears in right; order does not matter, and two empty lists count as the same.
        /// </summary>
        private static bool ListsAreTheSame(List<string> left, List<string> right)
        {
            bool retVal = false;
            if (left != null && right != null && left.Count == right.Count)
            {
                retVal = true;
                foreach (string str in left)
                {
                    if (!right.Contains(str))
                    {
                        retVal = false;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Fills the client drop-down and then places two placeholder entries at indexes 0 and 1,
        /// which the create methods test by index to choose between a new client and a default one.
        /// </summary>
        private void LoadOrgClients()
        {
            SOClient[] tmpClients = null;
            ddlSimpleClients.BeginUpdate();
            Cursor = Cursors.WaitCursor;
            try
            {
                ddlSimpleClients.Items.Clear();
                string tmpError;
                if (mALVATRA.GetClients(true, out tmpClients, out tmpError))
                {
                    foreach (SOClient client in tmpClients)
                    {
                        ddlSimpleClients.Items.Add(client);
                    }
                }
                else
                {
                    // A failed fetch still continues below, so the placeholders are inserted and
                    // the drop-down stays usable without real clients.
                    MessageBox.Show(tmpError);
                }

                // Inserting after the clients keeps the placeholders at indexes 0 and 1; the combo
                // box is not Sorted, so they stay there.
                ddlSimpleClients.Items.Insert(0, "<New Client>");
                ddlSimpleClients.Items.Insert(1, "<New Default>");
                ddlSimpleClients.SelectedIndex = 0;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
            finally
            {
                ddlSimpleClients.EndUpdate();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists every non-deleted survey in the folder tree whose ID is not in any project, using
        /// the flat project-survey ID list as the exclusion set; if that fetch fails the list stays
        /// empty.
        /// </summary>
        private void LoadUnBoundSurveys()
        {
            List<Guid> tmpSurveyIDs = new List<Guid>();
            string tmpError = String.Empty;
            Cursor = Cursors.WaitCursor;
            lstSimpleSurveys.BeginUpdate();
            try
            {
                lstSimpleSurveys.Items.Clear();
                Guid[] tmpAlreadyExists;
                if (mALVATRA.GetAllProjectSurveysFlat(out tmpAlreadyExists, out tmpError))
                {
                    tmpSurveyIDs.AddRange(tmpAlreadyExists);
                 
                    List<SurveyItem> tmpSurveys = new List<SurveyItem>();
                    GetAllSurveys(mSTGAPI.RootFolder, tmpSurveys);
                    foreach (SurveyItem surveyItem in tmpSurveys)
                    {
                        if (!tmpSurveyIDs.Contains(surveyItem.ISurvey.ID))
                        {
                            lstSimpleSurveys.Items.Add(surveyItem);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(tmpError);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
            finally
            {
                lstSimpleSurveys.EndUpdate();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// List entry that displays "path - name"; the surveys list is Sorted, so entries order by
        /// folder path first.
        /// </summary>
        private class SurveyItem
        {
            private ISurvey mSurvey;
            private string mPath;
            public SurveyItem(ISurvey inSurvey, string inFolderPath)
            {
                mSurvey = inSurvey;
                mPath = inFolderPath;
            }

            public ISurvey ISurvey
            {
                get
                {
                    return mSurvey; 
                }
            }

            public override string ToString()
            {
                return String.Format("{0} - {1}", mPath, mSurvey.Name);
            }
        }

        /// <summary>
        /// Walks the folder tree depth first, adding each subfolder's surveys before the folder's
        /// own. The filter excludes deleted surveys. An exception anywhere in a folder is
        /// swallowed, so that folder's remaining surveys and subfolders are skipped while
        /// everything already added stays in ioList.
        /// </summary>
        private void GetAllSurveys(IFolder inFolder, List<SurveyItem> ioList)
        {
            try
            {
                string path = inFolder.FullPath;
                ISurveyFilter filter = mSTGAPI.CreateFilter(eFilterType.eftSurvey) as ISurveyFilter;
                filter.Deleted = eFilter.No;
                IFolders tmpFolders = inFolder.GetFolders();
                ISurveys tmpSurveys = inFolder.GetSurveys(filter);
                if (tmpFolders.Count != 0)
                {
                    foreach (SurveyToGo.ClientInterface.FileSystem.IFolder tmpFolder in tmpFolders)
                    {
                        GetAllSurveys(tmpFolder, ioList);
                    }
                }

                if (tmpSurveys.Count != 0)
                {
                    foreach (ISurvey tmpSurvey in tmpSurveys)
                    {
                        ioList.Add(new SurveyItem(tmpSurvey, path));
                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Collects the checked surveys, picks a client by drop-down index, validates the project
        /// name, creates a Simple project and then populates it through DoCreateNewSimpleProject.
        /// Any failed step returns false and leaves the lists unreloaded by the caller. An empty
        /// survey selection is not rejected here.
        /// </summary>
        private bool CreateNewSimpleProject()
        {
            List<ISurvey> tmpSurveysToAdd = new List<ISurvey>();
            string tmpError = String.Empty;
            bool retVal = true;
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (SurveyItem survey in lstSimpleSurveys.CheckedItems)
                {
                    tmpSurveysToAdd.Add(survey.ISurvey);
                }
                SOClient client = null;
                // Index 0 is the "<New Client>" placeholder, which needs a name in the client text
                // box.
                if (ddlSimpleClients.SelectedIndex == 0)
                {
                    if (!String.IsNullOrEmpty(txtSimpleClient.Text.Trim()))
                    {
                        retVal = CreateNewClient(out client);
                    }
                    else
                    {
                        MessageBox.Show("Please enter client name");
                        retVal = false;
                    }
                }
                else if (ddlSimpleClients.SelectedIndex == 1)
                {
                    string tmpClientError;
                    // A null default client falls through to the client != null check below and
                    // makes the method return false.
                    client = mALVATRA.CreateDefault(out tmpClientError);
                }
                else
                {
                    client = ddlSimpleClients.SelectedItem as SOClient;
                }

                // CreateNewClient returning false leaves client null, so both conditions guard the
                // same failure.
                if (retVal && client != null)
                {
                    string tmpProjectName = txtSimpleProject.Text.Trim();
                    if (CheckIfProjectNameIsLegal(client, tmpProjectName, out tmpError))
                    {
                        retVal = CreateProject(client, tmpProjectName, out tmpError);
                    }
                    else
                    {
                        MessageBox.Show(tmpError);
                        retVal = false;
                    }

                }
                else
                {
                    retVal = false;
                }

                if (retVal)
                {
                    // The same mASProjectData that CreateProject just filled is passed on, so the
                    // surveys are attached to the project created here.
                    if (!(retVal = DoCreateNewSimpleProject(mASProjectData, client, tmpSurveysToAdd.ToArray(), out tmpError)))
                    {
                        MessageBox.Show(tmpError);
                    }
                }
            }
            catch (Exception exc)
            {
                retVal = false;
                MessageBox.Show(exc.ToString());
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            return retVal;
        }

        /// <summary>
        /// Works on whatever project inProject currently holds, so CreateProject must have run on
        /// the same ASProjectData first. The static helpers call StaticUtils.ALVATRA, not the
        /// provider passed to Init.
        /// </summary>
        private static bool DoCreateNewSimpleProject(ASProjectData inProject, SOClient inClient, ISurvey[] inSurveys, out string outError)
        {
            bool retVal = true;
            try
            {
                // The steps run in order: project users first, then the split of surveys, the
                // attachment of the surveys with the shared assignment set, then the rest, and
                // finally the surveyor rows. Each step runs only if the previous one succeeded,
                // and outError carries the message of the step that failed.
                SOUserOrGroup[] tmpUsersAndGroups = CreateSOProjectUserOrGroup(inSurveys);
                retVal = StaticUtils.ALVATRA.SetProjectUsers(inProject.ProjectID, tmpUsersAndGroups, true, out outError);

                if (retVal)
                {
                    Guid[] tmpSurveyWithDefault = null;
                    Guid[] tmpSurveysWithNonDefault = null;
                    SOProjectSurveyor[] tmpProjectSurveyors = CreateSOProjectSurveyors(inProject.Project, inSurveys, out tmpSurveyWithDefault, out tmpSurveysWithNonDefault);
                    if (retVal && !AddExistingSurveyToProject(inProject, null, tmpSurveyWithDefault, out outError))
                    {
                        retVal = false;
                    }

                    if (retVal && !AddExistingSurveyToProject(inProject, null, tmpSurveysWithNonDefault, out outError))
                    {
                        retVal = false;
                    }

                    if (retVal && !StaticUtils.ALVATRA.InsProjectSurveyorsWithNoAssignings(tmpProjectSurveyors, out outError))
                    {
                        retVal = false;
                    }
                }
            }
            catch (Exception exc)
            {
                retVal = false;
                outError = exc.ToString();
            }
            
            return retVal;
        }

        /// <summary>
        /// Adds a client named from the trimmed text box, using the same text as its description,
        /// an empty connection string and connection type 0; on failure outClient stays null.
        /// </summary>
        private bool CreateNewClient(out SOClient outClient)
        {
            bool retVal = false;
            SOClient tmpClient = null;
            string tmpError = String.Empty;
            outClient = null;
            string tmpClinetName = txtSimpleClient.Text.Trim();
            string tmpConnString = String.Empty;
            string tmpClientDesc = txtSimpleClient.Text.Trim();
            int tmpClientDataBaseConnectionType = 0;
            if (mALVATRA.AddClient(tmpClinetName, tmpConnString, tmpClientDataBaseConnectionType, String.Empty, tmpClientDesc, out tmpClient, out tmpError))
            {
                outClient = tmpClient;
                retVal = true;
            }

            return retVal;
        }
        
        /// <summary>
        /// Returns true only for a non-empty name that the provider reports as unused under this
        /// client. An empty name or an existing name gives a readable message. A client whose
        /// ClientId equals Guid.Empty is refused without asking the provider and with an empty
        /// message, and a failed check call passes on the provider's message.
        /// </summary>
        private bool CheckIfProjectNameIsLegal(SOClient inClient, string inName, out string outErrorMessage) 
        {
            bool retVal = false; 
            bool tmpExists = false;
            outErrorMessage = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(inName))
                {
                    if (inClient.ClientId != Guid.Empty &&
                        mALVATRA.CheckIfProjectExistByName(inName, inClient.ClientId, out tmpExists, out outErrorMessage))
                    {
                        if(tmpExists)
                        {
                            outErrorMessage = "Project name already exist. Please select a different name.";
                        }
                        else
                        {
                            retVal = true;
                        }
                    }
                }
                else
                {
                    outErrorMessage = "Please insert a Project name.";
                }
            }
            catch (Exception exc)
            {
                outErrorMessage = exc.ToString();
            }
            return retVal;
        }
        
        /// <summary>
        /// Creates the project inside mASProjectData, marks it Simple and saves it; it returns true
        /// only when the save succeeds, while a create failure returns false with the create call's
        /// message.
        /// </summary>
        private bool CreateProject(SOClient inClient, string inName, out string outError)
        {
            bool retVal = false; 
            bool opResult = true;
            outError = string.Empty;
            try
            {
                int tmpPriceTypeValue = -1;
                opResult = mASProjectData.CreateNewProject(inClient.ClientId, inName, String.Empty, tmpPriceTypeValue, 0, out outError);
                
                if (opResult)
                {
                    // The type is set before SaveProjectData so the saved record is already
                    // Simple.
                    mASProjectData.Project.ProjectType = eProjectType.Simple;
                    retVal = mASProjectData.SaveProjectData(out outError);
                }
            }
            catch (Exception exc)
            {
                outError = exc.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// Attaches the surveys listed in inSurveyIDs to the project; DoCreateNewSimpleProject
        /// passes a null survey and calls this once per group of IDs.
        /// </summary>
        private static bool AddExistingSurveyToProject(ASProjectData inProject, ISurvey inSurvey, Guid[] inSurveyIDs, out string outErrorMessage)
        {
            bool retVal = false;
            outErrorMessage = string.Empty;
            try
            {
                 if (StaticUtils.ALVATRA.AttachSurveysToProject(inProject.ProjectID, inSurvey, (SOSurvey)null, -1, -1, -1, inSurveyIDs, out outErrorMessage))
                {
                    retVal = true;
                }
            }
            catch (Exception exc)
            {
                outErrorMessage = exc.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// Surveys are loaded before clients; each loader reports its own errors, so one can fail
        /// while the other still fills.
        /// </summary>
        private void btnSimpleLoadLists_Click(object sender, EventArgs e)
        {
            LoadUnBoundSurveys();
            LoadOrgClients();
        }

        private void btnSimpleUpdate_Click(object sender, EventArgs e)
        {
            // On success both lists are reloaded, so the surveys just attached drop out of the
            // unbound list, and the name boxes are cleared.
            if (CreateNewSimpleProject())
            {
                LoadUnBoundSurveys();
                LoadOrgClients();
                txtSimpleClient.Text = txtSimpleProject.Text = string.Empty;
                MessageBox.Show("Finish Update");
            }
        }

        private void btnSingleSurvey_Click(object sender, EventArgs e)
        {
            if (CreateSingleSurveyProjects())
            {
                LoadUnBoundSurveys();
                LoadOrgClients();
                txtSimpleClient.Text = txtSimpleProject.Text = string.Empty;
                MessageBox.Show("Finish Update");
            }
        }

        /// <summary>
        /// Creates one Simple project per checked survey, named after the survey, and stops at the
        /// first failure while keeping the projects already made. Example: with A, B and C checked
        /// and a project named B already under the client, A is created, B shows the error, C is
        /// never tried, and false is returned so the lists are not reloaded.
        /// </summary>
        private bool CreateSingleSurveyProjects()
        {
            List<ISurvey> tmpSurveysToAdd = new List<ISurvey>();
            string tmpError = String.Empty;
            bool retVal = true;
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (SurveyItem survey in lstSimpleSurveys.CheckedItems)
                {
                    tmpSurveysToAdd.Add(survey.ISurvey);
                }
                SOClient client = null;
                // Client selection works as in CreateNewSimpleProject, so at most one new or
                // default client is made for the whole run.
                if (ddlSimpleClients.SelectedIndex == 0)
                {
                    if (!String.IsNullOrEmpty(txtSimpleClient.Text.Trim()))
                    {
                        retVal = CreateNewClient(out client);
                    }
                    else
                    {
                        MessageBox.Show("Please enter client name");
                        retVal = false;
                    }
                }
                else if (ddlSimpleClients.SelectedIndex == 1)
                {
                    string tmpClientError;
                    client = mALVATRA.CreateDefault(out tmpClientError);
                }
                else
                {
                    client = ddlSimpleClients.SelectedItem as SOClient;
                }

                if (retVal && client != null)
                {
                    foreach (ISurvey item in tmpSurveysToAdd)
                    {
                        string tmpProjectName = item.Name;
                        if (CheckIfProjectNameIsLegal(client, tmpProjectName, out tmpError))
                        {

                            // The assignment stores the result in retVal, so a failed create ends
                            // the loop with false.
                            if (retVal = CreateProject(client, tmpProjectName, out tmpError))
                            {
                                if (!(retVal = DoCreateNewSimpleProject(mASProjectData, client, new ISurvey[] { item }, out tmpError)))
                                {
                                    MessageBox.Show(tmpError);
                                    break;
                                }
                            }
                            else
                            {
                                MessageBox.Show(tmpError);
                                break;
                            }
                        }
                        else
                        {
                            MessageBox.Show(tmpError);
                            retVal = false;
                            break; 
                        }

                    }

                }
                else
                {
                    retVal = false;
                }

            }
            catch (Exception exc)
            {
                retVal = false;
                MessageBox.Show(exc.ToString());
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            return retVal;
        }
        #endregion
        
    }
}
