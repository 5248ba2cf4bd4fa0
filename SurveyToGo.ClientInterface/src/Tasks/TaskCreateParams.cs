/*
 * A plain bag of public fields describing one task to create: its location, batch, survey, user,
 * dates and reference values.
 */
using System;

namespace SurveyToGo.ClientInterface.Tasks
{
    public class TaskCreateParams
    {
        public int LocationStoreID;
        public int LocationID;
        public string LocationText;
        public ITaskBatch Batch;
        public string ExtRefNum;
        public string LocationUnique;
        public DateTime DueDate;
        public Guid SurveyID;
        public int InstnaceID;   //-1 for any.
        public string UserID;
        public string Comment;
        public DateTime DateTimeUtc;
        public DateTime StartDate;
        public string Name;
        public int ExtRefID;

        /// <summary>
        /// Sets nothing, so fields keep their defaults: null references, zero numbers, Guid.Empty
        /// and DateTime.MinValue. InstnaceID therefore starts at 0, not -1.
        /// </summary>
        public TaskCreateParams()
        {
        }
    }
}
