namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.FlagsAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eCubeFlags {
        
        /// <remarks/>
        IsInvisibleCube = 1,
    }
}
