/*
 * Shuffles an array in place with one Fisher–Yates pass. The static Randomize wraps the array and
 * a random source, making a new one when none is given, and calls GetRandomSubset, which permutes
 * every element.
 */
using System;

namespace SurveyToGo.ExecuteEngines
{
    public sealed class BaseArrayRandomizer<T> 
    {
        private T[] m_sourceArray;
        private Random m_random;

        public static void Randomize(T[] inArray, Random inRand)
        {
            BaseArrayRandomizer<T> tBAR = new BaseArrayRandomizer<T>(inArray, inRand);
            tBAR.GetRandomSubset();
        }

        public BaseArrayRandomizer(T[] sourceArray, Random inRand)
        {
            m_random = (inRand != null) ? inRand : new Random();
            m_sourceArray = sourceArray;
        }

        public void GetRandomSubset()
        {
            int tLen = m_sourceArray.Length;

            for (int count = 0; count < tLen - 1; count++)
            {
                // Next's bound is exclusive, so picks span count to tLen-1; with tLen 4 and count
                // 1 the swap partner is one of positions 1 to 3.
                int randomIndex = count + m_random.Next(tLen - count);
                T swapTmp = m_sourceArray[randomIndex];
                m_sourceArray[randomIndex] = m_sourceArray[count];
                m_sourceArray[count] = swapTmp;
            }

        }

    }

}
