/*
 * Attachment type codes; only Unknown is explicit, so the rest count up 1 to 18 and inserting a
 * member shifts every later value.
 */
namespace SurveyToGo.Logic
{
    public enum eSurveyAttachmentType : int
    {
        Unknown=0,
        Picture,
        CustomQuestion,
        ExtensionDLL,
        LocationStore,
        Logo,
        LogoBG,
        SubjectStore,
        Video,
        Sound,
        WordDoc,
        HTML,
        ExcelFile,
        PCLogo,
        LocationStoreSqlLite,
        SubjectStoreSqlLite,
        SrvStore,
        VIDEOFILE,
        AUDIOFILE
    }
}
