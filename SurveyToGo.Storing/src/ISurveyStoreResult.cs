using System;
using System.Data;

namespace SurveyToGo.Storing
{
	/// <summary>
	/// The results of a stored survey; the Filtered members hold the part a result filter
	/// selected.
	/// </summary>
	public interface ISurveyStoreResult
	{
		ISurveyStoreSurvey Survey { get; }
		DataSet Data { get; set; }
		int Count { get; }
		int RealCount { get; }

		bool HasFilteredResults { get; }
		DataSet FilteredData { get; }
		int FilteredCount { get; }
		int[] FilteredSubjectIDs { get; }

		string GetXMLData(int inRequestBlockSize, out string outError);

		void Create();
		void Delete();
		void Delete(bool inPermanently);
		void Restore();
		void SaveToFile(string inFullPath);
	}
}
