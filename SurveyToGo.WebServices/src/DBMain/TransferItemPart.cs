namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public partial class TransferItemPart {
        
        private System.Guid itemIDField;
        
        private int partIdxField;
        
        private int itemPartCountField;
        
        private byte[] partDataField;
        
        private eTransferItemType typeField;
        
        private int versionField;
        
        public System.Guid ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
        
        public int PartIdx {
            get {
                return this.partIdxField;
            }
            set {
                this.partIdxField = value;
            }
        }
        
        public int ItemPartCount {
            get {
                return this.itemPartCountField;
            }
            set {
                this.itemPartCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PartData {
            get {
                return this.partDataField;
            }
            set {
                this.partDataField = value;
            }
        }

        public eTransferItemType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        public int Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public partial class TransferBlock {
        
        private int sizeField;
        
        private int idxField;
        
        private int countField;
        
        private TransferItemPart[] partsField;
        
        public int Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        public int Idx {
            get {
                return this.idxField;
            }
            set {
                this.idxField = value;
            }
        }
        
        public int Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        public TransferItemPart[] Parts {
            get {
                return this.partsField;
            }
            set {
                this.partsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public partial class ItemRemovingInfo {
        
        private System.Guid itemIDField;
        
        private int itemIDIntField;
        
        private eItemType typeField;
        
        public System.Guid ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
        
        public int ItemIDInt {
            get {
                return this.itemIDIntField;
            }
            set {
                this.itemIDIntField = value;
            }
        }
        
        public eItemType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public partial class ItemVerInfo {
        
        private System.Guid itemIDField;
        
        private int itemIDIntField;
        
        private int versionField;
        
        private eItemType typeField;
        
        public System.Guid ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
        
        public int ItemIDInt {
            get {
                return this.itemIDIntField;
            }
            set {
                this.itemIDIntField = value;
            }
        }
        
        public int Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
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
