namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class User {
        
        private string userNameField;
        
        private string userIDField;
        
        private string orgEnglishNameField;
        
        private string extRefNumField;
        
        /// <remarks/>
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        public string OrgEnglishName {
            get {
                return this.orgEnglishNameField;
            }
            set {
                this.orgEnglishNameField = value;
            }
        }
        
        /// <remarks/>
        public string ExtRefNum {
            get {
                return this.extRefNumField;
            }
            set {
                this.extRefNumField = value;
            }
        }
    }
}
