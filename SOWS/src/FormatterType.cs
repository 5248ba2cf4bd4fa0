/*
 * Describes one formatter attached to a transaction: an ID, a version, a kind from eFormatterType
 * and a properties string. Transaction.GetFormatterData looks formatters up by their Type.
 */
using System.Xml.Serialization;
using System;

namespace SOWS
{
	public enum eFormatterType
	{
		Summary,
		File,
		None
	}

	public class FormatterData
	{
		/// <summary>
		/// Guid.Empty, -1 and None remain when the XML omits ID, Version or Type.
		/// </summary>
		private Guid							mID										= Guid.Empty;
		private int								mVersion								= -1;
		private	eFormatterType					mType									= eFormatterType.None;								
		private string							mProperties								= string.Empty;																									

		public FormatterData()
		{
		}
		[XmlElement("ID")]
		public Guid ID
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
		[XmlElement("Version")]
		public int Version
		{
			get
			{
				return mVersion;
			}
			set
			{
				mVersion = value;
			}
		}
		[XmlElement("Type")]
		public eFormatterType Type
		{
			get
			{
				return mType;
			}
			set
			{
				mType = value;
			}
		}
		[XmlElement("Properties")]
		public string Properties
		{
			get
			{
				return mProperties;
			}
			set
			{
				mProperties = value;
			}
		}
	}
}
