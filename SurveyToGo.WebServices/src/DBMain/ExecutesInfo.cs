namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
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
        
        public string Ticket {
            get {
                return this.ticketField;
            }
            set {
                this.ticketField = value;
            }
        }
        
        public decimal InstanceID {
            get {
                return this.instanceIDField;
            }
            set {
                this.instanceIDField = value;
            }
        }

        public int AllowType {
            get {
                return this.allowTypeField;
            }
            set {
                this.allowTypeField = value;
            }
        }

        public string UserUnique {
            get {
                return this.userUniqueField;
            }
            set {
                this.userUniqueField = value;
            }
        }

        public int SubjectID {
            get {
                return this.subjectIDField;
            }
            set {
                this.subjectIDField = value;
            }
        }
        
        public int Completed {
            get {
                return this.completedField;
            }
            set {
                this.completedField = value;
            }
        }
        
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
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
        
        public string SubSubjStoreID {
            get {
                return this.subSubjStoreIDField;
            }
            set {
                this.subSubjStoreIDField = value;
            }
        }
        
        public string SubjStoreID {
            get {
                return this.subjStoreIDField;
            }
            set {
                this.subjStoreIDField = value;
            }
        }
        
        public int NotifyCount {
            get {
                return this.notifyCountField;
            }
            set {
                this.notifyCountField = value;
            }
        }
        
        public bool Exists {
            get {
                return this.existsField;
            }
            set {
                this.existsField = value;
            }
        }
        
        public bool AddResults {
            get {
                return this.addResultsField;
            }
            set {
                this.addResultsField = value;
            }
        }
        
        public bool InModifyMode {
            get {
                return this.inModifyModeField;
            }
            set {
                this.inModifyModeField = value;
            }
        }
        
        public bool OverQuota {
            get {
                return this.overQuotaField;
            }
            set {
                this.overQuotaField = value;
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
        
        public bool MailOpen {
            get {
                return this.mailOpenField;
            }
            set {
                this.mailOpenField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public partial class ExecutesSummary {
        
        private int anonymGroupsAssignedField;
        
        private int anonymCompletedField;
        
        private int anonymCompletedFilteredField;
        
        private int anonymPartialField;
        
        private int assignedField;
        
        private int notStartedField;
        
        private int completedField;
        
        private int completedFilteredField;
        
        private int partialField;
        
        private int mailOpenField;
        
        public int AnonymGroupsAssigned {
            get {
                return this.anonymGroupsAssignedField;
            }
            set {
                this.anonymGroupsAssignedField = value;
            }
        }
        
        public int AnonymCompleted {
            get {
                return this.anonymCompletedField;
            }
            set {
                this.anonymCompletedField = value;
            }
        }
        
        public int AnonymCompletedFiltered {
            get {
                return this.anonymCompletedFilteredField;
            }
            set {
                this.anonymCompletedFilteredField = value;
            }
        }
        
        public int AnonymPartial {
            get {
                return this.anonymPartialField;
            }
            set {
                this.anonymPartialField = value;
            }
        }
        
        public int Assigned {
            get {
                return this.assignedField;
            }
            set {
                this.assignedField = value;
            }
        }
        
        public int NotStarted {
            get {
                return this.notStartedField;
            }
            set {
                this.notStartedField = value;
            }
        }
        
        public int Completed {
            get {
                return this.completedField;
            }
            set {
                this.completedField = value;
            }
        }
        
        public int CompletedFiltered {
            get {
                return this.completedFilteredField;
            }
            set {
                this.completedFilteredField = value;
            }
        }
        
        public int Partial {
            get {
                return this.partialField;
            }
            set {
                this.partialField = value;
            }
        }
        
        public int MailOpen {
            get {
                return this.mailOpenField;
            }
            set {
                this.mailOpenField = value;
            }
        }
    }
}
