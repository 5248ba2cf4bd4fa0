namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eReportInterval {
        
        /// <remarks/>
        Daily,
        
        /// <remarks/>
        Monthly,
        
        /// <remarks/>
        Quarterly,
        
        /// <remarks/>
        Weekly,
        
        /// <remarks/>
        SemiAnnual,
        
        /// <remarks/>
        TriAnnual,
        
        /// <remarks/>
        Annual,
        
        /// <remarks/>
        Rounds,
    }
}
