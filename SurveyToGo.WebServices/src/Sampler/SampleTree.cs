namespace SurveyToGo.WebServices.Services.Sampler {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class SampleTree {
        
        private SamplesInfo headerField;
        
        private SampleNodeInfo rootField;
        
        /// <remarks/>
        public SamplesInfo Header {
            get {
                return this.headerField;
            }
            set {
                this.headerField = value;
            }
        }
        
        /// <remarks/>
        public SampleNodeInfo Root {
            get {
                return this.rootField;
            }
            set {
                this.rootField = value;
            }
        }
    }
}
