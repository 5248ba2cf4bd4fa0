namespace SurveyToGo.WebServices.Services.Assigner {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class ExecuteInfo {
        
        private string ticketField;
        
        private decimal instanceIDField;
        
        private int allowTypeField;
        
        private string userUniqueField;
        
        private int subjectIDField;
        
        private int completedField;
        
        private System.DateTime dateField;
        
        private string userNameField;
        
        private string subSubjStoreIDField;
        
        private string subjStoreIDField;
        
        private int notifyCountField;
        
        private bool existsField;
        
        private bool addResultsField;
        
        private bool inModifyModeField;
        
        private bool overQuotaField;
        
        private string userIDField;
        
        private bool mailOpenField;
        
        /// <remarks/>
        public string Ticket {
            get {
                return this.ticketField;
            }
            set {
                this.ticketField = value;
            }
        }
        
        /// <remarks/>
        public decimal InstanceID {
            get {
                return this.instanceIDField;
            }
            set {
                this.instanceIDField = value;
            }
        }
        
        /// <remarks/>
        public int AllowType {
            get {
                return this.allowTypeField;
            }
            set {
                this.allowTypeField = value;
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
        public int SubjectID {
            get {
                return this.subjectIDField;
            }
            set {
                this.subjectIDField = value;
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
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        public string SubSubjStoreID {
            get {
                return this.subSubjStoreIDField;
            }
            set {
                this.subSubjStoreIDField = value;
            }
        }
        
        /// <remarks/>
        public string SubjStoreID {
            get {
                return this.subjStoreIDField;
            }
            set {
                this.subjStoreIDField = value;
            }
        }
        
        /// <remarks/>
        public int NotifyCount {
            get {
                return this.notifyCountField;
            }
            set {
                this.notifyCountField = value;
            }
        }
        
        /// <remarks/>
        public bool Exists {
            get {
                return this.existsField;
            }
            set {
                this.existsField = value;
            }
        }
        
        /// <remarks/>
        public bool AddResults {
            get {
                return this.addResultsField;
            }
            set {
                this.addResultsField = value;
            }
        }
        
        /// <remarks/>
        public bool InModifyMode {
            get {
                return this.inModifyModeField;
            }
            set {
                this.inModifyModeField = value;
            }
        }
        
        /// <remarks/>
        public bool OverQuota {
            get {
                return this.overQuotaField;
            }
            set {
                this.overQuotaField = value;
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
        public bool MailOpen {
            get {
                return this.mailOpenField;
            }
            set {
                this.mailOpenField = value;
            }
        }
    }
}
