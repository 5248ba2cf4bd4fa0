namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class QueryJoinColumnValue {
        
        private int knownColumnField;
        
        private bool isFirstCubeField;
        
        private string valueField;
        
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
        public bool IsFirstCube {
            get {
                return this.isFirstCubeField;
            }
            set {
                this.isFirstCubeField = value;
            }
        }
        
        /// <remarks/>
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
