/*
 * Orders list view rows by one column, passing the work to SubjectHeaderItem.Compare; both
 * arguments must be SubjectHeaderItem rows, because x is cast to that type.
 */
using System;
using System.Collections.Generic;

using System.Collections;

namespace SurveyToGo
{
    namespace Builder
    {
        namespace Surveyors
        {
            public class ListViewItemComparer : IComparer
            {
                protected int mColIdx = 0;

                public int Compare(Object x, Object y)
                {
                    // For descending order the operands are swapped rather than the result
                    // negated.
                    if (mAscending)
                        return ((SubjectHeaderItem)x).Compare((System.Windows.Forms.ListViewItem)y, mColIdx);
                    else
                        return ((SubjectHeaderItem)y).Compare((System.Windows.Forms.ListViewItem)x, mColIdx);
                }

                protected bool mAscending = true;

                public int ColIdx
                {
                    get { return mColIdx; }
                    set 
                    {
                        // Picking the column that is already active flips the direction; picking a
                        // different column keeps the current direction.
                        if (mColIdx == value)
                            mAscending = !mAscending;
                        
                        mColIdx = value;
                    }
                }
            }
        }
    }
}
