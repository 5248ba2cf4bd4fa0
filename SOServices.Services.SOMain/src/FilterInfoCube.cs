namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class FilterInfoCube {
        
        private int columnField;
        
        private int knownColumnField;
        
        private int knownTypeField;
        
        private string customFieldNameField;
        
        private string groupNameField;
        
        private string[] valuesField;
        
        private bool isNotField;
        
        private bool useMaskField;
        
        private int maskField;
        
        private bool takeNullsField;
        
        private bool ignoreNullsField;
        
        private bool isMeasurementField;
        
        private bool useExpressionField;
        
        private FilterExpression expressionField;
        
        private SimpleQueryDescriptor simpleQueryField;
        
        /// <remarks/>
        public int Column {
            get {
                return this.columnField;
            }
            set {
                this.columnField = value;
            }
        }
        
        /// <remarks/>
        public int KnownColumn {
            get {
                return this.knownColumnField;
            }
            set {
                this.knownColumnField = value;
            }
        }
        
        /// <remarks/>
        public int KnownType {
            get {
                return this.knownTypeField;
            }
            set {
                this.knownTypeField = value;
            }
        }
        
        /// <remarks/>
        public string CustomFieldName {
            get {
                return this.customFieldNameField;
            }
            set {
                this.customFieldNameField = value;
            }
        }
        
        /// <remarks/>
        public string GroupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }
        
        /// <remarks/>
        public string[] Values {
            get {
                return this.valuesField;
            }
            set {
                this.valuesField = value;
            }
        }
        
        /// <remarks/>
        public bool IsNot {
            get {
                return this.isNotField;
            }
            set {
                this.isNotField = value;
            }
        }
        
        /// <remarks/>
        public bool UseMask {
            get {
                return this.useMaskField;
            }
            set {
                this.useMaskField = value;
            }
        }
        
        /// <remarks/>
        public int Mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
            }
        }
        
        /// <remarks/>
        public bool TakeNulls {
            get {
                return this.takeNullsField;
            }
            set {
                this.takeNullsField = value;
            }
        }
        
        /// <remarks/>
        public bool IgnoreNulls {
            get {
                return this.ignoreNullsField;
            }
            set {
                this.ignoreNullsField = value;
            }
        }
        
        /// <remarks/>
        public bool IsMeasurement {
            get {
                return this.isMeasurementField;
            }
            set {
                this.isMeasurementField = value;
            }
        }
        
        /// <remarks/>
        public bool UseExpression {
            get {
                return this.useExpressionField;
            }
            set {
                this.useExpressionField = value;
            }
        }
        
        /// <remarks/>
        public FilterExpression Expression {
            get {
                return this.expressionField;
            }
            set {
                this.expressionField = value;
            }
        }
        
        /// <remarks/>
        public SimpleQueryDescriptor SimpleQuery {
            get {
                return this.simpleQueryField;
            }
            set {
                this.simpleQueryField = value;
            }
        }
    }
}
