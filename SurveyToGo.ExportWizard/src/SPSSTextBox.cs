/*
 * Caps the text at six characters while RestrictSPSS is on: turning it on trims longer text, and
 * letter or digit key presses are dropped at the limit.
 */
namespace SurveyToGo.ExportWizard
{
	using System;


	public class SPSSTextBox : System.Windows.Forms.TextBox
	{
		public const int kMaxSPSSColNameLen = 6;

		protected bool mRestrictSPSS;
		public bool RestrictSPSS
		{
			get
			{
				return mRestrictSPSS;
			}
			set 
			{
				if ( mRestrictSPSS != value )
				{
                    mRestrictSPSS = value;

					if ( mRestrictSPSS && this.Text.Length > kMaxSPSSColNameLen )
					{
						this.Text = this.Text.Substring(0, kMaxSPSSColNameLen);
					}
				}
			}
		}

		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			// Other keys such as Backspace still pass, so the user can delete at the limit.
			if ( mRestrictSPSS && 
				this.Text.Length >= kMaxSPSSColNameLen && 
				Char.IsLetterOrDigit(e.KeyChar))
			{
				e.Handled = true;
			}

			base.OnKeyPress (e);
		}

	}
}
