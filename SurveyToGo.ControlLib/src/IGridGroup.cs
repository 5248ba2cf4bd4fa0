using System.Windows.Forms;
using System;

namespace SurveyToGo.ControlLib
{
    /// <summary>
    /// Group definition for grid grouping; it is comparable so groups can be ordered and cloneable
    /// so they can be copied.
    /// </summary>
    public interface IGridGroup : IComparable, ICloneable
    {
        /// <summary>
        /// Text displayed in the group header
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Value used for column grouping if Column != null
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// Should this group start its collapsed State
        /// </summary>
        bool Collapsed { get; set; }

        /// <summary>
        /// The column to group by. Null=Manual grouping
        /// </summary>
        DataGridViewColumn Column { get; set; }

        /// <summary>
        /// THe number of items curently with this group assignment
        /// </summary>
        int ItemCount { get; set; }

        /// <summary>
        /// The height, in pixels, of the group header
        /// Zero indicates use default height
        /// </summary>
        int Height { get; set; }
    }
}
