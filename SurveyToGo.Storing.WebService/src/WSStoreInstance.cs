/*
 * Represents one instance of a survey stored through the web service, with header metadata held
 * locally and the instance data as a DataSet fetched lazily. Reading Data loads it through
 * GetInstance. Assigning Data saves it, creating the instance on the server first if needed and
 * deleting that new instance again when the save fails. The attribute setters change the header
 * and send the active, sealed and deployment flags in one call, and failures become authorization,
 * login or generic exceptions according to the auth header.
 */
using System;
using System.Data;
using System.Xml;

using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Storing.WebService
{
	public class WSStoreInstance : WSStoreBase, ISurveyStoreInstance
	{
		protected InstanceHeader mHeader;
		protected WSStoreSurvey mSurvey;
		/// <summary>
		/// True once the server holds the instance; set by the header constructor and by Create,
		/// and cleared by Delete.
		/// </summary>
		protected bool mCreated = false;
		protected bool mLoaded = false;
		protected DataSet mData = new DataSet("Instance");

		/// <summary>
		/// A new instance exists only locally until Create runs or Data is assigned.
		/// </summary>
		public WSStoreInstance(string inName, WSStoreSurvey inSurvey, WSStoreBase inBase) : base(inBase)
		{
			mSurvey = inSurvey;

			mHeader = new InstanceHeader();
			mHeader.InstanceName = inName;
		}

		public WSStoreInstance(InstanceHeader inHeader, WSStoreSurvey inSurvey, WSStoreBase inBase) : base(inBase)
		{
			mHeader = inHeader;
			mSurvey = inSurvey;
			mCreated = true;
		}

		#region ISurveyStoreInstance Members

		public InstanceHeader Header
		{
			get
			{
				return mHeader;
			}

			set
			{
				mHeader = value;
			}
		}

		public string Name
		{
			get
			{
				return mHeader.InstanceName;
			}
			set
			{
				// Loads content first; the rename changes only the local header and makes no
				// service call.
				if (!mLoaded)
					LoadContent();

				mHeader.InstanceName = value;
			}
		}

		public string Description
		{
			get
			{
				return mHeader.Description;
			}
		}

		public uint Deployement
		{
			get
			{
				return mHeader.Deployement;
			}
		}

		public bool IsSealed
		{
			get
			{
				return mHeader.Sealed;
			}
		}

		public DateTime TimeCreated
		{
			get
			{
				return mHeader.TimeCreated;
			}
		}

		public bool IsActive
		{
			get
			{
				return mHeader.Active;
			}
		}

		public bool IsActiveOn(SurveyToGo.Logic.eClientTypes inClientType)
		{
			// Deployement is a bit mask; for example, a mask of 0b0101 and a client type of 0b0100
			// give a nonzero result, so the instance is active on that client.
			return ((Deployement & (uint)inClientType) != 0);
		}

		public bool Deleted
		{
			get
			{
				return mSurvey.Deleted;
			}
		}

		public decimal ID
		{
			get
			{
				return mHeader.InstanceID;
			}
		}

		public DataSet Data
		{
			get
			{
				if (!mLoaded)
					LoadContent();

				return mData;
			}
			set
			{
				mData = value;
				SaveContent();
			}
		}
		
		protected void LoadContent()
		{
			// A null DataSet means failure.
			DataSet ds = WebService.GetInstance(this.ID);
			if (ds != null)
			{
				mData = ds;
				mLoaded = true;
			}
			else
			{
				if (AuthInfoHeader.NotAuthorized)
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				else if (AuthInfoHeader.NotLoggedin)
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				else
					throw new Exception("Unable to load instance");
			}
		}

		public void Delete()
		{
			if (WebService.DeleteInstance(mSurvey.ID, ID))
			{
				mCreated = false;
				mSurvey.RemoveInstance(this);
			}
			else
			{
				if (AuthInfoHeader.NotAuthorized)
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				else if (AuthInfoHeader.NotLoggedin)
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				else
					throw new Exception("Unable to delete survey!");
			}
		}

		public void Create()
		{
			// Wraps the header in a one-instance collection so it reaches the service in the
			// DataSet layout that Instances produces; a returned ID of -1 means failure.
			Instances instances = new Instances(mSurvey.ID, mSurvey.Deleted);
			instances.Add(Instance.NewFromHeader(mHeader));

			DataSet ds = new DataSet();
			instances.SaveToDataSet(ref ds);

			mHeader.InstanceID = WebService.SetInstance(this.mSurvey.ID, ds);
			if (this.ID != -1)
			{
				// Counts as loaded only if mData already has tables, for example when data was
				// assigned before creation.
				mLoaded = mData.Tables.Count > 0;
				mCreated = true;
				mSurvey.UpdateHeaders(this);
			}
			else
			{
				//we have an error
				if (AuthInfoHeader.NotAuthorized)
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				else if (AuthInfoHeader.NotLoggedin)
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				else
					throw new InstanceCreationException();
			}
		}

		protected void SaveContent()
		{
			// Records whether this call created the instance, so a failed save can delete it
			// again.
			bool created = !mCreated;
			if (created)
				Create();

			// Runs after Create so that the saved data carries the newly assigned instance ID.
			UpdateData();

			try
			{
				decimal newID = WebService.SetInstance(this.mSurvey.ID, mData);
				if (newID != -1)
				{
					mLoaded = true;
				}
				else
				{
					if (AuthInfoHeader.NotAuthorized)
						throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
					else if (AuthInfoHeader.NotLoggedin)
						throw new WebServices.NotLoggedinException();
					else
					{
						if (created)
							Delete();
						throw new Exception("Unable to save instance");
					}
				}
			}
			catch(Exception e)
			{
				if (created)
					Delete();
				throw e;
			}
		}

		protected void UpdateData()
		{
			// Reads the instances from mData, stamps the header's ID on the first one, rebuilds
			// mData and copies its description back into the header; mData must hold at least one
			// instance.
			Instances instances = new Instances();

			instances.LoadFromDataSet(mData, true);
			instances[0].InstanceID = mHeader.InstanceID; //just update the key, attributes are still fresh
			mData = new DataSet("Instance");
			instances.SaveToDataSet(ref mData);
			mHeader.Description = instances[0].Description;
		}

		public void SaveToFile(string inFullPath)
		{
			if (!mCreated)
				Create();
			if (!mLoaded)
				LoadContent();
			
			UpdateData();

			// A fixed en-US culture keeps number and date formats in the XML the same on every
			// machine.
			Data.Locale = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

			XmlTextWriter writer = new XmlTextWriter(inFullPath, System.Text.Encoding.Unicode);
			// Disposing the base stream closes the file after writing; the schema is included so
			// the file can be read back with its column types.
			using (writer.BaseStream)
			{
				writer.Formatting = Formatting.Indented;

				Data.WriteXml(writer, XmlWriteMode.WriteSchema);
			}
		}

		public void SetActiveOn(SurveyToGo.Logic.eClientTypes inClientType, bool inActive)
		{
			if (IsActiveOn(inClientType) != inActive)
			{
				// For example, deployment 0b0001 with type 0b0100 enabled becomes 0b0101, and
				// disabling clears only that bit; the service is called only when the state
				// changes.
				if (inActive)
					mHeader.Deployement |= (uint)inClientType;
				else
					mHeader.Deployement &= ~(uint)inClientType;

				UpdateInstanceAttrib();
			}
		}

		public void SetActive(bool inActive)
		{
			mHeader.Active = inActive;
			//if we activate the instance, we make sure it is sealed too 
			if (inActive)
				mHeader.Sealed = true;

			UpdateInstanceAttrib();
		}

		public void SetSeal(bool inSeal)
		{
			mHeader.Sealed = inSeal;

			UpdateInstanceAttrib();
		}

		/// <summary>
		/// All three attributes are sent together, so each setter also resends the current values
		/// of the other two.
		/// </summary>
		protected void UpdateInstanceAttrib()
		{
			InstanceAttribs attribs = new InstanceAttribs();

			attribs.Active = this.IsActive;
			attribs.Deployment = this.Deployement;
			attribs.Sealed = this.IsSealed;

			if (!WebService.SetInstanceAttribs(this.ID, attribs))
			{
				//we have a problem
				if (AuthInfoHeader.NotAuthorized)
					throw new WebServices.AuthFailedException(AuthInfoHeader.ErrorMessage);
				else if (AuthInfoHeader.NotLoggedin)
					throw new WebServices.NotLoggedinException(AuthInfoHeader.ErrorMessage);
				else
					throw new Exception("Unable to update instance attributes");
			}
		}

		#endregion
	}
}
