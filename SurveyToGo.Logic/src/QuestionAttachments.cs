/*
 * Links attachments to a question. QuestionAttachment is one row of the QuestionAttachment table,
 * keyed by survey ID, question ID and attachment ID, with its own position, name, description and
 * flags. QuestionAttachments holds the rows of one question and selects them with a filter on that
 * question's survey and ID. It keeps them in Idx order, both through the "Idx ASC" sort string and
 * through QuestionAttachmentIdxComparer. ReIndex rewrites Idx to match list positions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

namespace SurveyToGo.Logic
{
    public class QuestionAttachment : SurveyObject
    {
        private Guid mSurveyID = Guid.Empty;
        private int mQuestionID = -1;
        private Guid mAttachID = Guid.Empty;
        /// <summary>
        /// Stored in column 3 as the int 1 or 0; only exactly 1 reads back as true.
        /// </summary>
        internal bool mDeleted;
        /// <summary>
        /// Stays -1 until ReIndex or column 4 assigns a position.
        /// </summary>
        private int mIdx = -1;
        private string mName = string.Empty;
        private string mDescription = string.Empty;
        private int mFlags;
        protected bool mLoaded;
        protected DataSet mDataSet;

        public QuestionAttachment():
            base()
        {
        }

        /// <summary>
        /// Copies the question's SurveyID and ID so the keys are set before the row is saved;
        /// inQuestion must not be null, or the first access throws NullReferenceException.
        /// </summary>
        public QuestionAttachment(Question inQuestion) : base()
        {
            mQuestion = inQuestion;
            mSurveyID = inQuestion.SurveyID;
            mQuestionID = inQuestion.ID;
        }

        /// <summary>
        /// Takes the attachment ID from the source and its name, description and flags through
        /// CopyValues; Idx stays -1 and Deleted stays false.
        /// </summary>
        public QuestionAttachment(Question inQuestion, Attachment inAttachToCopyFrom)
            : this(inQuestion)
        {
            mAttachID = inAttachToCopyFrom.AttachID;
            CopyValues(inAttachToCopyFrom);
        }

        /// <summary>
        /// Refreshes only the name, description and flags; the attachment ID and question keys are
        /// left as they are.
        /// </summary>
        public void CopyValues(Attachment inAttachment)
        {
            mName = inAttachment.Name;
            mDescription = inAttachment.Description;
            mFlags = inAttachment.Flags;
        }

        /// <summary>
        /// Builds the copy against the same question, so its keys come from mQuestion, then passes
        /// it to CopyFields.
        /// </summary>
        public QuestionAttachment Clone()
        {
            QuestionAttachment lAttach = new QuestionAttachment(mQuestion);
            CopyFields(lAttach);
            return lAttach;
        }

        #region Data Properties
        [CodeGenDefaultValue(false)]
        public bool Deleted { get{return mDeleted ;} set{mDeleted = value;} }
        public int Flags { get { return mFlags; } set { mFlags = value; } }
        public string Description { get { return mDescription; } set { mDescription = value; } }
        public string Name { get { return mName; } set { mName = value; } }
        public Guid SurveyID { get { return mSurveyID; } set { mSurveyID = value; } }
        public int QuestionID { get { return mQuestionID; } set { mQuestionID = value; } }
        public Guid AttachmentID { get { return mAttachID; } set { mAttachID = value; } }
        public int Idx { get { return mIdx; } set { mIdx = value; } }
        #endregion

        protected Question mQuestion;
        /// <summary>
        /// Setting a question also rewrites SurveyID and QuestionID from it; null is ignored and
        /// leaves the current question and keys in place.
        /// </summary>
        public Question Question
        {
            get { return mQuestion; }
            set
            {
                if (value != null)
                {
                    mQuestion = value;
                    mSurveyID = value.SurveyID;
                    mQuestionID = value.ID;
                }
            }
        }

        #region Create/retrieve/update data functions
        /// <summary>
        /// Column types in sNames order; Deleted is declared int because GetColumnData turns the
        /// bool into 1 or 0.
        /// </summary>
        static Type[] sTypes = new Type[]{	
													typeof(Guid),
													typeof(int), 
													typeof(Guid),
													typeof(int),
                                                    typeof(int),
                                                    typeof(string),
                                                    typeof(string),
                                                    typeof(int)
												};

        static string[] sNames = new string[]{	
													"SurveyID",
													"QuestionID", 
													"AttachID",
													"Deleted",
                                                    "Idx",
                                                    "Name",
                                                    "Description",
                                                    "Flags"
												};




        internal override object GetColumnData(int inIdx)
        {
            object lObj = null;
            switch (inIdx)
            {
                case 0: lObj = SurveyID; break;
                case 1: lObj = QuestionID; break;
                case 2: lObj = AttachmentID; break;
                case 3: lObj = (Deleted == true) ? 1 : 0; break;
                case 4: lObj = Idx; break;
                case 5: lObj = Name; break;
                case 6: lObj = Description; break;
                case 7: lObj = Flags; break;
            }
            return lObj;
        }

        /// <summary>
        /// Each value is applied only when its boxed type matches the column, so a DBNull or
        /// mistyped value leaves the field unchanged; the method returns true for every index,
        /// including unknown ones.
        /// </summary>
        internal override bool SetColumnData(int inIdx, object inData)
        {
            bool lRet = true;
            try
            {
                switch (inIdx)
                {
                    case 0: if (inData is Guid) SurveyID = (Guid)inData; break;
                    case 1: if (inData is int) QuestionID = (int)inData; break;
                    case 2: if (inData is Guid) AttachmentID = (Guid)inData; break;
                    case 3: if (inData is int) Deleted = ((int)inData == 1) ? true : false; break;
                    case 4: if (inData is int) Idx = (int)inData; break;
                    case 5: if (inData is string) Name = (string)inData; break;
                    case 6: if (inData is string) Description = (string)inData; break;
                    case 7: if (inData is int) Flags = (int)inData; break;
                }
            }
            catch (Exception lEx)
            {
                lEx.ToString();
            }
            return lRet;
        }

        internal override int GetNumOfCols()
        {
            return sNames.Length;
        }

        internal override string GetColumnName(int inIdx)
        {
            return sNames[inIdx];
        }

        internal override Type GetColumnType(int inIdx)
        {
            return sTypes[inIdx];
        }

        #endregion
    }

    public class QuestionAttachmentIdxComparer : IComparer
    {
        static QuestionAttachmentIdxComparer sThis;

        /// <summary>
        /// Created once on first access and shared by every QuestionAttachments sort.
        /// </summary>
        public static QuestionAttachmentIdxComparer Instance
        {
            get
            {
                if (sThis == null)
                    sThis = new QuestionAttachmentIdxComparer();
                return sThis;
            }
        }

        private QuestionAttachmentIdxComparer()
        {
        }

        #region IComparer Members

        /// <summary>
        /// Orders by ascending Idx: Idx 2 against Idx 5 gives -3, so the first sorts before the
        /// second; equal Idx values compare as 0.
        /// </summary>
        public int Compare(object x, object y)
        {
            return ((QuestionAttachment)x).Idx - ((QuestionAttachment)y).Idx;
        }

        #endregion
    }


    // A list of question attachments
    public class QuestionAttachments : SurveyObjectCollection
    {
        public static string sTableName = "QuestionAttachment";

        Question mQuestion;
        public QuestionAttachments(Question inQuestion)
        {
            mQuestion = inQuestion;
        }

        /// <summary>
        /// Appends first and then reassigns the question, which overwrites the item's SurveyID and
        /// QuestionID with this collection's keys, unless the collection's question is null.
        /// </summary>
        public void Add(QuestionAttachment inQuestionAttachment)
        {
            List.Add(inQuestionAttachment);
            inQuestionAttachment.Question = mQuestion;
        }

        /// <summary>
        /// Calls List.Add directly because the constructor already took the keys from mQuestion;
        /// the new item's Idx stays -1 until ReIndex runs.
        /// </summary>
        public QuestionAttachment AddNew()
        {
            QuestionAttachment lAttach = new QuestionAttachment(mQuestion);
            List.Add(lAttach);
            return lAttach;
        }

        /// <summary>
        /// Linear scan that stops at the first match and returns its list position, or -1 when no
        /// attachment has that ID.
        /// </summary>
        public int FindByID(Guid inAttachID)
        {
            int lIdx = -1 ;
            for (int i = 0; (lIdx == -1) && (i < List.Count); i++)
            {
                if (((QuestionAttachment)List[i]).AttachmentID == inAttachID)
                    lIdx = i;
            }
            return lIdx;
        }

        /// <summary>
        /// Numbers the items 0, 1, 2 and so on in current list order; after the second of three is
        /// removed, the remaining two get Idx 0 and 1.
        /// </summary>
        public void ReIndex()
        {
            int lIdx = 0;
            foreach (QuestionAttachment lAttach in List)
            {
                lAttach.Idx = lIdx++;
            }
        }

        protected override string GetTableName()
        {
            return sTableName;
        }

        protected override SurveyObject CreateNewObject()
        {
            return new QuestionAttachment(mQuestion);
        }
        /// <summary>
        /// Filters on the owning question with a quoted SurveyID GUID and a numeric QuestionID; a
        /// question with ID 12 yields a clause ending in AND QuestionID = 12.
        /// </summary>
        protected override string GetSelectStatment()
        {
            return string.Format("SurveyID = '{0}' AND QuestionID = {1}", mQuestion.SurveyID, mQuestion.ID);
        }


        protected internal override IComparer GetComparer()
        {
            return QuestionAttachmentIdxComparer.Instance;
        }

        /// <summary>
        /// Matches the comparer, so rows loaded from the table and items sorted in memory follow
        /// the same Idx order.
        /// </summary>
        protected override string GetSortStatement(DataTable inTable)
        {
            return "Idx ASC";
        }

        public QuestionAttachment this[int index]
        {
            get
            {
                return ((QuestionAttachment)List[index]);
            }
        }
    }
}
