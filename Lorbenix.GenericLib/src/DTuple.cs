/*
 * Holds two values of the same type, built with Create or by setting A and B, and prints them as
 * "A|B".
 */
namespace Lorbenix.GenericLib
{
    /// <summary>
    /// A fixed size dictionary which holds two items
    /// </summary>
    public class DTuple<T>
    {
        /// <summary>
        /// Factory that fills both slots; without it, the items start as default(T) from the
        /// implicit constructor.
        /// </summary>
        public static DTuple<T> Create(T inA, T inB)
        {
            DTuple<T> retval = new DTuple<T>();
            retval.mA = inA;
            retval.mB = inB;

            return retval;
        }

        private T mA;
        private T mB;

        /// <summary>
        /// Item A
        /// </summary>
        public T A
        {
            get
            {
                return mA;
            }

            set
            {
                mA = value;
            }
        }

        /// <summary>
        /// Item B
        /// </summary>
        public T B
        {
            get
            {
                return mB;
            }

            set
            {
                mB = value;
            }
        }

        public override string ToString()
        {
            // For example, A = 3 and B = 7 give "3|7".
            return mA.ToString() + "|" + mB.ToString();
        }
    }
}
