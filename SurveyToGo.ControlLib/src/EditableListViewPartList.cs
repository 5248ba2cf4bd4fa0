/*
 * Edits a list-view sub-item by choosing from StringIntegerCombo pairs: the item stores the pair's
 * Integer and shows its String. The choices come from StringValue, or, when CustomList is set,
 * from that handler at each edit, called with the first selected item. DoEdit fills, positions and
 * opens a ComboBox that is created once. Picking an entry commits it and ends the edit. Losing
 * focus while the list is closed ends the edit as canceled. GetTextFromValue turns a stored
 * integer back into its text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lorbenix.GenericLib ;

namespace SurveyToGo.ControlLib
{
	public class EditableListViewPartList : EditableListViewPart
	{
		StringIntegerCombo[] mList;
		ComboBox mBox;
		GetListHandler mCustomHandler;
		/// <summary>
		/// When true, the box is widened to at least the list width minus 20.
		/// </summary>
		bool mIsBig;


		/// **********************************************
		/// Set the current List
		/// **********************************************
		public StringIntegerCombo[] StringValue
		{
			get{return mList;}
			set{mList = value;}
		}

		/// **********************************************
		/// Set the users GetListHandler
		/// **********************************************
		public GetListHandler CustomList
		{
			get{return mCustomHandler;}
			set{mCustomHandler = value;}
		}

		public bool IsBig
		{
			get{ return mIsBig; }
			set{ mIsBig = value; }
		}

		/// **********************************************
		/// Get the parts type
		/// **********************************************
		public override eEditableListViewPartType Type
		{
			get { return eEditableListViewPartType.List;}
		}
 
		/// <summary>
		/// Returns a pair's Integer, and any other value unchanged.
		/// </summary>
		private object GetIntValue(object inValue)
		{
			object retVal = null;
			StringIntegerCombo aCombo = inValue as StringIntegerCombo;

			if (aCombo != null)
				retVal = aCombo.Integer;
			else
				retVal = inValue;

			return retVal;
		}

		/// **********************************************
		/// Get the string representing the value
		/// **********************************************
		public override string GetTextFromValue(object inValue)
		{
			string retVal = string.Empty;

			StringIntegerCombo aCombo = inValue as StringIntegerCombo;

			if (aCombo != null)
				retVal = aCombo.String;
			else
			{
				bool found = false;

				// A linear search for the first matching Integer. No match, or no list, gives an
				// empty string. For example, with ("Yes",1) and ("No",0), the value 0 gives "No".
				for (int i=0; mList != null && !found && i<mList.Length; i++)
				{
					if (found = ((int)inValue == mList[i].Integer))
						retVal = mList[i].String;
				}
			}

			return retVal;
		}

		protected override void DoEdit(ListView inList, Rectangle inRect)
		{
			bool canceled = false;
			bool added = false;

            // The handler's result replaces mList at each edit and forces the items to be
            // reloaded. An empty result ends the edit as canceled without showing the box.
            // SelectedItems[0] requires a selected item.
            if (mCustomHandler != null)
            {
                mList = mCustomHandler((EditableListViewItem)inList.SelectedItems[0]);

                added = true;

                
                if (mList.Length == 0)
                {
                    EditDone(true);
                    canceled = true;
                }
            }

			if (!canceled)
			{
				if (mBox == null)
				{
					mBox = new ComboBox();
                    
					mBox.DropDownStyle = ComboBoxStyle.DropDownList;
					mBox.Visible = false;
					mBox.SelectedIndexChanged += new EventHandler(mBox_SelectedIndexChanged);
					mBox.LostFocus += new EventHandler(mBox_LostFocus);

					mBox.DropDown += new EventHandler(mBox_DropDown);

					added = true;
				}

				// Items are refilled only when the box is new or the handler has supplied a list.
				// Otherwise the items from the previous edit stay.
				if(added)
				{
					mBox.Items.Clear();
					foreach(StringIntegerCombo item in mList)
						mBox.Items.Add(item);
				}

				int width,right;
				
				if (inRect.X < 0)
				{
					right = inRect.Right;
					inRect.X = 0;
					inRect.Width = right;
				}

				// The minimum width is 50, or the list width minus 20 when IsBig is set.
				inRect.Width = Math.Max(inRect.Width, (mIsBig? inList.Width - 20: 50));
    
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
    
				inRect.Height = 20;

				width = inList.ClientRectangle.Bottom - inRect.Bottom;
				if (width < 0)
				{
					inRect.Offset(0,width);
				}

				// The box is still hidden at this point, so the preselection below does not
				// trigger the commit in mBox_SelectedIndexChanged, which acts only while the box
				// is visible.
				object aValue = GetIntValue(EditItem.Values[EditSubItemIdx]);

				if (aValue == null)
					mBox.SelectedIndex = -1;
				else 
				{
					try
					{
						int idx = Array.IndexOf(mList,(int)aValue);
						mBox.SelectedIndex = idx;
					}
					catch
					{
						mBox.SelectedIndex = -1;
					}
				}

				inList.Controls.Add(mBox);
				mBox.Show();
				mBox.Bounds = inRect;
				// Opening the drop-down right away shows the choices without a further click.
				mBox.DroppedDown = true;
			}
		}

		/// <summary>
		/// Does nothing while the drop-down is open, so moving focus into the open list does not
		/// end the edit. Otherwise the edit ends as canceled and the value is left unchanged.
		/// </summary>
		private void mBox_LostFocus(object sender,EventArgs e)
		{
			if(!mBox.DroppedDown && mBox.Visible)
			{
	
				Control parent = mBox.Parent;
				if (parent != null)
				{
					parent.Controls.Remove(mBox);
					parent.Refresh();
				}

				mBox.Hide();

				EditDone(true);
			}
		}

		private void mBox_SelectedIndexChanged(object sender,EventArgs e)
		{
			if(mBox.Visible)
			{
				// Clearing the selection restores DefaultValue and DefaultText.
				if (mBox.SelectedIndex == -1)
				{
					EditItem.Values[EditSubItemIdx] = DefaultValue;
					EditItem.SetText(DefaultText,EditSubItemIdx);
				}
				else
				{
					EditItem.Values[EditSubItemIdx] = mList[mBox.SelectedIndex].Integer;
					EditItem.SetText(mList[mBox.SelectedIndex].ToString(),EditSubItemIdx);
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
		
		/// <summary>
		/// Gives the box focus when its list opens, so that a later loss of focus reaches
		/// mBox_LostFocus.
		/// </summary>
		private void mBox_DropDown(object sender, EventArgs e)
		{
			mBox.Focus();
		}

	}
}
