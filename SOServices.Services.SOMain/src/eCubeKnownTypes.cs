namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eCubeKnownTypes {
        
        /// <remarks/>
        SubjectID,
        
        /// <remarks/>
        SubmitDay,
        
        /// <remarks/>
        LocationID,
        
        /// <remarks/>
        LocationStoreID,
        
        /// <remarks/>
        LocationName,
        
        /// <remarks/>
        LocationNum,
        
        /// <remarks/>
        RoundID,
        
        /// <remarks/>
        Unknown,
    }
}
