/*
 * A small modal dialog that asks whether the questions' short IDs should be set from their
 * variable names or from their texts. It is created only through GetChangeType. That method shows
 * it, disposes it afterwards, and turns the result into eChangeType, with None meaning the user
 * cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.SurveyProperties
{
	/// <summary>
	/// Asks what the questions' short IDs are to be set from: their variable names or their
	/// texts.
	/// </summary>
	public class ShortIDChangeType : Form
	{
		/// <summary>
		/// None is returned only on cancel; a confirmed choice is always Variables or Texts.
		/// </summary>
		public enum eChangeType
		{
			None,
			Variables,
			Texts
		}

		private RadioButton radioVariables;
		private RadioButton radioTexts;

		/// <summary>
		/// The constructor is private, so callers go through GetChangeType.
		/// </summary>
		private ShortIDChangeType()
		{
			Text = "Set Short IDs";
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(300, 110);

			radioVariables = new RadioButton();
			radioVariables.Text = "From the question variable names";
			radioVariables.Location = new Point(12, 12);
			radioVariables.Size = new Size(270, 20);
			// Variables is preselected, so pressing OK without a choice gives Variables.
			radioVariables.Checked = true;
			radioTexts = new RadioButton();
			radioTexts.Text = "From the question texts";
			radioTexts.Location = new Point(12, 36);
			radioTexts.Size = new Size(270, 20);

			Button buttonOK = new Button();
			buttonOK.Text = "OK";
			buttonOK.Location = new Point(126, 72);
			buttonOK.DialogResult = DialogResult.OK;
			Button buttonCancel = new Button();
			buttonCancel.Text = "Cancel";
			buttonCancel.Location = new Point(210, 72);
			buttonCancel.DialogResult = DialogResult.Cancel;

			Controls.AddRange(new Control[] { radioVariables, radioTexts, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		/// <summary>
		/// Shows the choice over inOwner; None when the user cancels.
		/// </summary>
		public static eChangeType GetChangeType(Form inOwner)
		{
			// The using block disposes the dialog after the choice has been read.
			using (ShortIDChangeType dlg = new ShortIDChangeType())
			{
				if (dlg.ShowDialog(inOwner) != DialogResult.OK)
					return eChangeType.None;
				// The radio button is read after ShowDialog returns but before disposal; any state
				// other than Texts checked reports Variables.
				return dlg.radioTexts.Checked ? eChangeType.Texts : eChangeType.Variables;
			}
		}
	}
}
