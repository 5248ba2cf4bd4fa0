namespace SurveyToGo.WebServices.Services.Payments {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class PaymentDataWire {
        
        private int iDField;
        
        private int paymentInfoIDField;
        
        private System.Guid surveyIDField;
        
        private int subjectIdField;
        
        private string userIDField;
        
        private decimal amountField;
        
        private string actionCommentField;
        
        private string actionExtraInfoField;
        
        private System.DateTime actionDateField;
        
        private string actionUseridField;
        
        /// <remarks/>
        public int ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
        
        /// <remarks/>
        public int PaymentInfoID {
            get {
                return this.paymentInfoIDField;
            }
            set {
                this.paymentInfoIDField = value;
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
        public int SubjectId {
            get {
                return this.subjectIdField;
            }
            set {
                this.subjectIdField = value;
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
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public string ActionComment {
            get {
                return this.actionCommentField;
            }
            set {
                this.actionCommentField = value;
            }
        }
        
        /// <remarks/>
        public string ActionExtraInfo {
            get {
                return this.actionExtraInfoField;
            }
            set {
                this.actionExtraInfoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ActionDate {
            get {
                return this.actionDateField;
            }
            set {
                this.actionDateField = value;
            }
        }
        
        /// <remarks/>
        public string ActionUserid {
            get {
                return this.actionUseridField;
            }
            set {
                this.actionUseridField = value;
            }
        }
    }
}
