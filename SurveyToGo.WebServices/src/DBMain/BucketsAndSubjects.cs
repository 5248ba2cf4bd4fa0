namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public partial class BucketsAndSubjects {
        
        private int bucketIDField;
        
        private int subjectIDField;
        
        public int BucketID {
            get {
                return this.bucketIDField;
            }
            set {
                this.bucketIDField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public partial class BucketsSurveyWire {
        
        private decimal instanceIDField;
        
        private System.Guid surveyIDField;
        
        private int[] bucketIDsField;
        
        public decimal InstanceID {
            get {
                return this.instanceIDField;
            }
            set {
                this.instanceIDField = value;
            }
        }
        
        public System.Guid SurveyID {
            get {
                return this.surveyIDField;
            }
            set {
                this.surveyIDField = value;
            }
        }
        
        public int[] BucketIDs {
            get {
                return this.bucketIDsField;
            }
            set {
                this.bucketIDsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public partial class QuickBucketUpdateWired {
        
        private decimal instanceIDField;
        
        private string userIDField;
        
        private int bucketIDField;
        
        private int targetField;
        
        private int exceedActionField;
        
        public decimal InstanceID {
            get {
                return this.instanceIDField;
            }
            set {
                this.instanceIDField = value;
            }
        }
        
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        public int BucketID {
            get {
                return this.bucketIDField;
            }
            set {
                this.bucketIDField = value;
            }
        }
        
        public int Target {
            get {
                return this.targetField;
            }
            set {
                this.targetField = value;
            }
        }
        
        public int ExceedAction {
            get {
                return this.exceedActionField;
            }
            set {
                this.exceedActionField = value;
            }
        }
    }
}
