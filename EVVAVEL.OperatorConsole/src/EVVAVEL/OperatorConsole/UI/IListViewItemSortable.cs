/*
 * Lets a list view item compare itself with another item by column.
 */
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole.UI
{
    public interface IListViewItemSortable
    {
        int Compare(ListViewItem inOther, int inColumn);
    }
}
