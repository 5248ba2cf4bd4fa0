namespace SurveyToGo.WebServices.Services.Payments {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class PaymentDataReportWire {
        
        private System.Guid surveyIDField;
        
        private string surveyNameField;
        
        private int subjectIDField;
        
        private string userNameField;
        
        private System.DateTime actionDateField;
        
        private decimal basePayField;
        
        private decimal bonusValueField;
        
        private decimal travelValueField;
        
        private decimal purchaseValueField;
        
        private decimal miscellaneousPayField;
        
        private decimal totalAmountField;
        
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
        public string SurveyName {
            get {
                return this.surveyNameField;
            }
            set {
                this.surveyNameField = value;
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
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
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
        public decimal BasePay {
            get {
                return this.basePayField;
            }
            set {
                this.basePayField = value;
            }
        }
        
        /// <remarks/>
        public decimal BonusValue {
            get {
                return this.bonusValueField;
            }
            set {
                this.bonusValueField = value;
            }
        }
        
        /// <remarks/>
        public decimal TravelValue {
            get {
                return this.travelValueField;
            }
            set {
                this.travelValueField = value;
            }
        }
        
        /// <remarks/>
        public decimal PurchaseValue {
            get {
                return this.purchaseValueField;
            }
            set {
                this.purchaseValueField = value;
            }
        }
        
        /// <remarks/>
        public decimal MiscellaneousPay {
            get {
                return this.miscellaneousPayField;
            }
            set {
                this.miscellaneousPayField = value;
            }
        }
        
        /// <remarks/>
        public decimal TotalAmount {
            get {
                return this.totalAmountField;
            }
            set {
                this.totalAmountField = value;
            }
        }
    }
}
