/*
 * Shows one location property as a row in a details-view list. The constructor stores the property
 * info and fills the columns at once, and RefreshItem can be called again later to rebuild them.
 * The LocProps accessor gives back the same object so callers can tell which property a row stands
 * for.
 */
using System.Windows.Forms;
using SurveyToGo.ClientInterface;
using SurveyToGo.SubjectStore.SubjStoreInterface;

namespace EVVAVEL.OperatorConsole
{
    #region LocPropsListViewItem Class

    internal class LocPropsListViewItem : ListViewItem
    {
        /// <summary>
        /// Set once by the constructor and never replaced, so RefreshItem always rebuilds from the
        /// same property info.
        /// </summary>
        private ILocationPropInfo mLocProps = null;

        public LocPropsListViewItem(ILocationPropInfo inLocationProps)
            : base()
        {
            mLocProps = inLocationProps;
            RefreshItem();
        }
        
        /// <summary>
        /// Rebuilds the subitems on every call, so each call replaces the previous set of columns.
        /// </summary>
        public void RefreshItem()
        {
            this.SubItems.Clear();
            this.Text = mLocProps.PropName;
            this.SubItems.Add(mLocProps.CodeName);
            // The stored PropType is cast to the field-type enum so FieldType.GetText can give its
            // display text for the column.
            this.SubItems.Add(FieldType.GetText((FieldType.eFieldType)mLocProps.PropType));
            this.SubItems.Add(mLocProps.Active.ToString());
            this.SubItems.Add(mLocProps.KnownType.ToString());
        }

        #region Accessor

        public ILocationPropInfo LocProps
        {
            get { return mLocProps; }
        }

        #endregion

    }

    #endregion
}
