using System.Drawing;

namespace OperatorConsole
{
	/// <summary>
	/// The console's pictures that its wizards name and the tree does not hold: blank placeholders.
	/// </summary>
	internal static class Resource1
	{
		private static Image sWizardWelcome;

		/// <summary>The wizard steps' side picture (a blank placeholder).</summary>
		internal static Image WizardWelcome
		{
			get
			{
				if (sWizardWelcome == null)
				{
					sWizardWelcome = new Bitmap(160, 400);
				}
				return sWizardWelcome;
			}
		}
	}
}
