/*
 * Shows a header item's settings and enables only the controls the edit mask allows. When OK
 * passes its check, the controls are copied back into the same HeaderItem. Notification channels
 * map to a bit field, one bit per entry of NotifyType.kNotifyTypeStr. The location property combo
 * lists only properties not taken by other columns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.SubjectStore.SubjStoreInterface;
using SurveyToGo.ClientInterface;

namespace SurveyToGo.SMC.SubjectStoreManager
{
	/// <summary>
	/// Edits one column of a data list: its name, code name, notification channels and (in a
	/// locations list) the location property it stands for. Only the parts named in the edit mask
	/// can be changed; the item is written on OK only.
	/// </summary>
	public class EditFieldProps : Form
	{
		private HeaderItem		mItem;
		private eEditMask		mEditMask;
		private TextBox			txtName;
		private TextBox			txtCodeName;
		private CheckBox[]		chkNotify;
		private ComboBox		cmbProp;
		private Button			btnOK;
		private Button			btnCancel;

		public EditFieldProps(HeaderItem inItem, eStoreType inStoreType, eEditMask inEditMask, ILocationPropInfo[] inLocationProps, int[] inUsedPropIDs)
		{
			mItem = inItem;
			mEditMask = inEditMask;
			InitializeComponent();

			txtName.Text = inItem.name;
			txtName.Enabled = (inEditMask & eEditMask.FieldName) != 0;
			txtCodeName.Text = inItem.codeName;
			txtCodeName.Enabled = (inEditMask & eEditMask.CodeName) != 0;
			for (int i = 0; i < chkNotify.Length; i++)
			{
				// Checkbox i shows bit i of notify, the same order btnOK_Click uses to rebuild the
				// value.
				chkNotify[i].Checked = (inItem.notify & (1u << i)) != 0;
				chkNotify[i].Enabled = (inEditMask & eEditMask.NotifyType) != 0;
			}

			// A location property can be picked once per list: the ones used by other columns are left out.
			cmbProp.Items.Add("(none)");
			cmbProp.SelectedIndex = 0;
			if (inStoreType == eStoreType.Locations && inLocationProps != null)
			{
				foreach (ILocationPropInfo prop in inLocationProps)
				{
					// A property is offered when it is this column's own or absent from
					// inUsedPropIDs, so the current choice stays selectable.
					if (prop.ID == inItem.PropID || Array.IndexOf(inUsedPropIDs, prop.ID) < 0)
					{
						int idx = cmbProp.Items.Add(new PropEntry(prop));
						if (prop.ID == inItem.PropID)
						{
							cmbProp.SelectedIndex = idx;
						}
					}
				}
			}
			// For any other store type the combo stays on (none) and disabled.
			cmbProp.Enabled = inStoreType == eStoreType.Locations && (inEditMask & eEditMask.PropType) != 0;
		}

		private void InitializeComponent()
		{
			Text = "Field Properties";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 230);

			Controls.Add(new Label() { Text = "Name:", Location = new Point(12, 15), AutoSize = true });
			txtName = new TextBox() { Location = new Point(110, 12), Width = 235 };
			Controls.Add(txtName);
			Controls.Add(new Label() { Text = "Code name:", Location = new Point(12, 45), AutoSize = true });
			txtCodeName = new TextBox() { Location = new Point(110, 42), Width = 235 };
			Controls.Add(txtCodeName);

			Controls.Add(new Label() { Text = "Notify by:", Location = new Point(12, 75), AutoSize = true });
			chkNotify = new CheckBox[NotifyType.kNotifyTypeStr.Length];
			for (int i = 0; i < chkNotify.Length; i++)
			{
				chkNotify[i] = new CheckBox() { Text = NotifyType.kNotifyTypeStr[i], Location = new Point(110 + (i % 4) * 60, 72 + (i / 4) * 24), Width = 60 };
				Controls.Add(chkNotify[i]);
			}

			Controls.Add(new Label() { Text = "Location property:", Location = new Point(12, 135), AutoSize = true });
			cmbProp = new ComboBox() { Location = new Point(110, 132), Width = 235, DropDownStyle = ComboBoxStyle.DropDownList };
			Controls.Add(cmbProp);

			btnOK = new Button() { Text = "OK", Location = new Point(190, 190), DialogResult = DialogResult.OK };
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel = new Button() { Text = "Cancel", Location = new Point(270, 190), DialogResult = DialogResult.Cancel };
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The check runs even when the name box is disabled; setting DialogResult to None
			// cancels the close that OK's own DialogResult would cause.
			if (txtName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "The field name cannot be empty.", "Field Properties");
				DialogResult = DialogResult.None;
				return;
			}
			if ((mEditMask & eEditMask.FieldName) != 0 && mItem.name != txtName.Text)
			{
				// oldName is set only on the first rename, so renaming A to B and then to C keeps
				// A.
				if (mItem.oldName == null)
				{
					mItem.oldName = mItem.name;
				}
				mItem.name = txtName.Text;
			}
			mItem.codeName = txtCodeName.Text;
			uint notify = 0;
			for (int i = 0; i < chkNotify.Length; i++)
			{
				if (chkNotify[i].Checked)
				{
					// Example: boxes 0 and 2 checked give 1 | 4 = 5.
					notify |= 1u << i;
				}
			}
			mItem.notify = notify;
			PropEntry entry = cmbProp.SelectedItem as PropEntry;
			// (none) is a plain string, not a PropEntry, so choosing it stores PropID 0.
			mItem.PropID = entry == null ? 0 : entry.Prop.ID;
		}

		private class PropEntry
		{
			public ILocationPropInfo Prop;

			public PropEntry(ILocationPropInfo inProp)
			{
				Prop = inProp;
			}

			public override string ToString()
			{
				return Prop.PropName;
			}
		}
	}
}
