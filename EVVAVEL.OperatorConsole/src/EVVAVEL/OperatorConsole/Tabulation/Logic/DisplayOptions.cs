/*
 * Holds four on/off display flags that XmlSerializer reads and writes as a DisplayOptions root
 * element, with one child element per field; the empty constructor is there for the serializer.
 */
using System;
using System.Xml.Serialization;

namespace EVVAVEL.OperatorConsole.Tabulation.Logic
{
	[Serializable()]
	[XmlRoot("DisplayOptions", Namespace="", IsNullable=false)]
	public class DisplayOptions
	{
		public DisplayOptions()
		{
		}

		[System.Xml.Serialization.XmlElement("Transpose")]
		public bool Transpose;
		[System.Xml.Serialization.XmlElement("Percent")]
		public bool Percent;
		[System.Xml.Serialization.XmlElement("Average")]
		public bool Average;
		[System.Xml.Serialization.XmlElement("PSTDDEV")]
		public bool PSTDDEV;
	}
}
