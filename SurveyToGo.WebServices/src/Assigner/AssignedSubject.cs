namespace SurveyToGo.WebServices.Services.Assigner {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class AssignedSubject {
        
        private string storeIDField;
        
        private string subStoreIDField;
        
        private string userUniqueField;
        
        private string userNameField;
        
        private int completedField;
        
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
        public string UserUnique {
            get {
                return this.userUniqueField;
            }
            set {
                this.userUniqueField = value;
            }
        }
        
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
        public int Completed {
            get {
                return this.completedField;
            }
            set {
                this.completedField = value;
            }
        }
    }
}
