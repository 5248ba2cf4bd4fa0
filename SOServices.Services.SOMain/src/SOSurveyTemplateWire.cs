namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SOSurveyTemplateWire {
        
        private int iDField;
        
        private string nameField;
        
        private string transformationPropertiesField;
        
        private string configurationPropertiesField;
        
        private System.Guid projectIDField;
        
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
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string TransformationProperties {
            get {
                return this.transformationPropertiesField;
            }
            set {
                this.transformationPropertiesField = value;
            }
        }
        
        /// <remarks/>
        public string ConfigurationProperties {
            get {
                return this.configurationPropertiesField;
            }
            set {
                this.configurationPropertiesField = value;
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
    }
}
