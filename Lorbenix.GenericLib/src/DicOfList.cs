/*
 * Maps each key to a list of values, creating the list on the first add and skipping duplicate
 * values unless told otherwise. Missing keys read as null instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace Lorbenix.GenericLib
{
    /// <summary>
    /// A dictionary of list, which allows add to list without first make sure the dictionary item exists (in-case
    /// the list is a new list).
    /// </summary>
    public class DicOfList<KEY, VALUE> : Dictionary<KEY, List<VALUE>>
    {
        /// <summary>
        /// Adds the VALUE to the list defined by KEY. 
        /// </summary>
        public void AddToList(KEY inKey, VALUE inValue)
        {
            AddToList(inKey, inValue, false);
        }

        /// <summary>
        /// Adds the VALUE to the list defined by KEY. 
        /// </summary>
        public void AddToList(KEY inKey, VALUE inValue, bool inNoCheck)
        {
            List<VALUE> l;
            // A key mapped to null is treated like a missing key and gets a fresh list.
            if (!TryGetValue(inKey, out l) || l == null)
            {
                l = new List<VALUE>();
                base[inKey] = l;
            }

            // When inNoCheck is true, the Contains scan over the list is skipped and repeats are
            // allowed: adding 5 twice to key "a" gives [5] by default and [5, 5] with inNoCheck.
            bool bAdd = inNoCheck;

            if (!bAdd)
            {
                bAdd = !l.Contains(inValue);
            }
            if (bAdd)
            {
                l.Add(inValue);
            }
        }

        /// <summary>
        /// Removes a value from a list. 
        /// </summary>
        /// <returns>True in-case the value was found and removed; otherwise False.</returns>
        public bool RemoveFromList(KEY inKey, VALUE inValue)
        {
            List<VALUE> l;
            bool Removed = false;

            if (TryGetValue(inKey, out l) && l != null)
            {
                // List.Remove drops only the first matching value; a list emptied this way stays
                // in the dictionary under its key.
                Removed = l.Remove(inValue);
            }

            return Removed;
        }

        /// <summary>
        /// Returns a list by it's key
        /// </summary>
        public new List<VALUE> this[KEY inKey]
        {
            get
            {
                List<VALUE> l = null;

                // TryGetValue leaves l null when the key is missing, so absence reads as null.
                // This indexer has no setter and hides the base one only when the static type is
                // DicOfList.
                TryGetValue(inKey, out l);

                return l;
            }
        }
    }
}
