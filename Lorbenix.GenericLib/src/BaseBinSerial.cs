using System;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Reflection;

namespace Lorbenix.GenericLib
{
    /// <summary>
    /// A serializer base class which can be implemented to serialize specific objects
    /// to / from binary.
    /// </summary>
    [Serializable]
    public abstract class BaseBinSerial : ISerializable, IDeserializationCallback
    {
        #region C'tors

        protected BaseBinSerial()
        {
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Serializes to a byte array.
        /// </summary>
        /// <param name="inSOAP">When true will use SOAP formatter and serialize to Soap[strings], otherwise binary and serialize to binary</param>
        public byte[] Serialize(bool inSOAP)
        {
            MemoryStream Stream = new MemoryStream();
            if (inSOAP)
            {
                SoapFormatter Soap = new SoapFormatter();
                Soap.AssemblyFormat = FormatterAssemblyStyle.Simple;
                Soap.Serialize(Stream, this);
            }
            else
            {
                BinaryFormatter Bin = new BinaryFormatter();
                Bin.AssemblyFormat = FormatterAssemblyStyle.Simple;
                Bin.Serialize(Stream, this);
            }
            byte[] BinArr = Stream.ToArray();
            Stream.Close();
            return BinArr;
        }

        /// <summary>
        /// Returns the serialized data as base 64 string
        /// </summary>
        /// <param name="inSOAP">When true will use SOAP formatter and serialize to Soap[strings], otherwise binary and serialize to binary</param>
        public string SerializeToBase64(bool inSOAP)
        {
            return System.Convert.ToBase64String(Serialize(inSOAP));
        }

        /// <param name="inLookForTypesHere">
        /// If the serialized data was serialized in a different appdomain,
        /// inLookForTypesHere can refer to the appdomain (assembly), in order for the serializer
        /// to "find" the serialized types
        /// </param>
        public static T Deserialize<T>(bool inSOAP, String inData, Assembly inLookForTypesHere) where T : ISerializable
        {
            return Deserialize<T>(inSOAP, Convert.FromBase64String(inData), inLookForTypesHere);
        }

        private static SerializationBinder CreateBinder(SerializationBinder inBinder, Assembly inLookForTypesHere)
        {
            return new MyBinder(inBinder, inLookForTypesHere);
        }

        public static T Deserialize<T>(bool inSOAP, byte[] inData, Assembly inLookForTypesHere) where T : ISerializable
        {
            T retval = default(T);

            try
            {
                MemoryStream Stream = new MemoryStream(inData);
						
                if (inSOAP)
                {
                    SoapFormatter Soap = new SoapFormatter();
                    Soap.Binder = CreateBinder(Soap.Binder, inLookForTypesHere);
                    retval = (T)Soap.Deserialize(Stream);
                }
                else
                {
                    BinaryFormatter Bin = new BinaryFormatter();
                    Bin.Binder = CreateBinder(Bin.Binder, inLookForTypesHere);
                    retval = (T)Bin.Deserialize(Stream);
                }
                Stream.Close();
            }
            catch (Exception exp)
            {
                exp.ToString();
            }

            return retval;
        }
        #endregion

        /// <summary>
        /// Ctor for actual row - passed from the serializer
        /// </summary>
        protected BaseBinSerial(SerializationInfo inInfo, StreamingContext inContext)
        {
            mSerialInfo = inInfo;
            try
            {
                InitFromSerial();
            }
            catch 
            {
            }
            mSerialInfo = null;
        }

        /// <summary>
        /// Initializes the inner structures from the serialized types
        /// </summary>
        protected virtual void InitFromSerial()
        {
        }

        /// <summary>
        /// Set all the class VARS into the Serialized structure
        /// </summary>
        protected virtual void SetToSerial()
        {
        }

        protected void SetValue<T>(string inName, T inObject)
        {
            try
            {
                mSerialInfo.AddValue(inName, inObject, typeof(T));
            }
            catch 
            {
            }
        }

        protected object GetValue(string inName)
        {
            object retval = null;

            try
            {
                foreach (SerializationEntry iRow in mSerialInfo)
                {
                    if (iRow.Name == inName)
                    {
                        retval = iRow.Value;
                        break;
                    }
                }
            }
            catch 
            {
            }

            return retval;
        }

        protected T GetValueRef<T>(string inName) where T : class
        {
            T retval = default(T);

            try
            {
                object retObject = mSerialInfo.GetValue(inName, typeof(T));
                retval = (T)retObject;
            }
            catch 
            {
            }

            return retval;
        }

        protected T? GetValueValue<T>(string inName) where T : struct 
        {
            T? retval = default(T?);

            try
            {
                object retObject = mSerialInfo.GetValue(inName, typeof(T));
                retval = (T?)retObject;
            }
            catch
            {
            }

            return retval;
        }

        #region Serialization according to different versions

        private class MyBinder : SerializationBinder
        {
            private SerializationBinder mBinder;
            private Assembly mAssm;

            public MyBinder(SerializationBinder inBinder, Assembly inLookForTypesHere)
            {
                mBinder = inBinder;
                mAssm = inLookForTypesHere;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                Type retval = null;

                if (mBinder != null)
                {
                    retval = mBinder.BindToType(assemblyName, typeName);
                }

                if (retval == null &&
                    mAssm != null)
                {
                    retval = mAssm.GetType(typeName);
                }

                if (retval == null)
                {
                    retval = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName), false);
                }

                if (retval == null)
                {
                    retval = typeof(DummyClass);
                }

                // Only the types this data is made of are created: any other type (one of the
                // framework or of a library) could run code of its own while it is rebuilt.
                if (!IsSerialDataType(retval))
                {
                    throw new SerializationException("The serialized data holds a type that is not read: " + retval.FullName);
                }

                return retval;
            }

            /// <summary>
            /// Plain values (primitives, strings, decimals, dates, Guids, enums and arrays of them)
            /// and the types of this library or of an assembly built on it.
            /// </summary>
            private static bool IsSerialDataType(Type inType)
            {
                if (inType.IsArray)
                {
                    return IsSerialDataType(inType.GetElementType());
                }
                if (inType.IsPrimitive || inType.IsEnum || inType == typeof(string) || inType == typeof(decimal) ||
                    inType == typeof(DateTime) || inType == typeof(TimeSpan) || inType == typeof(Guid))
                {
                    return true;
                }
                AssemblyName thisLib = typeof(BaseBinSerial).Assembly.GetName();
                if (inType.Assembly == typeof(BaseBinSerial).Assembly)
                {
                    return true;
                }
                foreach (AssemblyName iRef in inType.Assembly.GetReferencedAssemblies())
                {
                    if (iRef.Name == thisLib.Name)
                    {
                        return true;
                    }
                }
                return false;
            }

            [Serializable]
            public class DummyClass : ISerializable
            {
                public DummyClass(SerializationInfo inInfo, StreamingContext inContext)
                {
                }

                #region ISerializable Members

                public void GetObjectData(SerializationInfo info, StreamingContext context)
                {
                    throw new Exception("The method or operation is not implemented.");
                }

                #endregion
            }
        }

        #region ISerializable Members

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            mSerialInfo = info;
            try
            {
                SetToSerial();
            }
            catch 
            {
            }
            mSerialInfo = null;
        }

        #endregion
		
        public virtual void OnDeserialization(object sender)
        {
            // Nothing.
        }
        #endregion

        private SerializationInfo mSerialInfo;
    }
}
