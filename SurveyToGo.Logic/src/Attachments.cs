/*
 * Holds the attachments of one survey and finds them by type, by type plus flag, by ID or by name.
 * Each lookup is a linear scan that returns the first matching index or -1, and the GetAttachment
 * overloads turn that index into the item or null. The survey given to the constructor scopes the
 * load filter and becomes the owner of every attachment this collection creates.
 */
namespace SurveyToGo.Logic
{
	using System;


	public class Attachments : SurveyObjectCollection
	{

		public static string sTableName = "Attachments";

		private Survey mSurvey;

		public Attachments (Survey inSurvey)
		{
			mSurvey = inSurvey;
		}

		protected override string GetTableName ()
		{
			return sTableName;
		}

		protected override SurveyObject CreateNewObject ()
		{
			return new Attachment (mSurvey);
		}

		/// <summary>
		/// The new attachment takes the survey's ID and is appended before it is returned, so the
		/// caller fills its fields in place.
		/// </summary>
		public Attachment AddNew ()
		{
			Attachment tAtc = new Attachment (mSurvey);
			Add(tAtc);
			return tAtc;
		}

		protected override string GetSelectStatment ()
		{
			// Builds a filter such as "SurveyID = '<guid>'", which limits loading to this survey's
			// rows.
			return String.Format ("SurveyID = '{0}'", mSurvey.ID);
		}

		public void Add (Attachment inAtcHdr)
		{
			List.Add(inAtcHdr);
		}

		public void Remove (int index)
		{
			// Any index outside 0 to Count-1 throws, including every index on an empty collection.
			if ((index > (Count - 1)) || (index < 0)) {
				throw new System.IndexOutOfRangeException ("SrvAttachmentHeader does not exist");
			}
			List.RemoveAt (index);
		}

		/// <summary>
		/// Matches by AttachID, so it removes the first item with that ID even if it is another
		/// instance, and does nothing when no ID matches.
		/// </summary>
		public void Remove (Attachment inAtc)
		{
			int index = FindAttachment (inAtc.AttachID);
			if (index != -1) {
				Remove (index);
			}
		}

		public Attachment GetAttachment (eSurveyAttachmentType inAtcType)
		{
			int index = FindAttachment (inAtcType);
			Attachment atc = null;

			if (index != -1) {
				atc = this[index];
			}
			return atc;
		}

		public Attachment GetAttachment (Guid inAtcID)
		{
			int index = FindAttachment (inAtcID);
			Attachment atc = null;

			if (index != -1) {
				atc = this[index];
			}

			return atc;
		}

		public Attachment GetAttachment (string inAtcName)
		{
			int index = FindAttachment (inAtcName);
			Attachment atc = null;

			if (index != -1) {
				atc = this[index];
			}

			return atc;
		}

		//Find a certain type of attachment
		public int FindAttachment (eSurveyAttachmentType inType)
		{
			int index = -1;
			for (int i = 0; (index == -1) && i < List.Count; i++) {
				if (this[i].Type == inType) {
					index = i;
				}
			}
			return index;
		}

		public int FindAttachment (eSurveyAttachmentType inType, eAttachmentFlags inFlag)
		{
			int index = -1;
			for (int i = 0; (index == -1) && i < List.Count; i++) {
				// Both conditions must hold; an attachment of the right type without the flag is
				// skipped.
				if ((this[i].Type == inType) && Utils.IsFlagSet (this[i].Flags, (int)inFlag)) {
					index = i;
				}
			}
			return index;
		}

		//Find a specific attachment
		public int FindAttachment (Guid inAtcID)
		{
			int index = -1;
			for (int i = 0; (index == -1) && i < List.Count; i++) {
				if (this[i].AttachID == inAtcID) {
					index = i;
				}
			}
			return index;
		}

		//Find by name
		public int FindAttachment (string inName)
		{
			int index = -1;
			for (int i = 0; (index == -1) && i < List.Count; i++) {
				// Case-insensitive, so "Logo" and "LOGO" match the same item.
				if (String.Compare(this[i].Name, inName, true) == 0) {
					index = i;
				}
			}
			return index;
		}

		public Attachment this[int index]
		{
			get
			{ 
				// An item that is not an Attachment comes back as null instead of throwing.
				return List[index] as Attachment;
			}
		}

	}
}
