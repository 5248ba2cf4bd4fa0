using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.DBMain {
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://lorbenix.net/STG_WebServices")]
    [Flags()]
    public enum eClientTypes {
        None = 0,
        Web = 1,
        PC = 2,
        PDA = 4,
        MobileWeb = 8,
        SmartPhone = 16,
        Android = 32,
        AllWindows = 31,
        AllJSEnabled = 34,
        All = 63
    }
}
