/*
 * Wraps a value so that XmlSerializer can write it even when its static type is object or a base
 * class. WriteXml records the runtime type name in a "type" attribute and serializes the value
 * with a serializer built for that runtime type. ReadXml resolves that name back to a Type before
 * deserializing the inner element. Implicit conversions let the wrapper stand in for the value in
 * either direction.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Lorbenix.GenericLib
{
    /// <summary>
    /// Implements an XML serializer/deserializer for any type
    /// </summary>
    /// <remarks>Can be used for an "XmlParameter" to allow an 
    /// "Object" parameter to be serialized</remarks>
    public class CustomSerializer<ItemType> : IXmlSerializable
    {
        public static implicit operator CustomSerializer<ItemType>(ItemType p)
        {
            // A null value converts to a null wrapper, not to a wrapper holding null.
            if (p != null)
            {
                return new CustomSerializer<ItemType>(p);
            }
            else
            {
                return null;
            }
        }

        public static implicit operator ItemType(CustomSerializer<ItemType> p)
        {
            if (p != null && !p.Equals(default(ItemType)))
            {
                return p.Parameters;
            }
            else
            {
                // A null wrapper converts to default(ItemType).
                return default(ItemType);
            }
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the wrapper before calling
        /// ReadXml.
        /// </summary>
        public CustomSerializer()
        {
        }

        public CustomSerializer(ItemType parameters)
        {
            _parameters = parameters;
        }

        public ItemType Parameters
        {
            get
            {
                return _parameters;
            }
        }

        #region IXmlSerializable Members

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            // Returning null is the usual answer for IXmlSerializable and means no schema is
            // supplied.
            return null;
        }

        void IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            string typeName = reader.GetAttribute("type");
            Type t = Type.GetType(typeName);
            // The type is written by its full name alone, which Type.GetType finds only in
            // mscorlib and this assembly; the loaded assemblies are searched for it then.
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (t != null)
                    break;
                t = assembly.GetType(typeName);
            }
            // ReadStartElement steps into the wrapper element so the inner serializer sees the
            // value's own element; ReadEndElement then consumes the closing tag so the outer
            // reader continues after it.
            reader.ReadStartElement();
            _parameters = (ItemType)new XmlSerializer(t).Deserialize(reader);
            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            // The attribute must be written before the child content, since attributes must
            // precede it in an XmlWriter.
            writer.WriteAttributeString("type", _parameters.GetType().ToString());
            new XmlSerializer(_parameters.GetType()).Serialize(writer, _parameters);
        }

        #endregion

        private ItemType _parameters;
    }
}
