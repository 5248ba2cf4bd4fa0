/*
 * Event arguments carrying one DataTable, set in the constructor and exposed read-only through
 * Data.
 */
using System;
using System.Windows.Forms;
using System.Data;
using static EVVAVEL.OperatorConsole.TabManager;

namespace TaskDemo
{
	public class TasksDataEventArgs: EventArgs
	{
		private DataTable mData;

		public DataTable Data
		{
			get
			{
				return mData;
			}
		}

		public TasksDataEventArgs(DataTable inData)
		{
			mData = inData;
		}
	}
}
