namespace SurveyToGo.WebServices.Services.Billing {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://STG_WebServices/", IsNullable=false)]
    public class UserLoginInfoHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string organizationField;
        
        private string userNameField;
        
        private string extRefNumField;
        
        private string clientNameField;
        
        private string passwordField;
        
        private string keyField;
        
        private string appNameField;
        
        private eAuthClientType clientTypeField;
        
        private bool isActiveField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        public string Organization {
            get {
                return this.organizationField;
            }
            set {
                this.organizationField = value;
            }
        }
        
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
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
        
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public string AppName {
            get {
                return this.appNameField;
            }
            set {
                this.appNameField = value;
            }
        }
        
        public eAuthClientType ClientType {
            get {
                return this.clientTypeField;
            }
            set {
                this.clientTypeField = value;
            }
        }
        
        public bool IsActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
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
