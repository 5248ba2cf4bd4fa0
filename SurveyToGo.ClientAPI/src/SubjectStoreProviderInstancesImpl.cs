/*
 * Loads, while it is being built, the active subject store provider instances from the active
 * management service and serves them by index. Any exception from the service call is rethrown as
 * STGAPIServerError with the original inside. A null reply gives an empty collection.
 */
using System;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.WebServices.Services.ActiveMng;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// The subject store provider instances set up for the organization.
	/// </summary>
	class SubjectStoreProviderInstancesImpl : EnumBaseImpl, ISubjectStoreProviderInstances
	{
		public SubjectStoreProviderInstancesImpl(BaseObject inObj) : base(inObj)
		{
			ActiveDll[] actives;
			try
			{
				actives = Provider.ActiveMngService.GetAcitve();
			}
			catch (Exception e)
			{
				throw new STGAPIServerError("While retrieving the subject store provider instances", e);
			}
			mSource = (actives != null) ? actives : new ActiveDll[0];
			InitBase();
		}

		protected override ObjectCreatorBase CreateBaseCreator()
		{
			return new SubjectStoreProviderInstanceCreator();
		}

		#region ISubjectStoreProviderInstances Members

		public ISubjectStoreProviderInstance this[int idx]
		{
			get { return GetAt(idx) as ISubjectStoreProviderInstance; }
		}

		#endregion
	}
}
