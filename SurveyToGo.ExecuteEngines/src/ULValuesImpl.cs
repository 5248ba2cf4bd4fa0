/*
 * Answers user-logic queries about the UL values, a string, an int and a decimal, attached to the
 * questions, answers and topics of the running ExecuteEngine. Callers pass and receive 1-based
 * indices: each method decrements the question index, and the answer or topic index, before asking
 * the engine, and adds 1 to any item index it returns. The filter queries build a private
 * ULValueChecker from the filter arrays and test each question, answer or topic against it, either
 * in All mode, where every filtered kind must match, or in Any mode, where one match is enough.
 */
using System;
using System.Collections.Generic;

using SG = SurveyToGo.Logic;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.ExecuteEngines
{
	public class ULValuesImpl : IULValues
	{
		/// <summary>
		/// Set once by the constructor; every method calls it without a null check, so it must be
		/// non-null.
		/// </summary>
		private ExecuteEngine mEngine;
		public ULValuesImpl(ExecuteEngine inEngine)
		{
			mEngine = inEngine;
		}
		#region IULValues Members
		/// <summary>
		/// Walks the questions the engine enumerates and collects mIdx + 1 for each one whose own
		/// UL values pass in All mode, so a passing question with mIdx 4 is reported as 5. Null
		/// questions are skipped. With all three filter arrays empty, every non-null question
		/// passes.
		/// </summary>
		public int[] GetQuesByULValueAll(bool inIncludeBlanks, DVar[] inStringFilter, DVar[] inIntFilter, DVar[] inDecFilter)
		{
			List<int> retVal = new List<int>();
			ULValueChecker check = new ULValueChecker(true, inIncludeBlanks, inStringFilter, inIntFilter, inDecFilter);
			mEngine.EnumQuestions(delegate (ExecuteQuestion inQuestion)
				{
					if (inQuestion != null)
					{
						if (check.Validate(inQuestion.LogicQuestion.ULValue, inQuestion.LogicQuestion.ULValueInt, inQuestion.LogicQuestion.ULValueDec))
						{
							retVal.Add(inQuestion.mIdx + 1);
						}
					}
					return true;
				});
			return retVal.ToArray();
		}

		/// <summary>
		/// Same walk as GetQuesByULValueAll, but in Any mode a question passes when any one
		/// filtered kind matches. With all three filter arrays empty, no question passes.
		/// </summary>
		public int[] GetQuesByULValueAny(bool inIncludeBlanks, DVar[] inStringFilter, DVar[] inIntFilter, DVar[] inDecFilter)
		{
			List<int> retVal = new List<int>();
			ULValueChecker check = new ULValueChecker(false, inIncludeBlanks, inStringFilter, inIntFilter, inDecFilter);
			mEngine.EnumQuestions(delegate (ExecuteQuestion inQuestion)
			{
				if (inQuestion != null)
				{
					if (check.Validate(inQuestion.LogicQuestion.ULValue, inQuestion.LogicQuestion.ULValueInt, inQuestion.LogicQuestion.ULValueDec))
					{
						retVal.Add(inQuestion.mIdx + 1);
					}
				}
				return true;
			});
			return retVal.ToArray();
		}
		/// <summary>
		/// Finds the question by its 1-based index and tests each of its answers in All mode, in
		/// the order GetOriginalAnswerOrder gives them, returning each passing answer's Index + 1.
		/// An unknown question gives an empty array, and no checker is built.
		/// </summary>
		public int[] GetQuesAnsByULValueAll(int inQuestionIdx, bool inIncludeBlanks, DVar[] inStringFilter, DVar[] inIntFilter, DVar[] inDecFilter)
		{
			List<int> retVal = new List<int>();
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			
			if (question != null)
			{
				ULValueChecker check = new ULValueChecker(true, inIncludeBlanks, inStringFilter, inIntFilter, inDecFilter);

                SG.Answer[] ansls;
                int[] origIndices;
                bool bRepeatable;
                question.GetOriginalAnswerOrder(out ansls, out origIndices, out bRepeatable);
                foreach (SG.Answer i in ansls)
                {
                    if (check.Validate(i.ULValue, i.ULValueInt, i.ULValueDec))
                    {
                        retVal.Add(i.Index + 1);
                    }
                }
			}
			return retVal.ToArray();
		}

		/// <summary>
		/// Any-mode counterpart of GetQuesAnsByULValueAll over the same answers.
		/// </summary>
		public int[] GetQuesAnsByULValueAny(int inQuestionIdx, bool inIncludeBlanks, DVar[] inStringFilter, DVar[] inIntFilter, DVar[] inDecFilter)
		{
			List<int> retVal = new List<int>();
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);

			if (question != null)
			{
				ULValueChecker check = new ULValueChecker(false, inIncludeBlanks, inStringFilter, inIntFilter, inDecFilter);

                SG.Answer[] ansls;
                int[] origIndices;
                bool bRepeatable;
                question.GetOriginalAnswerOrder(out ansls, out origIndices, out bRepeatable);
                foreach (SG.Answer i in ansls)
                {
                    if (check.Validate(i.ULValue, i.ULValueInt, i.ULValueDec))
                    {
                        retVal.Add(i.Index + 1);
                    }
                }
			}
			return retVal.ToArray();
		}
		/// <summary>
		/// Same as GetQuesAnsByULValueAll, but tests the topics from GetOriginalTopicOrder.
		/// </summary>
		public int[] GetQuesTopByULValueAll(int inQuestionIdx, bool inIncludeBlanks, DVar[] inStringFilter, DVar[] inIntFilter, DVar[] inDecFilter)
		{
			List<int> retVal = new List<int>();
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);

			if (question != null)
			{
				ULValueChecker check = new ULValueChecker(true, inIncludeBlanks, inStringFilter, inIntFilter, inDecFilter);

				SG.Topic[] ansls;
				int[] origIndices;
				bool bRepeatable;
                question.GetOriginalTopicOrder(out ansls, out origIndices, out bRepeatable);
				foreach (SG.Topic i in ansls)
				{
					if (check.Validate(i.ULValue, i.ULValueInt, i.ULValueDec))
					{
						retVal.Add(i.Index + 1);
					}
				}
			}
			return retVal.ToArray();
		}

		/// <summary>
		/// Any-mode counterpart of GetQuesTopByULValueAll over the topics.
		/// </summary>
		public int[] GetQuesTopByULValueAny(int inQuestionIdx, bool inIncludeBlanks, DVar[] inStringFilter, DVar[] inIntFilter, DVar[] inDecFilter)
		{
			List<int> retVal = new List<int>();
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);

			if (question != null)
			{
				ULValueChecker check = new ULValueChecker(false, inIncludeBlanks, inStringFilter, inIntFilter, inDecFilter);

                SG.Topic[] ansls;
                int[] origIndices;
                bool bRepeatable;
                question.GetOriginalTopicOrder(out ansls, out origIndices, out bRepeatable);
                foreach (SG.Topic i in ansls)
				{
					if (check.Validate(i.ULValue, i.ULValueInt, i.ULValueDec))
					{
						retVal.Add(i.Index + 1);
					}
				}
			}
			return retVal.ToArray();
		}

		/// <summary>
		/// Reads the question's own string UL value straight from its LogicQuestion.
		/// </summary>
		public string GetQuesULStr(int inQuestionIdx)
//"" for none
		{
			string retVal = string.Empty;
			// Turns the caller's 1-based index into the engine's 0-based one, so passing 1 looks
			// up question 0.
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			if (question != null)
			{
				retVal = question.LogicQuestion.ULValue;
			}
			return retVal;
		}
		/// <summary>
		/// Int counterpart of GetQuesULStr, read from ULValueInt.
		/// </summary>
		public int GetQuesULInt(int inQuestionIdx)
//-1 for none
		{
			int retVal = -1;
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			if (question != null)
			{
				retVal = question.LogicQuestion.ULValueInt;
			}
			return retVal;
		}
		/// <summary>
		/// Decimal counterpart of GetQuesULStr, read from ULValueDec.
		/// </summary>
		public decimal GetQuesULDec(int inQuestionIdx)
//-1 for none
		{
			decimal retVal = new decimal(-1);
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			if (question != null)
			{
				retVal = question.LogicQuestion.ULValueDec;
			}
			return retVal;
		}

		/// <summary>
		/// Asks the engine's user logic for the selected answers of the question and passes the
		/// question index on unchanged, because GetAllAnsULStr decrements it itself. The selected
		/// indices are matched against each answer's Index + 1, so they are treated as 1-based.
		/// </summary>
		public string[] GetSelectedAnsULStr(int inQuestionIdx)
//"" for none
		{
			// Only the answers the respondent selected are looked up. An empty selection returns
			// no values, because GetAllAnsULStr would treat no indices as all.
			int[] ansIdx = mEngine.UserAccesiableUserLogic.GetAnswers(inQuestionIdx);
			if (ansIdx == null || ansIdx.Length == 0)
			{
				return new string[0];
			}
			return GetAllAnsULStr(inQuestionIdx, ansIdx);
		}
		/// <summary>
		/// Int counterpart of GetSelectedAnsULStr; a null or empty selection gives an empty array,
		/// not the values of every answer.
		/// </summary>
		public int[] GetSelectedAnsULInt(int inQuestionIdx)
//-1 for none
		{
			int[] ansIdx = mEngine.UserAccesiableUserLogic.GetAnswers(inQuestionIdx);
			if (ansIdx == null || ansIdx.Length == 0)
			{
				return new int[0];
			}
			return GetAllAnsULInt(inQuestionIdx, ansIdx);
		}
		/// <summary>
		/// Decimal counterpart of GetSelectedAnsULStr, with the same empty-selection rule.
		/// </summary>
		public decimal[] GetSelectedAnsULDec(int inQuestionIdx)
//-1 for none
		{
			int[] ansIdx = mEngine.UserAccesiableUserLogic.GetAnswers(inQuestionIdx);
			if (ansIdx == null || ansIdx.Length == 0)
			{
				return new decimal[0];
			}
			return GetAllAnsULDec(inQuestionIdx, ansIdx);
		}
		/// <summary>
		/// Reads one answer's string UL value. Both indices are 1-based and are decremented. The
		/// value is used only when the question exists, FindByIndex does not return -1, and the
		/// answer it outputs is non-null.
		/// </summary>
		public string GetAnsULStr(int inQuestionIdx, int inAnswerIdx)
//"" for none
		{
			string retVal = string.Empty;
			--inQuestionIdx;
			--inAnswerIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			SG.Answer ans;
			if(question != null && question.Answers.FindByIndex(inAnswerIdx,out ans) != -1 && ans != null)
			{
				retVal = ans.ULValue;
			}
			return retVal;
		}
		/// <summary>
		/// Int counterpart of GetAnsULStr, with the same lookup and the same checks.
		/// </summary>
		public int GetAnsULInt(int inQuestionIdx, int inAnswerIdx)
//-1 for none
		{
			int retVal = -1;
			--inQuestionIdx;
			--inAnswerIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			SG.Answer ans;
			if(question != null && question.Answers.FindByIndex(inAnswerIdx,out ans) != -1 && ans != null)
			{
				retVal = ans.ULValueInt;
			}
			return retVal;
		}
		/// <summary>
		/// Decimal counterpart of GetAnsULStr.
		/// </summary>
		public decimal GetAnsULDec(int inQuestionIdx, int inAnswerIdx)
//-1 for none
		{
			decimal retVal = new decimal(-1);
			--inQuestionIdx;
			--inAnswerIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			SG.Answer ans;
			if(question != null && question.Answers.FindByIndex(inAnswerIdx,out ans) != -1 && ans != null)
			{
				retVal = ans.ULValueDec;
			}
			return retVal;
		}
		/// <summary>
		/// Collects the string UL values of the answers whose Index + 1 appears in inIndices, in
		/// the order GetOriginalAnswerOrder gives them and not in the order of inIndices. A null or
		/// empty inIndices selects every answer. For example, indices {3, 1} over answers with
		/// Index 0 to 3 give the value of Index 0, then Index 2. Each answer is added at most once,
		/// even when an index is repeated.
		/// </summary>
		public string[] GetAllAnsULStr(int inQuestionIdx, params int [] inIndices)
//"" for none
		{
			List<string> retVal = new List<string>();
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			
			if (question != null)
			{
                SG.Answer[] ansls;
                int[] origIndices;
                bool bRepeatable;
                question.GetOriginalAnswerOrder(out ansls, out origIndices, out bRepeatable);
                foreach (SG.Answer i in ansls)
                {
                    if (inIndices == null || inIndices.Length == 0 || Array.IndexOf(inIndices, i.Index + 1) != -1)
                    {
                        retVal.Add(i.ULValue);
                    }
                }
			}
			return retVal.ToArray();
		}
		/// <summary>
		/// Int counterpart of GetAllAnsULStr, with the same selection and ordering rules.
		/// </summary>
		public int[] GetAllAnsULInt(int inQuestionIdx, params int [] inIndices)
//-1 for none
		{
			List<int> retVal = new List<int>();
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			
			if (question != null)
			{
                SG.Answer[] ansls;
                int[] origIndices;
                bool bRepeatable;
                question.GetOriginalAnswerOrder(out ansls, out origIndices, out bRepeatable);
                foreach (SG.Answer i in ansls)
                {
                    if (inIndices == null || inIndices.Length == 0 || Array.IndexOf(inIndices, i.Index + 1) != -1)
                    {
                        retVal.Add(i.ULValueInt);
                    }
                }
			}
			return retVal.ToArray();
		}
		/// <summary>
		/// Decimal counterpart of GetAllAnsULStr.
		/// </summary>
		public decimal[] GetAllAnsULDec(int inQuestionIdx, params int [] inIndices)
//-1 for none
		{
			List<decimal> retVal = new List<decimal>();
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			
			if (question != null)
			{
                SG.Answer[] ansls;
                int[] origIndices;
                bool bRepeatable;
                question.GetOriginalAnswerOrder(out ansls, out origIndices, out bRepeatable);
                foreach (SG.Answer i in ansls)
                {
                    if (inIndices == null || inIndices.Length == 0 || Array.IndexOf(inIndices, i.Index + 1) != -1)
                    {
                        retVal.Add(i.ULValueDec);
                    }
                }
			}
			return retVal.ToArray();
		}

		/// <summary>
		/// Reads one topic's string UL value through Topics.FindByIndex, with the same 1-based
		/// indices and checks as GetAnsULStr.
		/// </summary>
		public string GetTopicULStr(int inQuestionIdx, int inTopicIdx)
//"" for none
		{
			string retVal = string.Empty;
			--inQuestionIdx;
			--inTopicIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			SG.Topic ans;
			if(question != null && question.Topics.FindByIndex(inTopicIdx,out ans) != -1 && ans != null)
			{
				retVal = ans.ULValue;
			}
			return retVal;
		}
		/// <summary>
		/// Int counterpart of GetTopicULStr.
		/// </summary>
		public int GetTopicULInt(int inQuestionIdx, int inTopicIdx)
//-1 for none
		{
			int retVal = -1;
			--inQuestionIdx;
			--inTopicIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			SG.Topic ans;
			if(question != null && question.Topics.FindByIndex(inTopicIdx,out ans) != -1 && ans != null)
			{
				retVal = ans.ULValueInt;
			}
			return retVal;
		}
		/// <summary>
		/// Decimal counterpart of GetTopicULStr.
		/// </summary>
		public decimal GetTopicULDec(int inQuestionIdx, int inTopicIdx)
//-1 for none
		{
			decimal retVal = new decimal(-1);
			--inQuestionIdx;
			--inTopicIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			SG.Topic ans;
			if(question != null && question.Topics.FindByIndex(inTopicIdx,out ans) != -1 && ans != null)
			{
				retVal = ans.ULValueDec;
			}
			return retVal;
		}
		/// <summary>
		/// Collects topic string UL values in the order GetOriginalTopicOrder gives them, selected
		/// by Index + 1 as in GetAllAnsULStr; a null or empty inIndices selects every topic.
		/// </summary>
		public string[] GetAllTopULStr(int inQuestionIdx, params int [] inIndices)
//"" for none
		{
			List<string> retVal = new List<string>();
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			
			if (question != null)
			{
                SG.Topic[] ansls;
                int[] origIndices;
                bool bRepeatable;
                question.GetOriginalTopicOrder(out ansls, out origIndices, out bRepeatable);
                foreach (SG.Topic i in ansls)
                {
                    if (inIndices == null || inIndices.Length == 0 || Array.IndexOf(inIndices, i.Index + 1) != -1)
                    {
                        retVal.Add(i.ULValue);
                    }
                }
			}
			return retVal.ToArray();
		}
		/// <summary>
		/// Int counterpart of GetAllTopULStr.
		/// </summary>
		public int[] GetAllTopULInt(int inQuestionIdx, params int [] inIndices)
//-1 for none
		{
			List<int> retVal = new List<int>();
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			
			if (question != null)
			{
                SG.Topic[] ansls;
                int[] origIndices;
                bool bRepeatable;
                question.GetOriginalTopicOrder(out ansls, out origIndices, out bRepeatable);
                foreach (SG.Topic i in ansls)
                {
                    if (inIndices == null || inIndices.Length == 0 || Array.IndexOf(inIndices, i.Index + 1) != -1)
                    {
                        retVal.Add(i.ULValueInt);
                    }
                }
			}
			return retVal.ToArray();
		}
		/// <summary>
		/// Decimal counterpart of GetAllTopULStr.
		/// </summary>
		public decimal[] GetAllTopULDec(int inQuestionIdx, params int [] inIndices)
//-1 for none
		{
			List<decimal> retVal = new List<decimal>();
			--inQuestionIdx;
			ExecuteQuestion question = mEngine.GetQuestionByIdx(inQuestionIdx);
			
			if (question != null)
			{
                SG.Topic[] ansls;
                int[] origIndices;
                bool bRepeatable;
                question.GetOriginalTopicOrder(out ansls, out origIndices, out bRepeatable);
                foreach (SG.Topic i in ansls)
                {
                    if (inIndices == null || inIndices.Length == 0 || Array.IndexOf(inIndices, i.Index + 1) != -1)
                    {
                        retVal.Add(i.ULValueDec);
                    }
                }
			}
			return retVal.ToArray();
		}
		#endregion

		/// <summary>
		/// Converts the three filter arrays once, then decides for each item whether its string,
		/// int and decimal UL values match. mAll sets how the three per-kind results combine. It
		/// also sets the result for a kind with no filter values: true in All mode, so that kind
		/// does not block a match, and false in Any mode, so it does not count as one.
		/// </summary>
		private class ULValueChecker
		{
			private bool mAll;
			private bool mIncludeBlanks;
			
			List<string> mStringValues = new List<string>();
			List<int> mIntValues = new List<int>();
			List<decimal> mDecValues = new List<decimal>();
			
			/// <summary>
			/// Each filter array must be non-null, because foreach over a null array throws. Each
			/// entry is converted with GetAsType to the kind's type and skipped when that gives
			/// null. Strings are stored upper-cased, so string matching ignores case.
			/// </summary>
			public ULValueChecker(bool inAll, bool inIncludeBlanks, DVar [] inStringFilter,DVar [] inIntFilter,DVar [] inDecFilter)
			{
				mAll = inAll;
				mIncludeBlanks = inIncludeBlanks;
				
				foreach(DVar i in inStringFilter)
				{
					DVar val;
					val = i.GetAsType(DVar.eVT.Str);
					if(val != null)
					{
						mStringValues.Add(val.ToString().ToUpper());
					}
				}
				
				foreach(DVar i in inIntFilter)
				{
					DVar val;
					val = i.GetAsType(DVar.eVT.Int);
					if(val != null)
					{
						mIntValues.Add((int)val);
					}
				}
				
				foreach(DVar i in inDecFilter)
				{
					DVar val;
					val = i.GetAsType(DVar.eVT.Deci);
					if(val != null)
					{
						mDecValues.Add((decimal)val);
					}
				}
			}
			
			/// <summary>
			/// Computes a pass flag for each kind and combines them. In Any mode the result is true
			/// when any flag is true; in All mode it is true only when all three are.
			/// </summary>
			public bool Validate(string inULValueString, int inULValueInt, decimal inULValueDec)
			{
				bool bStrPass = false;
				bool bIntPass = false;
				bool bDecPass = false;
				
				// The item's string is trimmed and upper-cased before it is compared. Filter
				// strings are upper-cased when the checker is built.
				string strVal = string.IsNullOrEmpty(inULValueString) ? string.Empty :inULValueString.Trim().ToUpper();
				// A blank value, meaning null, empty, or only spaces before Trim, passes outright
				// when blanks are included, in either mode.
				if (mStringValues.Count > 0)
				{
					if (strVal == string.Empty && mIncludeBlanks)
					{
						bStrPass = true;
					}
					else
					{
						if (mAll)
						{
							// All mode splits the value on '|', and every filter string must equal
							// one of the parts; the parts are compared untrimmed here. For
							// example, "red|blue" passes filters {"RED", "BLUE"} but fails {"RED",
							// "GREEN"}.
							string [] parts = strVal.Split('|');
							bStrPass = true;
							foreach (string i in mStringValues)
							{
								if (Array.IndexOf(parts,i) == -1)
								{
									bStrPass = false;
									break;
								}
							}
						}
						else if (strVal != string.Empty && inULValueString.IndexOf('|') != -1)
						{
							string [] parts = strVal.Split('|');
							bStrPass = true;
							foreach (string i in parts)
							{
								if ((bStrPass = mStringValues.Contains(i.Trim())))
								{
									break;
								}

							}
						}
						else
						{
							// Without a '|', the whole trimmed value must equal one filter string.
							bStrPass = mStringValues.Contains(strVal);
						}
					}
				}
				else
				{
					bStrPass = mAll;
				}
				
				if (mIntValues.Count > 0)
				{
					// An int of 0 counts as blank: with blanks included it passes without a
					// comparison, so 0 passes filter {5}.
					if (inULValueInt == 0 && mIncludeBlanks)
					{
						bIntPass = true;
					}
					else
					{
						bIntPass = mIntValues.Contains(inULValueInt);
					}
				}
				else
				{
					bIntPass = mAll;
				}
				if (mDecValues.Count > 0)
				{
					// Likewise, a decimal of 0 counts as blank and passes when blanks are
					// included.
					if (inULValueDec == new decimal(0) && mIncludeBlanks)
					{
						bDecPass = true;
					}
					else
					{
						bDecPass = mDecValues.Contains(inULValueDec);
					}
				}
				else
				{
					bDecPass = mAll;
				}
				
				// In Any mode the decimal flag decides only when both the string and int flags
				// failed. For example, string fails, int fails and decimal passes gives true.
				if (!mAll)
				{
					if (!bStrPass && !bIntPass)
					{
						return bDecPass;
					}

					return true;
				}
				else
				{
					// In All mode, string and int must both pass before the decimal flag decides.
					// For example, string passes, int passes and decimal fails gives false.
					if (bStrPass && bIntPass)
					{
						return bDecPass;
					}

					return false;
				}
			}
			
		}

	}
}
