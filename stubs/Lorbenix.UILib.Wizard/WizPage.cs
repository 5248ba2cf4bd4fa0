// Stand-in for the maker's wizard library (Lorbenix.UILib.Wizard), written from its callers.
using System.Windows.Forms;

namespace Lorbenix.UILib.Wizard
{
	/// <summary>
	/// One page of a WizardMain. The wizard calls OnNext/OnBack when its buttons are pressed; the
	/// base versions move the wizard, so an override that does not call them keeps the page shown.
	/// </summary>
	public class WizPage : UserControl
	{
		private string mHeader = string.Empty;

		/// <summary>
		/// The title shown in the wizard's header while this page is shown.
		/// </summary>
		public string Header
		{
			get { return mHeader; }
			set { mHeader = value; }
		}

		/// <summary>
		/// The wizard whose Pages hold this page (set when the page is added).
		/// </summary>
		public WizardMain Wizard { get; internal set; }

		/// <summary>
		/// Called just before the page is shown.
		/// </summary>
		public virtual void OnBeforeShow(NavDirection Direction)
		{
		}

		/// <summary>
		/// Moves the wizard to the page after this one, or finishes it on the last page.
		/// </summary>
		public virtual void OnNext()
		{
			if (Wizard != null)
				Wizard.MoveFrom(this, 1);
		}

		/// <summary>
		/// Moves the wizard to the page before this one.
		/// </summary>
		public virtual void OnBack()
		{
			if (Wizard != null)
				Wizard.MoveFrom(this, -1);
		}
	}
}
