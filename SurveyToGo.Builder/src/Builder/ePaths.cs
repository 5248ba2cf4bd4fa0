/*
 * Enumerations for registry value names, three-state settings, extra tree icons and help topics,
 * plus the interface a designer host implements for saving, titles, toolbar and menu state,
 * visibility, activating a survey by its Guid, and showing quotas, help or web commands.
 */
using System;
using System.Windows.Forms;

namespace SurveyToGo.Builder
{
	public enum eRegNames
	{
		OtherSmtp = 0,
		ServerName = 1,
		UserName = 2,
		Password = 3,
	};

	public enum eInheritTrueFalse
	{
		Inherit = 0,
		True = 1,
		False = 2
	}
	
	internal enum eExtraTreeIcons
	{
		eGrayChapter = 0,
		eBlueChapter = 1,
		eGrayIterChapter = 2,
		eBlueIterChapter = 3,
		eUnsealSurvey = 4,
		eSealSurvey = 5,
		/// <summary>
		/// eLast equals 6, the number of icons listed before it.
		/// </summary>
		eLast = 6,
	}
	
	public enum eDesignerHelp
	{
		LearnHowToSetupQuotas,
		LearnAboutScriptTypes
	}

	public interface IDesignerContainer
	{
		void SyncExisitingWithStoring();
		void UpdateToolBarAndMenu();
		void LockMenuItems(bool inIsDefaultLanguage);
		void SetAppVisibile(bool inVisible);
		void SetTitle(Guid inSurveyID, String inTitle);
		bool DoSaveAs(Guid inSurveyID, bool inIsNewSurvey, Logic.eSurveyMode? inSurveyMode);
		bool SaveEnabled
		{
			get;
			set;
		}
		/// <summary>
		/// IsActiveSurvey and BringToFront both identify a survey by its Guid key.
		/// </summary>
		bool IsActiveSurvey(Guid UIKEY);
		void BringToFront(Guid UIKEY);
		void ShowQuotaEditor(Guid inSurveyID);
		void ShowFloatingHelp(eDesignerHelp inHelpTopic);
		void DoWebCommand(string inCommand);
	}
}
