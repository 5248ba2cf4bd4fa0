/*
 * Describes a request for externally delivered observation data, shaped for XmlSerializer under
 * the root element ExternalObsData. It carries a subject ID, the return type, login and project
 * fields, a message, and flags for how results are attached.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace SurveyToGo.SO
{
    [ XmlRoot( "ExternalObsData" ) ]
    public class ExternalObsData
    {
        [ XmlElement( "SubjectID" ) ]
        public int SubjectID;

        [ XmlElement( "ReturnType" ) ]
        public eExternalObsDataReturn ReturnType;

        [ XmlElement( "AttachHTML" ) ]
        public bool AttachHTML;

        /// <summary>
        /// These six arrays carry no attribute, so XmlSerializer writes them under their field
        /// names.
        /// </summary>
        public string[] ToShowChapterNames;
        public string[] ToShowQuestionShortIDs;
        public string[] ToShowScoreNames;
        public string[] ToHideChapterNames;
        public string[] ToHideQuestionShortIDs;
        public string[] ToHideScoreNames;

        [ XmlElement( "User" ) ]
        public string User = string.Empty;

        [ XmlElement( "Password" ) ]
        public string Password = string.Empty;

        [ XmlElement( "Org" ) ]
        public string Org = string.Empty;

        [ XmlElement( "Customer" ) ]
        public string Customer = string.Empty;

        [ XmlElement( "ProjectID" ) ]
        public Guid ProjectID = Guid.Empty;

        [ XmlElement( "Message" ) ]
        public string Message = string.Empty;

        /// <summary>
        /// AttachDoc and EmbbedHTML default to true, so they stay true when the XML leaves them
        /// out, while AttachHTML defaults to false.
        /// </summary>
        [ XmlElement( "AttachDoc" ) ]
        public bool AttachDoc = true;

        [ XmlElement( "EmbbedHTML" ) ]
        public bool EmbbedHTML = true;
    }
}
