using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.DBMain {
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://lorbenix.net/STG_WebServices")]
    [Flags()]
    public enum eSubjectAnswerUpdate {
        Empty = 0,
        Response = 1,
        TextAnswer = 2,
        Comment = 4,
        AdditionalData = 8,
        Flags = 16,
        NullFlag = 32,
        Delete = 64
    }
}
