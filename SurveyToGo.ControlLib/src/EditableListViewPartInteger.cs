/*
 * Edits an integer list-view sub-item in place. DoEdit lays a NumEdit box over the cell, and when
 * the box loses focus the typed number, or the part's default when the box is empty, is written
 * back to the item and the edit ends as committed. The box is created once and reused for later
 * edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	public class EditableListViewPartInteger : EditableListViewPart
	{
		NumEdit mBox;

		public EditableListViewPartInteger(string inName, string inDefaultText, object inDefaultValue)
			: base(inName, inDefaultText, inDefaultValue)
		{
		}

		public override eEditableListViewPartType Type
		{
			get { return eEditableListViewPartType.List;}
		}
 
		public override string GetTextFromValue(object inValue)
		{
			return inValue.ToString();
		}

		protected override void DoEdit(ListView inList, Rectangle inRect)
		{
			if (mBox == null)
			{
				mBox = new NumEdit();
				mBox.LostFocus += new EventHandler(mBox_LostFocus);
				mBox.Multiline = false;
				mBox.InputType = eSPNumEditType.Integer;
			}

			inList.Controls.Add(mBox);
    
			int width,right;
				
			// A cell scrolled off to the left is trimmed to start at 0. For example, X=-30 with
			// Width=80 becomes X=0 with Width=50.
			if (inRect.X < 0)
			{
				right = inRect.Right;
				inRect.X = 0;
				inRect.Width = right;
			}

			inRect.Width = Math.Max(inRect.Width, 50);
    
			// Negative when the box runs past the right edge. For example, with a client right of
			// 200, X=180 and Width=50 give -30, and the box moves to X=150.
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
    
			// The height is fixed at 20, and the box is shifted up if that pushes it below the
			// client area.
			inRect.Height = 20;

			width = inList.ClientRectangle.Bottom - inRect.Bottom;
			if (width < 0)
			{
				inRect.Offset(0,width);
			}
			
			mBox.Bounds = inRect;
			
			// The stored value must be null or a boxed int.
			object aValue = EditItem.Values[EditSubItemIdx];

			if (aValue == null)
				mBox.Text = string.Empty;
			else 
				mBox.Text = ((int)aValue).ToString();

			mBox.Show();
			mBox.Focus();
		}

		/// <summary>
		/// An empty box stores DefaultValue and DefaultText. Either way the box is removed from the
		/// list and EditDone(false) reports a commit.
		/// </summary>
		private void mBox_LostFocus(object sender,EventArgs e)
		{
			if(mBox.Text != string.Empty)
			{
				EditItem.Values[EditSubItemIdx] = (int)mBox.Value;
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

			EditDone(false);
		}
	}
}
