namespace SurveyToGo.WebServices.Services.Clients {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class TransferItemPart {
        
        private System.Guid itemIDField;
        
        private int versionField;
        
        private eTransferItemType typeField;
        
        private byte[] partDataField;
        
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
        public int Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public eTransferItemType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public byte[] PartData {
            get {
                return this.partDataField;
            }
            set {
                this.partDataField = value;
            }
        }
    }
}
