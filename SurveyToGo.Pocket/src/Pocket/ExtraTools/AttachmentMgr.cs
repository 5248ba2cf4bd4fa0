/*
 * Keeps local copies of survey attachments as files in an Attachments folder under the application
 * directory and fetches them from the web service when they are first asked for. Init empties both
 * caches and deletes every stored .atc file, so nothing survives between runs. A lookup by type
 * and external reference number first turns that pair into an attachment ID and caches it. The
 * lookup by ID then finds a local file, replacing it when the service sends a newer version.
 * Update empties both caches, so the next request checks versions again. Failures give an empty
 * path and are reported through the message delegate passed to Init.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using static SurveyToGo.WebServices.Clients;
using SurveyToGo.WebServices.Services.Clients;

namespace SurveyToGo.Pocket.ExtraTools
{
	public class AttachmentMgr
	{
		#region Member Variables
		/// <summary>
		/// Matches every stored file for one attachment ID, whatever its version or extension
		/// suffix, as written by kNewFileNameFormat.
		/// </summary>
		private const string kSearchAttachIDFormat = "{0}_*.atc*";
		/// <summary>
		/// Builds "{id}_{version}.atc{ext}". LoadAttachmet reads the version back from the text
		/// between the underscore and ".atc".
		/// </summary>
		private const string kNewFileNameFormat = "{0}_{1}.atc{2}";
		private static readonly string kDefAttachPath = Path.Combine("PCEmulator", "Attachments");
		/// <summary>
		/// Key into mAttachmentHdrs: the type's enum name and the external reference number joined
		/// by an underscore.
		/// </summary>
		private const string kAttachHeaderKeyFormat = @"{0}_{1}";

		private class AttachInfo
		{
			public string FileName;
			public Guid AttachID;
			public int Version;

			public AttachInfo(string inFileName, Guid inAttachId, int inVersion)
			{
				FileName = inFileName;
				AttachID = inAttachId;
				Version = inVersion;
			}
		}

		/// <summary>
		/// Attachment ID to local file and version. An entry is returned as is until Init or Update
		/// clears it.
		/// </summary>
		private Dictionary<Guid, AttachInfo> mAttachInfo = new Dictionary<Guid, AttachInfo>();
		/// <summary>
		/// Header key to attachment ID, filled by LoadAttachmetByType.
		/// </summary>
		private Dictionary<string, Guid> mAttachmentHdrs = new Dictionary<string, Guid>();
		private string mAttachPath;

		#endregion

		public AttachmentMgr()
		{
		}

		#region Properties

		public event AttachmentChangedHandler Added;
		public event AttachmentChangedHandler Removed;
		public event AttachmentChangedHandler Changed;

		public delegate void EmulatorDoMessageDelegate(string Message);

		private void DoMessage(string inString)
		{
			if(mMessageDele != null)
			{
				mMessageDele(inString);
			}
		}

		private EmulatorDoMessageDelegate mMessageDele;


		private static AttachmentMgr sThis = null;

		/// <summary>
		/// Created on first access; every caller shares this one instance.
		/// </summary>
		public static AttachmentMgr Manager
		{
			get
			{
				if(sThis == null)
				{
					sThis = new AttachmentMgr();
				}
				return sThis;
			}
		}

		#endregion


		#region Initialization Methods

		/// <summary>
		/// Must run before any GetAttachment call, because it sets mAttachPath, which the file
		/// search and the write both use.
		/// </summary>
		public void Init(EmulatorDoMessageDelegate inDele)
		{
			mMessageDele = inDele;
			mAttachPath = Path.Combine(GenInfo.AppDir, kDefAttachPath);
			DoMessage("Attachments are in path: " + mAttachPath);

			if (!Directory.Exists(mAttachPath))
			{
				Directory.CreateDirectory(mAttachPath);
			}
			mAttachInfo.Clear();
			mAttachmentHdrs.Clear();
			//Clear the attachment files
			string[] fileNames = System.IO.Directory.GetFiles(mAttachPath, "*.atc");
			foreach (string tFile in fileNames)
			{
				File.Delete(tFile);
			}
			// Also removes stored files that have an extension after ".atc".
			fileNames = System.IO.Directory.GetFiles(mAttachPath, "*.atc.*");
			foreach (string tFile in fileNames)
			{
				File.Delete(tFile);
			}
		}

		#endregion

		#region Get Attachment Methods

		/// <summary>
		/// Returns the local file path, or an empty string when no ID is found for the pair or the
		/// file can't be loaded.
		/// </summary>
		public string GetAttachment(eSurveyAttachmentType inType, int inID, SurveyToGo.Logic.Survey inSurvey)
		{
			string retVal = string.Empty;
			bool goOn = true;

			string tKey = string.Format(kAttachHeaderKeyFormat, inType, inID);
			if(!mAttachmentHdrs.ContainsKey(tKey))
			{
				goOn = LoadAttachmetByType(inType, inID, inSurvey);
			}

			if(goOn)
			{
				retVal = GetAttachment(mAttachmentHdrs[tKey], inSurvey);
			}
			return retVal;
		}

		public string GetAttachment(Guid inAttachID, SurveyToGo.Logic.Survey inSurvey)
		{
			string retVal = string.Empty;
			AttachInfo info = null;
			string tOut = string.Empty;
			bool goOn = true;

			// Only IDs not yet cached go to the service.
			if (!mAttachInfo.ContainsKey(inAttachID))
			{
				if (!LoadAttachmet(inAttachID, inSurvey, out tOut))
				{
					goOn = false;
				}
			}

			if (goOn)
			{
				info = mAttachInfo[inAttachID];
				retVal = info.FileName;
			}

			return retVal;
		}


		#endregion

		#region update attach methods
		
		/// <summary>
		/// In emulator mode the attachments are loaded when a survey asks for them (LoadAttachmet),
		/// not kept from the survey sync: the sync lists none of them.
		/// </summary>
		public ItemVerInfo[] GetCurrentAttachmentInfo()
		{
			return new ItemVerInfo[0];
		}

		/// <summary>
		/// In emulator mode the package's attachments are not kept (see GetCurrentAttachmentInfo):
		/// those loaded before are dropped, so that the next use loads their newest version.
		/// </summary>
		public void Update(DataSet inPackageDS)
		{
			mAttachInfo.Clear();
			mAttachmentHdrs.Clear();
		}

		internal bool HandleFiles(ItemRemovingInfo[] inRemoveInfos, Dictionary<Guid, TransferItemInfo> inAttachmentTable)
		{
			throw new Exception("The method or operation is not implemented in emulator mode.");
		}

		#endregion  //update attach methods

		#region Attach File Methods

		/// <summary>
		/// Sends the version found on disk (-1 when there is none) and gets the service's version
		/// back in tAttachVersionOnTD. A null buffer keeps the local file; otherwise that file is
		/// replaced. Returns false and sets outErrors when there is neither or when a call throws.
		/// </summary>
		private bool LoadAttachmet(Guid inAttachmentID, SurveyToGo.Logic.Survey inSurvey, out String outErrors)
		{
			bool retVal = false;
			int tAttachVersionOnPC = -1;
			int tAttachVersionOnTD = -1;
			FileInfo tFileInfo = null;

			byte[] buffer = null;
			string fileName;
			outErrors = string.Empty;

			try
			{
				//Get what we have on the PC
				string[] tAttachCurIDFiles;
				string tAttchCurIDWithFileArg = String.Format(kSearchAttachIDFormat, inAttachmentID);

				tAttachCurIDFiles = Directory.GetFiles(mAttachPath, tAttchCurIDWithFileArg, SearchOption.TopDirectoryOnly);

				if (tAttachCurIDFiles != null && tAttachCurIDFiles.Length > 0)
				{
					//Get the version
					tFileInfo = new FileInfo(tAttachCurIDFiles[0]);
					string[] parts = tFileInfo.Name.Split('_');
					tAttachVersionOnPC = int.Parse(parts[1].Substring(0, parts[1].IndexOf(".atc")));
				}

				buffer = Service.GetSurveyAttachmentWithVersion(inAttachmentID, 4, tAttachVersionOnPC, ref tAttachVersionOnTD);

				if (buffer == null)
				{
					if (tFileInfo != null && tFileInfo.Exists)
					{
						mAttachInfo.Add(inAttachmentID, new AttachInfo(tFileInfo.FullName, inAttachmentID, tAttachVersionOnPC));
						retVal = true;
					}
					else
					{
						outErrors = "Attachment does not exist";
					}
				}
				else
				{
					if (tFileInfo != null && tFileInfo.Exists)
					{
						// Deleting the old file first leaves one file per ID, so the next search
						// finds the current version.
						tFileInfo.Delete();
						tFileInfo = null;
					}

					//Guess the extention
					eSurveyAttachmentType tAttachType = eSurveyAttachmentType.Unknown;
					// A failed type lookup is ignored: the type stays Unknown and an extension is
					// still guessed.
					try
					{
						int tTempInt = Service.GetAttachmentTypeByID(inAttachmentID);
						if (tTempInt > 0)
						{
							tAttachType = (eSurveyAttachmentType)tTempInt;
						}
					}
					catch {}
					string tExt = SrvAttachHeader.GuessBestExtension(null, inSurvey, inAttachmentID, tAttachType);

					//Finish the part for making the fileName ...
					fileName = Path.Combine(mAttachPath, String.Format(kNewFileNameFormat, inAttachmentID, tAttachVersionOnTD, tExt));

					File.WriteAllBytes(fileName, buffer);

					mAttachInfo.Add(inAttachmentID, new AttachInfo(fileName, inAttachmentID, tAttachVersionOnTD));
					retVal = true;
				}
			}
			catch (Exception ex)
			{
				DoMessage("LoadAttachment failed: " + ex.ToString());
				outErrors = ex.ToString();
			}

			return retVal;
		}

		/// <summary>
		/// When the service returns Guid.Empty, nothing is cached and the next request asks again.
		/// </summary>
		private bool LoadAttachmetByType(eSurveyAttachmentType inType, int inExtRefNum, SurveyToGo.Logic.Survey inSurvey)
		{
			bool retVal = false;
			Guid tAttachId = Guid.Empty;

			try
			{
				tAttachId = Service.GetSurveyAttachmentIDByExtRefNum((int)inType, inExtRefNum);
				if (tAttachId != Guid.Empty)
				{
					mAttachmentHdrs.Add(String.Format(kAttachHeaderKeyFormat, inType, inExtRefNum), tAttachId);
					retVal = true;
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
				DoMessage("LoadAttachmetByType failed: " + ex.ToString());
			}
			return retVal;
		}

		internal void RemoveFiles(ItemRemovingInfo[] removingInfos)
		{
		}
		#endregion
    }
}
