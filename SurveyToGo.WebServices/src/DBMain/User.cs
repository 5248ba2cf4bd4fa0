#pragma warning disable 1591

namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public class User {
        private string userNameField;
        
        private string passwordField;
        
        private string userIDField;
        
        private string orgIDField;
        
        private string extRefNumField;
        
        private string orgEnglishNameField;
        
        private string extRefIDField;
        
        private bool isActiveField;
        
        private bool isSurveyorField;
        
        private bool isLockedField;
        
        private int attemptsField;
        
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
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
        
        public string ExtRefNum {
            get {
                return this.extRefNumField;
            }
            set {
                this.extRefNumField = value;
            }
        }
        
        public string OrgEnglishName {
            get {
                return this.orgEnglishNameField;
            }
            set {
                this.orgEnglishNameField = value;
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
        
        public bool IsActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
            }
        }
        
        public bool IsSurveyor {
            get {
                return this.isSurveyorField;
            }
            set {
                this.isSurveyorField = value;
            }
        }
        
        public bool IsLocked {
            get {
                return this.isLockedField;
            }
            set {
                this.isLockedField = value;
            }
        }
        
        public int Attempts {
            get {
                return this.attemptsField;
            }
            set {
                this.attemptsField = value;
            }
        }
    }
}
