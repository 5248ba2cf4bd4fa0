using System;
using System.Xml.Serialization;
using System.Collections;

namespace SurveyToGo.Pocket.ExtraTools
{
	/// <summary>
	/// Process-wide cache of XmlSerializer instances keyed by type and default namespace, so each
	/// pair is built only once.
	/// </summary>
	public class XmlSerializerCache
	{
		static private Hashtable table;

		static XmlSerializerCache()
		{
			table = new Hashtable();
		}

		private XmlSerializerCache()
		{
		}

		/// <summary>
		/// A null or empty namespace shares one entry; for example a type with no namespace is
		/// keyed "FullName#".
		/// </summary>
		static public XmlSerializer GetXmlSerializer(Type type, string defaultNamespace)
		{
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}

			string s;

			// The lock covers both lookup and insert, so two threads cannot both miss and then
			// both Add the same key, which would throw.
			System.Threading.Monitor.Enter(table.SyncRoot);

			try
			{
				if (defaultNamespace == null || defaultNamespace.Length == 0)
				{
					s = type.FullName + "#";
				}
				else
				{
					s = type.FullName + "#" + defaultNamespace;
				}

				object serializer = table[s];

				// create new one if necessary and put it in the static hashtable
				if (serializer == null)
				{
					// create a new serializer
					serializer = new XmlSerializer(type, defaultNamespace);

					// put it into our lookup table
					table.Add(s, serializer);
				}

				return serializer as XmlSerializer;
			}
			finally
			{
				System.Threading.Monitor.Exit(table.SyncRoot);
			}
		}

	}
}
