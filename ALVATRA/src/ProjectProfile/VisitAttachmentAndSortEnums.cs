/*
 * Defines how visit attachments are labelled, how visit report charts are laid out and how
 * distribution values are sorted.
 */
namespace ALVATRA.ProjectProfile
{
    public enum eAttachmentVisitShow //_SO_V_48_
    {
        None = 0,
        Question,
        Name,
        Description,
        Custom,
    }

    public enum eVisitReportChartPositions //_SO_V_48_l_
    {
        OneColumn = 0,
        ScoresAboveTime,
        ScoresBesideTime
    }

    /// <summary>
    /// Default is 0, so an unset value sorts by default order.
    /// </summary>
    public enum eSortByValue //_DistribSorting_ //_SO_V_152_
    {
        Default = 0,
        Amount,
        Abc
    }
}
