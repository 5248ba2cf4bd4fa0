namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ProjectRulesWire {
        
        private System.Guid projectIDField;
        
        private System.Guid ruleIDField;
        
        private bool isActiveField;
        
        private bool deletedField;
        
        private string ruleNameField;
        
        private string ruleDescriptionField;
        
        private System.DateTime datecreatedField;
        
        private int flagsField;
        
        private string fieldIDField;
        
        private string fieldOperatorField;
        
        private string fieldValueField;
        
        private string creatorField;
        
        private string ruleDataField;
        
        private string messageDataField;
        
        private string compiledRuleField;
        
        private int orderField;
        
        private int defaultSeverityField;
        
        private int defaultActionField;
        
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
        public System.Guid RuleID {
            get {
                return this.ruleIDField;
            }
            set {
                this.ruleIDField = value;
            }
        }
        
        /// <remarks/>
        public bool IsActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
            }
        }
        
        /// <remarks/>
        public bool Deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        /// <remarks/>
        public string RuleName {
            get {
                return this.ruleNameField;
            }
            set {
                this.ruleNameField = value;
            }
        }
        
        /// <remarks/>
        public string RuleDescription {
            get {
                return this.ruleDescriptionField;
            }
            set {
                this.ruleDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Datecreated {
            get {
                return this.datecreatedField;
            }
            set {
                this.datecreatedField = value;
            }
        }
        
        /// <remarks/>
        public int Flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
            }
        }
        
        /// <remarks/>
        public string FieldID {
            get {
                return this.fieldIDField;
            }
            set {
                this.fieldIDField = value;
            }
        }
        
        /// <remarks/>
        public string FieldOperator {
            get {
                return this.fieldOperatorField;
            }
            set {
                this.fieldOperatorField = value;
            }
        }
        
        /// <remarks/>
        public string FieldValue {
            get {
                return this.fieldValueField;
            }
            set {
                this.fieldValueField = value;
            }
        }
        
        /// <remarks/>
        public string Creator {
            get {
                return this.creatorField;
            }
            set {
                this.creatorField = value;
            }
        }
        
        /// <remarks/>
        public string RuleData {
            get {
                return this.ruleDataField;
            }
            set {
                this.ruleDataField = value;
            }
        }
        
        /// <remarks/>
        public string MessageData {
            get {
                return this.messageDataField;
            }
            set {
                this.messageDataField = value;
            }
        }
        
        /// <remarks/>
        public string CompiledRule {
            get {
                return this.compiledRuleField;
            }
            set {
                this.compiledRuleField = value;
            }
        }
        
        /// <remarks/>
        public int Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        /// <remarks/>
        public int DefaultSeverity {
            get {
                return this.defaultSeverityField;
            }
            set {
                this.defaultSeverityField = value;
            }
        }
        
        /// <remarks/>
        public int DefaultAction {
            get {
                return this.defaultActionField;
            }
            set {
                this.defaultActionField = value;
            }
        }
    }
}
