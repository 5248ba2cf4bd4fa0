using System;
using SurveyToGo.ServerSideLoader;
namespace SurveyToGo.DataFormatter
{
	/// <summary>
	/// Formatter file format
	/// </summary>
	[Flags]
	public enum eDataTableFormat
	{
		None			= 0,
		/// <summary>
		/// Bulk is BulkBase plus WithData (2 | 4 = 6), so testing for Bulk with &amp; also matches
		/// a value that has only one of the two bits.
		/// </summary>
		Bulk			= 2 | 4,	// 6
		BulkBase		= 2,		// 2
		WithData		= 4,		// 4
		WithAttachments = 8,		// 8
		WithScores		= 16,		// 16
		/// <summary>
		/// Implicit values 32 and 64 keep each flag on its own bit.
		/// </summary>
		WithLocationInfo = 32,
		WithFullLocationData = 64
	}
	[Flags]
	public enum eSupportedReturnFormats
	{
		/// <summary>
		/// Flags: a formatter supporting both returns File | DataTable = 0x03.
		/// </summary>
		File		= 0x01,
		DataTable	= 0x02,
	}
	public interface ISSDataFormatter : IServerSideDll
	{
		eDataTableFormat DataFormat
		{
			get;
		}
		/// <summary>returns return formats supported by datasource</summary>
		/// <value>returns return formats supported by datasource</value>
		eSupportedReturnFormats SupportedReturnFormats
		{
			get;
		}

		/// <summary>
		/// Each sevrer dll must have a list of question IDs of interest to that dll.
		/// </summary>
		/// <returns>returns array of int.</returns>
		int[] GetQuestionIDs();
		/// <summary>
		/// Reports failure text through outErrorMessage; the bool gives the outcome.
		/// </summary>
		bool SSDFInit(Guid inSurveyID,
			string[] inParams,
			out string outErrorMessage
			);

		/// <summary>
		/// Both GetData and GetFile return line and result counts and the first and last result
		/// times through out parameters, plus an error string.
		/// </summary>
		System.Data.DataSet GetData(
			Guid inSurveyID,
			System.Data.DataSet inSet,
			string[] inParams,
			out int outLineCount,
			out int outResultCount,
			out DateTime outFirstResult,
			out DateTime outLastResult,
			out string outErrorString);

		byte[] GetFile(
			Guid inSurveyID,
			System.Data.DataSet inSet,
			string[] inParams,
			out int outLineCount,
			out int outResultCount,
			out DateTime outFirstResult,
			out DateTime outLastResult,
			out string outErrorString);
	}
}
