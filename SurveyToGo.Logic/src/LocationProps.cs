/*
 * Holds the LocationProp records loaded from the LocationProps table and builds each new row as a
 * parameterless LocationProp.
 */
namespace SurveyToGo.Logic
{
	using System;

	public class LocationProps : SurveyObjectCollection
	{
		public const string kTableName = "LocationProps";

		protected override string GetTableName ()
		{
			return kTableName;
		}

		protected override SurveyObject CreateNewObject ()
		{
			return new LocationProp ();
		}

		public void Add (LocationProp inAssigning)
		{
			List.Add(inAssigning);
		}

		public void Remove (int index)
		{
			if ((index > (Count - 1)) || (index < 0)) {
				throw new System.IndexOutOfRangeException ("Assigning does not exist");
			}
			List.RemoveAt (index);
		}

		/// <summary>
		/// Hides the base indexer with a typed one; an item that is not a LocationProp comes back
		/// as null.
		/// </summary>
		public new LocationProp this[int index]
		{
			get
			{ 
				return List[index] as LocationProp;
			}
		}
	}
}
