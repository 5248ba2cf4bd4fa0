// Stand-in for Lorbenix.CoolTabControl's FATabStrip, written from its callers (005/026 console):
// WinForms' own tab control; its pages are FATabStripItem.
using System.Windows.Forms;

namespace Lorbenix.CoolTabControl
{
	public class FATabStrip : TabControl
	{
		public FATabStrip()
		{
			Dock = DockStyle.Fill;
		}
	}

	public class FATabStripItem : TabPage
	{
		public FATabStripItem()
		{
		}

		public FATabStripItem(string inTitle) : base(inTitle)
		{
		}
	}
}
