using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// A row of a report list (IReportDataViewer).
    /// </summary>
    public class ListViewReportItem : ListViewItem
    {
    }
}
