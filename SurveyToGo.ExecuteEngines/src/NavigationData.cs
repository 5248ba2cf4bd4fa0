/*
 * Keeps a stack of navigation events, each a page index with an iteration ID, so the most recent
 * one is peeked or popped first. ToXmlElement writes the events under a given element and
 * FromXmlElement rebuilds the stack from such an element with the same event on top. Pop and Peek
 * return null instead of throwing when the stack is empty.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace SurveyToGo.ExecuteEngines
{
	public class NavigationEvent
	{
		/// <summary>
		/// -1 marks a value that was not given, both for the shorter constructors and for events
		/// read from XML without that child element.
		/// </summary>
		public int PageIndex = -1;
		public int IterationID = -1;
        public NavigationEvent()
        { }
		public NavigationEvent(int pageIndex)
		{
			PageIndex = pageIndex;
		}

        public NavigationEvent(int pageIndex, int iterationIndex)
            : this(pageIndex)
		{
			IterationID = iterationIndex;
		}
	}

	public class NavigationData
	{
		private Stack<NavigationEvent> mNavigationEvents = new Stack<NavigationEvent>();

		public void ClearAll()
		{
			mNavigationEvents.Clear();
		}

		public void PushNavigationEvent(NavigationEvent navEvent)
		{
			mNavigationEvents.Push(navEvent);
		}

        public bool IsEmpty { get { return (mNavigationEvents == null || mNavigationEvents.Count == 0); } }

		public NavigationEvent PopNavigationEvent()
		{
			NavigationEvent retVal = null;
			if (mNavigationEvents.Count > 0)
			{
				retVal = mNavigationEvents.Pop();
			}
			return retVal;
		}

		public NavigationEvent PeekNavigationEvent()
		{
			NavigationEvent retVal = null;
			if (mNavigationEvents.Count > 0)
			{
                retVal = mNavigationEvents.Peek();
			}
			return retVal;
		}
		
		#region XML saving/restore
		public void ToXmlElement(XmlDocument document, XmlElement element)
		{
			if (mNavigationEvents != null)
			{
				NavigationEvent[] events = mNavigationEvents.ToArray();
				// ToArray lists the top event first, so walking it backwards writes the oldest
				// event first and the newest last.
				for (int i = events.Length-1; i >= 0; --i)
				{
					NavigationEvent eve = events[i];
					XmlElement evele = document.CreateElement("NE"); //NavigationEvent

					XmlElement pi = document.CreateElement("PI"); //PageIndex
					pi.InnerText = eve.PageIndex.ToString();
					evele.AppendChild(pi);

					XmlElement it = document.CreateElement("II"); //IterationIndex
					it.InnerText = eve.IterationID.ToString();
					evele.AppendChild(it);

					element.AppendChild(evele);
				}
			}

		}
		public void FromXmlElement(XmlElement element)
		{
			// Replaces the whole stack, so events held before are dropped. Pushing in document
			// order puts the last NE element, the newest one written, back on top.
			mNavigationEvents = new Stack<NavigationEvent>();
			XmlNodeList noteleList = element.ChildNodes;
			for (int i = 0; i < noteleList.Count; ++i)
			{
				if (noteleList[i].ParentNode == element &&
					noteleList[i].NodeType == System.Xml.XmlNodeType.Element)
				{
					XmlElement naveleList = noteleList[i] as XmlElement;
					XmlNodeList eleList = naveleList.ChildNodes;
					NavigationEvent eve = new NavigationEvent();
					for (int j = 0; j < eleList.Count; ++j)
					{
						if (eleList[j].NodeType == System.Xml.XmlNodeType.Element &&
							eleList[j].ParentNode == noteleList[i])
						{
							// Both the short and the long element names are read; any other child
							// element is ignored.
							if (eleList[j].Name == "PI" || eleList[j].Name == "PageIndex")
							{
								// Convert.ToInt32 throws a FormatException on text that is not an
								// integer, including empty text.
								eve.PageIndex = Convert.ToInt32(eleList[j].InnerText);
							}
							else if (eleList[j].Name == "II" || eleList[j].Name == "IterationIndex")
							{
								eve.IterationID = Convert.ToInt32(eleList[j].InnerText);
							}
						}
					}
					mNavigationEvents.Push(eve);
				}
			}
		}
		#endregion

	}
}
