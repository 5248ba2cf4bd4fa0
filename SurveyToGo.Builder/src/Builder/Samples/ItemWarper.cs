/*
 * Gives header items and operators a ToString that returns their name; OperatorWarper can also
 * pick an Operator from Operator.Types by name.
 */
using System;
using SurveyToGo.SubjectStore.SubjStoreInterface;

namespace SurveyToGo.Builder.Samples
{
	public class ItemWarper
	{
		public ItemWarper()
		{
		}

		public class HeaderItemWarper : HeaderItem
		{
			public override string ToString()
			{
				return name;
			}

			public HeaderItemWarper()
			{
			}
		}

		public class OperatorWarper
		{
			/// <summary>
			/// Remains null when no type name matches or the parameterless constructor is used.
			/// </summary>
			public Operator op;

			public override string ToString()
			{
				return op.Name;
			}

			public OperatorWarper()
			{
			}

			public OperatorWarper(string inName)
			{
				// Find the Operator with the passed-in name
				bool found = false;
				for (int index = 0; index < Operator.Types.Count && !found; ++index)
				{
					// The match ignores case, and the loop stops at the first hit, so duplicate
					// names resolve to the earliest entry.
					if (String.Compare(Operator.Types[index].Name, inName, true) == 0)
					{
						op = Operator.Types[index];
						found = true;
					}
				}
			}
		}
	}
}
