namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExpressionDef))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FilterExpression))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class BasicExpDef {
        
        private string expFormatField;
        
        private ExpresionColumn[] expPartsField;
        
        /// <remarks/>
        public string ExpFormat {
            get {
                return this.expFormatField;
            }
            set {
                this.expFormatField = value;
            }
        }
        
        /// <remarks/>
        public ExpresionColumn[] ExpParts {
            get {
                return this.expPartsField;
            }
            set {
                this.expPartsField = value;
            }
        }
    }
}
