// Stand-in for the maker's Lorbenix.GenLib library (not in the tree, not served), written from its
// callers: a SoapExtension that gzips the SOAP message a side writes and unzips the one it reads.
// The client proxies and the server stand-in both use it, so both ends agree on the wire format.
using System;
using System.IO;
using System.IO.Compression;
using System.Web.Services.Protocols;

namespace Lorbenix.GenLib.WebServices.Extensions
{
	public class CompressExtension : SoapExtension
	{
		private bool mCompress = true;
		private Stream mWireStream;
		private MemoryStream mMessageStream;

		public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
		{
			CompressExtensionAttribute compressAttribute = attribute as CompressExtensionAttribute;
			return compressAttribute == null ? true : compressAttribute.Compress;
		}

		public override object GetInitializer(Type serviceType)
		{
			return true;
		}

		public override void Initialize(object initializer)
		{
			mCompress = (bool)initializer;
		}

		/// <summary>
		/// Called once for the outgoing and once for the incoming message: the serializer writes
		/// into (or the deserializer reads from) a buffer, and ProcessMessage moves it to or from
		/// the wire.
		/// </summary>
		public override Stream ChainStream(Stream stream)
		{
			mWireStream = stream;
			mMessageStream = new MemoryStream();
			return mMessageStream;
		}

		public override void ProcessMessage(SoapMessage message)
		{
			switch (message.Stage)
			{
				case SoapMessageStage.AfterSerialize:
					WriteToWire();
					break;
				case SoapMessageStage.BeforeDeserialize:
					ReadFromWire();
					break;
			}
		}

		private void WriteToWire()
		{
			mMessageStream.Position = 0;
			if (mCompress)
			{
				using (GZipStream zip = new GZipStream(mWireStream, CompressionMode.Compress, true))
				{
					mMessageStream.CopyTo(zip);
				}
			}
			else
			{
				mMessageStream.CopyTo(mWireStream);
			}
			mWireStream.Flush();
		}

		private void ReadFromWire()
		{
			MemoryStream wire = new MemoryStream();
			mWireStream.CopyTo(wire);
			byte[] bytes = wire.ToArray();

			mMessageStream.SetLength(0);
			// A gzip stream starts with 1F 8B; anything else is a plain message (a side that sends
			// uncompressed) and is passed on as it is.
			if (bytes.Length >= 2 && bytes[0] == 0x1F && bytes[1] == 0x8B)
			{
				using (GZipStream unzip = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
				{
					unzip.CopyTo(mMessageStream);
				}
			}
			else
			{
				mMessageStream.Write(bytes, 0, bytes.Length);
			}
			mMessageStream.Position = 0;
		}
	}
}
