namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eScoreDataCubeKnownColumns {
        
        /// <remarks/>
        CategoryId,
        
        /// <remarks/>
        SubjectName,
        
        /// <remarks/>
        CategoryName,
        
        /// <remarks/>
        RoundName,
        
        /// <remarks/>
        ScoreData,
        
        /// <remarks/>
        CategoryType,
        
        /// <remarks/>
        RoundIdx,
        
        /// <remarks/>
        ScoreValue,
        
        /// <remarks/>
        ProjectStoreID,
        
        /// <remarks/>
        ShouldNotify,
        
        /// <remarks/>
        Template,
        
        /// <remarks/>
        Column2,
        
        /// <remarks/>
        ScoreTypeTrans,
        
        /// <remarks/>
        ScoreRef,
        
        /// <remarks/>
        ProjectStore,
        
        /// <remarks/>
        ScoreMin,
    }
}
