/*
 * Links a transaction to one cube by ID, cube name and table name. Each is an attribute of a Cube
 * element in Transaction's Cubes list and starts empty.
 */
using System.Xml.Serialization;

namespace SOWS
{
	public class TransactionCube
	{
		private string			mID					= string.Empty; 
		private string			mCubeName			= string.Empty;
		private string			mTableName			= string.Empty;
		
		public TransactionCube()
		{
		}
		[XmlAttribute("ID")]
		public string ID
		{
			get
			{
				return mID;
			}
			set
			{
				mID = value;
			}
		}
		[XmlAttribute("TableName")]
		public string TableName
		{
			get
			{
				return mTableName;
			}
			set
			{
				mTableName = value;
			}
		}
		[XmlAttribute("CubeName")]
		public string CubeName
		{
			get
			{
				return mCubeName;
			}
			set
			{
				mCubeName = value;
			}
		}
		
	}

}
