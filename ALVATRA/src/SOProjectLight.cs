/*
 * Read-only summary of a project and its client, filled by the GetSOProjectLight factory from a
 * template header wire object. With no setters, an instance made any other way keeps empty Guids,
 * null names and a false NoAccess.
 */
using System;

using SOServices.Services.SOMain;

namespace ALVATRA
{
    public class SOProjectLight
    {

        private Guid mProjectID;
        private string mProjectName;

        private Guid mClientID;
        private string mClientName;

        private bool mNoAccess;

        public bool NoAccess
        {
            get
            {
                return mNoAccess;
            }
        }


        public Guid ProjectID
        {
            get
            {
                return mProjectID;
            }
        }

        public string ProjectName
        {
            get
            {
                return mProjectName;
            }
        }


        public Guid ClientID
        {
            get
            {
                return mClientID;
            }
        }

        public string ClientName
        {
            get
            {
                return mClientName;
            }
        }


        public override string ToString()
        {
            // Starts from the default object text so that value is returned if formatting throws.
            // With names North and Pilot the result is "C: North P: Pilot", and null names come
            // out as empty text.
            string name = base.ToString();

            try
            {
                name = String.Format("C: {0} P: {1}", ClientName, ProjectName);
            }
            catch (Exception) { }

            return name;
        }


        /// <summary>
        /// Writes the private fields directly because the properties are get-only; NoAccess is
        /// copied as is and not acted on here.
        /// </summary>
        public static SOProjectLight GetSOProjectLight(SOProjectTemplateHeaderWire inProject)
        {

            SOProjectLight projectLight = new SOProjectLight();

            projectLight.mProjectID = inProject.ProjectID;
            projectLight.mProjectName = inProject.ProjectName;
            projectLight.mClientID = inProject.ClientID;
            projectLight.mClientName = inProject.ClientName;
            projectLight.mNoAccess = inProject.NoAccess;

            return projectLight;
        }
    }
}
