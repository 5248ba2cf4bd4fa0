/*
 * Supplies one shared zero-length array per element type, and Init substitutes it for null so
 * callers can iterate without null checks.
 */
namespace SurveyToGo.UserLogic.Impl
{
    class EmptyArray<T>
    {
        static readonly T[] sInstance = new T[0];

        public static T[] Instance
        {
            get { return EmptyArray<T>.sInstance; }
        }

        public static T[] Init(T[] inArray)
        {
            if (inArray == null) return EmptyArray<T>.sInstance;
            return inArray;
        }
    }
}
