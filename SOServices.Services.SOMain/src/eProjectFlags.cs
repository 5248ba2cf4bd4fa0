namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.FlagsAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eProjectFlags {
        
        /// <remarks/>
        AllCubesContainSubjectIDs = 1,
        
        /// <remarks/>
        POSProject = 2,
        
        /// <remarks/>
        IgnoreTestResults = 4,
        
        /// <remarks/>
        DoNotNotifyOnTest = 8,
        
        /// <remarks/>
        SimpleProject = 16,
        
        /// <remarks/>
        TestNotifications = 32,
        
        /// <remarks/>
        NoOverrideGroupHierarchy = 64,
    }
}
