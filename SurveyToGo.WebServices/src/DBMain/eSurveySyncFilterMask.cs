using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.DBMain {
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://lorbenix.net/STG_WebServices")]
    [Flags()]
    public enum eSurveySyncFilterMask {
        SSF_UserID_Mask = 1,
        SSF_DateRange_Mask = 2,
        SSF_LatestSync_Mask = 4,
        SSF_Completed_Mask = 8
    }
}
