namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SubjectViewedQuery {
        
        private int actionField;
        
        private int roleViewTypeField;
        
        private string roleValueField;
        
        /// <remarks/>
        public int Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        /// <remarks/>
        public int RoleViewType {
            get {
                return this.roleViewTypeField;
            }
            set {
                this.roleViewTypeField = value;
            }
        }
        
        /// <remarks/>
        public string RoleValue {
            get {
                return this.roleValueField;
            }
            set {
                this.roleValueField = value;
            }
        }
    }
}
