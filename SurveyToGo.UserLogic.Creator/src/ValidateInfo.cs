using System;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// Validation rule of one question: the conditions that make an answer invalid, each with the
	/// message shown and an ID that stays with it. nextID is the next free condition ID.
	/// </summary>
	[Serializable]
	public class ValidateInfo : ICloneable
	{
		[Serializable]
		public class ValidateCondition
		{
			public Condition condition;
			public string msg;
			public int ID;

			public ValidateCondition()
			{
			}

			public ValidateCondition(Condition inCondition, string inMsg)
			{
				condition = inCondition;
				msg = inMsg;
			}
		}

		public ValidateCondition[] conditions;
		public int nextID;

		public ValidateInfo()
		{
		}

		public ValidateInfo(ValidateCondition[] inConditions)
		{
			conditions = inConditions;
		}

		/// <summary>
		/// Same nextID and, in order, the same condition texts, messages and IDs.
		/// </summary>
		public bool Equals(ValidateInfo inOther)
		{
			if (inOther == null || nextID != inOther.nextID)
				return false;
			if (conditions == null || inOther.conditions == null)
				return conditions == inOther.conditions;
			if (conditions.Length != inOther.conditions.Length)
				return false;

			for (int i = 0; i < conditions.Length; i++)
			{
				ValidateCondition lMine = conditions[i];
				ValidateCondition lOther = inOther.conditions[i];
				if (lMine == null || lOther == null)
				{
					if (lMine != lOther)
						return false;
				}
				else if ((string)lMine.condition != (string)lOther.condition || lMine.msg != lOther.msg || lMine.ID != lOther.ID)
				{
					return false;
				}
			}
			return true;
		}

		#region ICloneable Members
		/// <summary>
		/// Copies the array and each condition, so the copy can be edited on its own.
		/// </summary>
		public object Clone()
		{
			ValidateInfo lReturn = new ValidateInfo();
			lReturn.nextID = nextID;

			if (conditions != null)
			{
				lReturn.conditions = new ValidateCondition[conditions.Length];
				for (int i = 0; i < conditions.Length; i++)
				{
					ValidateCondition lCondition = conditions[i];
					if (lCondition != null)
					{
						lReturn.conditions[i] = new ValidateCondition(lCondition.condition, lCondition.msg);
						lReturn.conditions[i].ID = lCondition.ID;
					}
				}
			}

			return lReturn;
		}
		#endregion
	}
}
