/*
 * Shares one zero-length array per element type, so null arrays become empty without allocating.
 */
namespace SurveyToGo.Logic
{
	public class EmptyArray<T>
	{
		private static readonly T[] sInstance = new T[0];

		public static T[] Instance
		{
			get
			{
				return sInstance;
			}
		}

		public static T[] Init(T[] inArray)
		{
			// Null maps to the shared instance; any other array comes back unchanged.
			return (inArray == null) ? sInstance : inArray;
		}
	}
}
