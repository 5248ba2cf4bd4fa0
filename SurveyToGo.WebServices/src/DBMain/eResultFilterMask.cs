using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.DBMain {
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://lorbenix.net/STG_WebServices")]
    [Flags()]
    public enum eResultFilterMask {
        None = 0,
        UploadDateRange = 1,
        SubmitDateRange = 2,
        ReviewDateRange = 4,
        SubjectData = 8,
        Surveyor = 16,
        QuestionValues = 32,
        SubjectIDs = 64,
        QuestionFilters = 128,
        SubjectStatus = 256,
        WithSurveyorComments = 512,
        WithReviewerComments = 1024,
        IncludeAnswerText = 2048,
        WithNotCompleted = 4096,
        WithFiltered = 8192,
        UsersIDs = 16384,
        RoundIDs = 32768,
        Visit = 65536,
        VisitEnd = 131072,
        ExtRefNum = 262144,
        ParentSubjectIDs = 524288,
        TestMode = 1048576,
        GroupIDFilter = 2097152,
        IsFiltered = 4194304,
        IsCompleted = 8388608,
        SubjStoreID = 16777216,
        SubSubjStoreID = 33554432,
        UserUnique = 67108864,
        LocationStoreID = 134217728,
        LocationIDs = 268435456,
        HasQAScore = 536870912,
        SubjectOrdinals = 1073741824
    }
}
