/*
 * Gives the rest of the program static access to two services: the STG API (ISTGAPI), used for
 * surveys and folders in the organization, and the ALVATRA provider, used for projects. Both
 * fields are set from outside this class. Most methods here simply pass the call through to one of
 * them. GetProjectByID adds a little logic, turning the provider's array lookup into a single
 * project.
 */
using System;

using EVVAVEL.OperatorConsole;


using Surveys = SurveyToGo.ClientInterface.Surveys;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Surveys;

using ALVATRA;

namespace WebServiceTransformer
{
    /// <summary>
    /// ALVATRA and STGAPI must both be assigned before any member here is called, because nothing in
    /// this class sets them.
    /// </summary>
    static class Globals
    {
        //******************************************
        public static ALVATRA.ALVATRAProvider ALVATRA;
        public static ISTGAPI STGAPI;

        #region "STG Functions"

        //******************************************
        public static ISurveys GetOrganizationSurveys()
        {
            // The filter is passed on exactly as created, with only the survey type set.
            ISurveyFilter filter = (ISurveyFilter)STGAPI.CreateFilter(eFilterType.eftSurvey);
            return STGAPI.FindSurveys(filter);
        }

        //******************************************
        public static SurveyToGo.ClientInterface.FileSystem.IFolders GetOrganizationFolders()
        {
            SurveyToGo.ClientInterface.FileSystem.IFolder Froot = STGAPI.RootFolder;
            // Returns the folders directly below the root folder, not the root folder itself.
            return Froot.GetFolders();
        }

        //******************************************
        public static SurveyToGo.ClientInterface.FileSystem.IFolder GetOrganizationRootFolder()
        {
            return  STGAPI.RootFolder;
        }

        #endregion

        #region "SO functions"

        //******************************************
        public static bool GetProjectByID(Guid inProjectID,
                                          out ALVATRA.SOProject outProject, 
                                          out string outErrorMessage)
        {
            bool res = false;
            outErrorMessage = String.Empty;
            outProject = null;
            ALVATRA.SOProject[] projects;
            // Looks up a one-element ID array; the result is false if the provider call fails or
            // returns no projects, and outProject then stays null.
            if (ALVATRA.GetProjectsByProjectIDs(new Guid[] { inProjectID },
                                            out projects,
                                            out outErrorMessage))
            {
                if ((projects != null) &&
                    (projects.Length > 0))
                {
                    // Only the first match is used, even if more than one project comes back.
                    outProject = projects[0];
                    res = true;
                }
              
            }
            return res;
        }

        //******************************************
        public static bool GetOrganizationProjects(out ALVATRA.SOProject[] outProjects, 
                                                   out string outErrorMessage)
        {
            return ALVATRA.GetOrganizationProjects(out outProjects, out outErrorMessage);
        }

        //******************************************
        public static bool CheckIfProjectNameExist(string inProjectName, 
                                                   Guid inClientID, 
                                                   out bool outExist, 
                                                   out string outErrorMessage)
        {
            // Checks for the name within the given client; outExist and outErrorMessage come
            // straight from the provider.
            return ALVATRA.CheckIfProjectExistByName(inProjectName, 
                                                inClientID, 
                                                out outExist, 
                                                out outErrorMessage);
        }
        #endregion

        
    }
}
