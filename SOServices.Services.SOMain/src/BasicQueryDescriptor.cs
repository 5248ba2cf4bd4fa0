namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseSimpleQueryDescriptor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimpleQueryDescriptor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimpleGroupingQueryDescriptor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryDescriptor))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class BasicQueryDescriptor {
        
        private System.Guid projectIDField;
        
        private eCubeType cubeTypeField;
        
        private FilterInfoCube[] filterInfosField;
        
        private FilterHierarchy[] filerHierarchiesField;
        
        private ExpressionDef[] expressionsField;
        
        private bool shouldTranslateField;
        
        private bool enforceUserHierarhcyField;
        
        private bool convertGuidsField;
        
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
        public eCubeType CubeType {
            get {
                return this.cubeTypeField;
            }
            set {
                this.cubeTypeField = value;
            }
        }
        
        /// <remarks/>
        public FilterInfoCube[] FilterInfos {
            get {
                return this.filterInfosField;
            }
            set {
                this.filterInfosField = value;
            }
        }
        
        /// <remarks/>
        public FilterHierarchy[] FilerHierarchies {
            get {
                return this.filerHierarchiesField;
            }
            set {
                this.filerHierarchiesField = value;
            }
        }
        
        /// <remarks/>
        public ExpressionDef[] Expressions {
            get {
                return this.expressionsField;
            }
            set {
                this.expressionsField = value;
            }
        }
        
        /// <remarks/>
        public bool ShouldTranslate {
            get {
                return this.shouldTranslateField;
            }
            set {
                this.shouldTranslateField = value;
            }
        }
        
        /// <remarks/>
        public bool EnforceUserHierarhcy {
            get {
                return this.enforceUserHierarhcyField;
            }
            set {
                this.enforceUserHierarhcyField = value;
            }
        }
        
        /// <remarks/>
        public bool ConvertGuids {
            get {
                return this.convertGuidsField;
            }
            set {
                this.convertGuidsField = value;
            }
        }
    }
}
