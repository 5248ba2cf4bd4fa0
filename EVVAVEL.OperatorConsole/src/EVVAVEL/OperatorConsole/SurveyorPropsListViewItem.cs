/*
 * Shows one surveyor property as a list view row. The constructor keeps the property object and
 * fills the row, and RefreshItem can be called again to rebuild the columns from it.
 */
using System.Windows.Forms;
using SurveyToGo.SubjectStore.SubjStoreInterface;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole
{
    class SurveyorPropsListViewItem : ListViewItem
    {
        private ISurveyorPropInfo mSurveyorProps;

        public SurveyorPropsListViewItem(ISurveyorPropInfo inSurveyorProps)
        {
            mSurveyorProps = inSurveyorProps;

            RefreshItem();
        }

        public void RefreshItem()
        {
            // Clearing first keeps repeated refreshes from appending duplicate columns.
            SubItems.Clear();
            Text = mSurveyorProps.PropName;
            SubItems.Add(mSurveyorProps.CodeName);
            // Casts the numeric property type to the enum so its display text can be shown.
            SubItems.Add(FieldType.GetText((FieldType.eFieldType)mSurveyorProps.PropType));
            SubItems.Add(mSurveyorProps.Active.ToString());
        }

        public ISurveyorPropInfo SurveyorProps
        {
            get
            {
                return mSurveyorProps;
            }
        }
    }
}
