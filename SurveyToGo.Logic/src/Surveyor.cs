/*
 * Holds a surveyor's ID, organization ID, name and user ID, and exposes them as four indexed table
 * columns. The XML element names are "Surveyor" and "Surveyors".
 */
using System;

namespace SurveyToGo.Logic
{
	///
	///Brief:
	///Represents a Surveyor
	///
	public class Surveyor : SurveyObject
	{
		/// <summary>
		/// Must equal the length of sTypes and sNames.
		/// </summary>
		private const int sNumOfCols = 4;

		#region Variables
		protected Guid mID;
		public string mOrganizationID;
		public string mName;
		public string mUserID;
		#endregion

		#region Accessors
		public Guid ID
		{
			get
			{
				return this.mID;
			}

			set
			{
				this.mID = value;
			}
		}
		#endregion

		#region Construction
		///
		///
		///Brief:
		///Default construction of a Surveyor object.
		///
		public Surveyor()
		{
			this.mID = System.Guid.Empty;
			// The organization ID is kept as a string, defaulting to the text form of Guid.Empty.
			this.mOrganizationID = Guid.Empty.ToString();
			this.mName = String.Empty;
			this.mUserID = String.Empty;
		}

		///
		///
		///Brief:
		///Construction of a Surveyor object with the values provided
		///in the parameters.
		///
		///Parameters:
		///Name				The username of the logged in user.
		///OrganizationID 	The organization ID of the Surveyor.
		///UserID			The userID of the logged in user.
		///
		public Surveyor(string inName, string inOrgID, string inUserID)
		{
			// The defaults are set and then overwritten by the arguments; null arguments are
			// stored as null.
			this.mID = System.Guid.Empty;
			this.mOrganizationID = Guid.Empty.ToString();
			this.mName = String.Empty;
			this.mUserID = String.Empty;
			this.mName = inName;
			this.mOrganizationID = inOrgID;
			this.mUserID = inUserID;
		}
		#endregion

		internal override string GetXMLObjectName()
		{
			return "Surveyor";
		}

		internal override string GetXMLObjectCollectionName()
		{
			return "Surveyors";
		}

		#region ColumnData
		internal override object GetColumnData(int inIdx)
		{
			object lReturnData = null;
			switch (inIdx)
			{
				case 0 :
					lReturnData = this.ID;
					break;
				case 1 :
					lReturnData = this.mOrganizationID;
					break;
				case 2 :
					lReturnData = this.mName;
					break;
				case 3 :
					lReturnData = this.mUserID;
					break;
			}

			return lReturnData;
		}

		/// <summary>
		/// Direct casts: a value of the wrong type throws InvalidCastException, and a null for
		/// column 0 throws when it is unboxed to Guid. The string columns accept null.
		/// </summary>
		internal override bool SetColumnData(int inIdx, object inData)
		{
			bool lWorked = true;
			switch (inIdx)
			{
				case 0 :
					this.ID = (Guid)inData;
					break;
				case 1 :
					this.mOrganizationID = (string)inData;
					break;
				case 2 :
					this.mName = (string)inData;
					break;
				case 3 :
					this.mUserID = (string)inData;
					break;
				default :
					lWorked = false;
					break;
			}

			return lWorked;
		}

		internal override int GetNumOfCols()
		{
			return sNumOfCols;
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
		/// Entry i gives the type for switch case i.
		/// </summary>
		private static Type[] sTypes = new Type[] {
                                          typeof(Guid), // SurveyorID
                                          typeof(string), // OrgID
                                          typeof(string), // Name
                                          typeof(string), // UserID
                                          };

		/// <summary>
		/// The column names differ from the fields: "SurveyorID", "OrgId" and "SurveyorName".
		/// </summary>
		private static string[] sNames = new string[] {
                                           "SurveyorID", 
                                           "OrgId", 
                                           "SurveyorName", 
                                           "UserID",
                                           };
		#endregion
	
	}
}
