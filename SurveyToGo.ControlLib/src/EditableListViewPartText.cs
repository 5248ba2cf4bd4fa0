/*
 * Edits a free-text list-view sub-item. DoEdit lays a MiniEdit box, larger than the cell, over it.
 * When MiniEdit raises DoneEditing without a cancel, the text is written back, or the part's
 * default when the text is empty. In every case the box is then removed, and EditDone receives the
 * cancel flag. The box is created once and reused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	public class EditableListViewPartText : EditableListViewPart
	{
		MiniEdit mBox;

		public EditableListViewPartText()
		{
		}

		public EditableListViewPartText(string inName, string inDefaultText, object inDefaultValue)
			: base(inName, inDefaultText, inDefaultValue)
		{
		}

		public EditableListViewPartText(string inName, string inDefaultText, object inDefaultValue, bool inMaskedEditable)
			: base(inName, inDefaultText, inDefaultValue, inMaskedEditable)
		{
		}

		public override eEditableListViewPartType Type
		{
			get { return eEditableListViewPartType.List;}
		}
 
		public override string GetTextFromValue(object inValue)
		{
            // A null value shows as an empty string.
            if (inValue == null)
            {
                return string.Empty;
            }
			return inValue.ToString();
		}

		protected override void DoEdit(ListView inList, Rectangle inRect)
		{
			if (mBox == null)
			{
				mBox = new MiniEdit();
				mBox.DoneEditing += new MiniEdit.DoneEditingHandler(mBox_DoneEditing);
			}

			inList.Controls.Add(mBox);
    
			int width,right;
				
			if (inRect.X < 0)
			{
				right = inRect.Right;
				inRect.X = 0;
				inRect.Width = right;
			}

			// The box is much wider than the cell. For example, a width of 100 becomes 300, and
			// the box is then pulled back inside the right edge.
			inRect.Width = (inRect.Width + 50) * 2;
    
			width = inList.ClientRectangle.Right - inRect.Right;

			if (width < 0)
			{
				inRect.Offset(width,0);

				if (inRect.X < 0)
				{
					right = inRect.Right;
					inRect.X = 0;
					inRect.Width = right;
				}
			}
				
			if (inRect.Y < 0)
			{
				int height = inRect.Height;
				inRect.Y = 0;
				inRect.Height = height;
			}
    
			// The height is fixed at 50 rows of pixels and moved up if it would pass the bottom of
			// the client area.
			inRect.Height = 50;

			width = inList.ClientRectangle.Bottom - inRect.Bottom;
			if (width < 0)
			{
				inRect.Offset(0,width);
			}
			
			mBox.Bounds = inRect;
			
			// The stored value must be null or a string.
			object aValue = EditItem.Values[EditSubItemIdx];

			if (aValue == null)
				mBox.Text = string.Empty;
			else 
				mBox.Text = (string)aValue;

			mBox.Show();
			mBox.Focus();
		}

		private void mBox_LostFocus(object sender,EventArgs e)
		{
			if(mBox.Text != string.Empty)
			{
				EditItem.Values[EditSubItemIdx] = mBox.Text;
				EditItem.SetText(mBox.Text,EditSubItemIdx);
			}
			else
			{
				EditItem.Values[EditSubItemIdx] = DefaultValue;
				EditItem.SetText(DefaultText,EditSubItemIdx);
			}

			Control parent = mBox.Parent;
			
			if (parent != null)
			{
				parent.Controls.Remove(mBox);
				parent.Refresh();
			}

			mBox.Hide();
		}

		/// <summary>
		/// A canceled edit leaves the item's value and text unchanged, but the box is still removed
		/// and the cancel flag is passed on to EditDone.
		/// </summary>
		private void mBox_DoneEditing(MiniEdit inSender,bool inCanceled)
		{
			if (! inCanceled)
			{
				if(mBox.Text != string.Empty)
				{
					EditItem.Values[EditSubItemIdx] = mBox.Text;
					EditItem.SetText(mBox.Text,EditSubItemIdx);
				}
				else
				{
					EditItem.Values[EditSubItemIdx] = DefaultValue;
					EditItem.SetText(DefaultText,EditSubItemIdx);
				}
			}

			Control parent = mBox.Parent;
			
			if (parent != null)
			{
				parent.Controls.Remove(mBox);
				parent.Refresh();
			}

			mBox.Hide();
			EditDone(inCanceled);
		}
	}
}
