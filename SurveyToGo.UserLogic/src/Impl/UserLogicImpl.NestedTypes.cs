/*
 * Nested helpers of the partial UserLogicImpl: delegate signatures for handler methods, a private
 * time-unit enum, property collections read from named DataRow columns, ITable and ITableRow
 * wrappers over DataTable and DataRow, and ListSourceImpl, a list of text/value items backed by an
 * ArrayList. The property getters and row indexers catch every exception and return a default
 * instead: -1, an empty string or an empty DVar. A missing column or an unexpected value type
 * therefore never reaches the caller. The table wrapper's index lookups do not catch, so their
 * exceptions do reach the caller.
 */
#define LOG_ADD_SECONDS
#define LOG_CHECK_IN
#define LOG_REJECT
#define LOG_QUOTAS_CHECK
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace SurveyToGo.UserLogic.Impl
{
	public partial class UserLogicImpl : Interfaces.IUserLogic,
		Interfaces.IUserAccessiable, Interfaces.IExecutionMgr, Interfaces.ILanguageMgr,
		Interfaces.IChildMgr
	{
		protected delegate void ActionHandler();
		protected delegate string TextReplacementHandler( int Iteration );
		protected delegate void ListSourceHandler( Interfaces.IListSource ioTarget );
		protected delegate bool IterationEnterHandler();
		protected delegate bool IterationBreakHandler();
		protected delegate bool ChapterEnterEvalHandler();
		protected delegate bool QuestionEnterEvalHandler();
		protected delegate bool QuestionValidateEvalHandler(out string outMessage);
		protected delegate bool QuestionValidateEvalHandler2(out int outID, out string outMessage);
		protected delegate bool ChapterLoopConditionHandler( int Iteration );
		protected delegate Interfaces.DVar QuestionExpressionEvalHandler();
		protected delegate int BucketCalcHandler();
		protected delegate bool CustomActionHandler( bool inDo );
		protected delegate Interfaces.eJumpQuestionResult QuestionJumpEvalHandler( out int outIdx );

		/// <summary>
		/// The units are ordered from smallest to largest, MilliSeconds = 0 through Years = 6.
		/// </summary>
		[HideMe]
		private enum eDiffType
		{
			MilliSeconds = 0,
			Seconds,
			Minutes,
			Hours,
			Days,
			Months,
			Years,
		}

		internal partial class LocationPropImpl : PropCollectionImpl, Interfaces.ILocationProps
		{
			public int LocationNum
			{
				get
				{
					// mRow and HasData come from PropCollectionImpl. The direct (int) unbox throws
					// for DBNull or any other boxed type such as long. The empty catch then leaves
					// -1, so "no data" and "unreadable number" look the same to callers.
					int rval = -1;
					try
					{
						rval = HasData ? (int)mRow["__STG_NUM"] : -1;
					}
					catch { }
					return rval;
				}
			}

			public string LocationName
			{
				get
				{
					string rval = string.Empty;
					try
					{
						// A DBNull field gives an empty string through ToString. A missing column
						// throws, and the catch then leaves the empty default.
						rval = HasData ? mRow["__STG_NAME"].ToString() : string.Empty;
					}
					catch { }
					return rval;
				}
			}
		}

		internal class BaseSubjectPropImpl : PropCollectionImpl, Interfaces.IBaseSubjectProps
		{
			public BaseSubjectPropImpl(DataRow inRow) : base(inRow) { }
		}

		internal class SubjectPropImpl : PropCollectionImpl, Interfaces.ISubjectProps
		{
			public SubjectPropImpl(DataRow inRow) : base(inRow) { }

			public string ID
			{
				get
				{
					string rval = string.Empty;
					try
					{
						// The same pattern as LocationName: an empty string means no data, a
						// missing column or a read failure.
						rval = HasData ? mRow["__STG_ID"].ToString() : string.Empty;
					}
					catch { }
					return rval;
				}
			}

			public string Name
			{
				get
				{
					string rval = string.Empty;
					try
					{
						rval = HasData ? mRow["__STG_NAME"].ToString() : string.Empty;
					}
					catch { }
					return rval;
				}
			}
		}

		internal class TableImpl : Interfaces.ITable
		{
			private DataTable mTable;

			public TableImpl(DataTable inTable)
			{
				mTable = inTable;
			}

			public int RowCount
			{
				get
				{
					return mTable.Rows.Count;
				}
			}

			public int ColumnCount
			{
				get
				{
					return mTable.Columns.Count;
				}
			}

			public string GetColumnName(int inColumnIdx)
			{
				string rval = null;
				// An out-of-range index throws from the Columns indexer, and nothing here catches
				// it, unlike the row readers.
				DataColumn column = mTable.Columns[inColumnIdx];
				rval = column != null ? column.ColumnName : null;
				return rval;
			}

			public int GetColumnIndex(string inColumnName)
			{
				int rval = -1;
				// The string indexer of DataColumnCollection returns null for an unknown name,
				// which maps to -1. For example, GetColumnIndex("nope") returns -1.
				DataColumn column = mTable.Columns[inColumnName];
				rval = column != null ? column.Ordinal : -1;
				return rval;
			}

			public Interfaces.ITableRow this[int idx]
			{
				get
				{
					TableRowImpl rval = null;
					// An out-of-range index throws from Rows and is not caught. Each successful
					// access wraps the row in a new TableRowImpl.
					DataRow row = mTable.Rows[idx];
					if( row != null)
					{
						rval = new TableRowImpl(row);
					}
					return rval;
				}
			}
		}

		internal class TableRowImpl : Interfaces.ITableRow
		{
			private DataRow mRow;

			public TableRowImpl(DataRow inRow)
			{
				mRow = inRow;
			}

			#region ITableRow Members

			public Interfaces.DVar this[int inIdx]
			{
				get
				{
					Interfaces.DVar rval = null;
					try
					{
						// A bad index or a cast failure inside DVar.Create lands in the catch, and
						// the ?? below then returns an empty DVar, so callers always get a
						// non-null value.
						object field = mRow[inIdx];
						rval = Interfaces.DVar.Create( field );
					}
					catch{}
					return rval ?? Interfaces.DVar.Create();
				}
			}

			public Interfaces.DVar this[string inName]
			{
				get
				{
					Interfaces.DVar rval = null;
					try
					{
						// The name lookup behaves like the index lookup: an unknown column yields
						// an empty DVar instead of an exception.
						object field = mRow[inName];
						rval = Interfaces.DVar.Create( field );
					}
					catch{}
					return rval ?? Interfaces.DVar.Create();
				}
			}

			#endregion
		}

		public class ListSourceImpl : Interfaces.IListSource
		{
			/// <summary>
			/// The ArrayList holds whatever IListSourceItem objects are added, not only
			/// ListSourceItemImpl instances.
			/// </summary>
			private ArrayList mList = new ArrayList();

			#region helper class

			/// <summary>
			/// STGListItem exposes Text and Value as fields, while IListSourceItem needs
			/// properties. These `new` properties meet the interface and store into the inherited
			/// fields.
			/// </summary>
			private class ListSourceItemImpl : Interfaces.STGListItem, Interfaces.IListSourceItem
			{
				public ListSourceItemImpl()
				{
					// Items made by CreateItem start with empty strings, not nulls.
					Value = Text = string.Empty;
				}

				public ListSourceItemImpl(string inText, string inValue)
				{
					Text = inText;
					Value = inValue;
				}

				public new string Text
				{
					get
					{
						return base.Text;
					}
					set
					{
						base.Text = value;
					}
				}

				public new string Value
				{
					get
					{
						return base.Value;
					}
					set
					{
						base.Value = value;
					}
				}
			}

			#endregion

			#region IListSource Members

			public Interfaces.STGListItem[] GetListItems()
			{
				// ArrayList.ToArray(Type) throws InvalidCastException if any stored item is not an
				// STGListItem. Items added through Add(IListSourceItem) must therefore derive from
				// it for this to work.
				return (Interfaces.STGListItem[])mList.ToArray( typeof( Interfaces.STGListItem ) );
			}

			public int Count
			{
				get
				{
					return mList.Count;
				}
			}

			public int Add(string inText, string inValue)
			{
				return Add( new ListSourceItemImpl( inText, inValue ) );
			}

			public int Add(Interfaces.IListSourceItem inItem)
			{
				// The result is ArrayList.Add's zero-based position. The first item returns 0, the
				// third returns 2, and after Clear numbering restarts at 0.
				return mList.Add( inItem );
			}

			public Interfaces.IListSourceItem CreateItem()
			{
				return new ListSourceItemImpl();
			}

			public void Clear()
			{
				mList.Clear();
			}

			public void RemoveAt(int inIdx)
			{
				// Later items shift down one place, so indices returned earlier by Add no longer
				// match them.
				mList.RemoveAt( inIdx );
			}

			public Interfaces.IListSourceItem this[int inIdx]
			{
				get
				{
					// An out-of-range index throws, while an item that is not an IListSourceItem
					// comes back as null through the `as` cast.
					return mList[inIdx] as Interfaces.IListSourceItem;
				}
			}

			#endregion
			
			#region IEnumerable Members

			public IEnumerator GetEnumerator()
			{
				return mList.GetEnumerator();
			}

			#endregion
		}
	}
}
