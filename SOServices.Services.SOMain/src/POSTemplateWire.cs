namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class POSTemplateWire {
        
        private System.Guid iDField;
        
        private string organizationIDField;
        
        private string nameField;
        
        private string pointOfSaleTransformationPropertiesField;
        
        /// <remarks/>
        public System.Guid ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
        
        /// <remarks/>
        public string OrganizationID {
            get {
                return this.organizationIDField;
            }
            set {
                this.organizationIDField = value;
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
        public string PointOfSaleTransformationProperties {
            get {
                return this.pointOfSaleTransformationPropertiesField;
            }
            set {
                this.pointOfSaleTransformationPropertiesField = value;
            }
        }
    }
}
