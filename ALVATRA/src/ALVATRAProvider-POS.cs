/*
 * Wraps the POS template and template-to-project calls of the provider. GetOrganizationPOSTemplate
 * gathers POSTemplate-type SurveyOffice external items from the whole local store through mSTGAPI
 * and passes their IDs to GetPOSTemplatesByPOSTempalteIDs for the remote fetch. The other three
 * methods go straight to SOMainService to list, insert or delete the links between templates and a
 * project. Each returns a bool and resets its out values before any work, and any exception
 * becomes outErrorMessage through ToString.
 */
using SO.WebServices;
using System;

namespace ALVATRA
{
    public partial class ALVATRAProvider
    {
        /// <summary>
        /// Same lookup as GetFolderPOSTemplates, but it searches every external item in the store
        /// instead of one folder.
        /// </summary>
        public bool GetOrganizationPOSTemplate(out POSTemplate[] outPOSTemplates, out string outErrorMessage)
        {
            // The out values are set before the try, so they are defined on every path; a caught
            // exception leaves outPOSTemplates null and aRet false.
            bool aRet = false;
            outPOSTemplates = null;
            outErrorMessage = string.Empty;

            try
            {
                Guid[] aIDs = null;
                SurveyToGo.ClientInterface.FileSystem.IExternalItemFilter aFilter = (SurveyToGo.ClientInterface.FileSystem.IExternalItemFilter)mSTGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftExternalItemFilter);
                // The filter matches only SurveyOffice items, and its one-element ExternalTypes
                // array limits the search to the POSTemplate type.
                aFilter.ExternalSystem = SurveyToGo.ClientInterface.eExternalSystem.SurveyOffice;
                aFilter.ExternalTypes = new int[] { (int)SurveyToGo.ClientInterface.eExternalItemType.POSTemplate };

                // Null is a failure and an empty collection is a success with an empty array,
                // without calling the service.
                SurveyToGo.ClientInterface.FileSystem.IExternalItems aExternalItemsPOSTemplates = mSTGAPI.FindExternalItems(aFilter);
                if (aExternalItemsPOSTemplates != null)
                {
                    if (aExternalItemsPOSTemplates.Count > 0)
                    {
                        // IDs are copied in collection order, so three found items give a
                        // three-element aIDs with aIDs[0] taken from item 0.
                        aIDs = new Guid[aExternalItemsPOSTemplates.Count];
                        for (int i = 0; i < aExternalItemsPOSTemplates.Count; i++)
                        {
                            aIDs[i] = aExternalItemsPOSTemplates[i].ID;
                        }

                        // Both out values come straight from the helper, so on failure its error
                        // text and null array reach the caller unchanged.
                        aRet = GetPOSTemplatesByPOSTempalteIDs(aIDs, out outPOSTemplates, out outErrorMessage);
                    }
                    else
                    {
                        outPOSTemplates = new POSTemplate[0];
                        aRet = true;
                    }
                }
                else
                {
                    outErrorMessage = "Failed to get external items.";
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// Returns the template-to-project links for a project; on failure an empty service message
        /// is replaced by the auth header's error message.
        /// </summary>
        public bool GetProjectPOSs(Guid inProjectID, out POSProject[] outPOSProjects, out string outErrorMessage)
        {
            bool aRet = false;
            outPOSProjects = null;
            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.POSProjectWire[] aPOSProjectWire = null;
                // The service writes outErrorMessage directly, so any message it gives on failure
                // is kept as it is.
                if (SOMainService.GetPOSProjectsByProjectID(inProjectID, out aPOSProjectWire, out outErrorMessage))
                {
                    // Result length follows the wire array, so a project with no links gives an
                    // empty array and true.
                    outPOSProjects = new POSProject[aPOSProjectWire.Length];
                    for (int i = 0; i < aPOSProjectWire.Length; i++)
                    {
                        outPOSProjects[i] = POSProject.GetPOSProject(aPOSProjectWire[i]);
                    }
                    aRet = true;
                }
                else
                {
                    // The auth header's message replaces only an empty service message, so the
                    // caller always gets some text for a refused call.
                    if (outErrorMessage == string.Empty)
                    {
                        outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception text replaces any message the service had already set.
                outErrorMessage = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// inPOSAttachmentName is not sent to the service; only the template, project and
        /// inSTGAttachID identify the link.
        /// </summary>
        public bool AttachPOSToProject(Guid inPOSID, Guid inProjectID, string inPOSAttachmentName, Guid inSTGAttachID, out POSProject outProjectPOS, out string outErrorMessage)
        {
            bool aRet = false;
            outProjectPOS = null;
            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.POSProjectWire aPOSProjectWire = null;
                if (SOMainService.InsertPOSProject(inPOSID, inProjectID, inSTGAttachID, out aPOSProjectWire, out outErrorMessage))
                {
                    // The returned link is built from the service's wire object, not from the
                    // input IDs.
                    outProjectPOS = POSProject.GetPOSProject(aPOSProjectWire);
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
        /// The link is removed by the attach ID given at attach time, not by template and project
        /// IDs.
        /// </summary>
        public bool DeletePOSToProject(Guid inSTGAttachID, out string outErrorMessage)
        {
            bool aRet = false;
            outErrorMessage = string.Empty;

            try
            {
                // Only the service's return value decides the result; no local store item is
                // removed here.
                if (SOMainService.DeletePOSProjectBySTGAttachID(inSTGAttachID, out outErrorMessage))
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
                // An exception from the service call leaves aRet false and reports the full
                // exception text.
                outErrorMessage = e.ToString();
            }

            return aRet;
        }
    }
}
