namespace SurveyToGo.WebServices.Services.Clients {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class ItemRemovingInfo {
        
        private System.Guid itemIDField;
        
        private int itemIDIntField;
        
        private eItemType typeField;
        
        /// <remarks/>
        public System.Guid ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
        
        /// <remarks/>
        public int ItemIDInt {
            get {
                return this.itemIDIntField;
            }
            set {
                this.itemIDIntField = value;
            }
        }
        
        /// <remarks/>
        public eItemType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
