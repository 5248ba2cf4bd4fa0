using System.ComponentModel;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// Raised by ExtendedWebBrowser before the page opens a new window; Cancel stops it.
	/// </summary>
	public class NewWindow2EventArgs : CancelEventArgs
	{
	}
}
