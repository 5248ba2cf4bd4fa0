/*
 * Collection of task batches, looked up by position, by name, or by integer ID through
 * GetBatchByID.
 */
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Tasks
{
	public interface ITaskBatches : ISTGEnumBase
	{
		ITaskBatch this[int inIdx] {get;}
		ITaskBatch this[string inName] {get;}
		ITaskBatch GetBatchByID(int inID);
	}
}
