namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eCubeType {
        
        /// <remarks/>
        InfoData,
        
        /// <remarks/>
        PerformanceDataCube,
        
        /// <remarks/>
        Visits,
        
        /// <remarks/>
        VAnswerScore,
        
        /// <remarks/>
        Summary,
        
        /// <remarks/>
        eVirtualAnwersScoreDataCube,
        
        /// <remarks/>
        AnswerCube,
        
        /// <remarks/>
        VAnswerScoreDataCube,
        
        /// <remarks/>
        ScoreForSubjects,
        
        /// <remarks/>
        Attachments,
        
        /// <remarks/>
        SubjectAnswers,
        
        /// <remarks/>
        Answers,
        
        /// <remarks/>
        ScoreWeightView,
        
        /// <remarks/>
        AnswerView,
        
        /// <remarks/>
        SimpleQuestionGroupOnly,
        
        /// <remarks/>
        qqx,
        
        /// <remarks/>
        qa,
        
        /// <remarks/>
        AnswerDataCube,
        
        /// <remarks/>
        eSOVAnswerScoreDataCube,
        
        /// <remarks/>
        ExecutionCube,
        
        /// <remarks/>
        eExecutionLocations,
        
        /// <remarks/>
        eScoreData,
        
        /// <remarks/>
        eAnswerScoreDataCube,
        
        /// <remarks/>
        eAnswerScore,
        
        /// <remarks/>
        Data,
        
        /// <remarks/>
        Score,
        
        /// <remarks/>
        ReportGroup,
        
        /// <remarks/>
        ChoicesDataMerge,
    }
}
