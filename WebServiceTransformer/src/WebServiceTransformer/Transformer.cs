/*
 * Static entry points that a host application calls to sign in to the survey web services, run the
 * survey create or edit dialog, and switch a survey's reviewer visibility. Login first gives each
 * of four service clients its settings and a local keeper, then signs each one in with the same
 * organisation, user and password. The reviewer switch loads a survey through a web-service store,
 * swaps one marker text for the other inside its client data, and writes the survey back onto that
 * same store object. Login and the reviewer switch report failure as false plus the exception text
 * in an out string instead of throwing.
 */
using System;
using System.Windows.Forms;
using ALVATRA;
using WebServiceTransformer;

namespace WebServiceTransformer
{
    public class Transformer
    {
        public Transformer()
        {
            
        }

        /// <summary>
        /// The two markers differ only by an underscore and neither contains the other, so a search
        /// for one never matches the other.
        /// </summary>
        private const string kShowInReviewer = "REVIEW";
        private const string kDoNotShowInReviewer = "RE_VIEW";

        /// <summary>
        /// Performs the new survey wizard which saves the new survey into the web service and returns Successfull to let
        /// you know if the process was successfull or not.
        /// </summary>
        /// <param name="inActiveForm">This is the parent form which is used in the ShowDialog method.</param>
        /// <param name="inFolderID">The id of the folder in which the survey will be saved</param>
        /// <param name="inProject">The project related to the folder</param>
        /// <param name="inProvider">The alvatra object</param>
        /// <param name="outSuccessfull">A value telling you if the wizard run it's course or not.</param>
        /// <returns>Returns the result of the ShowDialog method from the CreateNewForm.</returns>
        public static DialogResult CreateNewSurvey(System.Windows.Forms.Form inActiveForm, int inFolderID, ALVATRA.SOProject inProject, ALVATRA.ALVATRAProvider inProvider,
            out bool outSuccessfull)
        {
            // The form runs modally over the given parent. Successfull is read after ShowDialog
            // returns, so it reflects the form's state once the dialog has closed, separately from
            // the DialogResult.
            CreateNewForm theNewForm = new CreateNewForm(inFolderID, inProject, inProvider);

            DialogResult theReturn = theNewForm.ShowDialog(inActiveForm);
            outSuccessfull = theNewForm.Successfull;
            return theReturn;
        }

        public static DialogResult UpdateSurvey(System.Windows.Forms.Form inActiveForm, Guid inSurveyID, ALVATRA.ALVATRAProvider inProvider, out bool outSuccessfull)
        {
            // Same flow as CreateNewSurvey, but the form is built from an existing survey's ID
            // instead of a folder and project.
            CreateNewForm theNewForm = new CreateNewForm(inSurveyID, inProvider);

            DialogResult theReturn = theNewForm.ShowDialog(inActiveForm);
            outSuccessfull = theNewForm.Successfull;
            return theReturn;
        }

        /// <summary>
        /// Success means only that InitWS finished without throwing. Any exception is caught, and
        /// its full text, stack trace included, comes back in outErrorMessage with a false result.
        /// </summary>
        public static bool Login(SurveyToGo.WebServices.IWSSettings inSettings, string inOrg, string inUserName, string inPassword, out string outErrorMessage)
        {
            bool theReturn = false;

            outErrorMessage = String.Empty;

            try
            {
                InitWS(inSettings, inOrg, inUserName, inPassword);
                theReturn = true;
            }
            catch (Exception E)
            {
                outErrorMessage += E.ToString();
            }

            return theReturn;
        }

        /// <summary>
        /// Each service gets its own new STDLocalWSKeeper but the same settings object; InitWS
        /// calls this before any sign-in.
        /// </summary>
        static void BaseInitWS(SurveyToGo.WebServices.IWSSettings inSettings)
        {
            SurveyToGo.WebServices.Assigner.BaseInit(new SurveyToGo.WebServices.STDLocalWSKeeper(), inSettings);
            SurveyToGo.WebServices.DBMain.BaseInit(new SurveyToGo.WebServices.STDLocalWSKeeper(), inSettings);
            SurveyToGo.WebServices.Security.BaseInit(new SurveyToGo.WebServices.STDLocalWSKeeper(), inSettings);
            SurveyToGo.WebServices.ActiveMng.BaseInit(new SurveyToGo.WebServices.STDLocalWSKeeper(), inSettings);
        }

        /// <summary>
        /// DBMain signs in with the console client type while the other three use STGCI; all four
        /// send the same credentials, empty strings for the other values and the name
        /// SurveyCreator. An exception at any step stops the sequence, leaving the earlier services
        /// already set up.
        /// </summary>
        static void InitWS(SurveyToGo.WebServices.IWSSettings inSettings, string inOrg, string inUserName, string inPassword)
        {
            BaseInitWS(inSettings);
            SurveyToGo.WebServices.DBMain.Init(new SurveyToGo.WebServices.Services.DBMain.UserInfo(inOrg, inUserName, inPassword, ""),
                SurveyToGo.WebServices.Services.DBMain.eAuthClientType.eAuthClientTypeConsole, "", "SurveyCreator");
            SurveyToGo.WebServices.Assigner.Init(new SurveyToGo.WebServices.Services.Assigner.UserInfo(inOrg, inUserName, inPassword, ""),
                SurveyToGo.WebServices.Services.Assigner.eAuthClientType.STGCI, "", "SurveyCreator");
            SurveyToGo.WebServices.Security.Init(new SurveyToGo.WebServices.Services.Security.UserInfo(inOrg, inUserName, inPassword, ""),
                SurveyToGo.WebServices.Services.Security.eAuthClientType.STGCI, "", "SurveyCreator");
            SurveyToGo.WebServices.ActiveMng.Init(new SurveyToGo.WebServices.Services.ActiveMng.UserInfo(inOrg, inUserName, inPassword, ""),
                SurveyToGo.WebServices.Services.ActiveMng.eAuthClientType.STGCI, "", "SurveyCreator");
        }

        /// <summary>
        /// Showing replaces every RE_VIEW with REVIEW, and hiding does the reverse. For example,
        /// client data A;RE_VIEW;B with inShowInReviewer true becomes A;REVIEW;B and is saved. If
        /// the marker to replace is absent, including when the survey is already in the requested
        /// state, nothing is saved and a format message is returned with false.
        /// </summary>
        public static bool UpdateSurveyReviewerStatus(bool inShowInReviewer, Guid inSurveyID, out string outErrorMessage)
        {
            bool theReturn = false;
            outErrorMessage = String.Empty;
            try
            {
                bool GoOn = true;
                string G_VData = String.Empty;
                string ClientData = String.Empty;

                SurveyToGo.Storing.WebService.WSStoreSurvey theCurrSurvey = null;
                // GetSurvey returns null when the lookup fails; the ClientData read below then
                // throws, and the catch turns that into the error text.
                SurveyToGo.Logic.Survey theSurvey = GetSurvey(inSurveyID, out theCurrSurvey);
                G_VData = theSurvey.ClientData;

                if (inShowInReviewer == true)
                {
                    if (G_VData.IndexOf(kDoNotShowInReviewer) != -1)
                    {
                        ClientData = G_VData.Replace(kDoNotShowInReviewer, kShowInReviewer);
                    }
                    else
                    {
                        outErrorMessage = "The client data is not in the right format. SurveyID: " + inSurveyID.ToString();
                        GoOn = false;
                    }
                }
                else
                {
                    if (G_VData.IndexOf(kShowInReviewer) != -1)
                    {
                        ClientData = G_VData.Replace(kShowInReviewer, kDoNotShowInReviewer);
                    }
                    else
                    {
                        outErrorMessage = "The client data is not in the right format. SurveyID: " + inSurveyID.ToString();
                        GoOn = false;
                    }
                }

                if (GoOn == true)
                {
                    theSurvey.ClientData = ClientData;
                    // The store object from GetSurvey is passed back in, so the change is written
                    // onto the same record that was loaded.
                    SaveSurvey(theSurvey, theCurrSurvey);
                    theReturn = true;
                }
            }
            catch (Exception E)
            {
                outErrorMessage += E.ToString();
            }
            return theReturn;
        }

        static SurveyToGo.Logic.Survey GetSurvey(Guid inGuid, out SurveyToGo.Storing.WebService.WSStoreSurvey outCurrStoringSurvey)
        {
            SurveyToGo.Logic.Survey theReturn = null;
            outCurrStoringSurvey = null;
            try
            {
                SurveyToGo.Storing.WebService.WSStore theLocal;
                // The store survey goes out to the caller because SaveSurvey writes the changed
                // survey back through that same object.
                theLocal = new SurveyToGo.Storing.WebService.WSStore(null, null);

                // needed for save
                outCurrStoringSurvey = (SurveyToGo.Storing.WebService.WSStoreSurvey)theLocal.GetSurveyByID(inGuid);

                theReturn = outCurrStoringSurvey.SurveyData;
            }
            catch (Exception Ex)
            {
                string msg = Ex.ToString();
            }
            return theReturn;
        }

        /// <summary>
        /// The save is the assignment of SurveyData on the store object from GetSurvey. Exceptions
        /// are passed on to the caller, and the return value is always null.
        /// </summary>
        static SurveyToGo.Logic.Survey SaveSurvey(SurveyToGo.Logic.Survey inSurvey, SurveyToGo.Storing.WebService.WSStoreSurvey inCurrStoringSurvey)
        {
            SurveyToGo.Logic.Survey theReturn = null;

            try
            {
                inCurrStoringSurvey.SurveyData = inSurvey;
            }
            catch (Exception Ex)
            {
                string msg = Ex.ToString();
                throw;
            }
            return theReturn;
        }
    }
}
