/*
 * Gives survey objects a column-indexed data model that subclasses supply through the abstract
 * accessors, and builds XML loading, XML saving, DataRow filling and object copying on top of it.
 * Loading walks an XmlReader node by node, turns each element's text into the target column's type
 * through ConvertColumnData, and stores it through SetFieldData, either by element position or by
 * case-insensitive name lookup. Saving writes one element per column in column order, so
 * positional loading matches saved XML only while the column order is unchanged. Subclasses can
 * hook the serialize steps and take over nested elements.
 */
using System;

using System.Xml;

using System.Data;


namespace SurveyToGo.Logic {
	public abstract class SurveyObject {
        #region Member Variables
        [CodeGenDefaultValue(false)] public bool mChanged;
        [CodeGenDefaultValue(false)] public bool mTempID;
        #endregion

        #region Abstract Methods
        /// <summary>
        /// Columns run from 0 to GetNumOfCols() - 1, and every loop here assumes that name, type
        /// and data at the same index describe the same field.
        /// </summary>
        internal abstract object GetColumnData(int inIdx);
        /// <summary>
        /// The bool result matters only to FillFromRow, which stops at the first false; the other
        /// callers ignore it.
        /// </summary>
        internal abstract bool SetColumnData(int inIdx, object inData);
        internal abstract int GetNumOfCols();
        internal abstract String GetColumnName(int inIdx);
        internal abstract Type GetColumnType(int inIdx);
        #endregion

        #region Virtuals
        internal virtual void BeforeSerialize() { }
        internal virtual void AfterSerialize() { }
        internal virtual void BeforeDeSerialize() { }
        internal virtual void AfterDeSerialize() { }
        internal virtual string[] GetNestedElements() { return null; }
        /// <summary>
        /// This default advances only past the start tag, so the element's children then reach the
        /// caller's loop as ordinary fields; an override that reads the whole subtree keeps them
        /// out.
        /// </summary>
        internal virtual void LoadNestedElementFromNestedXmlReader(XmlReader inReader, string inElementName) {

            inReader.Read();
        }
        #endregion

        #region End User Methods
        /// <summary>
        /// Positional loading: idx counts only non-nested elements whose text was read, including
        /// ones whose conversion or store then failed, so a bad value does not shift the columns
        /// after it.
        /// </summary>
        public void LoadFromNestedXmlReader(System.Xml.XmlReader inReader, string[] inNestedCollections) {
            // Moves off the node the reader is on, which is taken to be the object's own start
            // element.
            inReader.Read();

            int idx = 0;
            while (!inReader.EOF) {
                if (inReader.NodeType == XmlNodeType.Element) {
                    string elemName = inReader.Name;

                    if (inNestedCollections != null && Array.IndexOf(inNestedCollections, elemName) != -1) {
                        LoadNestedElementFromNestedXmlReader(inReader, elemName);
                    }
                    else {
                        try {
                            // Throws when the element has child elements; on success the reader is
                            // already past the end tag, so the loop must not Read again.
                            string valueAsString = inReader.ReadElementContentAsString();
                            try {
                                SetFieldData(idx++, elemName, valueAsString);
                            } 
                            catch (Exception) {}
                        }
                        catch (Exception) {
                            // Skips to the end tag with the same name so that one unreadable
                            // element does not stop the rest of the load.
                            while ((inReader.NodeType != XmlNodeType.EndElement || inReader.Name != elemName) && !inReader.EOF) {
                                inReader.Read();
                            }
                        }

                    }
                }
                else {
                    inReader.Read();
                }
            }
        }
        /// <summary>
        /// Load cursor should be positioned on root element.
        /// </summary>
        public void LoadFromXmlReader(XmlReader inReader, string objectNameToIgnore, bool inUseNames) {

            inReader.Read();

            int idx = 0;
            while (!inReader.EOF) {
                if (inReader.NodeType == XmlNodeType.Element) {
                    string elemName = inReader.Name;

                    if (elemName == objectNameToIgnore) {
                        inReader.Read();

                        continue;
                    }

                    string valueAsString = inReader.ReadElementContentAsString();
                    try {
                        SetFieldData(inUseNames == true ? -1 : idx++, elemName, valueAsString);
                    } catch (Exception) { }
                }
                else {
                    inReader.Read();
                }
            }
        }
        public void SaveToXmlWriter(XmlWriter inWriter) {
            int cnum = GetNumOfCols();
            for (int idx = 0; idx < cnum; idx++) {
                String name = GetColumnName(idx);
                String data = XmlUtils.GetObjectStringValue(GetColumnData(idx), GetColumnType(idx));

                inWriter.WriteElementString(name, data);
            }
        }
        #endregion

        #region Internal Helpers
        /// <summary>
        /// Copies by index, so the target needs the same column layout; the hooks nest, with the
        /// source's BeforeSerialize first and its AfterSerialize last, around the target's
        /// deserialize pair.
        /// </summary>
        protected void CopyFields(SurveyObject ioCopyTo) {
            int cnum = GetNumOfCols();

            this.BeforeSerialize();
            ioCopyTo.BeforeDeSerialize();

            for (int idx = 0; idx < cnum; idx++) {
                ioCopyTo.SetColumnData(idx, this.GetColumnData(idx));
            }
            
            ioCopyTo.AfterDeSerialize();
            this.AfterSerialize();
        }
        protected void FillFromRow(DataRow inRow) {
            bool ret = true;
            // The update sets ret from SetColumnData before col advances, so filling stops after
            // the first column that reports false; row column i always goes to object column i.
            for (int idx = inRow.ItemArray.Length, col = 0; ret && col < idx; ret = SetColumnData(col, inRow[col]), col++) { }
        }
        /// <summary>
        /// An index of -1 means look up by name; a name that matches no column leaves -1 and the
        /// value is dropped without error.
        /// </summary>
        protected void SetFieldData(int inIdx, string inColumnName, string inValueAsString) {
            if (inIdx == -1)
                inIdx = GetColumnIndex(inColumnName);
            if (inIdx != -1) {
                object convertedData = ConvertColumnData(inIdx, inValueAsString);
                SetColumnData(inIdx, convertedData);
            }
        }
        internal int GetColumnIndex(String columnName) {
            Int32 retVal = -1;

            int count = GetNumOfCols();
            for (int i = 0; i < count; i++) {
                // Case-insensitive, and the first matching column wins.
                if (string.Compare(columnName, GetColumnName(i), true) == 0) {
                    retVal = i;
                    break;
                }
            }

            return retVal;
        }
        /// <summary>
        /// Chooses a conversion by the type's simple name; null or empty input yields a default (0,
        /// false, DateTime.MinValue, an empty Guid, an empty string or array), except Double, which
        /// yields NaN. Parse failures throw to the caller.
        /// </summary>
        protected object ConvertColumnData(int inColumnIndex, string inValueAsString) {
            object retVal = inValueAsString;

            bool isEmpty = inValueAsString == null || inValueAsString == String.Empty;

            Type columnType = GetColumnType(inColumnIndex);
            
            if (columnType.Name == "UInt32") {
                if (isEmpty) {
                    retVal = 0;
                }
                else {
                    retVal = XmlConvert.ToInt32(inValueAsString);
                }
            }
            else if (columnType.Name == "Int32") {
                if (isEmpty) {
                    retVal = 0;
                } else {
                    retVal = XmlConvert.ToInt32(inValueAsString);
                }
            }
            else if (columnType.Name == "Int16") {
                if (isEmpty) {
                    retVal = 0;
                } else {
                    retVal = XmlConvert.ToInt16(inValueAsString);
                }
            }
            else if (columnType.Name == "Boolean") {
                if (isEmpty) {
                    retVal = false;
                }
                else {
                    // Convert.ToBoolean takes "True" or "false" in any case, but not "1".
                    retVal = Convert.ToBoolean(inValueAsString);
                }
            }
            else if (columnType.Name == "DateTime") {
                if (isEmpty) {
                    retVal = DateTime.MinValue;
                }
                else {
                    // The text is a tick count, e.g. "0" gives year 1; the resulting DateTime has
                    // Unspecified kind, which ToLocalTime treats as UTC.
                    DateTime dt = new DateTime(XmlConvert.ToInt64(inValueAsString));

                    retVal = dt.ToLocalTime();  
                }
            }
            else if (columnType.Name == "Guid") {
                if (isEmpty) {
                    retVal = new Guid();
                }
                else {
                    retVal = new Guid(inValueAsString);
                }
            }
            else if (columnType.Name == "Decimal") {
                if (isEmpty) {
                    retVal = new Decimal(0);
                }
                else {
                    retVal = XmlConvert.ToDecimal(inValueAsString);
                }
            }
            else if (columnType.Name == "Double") {
                if (isEmpty) {
                    retVal = Double.NaN;
                }
                else {
                    retVal = XmlConvert.ToDouble(inValueAsString);
                }
            }
            else if (columnType.Name == "String") {
                if (isEmpty) {
                    retVal = String.Empty;
                }
                else {
                    retVal = inValueAsString;
                }
            }
            else if (columnType.Name == "Byte") {
                if (isEmpty) {
                    retVal = (byte)0;
                }
                else {
                    retVal = XmlConvert.ToByte(inValueAsString);
                }
            }
            else if (columnType.Name == "Byte[]") {
                if (isEmpty) {
                    retVal = new byte[0];
                }
                else {
                    // Binary columns arrive as base64 text.
                    retVal = Convert.FromBase64String(inValueAsString);
                }
            }
            else {
                // Any other column type gets an empty string whatever the input.
                retVal = String.Empty;
            }

                

        
            return retVal;
        }
        #endregion

        #region Vector Overridden Methods
        /// <summary>
        /// The defaults report that no nested collections were loaded or saved.
        /// </summary>
        public virtual bool LoadNestedCollections(DataSet inSet, bool inFullLoad, bool inIgnoreInactives) {
            return false;
        }
        public virtual bool SaveNestedCollections(ref DataSet ioSet) {
            return false;
        }
        internal virtual string GetXMLObjectName() {
            return GetType().Name;
        }
        internal virtual string GetXMLObjectCollectionName() {
            // The collection name is the class name plus "s", e.g. Survey gives "Surveys".
            return GetType().Name + "s";
        }
        #endregion
    }
}
