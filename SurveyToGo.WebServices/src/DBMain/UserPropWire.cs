#pragma warning disable 1591

namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public class UserPropWire {
        
        private string userIDField;
        
        private string orgIDField;
        
        private string fNameField;
        
        private string mNameField;
        
        private string lNameField;
        
        private string emailWorkField;
        
        private string emailPrivateField;
        
        private string phoneNumberWorkField;
        
        private string phoneNumberPrivateField;
        
        private string mobilePhoneNumberField;
        
        private string countryField;
        
        private int flagsField;
        
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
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
        
        public string FName {
            get {
                return this.fNameField;
            }
            set {
                this.fNameField = value;
            }
        }
        
        public string MName {
            get {
                return this.mNameField;
            }
            set {
                this.mNameField = value;
            }
        }
        
        public string LName {
            get {
                return this.lNameField;
            }
            set {
                this.lNameField = value;
            }
        }
        
        public string EmailWork {
            get {
                return this.emailWorkField;
            }
            set {
                this.emailWorkField = value;
            }
        }
        
        public string EmailPrivate {
            get {
                return this.emailPrivateField;
            }
            set {
                this.emailPrivateField = value;
            }
        }
        
        public string PhoneNumberWork {
            get {
                return this.phoneNumberWorkField;
            }
            set {
                this.phoneNumberWorkField = value;
            }
        }
        
        public string PhoneNumberPrivate {
            get {
                return this.phoneNumberPrivateField;
            }
            set {
                this.phoneNumberPrivateField = value;
            }
        }
        
        public string MobilePhoneNumber {
            get {
                return this.mobilePhoneNumberField;
            }
            set {
                this.mobilePhoneNumberField = value;
            }
        }
        
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        public int Flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
            }
        }
    }
}
