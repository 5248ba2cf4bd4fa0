/*
 * Enumerates viewer kinds: picture, run process, HTML, video and unknown.
 */
namespace SurveyToGo.Pocket
{
    public enum eViewerType
    {
        Picture,
        RunProccess,
        HTML,
        Video,
        Unknown
    }
}
