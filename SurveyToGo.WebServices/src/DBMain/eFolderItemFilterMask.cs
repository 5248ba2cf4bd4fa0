using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.DBMain {
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://lorbenix.net/STG_WebServices")]
    [Flags()]
    public enum eFolderItemFilterMask {
        mFolderID = 1,
        mTypes = 2,
        mExternalSystem = 4,
        mExternalTypes = 8
    }
}
