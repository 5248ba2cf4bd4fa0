/*
 * Splits a sequence into consecutive chunks of inSize items in their original order, with the last
 * chunk holding whatever remains.
 */
using System.Collections.Generic;

namespace Lorbenix.GenericLib
{
    public static class ListBreakUp
    {
        public static List<List<T>> BreakUp<T>(IEnumerable<T> inList, int inSize)
        {
            List<List<T>> retval = new List<List<T>>();

            List<T> currList = null;

            try
            {
                int index = 0;

                foreach (T location in inList)
                {
                    // A new chunk starts on the first item and whenever the current one is full: 7
                    // items with inSize 3 give chunks of 3, 3 and 1. An empty input gives an empty
                    // outer list, and an inSize of 0 or less puts each item in its own chunk.
                    if (currList == null || index >= inSize)
                    {
                        index = 0;
                        currList = new List<T>();
                        retval.Add(currList);
                    }

                    currList.Add(location);

                    index++;
                }
            }
            catch
            {
                throw;
            }

            return retval;
        }
    }
}
