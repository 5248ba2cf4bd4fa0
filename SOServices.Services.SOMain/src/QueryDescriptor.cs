namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class QueryDescriptor : BasicQueryDescriptor {
        
        private eReportInterval reportIntervalField;
        
        private int numOfPeriodsField;
        
        private int currDayField;
        
        private int mainColField;
        
        private int mainColHierarchyField;
        
        private string mainColCustomField;
        
        private int[] groupByColsField;
        
        private bool[] additionalColumnsField;
        
        private int[] roundIDsField;
        
        private bool addRowCountField;
        
        private bool fixedPeriodColumnNamesField;
        
        private bool includeInlineTotalsField;
        
        /// <remarks/>
        public eReportInterval ReportInterval {
            get {
                return this.reportIntervalField;
            }
            set {
                this.reportIntervalField = value;
            }
        }
        
        /// <remarks/>
        public int NumOfPeriods {
            get {
                return this.numOfPeriodsField;
            }
            set {
                this.numOfPeriodsField = value;
            }
        }
        
        /// <remarks/>
        public int CurrDay {
            get {
                return this.currDayField;
            }
            set {
                this.currDayField = value;
            }
        }
        
        /// <remarks/>
        public int MainCol {
            get {
                return this.mainColField;
            }
            set {
                this.mainColField = value;
            }
        }
        
        /// <remarks/>
        public int MainColHierarchy {
            get {
                return this.mainColHierarchyField;
            }
            set {
                this.mainColHierarchyField = value;
            }
        }
        
        /// <remarks/>
        public string MainColCustom {
            get {
                return this.mainColCustomField;
            }
            set {
                this.mainColCustomField = value;
            }
        }
        
        /// <remarks/>
        public int[] GroupByCols {
            get {
                return this.groupByColsField;
            }
            set {
                this.groupByColsField = value;
            }
        }
        
        /// <remarks/>
        public bool[] AdditionalColumns {
            get {
                return this.additionalColumnsField;
            }
            set {
                this.additionalColumnsField = value;
            }
        }
        
        /// <remarks/>
        public int[] RoundIDs {
            get {
                return this.roundIDsField;
            }
            set {
                this.roundIDsField = value;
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
        
        /// <remarks/>
        public bool FixedPeriodColumnNames {
            get {
                return this.fixedPeriodColumnNamesField;
            }
            set {
                this.fixedPeriodColumnNamesField = value;
            }
        }
        
        /// <remarks/>
        public bool IncludeInlineTotals {
            get {
                return this.includeInlineTotalsField;
            }
            set {
                this.includeInlineTotalsField = value;
            }
        }
    }
}
