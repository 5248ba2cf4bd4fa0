using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.TaskMng {

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://STG_WebServices/")]
    public enum eAuthClientType {
        Unknown,
        Designer,
        STGCI,
        PCSurveyor,
        PCReviewer,
        WebClient,
        PDAClient,
        OC,
        AndroidClient,
        Last
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://STG_WebServices/")]
    [Flags()]
    public enum eTaskFilterMask {
        Batch = 1,
        Status = 2,
        Type = 4,
        User = 8,
        CompleteDate = 16,
        DueDate = 32,
        ID = 64,
        SubjectID = 128,
        RoundID = 256,
        LocationID = 512,
        LocationStoreID = 1024,
        ExtRefNum = 2048,
        SurveyIDs = 4096,
        ExtRefIDs = 8192
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://STG_WebServices/")]
    [Flags()]
    public enum eTaskBatchFilterMask {
        ID = 1,
        Status = 2,
        User = 4,
        CompleteDate = 8,
        CreateDate = 16,
        Name = 32,
        ExtRefNum = 64,
        LocationStoreID = 128
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://STG_WebServices/")]
    [Flags()]
    public enum eTaskInfoUpdateMask {
        UserID = 1,
        Status = 2,
        InstanceID = 4,
        Comment = 8,
        DueDate = 16,
        StartDate = 32,
        Name = 64,
        ExtRefID = 128,
        FreeScenarioName = 256,
        LocationID = 512,
    }

}
