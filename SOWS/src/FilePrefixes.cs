/*
 * Holds the name prefixes for data and picture files. Each is written as an element and starts
 * empty.
 */
using System.Xml.Serialization;

namespace SOWS
{
	public class FilePrefixes
	{
		private string			mDataFile				= string.Empty;
		private string			mPictureFile			= string.Empty;

		public FilePrefixes()
		{
		}
		[XmlElement("DataFile")]
		public string DataFile
		{
			get
			{
				return mDataFile;
			}
			set
			{
				mDataFile = value;
			}
		}
		[XmlElement("PictureFile")]
		public string PictureFile
		{
			get
			{
				return mPictureFile;
			}
			set
			{
				mPictureFile = value;
			}
		}
	}
}
