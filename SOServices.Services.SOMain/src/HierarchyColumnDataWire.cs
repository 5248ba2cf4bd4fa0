namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class HierarchyColumnDataWire {
        
        private int itemIDField;
        
        private int hierarchyIDField;
        
        private int valueIDField;
        
        private string valueField;
        
        /// <remarks/>
        public int ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
        
        /// <remarks/>
        public int HierarchyID {
            get {
                return this.hierarchyIDField;
            }
            set {
                this.hierarchyIDField = value;
            }
        }
        
        /// <remarks/>
        public int ValueID {
            get {
                return this.valueIDField;
            }
            set {
                this.valueIDField = value;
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
