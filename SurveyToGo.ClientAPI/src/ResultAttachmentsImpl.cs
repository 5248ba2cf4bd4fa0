using System;
using System.Collections;
using System.Collections.Generic;
using SurveyToGo.ClientInterface.Base;
using static SurveyToGo.ClientInterface.BulkResults;
using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ServerClientEnums;


namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Survey To Go - Implementation of IResultAttachments
	/// </summary>
	internal class ResultAttachmentsImpl:IResultAttachments
	{

		private List<ResultAttachmentImpl> mResultAttachImpl;

		/// <summary>
		/// Initializes a new instance of the <see cref="ResultAttachmentsImpl"/> class.
		/// </summary>
		/// <param name="inBase">Base class.</param>
		/// <param name="inSurvey">Survey impl.</param>
		/// <param name="inAttachments">Results attachments.</param>
		/// <param name="inResult">Result impl.</param>
		public ResultAttachmentsImpl(BaseObject inBase, SurveyImpl inSurvey, ResultAttachmentWireEx[] inAttachments, ResultImpl inResult)
		{
			// A null attachments array gives an empty collection, not a null list.
			mResultAttachImpl = new List<ResultAttachmentImpl>();
			if (inAttachments != null)
			{
				foreach (ResultAttachmentWireEx wire in inAttachments)
				{
					mResultAttachImpl.Add(new ResultAttachmentImpl(inBase, inSurvey, wire, inResult));
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResultAttachmentsImpl"/> class.
		/// </summary>
		/// <param name="inSurvey">The survey parent.</param>
		/// <param name="inAttachmentsTable">The attachments table data.</param>
		/// <param name="inResult">The result parent.</param>
		public ResultAttachmentsImpl(SurveyImpl inSurvey, SubjectAttachmentsDataTable inAttachmentsTable, ResultImpl inResult)
		{
			mResultAttachImpl = new List<ResultAttachmentImpl>();
			if (inAttachmentsTable != null)
			{
				foreach (SubjectAttachmentsRow row in inAttachmentsTable)
				{
					// The survey is passed as both base and survey; each row goes through
					// ToWireEx, so these attachments carry no data.
					mResultAttachImpl.Add(new ResultAttachmentImpl(inSurvey, inSurvey, this.ToWireEx(row), inResult));
				}
			}
		}

		#region Internal Methods
		/// <summary>
		/// Removes the attach.
		/// </summary>
		/// <param name="inAttachID">In attach ID.</param>
		internal void RemoveAttach(int inAttachID)
		{
			// Removes only the first attachment with this ID; an unknown ID does nothing.
			for (int lp = 0; lp < mResultAttachImpl.Count; lp++)
			{
				if (mResultAttachImpl[lp].AttachID == inAttachID)
				{
					mResultAttachImpl.RemoveAt(lp);
					break;
				}
			}
		}

		/// <summary>
		/// Converts the subject attachment row to a result attachment wire.
		/// </summary>
		/// <param name="inRow">The in row.</param>
		/// <returns></returns>
		private ResultAttachmentWireEx ToWireEx(SubjectAttachmentsRow inRow)
		{
			ResultAttachmentWireEx wire = new ResultAttachmentWireEx();
			wire.AttachID = inRow.AttachID;
			// Table rows carry no attachment bytes, so the wire is marked DataTooBig and holds no
			// data.
			wire.Data = null;
			wire.DataTooBig = true;
			wire.Description = inRow.Description;
			wire.Flags = inRow.Flags;
			wire.Idx = inRow.Idx;
			wire.ImageUrl = inRow.ImageURL;

			// Null database values become empty strings, since reading a null column directly from
			// a typed row throws.
			if (inRow.IsMimeTypeNull())
			{
				wire.MimeType = string.Empty;
			}
			else
			{
				wire.MimeType = inRow.MimeType;
			}
			wire.Name = inRow.Name;
			wire.QuestionID = inRow.QuestionID;
			wire.ResultCreated = inRow.TimeStamp;
			wire.Size = inRow.Size;

			if (inRow.IsSubjectDataNull())
			{
				wire.SubjectData = string.Empty;
			}
			else
			{
				wire.SubjectData = inRow.SubjectData;
			}
			wire.SubjectID = inRow.SubjectID;
			wire.SurveyID = inRow.SurveyID;
			wire.Type = inRow.Type;
			return wire;
		}

		/// <summary>
		/// Adds the attachment.
		/// </summary>
		/// <param name="inResultAttachment">In result attachment Impl.</param>
		internal void AddAttachment(IResultAttachment inResultAttachment)
		{
			// The cast throws if the attachment is not a ResultAttachmentImpl.
			mResultAttachImpl.Add((ResultAttachmentImpl)inResultAttachment);
		}
		#endregion

		#region IResultAttachments Members

		/// <summary>
		/// Gets the <see cref="IResultAttachment"/> at the specified index.
		/// </summary>
		/// <value></value>
		public IResultAttachment this[int idx]
		{
			get
			{
				return GetAt(idx);
			}
		}

		#endregion

		#region ICollection Members

		/// <summary>
		/// Gets a value indicating whether access to the IResultAttachments is synchronized (thread-safe).
		/// </summary>
		/// <value></value>
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the number of elements contained in the IResultAttachments.
		/// </summary>
		public int Count
		{
			get
			{
				return mResultAttachImpl.Count;
			}
		}

		/// <summary>
		/// Copies the elements of the ICollection to an Array, starting at a particular Array index.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(Array array, int index)
		{
			throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException();
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the IResultAttachments.
		/// </summary>
		/// <value></value>
		public object SyncRoot
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			return new ArrayEnum(mResultAttachImpl);
		}

		#endregion

		/// <summary>
		/// Gets At.
		/// </summary>
		/// <param name="inIdx">Array index</param>
		/// <returns></returns>
		internal ResultAttachmentImpl GetAt(int inIdx)
		{
			// An index out of range throws from the list.
			return mResultAttachImpl[inIdx];
		}
	}
}
