using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.DBMain {
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://lorbenix.net/STG_WebServices")]
    [Flags()]
    public enum eResultAttachmentAnswerUpdate {
        ResultAttachmentAnswerUpdateNone = 0,
        ResultAttachmentAnswerUpdateName = 1,
        ResultAttachmentAnswerUpdateDescription = 2,
        ResultAttachmentAnswerUpdateFlags = 4,
        ResultAttachmentAnswerUpdateQuestionID = 8
    }
}
