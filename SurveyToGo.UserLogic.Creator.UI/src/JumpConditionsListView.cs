/*
 * Edits a question's jump rules as a list of rows, each holding a condition text, an action from
 * eJumpQuestionResult and a target. The first row is always a masked, non-deletable DEFAULT row,
 * marked by Tag true, that holds the default jump and index. Every other row is a condition. Two
 * delegates, passed to the constructor or set later with SetDelegates, supply the target dropdown
 * entries for an action and the display name for a target index. SetRules loads a JumpInfo into
 * rows, GetJumpInfo builds one back from them, and OnEditDone refreshes the target text when a
 * row's action changes.
 */
using System;
using SurveyToGo.ControlLib;
using SurveyToGo.UserLogic.Interfaces;
using System.Collections;

namespace SurveyToGo.UserLogic.Creator.UI
{
	/// <summary>
	/// Summary description for JumpConditionsListView.
	/// </summary>
	public class JumpConditionsListView : EditableListView
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Text shown in the target column for actions that have no target; it is also that
		/// column's default text.
		/// </summary>
		private string kNotRelevant;
		private GetListOfValuesForActionHandler mGetValues;
		private GetTargetNameForIdxHandler mGetTargetName;

		#region construction

		/// <summary>
		/// Starts with null delegates; until SetDelegates is called, target names come back as
		/// empty strings and the target dropdown is empty.
		/// </summary>
		public JumpConditionsListView() : this(null, null)
		{
		}
		
		/// <summary>
		/// Replaces both delegates; text already shown in existing rows is not refreshed.
		/// </summary>
		public void SetDelegates(GetListOfValuesForActionHandler inListHandler, GetTargetNameForIdxHandler inTargetNameHandler)
		{
			mGetValues = inListHandler;
			mGetTargetName = inTargetNameHandler;
		}

		public JumpConditionsListView(GetListOfValuesForActionHandler inListHandler, GetTargetNameForIdxHandler inTargetNameHandler) : base()
		{
			kNotRelevant = "Not Relevant";
			mGetValues = inListHandler;
			mGetTargetName = inTargetNameHandler;
			
			InitializeComponent();
			
			ListName = "Jump Rules:";
			EditableListViewPart[] parts = new EditableListViewPart[]
				{	new EditableListViewPartText(),
					new EditableListViewPartList(),
					new EditableListViewPartList()
				};
			
			parts[0].DefaultText		= "<Set condition>";
			parts[0].DefaultValue		= null;
			parts[0].Name				= "Condition";
			parts[0].MaskedEditable		= false;
			parts[0].Width				= 200;
			
			parts[1].DefaultText		= "<Set action>";
			parts[1].DefaultValue		= null;
			parts[1].Name				= "Action";
			parts[1].Tag				= true;
			parts[1].Width				= 70;
			( (EditableListViewPartList)parts[1] ).StringValue = new StringIntegerCombo[]
			{ 
					new StringIntegerCombo("Cancel", (int)eJumpQuestionResult.ejqrCancel),
					new StringIntegerCombo("Filter", (int)eJumpQuestionResult.ejqrFilter),
					new StringIntegerCombo("Goto index", (int)eJumpQuestionResult.ejqrIndex),
					new StringIntegerCombo("Next", (int)eJumpQuestionResult.ejqrNext),
					new StringIntegerCombo("None", (int)eJumpQuestionResult.ejqrNone),
					new StringIntegerCombo("Submit", (int)eJumpQuestionResult.ejqrSubmit),
					new StringIntegerCombo("Goto Chapter", (int)eJumpQuestionResult.ejqrChapter),
			};
			
			// The entries of this dropdown are built per row by GetCustomList from the row's
			// current action.
			parts[2].DefaultText		= kNotRelevant;
			parts[2].DefaultValue		= null;
			parts[2].Name				= "Target";
			parts[2].Width				= 70;
			( (EditableListViewPartList)parts[2] ).CustomList = new GetListHandler(GetCustomList);
			( (EditableListViewPartList)parts[2] ).IsBig			 = true;

			SetParts(parts);
			InitBlank();
		}
		#endregion construction

		#region private
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion private

		#region public
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		
		/// <summary>
		/// Sets all rules to list
		/// </summary>
		public void SetRules(JumpInfo inInfo)
		{
			ClearItems();
			// A null input takes its default jump and index from a fresh JumpInfo and adds no
			// conditions.
			JumpInfo info							= (inInfo == null) ? new JumpInfo() : inInfo;
			EditableListViewItem defItem			= AddItem("DEFAULT", info.defJump, info.defIdx);
			// GetJumpInfo uses this Tag to tell the default row from condition rows.
			defItem.Tag								= true;
			defItem.Masked							= true;
			defItem.Deletable						= false;
			if (inInfo != null && inInfo.conditions != null)
			{
				foreach (JumpInfo.JumpCondition cond in inInfo.conditions)
				{
					AddItem(cond);
				}
			}
		}

		
		/// <summary>
		/// Inits envirnment
		/// </summary>
		public void InitBlank()
		{
			JumpInfo inf							= new JumpInfo();
			// An index of -1 means no target is chosen yet; GetTargetName shows "<Choose Target>"
			// for it.
			inf.defIdx								= -1;
			inf.defJump								= eJumpQuestionResult.ejqrNone;
			SetRules(inf);
		}
		
		/// <summary>
		/// Gets all conditions
		/// </summary>
		public JumpInfo GetJumpInfo()
		{
			JumpInfo res							= new JumpInfo();
			ArrayList list							= new ArrayList();
			
			foreach (EditableListViewItem item in lvwItems.Items)
			{
				JumpInfo.JumpCondition newRule		= ToCondition(item);
				// A row with Tag true fills the default fields; rows whose Tag is null or false
				// become conditions.
				if (item.Tag != null && (bool)item.Tag)	// default jump
				{
					res.defJump						= newRule.jump;
					res.defIdx						= newRule.idx;
				}
				else
				{
					list.Add(newRule);
				}
			}
			res.conditions							= (JumpInfo.JumpCondition[])list.ToArray(typeof(JumpInfo.JumpCondition));

			// return value
			if (res.conditions.Length == 0 && res.defJump == eJumpQuestionResult.ejqrNone) 
			{
				// Null means no rules: no condition rows and a default of None. The default index
				// is not checked here.
				return null;
			}
			else
			{
				return res;
			}
		}
		#endregion public

		#region private utilities
		/// <summary>
		/// Converts item to JumpCondidtion
		/// </summary>
		private JumpInfo.JumpCondition ToCondition(EditableListViewItem inItem)
		{
			JumpInfo.JumpCondition res			= new JumpInfo.JumpCondition();
			res.idx								= GetTargetValue(inItem);
			res.condition						= (Condition)(string)inItem.Values[0];
			// A blank action or -1 is read as None.
			if (
				(inItem.Values[1] == null) || 
				((int)inItem.Values[1]) == -1
				)
			{
				res.jump						= eJumpQuestionResult.ejqrNone;
			}
			else
			{
				res.jump						= (eJumpQuestionResult)inItem.Values[1];
			}
			return res;
		}
		
		
		private EditableListViewItem AddItem(JumpInfo.JumpCondition inCondition)
		{
			return AddItem((string)inCondition.condition, inCondition.jump, inCondition.idx);
		}
		
		/// <summary>
		/// Adds item to list
		/// </summary>
		private EditableListViewItem AddItem(string inCondition, eJumpQuestionResult inJumpInfo, int inIdx)
		{
			EditableListViewItem res		= AddNew();
			// The target cell pairs its display name with its index, so GetTargetValue can read
			// the index back.
			object[] vals					= new object[]
				{
					inCondition,
					inJumpInfo,
					new StringIntegerCombo(GetTargetName(inJumpInfo, inIdx), inIdx)
				};
			res.SetValues(Parts, vals);
			return res;
		}
		
		/// <summary>
		/// Searches for target name for given index
		/// </summary>
		private string GetTargetName(eJumpQuestionResult inJumpInfo, int inIdx)
		{
			string res						= string.Empty;
			// Only Goto index and Goto Chapter have targets. Index -1 shows a prompt; any other
			// index shows the delegate's name, or an empty string when no delegate is set.
			if (inJumpInfo == eJumpQuestionResult.ejqrIndex || inJumpInfo == eJumpQuestionResult.ejqrChapter)
			{
				if (inIdx == -1)
				{
					res				= "<Choose Target>";
				}
				else if (mGetTargetName != null)
				{
					res				= mGetTargetName(inJumpInfo, inIdx);
				}
			}
			else
			{
				res					= kNotRelevant;
			}
			return res;
		}
		#endregion private utilities

		#region virtual
		private StringIntegerCombo[] GetCustomList(EditableListViewItem inItem)
		{
			StringIntegerCombo[] res			= null;
			// Builds the dropdown entries from mGetValues for the row's current action. A blank
			// action, a missing delegate or a null reply all give an empty array instead of null.
			if (inItem.Values[1] != null)
			{
				eJumpQuestionResult jumpToFill	= (eJumpQuestionResult)inItem.Values[1];
				if (mGetValues != null)
				{
					if (jumpToFill != eJumpQuestionResult.ejqrChapter || jumpToFill != eJumpQuestionResult.ejqrIndex)
					{
						res				= mGetValues(jumpToFill);
					}
				}
			}

			if (res != null)
			{
				return res;
			}
			else
			{
				return new StringIntegerCombo[0];
			}
		}

		protected override void OnEditDone(EditableListViewPart inPart, EditableListViewItem inItem, int inSubItem)
		{
			// Only the target's shown text changes; Values[2] keeps its old index, so GetJumpInfo
			// still reports that index under the new action.
			if (inSubItem == 1)		// when new action is set
			{
				if (inItem.Values[1] != null)	// not blank
				{
					eJumpQuestionResult jump				= (eJumpQuestionResult)inItem.Values[1];
					if (jump == eJumpQuestionResult.ejqrChapter || jump == eJumpQuestionResult.ejqrIndex)
					{
						inItem.SetText(GetTargetName(jump, GetTargetValue(inItem)), 2);
					}
					else
					{
						inItem.SetText(kNotRelevant, 2);
					}
				}
			}

			base.OnEditDone(inPart, inItem, inSubItem);
		}
		#endregion virtual
		
		#region protected
		/// <summary>
		/// Gets target value from item 
		/// </summary>
		protected int GetTargetValue(EditableListViewItem inItem)
		{
			int res									= -1;
			// The target may be held as a StringIntegerCombo, as AddItem stores it, or as a boxed
			// int. A combo ("Q5", 4) gives 4, and null gives -1.
			if (inItem.Values[2] is StringIntegerCombo)
			{
				res									= ((StringIntegerCombo)inItem.Values[2]).Integer;
			}
			else if (inItem.Values[2] != null)
			{
				res									= (int)inItem.Values[2];
			}
			return res;
		}
		#endregion protected
	}
}
