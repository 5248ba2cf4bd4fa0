using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.Clients {
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://STG_WebServices/")]
    public enum eItemType {
        Survey,
        Subject
    }
}
