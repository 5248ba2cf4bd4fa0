/*
 * Builds a panel in code with a label, five text boxes that each take up to five characters and
 * upper-case what is typed, and Register and Cancel buttons. Register checks that every box holds
 * exactly five characters after trimming. It then packs the trimmed groups into a PresentKey and
 * asks the Register event's handler whether to accept it. An error box appears when a group is
 * short, no handler is attached or the handler returns false. Cancel closes the hosting form with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KeyUser
{
	/// <summary>
	/// Panel for typing a product key (five groups of five characters). Register hands the key to
	/// the host, which decides whether it is accepted.
	/// </summary>
	public class RegisterPanel : System.Windows.Forms.UserControl
	{
		public delegate bool RegisterHandler(ProductRegister.PresentKey inKey);

		/// <summary>
		/// With several subscribers, invoking the delegate returns only the last handler's result.
		/// </summary>
		public event RegisterHandler Register;

		private TextBox[] mSegments = new TextBox[5];
		private Label lblKey;
		private Button btnRegister;
		private Button btnCancel;

		public RegisterPanel()
		{
			lblKey = new Label();
			lblKey.Text = "Please enter your product key:";
			lblKey.Location = new Point(8, 8);
			lblKey.Size = new Size(390, 20);
			Controls.Add(lblKey);
			for (int i = 0; i < mSegments.Length; i++)
			{
				mSegments[i] = new TextBox();
				mSegments[i].MaxLength = 5;
				mSegments[i].CharacterCasing = CharacterCasing.Upper;
				// Boxes are 70 wide and placed 78 apart from x=8, so the fifth spans 320 to 390.
				mSegments[i].Location = new Point(8 + i * 78, 40);
				mSegments[i].Size = new Size(70, 20);
				mSegments[i].Name = "txtSegment" + (i + 1);
				Controls.Add(mSegments[i]);
			}
			btnRegister = new Button();
			btnRegister.Text = "Register";
			btnRegister.Location = new Point(232, 120);
			btnRegister.Size = new Size(80, 24);
			btnRegister.Click += new EventHandler(btnRegister_Click);
			Controls.Add(btnRegister);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.Location = new Point(320, 120);
			btnCancel.Size = new Size(80, 24);
			btnCancel.Click += new EventHandler(btnCancel_Click);
			Controls.Add(btnCancel);
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			bool lAccepted = false;
			bool lComplete = true;
			foreach (TextBox lSegment in mSegments)
				lComplete &= (lSegment.Text.Trim().Length == 5);
			if (lComplete && (null != Register))
			{
				ProductRegister.PresentKey lKey = new ProductRegister.PresentKey(mSegments[0].Text.Trim(), mSegments[1].Text.Trim(),
					mSegments[2].Text.Trim(), mSegments[3].Text.Trim(), mSegments[4].Text.Trim());
				lAccepted = Register(lKey);
			}
			// Because lAccepted starts false, an incomplete key or a missing handler also reaches
			// this error.
			if (!lAccepted)
				MessageBox.Show(this, "The product key is not valid.", "Register", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Form lForm = FindForm();
			// FindForm gives null when the panel is not on a form, and Cancel then does nothing.
			if (null != lForm)
			{
				lForm.DialogResult = DialogResult.Cancel;
				lForm.Close();
			}
		}
	}
}
