/*
 * TypeItem pairs a display name with a server-side DLL type and shows only the name as its text.
 * StoreListViewItem shows an ActiveDll as a list row of name, description and DLL name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using SurveyToGo.WebServices.Services.ActiveMng;

namespace SurveyToGo.Builder.SubjStoreManager
{
	internal class TypeItem
	{
		public string Name;
		public eServerSideDllType Type;

		public TypeItem(string inName, eServerSideDllType inType)
		{
			Name = inName;
			Type = inType;
		}

		public override string ToString()
		{
			return Name;
		}
	}

	public class StoreListViewItem : System.Windows.Forms.ListViewItem
	{
		private ActiveDll mItem = null;

		public StoreListViewItem(ActiveDll inDllInfo)
		{
			mItem = inDllInfo;
			this.Text = mItem.Name;
			this.SubItems.Add(mItem.Description);
			this.SubItems.Add(mItem.Dll.DllName);
		}

		public ActiveDll Item
		{
			get {return mItem;}
		}

		/// <summary>
		/// Indexes 1 and 2 are the sub-items the constructor added; call this after editing the
		/// ActiveDll, since the row keeps copied text.
		/// </summary>
		public void Refresh()
		{
			this.Text = mItem.Name;
			this.SubItems[1].Text = mItem.Description;
			this.SubItems[2].Text = mItem.Dll.DllName;
		}
	}
}
