namespace SurveyToGo.Logic
{
    /// <summary>
    /// Values are implicit, so eqtYesNo is 0 and eqtMultimedia is 17; any insertion renumbers the
    /// stored types.
    /// </summary>
    public enum eQuestionType
    {
        eqtYesNo = 0,
        eqtAmerican,
        eqtNumeric,
        eqtFreeText,
        eqtMultiSelect,
        eqtRating,
        eqtScale,
        eqtMatrix,
        eqtMultiTopics,
        eqtNoQuestion,
        eqtDateTime,
        eqtCounters,
        eqtStopper,
        eqtMassiveMultiSelect,
        eqtExpression,
        eqtMultiText,
        eqtMultiNumeric,
        eqtMultimedia, 

        /// <summary>
        /// Marks the count of real types (18) and is not a question type itself; new types go
        /// directly above it.
        /// </summary>
        eqtNumOfTypes,

        // Types the designer's question editor names that the field client does not run.
        ShowText,
        PageBreak,
        SelectCountries,
        Timer,
        Timer_Countdown,
        Multi_Level_Timer,
        Map,
        GPS,
        MultiTable,
        Barcode,

        // Types the rule builder names that the field client does not run.
        NumericDecimal,
        Text,
        ImageMatrix,
        DateTimeMatrix,
        UnipageNumber,
        Verify

    }
}
