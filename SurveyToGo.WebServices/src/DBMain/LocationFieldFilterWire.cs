#pragma warning disable 1591

namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public class LocationFieldFilterWire {
        private string locationFieldField;
        
        private int[] locationFieldValuesField;
        
        public string LocationField {
            get {
                return this.locationFieldField;
            }
            set {
                this.locationFieldField = value;
            }
        }
        
        public int[] LocationFieldValues {
            get {
                return this.locationFieldValuesField;
            }
            set {
                this.locationFieldValuesField = value;
            }
        }
    }
}
