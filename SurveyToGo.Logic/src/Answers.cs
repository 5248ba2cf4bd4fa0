/*
 * Holds the ordered answers of one question or one scale, loaded through the
 * SurveyObjectCollection base from the "Answers" table. The owner given to the constructor decides
 * the row filter and the back reference that Add, AddNew and LoadFromDataSet set on each Answer.
 * The filter is a question ID or a scale ID, with IsScale 0 or 1 when the table has that column.
 * The base is given "Idx ASC" as its sort and AIdxComparer as its comparer, and both order by
 * answer index. Lookups scan the list and return the list position or -1. The index and ID
 * searches skip inactive answers, and the Translate methods use them to map arrays between the two
 * keys.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace SurveyToGo.Logic
{
	public class Answers: SurveyObjectCollection
	{
		private static string sTableName = "Answers";
		/// <summary>
		/// The constructor sets exactly one of mQuestion and mScale unless null is passed; every
		/// method checks mQuestion first.
		/// </summary>
		private Question mQuestion;
		private SurveyScale mScale;

		public Answers(Question inQuestion)
		{
			mQuestion = inQuestion;
		}

		public Answers(SurveyScale inScale)
		{
			mScale = inScale;
		}

		protected override string GetTableName()
		{
			return sTableName;
		}

		protected override SurveyObject CreateNewObject()
		{
			return new Answer();
		}

		/// <summary>
		/// Builds the row filter for the owner. IsScale is tested only when the table has that
		/// column, so a table without it still gets a valid filter. Example: question ID 5, not
		/// deleted, IsScale column present and inIgnoreInactives true give "(QuestionID = 5) AND
		/// (SurveyID = '&lt;survey guid&gt;') AND (Deleted = '0') AND (Idx &gt;= 0) AND (IsScale =
		/// 0) AND (IsActive = 1)".
		/// </summary>
		protected override string GetSelectStatment(DataTable inTable, bool inIgnoreInactives)
		{
            //definisce se la tabella includa o meno il campo gestito dal nuovo sistema delle scale
            bool lUseIsScale = (inTable != null && inTable.Columns.Contains("IsScale"));

			if (mQuestion != null)
			{
                return string.Format("(QuestionID = {0}) AND (SurveyID = '{1}') AND (Deleted = '{2}') AND (Idx >= 0)" + (lUseIsScale ? " AND (IsScale = 0)" : string.Empty) + (inIgnoreInactives ? " AND (IsActive = 1)" : string.Empty),
                    mQuestion.ID, mQuestion.SurveyID, (mQuestion.Deleted ? 1 : 0).ToString());
			}
			if (mScale != null)
			{
                // Scale answers use the same table with the scale's ID in QuestionID, and IsScale
                // = 1 tells them apart from question answers.
                return string.Format("(QuestionID = {0}) AND (SurveyID = '{1}') AND (Deleted = '{2}') AND (Idx >= 0)" + (lUseIsScale ? " AND (IsScale = 1)" : string.Empty) + (inIgnoreInactives ? " AND (IsActive = 1)" : string.Empty),
					mScale.ScaleID, mScale.SurveyID, (mScale.Deleted ? 1 : 0).ToString());
			}
			// Neither owner is set, so no filter string is produced.
			return null;
		}

		/// <summary>
		/// Orders by Answer.Index ascending, which matches the "Idx ASC" sort given to the base.
		/// </summary>
		protected internal override IComparer GetComparer()
		{
			return AIdxComparer.Instance;
		}

		protected override string GetSortStatement(DataTable inTable)
		{
			return "Idx ASC";
		}
		
		/// <summary>
		/// Appends the answer and points it at this collection's owner, overwriting the answer's
		/// own Question or Scale.
		/// </summary>
		public void Add(Answer inAns)
		{
			List.Add(inAns);
			if (mQuestion != null)
			{
				inAns.Question = mQuestion;
			}
			else if (mScale != null)
			{
				inAns.Scale = mScale;
			}
		}

		/// <summary>
		/// Creates the answer already bound to the owner, then goes through Add so the back
		/// reference is set there as well.
		/// </summary>
		public Answer AddNew()
		{
			Answer lAns = null;
			if (mQuestion != null)
			{
				lAns = new Answer(mQuestion);
			}
			else if(mScale != null)
			{
				lAns = new Answer(mScale);
			}
			else
			{
				lAns = new Answer();
			}
			Add(lAns);
			return lAns;
		}

		/// <summary>
		/// Places the answer at inIdx without setting its Question or Scale, unlike Add.
		/// List.Insert throws for a position outside 0..Count.
		/// </summary>
		public void Insert(int inIdx, Answer inAns)
		{
			List.Insert(inIdx, inAns);
		}

		/// <summary>
		/// The range is checked first so that a bad position raises IndexOutOfRangeException with
		/// this message.
		/// </summary>
		public void Remove(int inIndex)
		{
			if (inIndex > Count - 1 || inIndex < 0)
			{
				throw new IndexOutOfRangeException("Answer does not exist");
			}
			List.RemoveAt(inIndex);
		}

		public Answer this[int index]
		{
			get
			{
				return (Answer)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

        /// <summary>
        /// The base creates the Answer objects from the data set. Back references are set here only
        /// when the base reports a successful load.
        /// </summary>
        public override bool LoadFromDataSet(DataSet inDataSet, bool inFullLoad, bool inIgnoreInactives)
        {
            bool llLoaded = base.LoadFromDataSet(inDataSet, inFullLoad, inIgnoreInactives);
            if (llLoaded)
            {
                // set back reference
                foreach (Answer lAns in List)
                {
                    if (mQuestion != null)
                    {
                        lAns.Question = mQuestion;
                    }
                    else if (mScale != null)
                    {
                        lAns.Scale = mScale;
                    }
                }
            }
            return llLoaded;
        }
		/// <summary>
		/// True when the counts match and every answer here has an answer with the same ID in
		/// inAnswers for which Answer.IsSameStructure also holds. Order does not matter. The scan
		/// stops at the first missing ID or mismatch, and its cost grows with the square of the
		/// count.
		/// </summary>
		public bool IsSameStructure(Answers inAnswers)
		{
			bool lbIsSame = true;
			bool lbYetFound = false;

			if (List.Count == inAnswers.List.Count)
			{
				foreach (Answer lA1 in List)
				{
					lbYetFound = false;
					foreach (Answer lA2 in inAnswers.List)
					{
						if (lA1.ID == lA2.ID)
						{
							lbYetFound = true;
							lbIsSame = lA1.IsSameStructure(lA2);
							break;
						}
					}
					if (lbYetFound == false || lbIsSame == false)
					{
						lbIsSame = false;
						break;
					}
				}
			}
			else
			{
				lbIsSame = false;
			}

			return lbIsSame;
		}

		public int FindByText(string inText)
		{
			Answer lAns;
			return FindByText(inText, out lAns);
		}

		public int FindByText(string inText, out Answer outAnswer)
		{
			int liRet = -1;
			outAnswer = null;

			// Only the search text is trimmed, and stored texts are compared as they are, ignoring
			// case. So " yes " finds an answer with Text "Yes" but not one with Text "Yes ".
			inText = (inText != null ? inText.Trim() : null);

			// The loop condition stops at the first match, so the lowest position wins when texts
			// are duplicated; inactive answers are included.
			for (int i = 0; liRet == -1 && i < List.Count; i++)
			{
				if(String.Compare(((Answer)List[i]).Text, inText, true) == 0)
				{
					liRet = i;
					outAnswer = (Answer)List[i];
				}
			}
			return liRet;
		}

        public int FindByIndex(int inIdx)
        {
            Answer lAns;
            return FindByIndex(inIdx, out lAns);
        }

		public int FindByIndex(int inIdx, out Answer outAnswer)
		{
			int liRet = -1;
			outAnswer = null;
            Answer lAns = null;
            
            // Only active answers match, so an inactive answer with the same Index is passed over.
            // The result is the position in List, not the Index.
            for (int i = 0; liRet == -1 && i < List.Count; i++)
			{
                lAns = (Answer)List[i];
                if ((lAns.IsActive) && (lAns.Index == inIdx))
                {
                    liRet = i;
                    outAnswer = (Answer)List[i];
                }
			}
			return liRet;
		}

        public int FindByCoding(decimal inCoding)
        {
            Answer lAns;
            return FindByCoding(inCoding, out lAns);
        }

        /// <summary>
        /// Compares Coding exactly as a decimal, inactive answers included; the first match wins.
        /// </summary>
        public int FindByCoding(decimal inCoding, out Answer outAnswer)
        {
            int liRet = -1;
            outAnswer = null;

            for (int i = 0; liRet == -1 && i < List.Count; i++)
            {
                if(((Answer)List[i]).Coding == inCoding)
                {
                    liRet = i;
                    outAnswer = (Answer)List[i];
                }
            }
            return liRet;
        }

        public int FindByID(int inID, int inScaleID)
        {
            Answer lAns;
            return FindByID(inID, inScaleID, out lAns);
        }

		public int FindByID(int inID, out Answer outAnswer)
		{
            //default implementation
            return FindByID(inID, -1, out outAnswer);
		}

        /// <summary>
        /// Returns the list position of the first active answer with that ID, or -1. lRowCount
        /// counts every answer passed, active or not, so the position matches List.
        /// </summary>
        public int FindByID(int inID, int inScaleID, out Answer outAnswer)
        {
            int liRet = -1;
            outAnswer = null;

            //numero di riga
            int lRowCount = 0;

            foreach (Answer lAnswer in List)
            {
                if (lAnswer.IsActive && (lAnswer.ID == inID))
                {
                    liRet = lRowCount;
                    outAnswer = lAnswer;
                    break;
                }

                lRowCount++;
            }

            return liRet;
        }

        /// <summary>
        /// Counts answers whose IsActive is true; inactive ones stay in List and in Count.
        /// </summary>
        public int GetActiveAnswersCount()
        {
            int liRet = 0;
            Answer lAns = null;
            for (int i = 0; i < List.Count; i++)
            {
                lAns = (Answer)List[i];
                if (lAns.IsActive)
                {
                    liRet++;
                }
            }
            return liRet;
        }

        /// <summary>
        /// dato un array, restituisce un array di IAnswer
        /// </summary>
        /// <param name="inArray"></param>
        /// <returns></returns>
        static public IAnswer[] GetIAnswerArray(Answer[] inArray)
        {
            // Copies the references into a new IAnswer array of the same order and length.
            List<IAnswer> llList = new List<IAnswer>();
            foreach (Answer lAns in inArray)
            {
                llList.Add(lAns);
            }
            return llList.ToArray();
        }

        /// <summary>
        /// ritorna la lista attuale come array di IAnswer
        /// </summary>
        /// <returns></returns>
        public IAnswer[] GetIAnswerArray()
        {
            return GetIAnswerList().ToArray();
        }

        /// <summary>
        /// ritorna la lista attuale come collection di IAnswer
        /// </summary>
        /// <returns></returns>
        public List<IAnswer> GetIAnswerList()
        {
            // Builds a new list on each call, so changing it does not change this collection.
            List<IAnswer> llList = new List<IAnswer>();
            foreach (Answer lAns in List)
            {
                llList.Add(lAns);
            }
            return llList;
        }

        /// <summary>
        /// ritorna la lista di risposte come array di stringhe
        /// </summary>
        /// <returns></returns>
        public string[] ToStringArray()
        {
            int liIdx = 0;
            // The array is sized by Count and holds one entry per answer in list order, inactive
            // ones included.
            string[] llStrings = new string[Count];
            foreach (Answer lAns in List)
            {
                llStrings[liIdx] = lAns.Text;
                liIdx++;
            }
            return llStrings;
        }

        /// <summary>
        /// traduce le risposte con indici passate negli id delle rispose attualmente presenti nella lista corrente
        /// </summary>
        /// <param name="inIndices"></param>
        /// <returns></returns>
        public int[] TranslateAnswerIndicesToAnswerIDs(int inScaleID, params int[] inIndices)
        {
            // Null input gives null. Each index maps to the ID of the active answer with that
            // Index, or to -1. Example: indices {2, 9}, where the active answer with Index 2 has
            // ID 17 and none has Index 9, give {17, -1}.
            int[] llRet = null;
            if (inIndices != null)
            {
                int liIdx = 0;
                llRet = new int[inIndices.Length];
                Answer lAns;
                foreach (int liAns in inIndices)
                {
                    FindByIndex(liAns, out lAns);
                    if (lAns != null)
                    {
                        llRet[liIdx] = lAns.ID;
                    }
                    else
                    {
                        llRet[liIdx] = -1;
                    }
                    liIdx++;
                }
            }
            return llRet;
        }

        /// <summary>
        /// traduce gli id delle risposte passati negli indici delle risposte attualmente presenti nella lista corrente
        /// </summary>
        /// <param name="inIDs"></param>
        /// <returns></returns>
        public int[] TranslateAnswerIDsToAnswerIndices(int inScaleID, params int[] inIDs)
        {
            // Works the other way from the index translation: each ID maps to the Index of the
            // active answer with that ID, or to -1. The output keeps the input's order and length.
            int[] llRet = null;
            if (inIDs != null)
            {
                int liIdx = 0;
                llRet = new int[inIDs.Length];
                Answer lAns;
                foreach (int liAns in inIDs)
                {
                    FindByID(liAns, inScaleID, out lAns);
                    if (lAns != null)
                    {
                        llRet[liIdx] = lAns.Index;
                    }
                    else
                    {
                        llRet[liIdx] = -1;
                    }
                    liIdx++;
                }
            }
            return llRet;
        }
	}
}
