/*
 * Fetches the task batches that match a filter from the task service once, when the object is
 * built, and holds them as an enumeration. The constructor loads the returned data set into a
 * logic-layer TaskBatches list, copies its items into mSource and only then calls InitBase.
 * TaskBatchCreator, supplied through CreateBaseCreator, turns each raw TaskBatch into a
 * TaskBatchImpl. The name indexer and GetBatchByID both scan through the positional indexer.
 */
using System;
using System.Data;

using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Tasks;
using SurveyToGo.Logic;
using SurveyToGo.WebServices.Services.TaskMng;

namespace SurveyToGo.ClientAPI
{
    /// <summary>
    /// The task batches the task service returns for a filter (all batches for none).
    /// </summary>
    class TaskBatchesImpl : EnumBaseImpl, ITaskBatches
    {
        public TaskBatchesImpl(BaseObject inObj, TaskBatchFilterWire inFilter) : base(inObj)
        {
            TaskBatches batches = new TaskBatches();
            try
            {
                DataSet data = Provider.TaskMngService.GetTaskBatchesInfo(inFilter);
                // A null data set is not an error: batches stays empty, so the enumeration has
                // zero items.
                if (data != null)
                {
                    batches.LoadFromDataSet(data);
                }
            }
            catch (Exception e)
            {
                // Any failure of the call or of the load surfaces as STGAPIServerError, with the
                // original exception kept as the inner cause.
                throw new STGAPIServerError("While retrieving task batches", e);
            }
            // mSource is fully filled before InitBase runs.
            mSource = new object[batches.Count];
            for (int i = 0; i < batches.Count; i++)
            {
                mSource[i] = batches[i];
            }
            InitBase();
        }

        protected override ObjectCreatorBase CreateBaseCreator()
        {
            return new TaskBatchCreator();
        }

        #region ITaskBatches Members

        public ITaskBatch this[int inIdx]
        {
            get { return GetAt(inIdx) as ITaskBatch; }
        }

        /// <summary>
        /// Name lookup ignores case and returns the first match, or null.
        /// </summary>
        public ITaskBatch this[string inName]
        {
            get
            {
                ITaskBatch retVal = null;
                // The loop condition ends the scan at the first match, so with batches named "A"
                // at index 0 and "a" at index 1, a lookup of "a" returns index 0.
                for (int i = 0, count = Count; retVal == null && i < count; i++)
                {
                    if (string.Compare(this[i].Name, inName, true) == 0)
                        retVal = this[i];
                }
                return retVal;
            }
        }

        public ITaskBatch GetBatchByID(int inID)
        {
            ITaskBatch retVal = null;
            for (int i = 0, count = Count; retVal == null && i < count; i++)
            {
                if (this[i].ID == inID)
                    retVal = this[i];
            }
            return retVal;
        }

        #endregion
    }

    class TaskBatchCreator : ObjectCreatorBase
    {
        public override object Create(object inObject)
        {
            // The object must be a logic-layer TaskBatch; any other type throws an
            // InvalidCastException at the cast.
            return new TaskBatchImpl(mBaseObject, (SurveyToGo.Logic.TaskBatch)inObject);
        }
    }
}
