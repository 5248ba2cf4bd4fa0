namespace SurveyToGo.UserLogic.Interfaces
{
    /// <summary>
    /// Reads the UL values attached to questions, answers and topics, each in string, int and
    /// decimal form. Searches come in All and Any forms. Each search takes an include-blanks flag
    /// and one filter array per type, and returns an int array.
    /// </summary>
    public interface IULValues
    {
        /// <summary>
        /// The All searches here and the Any searches below take the same arguments and differ only
        /// in name suffix, so each caller chooses between them by name.
        /// </summary>
        int[] GetQuesByULValueAll(bool inIncludeBlanks, DVar[] inStringFilter, DVar[] inIntFilter, DVar[] inDecFilter);
        int[] GetQuesAnsByULValueAll(int inQuestionIdx, bool inIncludeBlanks, DVar[] inStringFilter, DVar[] inIntFilter, DVar[] inDecFilter);
        int[] GetQuesTopByULValueAll(int inQuestionIdx, bool inIncludeBlanks, DVar[] inStringFilter, DVar[] inIntFilter, DVar[] inDecFilter);

        int[] GetQuesByULValueAny(bool inIncludeBlanks, DVar[] inStringFilter, DVar[] inIntFilter, DVar[] inDecFilter);
        int[] GetQuesAnsByULValueAny(int inQuestionIdx, bool inIncludeBlanks, DVar[] inStringFilter, DVar[] inIntFilter, DVar[] inDecFilter);
        int[] GetQuesTopByULValueAny(int inQuestionIdx, bool inIncludeBlanks, DVar[] inStringFilter, DVar[] inIntFilter, DVar[] inDecFilter);

        #region question, single answer & selected values

        /// <summary>
        /// Each getter below has three typed forms (Str, Int, Dec) over the same question or
        /// answer, so adding a value kind means adding a method to every group.
        /// </summary>
        string GetQuesULStr(int inQuestionIdx);
        int GetQuesULInt(int inQuestionIdx);
        decimal GetQuesULDec(int inQuestionIdx);

        string[] GetSelectedAnsULStr(int inQuestionIdx);
        int[] GetSelectedAnsULInt(int inQuestionIdx);
        decimal[] GetSelectedAnsULDec(int inQuestionIdx);

        #endregion

        #region single answer values

        /// <summary>
        /// These take an explicit answer or topic index alongside the question index.
        /// </summary>
        string GetAnsULStr(int inQuestionIdx, int inAnswerIdx);
        int GetAnsULInt(int inQuestionIdx, int inAnswerIdx);
        decimal GetAnsULDec(int inQuestionIdx, int inAnswerIdx);

        /// <summary>
        /// params lets callers list indices inline. For example, GetAllAnsULInt(q, 1, 3) passes the
        /// array {1, 3}, and a call with no indices passes an empty array rather than null.
        /// </summary>
        string[] GetAllAnsULStr(int inQuestionIdx, params int[] inIndices);
        int[] GetAllAnsULInt(int inQuestionIdx, params int[] inIndices);
        decimal[] GetAllAnsULDec(int inQuestionIdx, params int[] inIndices);

        string GetTopicULStr(int inQuestionIdx, int inTopicIdx);
        int GetTopicULInt(int inQuestionIdx, int inTopicIdx);
        decimal GetTopicULDec(int inQuestionIdx, int inTopicIdx);

        string[] GetAllTopULStr(int inQuestionIdx, params int[] inIndices);
        int[] GetAllTopULInt(int inQuestionIdx, params int[] inIndices);
        decimal[] GetAllTopULDec(int inQuestionIdx, params int[] inIndices);

        #endregion

    }
}
