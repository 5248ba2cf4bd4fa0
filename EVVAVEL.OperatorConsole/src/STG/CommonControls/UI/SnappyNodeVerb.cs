namespace STG.CommonControls.UI
{
	/// <summary>
	/// One command of a tree node's context menu: the ID given back to DoVerb and the menu text.
	/// A struct, so the nodes' static verb arrays are filled element by element.
	/// </summary>
	public struct SnappyNodeVerb
	{
		public int ID;
		public string Name;

		public static SnappyNodeVerb Create<T>(string inName, T inID) where T : struct
		{
			SnappyNodeVerb verb = new SnappyNodeVerb();
			verb.ID = System.Convert.ToInt32(inID);
			verb.Name = inName;
			return verb;
		}
	}
}
