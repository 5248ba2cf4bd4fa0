/*
 * Wraps the SOMainService web calls for cubes, survey templates and surveys, plus a few STGAPI
 * calls for surveys, into methods that return a success flag and pass results back through out
 * parameters. Most methods follow one pattern: make the service call, convert each returned wire
 * object into its client type with a static Get... factory, and, when the call fails without a
 * message, take the text from the service's AuthInfoHeaderValue.ErrorMessage. Most of them also
 * catch exceptions and report them as their ToString text. Creating and deleting a cube each pair
 * a record call with a table call. Deleting a survey runs unmerge, unassign and event steps before
 * the record is deleted. The events section holds the delegate fields that AddSOSurvey and
 * DeleteSOSurvey raise, behind add/remove accessors synchronized on the instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SO.WebServices;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;
using Lorbenix.GenericLib;

namespace ALVATRA
{
    public partial class ALVATRAProvider
    {
        #region Update Sample Row Status
        /// <summary>
        /// Passes the call straight to the service. Unlike the other methods in this file, it does
        /// not fall back to AuthInfoHeaderValue when the service returns false with an empty
        /// message, so such a failure reaches the caller with empty outErrors.
        /// </summary>
        public bool UpdateSampleRowStatus(Guid inProjectID, int inSampleID, int inNewRowID, int inStatus, out string outErrors)
        {
            bool result = false;
            outErrors = string.Empty;

            try
            {
                // The service call assigns outErrors through its own out parameter, so the empty
                // value set above only survives if the service leaves it empty.
                result = this.SOMainService.UpdateSampleRowStatus(inProjectID, inSampleID, inNewRowID, inStatus, out outErrors);
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return result;
        }

        #endregion

        #region Cube

        #region Add Cube

        /// <summary>
        /// Editing in SO sample data hierarchy is done using SOCube class.
        /// </summary>
        public bool AddCube(SOCube inCube, out SOCube outCube, out string outErrorMessage)
        {
            // result becomes true only when both the record insert and the table creation succeed.
            bool result = false;

            outCube = null;
            outErrorMessage = string.Empty;

            try
            {
                // Receives the cube as the server stored it. Its ID is needed for the table step,
                // because the input cube's ID is never sent.
                SOServices.Services.SOMain.SOCubeWire outSOCubeWire;

                // Step one inserts the cube record. The type enum goes over the wire as its int
                // value, and inCube is dereferenced here inside the try, so a null cube ends in
                // the catch.
                if (this.SOMainService.InsertCube(
                    inCube.Name,
                    inCube.Properties,
                    inCube.ProjectID,
                    (int)inCube.Type,
                    inCube.Flags,
                    out outSOCubeWire,
                    out outErrorMessage))
                {
                    // outCube is set as soon as the record exists. A caller can therefore get a
                    // non-null cube together with false when the table step fails.
                    outCube = SOCube.GetSOCube(outSOCubeWire);

                    // Table creation uses the server-assigned ID from the insert reply and runs
                    // only after a successful insert.
                    if (this.SOMainService.CreateCubeTable(outCube.ID, out outErrorMessage))
                    {
                        result = true;
                    }
                }

                // Guarantees a failed call returns some text. For example, if InsertCube returns
                // false with an empty message, the message is read from the service's
                // AuthInfoHeaderValue instead.
                if (!result && outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                // Any exception thrown by either service call, or by reading inCube, is returned
                // as its full ToString text, with result still false.
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion

        #region Update Cube

        /// <summary>
        /// Keeps the existing tables by delegating with inRecreateTables set to false.
        /// </summary>
        public bool UpdateCube(SOCube inCube, out string outErrorMessage)
        {
            return UpdateCube(inCube, false, out outErrorMessage);
        }

        /// <summary>
        /// Unpacks the cube's fields before any try block, so a null inCube throws to the caller
        /// instead of being reported through outErrorMessage.
        /// </summary>
        public bool UpdateCube(SOCube inCube, bool inRecreateTables, out string outErrorMessage)
        {
            return UpdateCube(inCube.ID, inCube.Name, inCube.Properties, inCube.ProjectID, 
                inCube.Type, inCube.Flags, inRecreateTables, out outErrorMessage);
        }

        /// <summary>
        /// All parameters are sent to the service as given, with the cube type converted to its int
        /// value. Whether tables are rebuilt is decided by the service from inRecreateTables.
        /// </summary>
        public bool UpdateCube(int inCubeID, string inName, string inProperties, Guid inProjectID,
            eSOCubeType inType, int inFlags, bool inRecreateTables, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;

            try
            {
                result = this.SOMainService.UpdateCube(inCubeID, inName, inProperties, inProjectID, (int)inType, inFlags, inRecreateTables, out outErrorMessage);

                // This is the same empty-message fallback as in AddCube, applied to the single
                // update call.
                if (!result && outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion

        #region Upgrade Cube

        /// <summary>
        /// Has the same shape as UpdateCube but calls the service's UpgradeCube and has no
        /// table-recreation flag.
        /// </summary>
        public bool UpgradeCube(int inCubeID, string inName, string inProperties, Guid inProjectID,
            eSOCubeType inType, int inFlags, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;

            try
            {
                result = this.SOMainService.UpgradeCube(inCubeID, inName, inProperties, inProjectID, (int)inType, inFlags, out outErrorMessage);

                if (!result && outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }


        #endregion

        #region Delete Cube

        /// <summary>
        /// Reads only the ID from the cube, so any other field values on inSOCube are ignored.
        /// </summary>
        public bool DeleteCube(SOCube inSOCube, out string outErrorMessage)
        {
            return DeleteCube(inSOCube.ID, out outErrorMessage);
        }

        public bool DeleteCube(int inCubeID, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;

            try
            {
                // The record is deleted first. The table is dropped only if that step succeeds.
                result = this.SOMainService.DeleteCube(inCubeID, out outErrorMessage);

                if (result)
                {
                    // result is overwritten by the table step. If the record delete succeeds but
                    // the table drop fails, the method returns false with the table step's
                    // message, even though the record is already gone.
                    result = this.SOMainService.DeleteCubeTable(inCubeID, out outErrorMessage);
                }

                if (!result && outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }

            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion

        #region Get Cube Sql

        /// <summary>
        /// A private convenience overload that forwards the cube's ID.
        /// </summary>
        private bool GetCubeSQL(SOCube inSOCube, out string outSQL, out string outErrorMessage)
        {
            return GetCubeSQL(inSOCube.ID, out outSQL, out outErrorMessage);
        }

        public bool GetCubeSQL(int inCubeID, out string outSQL, out string outErrorMessage)
        {
            bool result = false;
            // Both outputs start empty because the catch path assigns only the message, and outSQL
            // must still hold a value when the method returns.
            outSQL = outErrorMessage = string.Empty;

            try
            {
                // outSQL receives the table definition text the service builds for this cube ID.
                result = this.SOMainService.GetCubeTableDefinition(inCubeID, out outSQL, out outErrorMessage);

                if (!result && outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion

        #region Get Cubes

        /// <summary>
        /// On failure outCubes stays null. On success it holds one converted cube per returned wire
        /// record, in the service's order, and its length can differ from inCubeIds.Length.
        /// </summary>
        public bool GetCubesByIDs(int[] inCubeIds, out SOCube[] outCubes, out string outErrorMessage)
        {
            bool result = false;
            outCubes = null;
            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.SOCubeWire[] outSOCubesWire;

                if (this.SOMainService.GetCubesByIDs(inCubeIds, out outSOCubesWire, out outErrorMessage))
                {
                    // The array is sized from the reply, not from the request, so IDs the service
                    // does not return simply do not appear.
                    outCubes = new SOCube[outSOCubesWire.Length];
                    for (int i = 0; i < outSOCubesWire.Length; ++i)
                    {
                        outCubes[i] = SOCube.GetSOCube(outSOCubesWire[i]);
                    }
                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        /// <summary>
        /// Works the same way as GetCubesByIDs, but selects every cube the service has for the
        /// project.
        /// </summary>
        public bool GetProjectCubes(Guid inProjectID, out SOCube[] outCubes, out string outErrorMessage)
        {
            bool result = false;
            outCubes = null;
            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.SOCubeWire[] outSOCubesWire;

                if (this.SOMainService.GetCubesByProjectID(inProjectID, out outSOCubesWire, out outErrorMessage))
                {
                    // If the project has no cubes the result is an empty array with true, not
                    // null.
                    outCubes = new SOCube[outSOCubesWire.Length];
                    for (int i = 0; i < outSOCubesWire.Length; ++i)
                    {
                        outCubes[i] = SOCube.GetSOCube(outSOCubesWire[i]);
                    }
                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion

        #region Clean Up Data

        /// <summary>
        /// This method use to clean up just data in cube tables without dropping tables.
        /// </summary>
        public bool ClearCubeTablesData(int[] inCubeIDs, out string outErrorMessage)
        {
            // A direct pass-through with no try/catch and no header fallback. Exceptions reach the
            // caller, and a false result keeps whatever message the service returned.
            return this.SOMainService.ClearCubeTableData(inCubeIDs, out outErrorMessage);
        }
        #endregion
        #region Insert Data

        public bool InsertDummyDataToCubeTables(DataSet inDataSet, out string outErrorMessage)
        {
            // The DataSet is handed to the service as is, with the same pass-through behaviour as
            // ClearCubeTablesData.
            return this.SOMainService.InsertDummyDataToCubeTables(inDataSet, out outErrorMessage);
        }

        #endregion
        #endregion   
        #region Survey Template
        #region Get Surveys Templates

        /// <summary>
        /// Returns SO Survey Template By Survey Template Id.
        /// </summary>
        public bool GetSurveysTemplate(int inSurveysTemplateID, out SOSurveyTemplate outSurveyTemplate, out string outErrorMessage)
        {
            // result becomes true only when exactly one template comes back for the requested ID.
            bool result = false;
            outErrorMessage = string.Empty;
            outSurveyTemplate = null;

            try
            {
                SOSurveyTemplate[] templates = null;

                // Reuses the array lookup with a one-element ID list, so the error fallback and
                // exception handling of GetSurveyTemplates apply here too.
                if (GetSurveyTemplates(new int[] { inSurveysTemplateID }, out templates, out outErrorMessage))
                {
                    // For example, requesting ID 7 and getting one template back gives true.
                    // Getting zero templates back gives false, with outErrorMessage possibly empty
                    // because the underlying call itself succeeded.
                    if (templates.Length == 1)
                    {
                        outSurveyTemplate = templates[0];
                        result = true;
                    }
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        /// <summary>
        /// On success, each returned wire template is converted in order, and outSurveyTemplates is
        /// never null.
        /// </summary>
        public bool GetSurveyTemplates(int[] inSurveyTemplateIDs, out SOSurveyTemplate[] outSurveyTemplates, out string outErrorMessage)
        {
            bool result = false;
            outSurveyTemplates = null;
            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.SOSurveyTemplateWire[] templates = null;

                // outErrorMessage is filled by the service. The header fallback applies only when
                // the call returns false and leaves the message empty.
                if (this.SOMainService.GetSurveyTemplates(inSurveyTemplateIDs, out templates, out outErrorMessage))
                {
                    outSurveyTemplates = new SOSurveyTemplate[templates.Length];
                    for (int i = 0; i < templates.Length; ++i)
                    {
                        outSurveyTemplates[i] = SOSurveyTemplate.GetSOSurveyTemplate(templates[i]);
                    }
                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;

        }

        /// <summary>
        /// Returns array of SO Survey Templates
        /// </summary>
        public bool GetSurveysTemplateByProject(Guid inProjectID, out SOSurveyTemplate[] outSurveyTemplates, out string outErrorMessage)
        {
            // Selects templates by project, and an empty project gives true with an empty array.
            bool result = false;
            outSurveyTemplates = null;
            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.SOSurveyTemplateWire[] templates = null;

                if (this.SOMainService.GetSurveyTemplatesByProjectID(inProjectID, out templates, out outErrorMessage))
                {
                    outSurveyTemplates = new SOSurveyTemplate[templates.Length];
                    for (int i = 0; i < templates.Length; ++i)
                    {
                        outSurveyTemplates[i] = SOSurveyTemplate.GetSOSurveyTemplate(templates[i]);
                    }
                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        /// <summary>
        /// Returns array of SO Survey Templates
        /// </summary>
        public bool GetSurveyTemplatesBySTGSurveyID(Guid inSurveyTemplateID, out SOSurveyTemplate[] outSurveyTemplates, out string outErrorMessage)
        {
            // Selects by the STG survey's Guid, so several templates linked to that survey can
            // come back in one array.
            bool result = false;
            outSurveyTemplates = null;
            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.SOSurveyTemplateWire[] templates = null;

                if (this.SOMainService.GetSurveyTemplatesBySTGSurveyID(inSurveyTemplateID, out templates, out outErrorMessage))
                {
                    outSurveyTemplates = new SOSurveyTemplate[templates.Length];
                    for (int i = 0; i < templates.Length; ++i)
                    {
                        outSurveyTemplates[i] = SOSurveyTemplate.GetSOSurveyTemplate(templates[i]);
                    }
                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        /// <summary>
        /// Returns array of SO Survey Templates
        /// </summary>
        public bool GetProjectSurveyTemplate(Guid inProjectID, out SOSurveyTemplate[] outSurveyTemplates, out string outErrorMessage)
        {
            // Makes the same service call and conversion as GetSurveysTemplateByProject. Its
            // message starts as null, but the service call's out parameter or the catch block
            // replaces it on every path.
            bool result = false;
            outSurveyTemplates = null;
            outErrorMessage = null;

            try
            {
                SOServices.Services.SOMain.SOSurveyTemplateWire[] templatesWire = null;

                if (this.SOMainService.GetSurveyTemplatesByProjectID(inProjectID, out templatesWire, out outErrorMessage))
                {
                    outSurveyTemplates = new SOSurveyTemplate[templatesWire.Length];
                    for (int i = 0; i < templatesWire.Length; ++i)
                    {
                        outSurveyTemplates[i] = SOSurveyTemplate.GetSOSurveyTemplate(templatesWire[i]);
                    }
                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion
        #region Add Survey Template

        public bool AddSurveyTemplate(SOSurveyTemplate inSurveyTemplate, out SOSurveyTemplate outSurveyTemplate, out string outErrorMessage)
        {
            // On success, outSurveyTemplate is the server's stored copy, including its assigned
            // ID.
            bool result = false;
            outSurveyTemplate = null;
            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.SOSurveyTemplateWire outSOSurveyTemplateWire;

                // Sends only name, transformation and configuration properties, and project ID.
                // Any ID already set on inSurveyTemplate is not sent.
                if ( this.SOMainService.InsertSurveyTemplate(inSurveyTemplate.Name,
                    inSurveyTemplate.TransformationProperties,
                    inSurveyTemplate.ConfigurationProperties,
                    inSurveyTemplate.ProjectID,
                    out outSOSurveyTemplateWire,
                    out outErrorMessage ))
                {
                    outSurveyTemplate = SOSurveyTemplate.GetSOSurveyTemplate(outSOSurveyTemplateWire);
                    result = true;
                }
                else if(outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion
        #region Delete Survey Template

        /// <summary>
        /// Forwards only the ID. inSurveyTemplate is read outside any try block, so a null argument
        /// throws to the caller.
        /// </summary>
        public bool DeleteSurveyTemplate(SOSurveyTemplate inSurveyTemplate, out string outErrorMessage)
        {
            return DeleteSurveyTemplate(inSurveyTemplate.ID, out outErrorMessage);
        }

        public bool DeleteSurveyTemplate(int inSurveyTemplateID, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;

            try
            {
                // The result and message come straight from the service, with the header fallback
                // below for an empty message.
                result = this.SOMainService.DeleteSurveyTemplate(inSurveyTemplateID, out outErrorMessage);

                if (!result && outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion
        #region Update Survey Template

        /// <summary>
        /// Unpacks all editable fields, and the template's ID selects the record to change.
        /// </summary>
        public bool UpdateSurveyTemplate(SOSurveyTemplate inSurveyTemplate, out string outErrorMessage)
        {
            return UpdateSurveyTemplate(inSurveyTemplate.ID, 
                inSurveyTemplate.Name,
                inSurveyTemplate.TransformationProperties,
                inSurveyTemplate.ConfigurationProperties,
                inSurveyTemplate.ProjectID, out outErrorMessage);
        }

        public bool UpdateSurveyTemplate(int inSurveyTemplateID, string inName, string inTransformationProperties, string inConfigurationProperties, 
            Guid inProjectID, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;

            try
            {
                // All four editable values are written together, so a caller changing one field
                // must pass the current values of the others.
                result = this.SOMainService.UpdateSurveyTemplate(inSurveyTemplateID, inName, inTransformationProperties, 
                    inConfigurationProperties, inProjectID, out outErrorMessage);

                if (!result && outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion
        #region Get Survey By Survey Template Id

        public bool GetSOSurveysBySurveyTemplateID(int inSurveyTemplateID, out SOSurvey[] outSurveys, out string outErrorMessage)
        {
            // On failure outSurveys stays null. On success it holds one converted survey per wire
            // record linked to the template.
            bool result = false;
            outErrorMessage = string.Empty;
            outSurveys = null;

            try
            {
                SOServices.Services.SOMain.SOSurveyWire[] surveys = null;

                if (this.SOMainService.GetSOSurveysBySurveyTemplateID(inSurveyTemplateID, out surveys, out outErrorMessage))
                {
                    outSurveys = new SOSurvey[surveys.Length];

                    for (int i = 0; i < surveys.Length; ++i)
                    {
                        outSurveys[i] = SOSurvey.GetSOSurvey(surveys[i]);
                    }
                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion
        #endregion
        #region Surveys
        #region Get Surveys

        /// <summary>
        /// Runs two lookups. First it reads the SO survey records for the project, then it asks
        /// STGAPI for the matching live surveys in a single filtered call. outErrorMessage comes
        /// only from the first lookup, and this method has no try/catch, so exceptions from the
        /// filter or FindSurveys reach the caller.
        /// </summary>
        public bool GetISurveysByProjectID(
            Guid inProjectID, 
            eSrvMode[] inModes,
            out ISurveys outSurveys,
            out SOSurvey[] outSOSurveys,
            out string outErrorMessage)
        {
            bool result = false;

            outSOSurveys = null;
            outSurveys = null;

            // If this lookup fails, result stays false and both outputs stay null.
            if (GetSOSurveysByProjectID(inProjectID, out outSOSurveys, out outErrorMessage))
            {
                if (outSOSurveys != null &&
                    outSOSurveys.Length > 0)
                {
                    // Collects the STG survey IDs so that FindSurveys returns only surveys
                    // registered in SO for this project.
                    List<Guid> surveyIDs = new List<Guid>();

                    for (int i = 0; i < outSOSurveys.Length; ++i)
                    {
                        surveyIDs.Add(outSOSurveys[i].STGSurveyID);
                    }

                    // The filter excludes deleted surveys and restricts the search to the
                    // collected IDs.
                    SurveyToGo.ClientInterface.Surveys.ISurveyFilter filter = (SurveyToGo.ClientInterface.Surveys.ISurveyFilter)this.STGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey);
                    filter.Deleted = SurveyToGo.ClientInterface.eFilter.No;
                    filter.SurveyIDs = surveyIDs.ToArray();

                    // A mode restriction is added only when modes are given. A null or empty
                    // inModes leaves Modes unset on the filter.
                    if (inModes != null &&
                        inModes.Length > 0)
                    {
                        filter.Modes = inModes;
                    }

                    outSurveys = this.STGAPI.FindSurveys(filter);
                    result = true;
                }
                else if (outSOSurveys != null &&
                    outSOSurveys.Length == 0)
                {
                    result = true;
                    outSOSurveys = new SOSurvey[0];
                }
            }

            return result;
        }

        /// <summary>
        /// On success, each wire survey is converted in order. An empty project gives an empty
        /// array, never null.
        /// </summary>
        public bool GetSOSurveysByProjectID(Guid inProjectID, out SOSurvey[] outSurveys, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;
            outSurveys = null;

            try
            {
                SOServices.Services.SOMain.SOSurveyWire[] surveys = null;

                if (this.SOMainService.GetSOSurveysByProjectID(inProjectID, out surveys, out outErrorMessage))
                {
                    outSurveys = new SOSurvey[surveys.Length];

                    for (int i = 0; i < surveys.Length; ++i)
                    {
                        outSurveys[i] = SOSurvey.GetSOSurvey(surveys[i]);
                    }

                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        /// <summary>
        /// Follows the same flow as GetSOSurveysByProjectID, but uses the service query for the
        /// project's transaction surveys.
        /// </summary>
        public bool GetSOTransactionSurveysByProjectID(Guid inProjectID, out SOSurvey[] outSurveys, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;
            outSurveys = null;

            try
            {
                SOServices.Services.SOMain.SOSurveyWire[] surveys = null;

                if (this.SOMainService.GetSOTransactionSurveysByProjectID(inProjectID, out surveys, out outErrorMessage))
                {
                    outSurveys = new SOSurvey[surveys.Length];

                    for (int i = 0; i < surveys.Length; ++i)
                    {
                        outSurveys[i] = SOSurvey.GetSOSurvey(surveys[i]);
                    }

                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        /// <summary>
        /// Returns array of SOSurvey for given transaction id.
        /// </summary>
        public bool GetSOSurveysByTransactionID(int inTransactionID, out SOSurvey[] outSurveys, out string outErrorMessage)
        {
            // Follows the same conversion and error handling as the project lookups, keyed by the
            // transaction ID.
            bool result = false;
            outErrorMessage = string.Empty;
            outSurveys = null;

            try
            {
                SOServices.Services.SOMain.SOSurveyWire[] surveys = null;

                if (this.SOMainService.GetSOSurveysByTransactionID(inTransactionID, out surveys, out outErrorMessage))
                {
                    outSurveys = new SOSurvey[surveys.Length];

                    for (int i = 0; i < surveys.Length; ++i)
                    {
                        outSurveys[i] = SOSurvey.GetSOSurvey(surveys[i]);
                    }

                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion

        #region Get Survey By ID

        /// <summary>
        /// Returns the survey itself instead of a success flag, so a null return means either not
        /// found or failed. Only outErrorMessage tells these apart: it is empty when the lookup
        /// succeeded but nothing matched.
        /// </summary>
        public SOSurvey GetSOSurveyByID( Guid inSTGSurveyID, Guid inProjectID, out string outErrorMessage)
        {
            SOSurvey outSOSurvey = null;

            outErrorMessage = string.Empty;

            try
            {
                SOServices.Services.SOMain.SOSurveyWire[] outSOSurveysWire;

                // Looks up by STG survey ID alone, which can return records from several projects.
                // The project is filtered below.
                if (this.SOMainService.GetSOSurveysByIDs(new Guid[] { inSTGSurveyID }, out outSOSurveysWire, out outErrorMessage))
                {
                    foreach(SOServices.Services.SOMain.SOSurveyWire surveyWire in outSOSurveysWire)
                    {
                        // Keeps the first record whose project matches. For example, if records
                        // for projects A and B share the STG ID and inProjectID is B, B's record
                        // is returned.
                        if (surveyWire.ProjectID == inProjectID)
                        {
                            outSOSurvey = SOSurvey.GetSOSurvey(surveyWire);
                            break;
                        }
                    }
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return outSOSurvey;
        }

        /// <summary>
        /// Returns all records for the given STG survey IDs in service order. The output length
        /// follows the reply, not the request.
        /// </summary>
        public bool GetSOSurveysByIDs(Guid[] inSOSurveyIDs, out SOSurvey[] outSurveys, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;
            outSurveys = null;

            try
            {
                SOServices.Services.SOMain.SOSurveyWire[] outSOSurveysWire;

                if (this.SOMainService.GetSOSurveysByIDs(inSOSurveyIDs, out outSOSurveysWire, out outErrorMessage))
                {
                    outSurveys = new SOSurvey[outSOSurveysWire.Length];
                    for (int i = 0; i < outSOSurveysWire.Length; ++i)
                    {
                        outSurveys[i] = SOSurvey.GetSOSurvey(outSOSurveysWire[i]);
                    }
                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion
        #region Check If SO Survey Exist
        public bool CheckIfSOSurveyExist(Guid inSurveyID, Guid inProjectID, out bool outExist, out string outErrorMessage)
        {
            // result reports whether the lookup ran, and outExist reports whether the survey was
            // found. For example, a successful lookup with no match gives true with outExist
            // false.
            bool result = false;
            outErrorMessage = string.Empty;
            outExist = false;

            try
            {
                SOServices.Services.SOMain.SOSurveyWire[] surveys = null;

                // Fetches every SO survey of the project and scans them in memory instead of
                // querying a single ID.
                if (this.SOMainService.GetSOSurveysByProjectID(inProjectID, out surveys, out outErrorMessage))
                {
                    foreach (SOServices.Services.SOMain.SOSurveyWire item in surveys)
                    {
                        // The scan stops at the first match, so duplicate records do not change
                        // the outcome.
                        if (item.STGSurveyID == inSurveyID && item.ProjectID == inProjectID)
                        {
                            outExist = true;
                            break;
                        }
                    }
                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }


        #endregion
        #region Add Survey

        /// <summary>
        /// Unpacks the survey and casts its int flags to eSOSurveyFlags. inSOSurvey is read outside
        /// any try block, so a null argument throws to the caller.
        /// </summary>
        public bool AddSOSurvey(SOSurvey inSOSurvey, out SOSurvey outSOSurvey, out string outErrorMessage)
        {
            return AddSOSurvey(
                    inSOSurvey.STGSurveyID,
                    inSOSurvey.Version,
                    inSOSurvey.SurveyTemplateID,
                    inSOSurvey.ProjectID,
                    (eSOSurveyFlags)inSOSurvey.Flags,
                    out outSOSurvey,
                    out outErrorMessage);
        }

        public bool AddSOSurvey(Guid inSTGSurveyID, int inSTGSurveyVersion,
            int inSurveyTemplateID, Guid inProjectID, eSOSurveyFlags inFlags,
            out SOSurvey outSOSurvey, out string outErrorMessage
            )
        {
            // On success the survey record exists in SO, the SurveyAdded event has fired, and the
            // survey is attached to the project's rounds when the project has any.
            bool result = false;
            outErrorMessage = string.Empty;
            outSOSurvey = null;

            try
            {
                SOServices.Services.SOMain.SOSurveyWire outSOSurveyWire;

                // Inserts the record first. Every later step depends on this call succeeding.
                if (this.SOMainService.InsertSOSurvey(inSTGSurveyID, inSTGSurveyVersion, inSurveyTemplateID, inProjectID,
                                (int)inFlags, out outSOSurveyWire, out outErrorMessage))
                {
                    // Subscribers are notified right after the insert, before the result is
                    // converted and before rounds are attached. Handlers therefore run before the
                    // survey is linked to any round.
                    if (mSurveyAdded != null)
                    {
                        mSurveyAdded(inProjectID, inSTGSurveyID);
                    }

                    outSOSurvey = SOSurvey.GetSOSurvey(outSOSurveyWire);

                    // Gathers the IDs of all rounds of the project so the survey can be attached
                    // to all of them in one STGAPI call.
                    List<int> roundIDs = new List<int>();
                    IRounds rounds = GetProjectRounds(inProjectID);

                    // Skips the round step when there are no rounds or when GetProjectRounds
                    // returns null. The insert still counts as success.
                    if (rounds != null &&
                        rounds.Count > 0)
                    {
                        for (int i = 0; i < rounds.Count; i++)
                        {
                            roundIDs.Add(rounds[i].ID);
                        }

                        this.STGAPI.AddSurveyRound(roundIDs.ToArray(), outSOSurvey.STGSurveyID);
                    }

                    result = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                // An exception after the insert, such as from GetProjectRounds or AddSurveyRound,
                // gives false even though the record was inserted and the event has already fired.
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion
        #region Update SOSurvey

        /// <summary>
        /// Changes only the version. It first reads the current record so the existing flags are
        /// written back unchanged.
        /// </summary>
        public bool UpdateSOSurveyVersion(Guid inSTGSurveyID, int inSTGSurveyVersion, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;

            try
            {
                SOSurvey[] surveys;

                Guid[] inSOSurveyIDs = new Guid[] { inSTGSurveyID };

                // If this lookup fails, its message is returned and no update is attempted.
                if (this.GetSOSurveysByIDs(inSOSurveyIDs, out surveys, out outErrorMessage))
                {
                    // Takes the flags from the first returned record. If the lookup returns no
                    // records, the index throws and the catch reports the exception text.
                    result = this.SOMainService.UpdateSOSurvey(inSTGSurveyID, inSTGSurveyVersion, surveys[0].Flags, out outErrorMessage);

                    if (!result && outErrorMessage == string.Empty)
                    {
                        outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        /// <summary>
        /// Writes the survey's version and flags under its STG survey ID. inSurvey is dereferenced
        /// inside the try, so a null argument is reported through outErrorMessage.
        /// </summary>
        public bool UpdateSOSurvey(SOSurvey inSurvey, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;

            try
            {
                result = this.SOMainService.UpdateSOSurvey(inSurvey.STGSurveyID, inSurvey.Version, inSurvey.Flags, out outErrorMessage);

                if (!result && outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion
        #region Delete SO Survey
        /// <summary>
        /// Deletes in a fixed order. It optionally unmerges the survey's good results, then
        /// unassigns all surveyors, then raises SurveyRemoved, and only then deletes the SO record.
        /// A failed step stops the steps after it.
        /// </summary>
        public bool DeleteSOSurvey(Guid inSTGSurveyID, bool inUnmergeResults, Guid inProjectID, out string outErrorMessage)
        {
            bool result = false;
            // Starts true so that, when no unmerge is requested, control goes straight to the
            // unassign step. Each stage sets it false to block the stages that follow.
            bool unassigned = true;
            outErrorMessage = string.Empty;

            try
            {
                // The survey is fetched before branching because both the unmerge step and the
                // unassign step use it.
                ISurvey survey = this.STGAPI.GetSurveyByID(inSTGSurveyID);

                if (inUnmergeResults)
                {
                    if (survey != null)
                    {
                        IResultFilter rFilter = (IResultFilter)this.STGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftResults);
                        // Only results with ObservationGood status are withdrawn; results in any
                        // other status are left as they are.
                        rFilter.SubjectStatus = new eSubjectStatus[] { eSubjectStatus.ObservationGood };

                        // Collects the IDs of the survey's results that match the status filter.
                        int[] subjectIDs = survey.GetResultIDs(rFilter);

                        // When no results match, nothing is unmerged and the later steps still
                        // run.
                        if (subjectIDs != null && subjectIDs.Length > 0)
                        {
                            // Unmerges the collected subjects with the Survey_Deleted reject
                            // reason and a matching text. A false return stops the deletion,
                            // keeping the unmerge step's message.
                            if (!UnMergeSubjects(inProjectID,
                                subjectIDs,
                                (int)si_rejectreason.Survey_Deleted,
                                "Survey Deleted",
                                out outErrorMessage))
                            {
                                unassigned = false;
                            }
                        }
                    }
                    else
                    {
                        // With unmerging requested, a survey the server cannot return stops the
                        // whole deletion with a fixed message.
                        unassigned = false;
                        outErrorMessage = "Fail to get the survey from server.";
                    }
                }

                if (unassigned)
                {
                    // The unassign result decides whether the deletion continues, and its message
                    // replaces any earlier one.
                    unassigned = UnAssignSurveyorsFull(survey, out outErrorMessage);
                }

                if (unassigned)
                {
                    // Subscribers are notified before the record delete, so handlers run even if
                    // DeleteSOSurvey then fails.
                    if (mSurveyRemoved != null)
                    {
                        mSurveyRemoved(inProjectID, inSTGSurveyID);
                    }

                    // The SO record is removed last, and result is true only if this final call
                    // succeeds.
                    result = this.SOMainService.DeleteSOSurvey(inSTGSurveyID, out outErrorMessage);
                }

                // Also covers the early stops: a step that returned false with an empty message
                // gets the header message.
                if (!result && outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return result;
        }

        #endregion
        #endregion

        #region Events

        #region AddChange/RemovePropertyChanged - *Handler
        /// <summary>
        /// Delegate fields behind the custom events below. AddSOSurvey invokes mSurveyAdded and
        /// DeleteSOSurvey invokes mSurveyRemoved, each after a null check, because a field with no
        /// subscribers is null.
        /// </summary>
        private SurveyProjectChagnedHandler mSurveyRemoved, mSurveyAdded;
        private ProjectChagnedHandler mProjectSurveysRemoved, mProjectRemoved, mProjectAdded, mProjectChanged;
        private ClientChagnedHandler mClientRemoved, mClientAdded, mClientChanged;
        /// <summary>
        /// A field-like event with default accessors, unlike the custom events below.
        /// </summary>
        public event ProjectChagnedHandler ProjectClientChagned;
        public event ProjectChagnedHandler ProjectCustomerChagned;

        public event SurveyProjectChagnedHandler SurveyRemoved
        {
            // Synchronized on an instance accessor locks the provider instance, so every add and
            // remove in this section is serialized on that one lock.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mSurveyRemoved += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mSurveyRemoved -= value;
            }
        }

        /// <summary>
        /// Stores subscribers in mProjectSurveysRemoved, with the same per-instance locking as
        /// SurveyRemoved.
        /// </summary>
        public event ProjectChagnedHandler ProjectSurveysRemoved
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mProjectSurveysRemoved += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mProjectSurveysRemoved -= value;
            }
        }

        /// <summary>
        /// Stores subscribers in mProjectRemoved, with the same per-instance locking.
        /// </summary>
        public event ProjectChagnedHandler ProjectRemoved
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mProjectRemoved += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mProjectRemoved -= value;
            }
        }

        /// <summary>
        /// Stores subscribers in mProjectAdded, with the same per-instance locking.
        /// </summary>
        public event ProjectChagnedHandler ProjectAdded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mProjectAdded += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mProjectAdded -= value;
            }
        }

        /// <summary>
        /// Stores subscribers in mProjectChanged, with the same per-instance locking.
        /// </summary>
        public event ProjectChagnedHandler ProjectChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mProjectChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mProjectChanged -= value;
            }
        }

        /// <summary>
        /// Stores subscribers in mClientRemoved, using the client handler type instead of the
        /// project one.
        /// </summary>
        public event ClientChagnedHandler ClientRemoved
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mClientRemoved += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mClientRemoved -= value;
            }
        }

        /// <summary>
        /// Stores subscribers in mClientAdded, with the same per-instance locking.
        /// </summary>
        public event ClientChagnedHandler ClientAdded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mClientAdded += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mClientAdded -= value;
            }
        }

        /// <summary>
        /// Stores subscribers in mClientChanged, with the same per-instance locking.
        /// </summary>
        public event ClientChagnedHandler ClientChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mClientChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mClientChanged -= value;
            }
        }

        /// <summary>
        /// Stores subscribers in mSurveyAdded, which AddSOSurvey invokes right after a successful
        /// insert.
        /// </summary>
        public event SurveyProjectChagnedHandler SurveyAdded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mSurveyAdded += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mSurveyAdded -= value;
            }
        }

        #endregion

        #endregion
    }
}
