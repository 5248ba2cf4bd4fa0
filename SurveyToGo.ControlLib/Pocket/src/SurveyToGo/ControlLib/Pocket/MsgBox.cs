/*
 * Wraps MessageBox.Show so other code can check IsShowing while a box is open. Each overload sets
 * the flag, shows the box, clears the flag in finally and returns the result; inParent is not
 * passed on.
 */
using System.Windows.Forms;


namespace SurveyToGo.ControlLib.Pocket
{
	public class MsgBox
	{
		private static bool sShowing = false;


		public static bool IsShowing
		{
			get
			{
                return sShowing;
			}
			
		}

		public static DialogResult Show(IWin32Window inParent,string text)
		{
            sShowing = true;
			DialogResult dr = DialogResult.None;
			try
			{
				// Any exception from showing is swallowed, leaving the result as
				// DialogResult.None.
				dr = MessageBox.Show(text);
			}
			catch
			{
			}
			finally
			{
                sShowing = false;
			}
			return dr;
		}
		
		public static DialogResult Show(IWin32Window inParent,string text, string caption)
		{
            sShowing = true;
			DialogResult dr = DialogResult.None;
			try
			{
				dr = MessageBox.Show(text,caption);
			}
			catch
			{
			}
			finally
			{
                sShowing = false;
			}
			return dr;
		}
		

		public static DialogResult Show(IWin32Window inParent,string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
            sShowing = true;
			DialogResult dr = DialogResult.None;
			try
			{
				dr = MessageBox.Show(text, caption, buttons, icon, defaultButton);
			}
			catch
			{
			}
			finally
			{
                sShowing = false;
			}
			return dr;
		}
	}
}
