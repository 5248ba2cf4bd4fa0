using System;

#if HAS_VS2008
using System.Data.SqlClient;
using System.Data.SqlTypes;
#else
using System.Data.SqlServerCe;
#endif

namespace SurveyToGo.Pocket.ExtraTools
{
	public class MiscDataMgr
	{
		////////// Enums ///////////
		public enum eMiscDataType : int
		{
			GPSLocation = 1,
		};

		///////// Helper Classes /////////
		public class BaseMiscData
		{
			public int ID;
			public string UserID;
			public DateTime DateInserted;
			public int Type;
			public string DataXML;
			public int Retry;
		}

		/////////////////// Singleton ///////////////////
		private static MiscDataMgr sThis = null;

        private MiscDataMgr()
		{
		}

		public static MiscDataMgr Manager
		{
			get
			{
				if (sThis == null) sThis = new MiscDataMgr();
				return sThis;
			}
		}

		public void UploadData()
		{
		}
	}
}
