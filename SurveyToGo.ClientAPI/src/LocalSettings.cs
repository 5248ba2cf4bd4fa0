/*
 * Exposes an APIProvider's connection settings through IWSSettings. Each property reads the
 * provider when it is accessed, so later changes to the provider show through.
 */
using SurveyToGo.WebServices;

namespace SurveyToGo.ClientAPI
{
	internal class LocalSettings : IWSSettings
	{
		private APIProvider mProvider;

		public LocalSettings(APIProvider inProvider)
		{
			mProvider = inProvider;
		}

		#region IWSSettings Members

		/// <summary>
		/// Implemented explicitly, so Proxy can be read only through an IWSSettings reference, not
		/// through LocalSettings directly.
		/// </summary>
		string IWSSettings.Proxy
		{
			get	{ return mProvider.Proxy;	}
		}

		public string URLBase
		{
			get	{ return mProvider.URL;	}
		}

		public bool UseIE
		{
			get { return mProvider.UseIE; }
		}
		public bool UseUserDefinedCredentials
		{
			get { return mProvider.UseUserDefinedCredentials; }
		}

		public bool UseDefaultTimeouts
		{
			get { return mProvider.UseDefaultTimeouts; }
		}

		public int Timeout
		{
			get { return mProvider.Timeout; }
		}

		public string ProxyCredUser
		{
			get { return mProvider.ProxyUser; }
		}

		public string ProxyCredPassword
		{
			get { return mProvider.ProxyPassword; }
		}

		public string ProxyCredDomain
		{
			get { return mProvider.ProxyDomain; }
		}

		public bool UseUserDefinedProxyCredentials
		{
			get { return mProvider.UseUserDefinedCredentials; }
		}

		/// <summary>
		/// Service credentials are always empty strings; only the proxy credentials come from the
		/// provider.
		/// </summary>
		public string CredUser
		{
			get { return string.Empty; }
		}

		public string CredPassword
		{
			get { return string.Empty; }
		}

		public string CredDomain
		{
			get { return string.Empty; }
		}
		#endregion
	}
}
