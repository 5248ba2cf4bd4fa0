namespace SurveyToGo.WebServices.Services.Assigner {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class SubjectUniques {
        
        private string storeIDField;
        
        private string subStoreIDField;
        
        private string userUniqueField;
        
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
    }
}
