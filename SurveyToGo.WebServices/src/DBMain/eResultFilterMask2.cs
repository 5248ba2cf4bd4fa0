using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.DBMain {
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://lorbenix.net/STG_WebServices")]
    [Flags()]
    public enum eResultFilterMask2 {
        None = 0,
        HasExtRefNumber = 1,
        SubjectDataEqualStatus = 2,
        NotSubjectData = 4,
        CheckUserIsQAResponsible = 8,
        LocationValues = 16
    }
}
