/*
 * Keeps the task batch grid column layout for each project, stored in a project profile under the
 * TaskBatchGridColumns setting. Reads start from a fixed default list of fifteen columns. A saved
 * profile array is combined with those defaults through ExpandTo, and for display only the visible
 * columns are kept. The edit path also merges in every column type as a hidden entry. Saving or
 * resetting writes the profile and clears the cached array, so the next read rebuilds the layout
 * from the profile.
 */
using SurveyToGo.ClientAPI.Helper;
using SurveyToGo.ClientInterface;
using System.Collections.Generic;

namespace EVVAVEL.OperatorConsole
{
    public class TaskBatchGridColumnMgr
    {
		#region " Properties "
		/// <summary>
		/// Created on first read and reused by every later caller.
		/// </summary>
		public static TaskBatchGridColumnMgr Instance
		{
			get
			{
				if (sThis == null)
				{
					sThis = new TaskBatchGridColumnMgr();
				}

				return sThis;
			}
		} // Instance


		#endregion


        public void Init(ISTGAPI inAPI)
        {
            mAPI = inAPI;
        }

        /// <summary>
        /// Returns the cached mColumns when it holds entries; otherwise builds the display list
        /// from the project profile. The built result is not stored back into mColumns, so while
        /// the cache is null or empty every call reads the profile again.
        /// </summary>
        public TaskBatchGridColumn[] GetGridColumns(System.Guid inProjectID)
        {
            TaskBatchGridColumn[] retVal = null;
            if (mColumns == null || mColumns.Length == 0)
            {
                TaskBatchGridColumn[] default0 = GetDefaultGridColumns();
                retVal = GetProfileColumns(inProjectID);
                // A null array means the profile holds no saved layout, so the defaults are
                // returned unfiltered.
                if (retVal != null)
                {
                    // Saved columns are passed first and the defaults as the columns to add;
                    // visibility filtering runs only after this merge.
                    retVal = TaskBatchGridColumn.ExpandTo(retVal, default0);
                    retVal = TaskBatchGridColumn.FilterVisible(retVal);
                }
                else
                {
                    retVal = default0;
                }
            }
            else
            {
                retVal = mColumns;
            }
            return retVal;
        }

        /// <summary>
        /// Reads the array stored under the TaskBatchGridColumns setting, with null as the fallback
        /// when nothing is stored.
        /// </summary>
        private TaskBatchGridColumn[] GetProfileColumns(System.Guid inProjectID)
        {
            Profile<eTALTALORGeneralSettings> profile = StaticUtils.GetProfile(inProjectID);
            return profile.GetArray<TaskBatchGridColumn>(eTALTALORGeneralSettings.TaskBatchGridColumns, null);
        }

        /// <summary>
        /// Hands out the static array itself rather than a new one, so in the no-profile case
        /// callers hold the same instance that every project shares.
        /// </summary>
        private TaskBatchGridColumn[] GetDefaultGridColumns()
        {
            return TaskBatchGridColumnMgr.sColumns;
        }

        /// <summary>
        /// Builds the list used for editing. Unlike GetGridColumns, it skips the cache and the
        /// visibility filter. It then merges in GetFullListGridColumns, whose entries are all
        /// hidden, so every column type can be offered.
        /// </summary>
        public TaskBatchGridColumn[] GetGridColumnsForEdit(System.Guid inProjectID)
        {
            TaskBatchGridColumn[] retVal = null;
            TaskBatchGridColumn[] default0 = GetDefaultGridColumns();
            retVal = GetProfileColumns(inProjectID);
            if (retVal != null)
            {
                retVal = TaskBatchGridColumn.ExpandTo(retVal, default0);
            }
            else
            {
                retVal = default0;
            }
            retVal = TaskBatchGridColumn.ExpandTo(retVal, GetFullListGridColumns());
            return retVal;
        }

        /// <summary>
        /// Writes the array under the TaskBatchGridColumns setting, runs SaveValues before
        /// Profile.Save, and clears mColumns so the next GetGridColumns call reads the new layout.
        /// </summary>
        public void SetGridColumns(System.Guid inProjectID, TaskBatchGridColumn[] inColumns)
        {
            ProfileEditBase profileEditBase = StaticUtils.GetProfileForEdit(inProjectID);
            profileEditBase.SetArray<TaskBatchGridColumn>((int)eTALTALORGeneralSettings.TaskBatchGridColumns, inColumns);
            profileEditBase.SaveValues();
            profileEditBase.Profile.Save();
            mColumns = null;
        }

        /// <summary>
        /// Resets the stored setting through ResetItem, then saves and clears the cache in the same
        /// order as SetGridColumns.
        /// </summary>
        public void ClearGridColumns(System.Guid inProjectID)
        {
            ProfileEditBase profileEditBase = StaticUtils.GetProfileForEdit(inProjectID);
            profileEditBase.ResetItem((int)eTALTALORGeneralSettings.TaskBatchGridColumns);
            profileEditBase.SaveValues();
            profileEditBase.Profile.Save();
            mColumns = null;
        }

        /// <summary>
        /// One hidden column per eTaskBatchGridColumnType value except Last. The enum name becomes
        /// the display name and its numeric value the order, so a type whose value is 4 gets order
        /// 4.
        /// </summary>
        public static TaskBatchGridColumn[] GetFullListGridColumns()
        {
            List<TaskBatchGridColumn> list = new List<TaskBatchGridColumn>();
            foreach (eTaskBatchGridColumnType type in System.Enum.GetValues(typeof(eTaskBatchGridColumnType)))
            {
                if (type != eTaskBatchGridColumnType.Last)
                {
                    TaskBatchGridColumn taskBatchGridColumn = new TaskBatchGridColumn(type, type.ToString(), (int)type);
                    taskBatchGridColumn.Visible = false;
                    list.Add(taskBatchGridColumn);
                }
            }
            return list.ToArray();
        }

		#region " Data "
		private static TaskBatchGridColumnMgr		sThis;

        /// <summary>
        /// Cached display list; GetGridColumns returns it when it is non-empty, and SetGridColumns
        /// and ClearGridColumns reset it to null.
        /// </summary>
        private TaskBatchGridColumn[] mColumns;
        private ISTGAPI mAPI;

        /// <summary>
        /// Default layout, with order values 0 to 14 matching each entry's array position.
        /// </summary>
        private static readonly TaskBatchGridColumn[] sColumns =
        {
            new TaskBatchGridColumn(eTaskBatchGridColumnType.BatchID, "Batch ID", 0),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.Name, "Name", 1),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.StatusName, "Status", 2),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.AssignerName, "Assigner", 3),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.CreationDate, "Created Date", 4),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.UpdateDate, "Updated Date", 5),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.CompleteDate, "Completed Date", 6),
			new TaskBatchGridColumn(eTaskBatchGridColumnType.Total, "Total tasks", 7),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.New, "New Tasks", 8),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.InProgress, "Partial tasks", 9),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.Assigned, "Assigned tasks", 10),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.CancelRequest, "Cancel Request tasks", 11),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.Completed, "Completed tasks", 12),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.Canceled, "Canceled tasks", 13),
            new TaskBatchGridColumn(eTaskBatchGridColumnType.ReturnToSurveyor, "Returned tasks", 14),
        };
		#endregion
    }

	/// <summary>
	/// Task batch column type over BaseGridColumn; the static helpers hide the base versions so
	/// that callers get TaskBatchGridColumn arrays back.
	/// </summary>
	public class TaskBatchGridColumn : BaseGridColumn<eTaskBatchGridColumnType>
	{
        public TaskBatchGridColumn()
        {
        }
        public TaskBatchGridColumn(TaskBatchGridColumn inSource) : base((BaseGridColumn<eTaskBatchGridColumnType>)inSource)
        {
        }
        public TaskBatchGridColumn(eTaskBatchGridColumnType inType, string inName, int inOrder) : base(inType, inName, inOrder)
        {
        }
        /// <summary>
        /// Runs the base filter, then converts the base-typed result back with
        /// StaticUtils.ConvertArray; ExpandTo below follows the same pattern.
        /// </summary>
        public new static TaskBatchGridColumn[] FilterVisible(TaskBatchGridColumn[] inList)
        {
            return StaticUtils.ConvertArray<BaseGridColumn<eTaskBatchGridColumnType>, TaskBatchGridColumn>(BaseGridColumn<eTaskBatchGridColumnType>.FilterVisible(inList));
        }
        public new static TaskBatchGridColumn[] ExpandTo(TaskBatchGridColumn[] inColumns, TaskBatchGridColumn[] inColumnsToAdd)
        {
            return StaticUtils.ConvertArray<BaseGridColumn<eTaskBatchGridColumnType>, TaskBatchGridColumn>(BaseGridColumn<eTaskBatchGridColumnType>.ExpandTo(inColumns, inColumnsToAdd));
        }
        /// <summary>
        /// Supplies copies of the derived type by way of the copy constructor.
        /// </summary>
        protected override BaseGridColumn<eTaskBatchGridColumnType> Copy()
        {
            return new TaskBatchGridColumn(this);
        }
    }
}
