/*
 * Fetches, in its constructor, the provider libraries the server makes available from the active
 * management service, and serves them by index through SubjectStoreProviderCreator. A service
 * exception becomes STGAPIServerError wrapping the cause, and a null list becomes empty.
 */
using System;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.WebServices.Services.ActiveMng;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// The subject store providers that the server offers.
	/// </summary>
	class SubjectStoreProvidersImpl : EnumBaseImpl, ISubjectStoreProviders
	{
		public SubjectStoreProvidersImpl(BaseObject inObj) : base(inObj)
		{
			ServerSideDll[] dlls;
			try
			{
				dlls = Provider.ActiveMngService.GetAvailableProviders();
			}
			catch (Exception e)
			{
				throw new STGAPIServerError("While retrieving the subject store providers", e);
			}
			mSource = (dlls != null) ? dlls : new ServerSideDll[0];
			InitBase();
		}

		protected override ObjectCreatorBase CreateBaseCreator()
		{
			return new SubjectStoreProviderCreator();
		}

		#region ISubjectStoreProviders Members

		public ISubjectStoreProvider this[int idx]
		{
			get { return GetAt(idx) as ISubjectStoreProvider; }
		}

		#endregion
	}
}
