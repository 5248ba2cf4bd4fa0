namespace SurveyToGo.WebServices.Services.Payments {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class PaymentInfoWire {
        
        private int iDField;
        
        private string paymentInfoNameField;
        
        private decimal basePayField;
        
        private eBonusType bonusTypeField;
        
        private decimal bonusValueField;
        
        private decimal travelValueField;
        
        private decimal purchaseValueField;
        
        private string commentCreatedField;
        
        private string userCreatedField;
        
        private System.DateTime dateCreatedField;
        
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
        public string PaymentInfoName {
            get {
                return this.paymentInfoNameField;
            }
            set {
                this.paymentInfoNameField = value;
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
        public eBonusType BonusType {
            get {
                return this.bonusTypeField;
            }
            set {
                this.bonusTypeField = value;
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
        public string CommentCreated {
            get {
                return this.commentCreatedField;
            }
            set {
                this.commentCreatedField = value;
            }
        }
        
        /// <remarks/>
        public string UserCreated {
            get {
                return this.userCreatedField;
            }
            set {
                this.userCreatedField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateCreated {
            get {
                return this.dateCreatedField;
            }
            set {
                this.dateCreatedField = value;
            }
        }
    }
}
