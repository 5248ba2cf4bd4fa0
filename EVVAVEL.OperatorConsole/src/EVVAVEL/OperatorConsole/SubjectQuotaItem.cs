using System.Windows.Forms;
using SurveyToGo.Storing.GUI;
using SurveyToGo.ClientInterface;
using Lorbenix.GenericLib;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// One quota bucket in a checkable list; the list shows the name returned by ToString.
    /// </summary>
    internal class SubjectQuotaItem
    {
        int mBucketID;
        string mBuckentName;
        /// <summary>
        /// Holds the tick state and is changed through IsChecked, so it can differ from the value
        /// given to the constructor.
        /// </summary>
        bool mIsChecked;

        public SubjectQuotaItem(int inBucketID, string inBucketName, bool inIsChecked)
        {
            mBucketID = inBucketID;
            mBuckentName = inBucketName;
            mIsChecked = inIsChecked;
        }

        public bool IsChecked
        {
            get { return mIsChecked; }
            set { mIsChecked = value; }
        }

        public int BucketID
        {
            get { return mBucketID; }
            set { mBucketID = value; }
        }

        public string BucketName
        {
            get { return mBuckentName; }
            set { mBuckentName = value; }
        }

        /// <summary>
        /// The list control calls this to get the row text, so a null BucketName gives a row with
        /// no visible text.
        /// </summary>
        public override string ToString()
        {
            return BucketName;
        }

    }
}
