/*
 * Keeps file monitor settings (path, filter, enabled flag, key) in a table keyed by upper-cased
 * name, and saves and loads them as XML. SetMonitor changes notify the shared IDirty owner, but
 * loading from XML does not. Writing uses the short element names FM, K, P, F and E, while reading
 * accepts both short and long names.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SurveyToGo.ExecuteEngines
{
	public class FileMonitorsInfo
	{
		/// <summary>
		/// One monitor's settings; Key keeps the name as read from XML, while the table key is its
		/// upper-cased form.
		/// </summary>
		public class FileMonitorInfo
		{
			public string			Path;
			public string			Filter;
			public bool		Enabled;
			public string			Key;
		}

		/// <summary>
		/// The owner is marked dirty on every SetMonitor call, even when it removes a name that was
		/// not present.
		/// </summary>
		private IDirty mDirty;

		/// <summary>
		/// Every path upper-cases the name before use, so "logs" and "LOGS" name one entry.
		/// </summary>
		private Dictionary<string, FileMonitorInfo> mMonitors = new Dictionary<string, FileMonitorInfo>();

		public FileMonitorsInfo(IDirty inDirty)
		{
			this.mDirty = inDirty;
		}

		/// <summary>
		/// Returns a snapshot array in dictionary order; resizing it leaves the table unchanged,
		/// though the entries are shared.
		/// </summary>
		public FileMonitorInfo[] GetAllMonitors()
		{
			FileMonitorInfo[] vals = new FileMonitorInfo[this.mMonitors.Count];
			this.mMonitors.Values.CopyTo(vals, 0);

			return vals;
		}

		public bool HasMonitor(string name)
		{
			name = name.ToUpper();

			return this.mMonitors.ContainsKey(name);
		}

		public FileMonitorInfo GetMonitor(string name)
		{
			name = name.ToUpper();

			if (this.mMonitors.ContainsKey(name))
				return this.mMonitors[name];

			return null;
		}

		public void SetMonitor(string name, FileMonitorInfo value)
		{
			name = name.ToUpper();

			if (value == null)
			{
				if (this.mMonitors.ContainsKey(name))
					this.mMonitors.Remove(name);
			}
			else
				this.mMonitors[name] = value;

			this.mDirty.SetDirty();
		}

		public bool HasData { get { return this.mMonitors != null && this.mMonitors.Count > 0; } }

		#region IXmlizable Members

		/// <summary>
		/// Adds to the current entries rather than replacing them; an entry without a non-empty Key
		/// is skipped, and a repeated key, even in other case, throws from Dictionary.Add.
		/// </summary>
		public void FromXmlElement(XmlElement mainElement)
		{
			XmlNodeList rootNodeList = mainElement.ChildNodes;
			for (int i = 0; i < rootNodeList.Count; i++)
			{
				if (rootNodeList[i].ParentNode == mainElement)
				{
					if (rootNodeList[i].Name == "FM" || rootNodeList[i].Name == "FileMonitor")
					{
						XmlElement DVarElem = rootNodeList[i] as XmlElement;
						XmlNodeList sublist = DVarElem.ChildNodes;
						FileMonitorInfo info = new FileMonitorInfo();
						string key = string.Empty;

						for (int j = 0; j < sublist.Count; j++)
						{
							if (sublist[j].ParentNode == DVarElem)
							{
								// Enabled goes through XmlConvert, so only true, false, 1 or 0
								// parse.
								if (sublist[j].Name == "K" || sublist[j].Name == "Key")
									info.Key = key = sublist[j].InnerText;
								else if (sublist[j].Name == "P" || sublist[j].Name == "Path")
									info.Path = sublist[j].InnerText;
								else if (sublist[j].Name == "F" || sublist[j].Name == "Filter")
									info.Filter = sublist[j].InnerText;
								else if (sublist[j].Name == "E" || sublist[j].Name == "Enabled")
									info.Enabled = XmlConvert.ToBoolean(sublist[j].InnerText);
							}
						}

						if (key != string.Empty)
							this.mMonitors.Add(key.ToUpper(), info);
					}
				}
			}
		}

		/// <summary>
		/// Writes the entry's own Key rather than the upper-cased table key.
		/// </summary>
		public void ToXMLElement(XmlDocument document, XmlElement mainElem)
		{
			foreach (KeyValuePair<string, FileMonitorInfo> kvp in this.mMonitors)
			{
				XmlElement monitorElem = document.CreateElement("FM");
				XmlElement subElem;

				subElem = document.CreateElement("K");
				subElem.InnerText = kvp.Value.Key;
				monitorElem.AppendChild(subElem);

				subElem = document.CreateElement("P");
				subElem.InnerText = kvp.Value.Path;
				monitorElem.AppendChild(subElem);
				
				subElem = document.CreateElement("F");
				subElem.InnerText = kvp.Value.Filter;
				monitorElem.AppendChild(subElem);
				
				subElem = document.CreateElement("E");
				subElem.InnerText = XmlConvert.ToString(kvp.Value.Enabled);
				monitorElem.AppendChild(subElem);

				mainElem.AppendChild(monitorElem);
			}
		}

		#endregion
	}
}
