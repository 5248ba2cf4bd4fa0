namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class QuerySourceSelfJoin {
        
        private int[] equalKnownColumnsField;
        
        private bool takeAllColumnsFromFirstCubeField;
        
        private QueryJoinColumnValue[] joinInfoValuesField;
        
        private QueryJoinSelectColumn[] selectColumnsField;
        
        /// <remarks/>
        public int[] EqualKnownColumns {
            get {
                return this.equalKnownColumnsField;
            }
            set {
                this.equalKnownColumnsField = value;
            }
        }
        
        /// <remarks/>
        public bool TakeAllColumnsFromFirstCube {
            get {
                return this.takeAllColumnsFromFirstCubeField;
            }
            set {
                this.takeAllColumnsFromFirstCubeField = value;
            }
        }
        
        /// <remarks/>
        public QueryJoinColumnValue[] JoinInfoValues {
            get {
                return this.joinInfoValuesField;
            }
            set {
                this.joinInfoValuesField = value;
            }
        }
        
        /// <remarks/>
        public QueryJoinSelectColumn[] SelectColumns {
            get {
                return this.selectColumnsField;
            }
            set {
                this.selectColumnsField = value;
            }
        }
    }
}
