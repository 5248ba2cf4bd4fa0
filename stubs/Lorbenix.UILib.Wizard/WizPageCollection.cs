// Stand-in for the maker's wizard library (Lorbenix.UILib.Wizard), written from its callers.
using System.Collections.ObjectModel;

namespace Lorbenix.UILib.Wizard
{
	/// <summary>
	/// The ordered pages of a wizard. A page added here gets the wizard as its Wizard, and every
	/// change refreshes the Back/Next buttons (pages are added and removed while the wizard runs).
	/// </summary>
	public class WizPageCollection : Collection<WizPage>
	{
		private readonly WizardMain mOwner;

		internal WizPageCollection(WizardMain inOwner)
		{
			mOwner = inOwner;
		}

		protected override void InsertItem(int index, WizPage item)
		{
			base.InsertItem(index, item);
			if (item != null)
				item.Wizard = mOwner;
			mOwner.UpdateButtons();
		}

		protected override void SetItem(int index, WizPage item)
		{
			base.SetItem(index, item);
			if (item != null)
				item.Wizard = mOwner;
			mOwner.UpdateButtons();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			mOwner.UpdateButtons();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			mOwner.UpdateButtons();
		}
	}
}
