using System;
using SurveyToGo.Logic;
using SurveyToGo.Providers;

namespace SurveyToGo.ExportWizard
{
    /// <summary>
    /// This class encapsulate properties of a question/column relating to exporting.
    /// </summary>
    public class ColInfo
    {
        /// <summary>
        /// The question object that this ColInfo represent in Question format.
        /// Note: this column could actually not a question if it represent one of the Extra Column.
        /// </summary>
        private SurveyToGo.Logic.Question mQuestion;
        /// <summary>
        /// true if this ColInfo object represent a question (survey defined)
        /// false if it represent an extra-column.
        /// </summary>
        private bool mIsQuestion = true;

        /// <summary>
        /// Preferred contructor
        /// </summary>
        /// <param name="inQuestion">The question this column represents</param>
        public ColInfo(Question inQuestion)
        {
            // A question column keeps the given object as is; a null question makes Equals and
            // GetHashCode throw.
            mQuestion = inQuestion;
        }

        /// <summary>
        /// Create a ColInfo of an extra-column.
        /// </summary>
        /// <param name="inIdx">A unique 0-based index of the extra column</param>
        /// <param name="inColName">The column's name</param>
        /// <param name="inColDesc">The column's description</param>
        public ColInfo(int inIdx, string inColName, string inColDesc)
        {
            // The caller must keep the index unique, because equality and hashing rest only on the
            // ID derived from it.
            Init( inIdx, inColName, inColDesc );
        }

        /// <summary>
        /// Create a ColInfo of an extra-column
        /// </summary>
        /// <param name="inExtraCol">ExtraCol to build Question's properties according to.</param>
        public ColInfo(eExtraColumns inExtraCol)
        {
            // The enum value is the 0-based index, so the order of eExtraColumns fixes every extra
            // column's ID; reordering or inserting members changes the IDs of those after it.
            int id = (int)inExtraCol;

            // An enum value with no case here leaves the object with a null question while it
            // still reports itself as a question, and Equals and GetHashCode would then throw.
            switch( inExtraCol )
            {
                case eExtraColumns.SubjectNum:
                    Init( id, "Index", "Subject index" );
                    break;

                case eExtraColumns.Filtered:
                    Init( id, "Filtered", "If and where subject was filtered-out" );
                    break;

                case eExtraColumns.Date:
                    Init( id, "Date", "The date/time that the result was submitted" );
                    break;

                case eExtraColumns.SurveyorName:
                    Init( id, "Surveyor Name", "The name of the surveyor" );
                    break;

                case eExtraColumns.SubjectName:
                    Init( id, "Subject Name", "The name of the subject (if exists)" );
                    break;

                case eExtraColumns.UserUnique:
                    Init( id, "User Unique", "Subject's unique value (if exists)" );
                    break;

                case eExtraColumns.Duration:
                    Init( id, "Duration", "The elapsed conducting time" );
                    break;

                case eExtraColumns.Upload:
                    Init( id, "Upload", "The date/time that the result was uploaded to the server" );
                    break;

                case eExtraColumns.SubjectData:
                    Init( id, "Subject Data", "Extra user defined data attached to subject" );
                    break;

                case eExtraColumns.ReviewerComment:
                    Init( id, "Reviewer Comment", "The comment that was entered by the reviewer" );
                    break;

                case eExtraColumns.SurveyorComment:
                    Init( id, "Surveyor Comment", "The comment that was entered by the surveyor" );
                    break;

                case eExtraColumns.ReviewTime:
                    Init( id, "Review Time", "The date/time that the subject was reviewed" );
                    break;

                case eExtraColumns.Completed:
                    Init( id, "Completed", "Did the subject complete the survey" );
                    break;

                case eExtraColumns.StopQuestion:
                    Init( id, "Stop Question", "The question the subject stopped in" );
                    break;

                case eExtraColumns.SubjectMode:
                    Init( id, "Subject Mode", "Subject's operation mode" );
                    break;

                case eExtraColumns.Longitude:
                    Init( id, "Longitude", "Subject's Longitude" );
                    break;

                case eExtraColumns.Latitude:
                    Init( id, "Latitude", "Subject's Latitude" );
                    break;

                case eExtraColumns.Status:
                    Init( id, "Status", "Subject's Status" );
                    break;

                case eExtraColumns.ParentSubjectID:
                    Init( id, "Parent SubjectID", "Subject's Parent SubjectID" );
                    break;

                case eExtraColumns.OrigUTCMins:
                    Init( id, "UTC Diff", "Subject's UTC Offset" );
                    break;

                case eExtraColumns.QAScore:
                    Init( id, "QA Score", "Subject's QA Score" );
                    break;

                case eExtraColumns.FreeScenarioName:
                    Init( id, "Free Scanario Name", "Subject's Free Scenario Name" );
                    break;

                case eExtraColumns.ExtRefNum:
                    Init( id, "External Refernce Number", "Subject's External Refernce Number" );
                    break;
                case eExtraColumns.VisitStart:
                    Init( id, "VStart", "The date/time that the result was uploaded to the server" );
                    break;
                case eExtraColumns.VisitEnd:
                    Init( id, "VEnd", "The date/time that the result was uploaded to the server" );
                    break;
                case eExtraColumns.RunningIndex:
                    Init( id, "RunningIndex", "The Index of this subject in the organization context" );
                    break;
                case eExtraColumns.SurveyDeviceIndex:
                    Init( id, "SurveyDeviceIndex", "Display Survey Device Index" );
                    break;
                case eExtraColumns.DeviceIndex:
                    Init( id, "DeviceIndex", "Display Device Index" );
                    break;
                case eExtraColumns.TaskID:
                    Init( id, "TaskID", "Subject Task ID" );
                    break;
                case eExtraColumns.LocationID:
                    Init( id, "LocationID", "Subject Location ID" );
                    break;
                case eExtraColumns.LocationName:
                    Init( id, "LocationName", "Subject Location Name" );
                    break;
            }
        }

        /// <summary>
        /// Create a ColInfo of an extra-column from its column ID
        /// </summary>
        /// <param name="inExtraColID">The extra column's ID (a negative multiple of 10, -10 for the first extra column)</param>
        public ColInfo(int inExtraColID)
            : this( (eExtraColumns)(inExtraColID / -10 - 1) )
        {
        }

        /// <summary>
        /// Fill-in the details to create this question as in an Extra Column
        /// </summary>
        /// <param name="inIdx">A unique 0-based index of the extra column</param>
        /// <param name="inColName">The column's name</param>
        /// <param name="inColDesc">The column's description</param>
        protected void Init(int inIdx, string inColName, string inColDesc)
        {
            mIsQuestion = false;
            // An extra column gets a fresh Question holding only index, ID, name and text, so
            // every other Question member stays at its default.
            mQuestion = new Question();
            mQuestion.mIdx = inIdx;
            // Extra-column IDs are negative multiples of ten derived from the index, so they never
            // collide with positive question IDs. Index 0 gives -10, index 4 gives -50; the int
            // constructor reverses this, -50 / -10 - 1 = 4.
            mQuestion.ID = ( inIdx + 1 ) * -10;
            mQuestion.VariableName = inColName;
            mQuestion.mText = inColDesc;
        }

        /// <summary>
        /// Set Column (display) Name
        /// </summary>
        /// <param name="inColName"></param>
        /// <returns>Success</returns>
        public bool SetColName(string inColName)
        {
            return false;
        }

        /// <summary>
        /// The question object that this column represents.
        /// </summary>
        public SurveyToGo.Logic.Question Question
        {
            get { return mQuestion; }
        }
        /// <summary>
        /// True when this column is an extra-column
        /// </summary>
        public bool IsExtraCol
        {
            get { return !mIsQuestion; }
        }
        
        /// <summary>
        /// Quick solution for comparing two ColInfo.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>True when both ColInfo are the same question</returns>
        public override bool Equals(object obj)
        {
            bool isEqual = false;
            if( obj is ColInfo )
            {
                // Two columns are equal when their question IDs match, so a question column and an
                // extra column only compare equal if a question carries a negative ID.
                return ((ColInfo)obj).Question.ID == this.Question.ID;
            }

            return isEqual;
        }

        /// <summary>
        /// True when this column is a survey defined question
        /// </summary>
        public bool IsQuestion
        {
            get { return mIsQuestion; }
        }
        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns>The question's ID</returns>
        public override int GetHashCode()
        {
            // Hash code and Equals both use the question ID, keeping equal columns in the same
            // hash bucket.
            return this.Question.ID;
        }
    }
}
