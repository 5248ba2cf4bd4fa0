#pragma warning disable 1591

namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public class Group {
        private bool isSurveyorField;
        
        private string orgIDField;
        
        private string groupNameField;
        
        private string groupIDField;
        
        private string extRefNumField;
        
        private string extRefIDField;
        
        public bool IsSurveyor {
            get {
                return this.isSurveyorField;
            }
            set {
                this.isSurveyorField = value;
            }
        }
        
        public string OrgID {
            get {
                return this.orgIDField;
            }
            set {
                this.orgIDField = value;
            }
        }
        
        public string GroupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }
        
        public string GroupID {
            get {
                return this.groupIDField;
            }
            set {
                this.groupIDField = value;
            }
        }
        
        public string ExtRefNum {
            get {
                return this.extRefNumField;
            }
            set {
                this.extRefNumField = value;
            }
        }
        
        public string ExtRefID {
            get {
                return this.extRefIDField;
            }
            set {
                this.extRefIDField = value;
            }
        }
    }
}
