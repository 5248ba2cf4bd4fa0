namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SOSurveyWire {
        
        private System.Guid sTGSurveyIDField;
        
        private int versionField;
        
        private int surveyTemplateIDField;
        
        private System.Guid projectIDField;
        
        private int flagsField;
        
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
        public int Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public int SurveyTemplateID {
            get {
                return this.surveyTemplateIDField;
            }
            set {
                this.surveyTemplateIDField = value;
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
        public int Flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
            }
        }
    }
}
