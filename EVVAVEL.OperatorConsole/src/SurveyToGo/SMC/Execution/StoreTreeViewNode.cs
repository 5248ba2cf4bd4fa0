using System.Data;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Subjects;

namespace SurveyToGo.SMC.Execution
{
	/// <summary>
	/// A subject store in the assigning dialog's store tree. Its subjects are read from the store
	/// once, when first asked for, with the positions of the unique and name columns.
	/// </summary>
	public class StoreTreeViewNode : TreeNode
	{
		private ISubjectStore mStore;
		private DataTable mSubjectsTable;
		private int mUniqueColIdx = -1;
		private int mNameColIdx = -1;

		public StoreTreeViewNode(ISubjectStore inStore)
			: base(inStore.Name)
		{
			mStore = inStore;
		}

		public ISubjectStore Store
		{
			get { return mStore; }
		}

		/// <summary>The store's subjects (an empty table when the store returns none).</summary>
		public DataTable SubjectsTable
		{
			get
			{
				if (mSubjectsTable == null)
				{
					mSubjectsTable = mStore.GetSubjectsTable(out mUniqueColIdx, out mNameColIdx);
					if (mSubjectsTable == null)
					{
						mSubjectsTable = new DataTable();
					}
				}
				return mSubjectsTable;
			}
		}

		public int UniqueColIdx
		{
			get
			{
				DataTable lTable = SubjectsTable;
				return mUniqueColIdx;
			}
		}

		/// <summary>-1 when the store has no name column.</summary>
		public int NameColIdx
		{
			get
			{
				DataTable lTable = SubjectsTable;
				return mNameColIdx;
			}
		}
	}
}
