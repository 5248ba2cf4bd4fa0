namespace SurveyToGo.WebServices.Services.ActiveMng {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class ServerSideDll {
        
        private string dllNameField;
        
        /// <remarks/>
        public string DllName {
            get {
                return this.dllNameField;
            }
            set {
                this.dllNameField = value;
            }
        }
    }
}
