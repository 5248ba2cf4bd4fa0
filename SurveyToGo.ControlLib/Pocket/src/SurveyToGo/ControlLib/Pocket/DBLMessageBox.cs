using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
	/// <summary>
	/// MsgBox with the buttons-only overload as well; it shows and tracks the box the same way.
	/// </summary>
	public class DBLMessageBox : MsgBox
	{
		public static DialogResult Show(IWin32Window inParent, string text, string caption, MessageBoxButtons buttons)
		{
			return Show(inParent, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}
	}
}
