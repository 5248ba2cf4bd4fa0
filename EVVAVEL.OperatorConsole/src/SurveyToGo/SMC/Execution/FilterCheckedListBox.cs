using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Lorbenix.GenericLib;

namespace SurveyToGo.SMC.Execution
{
    /// <summary>
    /// A checked list of the values of one table column (Bind); the checked ones make a row filter for a
    /// DataView (CreateWhereClause: "[Column] IN (v1, v2)"). Each check change raises FilterChanged.
    /// </summary>
    public class FilterCheckedListBox : CheckedListBox
    {
        /// <summary>The checked values of a filter box.</summary>
        public class FilterEventArgs : EventArgs
        {
            private FilterCheckedListBox mBox;

            public FilterEventArgs(FilterCheckedListBox inBox)
            {
                mBox = inBox;
            }

            /// <summary>True when every value is checked (the filter lets every row through).</summary>
            public bool IsFull
            {
                get { return mBox.Items.Count == mBox.CheckedItems.Count; }
            }
        }

        private string mColumnName = string.Empty;
        private bool mStartChecked;
        private bool mBinding;

        public event EventHandler<FilterEventArgs> FilterChanged;

        /// <summary>Whether Bind checks every value.</summary>
        public bool StartChecked
        {
            get { return mStartChecked; }
            set { mStartChecked = value; }
        }

        /// <summary>The filter the checked values make.</summary>
        public FilterEventArgs Filter
        {
            get { return new FilterEventArgs(this); }
        }

        /// <summary>Lists these values (shown by their text) of the column inColumnName.</summary>
        public void Bind<T>(List<ObjectString<T>> inValues, string inColumnName)
        {
            mBinding = true;
            mColumnName = inColumnName;
            Items.Clear();
            if (inValues != null)
            {
                foreach (ObjectString<T> value in inValues)
                {
                    Items.Add(value, mStartChecked);
                }
            }
            mBinding = false;
        }

        /// <summary>The row filter of the checked values; a filter no row passes when none is checked.</summary>
        public string CreateWhereClause()
        {
            StringBuilder values = new StringBuilder();
            foreach (object item in CheckedItems)
            {
                object value = item.GetType().GetProperty("Value").GetValue(item, null);
                if (values.Length > 0)
                {
                    values.Append(", ");
                }
                if (value is string || value is Guid)
                {
                    values.Append("'").Append(value.ToString().Replace("'", "''")).Append("'");
                }
                else
                {
                    values.Append(Convert.ToString(value is Enum ? Convert.ToInt32(value) : value, CultureInfo.InvariantCulture));
                }
            }
            return values.Length == 0 ? "1 = 0" : string.Format("[{0}] IN ({1})", mColumnName, values);
        }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (!mBinding)
            {
                // ItemCheck comes before the check state changes: tell the filter once it has.
                BeginInvokeIfCreated();
            }
        }

        private void BeginInvokeIfCreated()
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(RaiseFilterChanged));
            }
            else
            {
                RaiseFilterChanged();
            }
        }

        private void RaiseFilterChanged()
        {
            if (FilterChanged != null)
            {
                FilterChanged(this, new FilterEventArgs(this));
            }
        }
    }
}
