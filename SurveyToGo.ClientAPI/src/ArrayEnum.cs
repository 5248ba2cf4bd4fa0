/*
 * Walks a base enumerator while counting its position. For positions below the given count, it
 * returns a wrapper cached in a caller-owned array, built from the raw item through the creator
 * the first time that slot is read.
 */
using System;
using System.Collections;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Enumerates an array, creating the wrapping objects on demand.
	/// </summary>
	internal class ArrayEnum : IEnumerator
	{
		protected IEnumerator mBaseEnum;
		protected object[] mArr;
		protected int mPos;
		protected int mMax;
		protected IObjectCreator mCreator;

		public ArrayEnum(IEnumerable inEnumu, int inCount, IObjectCreator inCreator, object[] ioObjectsArray)
		{
			mBaseEnum = inEnumu.GetEnumerator();
			mPos = -1;
			mMax = inCount;
			mCreator = inCreator;
			mArr = ioObjectsArray;
		}

		public ArrayEnum(Array inArray, IObjectCreator inCreator, object[] ioObjectsArray)
			: this(inArray, inArray != null ? inArray.Length : 0, inCreator, ioObjectsArray)
		{
		}

		public ArrayEnum(Array inArray) : this(inArray, null, null)
		{
		}

		public ArrayEnum(IList inArray) : this(inArray, inArray.Count, null, null)
		{
		}

		#region IEnumerator Members

		public void Reset()
		{
			mBaseEnum.Reset();
			mPos = -1;
		}

		public object Current
		{
			get
			{
				object result;
				// Outside the range 0 to count minus one, or with no cache array, the raw item of
				// the base enumerator is returned unwrapped.
				if (mPos >= 0 && mPos < mMax)
				{
					if (mArr != null)
					{
						result = mArr[mPos];
						if (result == null && mCreator != null)
						{
							// The wrapper is written back into the shared array, so the array's
							// owner later sees the same object.
							mArr[mPos] = result = mCreator.Create(mBaseEnum.Current);
						}
					}
					else
					{
						result = mBaseEnum.Current;
					}
				}
				else
				{
					result = mBaseEnum.Current;
				}

				return result;
			}
		}

		public bool MoveNext()
		{
			// The position advances before the base moves, so it stays equal to the base
			// enumerator's index.
			mPos++;
			return mBaseEnum.MoveNext();
		}

		#endregion
	}
}
