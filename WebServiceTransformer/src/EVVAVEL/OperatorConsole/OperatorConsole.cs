/*
 * Plain data holders for user-defined fields tied to survey questions. A common base carries the
 * field name, question ID and question text. One subclass adds a marking value with type and
 * entity labels, and the other adds a count value with a grouping name and value. The subclass
 * constructors fill the base properties through its setters, taking ID and text from a question
 * object when one is given and leaving the text empty otherwise. No setter or constructor checks
 * its input, so every value is stored exactly as passed.
 */
using System;

namespace EVVAVEL.OperatorConsole
{
    public class GeneralUDF
    {
        /// <summary>
        /// Nested in the base class, so subclasses reach it as MeasurmentUDF.eUDFTypes; a member
        /// name is used as text for the default grouping name below.
        /// </summary>
        public enum eUDFTypes
        {
            aspvNeUDFMark,
            aspvNeUDFCount,
            aspvNeUDFGroup,
            Last
        }

        private string mFieldName;
        private int mQuestionID;
        private string mQuestionText;

        public GeneralUDF()
        {
        }

        public string FieldName
        {
            get
            {
                return this.mFieldName;
            }
            set
            {
                this.mFieldName = value;
            }
        }

        public int QuestionID
        {
            get
            {
                return this.mQuestionID;
            }
            set
            {
                this.mQuestionID = value;
            }
        }

        public string QuestionText
        {
            get
            {
                return this.mQuestionText;
            }
            set
            {
                this.mQuestionText = value;
            }
        }
    }

    public class DimensionUDF : GeneralUDF
    {
        private int mMarkingValue;
        private string mType;
        /// <summary>
        /// Starts as an empty string, unlike the Type field, which stays null until it is set.
        /// </summary>
        private string mEntityType = String.Empty;

        /// <summary>
        /// Reads ID and Text from the question at once, so passing a null question throws before
        /// the object is usable.
        /// </summary>
        public DimensionUDF(string inName, int inMarkingValue, SurveyToGo.ClientInterface.Surveys.IQuestion inQuestion)
        {
            this.FieldName = inName;
            this.MarkingValue = inMarkingValue;
            this.QuestionID = inQuestion.ID;
            this.QuestionText = inQuestion.Text;
        }

        /// <summary>
        /// Keeps the given question ID without looking the question up, so the question text is
        /// left empty.
        /// </summary>
        public DimensionUDF(string inName, int inMarkingValue, int inQuestionID)
        {
            this.FieldName = inName;
            this.MarkingValue = inMarkingValue;
            this.QuestionID = inQuestionID;
            this.QuestionText = String.Empty;
        }

        /// <summary>
        /// Used when no question is attached: the ID becomes -1 and the text an empty string.
        /// </summary>
        public DimensionUDF(string inName, int inMarkingValue)
        {
            this.FieldName = inName;
            this.MarkingValue = inMarkingValue;
            this.QuestionID = -1;
            this.QuestionText = String.Empty;
        }

        public string Type
        {
            get
            {
                return this.mType;
            }
            set
            {
                this.mType = value;
            }
        }

        public int MarkingValue
        {
            get
            {
                return this.mMarkingValue;
            }
            set
            {
                this.mMarkingValue = value;
            }
        }

        public string EntityType
        {
            get
            {
                return this.mEntityType;
            }
            set
            {
                this.mEntityType = value;
            }
        }
    }

    public class MeasurmentUDF : GeneralUDF
    {
        private int mCountValue;
        private int mGroupingValue;
        private string mGroupingName;

        public MeasurmentUDF(string inName, int inCountValue, SurveyToGo.ClientInterface.Surveys.IQuestion inQuestion)
        {
            this.FieldName = inName;
            this.mCountValue = inCountValue;
            // Enum ToString yields the member name, so the default grouping name is the text
            // aspvNeUDFGroup and the grouping value starts at 1.
            this.mGroupingName = ((MeasurmentUDF.eUDFTypes.aspvNeUDFGroup).ToString());
            this.mGroupingValue = 1;
            this.QuestionID = inQuestion.ID;
            this.QuestionText = inQuestion.Text;
        }

        public MeasurmentUDF(string inName, int inCountValue, int inQuestionID)
        {
            this.FieldName = inName;
            this.mCountValue = inCountValue;
            this.mGroupingName = ((MeasurmentUDF.eUDFTypes.aspvNeUDFGroup).ToString());
            this.mGroupingValue = 1;
            this.QuestionID = inQuestionID;
            this.QuestionText = String.Empty;
        }

        public string GroupingName
        {
            get
            {
                return this.mGroupingName;
            }
            set
            {
                this.mGroupingName = value;
            }
        }

        public int GroupingValue
        {
            get
            {
                return this.mGroupingValue;
            }
            set
            {
                this.mGroupingValue = value;
            }
        }

        public int CountValue
        {
            get
            {
                return this.mCountValue;
            }
            set
            {
                this.mCountValue = value;
            }
        }
    }
}
