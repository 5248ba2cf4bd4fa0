using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib {
	public class FlatNumTextBox : TextBox {
		private System.ComponentModel.Container components = null;
		public FlatNumTextBox() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		/// <summary>
		/// Any keystroke that is not a digit or backspace is marked handled, so the base box never inserts it.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e) {
			e.Handled = !Char.IsDigit(e.KeyChar) && e.KeyChar != '\b';
			base.OnKeyPress (e);
		}
	}
}
