namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimpleQueryDescriptor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimpleGroupingQueryDescriptor))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class BaseSimpleQueryDescriptor : BasicQueryDescriptor {
        
        private System.DateTime startField;
        
        private System.DateTime endField;
        
        private int selectTopField;
        
        private SortColumn[] sortColumnsField;
        
        private int sortByColumnField;
        
        private bool sortAscField;
        
        private bool noMeasurementsField;
        
        private QuerySourceSelfJoin querySourceSelfJoinField;
        
        private bool useQuerySourceSelfJoinField;
        
        /// <remarks/>
        public System.DateTime Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
        
        /// <remarks/>
        public int SelectTop {
            get {
                return this.selectTopField;
            }
            set {
                this.selectTopField = value;
            }
        }
        
        /// <remarks/>
        public SortColumn[] SortColumns {
            get {
                return this.sortColumnsField;
            }
            set {
                this.sortColumnsField = value;
            }
        }
        
        /// <remarks/>
        public int SortByColumn {
            get {
                return this.sortByColumnField;
            }
            set {
                this.sortByColumnField = value;
            }
        }
        
        /// <remarks/>
        public bool SortAsc {
            get {
                return this.sortAscField;
            }
            set {
                this.sortAscField = value;
            }
        }
        
        /// <remarks/>
        public bool NoMeasurements {
            get {
                return this.noMeasurementsField;
            }
            set {
                this.noMeasurementsField = value;
            }
        }
        
        /// <remarks/>
        public QuerySourceSelfJoin QuerySourceSelfJoin {
            get {
                return this.querySourceSelfJoinField;
            }
            set {
                this.querySourceSelfJoinField = value;
            }
        }
        
        /// <remarks/>
        public bool UseQuerySourceSelfJoin {
            get {
                return this.useQuerySourceSelfJoinField;
            }
            set {
                this.useQuerySourceSelfJoinField = value;
            }
        }
    }
}
