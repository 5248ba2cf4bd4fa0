using System;
using System.Collections;
using System.Data;

namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The results of a survey fetched in one call, as a typed data set. The server's data set is
	/// merged into it; its SubjectAttachments table is typed, any other table it sends is merged
	/// in as it comes.
	/// </summary>
	[Serializable]
	public class BulkResults : DataSet
	{
		private SubjectAttachmentsDataTable mSubjectAttachments;

		public BulkResults()
		{
			DataSetName = "BulkResults";
			mSubjectAttachments = new SubjectAttachmentsDataTable();
			Tables.Add(mSubjectAttachments);
		}

		public SubjectAttachmentsDataTable SubjectAttachments
		{
			get { return mSubjectAttachments; }
		}

		/// <summary>
		/// One row per result attachment, without the attachment bytes.
		/// </summary>
		public class SubjectAttachmentsDataTable : DataTable, IEnumerable
		{
			public SubjectAttachmentsDataTable() : base("SubjectAttachments")
			{
				Columns.Add("AttachID", typeof(int));
				Columns.Add("SubjectID", typeof(int));
				Columns.Add("SurveyID", typeof(Guid));
				Columns.Add("Type", typeof(int));
				Columns.Add("Idx", typeof(int));
				Columns.Add("QuestionID", typeof(int));
				Columns.Add("Name", typeof(string));
				Columns.Add("Description", typeof(string));
				Columns.Add("SubjectData", typeof(string));
				Columns.Add("TimeStamp", typeof(DateTime));
				Columns.Add("Size", typeof(int));
				Columns.Add("ImageURL", typeof(string));
				Columns.Add("MimeType", typeof(string));
				Columns.Add("Flags", typeof(int));
			}

			public SubjectAttachmentsRow this[int index]
			{
				get { return (SubjectAttachmentsRow)Rows[index]; }
			}

			public IEnumerator GetEnumerator()
			{
				return Rows.GetEnumerator();
			}

			protected override DataTable CreateInstance()
			{
				return new SubjectAttachmentsDataTable();
			}

			protected override Type GetRowType()
			{
				return typeof(SubjectAttachmentsRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder inBuilder)
			{
				return new SubjectAttachmentsRow(inBuilder);
			}
		}

		/// <summary>
		/// MimeType and SubjectData may be null; check IsMimeTypeNull and IsSubjectDataNull before
		/// reading them.
		/// </summary>
		public class SubjectAttachmentsRow : DataRow
		{
			internal SubjectAttachmentsRow(DataRowBuilder inBuilder) : base(inBuilder)
			{
			}

			public int AttachID { get { return (int)this["AttachID"]; } }
			public int SubjectID { get { return (int)this["SubjectID"]; } }
			public Guid SurveyID { get { return (Guid)this["SurveyID"]; } }
			public int Type { get { return (int)this["Type"]; } }
			public int Idx { get { return (int)this["Idx"]; } }
			public int QuestionID { get { return (int)this["QuestionID"]; } }
			public string Name { get { return (string)this["Name"]; } }
			public string Description { get { return (string)this["Description"]; } }
			public string SubjectData { get { return (string)this["SubjectData"]; } }
			public DateTime TimeStamp { get { return (DateTime)this["TimeStamp"]; } }
			public int Size { get { return (int)this["Size"]; } }
			public string ImageURL { get { return (string)this["ImageURL"]; } }
			public string MimeType { get { return (string)this["MimeType"]; } }
			public int Flags { get { return (int)this["Flags"]; } }

			public bool IsMimeTypeNull()
			{
				return IsNull("MimeType");
			}

			public bool IsSubjectDataNull()
			{
				return IsNull("SubjectData");
			}
		}
	}
}
