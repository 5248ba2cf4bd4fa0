/*
 * Declares enums for export subject modes, column types and action types.
 */
namespace SurveyToGo.ExportWizard
{
    public enum eExportSubjectMode{All=0, Test, Production}
    public enum eColType { eExtra, eQuestion, eScore }

    public enum ActionTypes
    {
        eetBoth = 0,
        eetSurvey,
        eetResult

    }
}
