/*
 * Wraps a Logic.NotifyInfo so it can be held in a list, showing its Name as text and counting as
 * equal to another wrapper or a bare NotifyInfo when both InstanceID and NotifyInfoID match.
 */
namespace SurveyToGo.Builder.Notify
{
    public class MailNotifyListItem
    {
        private Logic.NotifyInfo mNotify;

        public MailNotifyListItem(Logic.NotifyInfo inInfo)
        {
            mNotify = inInfo;
        }

        public Logic.NotifyInfo Info { get { return mNotify; } }

        public override bool Equals(object obj)
        {
            bool lbRetVal = false;
            Logic.NotifyInfo loCompareInfo = null;

            if (obj is MailNotifyListItem)
            {
                loCompareInfo = ((MailNotifyListItem)obj).Info;
            }
            else if (obj is Logic.NotifyInfo)
            {
                loCompareInfo = ((Logic.NotifyInfo)obj);
            }

            // Casting to object makes this a plain reference null check, whatever equality
            // operators NotifyInfo may define.
            if ((object)loCompareInfo != null)
            {
                // Only the two IDs are compared, so items with different names but the same IDs
                // are equal.
                lbRetVal = loCompareInfo.InstanceID == mNotify.InstanceID && loCompareInfo.NotifyInfoID == mNotify.NotifyInfoID;
            }

            return lbRetVal;
        }

        public override string ToString()
        {
            return mNotify.Name;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
