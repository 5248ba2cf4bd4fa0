using System;

namespace SurveyToGo.Logic
{
    /// <summary>
    /// Common contract for an answer or choice shown in a question.
    /// </summary>
    public interface IAnswer
    {
        string FinalText { get; }
        Question Question { get; set; }
        int Index { get; set; }
        string Text { get; set; }
        string HTMLText { get; set; }
        string VariableName { get; set; }
        Decimal Coding { get; set; }
        Decimal CodingUnChecked { get; set; }
        Decimal CodingChecked { get; set; }
        int JumpInfo { get; set; }
        bool UseItalic { get; set; }
        bool UseUnderline { get; set; }
        bool UseBold { get; set; }
        int DisplayColor { get; set; }
        bool IsActive { get; }
        string TranslatedText { get; set; }
        string TranslatedHtmlText { get; set; }
        bool IsHeader { get; }
        int RandomGroup { get; }
        bool DoNotRandom { get; }
        bool DoNotRandomSubItems { get; }
        /// <summary>
        /// True for an answer and false for a choice. Business rules test equality differently for
        /// each.
        /// </summary>
        bool IsAnswer { get; } /*this is done to differentiate between choices and answers to the business rules.   Performed  == differnetly if it is an answer or not*/

        bool EffectiveShowLabel { get; }
        bool NotSelectable { get; }

        int ID{get;}
    }
}
