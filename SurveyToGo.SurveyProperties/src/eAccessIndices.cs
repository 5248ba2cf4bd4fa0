namespace SurveyToGo.SurveyProperties
{
	/// <summary>
	/// The rights an access entry grants on a survey, by their bit index in the entry's access
	/// type: 1 &lt;&lt; index is the right's bit (READ 0x01 … RESULTS_AGGR_READ 0x20). The rights
	/// checkboxes carry these indices in their Tag.
	/// </summary>
	public enum eAccessIndices
	{
		Read,
		Write,
		Execute,
		ResultsRead,
		ResultsDelete,
		ResultsAggrRead,
		Last
	}
}
