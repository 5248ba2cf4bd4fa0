// Stand-in for the maker's wizard library (Lorbenix.UILib.Wizard), written from its callers.
namespace Lorbenix.UILib.Wizard
{
	/// <summary>
	/// The way the wizard arrived at a page, passed to WizPage.OnBeforeShow.
	/// </summary>
	public enum NavDirection
	{
		Forward,
		Back
	}

	/// <summary>
	/// What WizardMain.ShowWizard returns: Finish when the user went past the last page.
	/// </summary>
	public enum WizardResult
	{
		Cancel,
		Finish
	}
}
