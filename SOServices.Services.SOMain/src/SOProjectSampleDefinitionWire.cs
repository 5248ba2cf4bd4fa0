namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SOProjectSampleDefinitionWire {
        
        private int iDField;
        
        private string sampleDefField;
        
        private string fileDefField;
        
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
        public string SampleDef {
            get {
                return this.sampleDefField;
            }
            set {
                this.sampleDefField = value;
            }
        }
        
        /// <remarks/>
        public string FileDef {
            get {
                return this.fileDefField;
            }
            set {
                this.fileDefField = value;
            }
        }
    }
}
