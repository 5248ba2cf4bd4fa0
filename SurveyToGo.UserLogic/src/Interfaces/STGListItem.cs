/*
 * A plain list entry with public Text and Value fields.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	[Impl.HideMe]
	public class STGListItem
	{
		public string Text;
		public string Value;

		public override string ToString()
		{
			// The output is the text followed by the bracketed value. For example, Text "Yes" and
			// Value "1" give "Yes [1]", and a null field prints as empty.
			return string.Format( "{0} [{1}]", Text, Value );
		}
	}
}
