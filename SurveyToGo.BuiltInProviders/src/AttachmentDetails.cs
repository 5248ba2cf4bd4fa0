/*
 * Holds one attachment's details, all set once by the constructor and read back through
 * properties. IsUnbound is the only property with a public setter. The flag bits are decoded on
 * each read by IsArchived and IsLink. The question fields tie the attachment to a question and an
 * iteration.
 */
using System;

namespace SurveyToGo.BuiltInProviders
{
    /// <summary>
    /// Container for attachment file details. 
    /// </summary>
    public class AttachmentDetails
    {
        bool mIsUnbound = false;
        /// <summary>
        /// These fields are protected, so a derived class can change them, while the public
        /// properties only read them.
        /// </summary>
        protected DateTime mTimeStamp;
        protected ServerClientEnums.eAttachmentType mType;
        int mID;
        int mSize;
        /// <summary>
        /// The raw flag bits are kept as given, and nothing checks which bits are set.
        /// </summary>
        int mFlags;

        /// <summary>
        /// These question-position values are stored exactly as passed, and nothing derives them
        /// from mQuestionID.
        /// </summary>
        int mIterationIdx;
        string mQuestionShortID;
        string mQuestionVariableName;
        int mQuestionIndex;

        /// <summary>
        /// These string.Empty defaults matter only to code that runs before the constructor body,
        /// which overwrites them; a null argument therefore gives a null property.
        /// </summary>
        protected string mURL = string.Empty;
        protected string mName = string.Empty;
        protected string mDescription = string.Empty;
        /// <summary>
        /// -1 means the attachment has no question.
        /// </summary>
        protected Int32 mQuestionID = -1;
 
        /// <summary>
        /// Every argument is copied to its field without any check, so range and null rules are
        /// left to callers.
        /// </summary>
        public  AttachmentDetails(int inID, int inSize, string inURL, string inName, DateTime inTimeStamp, 
            Int32 inQuestionID, ServerClientEnums.eAttachmentType inType, string inDescription, int inFlags, int inIterationIdx,
            string inQuestionShortID, string inQuestionVariableName, int inQuestionIndex )
        {
            mURL = inURL;
            mName = inName;
            mTimeStamp = inTimeStamp;
            mQuestionID = inQuestionID;
            mType = inType;
            mID = inID; 
            mSize = inSize;
            mFlags = inFlags;
            mDescription = inDescription;

            mIterationIdx = inIterationIdx;
            mQuestionIndex = inQuestionIndex;

            mQuestionShortID = inQuestionShortID;
            mQuestionVariableName = inQuestionVariableName;
        }

        public string QuestionShortID
        {
            get { return mQuestionShortID; }
        }

        public string QuestionVariableName
        {
            get { return mQuestionVariableName; }
        }
 
        public int QuestionIndex
        {
            get { return mQuestionIndex; }
        }
 
        public int IterationIdx
        {
            get { return mIterationIdx; }
        }

        /// <summary>
        /// The flags are the result attachment's: IsArchived tests bit value 2 (its data was
        /// removed), IsLink bit value 4 (an external link); for example flags 6 give true for both.
        /// </summary>
        public bool IsArchived
        {
            get { return (0 != (mFlags & 2)); }
        }
        public bool IsLink
        {
            get { return (0 != (mFlags & 4)); }
        }


        public int ID
        {
            get { return mID; }
        }
        public int Size 
        {
            get { return mSize; }
        }


        public ServerClientEnums.eAttachmentType Type
        {
            get { return mType; }
        }
        public string URL
        {
            get { return mURL; }
        }
        public string Name
        {
            get { return mName; }
        }
        public string Description
        {
            get { return mDescription; }
        }
        public DateTime TimeStamp
        {
            get { return mTimeStamp; }
        }
        public bool IsUnbound
        {
            // Defaults to false; only the setter changes it, the constructor never does.
            get { return mIsUnbound; }
            // Any caller can change this value after construction, and the other fields do not
            // depend on it.
            set { mIsUnbound = value; }
        }


        public Int32 QuestionID
        {
            get { return mQuestionID; }
        }
    }

}
