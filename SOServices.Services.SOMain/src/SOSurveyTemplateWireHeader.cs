namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SOSurveyTemplateWireHeader {
        
        private System.Guid sTGSurveyIDField;
        
        private System.Guid projectIDField;
        
        /// <remarks/>
        public System.Guid STGSurveyID {
            get {
                return this.sTGSurveyIDField;
            }
            set {
                this.sTGSurveyIDField = value;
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
