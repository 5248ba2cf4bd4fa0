namespace SurveyToGo.WebServices.Services.Assigner {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class STGSubStore {
        
        private string storeIDField;
        
        private string subStoreIDField;
        
        private string nameField;
        
        private string nameColNameField;
        
        private string emailColNameField;
        
        private string tagColNameField;
        
        /// <remarks/>
        public string StoreID {
            get {
                return this.storeIDField;
            }
            set {
                this.storeIDField = value;
            }
        }
        
        /// <remarks/>
        public string SubStoreID {
            get {
                return this.subStoreIDField;
            }
            set {
                this.subStoreIDField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string NameColName {
            get {
                return this.nameColNameField;
            }
            set {
                this.nameColNameField = value;
            }
        }
        
        /// <remarks/>
        public string EmailColName {
            get {
                return this.emailColNameField;
            }
            set {
                this.emailColNameField = value;
            }
        }
        
        /// <remarks/>
        public string TagColName {
            get {
                return this.tagColNameField;
            }
            set {
                this.tagColNameField = value;
            }
        }
    }
}
