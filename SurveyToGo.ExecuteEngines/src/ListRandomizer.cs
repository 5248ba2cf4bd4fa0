/*
 * Reorders a list in place, either by rotating it to start at a chosen index or by a full random
 * shuffle.
 */
using System;
using System.Collections.Generic;


namespace SurveyToGo.ExecuteEngines
{
	public sealed class ListRandomizer<T>
	{
		private List<T> m_sourceArray;
		private Random m_random;
		
		/// <summary>
		/// Picks the start index with inRand; outStartKey stays -1 for a null or empty list.
		/// </summary>
		public static void CyclicRandomize(List<T> inArray, Random inRand, out int outStartKey)
		{
			outStartKey = -1;
			if (inArray != null && inArray.Count > 0)
			{
				outStartKey = inRand.Next(inArray.Count);
				CyclicRandomize(inArray, outStartKey);
			}
		}

		/// <summary>
		/// Rotates from a copy; for [a,b,c,d] with start 1 the list becomes [b,c,d,a].
		/// </summary>
		public static void CyclicRandomize(List<T> inArray, int inStartKey)
		{
			if (inArray != null && inArray.Count > 0)
			{
				T[] tempArray = inArray.ToArray();
				for (int i = 0; i < inArray.Count; i++)
				{
					inArray[i] = tempArray[((inStartKey + i) % inArray.Count)];
				}
			}
		}
		
		public static void Randomize(List<T> inArray, Random inRand)
		{
			ListRandomizer<T> listRandomizer = new ListRandomizer<T>(inArray, inRand);
			listRandomizer.GetRandomSubset();
		}
		
		public ListRandomizer(List<T> sourceArray, Random inRand)
		{
			m_random = inRand != null ? inRand : new Random();
			m_sourceArray = sourceArray;
		}

		/// <summary>
		/// Each position i swaps with a random one from i to the end; the last position needs no
		/// swap.
		/// </summary>
		public void GetRandomSubset()
		{
			int listLen = this.m_sourceArray.Count;
			for (int i = 0; i < listLen - 1; i++)
			{
				int randPosition = i + m_random.Next(listLen - i);
				T tempItem = this.m_sourceArray[randPosition];
					this.m_sourceArray[randPosition] = this.m_sourceArray[i];
					this.m_sourceArray[i] = tempItem;
			}
		}
	}
}
