/*
 * Manages POS templates that exist in two places at once: a record held by the SOMainService web
 * service, and a matching external item with the same Guid kept in a folder through the mSTGAPI
 * client. Reads turn each POSTemplateWire returned by the service into a POSTemplate. The folder
 * read first collects the IDs of the folder's matching external items and then asks the service
 * for those IDs. Add and delete change the folder side first and the service side second, undoing
 * the first step when the second does not succeed. A local transaction-part value records how far
 * they got, so the finally block can prefix the error message. Methods report success as a bool
 * and pass error text out, and exceptions caught in their try blocks become that text.
 */
using SO.WebServices;
using System;

using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Security;

namespace ALVATRA
{
    public partial class ALVATRAProvider
    {
        /// <summary>
        /// Fetches the templates for the given IDs and builds one POSTemplate per wire object.
        /// GetFolderPOSTemplates calls it once it has collected a folder's IDs.
        /// </summary>
        private bool GetPOSTemplatesByPOSTempalteIDs(Guid[] inPOSTemplateIDs, out POSTemplate[] outPOSTemplates, out string outErrorMessage)
        {
            bool aRet = false;
            outPOSTemplates = null;
            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.POSTemplateWire[] aPOSTemplates = null;

                if (SOMainService.GetPOSTemplatesByPOSTemplateIDs(inPOSTemplateIDs, out aPOSTemplates, out outErrorMessage))
                {
                    // The output is sized from the service result, not from inPOSTemplateIDs, so
                    // IDs the service does not return are simply absent. For example, asking for 3
                    // IDs and getting back 2 wire objects yields 2 templates.
                    outPOSTemplates = new POSTemplate[aPOSTemplates.Length];
                    for (int i = 0; i < aPOSTemplates.Length; i++)
                    {
                        outPOSTemplates[i] = POSTemplate.GetPOSTemplate(aPOSTemplates[i]);
                    }
                    aRet = true;
                }
                else
                {
                    // The service can fail without filling its own message. In that case the error
                    // text from the authentication header is passed out instead.
                    if (outErrorMessage == string.Empty)
                    {
                        outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one thrown while converting a wire object, is returned
                // as its full ToString text with false. outPOSTemplates may then be an array that
                // is only partly filled.
                outErrorMessage = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// Lists one project's templates straight from the service by project ID. Unlike the ID
        /// lookup above, it has no fallback to the authentication header, so a failed call with no
        /// message leaves outErrorMessage empty.
        /// </summary>
        public bool GetProjectPOSTemplates(Guid inProjectID, out POSTemplate[] outPOSTemplates, out string outErrorMessage)
        {
            bool aRet = false;
            outPOSTemplates = null;
            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.POSTemplateWire[] aPOSTemplates = null;

                if (SOMainService.GetPOSTemplatesByProjectID(inProjectID, out aPOSTemplates, out outErrorMessage))
                {
                    outPOSTemplates = new POSTemplate[aPOSTemplates.Length];
                    for (int i = 0; i < aPOSTemplates.Length; i++)
                    {
                        outPOSTemplates[i] = POSTemplate.GetPOSTemplate(aPOSTemplates[i]);
                    }
                    aRet = true;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// Collects the IDs of the POS-template external items stored in inFolder and resolves them
        /// all through the service in a single request.
        /// </summary>
        public bool GetFolderPOSTemplates(IFolder inFolder, out POSTemplate[] outPOSTemplates, out string outErrorMessage)
        {
            bool aRet = false;
            outPOSTemplates = null;
            outErrorMessage = string.Empty;

            try
            {
                Guid[] aIDs = null;

                // The filter limits the folder query to the external-system and POS-template
                // item-type values set below. Items of other types in the folder are left out.
                IExternalItemFilter aFilter = (IExternalItemFilter)mSTGAPI.CreateFilter(eFilterType.eftExternalItemFilter);
                aFilter.ExternalSystem = eExternalSystem.SurveyOffice;
                aFilter.ExternalTypes = new int[] { (int)eExternalItemType.POSTemplate };

                IExternalItems aExternalItemsPOSTemplates = inFolder.GetExternalItems(aFilter);
                // A null collection counts as a failure, while an empty one counts as a success.
                if (aExternalItemsPOSTemplates != null)
                {
                    if (aExternalItemsPOSTemplates.Count > 0)
                    {
                        // Example: a folder holding three matching items gives a three-element ID
                        // array and one service call. The result and error text come straight from
                        // GetPOSTemplatesByPOSTempalteIDs.
                        aIDs = new Guid[aExternalItemsPOSTemplates.Count];
                        for (int i = 0; i < aExternalItemsPOSTemplates.Count; i++)
                        {
                            aIDs[i] = aExternalItemsPOSTemplates[i].ID;
                        }

                        aRet = GetPOSTemplatesByPOSTempalteIDs(aIDs, out outPOSTemplates, out outErrorMessage);
                    }
                    else
                    {
                        // With no matching items, the method returns an empty array and true
                        // without calling the service.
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
        /// Creates a template under a fresh Guid in two steps: first an external item in inFolder,
        /// then the service record with the same Guid. If the service insert does not succeed, the
        /// external item is deleted again so the folder and the service stay in step.
        /// </summary>
        public bool AddPOSTemplate(IFolder inFolder, string inPOSName, string inPOSTransformationProperties, out POSTemplate outPOSTemplate, out string outErrorMessage)
        {
            bool aRet = false;
            outPOSTemplate = null;
            outErrorMessage = string.Empty;

            // Holds the last step reached, which the finally block reads to choose a prefix for
            // outErrorMessage. Unkown adds no prefix.
            eSTGSOAPITransactionParts aSTGSOAPITransactionParts = eSTGSOAPITransactionParts.Unkown;
            try
            {
                SOServices.Services.SOMain.POSTemplateWire aPOSTemplateWire = null;

                Guid aPOSID = Guid.NewGuid();
                // Set before the external item is created, so an exception from
                // CreateNewExternalItem and a null result both leave this state. A null result
                // yields the message "Failed to add external item. Failed to create external
                // item."
                aSTGSOAPITransactionParts = eSTGSOAPITransactionParts.FailedFirstSTGCI;
                IExternalItem aExternalItem = inFolder.CreateNewExternalItem(aPOSID, eExternalSystem.SurveyOffice, (int)eExternalItemType.POSTemplate);

                if (aExternalItem != null)
                {
                    bool aInserted = false;
                    // The insert has its own try so that an exception from the service still
                    // reaches the rollback below, instead of jumping straight to the outer catch.
                    try
                    {
                        aInserted = SOMainService.InsertPOSTemplate(aPOSID, 
                                                                    inPOSName, 
                                                                    inPOSTransformationProperties, 
                                                                    out aPOSTemplateWire, 
                                                                    out outErrorMessage);
                    }
                    catch (Exception aInsertException)
                    {
                        outErrorMessage = aInsertException.ToString();
                    }

                    if (aInserted)
                    {
                        outPOSTemplate = POSTemplate.GetPOSTemplate(aPOSTemplateWire);
                        // Reset on success so the finally block leaves outErrorMessage exactly as
                        // the service set it.
                        aSTGSOAPITransactionParts = eSTGSOAPITransactionParts.Unkown;
                        aRet = true;
                    }
                    else
                    {
                        // If Delete throws, the state stays FailedSecondSTGCI and the message
                        // reports that the external item was left behind. If Delete returns,
                        // AfterSecondSTGCI reports only that the template insert failed.
                        aSTGSOAPITransactionParts = eSTGSOAPITransactionParts.FailedSecondSTGCI;
                        aExternalItem.Delete();
                        aSTGSOAPITransactionParts = eSTGSOAPITransactionParts.AfterSecondSTGCI;
                    }
                }
                else
                {
                    outErrorMessage = "Failed to create external item.";
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }
            finally
            {
                // Each prefix goes in front of whatever text the failing step left, whether that
                // is the service message or an exception's ToString.
                switch (aSTGSOAPITransactionParts)
                {
                    case eSTGSOAPITransactionParts.FailedFirstSTGCI:
                        outErrorMessage = "Failed to add external item. " + outErrorMessage;
                        break;
                    case eSTGSOAPITransactionParts.FailedSecondSTGCI:
                        outErrorMessage = "Succeeded in adding external item, but failed to add pos template and failed to delete the external item. " + outErrorMessage;
                        break;
                    case eSTGSOAPITransactionParts.AfterSecondSTGCI:
                        outErrorMessage = "Failed to add pos template. " + outErrorMessage;
                        break;
                }
            }

            return aRet;
        }

        /// <summary>
        /// Deletes by the template's ID. inPOSTemplate must not be null, since it is dereferenced
        /// here outside any try.
        /// </summary>
        public bool DeletePOSTemplate(POSTemplate inPOSTemplate, out string outErrorMessage)
        {
            return DeletePOSTemplate(inPOSTemplate.ID, out outErrorMessage);
        }

        /// <summary>
        /// Removes the external item found by ID through mSTGAPI first, then the service record. If
        /// the service delete does not succeed, the external item is created again in its parent
        /// folder with the same ID, external system and type.
        /// </summary>
        public bool DeletePOSTemplate(Guid inPOSTemplateID, out string outErrorMessage)
        {
            bool aRet = false;
            outErrorMessage = string.Empty;

            eSTGSOAPITransactionParts aSTGSOAPITransactionParts = eSTGSOAPITransactionParts.Unkown;
            try
            {
                IExternalItem aExternalItem = mSTGAPI.GetExternalItemByID(inPOSTemplateID);
                // An ID with no external item returns false with a message naming the ID, and the
                // service is not called.
                if (aExternalItem != null)
                {
                    aSTGSOAPITransactionParts = eSTGSOAPITransactionParts.FailedFirstSTGCI;
                    aExternalItem.Delete();

                    bool aDeleted = false;
                    // As in AddPOSTemplate, a service exception is caught here so that the restore
                    // step below still runs.
                    try
                    {
                        aDeleted = SOMainService.DeletePOSTemplate(inPOSTemplateID, out outErrorMessage);
                    }
                    catch (Exception aDeleteException)
                    {
                        outErrorMessage = aDeleteException.ToString();
                    }

                    if (aDeleted)
                    {
                        aRet = true;
                    }
                    else
                    {
                        // If re-creating the external item throws, the state stays
                        // FailedSecondSTGCI for the finally block. Once the call returns,
                        // AfterSecondSTGCI is set.
                        aSTGSOAPITransactionParts = eSTGSOAPITransactionParts.FailedSecondSTGCI;
                        aExternalItem.ParentFolder.CreateNewExternalItem(aExternalItem.ID, aExternalItem.ExternalSystem, aExternalItem.ExternalType);
                        aSTGSOAPITransactionParts = eSTGSOAPITransactionParts.AfterSecondSTGCI;
                    }
                }
                else
                {
                    outErrorMessage = string.Format("Failed to find external item. External Item ID [{0}]", inPOSTemplateID.ToString());
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }
            finally
            {
                switch (aSTGSOAPITransactionParts)
                {
                    case eSTGSOAPITransactionParts.FailedFirstSTGCI:
                        outErrorMessage = "Failed to delete external item. " + outErrorMessage;
                        break;
                    case eSTGSOAPITransactionParts.FailedSecondSTGCI:
                        outErrorMessage = "Succeeded in deleting external item, but failed to delete pos template and failed to delete the external item. " + outErrorMessage;
                        break;
                    case eSTGSOAPITransactionParts.AfterSecondSTGCI:
                        outErrorMessage = "Failed to delete pos template. " + outErrorMessage;
                        break;
                }
            }

            return aRet;
        }

        /// <summary>
        /// Sends the template's ID, Name and PointOfSaleTransformationProperties to the overload
        /// below. An update does not touch the folder's external item.
        /// </summary>
        public bool UpdatePOSTemplate(POSTemplate inPOSTemplate, out string outErrorMessage)
        {
            return UpdatePOSTemplate(inPOSTemplate.ID,
                                     inPOSTemplate.Name,
                                     inPOSTemplate.PointOfSaleTransformationProperties,
                                     out outErrorMessage);
        }

        /// <summary>
        /// Updates only the service record. The result and error text come from
        /// SOMainService.UpdatePOSTemplate, and an exception becomes its ToString text with false.
        /// </summary>
        public bool UpdatePOSTemplate(Guid inPOSTemplateID, 
                                      string inName,
                                      string inPOSTransformationProperties,
                                      out string outErrorMessage)
        {
            bool aRet = false;
            outErrorMessage = string.Empty;

            try
            {
                aRet = SOMainService.UpdatePOSTemplate(inPOSTemplateID, 
                                                       inName,
                                                       inPOSTransformationProperties,
                                                       out outErrorMessage);
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return aRet;
        }
    }
}
