using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Impl
{
    /// <summary>
    /// Hold code block data
    /// </summary>
    public class HData
    {
        /// <summary>
        /// code block type
        /// </summary>
        public eHandlerType HTp;
        /// <summary>
        /// script type
        /// </summary>
        public eSnippetType STp;
        /// <summary>
        /// chapter type
        /// </summary>
        public eChapterHandlerType CTp;
        /// <summary>
        /// question type
        /// </summary>
        public eQuestionHandlerType QTp;
        /// <summary>
        /// unique code block key
        /// </summary>
        public string Key;
        /// <summary>
        /// unique code block name
        /// </summary>
        public string Name;
        /// <summary>
        /// the skip behaviour if there is no valid value
        /// </summary>
        public eULSkipBehavior Behv;
        /// <summary>
        /// the dependant question indexes
        /// </summary>
        public int[] QDep;
        /// <summary>
        /// the dependant chapter ids
        /// </summary>
        public int[] CDep;
        /// <summary>
        /// the question indices that can be jumped to by a code block
        /// </summary>
        public int[] QJmp;
        /// <summary>
        /// the chapter IDs that can be jumped to by a code block
        /// </summary>
        public int[] CJmp;
        /// <summary>
        /// Other jump actions that a handler has
        /// </summary>
        public eJumpQuestionResult[] OJmp;
        /// <summary>
        /// The name dispayed in the GUI editor
        /// </summary>
        public string DispName;
        /// <summary>
        /// replace missing arrays with empty ones
        /// </summary>
        public void Fix()
        {
            // Absent arrays become a shared empty array, so readers can loop without null checks.
            QDep = EmptyArray<int>.Init(QDep);
            CDep = EmptyArray<int>.Init(CDep);
            QJmp = EmptyArray<int>.Init(QJmp);
            CJmp = EmptyArray<int>.Init(CJmp);
            OJmp = EmptyArray<eJumpQuestionResult>.Init(OJmp);
        }
    }
}
