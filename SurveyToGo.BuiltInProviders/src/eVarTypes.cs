namespace SurveyToGo.BuiltInProviders
{
    /// <summary>
    /// The kind of an SPSS variable that SPSSDoc.AddParam creates.
    /// </summary>
    public enum eVarTypes
    {
        evtNumeric,
        evtShortString,
        evtString,
        evtLongString,
        evtHugeString,
        evtNumericValues,
        evtStringValues,
        evtDate,
        evtTime,
        evtDateTime,
    }
}
