/*
 * Enumerates resource string keys for the question form: messages, confirmation questions, their
 * titles and menu labels. A ques_ key and a msg_ttl_ key can share a suffix, such as SureToCancel
 * or SureToStop. The menu and other keys carry no such prefix.
 */
using System.Resources;

namespace SurveyToGo.QuestionsGUI
{
    public enum eResStringsQuestionForm
    {
        msg_QuestionForm_SurveyCanceled,
        ques_QuestionForm_SureToCancel,
        msg_ttl_QuestionForm_SureToCancel,
        ques_QuestionForm_SureToStop,
        msg_ttl_QuestionForm_SureToStop,
        msg_QuestionForm_SurveyFiltered,
        msg_QuestionForm_Saved,
        msg_ttl_QuestionForm_Comments,
        ques_QuestionForm_SureToCancelNoSave,
        QuestionFormChapterMenu,
        QuestionCanotExit,
        QuestionFormMoreMenu,
        QuestionFormAddChild,
        QuestionFormEditChild,
        QuestionFormEditAll,
        QuestionFormActionMenu,
        QuestionFormPromptCollectMultimedia,
        QuestionFormSetLanguages,
        QuestionFormFastSwitch,
        QuestionFormFastSwitchAddNew,
        QuestionFormDeviceIDMenu,
        msg_PleaseFillReason
    }
}
