/*
 * A snippet that pairs a list name with an expression: its numeric ID is passed up as the snippet
 * key and the list name serves as its display Name. ListSourceData is a separate plain holder of a
 * name, an expression and an ID.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Creator
{
    [Serializable]
	class ListSourceInfo : SnippetInfo
	{
		public string exp;
		public string listName;
		
		public ListSourceInfo(int inID, string inListName, string inExpression)
		: base(inID)
		{
			listName = inListName;
			exp = inExpression;

			// GetQuestionDependencies records nothing here, so both dependency lists end up empty.
			InitDependencies();
		}
		
		public override string Name
		{
			get
			{
				return listName;
			}
		}

		protected ListSourceInfo(SerializationInfo inInfo, StreamingContext inContext)
		: base(inInfo, inContext)
		{
			exp = (string)inInfo.GetValue("exp", typeof(string));
			// Both keys must be present in the stream, since GetValue throws for a missing name.
			listName = (string)inInfo.GetValue("listName", typeof(string));

			InitDependencies();
		}
		
		/// <summary>
		/// Empty body: the expression contributes no dependencies, so the base lists stay empty and
		/// the base remap loop in UpadteConditionReference has nothing to do.
		/// </summary>
		internal override void GetQuestionDependencies(List<int> ioQuestionDependencyList, List<int> ioChapterDependencyList)
		{
		}
		
		protected override bool CheckErrors(UserLogicCreator inCreator)
		{
			// The expression is still checked, and the result becomes the stored error flag.
			return inCreator.ValidateCondition(exp);
		}

		public override void UpadteConditionReference(UserLogicCreator inCreator)
		{
			base.UpadteConditionReference(inCreator);

			bool foundQuestion;
			// The expression is rewritten even though no dependencies were recorded for it; a true
			// out flag marks the snippet in error.
			exp = inCreator.ChangeConditionQuestionReference(exp, out foundQuestion);

			if (foundQuestion)
				HasError = true;
		}
		
		public override void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
		{			
			base.GetObjectData(inInfo, inContext);
			
			inInfo.AddValue("exp", exp);
			inInfo.AddValue("listName", listName);
		}
	}
	
	public class ListSourceData
    {
        private int mID;
        private string mName;
        private string mExpression;

        /// <summary>
        /// Public callers always get an ID of -1; only the internal constructor or the internal ID
        /// setter give another value.
        /// </summary>
        public ListSourceData(string inName, string inExpression) : this(inName, inExpression, -1)
        {
        }

        internal ListSourceData(string inName, string inExpression, int inID)
        {
            mID = inID;
            mName = inName;
            mExpression = inExpression;
        }

        internal int ID
        {
            get
            {
                return mID;
            }

            set
            {
                mID = value;
            }
        }
        
        /// <summary>
        /// Public read of the same value that the internal ID property exposes.
        /// </summary>
        public int GetID()
        {
        	return mID;
        }

        public string Name
        {
            get
            {
                return mName;
            }

            set
            {
                mName = value;
            }
        }

        public string Expression
        {
            get
            {
                return mExpression;
            }

            set
            {
                mExpression = value;
            }
        }
    }
}
