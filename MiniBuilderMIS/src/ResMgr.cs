/*
 * Looks up localized strings from the executing assembly's MiniBuilderMIS.Strings resources. The
 * key is an eMessage member's name, and the lookup uses a culture that SetLang can change.
 */
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Main
{
	public class ResMgr
	{
		private ResourceManager mMgr;

		/// <summary>
		/// Lookups use the invariant culture until SetLang is called.
		/// </summary>
		private CultureInfo mInfo = CultureInfo.InvariantCulture;

		public ResMgr()
		{
			mMgr = new ResourceManager("MiniBuilderMIS.Strings", Assembly.GetExecutingAssembly());

		}

		public void SetLang(string inLocale)
		{
			// An unknown locale name makes this constructor throw, so the previous culture stays
			// in effect.
			mInfo = new CultureInfo(inLocale);
		}

		public string GetString(eMessage inMessage)
		{
			// For example, eMessage.Yes looks up the key "Yes". A missing key yields null rather
			// than an exception.
			return mMgr.GetString(inMessage.ToString(), mInfo);
		}

		public enum eMessage
		{
			PointConditionMessage,
			NotHigherThenConditionFormat,
			ChangeLocation,
			FinishSurvey,
			ReturnToStartingQuestions,
			Yes,
			No,
			DateFormat,
			EndStartQuestions,
			BrandsAvailability,
			StartExtraQuestions,
			EndExtraQuestions,
			SelectPOS,
			ThePOSIs,
			SelectLocation,
			EndOfSurvey,
			FinishOrBack,
			SelectProduct,
			JumpToEnd,
			LastQuestionDoNotDelete,
		}
	}
}
