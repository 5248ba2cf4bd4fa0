namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SimpleQueryDescriptor : BaseSimpleQueryDescriptor {
        
        private int[] basicDimensionColumnsField;
        
        private bool addSubjectActionField;
        
        private SubjectViewedQuery[] subjectViewQueryField;
        
        /// <remarks/>
        public int[] BasicDimensionColumns {
            get {
                return this.basicDimensionColumnsField;
            }
            set {
                this.basicDimensionColumnsField = value;
            }
        }
        
        /// <remarks/>
        public bool AddSubjectAction {
            get {
                return this.addSubjectActionField;
            }
            set {
                this.addSubjectActionField = value;
            }
        }
        
        /// <remarks/>
        public SubjectViewedQuery[] SubjectViewQuery {
            get {
                return this.subjectViewQueryField;
            }
            set {
                this.subjectViewQueryField = value;
            }
        }
    }
}
