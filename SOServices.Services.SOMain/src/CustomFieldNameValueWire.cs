namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CustomFieldNameValueWire {
        
        private System.Guid projectIDField;
        
        private string fieldNameField;
        
        private string fieldValuesField;
        
        private bool isGroupField;
        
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
        public string FieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        /// <remarks/>
        public string FieldValues {
            get {
                return this.fieldValuesField;
            }
            set {
                this.fieldValuesField = value;
            }
        }
        
        /// <remarks/>
        public bool IsGroup {
            get {
                return this.isGroupField;
            }
            set {
                this.isGroupField = value;
            }
        }
    }
}
