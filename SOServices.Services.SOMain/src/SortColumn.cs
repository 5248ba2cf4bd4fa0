namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SortColumn {
        
        private int knownColumnField;
        
        private int measurementField;
        
        private int factField;
        
        private bool sortAscField;
        
        /// <remarks/>
        public int KnownColumn {
            get {
                return this.knownColumnField;
            }
            set {
                this.knownColumnField = value;
            }
        }
        
        /// <remarks/>
        public int Measurement {
            get {
                return this.measurementField;
            }
            set {
                this.measurementField = value;
            }
        }
        
        /// <remarks/>
        public int Fact {
            get {
                return this.factField;
            }
            set {
                this.factField = value;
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
    }
}
