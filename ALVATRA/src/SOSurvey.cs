/*
 * Holds a survey's STG survey GUID, project GUID, version, template ID and a flag word. The two
 * boolean properties read and update single bits of mFlags through Utils, so assigning Flags
 * replaces both at once. GetSOSurvey copies every field from a survey wire, and ToString returns
 * the STG survey GUID.
 */
using System;
using System.Runtime.InteropServices;

using SOServices.Services.SOMain;

namespace ALVATRA
{
	public class SOSurvey
	{
		private int mFlags = 0;
		private Guid mSTGSurveyID = Guid.Empty;
		private int mVersion = -1;
		private int mSurveyTemplateID = -1;
		private Guid mProjectID = Guid.Empty;

		public SOSurvey() { }

		public SOSurvey(Guid inSTGSurveyID, Guid inProjectID)
		{
			SetSTGSurveyID(inSTGSurveyID);
			SetProjectID(inProjectID);
		}

		public Guid STGSurveyID {get{return mSTGSurveyID;}}
		public int Version {get{return mVersion;} set{mVersion = value;}}
		public int SurveyTemplateID {get{return mSurveyTemplateID;} set{mSurveyTemplateID = value;}}
		public Guid ProjectID {get{return mProjectID;} set {mProjectID = value;}}
		public int Flags {get {return mFlags;} set{mFlags = value;}}

		public bool HasNonDefaultRights 
		{
			get {return Utils.IsFlagSet(mFlags,(int)ALVATRA.eSOSurveyFlags.HasNonDefaultRights);}
			set {Utils.UpdateFlags(ref mFlags,(int)ALVATRA.eSOSurveyFlags.HasNonDefaultRights, value);}
		}
		public bool HasNonDefaultAssigments
		{
			get {return Utils.IsFlagSet(mFlags,(int)ALVATRA.eSOSurveyFlags.HasNonDefaultAssignments);}
			set {Utils.UpdateFlags(ref mFlags,(int)ALVATRA.eSOSurveyFlags.HasNonDefaultAssignments, value);}
		}

		internal void SetSTGSurveyID(Guid inSTGSurveyID)
		{
			mSTGSurveyID = inSTGSurveyID;
		}

		internal void SetProjectID(Guid inProjectID)
		{
			mProjectID = inProjectID;
		}

		
		#region Internal		
		
		/// <summary>
		/// STGSurveyID has no public setter, so the internal setter is used to copy it from the
		/// wire.
		/// </summary>
		internal static SOSurvey GetSOSurvey(SOSurveyWire inSOSurvey)
		{
			SOSurvey oNewSOSurvey = new SOSurvey();
			oNewSOSurvey.SetSTGSurveyID(inSOSurvey.STGSurveyID);
			oNewSOSurvey.Version = inSOSurvey.Version;
			oNewSOSurvey.SurveyTemplateID = inSOSurvey.SurveyTemplateID;
			oNewSOSurvey.SetProjectID(inSOSurvey.ProjectID);
			oNewSOSurvey.Flags = inSOSurvey.Flags;
			return oNewSOSurvey;
		}

		#endregion
		
		public override string ToString()
		{
			return STGSurveyID.ToString();
		}

	}
}
