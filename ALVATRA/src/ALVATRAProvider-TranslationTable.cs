/*
 * Wraps the SOMainService translation-table calls: creating a table for a project, optionally tied
 * to hierarchy values, reading tables as DataSets or DataTables, updating them from a DataSet,
 * deleting a hierarchy's table and listing table information. Most methods catch exceptions and
 * return them as text with false or null, and otherwise pass the service's own result and message
 * through. GetProjectTranslation has no try block, so its exceptions reach the caller. Methods
 * that read a DataSet decide success from whether data came back, not from the message.
 */
using SO.WebServices;
using SurveyToGo.ClientInterface;
using System;
using System.Data;

namespace ALVATRA
{
    public partial class ALVATRAProvider
    {
        /// <summary>
        /// Passes -1 for the hierarchy ID, the hierarchy item ID and the item type.
        /// </summary>
        public bool AddNewTranslationTable(string inName, Guid inProjectID, out int outEntityTypeID, out string outErrorMessage)
        {
            return AddNewTranslationTable(inName, inProjectID, -1, -1, -1, out outEntityTypeID, out outErrorMessage);
        }

        /// <summary>
        /// Forwards to the service with a fixed false flag. outEntityTypeID stays 0 unless the
        /// service sets it.
        /// </summary>
        public bool AddNewTranslationTable(string inName,
                                           Guid inProjectID,
                                           int inHierarchyID, int inHierarchyItemID, int inHierarchyItemType,
                                           out int outEntityTypeID,
                                           out string outErrorMessage)
        {
            bool aRet = false;
            outEntityTypeID = 0;
            outErrorMessage = string.Empty;

            try
            {
                aRet = SOMainService.AddNewTranslationTable(inName, inProjectID,
                                                            inHierarchyID, inHierarchyItemID, inHierarchyItemType,
                                                            false,
                                                            out outEntityTypeID,
                                                            out outErrorMessage);
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }
            
            return aRet;
        }

        /// <summary>
        /// inLogicalDelete and inIgnoreHeader go to the service unchanged, and the result is the
        /// service's own.
        /// </summary>
        public bool DeleteHierarchyTranslationTable(int inHierarchyID, bool inLogicalDelete, bool inIgnoreHeader, out string outErrors)
        {
            bool aRet = false;
            outErrors = string.Empty;

            try
            {
                aRet = SOMainService.DeleteHierarchyTranslationTable(inHierarchyID, inLogicalDelete, inIgnoreHeader, out outErrors);
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// A non-null DataSet alone counts as success, even if the service also wrote a message. A
        /// null DataSet returns false with the service's message.
        /// </summary>
        public bool GetTranslationTable(int inTranslationTableID, out DataSet outTranslationTables, out string outErrorMessage)
        {
            bool aRet = false;
            outTranslationTables = null;
            outErrorMessage = string.Empty;

            try
            {
                DataSet aTranslationTables = SOMainService.GetTranslationTable(inTranslationTableID, out outErrorMessage);
                if (aTranslationTables != null)
                {
                    outTranslationTables = aTranslationTables;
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
        /// outEntityID starts at -1, which is what callers see if the service call throws before
        /// assigning it.
        /// </summary>
        public bool GetTranslationTableEntityIDByHierarchy(int inHierarchyID, int inHierarchyItemID, int inHIerarchyItemType, out int outEntityID, out string outErrors)
        {
            bool aRet = false;
            outErrors = string.Empty;
            outEntityID = -1;
            try
            {
                aRet = SOMainService.GetTranslationTableEntityIDByHierarchy(inHierarchyID, inHierarchyItemID, inHIerarchyItemType, out outEntityID, out outErrors);
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// Loads the rows of one translation entity type for a project into SOTranslation objects,
        /// one per row, each filled by LoadData.
        /// </summary>
        public bool GetProjectTranslation(Guid inProjectID, int inTranslationTable, out SOTranslation[] outTranlations, out string outErrorMessage)
        {
            bool aRet = false;

            outTranlations = null;
            // There is no try here, so an exception from the service or from LoadData propagates
            // to the caller.
            DataSet aTranslationTables = SOMainService.GetProjectTranslationTableByEntityType(inProjectID, new int[] { inTranslationTable }, true, out outErrorMessage);
            // Exactly one table is required; zero or several tables return false with whatever
            // message the service set. Example: one table of 4 rows gives 4 SOTranslation objects
            // in row order.
            if (aTranslationTables != null && aTranslationTables.Tables.Count == 1)
            {
                outTranlations = new SOTranslation[aTranslationTables.Tables[0].Rows.Count];
                for (int i = 0; i < aTranslationTables.Tables[0].Rows.Count; i++)
                {
                    outTranlations[i] = new SOTranslation();
                    outTranlations[i].LoadData(aTranslationTables.Tables[0].Rows[i]);
                }
                aRet = true;
            }

            return aRet;
        }

        /// <summary>
        /// Only the first table of the returned DataSet is passed out, and any further tables are
        /// ignored.
        /// </summary>
        public bool GetTranslationTableByHierarchy(int inHierarchyID, int inHierarchyItemID, int inHIerarchyItemType, out DataTable outTable, out string outErrors)
        {
            bool aRet = false;
            outTable = null;
            outErrors = string.Empty;
            try
            {
                DataSet aDataSet = SOMainService.GetTranslationTableByHierarchy(inHierarchyID, inHierarchyItemID, inHIerarchyItemType, out outErrors);
                if (aDataSet != null && aDataSet.Tables != null && aDataSet.Tables.Count > 0)
                {
                    outTable = aDataSet.Tables[0];
                    aRet = true;
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// Sends the whole DataSet to the service, which decides what gets written.
        /// </summary>
        public bool UpdateTranslationTable(DataSet inTranslationTable, out string outErrorMessage)
        {
            bool aRet = false;
            outErrorMessage = string.Empty;

            try
            {
                aRet = SOMainService.UpdateTranslationTable(inTranslationTable, out outErrorMessage);
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return aRet;
        }

        /// <summary>
        /// Returns null rather than false on failure, so callers test the array and read
        /// outErrorMessage. An empty service result gives an empty array. OnlyProject is false here
        /// and no ProjectID is set.
        /// </summary>
        public TranslationTable[] GetTranslationTablesInfo(out string outErrorMessage)
        {
            TranslationTable[] aRet = null;
            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.TranslationTableQueryParams aQueryParams = new SOServices.Services.SOMain.TranslationTableQueryParams();
                aQueryParams.OnlyProject = false;

                SOServices.Services.SOMain.TranslationTableWire[] aTranslationTables = SOMainService.GetTranslationTablesInfo(aQueryParams, out outErrorMessage); 
                if (aTranslationTables != null)
                {
                    aRet = new TranslationTable[aTranslationTables.Length];
                    for (int i = 0; i < aTranslationTables.Length; i++)
                    {
                        aRet[i] = TranslationTable.GetTranslationTable(aTranslationTables[i]);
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
        /// Uses the same conversion as GetTranslationTablesInfo, but the query sets OnlyProject and
        /// ProjectID to narrow the request to inProjectID.
        /// </summary>
        public TranslationTable[] GetProjectTranslationTables(Guid inProjectID, out string outErrorMessage)
        {
            TranslationTable[] aRet = null;
            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.TranslationTableQueryParams aQueryParams = new SOServices.Services.SOMain.TranslationTableQueryParams();
                aQueryParams.OnlyProject = true;
                aQueryParams.ProjectID = inProjectID;

                SOServices.Services.SOMain.TranslationTableWire[] aTranslationTables = SOMainService.GetTranslationTablesInfo(aQueryParams, out outErrorMessage);
                if (aTranslationTables != null)
                {
                    aRet = new TranslationTable[aTranslationTables.Length];
                    for (int i = 0; i < aTranslationTables.Length; i++)
                    {
                        aRet[i] = TranslationTable.GetTranslationTable(aTranslationTables[i]);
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
