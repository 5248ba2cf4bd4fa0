/*
 * Wraps the SOMainService web service calls for projects, project data, custom fields, rules,
 * notify groups, handled subjects and location hierarchies in one pattern. Each public wrapper
 * presets its out values to failure, calls the service, converts the returned wire objects into
 * client objects, and returns true only on success, with the error text in an out string. When a
 * call fails without a message, many wrappers fall back to
 * SOMainService.AuthInfoHeaderValue.ErrorMessage, and exceptions in the wrappers are caught and
 * turned into their ToString text. AddProject and DeleteProject pair the service call with an
 * external item in the folder tree, undo the external item step when the service call fails, and
 * prefix the error with the step that failed. Successful add, delete and update calls raise the
 * mProjectAdded, mProjectRemoved and mProjectChanged callbacks.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface;
using SOS = SOServices.Services.SOMain;
namespace ALVATRA
{
    public partial class ALVATRAProvider
    {
        /// <summary>
        /// Fetches the projects for the given IDs and converts each wire object in order, so
        /// outProjects[i] matches outWireObjects[i]. On failure outProjects stays null and the
        /// error comes from the service, or from the auth header when the service gave none.
        /// </summary>
        public bool GetProjectsByProjectIDs(Guid[] inProjectIDs, out SOProject[] outProjects, out string outErrorMessage)
        {
            bool result = false;    //预设Failed。
            outProjects = null;     //预设null.
            outErrorMessage = string.Empty; //预设空字符串

            try 
            {
                SOS.SOProjectWire[] outWireObjects = null; //Nullify before calling Webservices.
                // The service's own error message wins; the auth header message is read only when
                // the service left outErrorMessage empty.
                if (SOMainService.GetProjectsByProjectIDs(inProjectIDs, out outWireObjects, out outErrorMessage))
                {
                    //Convert sucess.
                    outProjects = new SOProject[outWireObjects.Length];
                    // The client array has the same length and order as the wire array.
                    for (int i = 0; i < outWireObjects.Length; i++)
                    {
                        outProjects[i] = SOProject.GetSOProject(outWireObjects[i]);
                    }
                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
   
            }
            catch (Exception ex)
            {
                // If a conversion throws midway, outProjects keeps the partly filled array while
                // the method still returns false.
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Fetches projects and their clients in one call and hands both arrays to GetProjectsData,
        /// which pairs each project with its client. inWithZombies keeps projects for which no
        /// matching client was found.
        /// </summary>
        public bool GetProjectsDataByProjectIDs(Guid[] inProjectIDs, out SOProjectData[] outProjectsData, bool inWithZombies, out string outErrorMessage)
        {
            bool result = false;
            outProjectsData = null;
            outErrorMessage = string.Empty;

            try
            {
                SOS.SOProjectWire[] outProjectsWire;
                SOS.SOClientWire[] outClientsWire;
                if (SOMainService.GetProjectsDataByProjectIDs(inProjectIDs, out outProjectsWire, out outClientsWire, out outErrorMessage))
                {
                    // Result and error now come only from GetProjectsData, which resets
                    // outErrorMessage to empty or sets it to exception text.
                    result = GetProjectsData(outProjectsWire, outClientsWire, inWithZombies, out outProjectsData, out outErrorMessage);
                }
                else
                {
                    if (outErrorMessage == string.Empty)
                    {
                        outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Builds one SOProjectData per project and attaches the first client whose ClientID equals
        /// the project's ClientID, found by a linear scan, so the cost is projects times clients.
        /// Output order follows inProjects. Example: with 3 projects and clients for only the first
        /// two, inWithZombies false gives 2 entries and true gives 3, the third with no client set.
        /// </summary>
        private bool GetProjectsData(SOS.SOProjectWire[] inProjects, SOS.SOClientWire[] inClients, bool inWithZombies, out SOProjectData[] outProjectsData, out string outErrorMessage)
        {
            bool result = false;
            outProjectsData = null;
            outErrorMessage = string.Empty;

            try
            {

                List<SOProjectData> lstProjectData = new List<SOProjectData>();
                SOProjectData tmpData = null;

                for (int i = 0; i < inProjects.Length; i++)
                {
                    tmpData = new SOProjectData();
                    tmpData.SetSOProject(SOProject.GetSOProject(inProjects[i]));
                    for (int x = 0; x < inClients.Length; x++)
                    {
                        // Stops at the first matching ClientID; later clients with the same ID are
                        // ignored.
                        if (inProjects[i].ClientID == inClients[x].ClientID)
                        {
                            tmpData.SetSOClient(SOClient.GetSoClient(inClients[x]));
                            break;
                        }
                    }
                    // Keeps the entry when inWithZombies is true or when a client was attached;
                    // this is the filter that drops projects left without a client.
                    if (inWithZombies || tmpData.SOClient != null)
                    {
                        lstProjectData.Add(tmpData);
                    }
                }
                // An empty inProjects yields an empty array, not null, with result true.
                outProjectsData = lstProjectData.ToArray();
                result = true;
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Defaults inWithZombies to false, so projects without a matching client are left out.
        /// </summary>
        public bool GetOrganizationProjectsData(out SOProjectData[] outProjectsData, out string outErrorMessage)
        {
            return GetOrganizationProjectsData(out outProjectsData, false, out outErrorMessage);
        }
        /// <summary>
        /// Same pairing as GetProjectsDataByProjectIDs, but over the projects and clients the
        /// service returns for the organization through GetProjectsAndClientsData.
        /// </summary>
        public bool GetOrganizationProjectsData(out SOProjectData[] outProjectsData, bool inWithZombies, out string outErrorMessage)
        {
            bool result = false;
            outProjectsData = null;
            outErrorMessage = string.Empty;

            try
            {
                SOS.SOProjectWire[] outProjectsWire = null;
                SOS.SOClientWire[] outClientsWire = null;
                if (SOMainService.GetProjectsAndClientsData(out outProjectsWire, out outClientsWire, out outErrorMessage))
                {
                    result = GetProjectsData(outProjectsWire, outClientsWire, inWithZombies, out outProjectsData, out outErrorMessage);
                }
                else
                {
                    if (outErrorMessage == string.Empty)
                    {
                        outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Lists the organization's projects without client data and converts them in order; error
        /// handling matches GetProjectsByProjectIDs.
        /// </summary>
        public bool GetOrganizationProjects(out SOProject[] outProjects, out string outErrorMessage)
        {
            bool result = false;    //预设Failed。
            outProjects = null;     //预设null.
            outErrorMessage = string.Empty; //预设空字符串



            try
            {
                SOS.SOProjectWire[] outWireObjects = null; //Nulify before calling Webservices.
                if (SOMainService.GetOrganizationProjects(out outWireObjects, out outErrorMessage))
                {
                    //Convert sucess.
                    outProjects = new SOProject[outWireObjects.Length];
                    for (int i = 0; i < outWireObjects.Length; i++)
                    {
                        outProjects[i] = SOProject.GetSOProject(outWireObjects[i]);
                    }
                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }

            
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }       

        /// <summary>
        /// Adds a project with Guid.Empty as client, location -1, an empty description and flags 0.
        /// </summary>
        public bool AddProject(IFolder inFolder, string inProjectName, string[] inAcceptedIPs, string inReferrer, string inExitURL, out SOProject outSOProject, out string outErrorMessage)
        {
            return AddProject(Guid.Empty, inFolder, inProjectName, inAcceptedIPs, inReferrer, inExitURL, -1, string.Empty, 0, out outSOProject, out outErrorMessage);
        }

        /// <summary>
        /// Creates the external item first under a new Guid, then inserts the project with the same
        /// Guid, so both share one ID; if the insert fails, the external item is deleted again. The
        /// local eSTGCISOAPITransaction records how far the steps got, and the finally block uses
        /// it to prefix outErrorMessage. On success LocalUser is also added to the project as a
        /// surveyor, and any failure there is swallowed.
        /// </summary>
        public bool AddProject(Guid inClientID, IFolder inFolder, string inProjectName, string[] inAcceptedIPs, string inReferrer, string inExitURL, int inLocationID, string inDescription, int inProjectFlags, out SOProject outSOProject, out string outErrorMessage)
        {
            bool result = false;
            outSOProject = null;
            outErrorMessage = string.Empty;
            
            // Unkown means finally adds no prefix; it holds at the start and again after success.
            eSTGSOAPITransactionParts eSTGCISOAPITransaction = eSTGSOAPITransactionParts.Unkown;
            try
            {
                SOS.SOProjectWire outSOProjectWire = null;

                //First create an external item.
                Guid guid = System.Guid.NewGuid();
                // Set before CreateNewExternalItem, so a throw here is reported with the 'Failed
                // to add external item.' prefix.
                eSTGCISOAPITransaction = eSTGSOAPITransactionParts.FailedFirstSTGCI;
                // The new Guid becomes both the external item's ID and the project ID passed to
                // InsertProject.
                IExternalItem externalItem = inFolder.CreateNewExternalItem(guid, eExternalSystem.SurveyOffice, 0);
                // A null item is not a throw: the state stays FailedFirstSTGCI, so the caller sees
                // 'Failed to add external item. Failed to create external item.'
                if (externalItem != null)
                {
                    bool inserted;
                    // Catching the insert failure here, not in the outer catch, lets the rollback
                    // below still delete the external item.
                    try
                    {
                        inserted = SOMainService.InsertProject(guid, inProjectName, inAcceptedIPs, inReferrer, inExitURL, inClientID, inLocationID, inDescription, inProjectFlags, out outSOProjectWire, out outErrorMessage);
                    }
                    catch (Exception insertEx)
                    {
                        inserted = false;
                        outErrorMessage = insertEx.ToString();
                    }
                    if (inserted)
                    {
                        // The callback runs before the wire object is converted and gets the
                        // caller's client ID and name, not values returned by the service.
                        if (mProjectAdded != null)
                        {
                            mProjectAdded(inClientID, guid, inProjectName);
                        }

                        // The project object is built from the wire object the insert returned.
                        outSOProject = SOProject.GetSOProject(outSOProjectWire);
                        try
                        {
                            // Adds LocalUser to the new project as a Test or Production surveyor
                            // depending on mSTGAPI.IsSurveyorNodeTestProdMode. Its error text
                            // lands in outErrorMessage while result becomes true, and its
                            // exceptions are ignored so they cannot undo the add.
                            InsProjectSurveyor(outSOProject.ID, LocalUser, null, mSTGAPI.IsSurveyorNodeTestProdMode ? eSOProjectSurveyorType.Test : eSOProjectSurveyorType.Production, 0, out SOProjectSurveyor outSOProjectSurveyor, out outErrorMessage);
                        }
                        catch { }

                        //SO call succsssful , STGCI definitely has a transaction - remove the part flag.
                        eSTGCISOAPITransaction = eSTGSOAPITransactionParts.Unkown; //Make it not a valid flag.
                        result = true;
                    }
                    else
                    {
                        //Failed to insert the project.
                        if (outErrorMessage == string.Empty)
                        {
                            // The auth header message is used only if the insert left no message
                            // of its own.
                            outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                        }

                        //Now we're doing rollback...
                        //The external item was created but the project was not - need to remove the external item.
                        eSTGCISOAPITransaction = eSTGSOAPITransactionParts.FailedSecondSTGCI;
                        // The state is FailedSecondSTGCI while deleting, so if Delete throws, the
                        // outer catch replaces the message and finally prefixes the 'failed to
                        // delete the external item' text.
                        externalItem.Delete();
                        // Rollback finished; finally prefixes 'Failed to add project.' to the
                        // insert error.
                        eSTGCISOAPITransaction = eSTGSOAPITransactionParts.AfterSecondSTGCI;
                    }
                }
                else
                {
                    //Unable to create the external item - thus Add was not successful, and we don't 
                    //need to do a rollback - deleting the external item.
                    outErrorMessage = "Failed to create external item.";
                }
            }
            catch (Exception ex)
            {
                // Replaces any earlier message with the exception text; the finally prefix is
                // still applied after this.
                outErrorMessage = ex.ToString();
            }
            finally
            {
                //Unknown state of failure , needed in all cases: we might fail at the SO and need to rollback - deleting the external item again.
                switch (eSTGCISOAPITransaction)
                {
                    // Reached when CreateNewExternalItem threw or returned null, or a later step
                    // threw before the state was changed.
                    case eSTGSOAPITransactionParts.FailedFirstSTGCI:
                        outErrorMessage = "Failed to add external item. " + outErrorMessage;
                        break;
                    case eSTGSOAPITransactionParts.FailedSecondSTGCI:
                        outErrorMessage = "Succeeded in adding external item, but failed to add project and failed to delete the external item. " + outErrorMessage;
                        break;
                    // Example: InsertProject returns false with message X and Delete works, so the
                    // state ends as AfterSecondSTGCI and the caller sees 'Failed to add project.
                    // X'.
                    case eSTGSOAPITransactionParts.AfterSecondSTGCI:
                        outErrorMessage = "Failed to add project. " + outErrorMessage;
                        break;
                }
            }

            return result;
       }

        /// <summary>
        /// Uses the project's own ClientID and ID.
        /// </summary>
        public bool DeleteProject(SOProject inProject, out string outErrorMessage)
        {
            return DeleteProject(inProject.ClientID, inProject.ID, out outErrorMessage);
        }
        /// <summary>
        /// Runs AddProject's steps in the other order: the external item with the project's ID is
        /// deleted first, then the project. If the project delete fails, an external item with the
        /// same ID, system and type is created again in the same parent folder. The
        /// eSTGCISOAPITransaction state again drives the error prefix in finally.
        /// </summary>
        public bool DeleteProject(Guid inClientID, Guid inProjectID, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;

            eSTGSOAPITransactionParts eSTGCISOAPITransaction = eSTGSOAPITransactionParts.Unkown;
            try
            {

                // A missing external item stops here without calling the service, so this method
                // does not delete a project that has no external item.
                IExternalItem externalItem = mSTGAPI.GetExternalItemByID(inProjectID);
                if (externalItem != null)
                {
                    // Set before Delete, so a throw from Delete gets the 'Failed to delete
                    // external item.' prefix.
                    eSTGCISOAPITransaction = eSTGSOAPITransactionParts.FailedFirstSTGCI;
                    externalItem.Delete();
                    bool deleted;
                    // The local catch keeps a service exception from skipping the recreation of
                    // the external item below.
                    try
                    {
                        deleted = SOMainService.DeleteProject(inProjectID, out outErrorMessage);
                    }
                    catch (Exception deleteEx)
                    {
                        deleted = false;
                        outErrorMessage = deleteEx.ToString();
                    }
                    if (deleted)
                    {
                        if (mProjectRemoved != null)
                        {
                            // Raised with an empty name, since only IDs are known here.
                            mProjectRemoved(inClientID, inProjectID, string.Empty);
                        }
                        result = true;
                    }
                    else
                    {
                        //Failed to delete the project.
                        if (outErrorMessage == string.Empty)
                        {
                            // The auth header message fills in only when the delete call left no
                            // message.
                            outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                        }

                        //Now we're doing rollback...
                        //The External item was deleted but the project was not - need to readd the external item.
                        eSTGCISOAPITransaction = eSTGSOAPITransactionParts.FailedSecondSTGCI;
                        // Reads ID, ExternalSystem, ExternalType and ParentFolder from the deleted
                        // item object, so the recreated item keeps the original ID.
                        externalItem.ParentFolder.CreateNewExternalItem(externalItem.ID, externalItem.ExternalSystem, externalItem.ExternalType);
                        // Recreation finished; finally prefixes 'Failed to delete project.' to the
                        // service error.
                        eSTGCISOAPITransaction = eSTGSOAPITransactionParts.AfterSecondSTGCI;
                    }
                }
                else
                {
                    // No state was set yet, so this message reaches the caller without a prefix.
                    outErrorMessage = string.Format("Failed to find external item. External Item ID [{0}]", inProjectID.ToString());
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            finally
            {
                //Unknown state of failure.
                switch (eSTGCISOAPITransaction)
                {
                    // Reached when deleting the external item threw, or a later step threw before
                    // the state was changed.
                    case eSTGSOAPITransactionParts.FailedFirstSTGCI:
                        outErrorMessage = "Failed to delete external item. " + outErrorMessage;
                        break;
                    case eSTGSOAPITransactionParts.FailedSecondSTGCI:
                        outErrorMessage = "Succeeded in deleting external item, but failed to delete project and failed to delete the external item. " + outErrorMessage;
                        break;
                    case eSTGSOAPITransactionParts.AfterSecondSTGCI:
                        outErrorMessage = "Failed to delete project. " + outErrorMessage;
                        break;
                }
            }

        
            return result;
        }


        /// <summary>
        /// Sends every field of inSOProject, so the service receives the object's current value for
        /// each of them.
        /// </summary>
        public bool UpdateProject(SOProject inSOProject, out string outErrorMessage)
        {
            return UpdateProject(inSOProject.ID, inSOProject.ProjectName, inSOProject.AcceptedIPs, inSOProject.Referrer, inSOProject.ExitURL, inSOProject.ClientID, inSOProject.LocationID,
                            inSOProject.Description, inSOProject.Flags, out outErrorMessage);
        }

        /// <summary>
        /// Updates the project with no external item step; mProjectChanged fires only when the
        /// service reports success.
        /// </summary>
        public bool UpdateProject(Guid inProjectID, string inName, string[] inAcceptedIPs, string inReferrer, string inExitURL, Guid inClientID, int inLocationID, string inDescription, int inProjectFlags, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;

          

            try
            {
                result = SOMainService.UpdateProject(inProjectID, inName, inAcceptedIPs, inReferrer, inExitURL, inClientID, inLocationID, inDescription, inProjectFlags, out outErrorMessage);
                if (!result)
                {
                    if (outErrorMessage == string.Empty)
                    {
                        outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
                else
                {
                    if (mProjectChanged != null)
                    {
                        // The callback gets the caller's client ID and name as passed in.
                        mProjectChanged(inClientID, inProjectID, inName);
                    }
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }


            return result;
        }

        /// <summary>
        /// Returns true whenever the availability check ran without throwing, and outExist carries
        /// the answer. A false from CheckProjectNamesAviability means the name is not available for
        /// inClientID, so outExist becomes true. A false return therefore means the check threw,
        /// not that the name exists.
        /// </summary>
        public bool CheckIfProjectExistByName(string inName, Guid inClientID, out bool outExist, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;
            outExist = false;
            try {
                if (!SOMainService.CheckProjectNamesAviability(inName, inClientID, out outErrorMessage)) {
                    outExist = true;
                }
                result = true;
            }
            catch (Exception ex) {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// outError is set only by the service call or the catch; when the service returns false,
        /// outSampleDef stays null and no auth header fallback is applied.
        /// </summary>
        public bool GetProjectCurrentSampleDefintion(Guid inProjectID, out SOProjectSampleDefinition outSampleDef, out string outError)
        {
            bool result = false;
            outSampleDef = null;
            try {
                SOS.SOProjectSampleDefinitionWire theWireOut;
                if (SOMainService.GetProjectCurrentSampleSetting(inProjectID, out theWireOut, out outError))
                {
                    outSampleDef = new SOProjectSampleDefinition(theWireOut);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Writes the sample definition only when it is dirty. A clean definition counts as success
        /// without a call, and a null one returns false with an empty error.
        /// </summary>
        public bool SetProjectCurrentSampleDefinition(Guid inProjectID, SOProjectSampleDefinition ioSampleDef, out string outError)
        {
            bool result = false;
            outError = string.Empty;
            try {
            if (ioSampleDef != null) {
                if (ioSampleDef.IsDirty) {
                        int outID;
                    // outID from the service is copied into ioSampleDef right after the call,
                    // whatever result holds.
                    result = SOMainService.SetProjectCurrentSampleSetting(inProjectID, ioSampleDef.GetWire(), out outID, out outError);

                        //When project is new, the ID is set by the STG and not by the SO.
                        ioSampleDef.SetID(outID);
                    }
                    else {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Converts the project's custom fields in service order. On a false service result the
        /// service's message is always replaced by the auth header message.
        /// </summary>
        public bool GetProjectCustomFields(Guid inProjectID, out SOProjectCustomFields[] outSOProjectCustomFields, out string outErrorMessage)
        {
            bool result = false;

            outSOProjectCustomFields = null;
            outErrorMessage = string.Empty;


            try
            {
                SOS.SOProjectCustomFieldsWire[] outWireObjects = null;
                if (SOMainService.GetProjectCustomFields(inProjectID, out outWireObjects, out outErrorMessage))
                {
                    //Convert sucess.
                    outSOProjectCustomFields = new SOProjectCustomFields[outWireObjects.Length];
                    for (int i = 0; i < outWireObjects.Length; i++)
                    {
                        outSOProjectCustomFields[i] = SOProjectCustomFields.GetSOProjectCustomFields(outWireObjects[i]);
                    }
                    result = true;
                }
                else
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// A null inSOProjectCustomFields is sent as a zero-length wire array instead of null.
        /// </summary>
        public bool SetProjectCustomFields(Guid inProjectID, SOProjectCustomFields[] inSOProjectCustomFields, out string outErrorMessage)
        {
            bool result = false;

            outErrorMessage = string.Empty;

            try
            {
                SOS.SOProjectCustomFieldsWire[] theWireObjects = new SOS.SOProjectCustomFieldsWire[inSOProjectCustomFields == null ? 0 : inSOProjectCustomFields.Length];

                for (int i = 0; i < theWireObjects.Length; i++)
                {
                    theWireObjects[i] = SOProjectCustomFields.GetSOProjectCustomFieldsWire(inSOProjectCustomFields[i]);
                }
                result = SOMainService.SetProjectCustomFields(inProjectID, theWireObjects, out outErrorMessage);
                // The auth header message fills in only when the service gave no message of its
                // own.
                if (!result && outErrorMessage == string.Empty)
                {
                   outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }

            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Flattens custom fields into a search list. Each ungrouped field becomes its own entry,
        /// while each distinct Group name becomes a single entry flagged IsGroup, which takes
        /// IsList and TranTabID from the first field seen in that group. Example: fields A (no
        /// group), B (group G) and C (group G) give two entries, A and G, with G's flags taken from
        /// B. Entries keep the order of first appearance.
        /// </summary>
        public bool GetProjectSearchByFields(Guid inProjectID, out SOSimpleCustomField[] outSOSimpleCustomFields, out string outErrors)
        {
            bool result = false;

            outSOSimpleCustomFields = null;
            outErrors = string.Empty;

            try
            {
                SOSimpleCustomField tmpItem = null;
                List<SOSimpleCustomField> lstSearchByFields = new List<SOSimpleCustomField>();
                List<string> lstGroup = new List<string>();
                SOProjectCustomFields[] outProjectCustomFields = null;
                bool flagAdd = false;
                // Errors from GetProjectCustomFields pass through unchanged in outErrors.
                if (GetProjectCustomFields(inProjectID, out outProjectCustomFields, out outErrors)) {
                    foreach (SOProjectCustomFields fld in outProjectCustomFields)
                    {
                        tmpItem = new SOSimpleCustomField();
                        flagAdd = false;
                        if (string.IsNullOrEmpty(fld.Group))
                        {
                            tmpItem.Name = fld.Name;
                            tmpItem.IsGroup = false;
                            flagAdd = true;
                        }
                        else
                        {
                            // lstGroup records the groups already added, so later fields of the
                            // same group add no entry.
                            if (!lstGroup.Contains(fld.Group))
                            {
                                lstGroup.Add(fld.Group);
                                tmpItem.Name = fld.Group;
                                tmpItem.IsGroup = true;
                                flagAdd = true;
                            }
                        }
                        if (flagAdd)
                        {
                            // A field counts as a list if either flag is set; the
                            // non-short-circuit OR on bools gives the same result as ||.
                            tmpItem.IsList = fld.SelectFromList | fld.SelectFromFixedList;
                            tmpItem.TranTabID = fld.TranTabID;
                            lstSearchByFields.Add(tmpItem);
                        }
                    }
                    outSOSimpleCustomFields = lstSearchByFields.ToArray();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }

            return result;

        }

        /// <summary>
        /// Uploads the raw bytes as the project's assembly; there is no auth header fallback for
        /// the error.
        /// </summary>
        public bool SetProjectRulesAssembly(Guid inProjectID, byte[] inData, out string outErrors)
        {
            bool result = false;
            outErrors = string.Empty;
            try
            {
                result = SOMainService.SetProjectAssembly(inProjectID, inData, out outErrors);
            }
            catch (Exception ex) {
                outErrors = ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// Builds a rule bound to inProjectID and LocalUser.Name; nothing is sent to the service
        /// here.
        /// </summary>
        public SOProjectRule CreateRule(Guid inProjectID)
        {
            SOProjectRule newRule = new SOProjectRule();
            newRule.SetProjectID(inProjectID, LocalUser.Name);
            return newRule;
        }

        /// <summary>
        /// Sends the full rule list in array order. Each rule's wire Order is overwritten with its
        /// index (0, 1, 2 and so on) and ProjectID with inProjectID, so the array position and the
        /// given project win over what the rule objects carry. A null inRules returns false without
        /// a call.
        /// </summary>
        public bool SetProjectRules(Guid inProjectID, SOProjectRule[] inRules, out string outErrors)
        {
            bool result = false;
            SOS.ProjectRulesWire[] rulesWires = null;
            outErrors = string.Empty;
            try
            {
                if (inRules != null)
                {
                    int order = 0;
                    rulesWires = new SOS.ProjectRulesWire[inRules.Length];
                    for (int i = 0; i < inRules.Length; i++)
                    {
                        rulesWires[i] = inRules[i].GetWireObject();
                        rulesWires[i].Order = order++;
                        rulesWires[i].ProjectID = inProjectID;
                    }
                    result = SOMainService.SetProjectRules(inProjectID, rulesWires, out outErrors);
                }
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// Converts the rules in the order returned; a false service result replaces its message
        /// with the auth header message.
        /// </summary>
        public bool GetProjectRules(Guid inProjectID, out SOProjectRule[] outSOProjectRules, out string outErrorMessage)
        {
            bool result = false;

            outSOProjectRules = null;
            outErrorMessage = string.Empty;
            try
            {
                SOS.ProjectRulesWire[] outWireObjects = null;
                if (SOMainService.GetProjectRules(inProjectID, out outWireObjects, out outErrorMessage))
                {
                    //Convert sucess.
                    outSOProjectRules = new SOProjectRule[outWireObjects.Length];
                    for (int i = 0; i < outWireObjects.Length; i++)
                    {
                        outSOProjectRules[i] = SOProjectRule.GetSOProjectRules(outWireObjects[i]);
                    }
                    result = true;
                }
                else
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

 
        /// <summary>
        /// inIgnoreDefault is sent as the integer 2 when true and 0 when false.
        /// </summary>
        public bool GetClientNotifyGroups(Guid inClientID, bool inIgnoreDefault, out SONotifyGroup[] outSONotifyGroups, out string outErrorMessage)
        {
            bool result = false;

            outSONotifyGroups = null;
            outErrorMessage = string.Empty;


            try
            {
                SOS.NotifyGroupWire[] outWireObjects = null;
                if (SOMainService.GetClientNotifyGroups(inClientID, inIgnoreDefault ? 2 : 0, out outWireObjects, out outErrorMessage))
                {
                    //Convert sucess.
                    outSONotifyGroups = new SONotifyGroup[outWireObjects.Length];
                    for (int i = 0; i < outWireObjects.Length; i++)
                    {
                        outSONotifyGroups[i] = SONotifyGroup.GetSONotifyGroup(outWireObjects[i]);
                    }
                    result = true;
                }
                else
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }        

        /// <summary>
        /// On a false result the service's message is always replaced by the auth header message.
        /// </summary>
        public bool RemoveNotifyGroupByIDs(int[] ids, out string outErrorMessage) 
        {
            bool result = false;

            outErrorMessage = string.Empty;              


            try
            {
                if (SOMainService.RemoveNotifyGroupByIDs(ids, out outErrorMessage))
                {
                    result = true;
                }
                else
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Converts every group before the call; a null array throws inside try and is reported
        /// through the catch.
        /// </summary>
        public bool UpdateNotifyGroups(SONotifyGroup[] inNotifyGroups, out string outErrorMessage)
        {
            bool result = false;

            outErrorMessage = string.Empty;


            try
            {
                SOS.NotifyGroupWire[] theWireObjects = new SOS.NotifyGroupWire[inNotifyGroups.Length];
                for (int i = 0; i < inNotifyGroups.Length; i++)
                {
                    theWireObjects[i] = SONotifyGroup.GetNotifyGroupWire(inNotifyGroups[i]);
                }
                if (SOMainService.UpdateNotifyGroups(theWireObjects, out outErrorMessage))
                {
                    result = true;
                }
                else
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Converts the key-to-group dictionary to wire pairs and sends them; outErrors comes only
        /// from the service or the catch, with no auth header fallback.
        /// </summary>
        public bool UpdateHierarchyNotifyDefaultGroup(System.Guid inProjectID, int inHiearchyID, Dictionary<string, SONotifyGroup> inHashedDefaultGroups, out string outErrors)
        {
            bool result = false;
            try
            {
                // A null dictionary throws during conversion and lands in the catch.
                SOS.StringNotifyGroupPair[] pairs = ToStringNotifyGroupPair(inHashedDefaultGroups);
                result = SOMainService.UpdateHierarchyNotifyDefaultGroup(inProjectID, inHiearchyID, pairs, out outErrors);
            }
            catch (System.Exception ex)
            {
                outErrors = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Returns the key-to-notify-group map as pairs in the service's order.
        /// </summary>
        public bool GetProjectHierarchyNotifyGroups(System.Guid inProjectID, int hierarchyId, out KeyValuePair<string, int>[] outHierarchyKey2NotifyGroup, out string outErrorMessage)
        {
            bool result = false;

            outErrorMessage = string.Empty;
            outHierarchyKey2NotifyGroup = null;

            try
            {
                SOS.StringIntPair[] wire;
                if (SOMainService.GetProjectHierarchyNotifyGroups(inProjectID, hierarchyId, out wire, out outErrorMessage))
                {
                    outHierarchyKey2NotifyGroup = FromStringIntPair(wire);
                    result = true;
                }
                else
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Sends the pairs to remove; on a false result the auth header message replaces the
        /// service's message.
        /// </summary>
        public bool RemoveProjectHierarchyGroup(System.Guid inProjectID, int hierarchyId, KeyValuePair<string, int>[] inHierarchyKey2NotifyGroup, out string outErrorMessage)
        {
            bool result = false;

            outErrorMessage = string.Empty;

            try
            {
                // Conversion runs inside try, so a null array is reported through outErrorMessage.
                SOS.StringIntPair[] wire = ToStringIntPair(inHierarchyKey2NotifyGroup);
                if (SOMainService.RemoveProjectHierarchyGroup(inProjectID, hierarchyId, wire, out outErrorMessage))
                {
                    result = true;
                }
                else
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Same shape as RemoveProjectHierarchyGroup, but calls UpdateHierarchyNotifyGroup.
        /// </summary>
        public bool UpdateHierarchyNotifyGroup(System.Guid inProjectID, int hierarchyId, KeyValuePair<string, int>[] inHierarchyKey2NotifyGroup, out string outErrorMessage)
        {
            bool result = false;

            outErrorMessage = string.Empty;

            try
            {
                SOS.StringIntPair[] wire = ToStringIntPair(inHierarchyKey2NotifyGroup);
                if (SOMainService.UpdateHierarchyNotifyGroup(inProjectID, hierarchyId, wire, out outErrorMessage))
                {
                    result = true;
                }
                else
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Copies Key and Value pair by pair in order; a null input throws.
        /// </summary>
        private static KeyValuePair<string, int>[] FromStringIntPair(SOS.StringIntPair[] inPairs)
        {
            KeyValuePair<string, int>[] result = new KeyValuePair<string, int>[inPairs.Length];
            for (int i = 0; i < inPairs.Length; i++)
            {
                result[i] = new KeyValuePair<string, int>(inPairs[i].Key, inPairs[i].Value);
            }
            return result;
        }
        /// <summary>
        /// Builds a new wire pair for each KeyValuePair, keeping order and length.
        /// </summary>
        private static SOS.StringIntPair[] ToStringIntPair(KeyValuePair<string, int>[] inHierarchyKey2NotifyGroup)
        {

            SOS.StringIntPair[] result = new SOS.StringIntPair[inHierarchyKey2NotifyGroup.Length];
            for (int i = 0; i < inHierarchyKey2NotifyGroup.Length; i++)
            {
                result[i] = new SOS.StringIntPair();
                result[i].Key = inHierarchyKey2NotifyGroup[i].Key;
                result[i].Value = inHierarchyKey2NotifyGroup[i].Value;
            }
            return result;
        }

        /// <summary>
        /// Dictionary enumeration order sets the order of the pairs; i tracks the slot because
        /// foreach gives no index.
        /// </summary>
        private static SOS.StringNotifyGroupPair[] ToStringNotifyGroupPair(Dictionary<string, SONotifyGroup> inHashedDefaultNotifyGroups)
        {
            SOS.StringNotifyGroupPair[] result = new SOS.StringNotifyGroupPair[inHashedDefaultNotifyGroups.Count];
            int i = 0;
            foreach (KeyValuePair<string, SONotifyGroup> kv in inHashedDefaultNotifyGroups)
            {
                result[i] = new SOS.StringNotifyGroupPair();
                result[i].Key = kv.Key;
                result[i].Value = SONotifyGroup.GetNotifyGroupWire(kv.Value);
                i++;
            }
            return result;
        }
        
        /// <summary>
        /// Clears the handled flag for one subject and, only after the service succeeds, records a
        /// custom action history entry through STGAPI with the caller's subject status. If the
        /// history call throws, result stays true while outErrors holds the exception text.
        /// </summary>
        public bool DelHandledSubject(System.Guid inProjectID, int inSubjectID, int inSubjectStatus, out string outErrors)
        {
            bool result = false;

            outErrors = string.Empty;
            // Action name written into the history entry.
            string ACTION_NAME_SUBJECT_HANDLED = "Clearing Subject Handled Flag";

            try
            {
                result = SOMainService.DelHandledSubjectBySubjectID(inProjectID, inSubjectID, out outErrors);
                if (result)
                {
                    STGAPI.InsSubjectCustomActionHistory(inSubjectID, ACTION_NAME_SUBJECT_HANDLED, inSubjectStatus, string.Empty);
                }
                else if (outErrors == string.Empty)
                {
                    outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }

            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }

            return result;
        }
        /// <summary>
        /// outWhen starts as a fixed placeholder date but is replaced by the service's out value.
        /// On success it is converted with DateTime.ToLocalTime, which treats a value of
        /// Unspecified kind as UTC.
        /// </summary>
        public bool GetIsHandledSubject(System.Guid inProjectID, int inSubjectID, out bool outIsHandled, out DateTime outWhen, out string outErrorMessage)
        {
            bool result = false;

            outErrorMessage = string.Empty;
            outIsHandled = false;
            outWhen = new DateTime(1900, 01, 01);

            try
            {
                result = SOMainService.GetIsHandledSubject(inProjectID, inSubjectID, out outIsHandled, out outWhen, out outErrorMessage);
                if (result)
                {
                    outWhen=outWhen.ToLocalTime();
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }

            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Marks all given subjects as handled in one call; the auth header message fills in only
        /// when the service gave none.
        /// </summary>
        public bool SetHandledSubjects(System.Guid inProjectID, int[] inSubjectIDs, out string outErrorMessage)
        {
            bool result = false;

            outErrorMessage = string.Empty;         

            try
            {
                result = SOMainService.SetHandledSubjects(inProjectID, inSubjectIDs, out outErrorMessage);
                if (!result && outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }

            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// outUnHandledSubjects is whatever array the service returns; it stays null if the call
        /// throws.
        /// </summary>
        public bool GetUnHandledSubjects(System.Guid inProjectID, out int[] outUnHandledSubjects, out string outErrorMessage)
        {
            bool result = false;

            outUnHandledSubjects = null;
            outErrorMessage = string.Empty;

            try
            {
                result = SOMainService.GetUnHandledSubjects(inProjectID, out outUnHandledSubjects, out outErrorMessage);
                if (!result && outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }

            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Loads the project's hierarchies with GetProjectHierarchies, then builds one
        /// SOLocationHierarchy per hierarchy through GetLocationHierarchy. The first failure stops
        /// the loop and leaves outLocationData null, so callers get all hierarchies or none.
        /// </summary>
        public bool GetProjectHierarchyData(System.Guid inProjectID, bool inWithTranslation, bool inWithExtra, bool inWithOrderedAsFlat, out SOLocationHierarchy[] outLocationData, out string outError)
        {
            bool result = false;
            outLocationData = null;

            SOHierarchy[] hierarchies;
            List<SOLocationHierarchy> lstLoxHierarchies = new List<SOLocationHierarchy>();
            try
            {

                // If GetProjectHierarchies fails, result stays false and its error is returned as
                // is.
                if (GetProjectHierarchies(inProjectID, true, out hierarchies, out outError))
                {
                    result = true;
                    SOLocationHierarchy loxHierarchy;
                    foreach (SOHierarchy hierarchy in hierarchies)
                    {
                        // Passes false and null in place of user hierarchy wires, unlike the
                        // ForUser and ForGroup variants, which pass true and wires from
                        // GetUserHierarchy.
                        if (GetLocationHierarchy(false, null, hierarchy, inWithTranslation, inProjectID, inWithExtra, inWithOrderedAsFlat, out loxHierarchy, out outError))
                        {
                            lstLoxHierarchies.Add(loxHierarchy);
                        }
                        else
                        {
                            // One failed hierarchy fails the whole call; outError holds that
                            // hierarchy's error.
                            result = false;
                            break;
                        }
                    }
                    if (result)
                    {
                        outLocationData = lstLoxHierarchies.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception discards partial results: outLocationData stays null and result is
                // forced false even if it had already been set true.
                outError = ex.ToString();
                result = false;
            }

            return result;
        }
        

        /// <summary>
        /// Works like GetProjectHierarchyData, but passes the wires from GetUserHierarchy for
        /// inUserID, called with false, and turns off the extra and ordered-as-flat options.
        /// </summary>
        public bool GetProjectHierarchyDataForUser(System.Guid inProjectID, string inUserID, bool inWithTranslation, out SOLocationHierarchy[] outLocationData, out string outError)
        {
            bool result = false;
            outLocationData = null;

            SOHierarchy[] hierarchies;
            List<SOLocationHierarchy> lstLoxHierarchies = new List<SOLocationHierarchy>();
            try
            {

                if (GetProjectHierarchies(inProjectID, true, out hierarchies, out outError))
                {
                    result = true;
                    SOLocationHierarchy loxHierarchy;
                    SOS.UserHierarchyWire[] wireHierarchies;
                    foreach (SOHierarchy hierarchy in hierarchies)
                    {
                        // Fills wireHierarchies before each GetLocationHierarchy call; the
                        // outError set here is replaced by the one GetLocationHierarchy returns.
                        SOMainService.GetUserHierarchy(inUserID, false, out wireHierarchies, out outError);
                        if (GetLocationHierarchy(true, wireHierarchies, hierarchy, inWithTranslation, inProjectID, false, false, out loxHierarchy, out outError))
                        {
                            lstLoxHierarchies.Add(loxHierarchy);
                        }
                        else
                        {
                            result = false;
                            break;
                        }
                    }
                    if (result)
                    {
                        outLocationData = lstLoxHierarchies.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
                result = false;
            }

            return result;
        }


        /// <summary>
        /// Same as GetProjectHierarchyDataForUser except that GetUserHierarchy gets true as its
        /// second argument; inUserID is passed unchanged.
        /// </summary>
        public bool GetProjectHierarchyDataForGroup(System.Guid inProjectID, string inUserID, bool inWithTranslation, out SOLocationHierarchy[] outLocationData, out string outError)
        {
            bool result = false;
            outLocationData = null;


            SOHierarchy[] hierarchies;
            List<SOLocationHierarchy> lstLoxHierarchies = new List<SOLocationHierarchy>();
            try
            {

                if (GetProjectHierarchies(inProjectID, true, out hierarchies, out outError))
                {
                    result = true;
                    SOLocationHierarchy loxHierarchy;
                    SOS.UserHierarchyWire[] wireHierarchies;
                    foreach (SOHierarchy hierarchy in hierarchies)
                    {
                        // Called with true here, where the ForUser variant passes false; the wires
                        // go straight into GetLocationHierarchy.
                        SOMainService.GetUserHierarchy(inUserID, true, out wireHierarchies, out outError);
                        if (GetLocationHierarchy(true, wireHierarchies, hierarchy, inWithTranslation, inProjectID, false, false, out loxHierarchy, out outError))
                        {
                            lstLoxHierarchies.Add(loxHierarchy);
                        }
                        else
                        {
                            result = false;
                            break;
                        }
                    }
                    if (result)
                    {
                        outLocationData = lstLoxHierarchies.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
                result = false;
            }

            return result;

        }
    }

}
