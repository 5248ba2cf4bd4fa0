namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eScoreInfoKnownCube {
        
        /// <remarks/>
        Score3Val,
        
        /// <remarks/>
        ScoreName,
        
        /// <remarks/>
        GroupName,
        
        /// <remarks/>
        IsMain,
        
        /// <remarks/>
        LanguageID,
        
        /// <remarks/>
        MainGroupID,
        
        /// <remarks/>
        SurveyID,
        
        /// <remarks/>
        ScoreID,
        
        /// <remarks/>
        MeasurementsCollectionIndex,
        
        /// <remarks/>
        Column1,
        
        /// <remarks/>
        ParentScoreId,
        
        /// <remarks/>
        IsRoot,
        
        /// <remarks/>
        IsSpecial,
        
        /// <remarks/>
        CalculationType,
        
        /// <remarks/>
        Label,
        
        /// <remarks/>
        SubjectLabel,
    }
}
