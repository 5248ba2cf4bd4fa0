/*
 * Stores custom DVar variables by name behind the IVariables interface and saves and loads them as
 * XML. The interface members route to the Has, Get and Set methods, so lookups upper-case the name
 * and every write or clear marks the shared IDirty owner.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.UserLogic.Interfaces;
using System.Xml;

namespace SurveyToGo.ExecuteEngines
{
	public class VariableInfo :  IVariables
	{
		private IDirty mDirty;

		/// <summary>
		/// Names set through SetCustomVariable are stored upper-cased; names read from XML keep the
		/// case they had.
		/// </summary>
		private Dictionary<string, DVar> mCustomVariables = new Dictionary<string, DVar>();

		public VariableInfo(IDirty inDirty)
		{
			this.mDirty = inDirty;
		}

		#region IVariables Members

		public bool HasCustomVariable(string name)
		{
			name = name.ToUpper();

			return this.mCustomVariables.ContainsKey(name);
		}

		/// <summary>
		/// A missing name yields a new DVar from DVar.Create that is not added to the table, so
		/// edits to it stay local until passed to SetCustomVariable.
		/// </summary>
		public DVar GetCustomVariable(string name)
		{
			name = name.ToUpper();

			if (this.mCustomVariables.ContainsKey(name))
				return this.mCustomVariables[name];

			return DVar.Create();
		}

		/// <summary>
		/// Null removes the name; the dirty mark is set even when nothing was removed.
		/// </summary>
		public void SetCustomVariable(string name, DVar value)
		{
			name = name.ToUpper();

			if (value == null)
			{
				if (this.mCustomVariables.ContainsKey(name))
					this.mCustomVariables.Remove(name);
			}
			else
				this.mCustomVariables[name] = value;

			this.mDirty.SetDirty();
		}

		int IVariables.Count { get { return (this.mCustomVariables != null) ? this.mCustomVariables.Count : 0; } }

		string[] IVariables.Names
		{
			get
			{
				string[] kyset = null;

				if (this.mCustomVariables != null)
				{
					kyset = new string[this.mCustomVariables.Count];
					this.mCustomVariables.Keys.CopyTo(kyset, 0);
				}
				else // there's no inner dictionary, give back empty array
					kyset = new string[] { };

				return kyset;
			}
		}

		DVar IVariables.this[string inPropName]
		{
			get { return this.GetCustomVariable(inPropName); }
			set { this.SetCustomVariable(inPropName, value); }
		}

		bool IVariables.IsDefined(string inPropName)
		{
			return this.HasCustomVariable(inPropName);
		}

		/// <summary>
		/// Clearing is SetCustomVariable with null, so it also marks dirty.
		/// </summary>
		void IVariables.Clear(string inPropName)
		{
			this.SetCustomVariable(inPropName, null);
		}

		#endregion

		public bool HasData { get { return this.mCustomVariables != null && this.mCustomVariables.Count > 0; } }

		#region IXmlizable Members

		/// <summary>
		/// Adds to existing entries without marking dirty; a CDV without a non-empty K is skipped,
		/// a missing DV leaves a fresh DVar, and a repeated key throws from Dictionary.Add.
		/// </summary>
		public void FromXmlElement(XmlElement mainElement)
		{
			XmlNodeList rootNodeList = mainElement.ChildNodes;
			for (int i = 0; i < rootNodeList.Count; i++)
			{
				if (rootNodeList[i].ParentNode == mainElement)
				{
					if (rootNodeList[i].Name == "CDV" || rootNodeList[i].Name == "CustomDVar")
					{
						XmlElement customDVarElem = rootNodeList[i] as XmlElement;
						XmlNodeList sublist = customDVarElem.ChildNodes;
						DVar customDVar = DVar.Create();
						string key = string.Empty;

						for (int j = 0; j < sublist.Count; j++)
						{
							if (sublist[j].ParentNode == customDVarElem)
							{
								if (sublist[j].Name == "K" || sublist[j].Name == "Key")
									key = sublist[j].InnerText;
								else if (sublist[j].Name == "DV" || sublist[j].Name == "DVar")
									customDVar = DVar.FromXmlElement(sublist[j] as XmlElement);
							}
						}

						if (key != string.Empty)
							this.mCustomVariables.Add(key, customDVar);
					}
				}
			}
		}

		/// <summary>
		/// Writes each entry as CDV holding K with the stored key and DV from DVar.ToXmlElement,
		/// the form FromXmlElement reads back.
		/// </summary>
		public void ToXMLElement(XmlDocument document, XmlElement mainElem)
		{
			foreach (string key in this.mCustomVariables.Keys)
			{
				XmlElement varElem = document.CreateElement("CDV");
				XmlElement keyElem = document.CreateElement("K");
				keyElem.InnerText = key;

				varElem.AppendChild(keyElem);
				varElem.AppendChild(DVar.ToXmlElement("DV", document, this.mCustomVariables[key]));

				mainElem.AppendChild(varElem);
			}
		}

		#endregion
	}
}
