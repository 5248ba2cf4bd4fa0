using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.DBMain {
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://lorbenix.net/STG_WebServices")]
    public enum eUsageState {
        Login,
        Version,
        New,
        SynchroExit,
        RunInEmulator,
        RUN_EMU,
        BUILDER_CHANGED_SURVEY_MODE,
        ExportStarted,
        ExportSucceeded,
        ExportFailed,
        ExportingUsage,
        ExportingStartUsage,
        ExportingSuccessUsage,
        ExportingFailUsage
    }
}
