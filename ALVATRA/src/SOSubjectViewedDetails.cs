/*
 * Holds one record of a user viewing or acting on a subject: the user ID, an action code (-1 until
 * set), the time and a comment. GetSOSubjectViewedDetails fills it from the service's wire record.
 */
using System;


namespace ALVATRA
{
    using SOServices = SOServices.Services.SOMain;
    public class SOSubjectViewedDetails
    {
        string mUserID = String.Empty;
        public string UserID
        {
            get
            {
                return mUserID;
            }
            set
            {
                mUserID = value;
            }
        }

        int mAction = -1;
        public int Action
        {
            get
            {
                return mAction;
            }
            set
            {
                mAction = value;
            }
        }

        DateTime mDateViewed;
        public DateTime DateViewed
        {
            get
            {
                return mDateViewed;
            }
            set
            {
                mDateViewed = value;
            }
        }

        string mComment;
        public string Comment
        {
            get
            {
                return mComment;
            }
            set
            {
                mComment = value;
            }
        }

        /// <summary>
        /// Derived on demand and never set directly: it is the text after the last '/' of UserID,
        /// so "group/user1" gives "user1". With no '/' it stays null and is re-derived on each
        /// read. Once found it is cached, so a later change to UserID does not update it.
        /// </summary>
        string mUserName;
        public string UserName
        {
            get
            {
                if (String.IsNullOrEmpty(mUserName))
                {
                    int idx = mUserID.LastIndexOf('/');
                    if (idx > -1)
                    {
                        mUserName = mUserID.Substring(idx + 1);
                    }
                }

                return mUserName;
            }
        }

        /// <summary>
        /// Copies the four fields and leaves UserName to be derived from UserID.
        /// </summary>
        static internal SOSubjectViewedDetails GetSOSubjectViewedDetails(SOServices.SubjectViewedDetailsWire inSubjectViewedWire)
        {
            SOSubjectViewedDetails aResult = new SOSubjectViewedDetails();
            aResult.UserID = inSubjectViewedWire.UserID;
            aResult.Action = inSubjectViewedWire.Action;
            aResult.DateViewed = inSubjectViewedWire.DateViewed;
            aResult.Comment = inSubjectViewedWire.Comment;
            return aResult;
        }
    }
}
