/*
 * Keeps script timers in a dictionary keyed by the upper-cased timer name and moves them to and
 * from XML. SetTimer adds, replaces or removes an entry and marks the owning IDirty dirty.
 * FromXmlElement merges the timers read from child elements into the dictionary, and ToXMLElement
 * writes one element per timer with short tag names.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SurveyToGo.ExecuteEngines
{
	/// <summary>
	/// The script timers kept with the subject (those set with reactivate), so they can be
	/// recreated when the subject is opened again.
	/// </summary>
	public class TimersInfo
	{
		public class TimerInfo
		{
			public string			Key;
			/// <summary>
			/// In milliseconds.
			/// </summary>
			public int			Interval;
			/// <summary>
			/// Inside the XML this is written and read with XmlConvert ("true"/"false").
			/// </summary>
			public bool		Enabled;
		}

		private IDirty mDirty;

		private Dictionary<string, TimerInfo> mTimers = new Dictionary<string, TimerInfo>();

		public TimersInfo(IDirty inDirty)
		{
			this.mDirty = inDirty;
		}

		/// <summary>
		/// Returns a copy, so changing the array does not change the stored set.
		/// </summary>
		public TimerInfo[] GetAllTimers()
		{
			TimerInfo[] vals = new TimerInfo[this.mTimers.Count];
			this.mTimers.Values.CopyTo(vals, 0);

			return vals;
		}

		public TimerInfo GetTimer(string name)
		{
			// Names are upper-cased on every path, so "t1" and "T1" address the same timer.
			name = name.ToUpper();

			if (this.mTimers.ContainsKey(name))
				return this.mTimers[name];

			return null;
		}

		public void SetTimer(string name, TimerInfo value)
		{
			name = name.ToUpper();

			if (value == null)
			{
				if (this.mTimers.ContainsKey(name))
					this.mTimers.Remove(name);
			}
			else
				this.mTimers[name] = value;

			// The owner is marked dirty on every call, even when the call removes a name that is
			// not present.
			this.mDirty.SetDirty();
		}

		public bool HasData { get { return this.mTimers != null && this.mTimers.Count > 0; } }

		#region IXmlizable Members

		public void FromXmlElement(XmlElement mainElement)
		{
			XmlNodeList rootNodeList = mainElement.ChildNodes;
			for (int i = 0; i < rootNodeList.Count; i++)
			{
				if (rootNodeList[i].ParentNode == mainElement)
				{
					// Both the short tags that this class writes and the long tag names are
					// accepted, so either form loads.
					if (rootNodeList[i].Name == "T" || rootNodeList[i].Name == "Timer")
					{
						XmlElement timerElem = rootNodeList[i] as XmlElement;
						XmlNodeList sublist = timerElem.ChildNodes;
						TimerInfo info = new TimerInfo();
						string key = string.Empty;

						for (int j = 0; j < sublist.Count; j++)
						{
							if (sublist[j].ParentNode == timerElem)
							{
								if (sublist[j].Name == "K" || sublist[j].Name == "Key")
									info.Key = key = sublist[j].InnerText;
								else if (sublist[j].Name == "I" || sublist[j].Name == "Interval")
									info.Interval = XmlConvert.ToInt32(sublist[j].InnerText);
								else if (sublist[j].Name == "E" || sublist[j].Name == "Enabled")
									info.Enabled = XmlConvert.ToBoolean(sublist[j].InnerText);
							}
						}

						// A timer element with no key, or with an empty one, is skipped. Loading
						// does not clear the existing timers first, and it does not mark the owner
						// dirty.
						if (key != string.Empty)
							this.mTimers[key.ToUpper()] = info;
					}
				}
			}
		}

		public void ToXMLElement(XmlDocument document, XmlElement mainElem)
		{
			foreach (KeyValuePair<string, TimerInfo> kvp in this.mTimers)
			{
				XmlElement timerElem = document.CreateElement("T");
				XmlElement subElem;

				subElem = document.CreateElement("K");
				// The key written is the TimerInfo's own Key, not the upper-cased dictionary key:
				// a timer set under "t1" with Key "t1" is written as "t1" and loaded back under
				// "T1".
				subElem.InnerText = kvp.Value.Key;
				timerElem.AppendChild(subElem);

				subElem = document.CreateElement("I");
				subElem.InnerText = XmlConvert.ToString(kvp.Value.Interval);
				timerElem.AppendChild(subElem);

				subElem = document.CreateElement("E");
				subElem.InnerText = XmlConvert.ToString(kvp.Value.Enabled);
				timerElem.AppendChild(subElem);

				mainElem.AppendChild(timerElem);
			}
		}

		#endregion
	}
}
