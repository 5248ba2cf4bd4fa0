using System;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.WebServices.Services.ActiveMng;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// A subject store provider: a server-side DLL that subject stores are served from. The
	/// server's record names only the DLL.
	/// </summary>
	class SubjectStoreProviderImpl : BaseObject, ISubjectStoreProvider
	{
		ServerSideDll mDllWS;

		public SubjectStoreProviderImpl(BaseObject inObj, ServerSideDll inDll) : base(inObj)
		{
			mDllWS = inDll;
		}

		#region ISubjectStoreProvider Members

		public string Name
		{
			get { return (mDllWS != null) ? mDllWS.DllName : string.Empty; }
		}

		public string Company
		{
			get { return string.Empty; }
		}

		public string Version
		{
			get { return string.Empty; }
		}

		public string[] Parameters
		{
			get { return new string[0]; }
		}

		#endregion
	}

	/// <summary>
	/// Creator for SubjectStoreProviderImpl
	/// </summary>
	class SubjectStoreProviderCreator : ObjectCreatorBase
	{
		public override object Create(object inObject)
		{
			return new SubjectStoreProviderImpl(mBaseObject, (ServerSideDll)inObject);
		}
	}
}
