/*
 * Pairs a subject-store HeaderItem with a mutable checked flag so it can serve as a grid cell
 * value. The flag is toggled by clicks on the check cell. ToString returns the item's name, which
 * becomes the text shown beside the check box.
 */
namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Summary description for HeaderItemWarp.
    /// </summary>
    public class HeaderItemWarp
    {
        private SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem mHeaderItem;
        /// <summary>
        /// This flag starts from the constructor argument and is changed only through IsChecked.
        /// </summary>
        private bool mIsChecked;

        public HeaderItemWarp(SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem inHeaderItem, bool inIschecked)
        {
            this.mHeaderItem = inHeaderItem;
            this.mIsChecked = inIschecked;
        }

        public SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem HeaderItem
        {
            get
            {
                return mHeaderItem;
            }
        }

        public bool IsChecked
        {
            get
            {
                return mIsChecked;
            }
            set
            {
                mIsChecked = value;
            }
        }

        public override string ToString()
        {
            return mHeaderItem.name;
        }

    }
}
