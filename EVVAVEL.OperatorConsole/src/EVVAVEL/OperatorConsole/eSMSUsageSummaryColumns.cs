namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// The columns of the SMS usage summary table; CreationMonth holds the month as yyyyMM.
    /// </summary>
    public enum eSMSUsageSummaryColumns
    {
        CreationMonth
    }
}
