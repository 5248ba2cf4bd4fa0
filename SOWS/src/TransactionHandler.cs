/*
 * Converts a Transaction to and from XML text, optionally wrapped in a TransactionHandler
 * instance. The string overload of DeSerializeTransaction does the parsing; the handler overload
 * calls it and wraps the result. DeSerializeTransactionOld reads straight from a file path
 * instead. SerializeTransaction writes the handler's Transaction as UTF-8 XML into memory and
 * decodes it to a string. All methods report success through their bool result rather than
 * throwing, and the deserializers also put exception text in an out message.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Xml;

namespace SOWS
{
	public class TransactionHandler
	{
		private Transaction	mTransaction;

		public TransactionHandler()
		{
		}
		public Transaction Transaction
		{
			get
			{
				return mTransaction;
			}
			set
			{
				mTransaction = value;
			}
		}

		/// <summary>
		/// Parses inXML into a Transaction. On success it returns true with outTransaction set;
		/// otherwise it returns false, leaves outTransaction null and puts the exception text in
		/// outErrorMessage.
		/// </summary>
		public static bool DeSerializeTransaction(string inXML, out Transaction outTransaction, out string outErrorMessage)
		{
			// the function returns true if the deserialization successded, otherwis false.
			bool			retVal			= false;
			MemoryStream	mem				= null;

			outErrorMessage					= string.Empty;
			outTransaction					= null;
			try
			{
				Transaction	trans			= null;
				XmlSerializer serializer 	= new XmlSerializer(typeof(Transaction));
				// The parameterless UTF8Encoding and the CubeSettings reader's UTF8Encoding(false)
				// give identical bytes here, since GetBytes never writes a byte order mark.
				UTF8Encoding encoder     	= new UTF8Encoding();
				byte[] data					= encoder.GetBytes(inXML);

				mem = new MemoryStream(data);

				// deserialize to an object
				trans = (Transaction)serializer.Deserialize(mem);


				if (trans != null)
				{
					outTransaction = trans;
					retVal = true;
				}
				else
				{
					outErrorMessage	= "Failed to deserialize xml file.";
				}
			}
			catch(Exception ex)
			{
				outErrorMessage = outErrorMessage + ex.ToString();
			}
			finally
			{
				if(mem != null)
				{
					mem.Close();
				}
			}

			return retVal;
		}

		/// <summary>
		/// Parsing and error text come from the Transaction overload; this one only wraps a
		/// non-null result in a new handler. On failure outTransactionHandler stays null and the
		/// message is whatever the inner call produced.
		/// </summary>
		public static  bool DeSerializeTransaction(string inXML, out TransactionHandler outTransactionHandler, out string outErrorMessage)
		{
			// the function returns true if the deserialization successded, otherwis false.
			bool			retVal			= false;
			MemoryStream	mem				= null;
			
			outErrorMessage					= string.Empty;
			outTransactionHandler			= null;
			try
			{
				Transaction	trans			= null;
				if (DeSerializeTransaction(inXML, out trans, out outErrorMessage) == true)
				{
					if (trans != null)
					{
						outTransactionHandler			= new TransactionHandler();
						outTransactionHandler.Transaction = trans;
						retVal							= true;
					}
					else
					{
						outErrorMessage	= "Failed to deserialize xml file.";
					}
				}
			}
			catch(Exception ex)
			{
				outErrorMessage = outErrorMessage + ex.ToString();
			}
			finally
			{
				if(mem != null)
				{
					mem.Close();
				}
			}

			return retVal;
		}
		/// <summary>
		/// Writes inTransactionHandler.Transaction into outXML as UTF-8 XML; unlike
		/// SerializeCubeSettings the output is not indented. Any exception, including one from a
		/// null handler, makes it return false with outXML empty. outErrorMessage is left empty on
		/// every path.
		/// </summary>
		public static bool SerializeTransaction(TransactionHandler inTransactionHandler, 
												out string outXML, 
												out string outErrorMessage)
		{
			// the function returns true if the serialization successded, otherwis false.
			bool			retVal			= false;
			outErrorMessage					= string.Empty;

			MemoryStream 						mem 	= null;
			XmlSerializer serializer	 		= null;
			XmlTextWriter xmlWriter 			= null;
			Encoding encoding 					= Encoding.UTF8;
			outXML								= string.Empty;

			try
			{
				// Create a MemoryStream..
				mem 			= new MemoryStream();
				serializer 		= new XmlSerializer(typeof(Transaction));
				xmlWriter 		= new XmlTextWriter(mem,encoding);

				// Serialize the transaction to the stream..
				serializer.Serialize(xmlWriter, inTransactionHandler.Transaction);

				// Convert the stream to bytes...
				mem = (MemoryStream)xmlWriter.BaseStream;

				// encode the stream using UTF8..
				outXML = encoding.GetString(mem.ToArray());

				mem.Flush();
				retVal		= true;
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			finally
			{
				if(mem != null)
				{
					mem.Close();
				}

				if(xmlWriter != null)
				{
					xmlWriter.Close();
				}
			}

			return retVal;
		}
		/// <summary>
		/// Has the same result contract as the handler overload, but reads the XML from the file at
		/// inFullXMLFileName, decoded as UTF-8. A missing or unreadable file is reported through
		/// outErrorMessage instead of being thrown.
		/// </summary>
		public static  bool DeSerializeTransactionOld(string inFullXMLFileName, out TransactionHandler outTransactionHandler, out string outErrorMessage)
		{
			// the function returns true if the deserialization successded, otherwis false.
			bool			retVal			= false;
			TextReader		fileToRead		= null;
			outErrorMessage					= string.Empty;
			outTransactionHandler			= null;
			try
			{
				Transaction	trans			= null;
				XmlSerializer serializer 	= new XmlSerializer(typeof(Transaction));

				fileToRead	= new StreamReader(inFullXMLFileName, Encoding.UTF8);

				// deserialize to an object
				trans = (Transaction)serializer.Deserialize(fileToRead);


				if (trans != null)
				{
					outTransactionHandler			= new TransactionHandler();
					outTransactionHandler.Transaction = trans;
					retVal							= true;
				}
				else
				{
					outErrorMessage	= "Failed to deserialize xml file.";
				}
			}
			catch(Exception ex)
			{
				outErrorMessage = outErrorMessage + ex.ToString();
			}
			finally
			{
				// Closes the reader on both paths so the file is released even when parsing fails.
				if(fileToRead != null)
				{
					fileToRead.Close();
				}
			}

			return retVal;
		}

	}

}
