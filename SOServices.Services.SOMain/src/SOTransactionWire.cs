namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SOTransactionWire {
        
        private int iDField;
        
        private System.Guid projectIDField;
        
        private string nameField;
        
        private string propertiesField;
        
        private int intervalTypeField;
        
        private System.DateTime timeOfDayField;
        
        private int hoursToRunField;
        
        private int daysToRunField;
        
        private System.DateTime lastRunField;
        
        private string transactionParamsField;
        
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
        public System.Guid ProjectID {
            get {
                return this.projectIDField;
            }
            set {
                this.projectIDField = value;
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
        public string Properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
        
        /// <remarks/>
        public int IntervalType {
            get {
                return this.intervalTypeField;
            }
            set {
                this.intervalTypeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TimeOfDay {
            get {
                return this.timeOfDayField;
            }
            set {
                this.timeOfDayField = value;
            }
        }
        
        /// <remarks/>
        public int HoursToRun {
            get {
                return this.hoursToRunField;
            }
            set {
                this.hoursToRunField = value;
            }
        }
        
        /// <remarks/>
        public int DaysToRun {
            get {
                return this.daysToRunField;
            }
            set {
                this.daysToRunField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime LastRun {
            get {
                return this.lastRunField;
            }
            set {
                this.lastRunField = value;
            }
        }
        
        /// <remarks/>
        public string TransactionParams {
            get {
                return this.transactionParamsField;
            }
            set {
                this.transactionParamsField = value;
            }
        }
    }
}
