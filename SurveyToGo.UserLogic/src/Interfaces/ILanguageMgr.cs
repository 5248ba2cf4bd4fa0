namespace SurveyToGo.UserLogic.Interfaces
{
	/// <summary>
	/// Reports the current language by ID, net code and name, and fills a list of languages. It
	/// also switches language by ID, by net code or from the current setting, and each of these
	/// switching methods returns bool.
	/// </summary>
	public interface ILanguageMgr
	{
		bool IsDefaultLanguage { get;}
		string CurrLanguageID { get;}
		string CurrLanguageNetCode { get;}
		string CurrLanguageName { get;}

		int FillLanguageList(IListSource ioList);

		bool SetLanguageByID(string inLangID);
		bool SetLanguageByNetCode(string inLangCode);
		bool TryToSetLangByCurrentSetting();

		string CurrentUINetCode { get; }
        string CurrentNetCode { get; }
	}
}
