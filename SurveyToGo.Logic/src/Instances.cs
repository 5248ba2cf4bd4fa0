/*
 * Loads and holds the instances of one survey from the "Instances" table and turns them into
 * InstanceHeaders. The survey ID and deleted flag given to the constructor become the row filter.
 * The parameterless form gives no filter.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace SurveyToGo.Logic
{
	public class Instances: SurveyObjectCollection
	{
		static private string sTableName = "Instances";
		private Guid mSurveyID = Guid.Empty;
		bool mDeleted = false;

		public Instances(Guid inSurveyID, bool inDeleted)
		{
			mSurveyID = inSurveyID;
			mDeleted = inDeleted;
		}

		public Instances()
		{
		}

		/// <summary>
		/// dato un set che deve contenere le informazioni inerenti alle interviste ritorna l'elenco delle interviste
		/// </summary>
		/// <param name="inDataSet"></param>
		/// <returns></returns>
		public static InstanceHeaders GenerateInstanceHeaders(DataSet inDataSet)
		{
			InstanceHeaders loHeaes = null;
			//genero le interviste da DataSet
			Instances loInst = new Instances();
			// No survey ID is set, so every instance row in the data set is loaded, and each then
			// becomes a header in list order.
			loInst.LoadFromDataSet(inDataSet, false);
			loHeaes = loInst.NewInstanceHeaders();
			return loHeaes;
		}

		public InstanceHeaders NewInstanceHeaders()
		{
			InstanceHeaders loHeaders = new InstanceHeaders();
			foreach (Instance loInst in List)
			{
				loHeaders.Add(loInst.NewInstanceHeader());
			}
			return loHeaders;	
		}
		#region SurveyObjectCollection overrides

		protected override string GetTableName()
		{
			return sTableName;
		}

		protected override SurveyObject CreateNewObject()
		{
			return new Instance();
		}

		/// <summary>
		/// Example: a set survey ID that is not deleted gives "SurveyID = '&lt;guid&gt;' AND
		/// Deleted = 0". An empty ID gives null.
		/// </summary>
		protected override string GetSelectStatment()
		{
			string lsSelect = null;
			
			if (mSurveyID != Guid.Empty)
			{
                lsSelect = String.Format("SurveyID = '{0}' AND Deleted = {1}",
                    mSurveyID.ToString(),
                    ((mDeleted) ? (1) : (0)).ToString());
			}

			return lsSelect;
		}
		#endregion

		public void Add(Instance inInstance)
		{
			List.Add(inInstance);
		}

		public Instance AddNew()
		{
			Instance loInst = new Instance();
			Add(loInst);
			return loInst;
		}

		/// <summary>
		/// An out-of-range position raises IndexOutOfRangeException before the list is touched.
		/// </summary>
		public void Remove(int inIndex)
		{
			if (inIndex > Count - 1 || inIndex < 0)
			{
				throw new IndexOutOfRangeException("Instance does not exist");
			}
			List.RemoveAt(inIndex);
		}

		/// <summary>
		/// Read-only; items are added through Add or AddNew.
		/// </summary>
		public Instance this[int index]
		{
			get
			{
				return (Instance)List[index];
			}
		}
	}
}
