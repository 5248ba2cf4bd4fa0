/*
 * Declares enums naming the columns of three column sets (subjects, subject location info and
 * subject scores), plus an enum naming those sets.
 */
namespace SurveyToGo.Plugins {
    public enum eSubjectColumns {
        /// <summary>
        /// None is -1, so SubjectID is 0 and each later column counts up by one, for example
        /// OrigUTCMins is 31.
        /// </summary>
        None=-1,
        SubjectID,
        Name,
        TimeStamp,
        SurveyorName,
        SurveyorID,
        InstanceID,
        UserUnique,
        SubSubjStoreID,
        SubjStoreID,
        SubmitTime,
        FilteredOut,
        UploadTime,
        SubjectData,
        SurveyorComment,
        ReviewerComment,
        Status,
        ReviewTime,
        LocationID,
        LocationStoreID,
        SurveyID,
        SurveyVersion,
        RoundID,
        RoundName,
        VisitStart,
        VisitEnd,
        ExtRefNum,
        ScenarioID,
        ScenarioName,
        ScenarioSharedID,
        Test,
        FreeScenarioName,
        OrigUTCMins
    };

    public enum eSubjectLocationInfoColumns {
        /// <summary>
        /// SubjectID leads this set and the score set, so it is 0 in both.
        /// </summary>
        SubjectID,
        LocationID,
        LocationName,
        LocationNum
    };

    public enum eSubjectScoreColumns {
        SubjectID,
        ScoreName,
        Score,
        IsValid,
        Question, 
        ChapterID,
        ScoreID
    };

    public enum eSubjectRelation {
        Self,
        LocationInfo,
        Scores,
        /// <summary>
        /// None here is last, with value 3, unlike eSubjectColumns where None is -1.
        /// </summary>
        None
    };
}
