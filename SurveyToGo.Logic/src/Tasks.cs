/*
 * Tasks is a collection of Task objects for the "Tasks" table. The base class creates each object
 * through CreateNewObject and orders rows with the sort string from GetSortStatement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace SurveyToGo.Logic
{
    public class Tasks : SurveyObjectCollection
    {
        static string sTableName = "Tasks";

        protected override string GetTableName()
        {
            return sTableName;
        }



        protected override SurveyObject CreateNewObject()
        {
            return new Task();
        }

        protected override string GetSortStatement(DataTable inTable)
        {
            // The argument is ignored and the same sort is always returned, so rows come out
            // earliest due date first.
            return "DueDate asc";
        }


        public void Add(Task inTask)
        {
            List.Add(inTask);
        }
        /// <summary>
        /// The Task objects of inTasks are appended by reference, in the order the source
        /// collection enumerates them.
        /// </summary>
        public void Add(Tasks inTasks)
        {
            foreach (Task task in inTasks)
            {
                List.Add(task);
            }
        }




        /// <summary>
        /// remove task from list
        /// </summary>
        /// <param name="inIndex"> task index </param>
        public void Remove(int inIndex)
        {
            // Only indexes 0 to Count - 1 pass. With Count 3, for example, indexes 0, 1 and 2 are
            // allowed and 3 or -1 throws.
            if (inIndex > Count - 1 || inIndex < 0)
            {
                throw new IndexOutOfRangeException("Task does not exist");
            }
            List.RemoveAt(inIndex);
        }


        /// <summary>
        /// allow array list like indexer to the collection .
        /// </summary>
        public Task this[int index]
        {
            get
            {
                // The cast throws if an item in the list is not a Task.
                return (Task)(this.List[index]);
            }
        }
    }
}
