/*
 * Shows survey constants as an editable list with three columns: name, a type picked from a fixed
 * list, and the value as text. SetConsts clears the rows and adds one row per constant. GetConsts
 * turns each row back into a SurveyConstant and keeps only the rows that convert. When a cell edit
 * ends, OnEditDone checks it: a duplicate name gets a numeric suffix, and a type and value that
 * don't parse together reset the edited cell, with a beep in both cases. GetAsType is the one
 * parsing routine, used both to validate rows (CheckTypeValue) and to convert them (ToConst).
 */
using System;
using System.Collections;
using SurveyToGo.ControlLib;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SurveyToGo.UserLogic.Creator.UI
{
	/// <summary>
	/// Summary description for ConstListView.
	/// </summary>
	public class ConstListView : EditableListView
	{
		private System.ComponentModel.IContainer components;

		#region Windows API
		/// <summary>
		/// Native Kernel32 beep, sounded in OnEditDone when an edit is rewritten or rejected.
		/// </summary>
		[DllImport("Kernel32.dll")]
		private static extern int Beep(uint inFreq, uint inLength);
		#endregion Windows API

		#region construction
		public ConstListView() : base()
		{
			InitializeComponent();
			
			ListName = "Survey Constants:";
			// Column order is fixed: every other method reads Values[0], Values[1] and Values[2]
			// as name, type and value.
			EditableListViewPart[] parts = new EditableListViewPart[]
				{	new EditableListViewPartText(),
					new EditableListViewPartList(),
					new EditableListViewPartText()
				};
			
			parts[0].DefaultText		= "<Const Name>";
			parts[0].DefaultValue		= null;
			parts[0].Name				= "Name";
			parts[0].MaskedEditable		= false;
			
			parts[1].DefaultText		= "<Const Type>";
			parts[1].DefaultValue		= null;
			parts[1].Name				= "Type";
            parts[1].Tag				= true;
			( (EditableListViewPartList)parts[1] ).StringValue = new StringIntegerCombo[]
			{ 
					new StringIntegerCombo("String", (int)eSurveyConstantType.String),
					new StringIntegerCombo("DateTime", (int)eSurveyConstantType.DateTime),
					new StringIntegerCombo("Integer", (int)eSurveyConstantType.Integer),
					new StringIntegerCombo("Decimal", (int)eSurveyConstantType.Decimal),
					new StringIntegerCombo("Boolean", (int)eSurveyConstantType.Boolean)
			};
						
			parts[2].DefaultText		= "<Const Value>";
			parts[2].DefaultValue		= null;
			parts[2].Name				= "Value";

			// Parts are installed and the list blanked only when not in design mode.
			if (!DesignMode)
			{
				SetParts(parts);
				InitBlank();
			}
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
		/// Sets all consts to list
		/// </summary>
		public void SetConsts(SurveyConstant[] inConsts)
		{
			// Clearing first makes this a replace, not an append; a null array leaves an empty
			// list.
			ClearItems();
			if (inConsts != null)
			{
				foreach (SurveyConstant cond in inConsts)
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
			SetConsts(null);
		}
		
		/// <summary>
		/// Gets all constants
		/// </summary>
		public SurveyConstant[] GetConsts()
		{
			ArrayList list						= new ArrayList();
			SurveyConstant[] cons				= null;
			SurveyConstant newCond;

			// Rows that ToConst can't convert are skipped without notice.
			foreach (EditableListViewItem item in lvwItems.Items)
			{
				newCond = ToConst(item);
								
				if (newCond != null)
				{
					list.Add(newCond);
				}
			}
			cons = (SurveyConstant[])list.ToArray(typeof(SurveyConstant));
			// An empty result comes back as null rather than an empty array, so callers must
			// handle null.
			if (cons.Length > 0)
			{
				return cons;
			}
			else
			{
				return null;
			}
		}
		#endregion public

		#region private utilities
		/// <summary>
		/// Converts item to constant
		/// </summary>
		private SurveyConstant ToConst(EditableListViewItem inItem)
		{
			SurveyConstant res			= null;
			// A row converts only when all three cells are set and its value parses for its type;
			// otherwise the result is null.
			if (
					( inItem.Values[0] != null) && 
					( inItem.Values[1] != null) && 
					( inItem.Values[2] != null) &&
					CheckTypeValue(inItem)
					)
			{
				res = new SurveyConstant();
				// The name is trimmed, and the stored value is the parsed object: type Integer
				// with text "42" gives the int 42.
				res.mName			= ((string)inItem.Values[0]).Trim();
				res.mType			= (eSurveyConstantType)inItem.Values[1];
				res.mValue			= GetAsType(inItem);
			}
			return res;
		}
		
		private EditableListViewItem AddItem(SurveyConstant inCons)
		{
			return AddItem(inCons.mName, inCons.mType, inCons.mValue);
		}
		
		/// <summary>
		/// Adds item to list
		/// </summary>
		private EditableListViewItem AddItem(string inName, eSurveyConstantType inType, object inValue)  
		{
			EditableListViewItem res		= AddNew();
			// The type is stored as an int, matching the integers in the type list, and the value
			// as a string, because GetAsType casts Values[2] to string before parsing.
			object[] vals					= new object[]
				{
					inName,
					(int)inType,
					inValue.ToString()
				};
			res.SetValues(Parts, vals);
			return res;
		}
		#endregion private utilities

		#region virtual
		protected override void OnEditDone(EditableListViewPart inPart, EditableListViewItem inItem, int inSubItem)
		{
			// The edited row's own index is excluded from the search. Suffixes _0, _1, ... are
			// tried until one is free: if "Max" and "Max_0" already exist, the new row becomes
			// "Max_1".
			if (inSubItem == 0)		// if it's Name, we have to check for double name
			{
				if (FindInItemNames((string)inItem.Values[0], inItem.Index))
				{
					int i										= 0;
					string name;
					name =		string.Format( "{0}_{1}", inItem.Values[0], i);
					while (FindInItemNames(name, inItem.Index))
					{
						name =	string.Format( "{0}_{1}", inItem.Values[0], ++i);
					}
					// Both the stored value and the shown text are changed so the two stay in
					// step.
					inItem.Values[0] = name;
					inItem.SetText(name, 0);
					Beep(37, 70);
				}
			}
			else if ((inSubItem == 1) || (inSubItem == 2))	// if it's type or value, we have to check it
			{
				// Only the cell just edited is reset: a bad type goes back to value 0 with that
				// entry's list text, and a bad value is cleared to null with the default text.
				if (!CheckTypeValue(inItem))
				{
					Beep(37, 70);
					if (inSubItem == 1)
					{
						inItem.Values[1] = 0;
						inItem.SetText(inPart.GetTextFromValue(0), 1);
					}
					else
					{
						inItem.Values[2] = null;
						inItem.SetText(inPart.DefaultText, 2);
					}

				}
			}
			// The base handler runs last, so it sees the corrected values.
			base.OnEditDone(inPart, inItem, inSubItem);
		}
		#endregion virtual
		
		#region protected
		protected bool CheckTypeValue(EditableListViewItem inItem)
		{
			bool res			= false;
			// Any exception from GetAsType, such as a parse failure or a bad cast, means false. A
			// row with a missing type or value does not throw and so passes here; ToConst checks
			// for nulls on its own.
			try
			{
				GetAsType(inItem);
				res				= true;
			}
			catch{}
			return res;
		}
		
		protected object GetAsType(EditableListViewItem inItem)
		{
			object res			= null;
			if (
					( inItem.Values[1] != null) && 
					( inItem.Values[2] != null)
				)
			{
				// An unknown type falls through and leaves null. DateTime.Parse and decimal.Parse
				// use the current culture; bool.Parse accepts only "true" or "false", in any
				// letter case.
				switch ((eSurveyConstantType)inItem.Values[1])
				{
					case eSurveyConstantType.String :
						res		= (string)inItem.Values[2];
						break;
					case eSurveyConstantType.DateTime :
						res		= DateTime.Parse((string)inItem.Values[2]);
						break;
					case eSurveyConstantType.Integer :
						res		= int.Parse((string)inItem.Values[2]);
						break;
					case eSurveyConstantType.Decimal :
						res		= decimal.Parse((string)inItem.Values[2]);
						break;
					case eSurveyConstantType.Boolean :
						res		= bool.Parse((string)inItem.Values[2]);
						break;
					default :
						break;
				}
			}
			return res;
		}
		
		/// <summary>
		/// Searches for name in all items
		/// </summary>
		protected bool FindInItemNames(string inString, int inExcludeIdx)
		{
			EditableListViewItem item;
			bool res = false;
			// The loop stops at the first match. Passing -1 as the excluded index checks every
			// row.
			for (int i = 0; ! res && (i < lvwItems.Items.Count); i++)
			{
				if (i != inExcludeIdx)
				{
					item = (EditableListViewItem)lvwItems.Items[i];
					// String == compares ordinally and is case sensitive, so "max" and "Max" count
					// as different names.
					res = ((string)item.Values[0] == inString);
				}
			}
			return res;
		}
		#endregion protected
	}
}
