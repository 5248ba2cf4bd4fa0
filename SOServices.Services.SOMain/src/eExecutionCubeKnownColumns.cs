namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eExecutionCubeKnownColumns {
        
        /// <remarks/>
        SubjectID,
        
        /// <remarks/>
        SurveyorName,
        
        /// <remarks/>
        SubmitDay,
        
        /// <remarks/>
        StartTime,
        
        /// <remarks/>
        EndTime,
        
        /// <remarks/>
        LocationID,
        
        /// <remarks/>
        LocationStoreID,
        
        /// <remarks/>
        LocationName,
        
        /// <remarks/>
        LocationNum,
        
        /// <remarks/>
        RootScore,
        
        /// <remarks/>
        RoundID,
        
        /// <remarks/>
        RoundName,
        
        /// <remarks/>
        ScenarioID,
        
        /// <remarks/>
        ScenarioName,
        
        /// <remarks/>
        ExtRefNum,
        
        /// <remarks/>
        MovedToReports,
        
        /// <remarks/>
        SurveyName,
        
        /// <remarks/>
        ClientData,
        
        /// <remarks/>
        IsTest,
        
        /// <remarks/>
        Last,
    }
}
