/*
 * Declares SPSS-style code enums and the interface exporters use to read a survey, its surveyors,
 * scores and subjects one at a time.
 */
namespace SurveyToGo.BuiltInProviders
{
    public enum AlignmentCode { SPSS_ALIGN_LEFT= 0, SPSS_ALIGN_RIGHT= 1, SPSS_ALIGN_CENTER= 2,}

    public interface IExportDataProvider
    {
      int[] GetSubjectIDs();
      SurveyToGo.Logic.Survey GetSurvey();
      bool HasNextSubject();
      SurveyToGo.Logic.Subject GetNextSubject();
      SurveyToGo.Logic.SubjectAnswer GetSubjectAnswer(SurveyToGo.Logic.Question inQuestion, SurveyToGo.Logic.Subject inSubject, bool inIgnoreNulls);
      SurveyToGo.Logic.SubjectAnswer GetSubjectAnswer(SurveyToGo.Logic.Question inQuestion, SurveyToGo.Logic.Subject inSubject, bool inIgnoreNulls, int iterationId);
      SurveyToGo.Logic.Surveyors GetSurveyors();
      bool GetScoreValue(SurveyToGo.Logic.Score inScore, SurveyToGo.Logic.Subject inSubject, out decimal outScore);
      void Close();
    }

    public enum MeasurementLevelCode { SPSS_MLVL_UNK= 0, SPSS_MLVL_NOM= 1, SPSS_MLVL_ORD= 2, SPSS_MLVL_RAT= 3,}

    /// <summary>
    /// The non-negative values match the count of discrete missing values in each name, while the
    /// negative codes mark a range, alone or with a value.
    /// </summary>
    public enum MissingValueFormatCode { SPSS_NO_MISSVAL= 0, SPSS_ONE_MISSVAL= 1, SPSS_TWO_MISSVAL= 2, SPSS_THREE_MISSVAL= 3, SPSS_MISS_RANGE= -2, SPSS_MISS_RANGEANDVAL= -3,}
}
