/*
 * Supplies the ListView rows that stand for export columns, either a survey question or an extra
 * info column, each wrapping a ColInfo. BuildItem fills an index cell, text, variable name and
 * type cells, and colours extra columns yellow. Compare orders rows for the list's sorter.
 * QuesColItemItemComparer calls Compare and flips the sort direction when the same column is
 * chosen twice.
 */
using System;
using System.Collections;
using Microsoft.Win32;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.Providers;

namespace SurveyToGo.ExportWizard
{
	public class QuesColItem : ListViewItem
	{
		private ColInfo mInfo;

		public ColInfo Info
		{
			get {return mInfo;}
		}

		public QuesColItem(Question inQuestion)
		{
			mInfo = new ColInfo(inQuestion);
			BuildItem();
		}

		public QuesColItem(int inIdx, string inColName, string inColDesc)
		{
			mInfo = new ColInfo(inIdx, inColName, inColDesc);
			BuildItem();
		}

		public QuesColItem(eExtraColumns inExtraCol)
		{
			mInfo = new ColInfo(inExtraCol);
			BuildItem();
		}

		public QuesColItem(int inExtraColID)
		{
			mInfo = new ColInfo(inExtraColID);
			BuildItem();
		}

		/// <summary>
		/// The getter reads the flag from the owning list, cast to SPSSListView, and returns false
		/// while the item is in no list. The setter does not store its value. It re-runs
		/// UpdateColName, which reads the flag again from the list.
		/// </summary>
		public bool RestrictSPSS
		{
			get
			{
				if(base.ListView == null)
					return false;
				return ((SPSSListView)base.ListView).RestrictSPSS;
			}
			set
			{
				UpdateColName();
			}
		}

		/// <summary>
		/// SubItems[2] is the variable-name cell built by BuildItem. For extra columns under the
		/// SPSS restriction, a name such as "Duration" becomes "Durati", its first six characters.
		/// </summary>
		protected void UpdateColName()
		{
			if(! mInfo.IsQuestion && RestrictSPSS 
				&& SubItems[2].Text.Length > 6)
				SubItems[2].Text = SubItems[2].Text.Substring(0, 6);
		}

		public bool SetColName(string inColName)
		{
			return false;
		}

		public Question Question 
		{
			get 
			{
				return mInfo.Question;
			}
		}
		
		protected void BuildItem()
		{
			UseItemStyleForSubItems = false;

			// A variable name is shown only for question types not excluded below. A multi-select
			// question whose answers are coded separately also shows "-".
			string varName = "-";
			if(mInfo.IsQuestion && 
				mInfo.Question.QuestionType != eQuestionType.eqtNoQuestion &&
				mInfo.Question.QuestionType != eQuestionType.eqtDateTime &&
				mInfo.Question.QuestionType != eQuestionType.eqtMultimedia &&
				mInfo.Question.QuestionType != eQuestionType.eqtExpression &&
				! (mInfo.Question.QuestionType == eQuestionType.eqtMultiSelect && mInfo.Question.CodeAnsSepartly))
			{
				varName = mInfo.Question.VariableName;
					ForeColor = System.Drawing.Color.Gray;
			}

			SubItems.Clear();
            // The index is shown 1-based, so mIdx 0 displays as "1". Extra columns show "-".
            Text = mInfo.IsQuestion ? (mInfo.Question.mIdx + 1).ToString() : "-";

			if(mInfo.IsQuestion && ! Question.IsExportable)
				SubItems[0].ForeColor = System.Drawing.Color.Gray;

			ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
			// Extra columns also read their text and variable name from mInfo.Question, so ColInfo
			// must provide a Question object for them too.
			subItem.Text = mInfo.Question.mText;
			subItem.ForeColor = (mInfo.IsQuestion && ! mInfo.Question.IsExportable ? System.Drawing.Color.Gray : System.Drawing.Color.Navy);
			if(! mInfo.IsQuestion)
				subItem.BackColor = System.Drawing.Color.LightYellow;
			SubItems.Add(subItem);

			subItem = new ListViewItem.ListViewSubItem();
			subItem.Text = mInfo.IsQuestion ? varName : mInfo.Question.VariableName;
			subItem.ForeColor = (mInfo.IsQuestion && ! mInfo.Question.IsExportable ? System.Drawing.Color.Gray : System.Drawing.Color.Black);
			if(! mInfo.IsQuestion)
			{
				subItem.BackColor = System.Drawing.Color.LightYellow;
				// In extra columns the variable name is dark red on light yellow, overriding the
				// colour set just above.
				subItem.ForeColor = System.Drawing.Color.DarkRed;
			}
			SubItems.Add(subItem);

			subItem = new ListViewItem.ListViewSubItem();
			subItem.Text = mInfo.IsQuestion ? mInfo.Question.QuestionType.ToString() : "Info Column";
			subItem.ForeColor = System.Drawing.Color.Gray;
			if(! mInfo.IsQuestion)
				subItem.BackColor = System.Drawing.Color.LightYellow;
			SubItems.Add(subItem);

			if(! mInfo.IsQuestion)
				BackColor = System.Drawing.Color.LightYellow;

			// Must run last, because it reads SubItems[2], which exists only after the adds above.
			UpdateColName();
		}

		public bool IsExtraCol 
		{
			get{return ! mInfo.IsQuestion;}
		}

		/// <summary>
		/// A question versus an extra column always puts the extra column first. Two questions
		/// under the "Idx" column compare by mIdx numerically: 9 against 1 gives 8, so "10" sorts
		/// after "9" instead of after "1". All other cases compare the cell text as strings. The
		/// row must be in a ListView, since Columns is read.
		/// </summary>
		public int Compare(QuesColItem inToCompare, int inColIdx)
		{
			if((! mInfo.IsQuestion && inToCompare.mInfo.IsQuestion) || 
				(mInfo.IsQuestion && ! inToCompare.mInfo.IsQuestion))
				return mInfo.IsQuestion ? 1 : -1;

			if(mInfo.IsQuestion && ListView.Columns[inColIdx].Text == "Idx")
			{
				return mInfo.Question.mIdx - inToCompare.Question.mIdx;
			}
			else
			{
				return String.Compare(SubItems[inColIdx].Text, inToCompare.SubItems[inColIdx].Text);
			}
		}

		/// <summary>
		/// Equality and the hash code both use Question.ID, so two rows for the same question count
		/// as equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool retVal = false;
			if(obj is QuesColItem)
				retVal = ((QuesColItem)obj).Question.ID == Question.ID;
			return retVal;
		}

	 	public override int GetHashCode()
		{
			return Question.ID;
		}
		
	}

	public class QuesColItemItemComparer: IComparer
	{
		protected int mColIdx;
		protected bool mAscending = true;

		public int Compare(Object x, Object y) 
		{		
            // Descending order is produced by swapping the arguments rather than negating the
            // result.
            if(mAscending)
			    return ((QuesColItem)x).Compare((QuesColItem)y, mColIdx);
            else
                return ((QuesColItem)y).Compare((QuesColItem)x, mColIdx);
        }

        public int ColIdx
        {
            get
            {
                return mColIdx;
            }
            set
            {
                // Choosing the current column again toggles the direction, while a different
                // column keeps the current one. The index starts at 0 and ascending, so the first
                // set to 0 already switches to descending.
                if(mColIdx == value)
                    mAscending = ! mAscending;
                mColIdx = value;
            }
        }
	}
}
