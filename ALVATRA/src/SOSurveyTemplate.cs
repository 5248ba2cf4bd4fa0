/*
 * Describes a survey template: an ID, a name, two property strings and a project ID.
 * GetSOSurveyTemplate builds an instance from SOSurveyTemplateWire; no conversion back is shown.
 * The ID is read-only and is set only through the internal SetID.
 */
using System;

namespace ALVATRA
{
	/// <summary>
	/// Summary description for SOSurveyTemplate.
	/// </summary>
	public class SOSurveyTemplate
	{
		public SOSurveyTemplate()
		{
		}

		#region private members
		/// <summary>
		/// -1 until SetID runs, which GetSOSurveyTemplate does.
		/// </summary>
		private int mID = -1;
		private string mName = string.Empty;
		private string mTransformationProperties = string.Empty;
		private string mConfigurationProperties = string.Empty;

		private Guid mProjectID = Guid.Empty;

		#endregion

		#region public properties
		public int ID
		{
			get{ return mID; }
		}

		public string Name
		{
			get{ return mName; }
			set{ mName = value; }
		}

		public string TransformationProperties
		{
			get{ return mTransformationProperties; }
			set{ mTransformationProperties = value; }
		}

		public string ConfigurationProperties
		{
			get{ return mConfigurationProperties; }
			set{ mConfigurationProperties = value; }
		}

		public Guid ProjectID
		{
			get{ return mProjectID; }
			set{ mProjectID = value; }
		}

		#endregion

		#region internal methods
		internal void SetID(int inID)
		{
			mID = inID;
		}
		#endregion


		#region static methods
		/// <summary>
		/// Copies all five wire fields, setting the ID through SetID because the ID property has no
		/// setter.
		/// </summary>
		internal static SOSurveyTemplate GetSOSurveyTemplate(SOServices.Services.SOMain.SOSurveyTemplateWire inSOSurveyTemplate)
		{
			SOSurveyTemplate lSOSurveyTemplate = new SOSurveyTemplate();

			lSOSurveyTemplate.SetID( inSOSurveyTemplate.ID );
			lSOSurveyTemplate.Name = inSOSurveyTemplate.Name;
			lSOSurveyTemplate.TransformationProperties = inSOSurveyTemplate.TransformationProperties;
			lSOSurveyTemplate.ConfigurationProperties = inSOSurveyTemplate.ConfigurationProperties;
			lSOSurveyTemplate.ProjectID = inSOSurveyTemplate.ProjectID;
	
			return lSOSurveyTemplate;
		}
		#endregion


		#region override object methods
		/// <summary>
		/// Returns the name, which is an empty string by default.
		/// </summary>
		public override string ToString()
		{
			return mName;
		}

		#endregion
	}
}
