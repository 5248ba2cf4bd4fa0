/*
 * Pairs a value with the text shown for it, so values can be listed by their text while callers
 * get the value itself back. ObjectString compares and converts as its wrapped value.
 * ObjectStringUtils turns arrays or enum types into arrays of these wrappers, taking the text from
 * ToString or from a caller's delegate and optionally filtering the items.
 */
using System;
using System.Collections.Generic;

namespace Lorbenix.GenericLib
{
    /// <summary>
    /// Wraps a generic object and the object string value (if provided). Great for UI display combo boxes.
    /// </summary>
    public class ObjectString<T>
    {
        private T mObject;
        private string mString;

        /// <summary>
        /// Implicit conversion to generic object
        /// </summary>
        public static implicit operator T(ObjectString<T> o)
        {
            // Lets a wrapper be assigned straight to a T variable.
            return o.mObject;
        }

        /// <summary>
        /// Constructor which accepts no string - string conversion will occur using direct call to object .ToString method
        /// </summary>
        public ObjectString(T inObject)
        {
            mObject = inObject;
        }

        /// <summary>
        /// Constructor which accepts external conversion quoted string
        /// </summary>
        public ObjectString(T inObject, string inString)
        {
            mObject = inObject;
            mString = inString;
        }

        /// <summary>
        /// Retreives the required string, either set externally or by object.ToString
        /// </summary>
        public override string ToString()
        {
            // Only null falls back to the value's text; an empty string passed as inString is
            // returned as it is.
            if (mString == null)
            {
                return mObject.ToString();
            }

            return mString;
        }

        /// <summary>
        /// The wrapped string
        /// </summary>
        public string String
        {
            get
            {
                // Null when the single-argument constructor was used, even though ToString still
                // returns text.
                return mString;
            }
        }

        /// <summary>
        /// The wrapped object
        /// </summary>
        public T Value
        {
            get
            {
                return mObject;
            }
        }

        /// <summary>
        /// Overridden equals 
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retval = false;
            // Equality follows the wrapped value only: two wrappers with different texts but equal
            // values are equal, and a wrapper equals a bare T holding that value. Any other object
            // falls back to reference equality.
            if (obj is ObjectString<T>)
            {
                retval = ((ObjectString<T>)obj).mObject.Equals(mObject);
            }
            else if (obj is T)
            {
                retval = mObject.Equals(obj);
            }
            else
            {
                retval = base.Equals(obj);
            }

            return retval;
        }
    }

    /// <summary>
    /// Various utility class which returns the needed type and converts array of "Something" to out wrapper.
    /// </summary>
    public class ObjectStringUtils
    {
        /// <summary>
        /// Supplies display text for an item, used in place of the item's own ToString.
        /// </summary>
        public delegate string ToString<T>(T obj);

        public static ObjectString<T>[] FromArray<T>(T[] inArray)
        {
            // A null input yields an empty array rather than null.
            ObjectString<T>[] retval = new ObjectString<T>[inArray != null ? inArray.Length : 0];
            if (inArray != null)
            {
                int i = 0;
                foreach (T item in inArray)
                {
                    // The text is fixed from item.ToString when the wrapper is created, so later
                    // changes to a mutable item do not change it.
                    retval[i++] = new ObjectString<T>(item, item.ToString());
                }
            }
            return retval;
        }

        public static ObjectString<T>[] FromArray<T>(T[] inArray, ToString<T> inDelegate)
        {
            return FromArray<T>(inArray, inDelegate, null);
        }

        /// <summary>
        /// The filter runs before the delegate, so excluded items are never turned into text; a
        /// null filter keeps every item.
        /// </summary>
        public static ObjectString<T>[] FromArray<T>(T[] inArray, ToString<T> inDelegate, Predicate<T> inFilter)
        {
            List<ObjectString<T>> retval = new List<ObjectString<T>>();
            if (inArray != null)
            {
                foreach (T item in inArray)
                {
                    if (inFilter == null || inFilter(item))
                    {
                        retval.Add(new ObjectString<T>(item, inDelegate(item)));
                    }
                }
            }
            return retval.ToArray();
        }

        /// <summary>
        /// Returns a list of ObjectString from enumulator
        /// </summary>
        public static ObjectString<T>[] FromEnum<T>()
        {
            ObjectString<T>[] retval = null;
            // Only enum types qualify; for any other T the result is null, not an empty array.
            if (typeof(T).IsSubclassOf(typeof(Enum)))
            {
                List<ObjectString<T>> objectStringList = new List<ObjectString<T>>();
                // Enum.GetValues returns the values in order of their underlying numbers, and each
                // value gets its member name as text; for example, Red = 0 and Green = 1 give
                // entries "Red" then "Green".
                foreach (T item in Enum.GetValues(typeof(T)))
                {
                    objectStringList.Add(new ObjectString<T>(item, item.ToString()));
                }
                retval = objectStringList.ToArray();
            }

            return retval;
        }
    }
}
