namespace SurveyToGo.WebServices.Services.Sampler {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class SampleNodeInfo {
        
        private string nameField;
        
        private float percentageField;
        
        private int sizeField;
        
        private string descriptorField;
        
        private string operatorField;
        
        private string value1Field;
        
        private string value2Field;
        
        private int bucketIdField;
        
        private SampleNodeInfo[] childernsField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public float Percentage {
            get {
                return this.percentageField;
            }
            set {
                this.percentageField = value;
            }
        }
        
        /// <remarks/>
        public int Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        public string Descriptor {
            get {
                return this.descriptorField;
            }
            set {
                this.descriptorField = value;
            }
        }
        
        /// <remarks/>
        public string Operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
            }
        }
        
        /// <remarks/>
        public string Value1 {
            get {
                return this.value1Field;
            }
            set {
                this.value1Field = value;
            }
        }
        
        /// <remarks/>
        public string Value2 {
            get {
                return this.value2Field;
            }
            set {
                this.value2Field = value;
            }
        }
        
        /// <remarks/>
        public int BucketId {
            get {
                return this.bucketIdField;
            }
            set {
                this.bucketIdField = value;
            }
        }
        
        /// <remarks/>
        public SampleNodeInfo[] Childerns {
            get {
                return this.childernsField;
            }
            set {
                this.childernsField = value;
            }
        }
    }
}
