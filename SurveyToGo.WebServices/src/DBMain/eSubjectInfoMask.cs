using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.DBMain {
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://lorbenix.net/STG_WebServices")]
    [Flags()]
    public enum eSubjectInfoMask {
        Empty = 0,
        SubjectID = 1,
        SubjectData = 2,
        Data = 4,
        Status = 8,
        SubjectStatus = 16,
        SubjectDataToStatus = 32,
        ExtRefNum = 64,
        ReviewerComment = 128,
        InternalComment = 256,
        Comment = 512,
        Test = 1024,
        RoundID = 2048,
        VisitStart = 4096,
        VisitEnd = 8192,
        LocationID = 16384,
        QAScore = 32768,
        QAManualCalc = 65536,
        FreeScenarioName = 131072,
        SurveyorID = 262144,
        Scores = 524288,
        Answers = 1048576,
        Attachments = 2097152,
        BucketSubjects = 4194304
    }
}
