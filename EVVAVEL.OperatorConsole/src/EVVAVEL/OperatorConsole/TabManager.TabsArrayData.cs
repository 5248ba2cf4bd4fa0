using System;

namespace EVVAVEL.OperatorConsole
{
	public partial class TabManager
	{
		/// <summary>The data of the open tabs, kept with the console's saved state (TALTALORSerializedData.Tabs).</summary>
		[Serializable]
		public class TabsArrayData
		{
			private TabData[] mTabs = new TabData[0];

			public TabData[] Tabs
			{
				get { return mTabs; }
				set { mTabs = value; }
			}
		}
	}
}
