/*
 * Holds display and value pairs, built one per input STGListItem and in input order, copying Text
 * into Display and Value into Value.
 */
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.ExecuteEngines
{
	public class SimpleDataList
	{
		public SimpleDataListItem[] Items;
		public SimpleDataList()
		{
		}
		public SimpleDataList(STGListItem [] inItems)
		{
			Items = new SimpleDataListItem[inItems.Length];
			for(int i = 0;i < inItems.Length;++i)
			{
                Items[i].Display = inItems[i].Text;
                Items[i].Value = inItems[i].Value;
			}
		}
	}
}
