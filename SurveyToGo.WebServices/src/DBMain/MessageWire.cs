namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public partial class MessageWire {
        
        private eSendMethod methodField;
        
        private string subjectField;
        
        private string messageField;
        
        private bool isHTMLField;
        
        private string toField;
        
        private string ccField;
        
        private string bCCField;
        
        private string uRLField;
        
        private byte[] postDataField;
        
        private string replyToField;
        
        private int subjectIDField;
        
        private string sendFromDispField;
        
        private int orgMailTypeField;
        
        public eSendMethod Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
        
        public string Subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        public bool IsHTML {
            get {
                return this.isHTMLField;
            }
            set {
                this.isHTMLField = value;
            }
        }
        
        public string To {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }
        
        public string CC {
            get {
                return this.ccField;
            }
            set {
                this.ccField = value;
            }
        }
        
        public string BCC {
            get {
                return this.bCCField;
            }
            set {
                this.bCCField = value;
            }
        }
        
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PostData {
            get {
                return this.postDataField;
            }
            set {
                this.postDataField = value;
            }
        }
        
        public string ReplyTo {
            get {
                return this.replyToField;
            }
            set {
                this.replyToField = value;
            }
        }

        public int SubjectID {
            get {
                return this.subjectIDField;
            }
            set {
                this.subjectIDField = value;
            }
        }
        
        public string SendFromDisp {
            get {
                return this.sendFromDispField;
            }
            set {
                this.sendFromDispField = value;
            }
        }
        
        public int OrgMailType {
            get {
                return this.orgMailTypeField;
            }
            set {
                this.orgMailTypeField = value;
            }
        }
    }
}
