namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MessageWire {
        
        private string toField;
        
        private string cCField;
        
        private string bCCField;
        
        private string subjectField;
        
        private string messageField;
        
        private bool isHTMLField;
        
        private eSendMethod methodField;
        
        private byte[] postDataField;
        
        private string uRLField;
        
        /// <remarks/>
        public string To {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }
        
        /// <remarks/>
        public string CC {
            get {
                return this.cCField;
            }
            set {
                this.cCField = value;
            }
        }
        
        /// <remarks/>
        public string BCC {
            get {
                return this.bCCField;
            }
            set {
                this.bCCField = value;
            }
        }
        
        /// <remarks/>
        public string Subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public bool IsHTML {
            get {
                return this.isHTMLField;
            }
            set {
                this.isHTMLField = value;
            }
        }
        
        /// <remarks/>
        public eSendMethod Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
        
        /// <remarks/>
        public byte[] PostData {
            get {
                return this.postDataField;
            }
            set {
                this.postDataField = value;
            }
        }
        
        /// <remarks/>
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
    }
}
