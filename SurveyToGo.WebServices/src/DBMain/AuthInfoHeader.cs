namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://lorbenix.net/STG_WebServices", IsNullable=false)]
    public class AuthInfoHeader : System.Web.Services.Protocols.SoapHeader {
        
        private bool notAuthorizedField;
        
        private bool notLoggedinField;
        
        private bool noCreditsField;
        
        private string errorMessageField;

        private System.Xml.XmlAttribute[] anyAttrField;

        public bool NotAuthorized {
            get {
                return this.notAuthorizedField;
            }
            set {
                this.notAuthorizedField = value;
            }
        }
        
        public bool NotLoggedin {
            get {
                return this.notLoggedinField;
            }
            set {
                this.notLoggedinField = value;
            }
        }
        
        public bool NoCredits {
            get {
                return this.noCreditsField;
            }
            set {
                this.noCreditsField = value;
            }
        }
        
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}
