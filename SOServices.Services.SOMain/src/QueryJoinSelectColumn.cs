namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class QueryJoinSelectColumn {
        
        private int knownColumnField;
        
        private bool firstCubeField;
        
        private bool useDefaultNameField;
        
        private string nameField;
        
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
        public bool FirstCube {
            get {
                return this.firstCubeField;
            }
            set {
                this.firstCubeField = value;
            }
        }
        
        /// <remarks/>
        public bool UseDefaultName {
            get {
                return this.useDefaultNameField;
            }
            set {
                this.useDefaultNameField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
