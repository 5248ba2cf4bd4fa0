/*
 * Keeps the header record for each survey attachment and moves its values in and out of an
 * eight-column table row by column index. SrvAttachHeader pairs its SetColumnData/GetColumnData
 * switches with the sTypes and sNames arrays, so all three must keep the same column order. Static
 * helpers sort attachment types into hidden, logo and picture groups and map file extensions to
 * types and types to default extensions. GuessBestExtension chains these helpers: it tries the
 * header name, then the matching survey attachment's name, then the type's default.
 * SrvAttachHeaders is the list of headers, with lookups by type, external key, name and ID.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SurveyToGo.Logic
{
	public class SrvAttachHeader : SurveyObject
	{
		// Max of 350K file size
		public const int kMaxSize = 350 * 1024;

		#region properties
		protected string mOrgID = String.Empty;
		public string OrgID
		{
			get
			{
				return this.mOrgID;
			}

			set
			{
				this.mOrgID = value;
			}
		}

		protected Guid mAttachID = Guid.Empty;
		public Guid AttachID
		{
			get
			{
				return this.mAttachID;
			}

			set
			{
				this.mAttachID = value;
			}
		}

		protected string mName = String.Empty;
		public string Name
		{
			get
			{
				return this.mName;
			}

			set
			{
				this.mName = value;
			}
		}

		protected string mComments;
		public string Comments
		{
			get
			{
				return this.mComments;
			}

			set
			{
				this.mComments = value;
			}
		}

		protected eSurveyAttachmentType mType;
		public eSurveyAttachmentType Type
		{
			get
			{
				return this.mType;
			}

			set
			{
				this.mType = value;
			}
		}

		protected uint mFlags;
		public uint Flags
		{
			get
			{
				return this.mFlags;
			}

			set
			{
				this.mFlags = value;
			}
		}

		/// <summary>
		/// -1 means no external reference is set; FindIDByTypeExtID matches against this value.
		/// </summary>
		protected int mExtRefKey = -1;
		public int ExtRefKey
		{
			get
			{
				return this.mExtRefKey;
			}

			set
			{
				this.mExtRefKey = value;
			}
		}

		protected string mMimeType = String.Empty;
		public string MimeType
		{
			get
			{
				return this.mMimeType;
			}

			set
			{
				this.mMimeType = value;
			}
		}
		#endregion

		#region construction
		public SrvAttachHeader()
		{
		}
		#endregion

		#region statics
		/// <summary>
		/// inHeader is dereferenced here before the overload's null check, so this overload needs a
		/// non-null header.
		/// </summary>
		public static string GuessBestExtension(SrvAttachHeader inHeader, Survey inSurvey)
		{
			return GuessBestExtension(inHeader, inSurvey, inHeader.AttachID, inHeader.Type);
		}

		/// <summary>
		/// An extension is kept only when GuessType maps it back to inTypeToBe, and its case is
		/// kept as found. Example: header name "Map.XLS" with ExcelFile returns ".XLS". Header
		/// "a.txt" with Sound fails the first check, so the survey attachment's name is tried next,
		/// and failing that the result is ".wma". The result is never null, but it can be empty for
		/// types that have no default.
		/// </summary>
		public static string GuessBestExtension(SrvAttachHeader inHeader, Survey inSurvey, Guid inAttachID, eSurveyAttachmentType inTypeToBe)
		{
			string lWantedExt = null;
			string lExt = string.Empty;

			if (inHeader != null)
			{
				// Any exception from the name lookup is swallowed, so a bad name falls through to
				// the next source.
				try
				{
					lExt = Path.GetExtension(inHeader.Name);
					if (GuessType(lExt) == inTypeToBe)
					{
						lWantedExt = lExt;
					}
				}
				catch
				{
				}
			}

			// The survey attachment is consulted only when the header gave no matching extension.
			if ((lWantedExt == null) && (inSurvey != null))
			{
				try
				{
					Attachment lAttach = inSurvey.Attachments.GetAttachment(inAttachID);
					if (lAttach != null)
					{
						lExt = Path.GetExtension(lAttach.Name);
						if (GuessType(lExt) == inTypeToBe)
						{
							lWantedExt = lExt;
						}
					}
				}
				catch
				{
				}
			}

			if (lWantedExt == null)
			{
				// Types without a default, such as Picture, return an empty string here.
				lWantedExt = GetDefaultAttachment(inTypeToBe);
			}

			return lWantedExt;
		}
		#endregion

		#region methods used to be direct responsability of UI Form created class

		/// <summary>
		/// True only for the four location and subject store types; IsHiddenType also hides all
		/// four.
		/// </summary>
		public bool TypeHasExtRefNum
		{
			get
			{
				return ((this.Type == eSurveyAttachmentType.SubjectStore) ||
					(this.Type == eSurveyAttachmentType.LocationStore) ||
                    (this.Type == eSurveyAttachmentType.LocationStoreSqlLite) ||
                    (this.Type == eSurveyAttachmentType.SubjectStoreSqlLite));
			}
		}

		public bool HiddenType
		{
			get
			{
				return IsHiddenType(this.Type);
			}
		}

		public bool LogoType
		{
			get
			{
				return IsLogoType(this.Type);
			}
		}

		public static bool IsLogoType(eSurveyAttachmentType inType)
		{
			// Every logo type is also a picture type in IsPictureType.
			return ((inType == eSurveyAttachmentType.Logo) || (inType == eSurveyAttachmentType.LogoBG) || (inType == eSurveyAttachmentType.PCLogo));
		}

		public bool PictureType
		{
			get
			{
				return IsPictureType(this.Type);
			}
		}

		public static bool IsPictureType(eSurveyAttachmentType inType)
		{
			return ((inType == eSurveyAttachmentType.Logo) ||
				(inType == eSurveyAttachmentType.LogoBG) ||
				(inType == eSurveyAttachmentType.Picture) ||
				(inType == eSurveyAttachmentType.PCLogo));
		}

        /// <summary>
        /// Store types and logo types are hidden; Picture and the document and media types are not.
        /// </summary>
        public static bool IsHiddenType(eSurveyAttachmentType inType)
        {
            switch (inType)
            {
                case eSurveyAttachmentType.LocationStore:
                case eSurveyAttachmentType.SubjectStore:
                case eSurveyAttachmentType.LocationStoreSqlLite:
                case eSurveyAttachmentType.SubjectStoreSqlLite:
                case eSurveyAttachmentType.Logo:
                case eSurveyAttachmentType.LogoBG:
                case eSurveyAttachmentType.PCLogo:
                    return true;
            }
            return false;
		}

		/// <summary>
		/// Only Excel, HTML, Sound, Video and Word have a default; every other type yields an empty
		/// string.
		/// </summary>
		public static string GetDefaultAttachment(eSurveyAttachmentType inType)
		{
			string lDefaultExt = String.Empty;

			switch (inType)
			{
				case eSurveyAttachmentType.ExcelFile :
					lDefaultExt = ".xls";
					break;
				case eSurveyAttachmentType.HTML :
					lDefaultExt = ".html";
					break;
				case eSurveyAttachmentType.Sound :
					lDefaultExt = ".wma";
					break;
				case eSurveyAttachmentType.Video :
					lDefaultExt = ".wmv";
					break;
				case eSurveyAttachmentType.WordDoc :
					lDefaultExt = ".doc";
					break;
			}

			return lDefaultExt;
		}

		/// <summary>
		/// Starts as true, and only Video, Sound, WordDoc and ExcelFile turn it to false.
		/// </summary>
		public static bool DefaultDoNotCopy(eSurveyAttachmentType inType)
		{
			bool lDoNotCopy = true;

			switch (inType)
			{
				case eSurveyAttachmentType.Video :
				case eSurveyAttachmentType.Sound :
				case eSurveyAttachmentType.WordDoc :
				case eSurveyAttachmentType.ExcelFile :
					lDoNotCopy = false;
					break;
			}
			
			return lDoNotCopy;
		}
        
        /// <summary>
        /// Trim and ToUpper make the match case-insensitive, so " .Png " gives Picture. The leading
        /// dot is needed, as returned by Path.GetExtension: "jpg" without a dot gives Unknown.
        /// Null, blank or unlisted extensions also give Unknown.
        /// </summary>
        public static eSurveyAttachmentType GuessType(string inExt)
		{
			eSurveyAttachmentType lReturn = eSurveyAttachmentType.Unknown;

			if (inExt != null)
			{
				inExt = inExt.Trim().ToUpper();
				if (inExt != String.Empty)
				{
					switch (inExt)
					{
						case ".JPEG":
						case ".JPG":
						case ".BMP":
						case ".GIF":
						case ".PNG":
							lReturn = eSurveyAttachmentType.Picture;
							break;
						case ".MP3":
						case ".WAV":
						case ".WMA":
							lReturn = eSurveyAttachmentType.Sound;
							break;
						case ".WMV":
						case ".MPG":
						case ".MPEG":
							lReturn = eSurveyAttachmentType.Video;
							break;
						case ".HTM":
						case ".HTML":
							lReturn = eSurveyAttachmentType.HTML;
							break;
						case ".RTF":
						case ".TXT":
						case ".WRI":
						case ".DOC":
						case ".DOCX":
							lReturn = eSurveyAttachmentType.WordDoc;
							break;
						case ".XLS":
						case ".XLSX":
							lReturn = eSurveyAttachmentType.ExcelFile;
							break;
						case ".DLL":
							lReturn = eSurveyAttachmentType.ExtensionDLL;
							break;
					}
				}
			}

			return lReturn;
		}
		#endregion

		#region Flags
		/// <summary>
		/// Bit 0x1 of mFlags; assigning Flags directly overwrites this bit as well.
		/// </summary>
		[CodeGen()]
		public bool DoNotCopy 
		{
			get
			{
				return Utils.IsFlagSet(this.mFlags, 1u);
			}
			set
			{
				Utils.UpdateFlags(ref this.mFlags, 1u, value);
			}
		}

		/// <summary>
		/// Bit 0x2 of mFlags, sharing the same word as DoNotCopy.
		/// </summary>
		[CodeGen()]
		public bool NotVisible 
		{
			get
			{
				return Utils.IsFlagSet(this.mFlags, 2u);
			}
			set
			{
				Utils.UpdateFlags(ref this.mFlags, 2u, value);
			}
		}
		#endregion

		#region ColumnData

		/// <summary>
		/// Index order matches sTypes and sNames. A value of the wrong type is ignored but still
		/// reports success; only an index outside 0–7 returns false.
		/// </summary>
		internal override bool SetColumnData(int inIdx, object inData)
		{
			bool lWorked = true;
			switch (inIdx)
			{
				case 0 :
					if (inData is string)
					{
						this.OrgID = (string)inData;
					}
					break;
				case 1 :
					if (inData is Guid)
					{
						this.AttachID = (Guid)inData;
					}
					break;
				case 2 :
					if (inData is string)
					{
						this.Name = (string)inData;
					}
					break;
				case 3 :
					if (inData is string)
					{
						this.Comments = (string)inData;
					}
					break;
				case 4 :
					if (inData is int)
					{
						// The enum is stored as its int value.
						this.Type = (eSurveyAttachmentType)(int)inData;
					}
					break;
				case 5 :
					if ((inData is int) || (inData is uint))
					{
						// Convert.ToUInt32 throws OverflowException for a negative int.
						this.Flags = Convert.ToUInt32(inData);
					}
					break;
				case 6 :
					if ((inData is int) || (inData is uint))
					{
						// Writes the field directly; a uint above Int32.MaxValue makes
						// Convert.ToInt32 throw OverflowException.
						this.mExtRefKey = Convert.ToInt32(inData);
					}
					break;
				case 7 :
					if (inData is string)
					{
						this.MimeType = (string)inData;
					}
					break;
				default :
					lWorked = false;
					break;
			}

			return lWorked;
		}

		internal override object GetColumnData(int inIdx)
		{
			object lReturnData = null;
			switch (inIdx)
			{
				case 0 :
					lReturnData = this.OrgID;
					break;
				case 1 :
					lReturnData = this.AttachID;
					break;
				case 2 :
					lReturnData = this.Name;
					break;
				case 3 :
					lReturnData = this.Comments;
					break;
				case 4 :
					lReturnData = (int)this.Type;
					break;
				case 5 :
					lReturnData = this.Flags;
					break;
				case 6 :
					lReturnData = this.mExtRefKey;
					break;
				case 7 :
					// A null or empty MimeType is written as DBNull.Value, so the column holds no
					// value rather than an empty string.
					lReturnData = (this.MimeType != null && this.MimeType != string.Empty) ? this.MimeType : DBNull.Value as object;
					break;
			}

			return lReturnData;
		}

		internal override int GetNumOfCols()
		{
			// The column count comes from sTypes, which is 8.
			return sTypes.Length;
		}

		internal override string GetColumnName(int inIdx)
		{
			return sNames[inIdx];
		}

		internal override Type GetColumnType(int inIdx)
		{
			return sTypes[inIdx];
		}
		#endregion

		#region static stuff
		/// <summary>
		/// Entry i gives the column type for switch case i.
		/// </summary>
		private static Type[] sTypes = new Type[] {
			typeof(string), // OrgID
			typeof(Guid), // AttachID
			typeof(string), // Name
			typeof(string), // Comments
			typeof(int), // Type
			typeof(int), // Flags
			typeof(int), // ExtRefKey
			typeof(string), // MimeType
		};

		/// <summary>
		/// These are the table column names; column 1 is "AttachmentID", not the property name.
		/// </summary>
		private static string[] sNames = new string[] {
			"OrgID", 
			"AttachmentID",
			"Name",
			"Comments",
			"Type",
			"Flags",
			"ExtRefKey",
            "MimeType"};

		#endregion
	}

	/// <summary>
	/// The collection is stored in the "SrvAttachHeader" table, and CreateNewObject supplies the
	/// instance for each loaded row.
	/// </summary>
	public class SrvAttachHeaders : SurveyObjectCollection
	{
		public static string sTableName = "SrvAttachHeader";

		#region construction
		public SrvAttachHeaders()
		{
		}
		#endregion

		#region overrides
		protected override string GetTableName()
		{
			return sTableName;
		}

		protected override SurveyObject CreateNewObject()
		{
			return new SrvAttachHeader();
		}
		#endregion

		#region collection stuff
		/// <summary>
		/// Appends a blank header and returns it so the caller can fill it in place.
		/// </summary>
		public SrvAttachHeader AddNew()
		{
			SrvAttachHeader lAtchHeader = new SrvAttachHeader();
			this.Add(lAtchHeader);
			return lAtchHeader;
		}
		
		public void Add(SrvAttachHeader inAtcHdr)
		{
			this.List.Add(inAtcHdr);
		}

		/// <summary>
		/// Rejects indexes outside 0..Count-1 with IndexOutOfRangeException before removing.
		/// </summary>
		public void Remove(int index)
		{
			// Check to see if there is a header at the supplied index.
			if(index > this.Count-1 || index < 0)
			{
				throw new IndexOutOfRangeException("SrvAttachmentHeader does not exist");
			}
			else
			{
				this.List.RemoveAt(index);
			}
		}
		
		/// <summary>
		/// Returns a new array in list order; the array is empty when no header has the type.
		/// </summary>
		public SrvAttachHeader[] GetAllByType(eSurveyAttachmentType inType)
		{
			List<SrvAttachHeader> lList = new List<SrvAttachHeader>();

			for (int i = 0; i < this.List.Count; i++)
			{
				if (((SrvAttachHeader)this.List[i]).Type == inType)
				{
					lList.Add((SrvAttachHeader)this.List[i]);
				}
			}
			return lList.ToArray();
		}

		/// <summary>
		/// Returns the AttachID of the first header that matches both type and ExtRefKey, or
		/// Guid.Empty when none does.
		/// </summary>
		public Guid FindIDByTypeExtID(eSurveyAttachmentType inType, int inExtID)
		{
			SrvAttachHeader lHeader = null;

			for (int i = 0; (lHeader == null) && (i < this.List.Count); i++)
			{
				if ((((SrvAttachHeader)this.List[i]).Type == inType) &&
					(((SrvAttachHeader)this.List[i]).ExtRefKey == inExtID))
				{
					lHeader = (SrvAttachHeader)this.List[i];
				}
			}

			if (lHeader == null)
			{
				return Guid.Empty;
			}

			return lHeader.AttachID;
		}

		/// <summary>
		/// Only the query is trimmed, not the stored names, and the comparison ignores case. A null
		/// query matches a null Name. Returns the first index found, or -1.
		/// </summary>
		public int FindByName(string inName)
		{
			int lIndex = -1;

			inName = inName != null ? inName.Trim() : null;
			for (int i = 0; (lIndex == -1) && (i < this.List.Count); i++)
			{
				if (String.Compare(((SrvAttachHeader)this.List[i]).Name, inName, true) == 0)
				{
					lIndex = i;
				}
			}

			return lIndex;
		}

		/// <summary>
		/// Returns the first index whose AttachID equals inAttachID, or -1.
		/// </summary>
		public int FindByID(Guid inAttachID)
		{
			int lIndex = -1;

			for (int i = 0; (lIndex == -1) && (i < this.List.Count); i++)
			{
				if (((SrvAttachHeader)this.List[i]).AttachID == inAttachID)
				{
					lIndex = i;
				}
			}

			return lIndex;
		}

		public SrvAttachHeader this[int index]
		{
			get
			{
				return (SrvAttachHeader)this.List[index];
			}
		}
		#endregion
	}
}
