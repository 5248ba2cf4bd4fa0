/*
 * Shows validation rules as condition and message rows and converts them to and from ValidateInfo.
 * Each row's Tag holds an integer ID. Loaded rows keep their stored ID, while HandleNewItem gives
 * a row the next value of a counter that SetRules seeds from the info's nextID, never below 1.
 * GetValidationInfo returns that counter with the conditions, so IDs issued later continue past
 * those already used.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using SurveyToGo.ControlLib;

/////////////////////////////////////////////////////
/////////////////////////////////////////////////////

namespace SurveyToGo.UserLogic.Creator.UI
{
/////////////////////////////////////////////////////
/////////////////////////////////////////////////////

	/// <summary>
	/// Editable list of validation rules.
	/// </summary>
	public class ValidationConditionListView : EditableListView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ValidationConditionListView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			ListName = "Validation Rules:";

			SetParts(

				new EditableListViewPartText("Condition", "<Set condition>", null, false),
				new EditableListViewPartText("Message", "<Set message>", null)

				);

			// Starts with an empty list and the counter at 1.
			InitBlank();
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		int mNextID;

		public void SetRules(ValidateInfo inInfo)
		{
			ClearItems();

			// A nextID of 0 or less becomes 1; a nextID of 7 stays 7.
			mNextID = (inInfo == null) ? 1 : Math.Max(1, inInfo.nextID);

			if (inInfo != null && inInfo.conditions != null)
			{
				foreach (ValidateInfo.ValidateCondition condition in inInfo.conditions)
				{
					AddItem(condition);
				}
			}
		}

		public void InitBlank()
		{
			SetRules(null);
		}

		override protected void HandleNewItem(EditableListViewItem ioItem)
		{
			// With the counter at 7, the row gets 7 and the counter moves to 8.
			ioItem.Tag = mNextID++;
		}

		public ValidateInfo GetValidationInfo()
		{
			ValidateInfo	retval = new ValidateInfo();

			ArrayList			conds = new ArrayList();
			foreach (EditableListViewItem itm in lvwItems.Items)
			{
				ValidateInfo.ValidateCondition cond = ToCondition(itm);
				conds.Add(cond);
			}

			retval.nextID = mNextID;
			retval.conditions = (ValidateInfo.ValidateCondition[])conds.ToArray(typeof (ValidateInfo.ValidateCondition));
			// An empty list yields null instead of an info with no conditions, so the counter is
			// not returned either.
			if (retval.conditions.Length < 1)
			{
				return null;
			}

			return retval;
		}

		ValidateInfo.ValidateCondition ToCondition(EditableListViewItem inItem)
		{
			ValidateInfo.ValidateCondition	retval = new ValidateInfo.ValidateCondition();

			// The cell text is turned into a Condition through an explicit conversion from string.
			retval.condition = (Condition)(string)inItem.Values[0];
			retval.msg			 = (string)inItem.Values[1];
			retval.ID			   = (int)inItem.Tag;

			return retval;
		}

		EditableListViewItem AddItem(ValidateInfo.ValidateCondition inCondition)
		{
			return AddItem((string)inCondition.condition, inCondition.msg, inCondition.ID);
		}

		EditableListViewItem AddItem(string inCondition, string inMessage, int inID)
		{
			EditableListViewItem	retval = AddNew();

			retval.SetValues(Parts, new Object [] { inCondition, inMessage });
			// Set after SetValues, so the stored ID overrides any value the row was given when it
			// was created.
			retval.Tag = inID;

			return retval;
		}
	}
}
