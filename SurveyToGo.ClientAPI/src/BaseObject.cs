/*
 * Holds the APIProvider that derived API objects reach through Provider; instances come from
 * Create or take another instance's provider through the copy constructor.
 */
namespace SurveyToGo.ClientAPI
{
	internal class BaseObject
	{
		private APIProvider mProvider;

		internal static BaseObject Create(APIProvider inProvider)
		{
			return new BaseObject(inProvider);
		}

		private BaseObject(APIProvider inProvider)
		{
			mProvider = inProvider;
		}

		protected APIProvider Provider
		{
			get
			{
				return mProvider;
			}
		}

		internal BaseObject(BaseObject inCopyMe)
		{
			mProvider = inCopyMe.mProvider;
		}
	}
}
