/*
 * Groups a survey's user-defined-field values by the object they belong to, which is either a
 * question or an instance. An attachment object turns that object's identity into a field-type tag
 * plus a byte key. UDFValueCollection uses the attachment in two ways: it picks the matching
 * values out of the set's shared list, and it stamps the same tag and key onto values it creates.
 * New values are registered with the owning UDFObjectSet as well as with the collection, so the
 * set's later save includes them.
 */
using System;
using System.Runtime.InteropServices;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.UserDefinedFields
{
	/// <summary>
	/// Keeps its own filtered list, so integer indexes are positions among this object's values,
	/// not positions in the set's list.
	/// </summary>
	public class UDFValueCollection : System.Collections.ICollection 
	{
		private ObjectUDFAttachment mAttachedObject;
		private System.Collections.ArrayList mValues = new System.Collections.ArrayList();
		private UDFObjectSet mSet;

		internal UDFValueCollection(UDFObjectSet inObjectSet,System.Collections.ArrayList inValues,ObjectUDFAttachment inAttachedTo)
		{
			mSet = inObjectSet;
			mAttachedObject = inAttachedTo;
			// Copies only values whose field type and key bytes match the attachment; values for
			// other questions or instances stay in the set alone.
			foreach(UDFValue value in inValues)
				if(mAttachedObject.AttachedToMe(value))
					mValues.Add(value);
		}

		public UDFValue this[int inIdx]
		{
			get
			{
				return mValues[inIdx] as UDFValue;
			}
		}

		public UDFValue this[UDFDescriptor inUDFDesc]
		{
			get
			{
				UDFValue rValue = null;
				// A null descriptor skips the loop and yields null; otherwise the first value with
				// the descriptor's ID wins.
				for(int i = 0;inUDFDesc != null && rValue == null && i < mValues.Count;i++)
					if((mValues[i] as UDFValue).UDFID == inUDFDesc.ID)
						rValue = mValues[i] as UDFValue;
				return rValue;
			}
		}
		
		public UDFValue this[string inName]
		{
			get
			{
				// The lookup covers only descriptors of the attachment's own field type and
				// ignores case; an unknown name gives a null descriptor and so a null result.
				UDFDescriptor desc = mSet.GetByName(mAttachedObject.Type,inName);
				return this[desc];
			}
		}

		/// <summary>
		/// returns -1 if not found.
		/// </summary>
		public int GetIdxByID(int inUDFID)
		{
			int rValue = -1;
			for(int i = 0;rValue == -1 && i < mValues.Count;i++)
				if((mValues[i] as UDFValue).UDFID == inUDFID)
					rValue = i;
			return rValue;
		}

		public UDFValue AddNew(string inDescName)
		{
			UDFValue newValue = null;
			UDFDescriptor desc = mSet.GetByName(mAttachedObject.Type,inDescName);
			if(desc != null)
				newValue = AddNew(desc);
			return newValue;
		}

		public UDFValue AddNew(UDFDescriptor inDesc)
		{
			// Reuses an existing value for the descriptor, so calling AddNew twice returns the
			// same object instead of adding a duplicate.
			UDFValue newValue = this[inDesc];
			if(newValue == null)
			{
				newValue = UDFValue.FromDescriptor(mSet,inDesc);
				// Type and key must be stamped before AddValue, because the set files the value
				// under its Type.
				mAttachedObject.AttatchToObject(newValue);
				if(mSet.AddValue(newValue))
					mValues.Add(newValue);
				else
					newValue = null;
			}
			return newValue;
		}

		#region Implementation of IEnumerable
		public System.Collections.IEnumerator GetEnumerator()
		{
			return mValues.GetEnumerator();
		}
		#endregion

		#region Implementation of ICollection
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public int Count
		{
			get
			{
				return mValues.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			mValues.CopyTo(array,index);
		}

		public object SyncRoot
		{
			get
			{
				return null;
			}
		}
		#endregion
	}

	/// <summary>
	/// Base for the attachment kinds: subclasses supply the key bytes and the key match, while this
	/// class checks the field type and stamps both onto values.
	/// </summary>
	internal abstract class ObjectUDFAttachment
	{
		/// <summary>
		/// The constructor overwrites this, so 255 is only the field's starting value.
		/// </summary>
		private eUDFFieldType mType  = (eUDFFieldType)255;

		public ObjectUDFAttachment(eUDFFieldType inType)
		{
			mType = inType;
		}
		public abstract eUDFFieldType Type{get;}

		/// <summary>
		/// Compares the field type first, so key bytes from a different kind of object are never
		/// examined.
		/// </summary>
		public bool AttachedToMe(UDFValue inValue)
		{
			bool rValue = false;
			if(inValue.Type == mType)
				rValue = IsObjectAttached(inValue.TypeData);
			return rValue;
		}

		public void AttatchToObject(UDFValue ioValue)
		{
			ioValue.Type = mType;
			ioValue.TypeData = GetTypeData();
		}

		protected abstract bool IsObjectAttached(byte[] inObjectID);
		protected abstract byte[] GetTypeData();
	}

	internal class QuestionUDFAttachment : ObjectUDFAttachment
	{
		private byte[] mBytes;
		
		public QuestionUDFAttachment(Guid inSurveyID, int inQuestionIdx) :base(eUDFFieldType.Question)
		{
			// Question keys are 20 bytes: the index in little-endian order in bytes 0 to 3, then
			// the Guid's 16 bytes; for example, index 258 gives 02 01 00 00 before the Guid.
			mBytes = new byte[20];
			mBytes[0] = (byte) inQuestionIdx;
			mBytes[1] = (byte) (inQuestionIdx >> 8);
			mBytes[2] = (byte) (inQuestionIdx >> 16);
			mBytes[3] = (byte) (inQuestionIdx >> 24);
			System.Buffer.BlockCopy(inSurveyID.ToByteArray(),0,mBytes,4,16); 
		}

		protected override bool IsObjectAttached(byte[] inObjectID)
		{
			bool rValue = true;
			// Walks the length of the incoming key and stops at the first differing byte.
			for(int i = 0; rValue && i < inObjectID.Length;i++)
				rValue = inObjectID[i] == mBytes[i];
			return rValue;
		}

		protected override byte[] GetTypeData()
		{
			// Returns the held array itself, not a copy, so every value attached here shares one
			// array instance.
			return mBytes;
		}

		public override eUDFFieldType Type
		{
			get
			{
				return eUDFFieldType.Question;
			}
		}
	}

	internal class InstanceUDFAttachment : ObjectUDFAttachment
	{
		private byte[] mBytes;
		
		public InstanceUDFAttachment(Guid inSurveyID,decimal inInstanceID):base(eUDFFieldType.Instance)
		{
			// Instance keys put the survey Guid first, in bytes 0 to 15, followed by the decimal's
			// marshalled bytes.
			byte[] decimalBytes = DecimalToByteArray(inInstanceID);
			mBytes = new byte[decimalBytes.Length + 16];
			System.Buffer.BlockCopy(inSurveyID.ToByteArray(),0,mBytes,0,16);
			System.Buffer.BlockCopy(decimalBytes,0,mBytes,16,decimalBytes.Length); 
		}

		protected override bool IsObjectAttached(byte[] inObjectID)
		{
			bool rValue = true;
			for(int i = 0; rValue && i < inObjectID.Length;i++)
				rValue = inObjectID[i] == mBytes[i];
			return rValue;
		}

		protected override byte[] GetTypeData()
		{
			return mBytes;
		}

		public override eUDFFieldType Type
		{
			get
			{
				return eUDFFieldType.Instance;
			}
		}

		/// <summary>
		/// Copies the decimal's in-memory representation through a block of unmanaged memory; the
		/// result's length is Marshal.SizeOf of the decimal.
		/// </summary>
		private byte[] DecimalToByteArray(decimal inDec)
		{
	
			int size = Marshal.SizeOf(inDec);		// Get the size of a structure
	
			IntPtr ptr = Marshal.AllocHGlobal(size);	// Allocate some memory
	
			byte[] arr = new byte[size];				// Create byte array to copy data into
	
			Marshal.StructureToPtr(inDec, ptr, false);	// move from managed to unmanaged memory
			Marshal.Copy(ptr, arr, 0, size);			// move from unmanaged to managed memory
			Marshal.FreeHGlobal(ptr);					// free unmanaged memory
	
			return arr;
		}
	}
}
