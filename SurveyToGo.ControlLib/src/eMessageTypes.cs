/*
 * Message kinds named for the deploy, import, file import, communicate and upload operations.
 */
namespace SurveyToGo.ControlLib
{
    public enum eMessageTypes
    {
        emtDeploy,
        emtImport,
        emtImportFromFile,
        emtCommunicate,
        emtUpload
    }
}
