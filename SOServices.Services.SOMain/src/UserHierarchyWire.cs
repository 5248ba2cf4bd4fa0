namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UserHierarchyWire {
        
        private string userIDField;
        
        private bool isGroupField;
        
        private int hierarchyIdField;
        
        private UserHierarchyDataWire[][] hierarchiesField;
        
        /// <remarks/>
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        public bool IsGroup {
            get {
                return this.isGroupField;
            }
            set {
                this.isGroupField = value;
            }
        }
        
        /// <remarks/>
        public int HierarchyId {
            get {
                return this.hierarchyIdField;
            }
            set {
                this.hierarchyIdField = value;
            }
        }
        
        /// <remarks/>
        public UserHierarchyDataWire[][] Hierarchies {
            get {
                return this.hierarchiesField;
            }
            set {
                this.hierarchiesField = value;
            }
        }
    }
}
