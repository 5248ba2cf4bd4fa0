using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.DBMain {
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://lorbenix.net/STG_WebServices")]
    [Flags()]
    public enum eSurveyFilterMask {
        Name = 1,
        ClientData = 2,
        ClientDatas = 4,
        Flags = 8,
        NotFlags = 16,
        ExternalSystem = 32,
        SurveyIDs = 64,
        FolderIDs = 128,
        LocationStoreID = 256,
        Modes = 512
    }
}
