namespace SurveyToGo.WebServices.Services.Billing {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class BillingInfoWire {
        
        private int transIDField;
        
        private System.DateTime dateField;
        
        private eBillingAccountAction actionField;
        
        private int resultValueField;
        
        private string commentField;
        
        private string refOrgIdField;
        
        private System.Guid surveyIDField;
        
        private string userIDField;
        
        /// <remarks/>
        public int TransID {
            get {
                return this.transIDField;
            }
            set {
                this.transIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        public eBillingAccountAction Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        /// <remarks/>
        public int ResultValue {
            get {
                return this.resultValueField;
            }
            set {
                this.resultValueField = value;
            }
        }
        
        /// <remarks/>
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        /// <remarks/>
        public string RefOrgId {
            get {
                return this.refOrgIdField;
            }
            set {
                this.refOrgIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid SurveyID {
            get {
                return this.surveyIDField;
            }
            set {
                this.surveyIDField = value;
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
    }
}
