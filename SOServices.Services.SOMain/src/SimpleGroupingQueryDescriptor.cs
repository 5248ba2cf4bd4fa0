namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SimpleGroupingQueryDescriptor : BaseSimpleQueryDescriptor {
        
        private int[] groupByKnownColsField;
        
        private int[] groupByHierarchyColsField;
        
        private string[] groupByCustomFieldsField;
        
        private string[] groupByCustomFieldGroupsField;
        
        private int[] groupByJoinColField;
        
        private eReportInterval groupByTimeField;
        
        private bool addRowCountField;
        
        /// <remarks/>
        public int[] GroupByKnownCols {
            get {
                return this.groupByKnownColsField;
            }
            set {
                this.groupByKnownColsField = value;
            }
        }
        
        /// <remarks/>
        public int[] GroupByHierarchyCols {
            get {
                return this.groupByHierarchyColsField;
            }
            set {
                this.groupByHierarchyColsField = value;
            }
        }
        
        /// <remarks/>
        public string[] GroupByCustomFields {
            get {
                return this.groupByCustomFieldsField;
            }
            set {
                this.groupByCustomFieldsField = value;
            }
        }
        
        /// <remarks/>
        public string[] GroupByCustomFieldGroups {
            get {
                return this.groupByCustomFieldGroupsField;
            }
            set {
                this.groupByCustomFieldGroupsField = value;
            }
        }
        
        /// <remarks/>
        public int[] GroupByJoinCol {
            get {
                return this.groupByJoinColField;
            }
            set {
                this.groupByJoinColField = value;
            }
        }
        
        /// <remarks/>
        public eReportInterval GroupByTime {
            get {
                return this.groupByTimeField;
            }
            set {
                this.groupByTimeField = value;
            }
        }
        
        /// <remarks/>
        public bool AddRowCount {
            get {
                return this.addRowCountField;
            }
            set {
                this.addRowCountField = value;
            }
        }
    }
}
