/*
 * Named help topics a caller can pick from, starting with a None value of 0 for no topic.
 */
namespace CommonControls
{
	public enum eHelpCommands {	None, WhyAreMySurveysNotHere, PDAInstallerNotFound, 
		GettingStarted, NewProjWizWelcomePage, NewProjWizSelectClient, NewProjWizSelectProject, NewProjWizSelectLocation, 
		NewProjWizHierarchy, NewProjWizAddSurvey, NewProjWizFinish, NewClientWizPage,
		HowToAddNewQuotasToASurvey, LearnHowToSetupQuotas, UpgradeStorageSpace, LearnAboutScriptTypes
	};

}
