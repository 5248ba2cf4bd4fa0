namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class POSProjectWire {
        
        private POSTemplateWire pOSTemplateField;
        
        private System.Guid projectIDField;
        
        private System.Guid sTGAttachIDField;
        
        /// <remarks/>
        public POSTemplateWire POSTemplate {
            get {
                return this.pOSTemplateField;
            }
            set {
                this.pOSTemplateField = value;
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
        public System.Guid STGAttachID {
            get {
                return this.sTGAttachIDField;
            }
            set {
                this.sTGAttachIDField = value;
            }
        }
    }
}
