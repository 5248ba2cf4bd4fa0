/*
 * Wraps web service calls for a survey's results: deleting subjects, changing their status or
 * subject data, and fetching subject stores and location stores. Each write method builds a
 * ResultFilterWire that picks subjects of one survey by their IDs, calls the DBMain service, and
 * reports failure as a false return with the exception text in outErrors rather than by throwing.
 * Each read method calls the Assigner service, turns a null reply into an exception chosen from
 * the Assigner auth header flags, then catches it and returns null. A non-null reply is converted
 * element by element into ResultsSubjStore or LocationStore objects by the New* helpers. All shown
 * members are static and keep no state between calls.
 */
using System;

using WebsvcDBMain = SurveyToGo.WebServices.DBMain;
using SurveyToGo.Logic;
using SurveyToGo.Providers;

using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.DBMain;


namespace SurveyToGo.ExportWizard
{
    /// <summary>
    /// WSHelper provide methods and properties to ease the webservice calls
    /// </summary>
    public class WSHelper
    {
        /// <summary>
        /// Delete results for a survey
        /// </summary>
        /// <param name="surveyId"></param>
        /// <param name="inReason"></param>
        /// <param name="inSubjects"></param>
        /// <param name="outErrors"></param>
        /// <returns></returns>
        public static bool DeleteSubjects(Guid surveyId, string inReason,
            int[] inSubjects, out string outErrors)
        {
            // success starts false, so any exception before the service call returns leaves false
            // as the result; outErrors is set to empty first because an out parameter must be
            // assigned on every path, and empty means no error.
            bool success = false;
            outErrors = string.Empty;

            try
            {
                ResultFilterWire rfwire = new ResultFilterWire();

                //build result filter item
                rfwire = new ResultFilterWire();
                // The filter names the survey, sets Mask to SubjectOrdinals and carries the
                // caller's subject array in SubjectIDs; the same three assignments are repeated in
                // the two update methods below.
                rfwire.SurveyID = surveyId;
                rfwire.Mask = eResultFilterMask.SubjectOrdinals;
                rfwire.SubjectIDs = inSubjects;
                                
                // The result is whatever the service returns; an exception from the call is caught
                // below, leaving success false.
                success = SurveyToGo.WebServices.DBMain.Service.DeleteSubjects(rfwire, inReason);
            }
            catch (Exception xe)
            {
                // ToString gives the exception type, message and stack trace, not just the
                // message.
                outErrors= xe.ToString();                
            }

            return success;
        }

        /// <summary>
        /// Update Results Status
        /// </summary>
        /// <param name="surveyId"></param>
        /// <param name="inReason"></param>
        /// <param name="inSubjects"></param>
        /// <param name="inNewStatus"></param>
        /// <param name="outErrors"></param>
        /// <returns></returns>
        public static bool UpdateResultsStatus(Guid surveyId, string inReason, 
            int[] inSubjects, int inNewStatus, out string outErrors)
        {
            bool success = false;
            outErrors = string.Empty;

            try
            {
                SubjectInfo SubInfo = new SubjectInfo();
                // Mask names Status as the SubjectInfo field being set, matching the SubjectStatus
                // value assigned on the next line.
                SubInfo.Mask = eSubjectInfoMask.Status;
                SubInfo.SubjectStatus = inNewStatus;

                ResultFilterWire rfwire = null;
                //build result filter item
                rfwire = new ResultFilterWire();
                rfwire.SurveyID = surveyId;
                rfwire.Mask = eResultFilterMask.SubjectOrdinals;
                rfwire.SubjectIDs = inSubjects;

                // The return value of SetSubjectInfo is not used here; success becomes true
                // whenever this call returns without throwing.
                WebsvcDBMain.Service.SetSubjectInfo(rfwire, SubInfo, inReason,false);
                success = true;
            }
            catch (Exception xe)
            {
                outErrors = xe.ToString();
            }

            return success;
        }

        /// <summary>
        /// Update Subjects Data
        /// </summary>
        /// <param name="surveyId"></param>
        /// <param name="inReason"></param>
        /// <param name="inSubjects"></param>
        /// <param name="inSubjectData"></param>
        /// <param name="outErrors"></param>
        /// <returns></returns>
        public static bool UpdateSubjectsData(Guid surveyId, string inReason,
            int[] inSubjects, string inSubjectData, out string outErrors)
        {
            bool success = false;
            outErrors = string.Empty;

            try
            {
                SubjectInfo SubInfo = new SubjectInfo();
                // Same flow as UpdateResultsStatus, except the mask names SubjectData and the new
                // value is the caller's string.
                SubInfo.Mask = eSubjectInfoMask.SubjectData;
                SubInfo.SubjectData = inSubjectData;

                ResultFilterWire rfwire = null;
                //build result filter item
                rfwire = new ResultFilterWire();
                rfwire.SurveyID = surveyId;
                rfwire.Mask = eResultFilterMask.SubjectOrdinals;
                rfwire.SubjectIDs = inSubjects;

                // As in UpdateResultsStatus, reaching the next line after this call is what counts
                // as success.
                WebsvcDBMain.Service.SetSubjectInfo(rfwire, SubInfo, inReason, false);
                success = true;
            }
            catch (Exception xe)
            {
                outErrors = xe.ToString();
            }

            return success;
        }

        /// <summary>
        /// Returns the ResultsSubjStore objects of a survey, retrieved without subject uniques
        /// </summary>
        /// <param name="surveyId"></param>
        /// <returns>null on failure</returns>
        public static ResultsSubjStore[] GetEmptyResultsSubjStores(Guid surveyId)
        {
            ResultsSubjStore[] rstores = null;

            try
            {
                // An empty SubjectUniques array, not null, is passed as the second argument.
                SurveyToGo.WebServices.Services.Assigner.STGSubStoreData[] storedatas =
                    SurveyToGo.WebServices.Assigner.Service.GetResultsSubjStores(surveyId, new SurveyToGo.WebServices.Services.Assigner.SubjectUniques[0]);

                // A null reply is the only failure signal checked; the auth header is read to pick
                // the exception: NotAuthorized is tested before NotLoggedin, and if neither is set
                // a plain Exception is thrown.
                if (storedatas == null)
                {
                    if (SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotAuthorized)
                    {
                        throw new SurveyToGo.WebServices.AuthFailedException(SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage);
                    }
                    else if (SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotLoggedin)
                    {
                        throw new SurveyToGo.WebServices.NotLoggedinException(SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage);
                    }
                                        
                    throw new Exception("Unable to retrieve ResultsSubjStores");
                }

                // Reached only with a non-null array, which NewResultsSubjStores needs because it
                // reads Length; an empty reply gives an empty result array, not null.
                rstores = NewResultsSubjStores(storedatas);
            }
            catch
            {
            }

            // The empty catch above swallows every exception, including the auth exceptions thrown
            // in the try, so callers get null for any failure and cannot tell an auth problem from
            // another error.
            return rstores;
        }

        /// <summary>
        /// Same flow as GetEmptyResultsSubjStores, but the caller's uniques array is passed to the
        /// service unchanged; returns null on any failure.
        /// </summary>
        public static ResultsSubjStore[] GetResultsSubjStores(Guid surveyId,SurveyToGo.WebServices.Services.Assigner.SubjectUniques[] uniques)
        {
            ResultsSubjStore[] rstores = null;

            try
            {
                SurveyToGo.WebServices.Services.Assigner.STGSubStoreData[] storedatas = 
                    SurveyToGo.WebServices.Assigner.Service.GetResultsSubjStores(surveyId, uniques);

                if (storedatas == null)
                {
                    if (SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotAuthorized)
                    {
                        throw new SurveyToGo.WebServices.AuthFailedException(SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage);
                    }
                    else if (SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotLoggedin)
                    {
                        throw new SurveyToGo.WebServices.NotLoggedinException(SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage);
                    }

                    throw new Exception("Unable to retrieve ResultsSubjStores");
                }

                rstores = NewResultsSubjStores(storedatas);
            }
            catch
            {
            }

            return rstores;
        }
        /// <summary>
        /// Returns the LocationStore objects of a survey
        /// </summary>
        /// <param name="surveyId"></param>
        /// <returns>null on failure</returns>
        public static LocationStore[] GetEmptyLocationStores(Guid surveyId)
        {
            LocationStore[] rstores = null;

            try
            {
                // GetLocationInfo takes only the survey ID; the null check, auth exception choice
                // and swallowing that follow match the ResultsSubjStore methods.
                SurveyToGo.WebServices.Services.Assigner.STGSubStoreData[] storedatas =
                     SurveyToGo.WebServices.Assigner.Service.GetLocationInfo(surveyId);


                if (storedatas == null)
                {
                    if (SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotAuthorized)
                    {
                        throw new SurveyToGo.WebServices.AuthFailedException(SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage);
                    }
                    else if (SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotLoggedin)
                    {
                        throw new SurveyToGo.WebServices.NotLoggedinException(SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage);
                    }

                    throw new Exception("Unable to retrieve ResultsSubjStores");
                }

                // The same STGSubStoreData wire type is converted here, but into LocationStore
                // objects.
                rstores = NewResultsLocationStores(storedatas);
            }
            catch
            {
            }

            return rstores;
        }
        /// <summary>
        /// Same flow as GetEmptyLocationStores, but calls GetLocationInfoData with the caller's
        /// uniques; returns null on any failure.
        /// </summary>
        public static LocationStore[] GetLocationStores(Guid surveyId, SurveyToGo.WebServices.Services.Assigner.SubjectUniques[] uniques)
        {
            LocationStore[] rstores = null;

            try
            {
                SurveyToGo.WebServices.Services.Assigner.STGSubStoreData[] storedatas =
                    SurveyToGo.WebServices.Assigner.Service.GetLocationInfoData(surveyId, uniques);

                if (storedatas == null)
                {
                    if (SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotAuthorized)
                    {
                        throw new SurveyToGo.WebServices.AuthFailedException(SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage);
                    }
                    else if (SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotLoggedin)
                    {
                        throw new SurveyToGo.WebServices.NotLoggedinException(SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage);
                    }

                    throw new Exception("Unable to retrieve ResultsSubjStores");
                }

                rstores = NewResultsLocationStores(storedatas);
            }
            catch
            {
            }

            return rstores;
        }
        /// <summary>
        /// Returns a ResultsSubjStore object from a STGSubStoreData object
        /// </summary>
        /// <param name="inStgSubStoreData"></param>
        /// <returns></returns>
        public static ResultsSubjStore NewResultsSubjStore(SurveyToGo.WebServices.Services.Assigner.STGSubStoreData inStgSubStoreData)
        {
            // Six fields are assigned from the wire object: EmailColName, Name, StoreID,
            // SubjectsDS, SubStoreID and TagColName; a null argument throws a
            // NullReferenceException on the first read.
            ResultsSubjStore rstore = new ResultsSubjStore();

            rstore.EmailColName = inStgSubStoreData.EmailColName;
            rstore.Name = inStgSubStoreData.Name;
            rstore.StoreID = inStgSubStoreData.StoreID;
            rstore.SubjectsDS = inStgSubStoreData.SubjectsDS;
            rstore.SubStoreID = inStgSubStoreData.SubStoreID;
            rstore.TagColName = inStgSubStoreData.TagColName;

            return rstore;
        }

        /// <summary>
        /// Returns an array of ResultsSubjStore objects from an array of STGSubStoreData objects
        /// </summary>
        /// <param name="inStgSubStoreDatas"></param>
        /// <returns></returns>
        public static ResultsSubjStore[] NewResultsSubjStores(SurveyToGo.WebServices.Services.Assigner.STGSubStoreData[] inStgSubStoreDatas)
        {
            // The result has exactly the input's length and element i is built from input element
            // i; a null array throws on Length, and a null element throws inside
            // NewResultsSubjStore.
            ResultsSubjStore[] rstores = new ResultsSubjStore[inStgSubStoreDatas.Length];

            for (int i = 0; i < rstores.Length; i++)
            {
                rstores[i] = NewResultsSubjStore(inStgSubStoreDatas[i]);
            }

            return rstores;
        }

        /// <summary>
        /// Returns a LocationStore object from a STGSubStoreData object
        /// </summary>
        /// <param name="inStgSubStoreData"></param>
        /// <returns></returns>
        public static LocationStore NewResultsLocationStore(SurveyToGo.WebServices.Services.Assigner.STGSubStoreData inStgSubStoreData)
        {
            // Assigns the same six fields as NewResultsSubjStore, one to one, so a LocationStore
            // and a ResultsSubjStore built from the same wire object carry equal values.
            LocationStore rstore = new LocationStore();

            rstore.EmailColName = inStgSubStoreData.EmailColName;
            rstore.Name = inStgSubStoreData.Name;
            rstore.StoreID = inStgSubStoreData.StoreID;
            rstore.SubjectsDS = inStgSubStoreData.SubjectsDS;
            rstore.SubStoreID = inStgSubStoreData.SubStoreID;
            rstore.TagColName = inStgSubStoreData.TagColName;

            return rstore;

        }
        /// <summary>
        /// Returns an array of LocationStore objects from an array of STGSubStoreData objects
        /// </summary>
        /// <param name="inStgSubStoreDatas"></param>
        /// <returns></returns>
        public static LocationStore[] NewResultsLocationStores(SurveyToGo.WebServices.Services.Assigner.STGSubStoreData[] inStgSubStoreDatas)
        {
            // Same index-for-index mapping as NewResultsSubjStores; for example, a three-element
            // input yields a three-element array with the order kept.
            LocationStore[] rstores = new LocationStore[inStgSubStoreDatas.Length];

            for (int i = 0; i < rstores.Length; i++)
            {
                rstores[i] = NewResultsLocationStore(inStgSubStoreDatas[i]);
            }

            return rstores;

        }

    }
}
