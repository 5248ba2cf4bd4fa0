/*
 * Presents a survey's user-defined field descriptors as a read-only IUDF collection that wraps
 * each descriptor in a UDFImpl on first access. UDFsImpl keeps the descriptor array and a cache of
 * wrappers of the same length, which InitImpl allocates lazily. Both indexers, Count and
 * GetEnumerator call InitImpl first. GetEnumerator gives ArrayEnum the descriptors, a UDFCreator
 * and the cache. UDFImpl reads its name and value type from its descriptor and maps the value type
 * to a .NET type.
 */
using System;
using System.Collections;

using SurveyToGo.UserDefinedFields;
using SurveyToGo.ClientInterface.Surveys;

namespace SurveyToGo.ClientAPI
{
    /// <summary>
    /// UDFsImpl - Implementaiton of the IUDFs enum holder.
    /// </summary>
    class UDFsImpl : IUDFs
    {
        /// <summary>
        /// inDescriptors must not be null, since InitImpl and Count read its Length.
        /// </summary>
        public UDFsImpl(SurveyImpl inSurvey, UDFDescriptor[] inDescriptors)
        {
            mSurveyImpl = inSurvey;
            mDescriptors = inDescriptors;
            mUDFCreator = new UDFCreator(mSurveyImpl);
        }

        #region IUDFs Members

        public IUDF this[int idx]
        {
            get { InitImpl(); return GetAt(idx); }
        }

        /// <summary>
        /// Searches from the first index by name, ignoring case, and builds wrappers for every
        /// index up to the match. Returns null when no name matches. For example, with names "Age"
        /// and "Region", looking up "region" wraps indexes 0 and 1 and returns the second.
        /// </summary>
        public IUDF this[string inUDFName]
        {
            get 
            {
                InitImpl(); //ensure
                UDFImpl retVal = null;
                int count = mUDFImpl.Length;
                // The loop condition stops as soon as retVal is set, so the first matching name
                // wins.
                for(int idx=0; null==retVal && idx < count; idx++) 
                {
                    UDFImpl at = GetAt(idx);
                    if (0== string.Compare(at.Name, inUDFName, true)) 
                    { retVal = at; continue;}
                }

                return retVal;
            }
        }

        #endregion

        #region ICollection Members

        public bool IsSynchronized
        {
            get { return false; }
        }

        public int Count
        {
            // Taken from the descriptors; the cache has the same length.
            get { InitImpl(); return mDescriptors.Length; }
        }

        public void CopyTo(Array array, int index)
        {
            throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException();
        }

        public object SyncRoot
        {
            get { return null; }
        }

        #endregion

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            InitImpl();

            return new ArrayEnum(mDescriptors, mUDFCreator, mUDFImpl);
        }

        #endregion

        protected void InitImpl()
        {
            if (null == mUDFImpl) mUDFImpl = new UDFImpl[mDescriptors.Length];
        }

        /// <summary>
        /// Requires InitImpl to have run. Each index's wrapper is built once and reused, so
        /// repeated lookups by index or by name return the same UDFImpl.
        /// </summary>
        protected UDFImpl GetAt(int inIdx)
        {
            UDFImpl retVal = null;
            if (null == (retVal = mUDFImpl [inIdx])) 
            {
                retVal = mUDFImpl[inIdx] = new UDFImpl(mSurveyImpl, mDescriptors[inIdx]);
            }

            return retVal;
        }

        SurveyImpl          mSurveyImpl = null;

        /// <summary>
        /// The descriptors array.
        /// </summary>
        UDFDescriptor []    mDescriptors = null;

        /// <summary>
        /// Holds references for UDFDescriptors.
        /// </summary>
        UDFImpl[]            mUDFImpl = null;

        UDFCreator          mUDFCreator = null;
    }

    /// <summary>
    /// UDFCreator - Creator for UDFImpl
    /// </summary>
    class UDFCreator : ObjectCreatorBase
    {
        /// <summary>
        /// Each UDFImpl this creator builds is tied to this survey, just as the ones built by GetAt
        /// are.
        /// </summary>
        public UDFCreator(SurveyImpl inSurvey)
        {
            mSurveyImpl = inSurvey;
        }

        public override object Create(object inObject)
        {
            return new UDFImpl(mSurveyImpl, (UDFDescriptor)inObject);
        }

        SurveyImpl mSurveyImpl = null;
    }

    /// <summary>
    /// UDFImpl - Actual implementation of a IUDF.
    /// </summary>
    class UDFImpl : BaseObject, IUDF 
    {
        /// <summary>
        /// The survey serves both as the BaseObject parent and as the owner that Survey returns.
        /// </summary>
        public UDFImpl(SurveyImpl inSurvey, UDFDescriptor inDesc): base(inSurvey)
        {
            mSurveyImpl = inSurvey;
            mDesc = inDesc;
        }

        #region IUDF Members

        public ISurvey Survey
        {
            get { return mSurveyImpl; }
        }

        public SurveyToGo.ClientInterface.eUDFValueType ValueType
        {
            // Converts by numeric value, so the descriptor's value type must equal the number of
            // an eUDFValueType member for the result to be meaningful.
            get { return (SurveyToGo.ClientInterface.eUDFValueType)mDesc.ValueType; }
        }

        public string Name
        {
            get { return mDesc.Name; }
        }

        public Type Type
        {
            get { 
                Type retVal = null;
                // DateTime values map to String, not DateTime, and List maps to Int32; any value
                // type not listed here returns null.
                switch (ValueType) 
                {
                    case SurveyToGo.ClientInterface.eUDFValueType.Boolean:
                        retVal = typeof(System.Boolean); break;
                    case SurveyToGo.ClientInterface.eUDFValueType.DateTime:
                        retVal = typeof(System.String); break;
                    case SurveyToGo.ClientInterface.eUDFValueType.List:
                        retVal = typeof(System.Int32); break;
                    case SurveyToGo.ClientInterface.eUDFValueType.Decimal:
                        retVal = typeof(System.Decimal); break;
                }
                return retVal;
                }
        }

        #endregion

        /// <summary>
        /// Our owning survey.
        /// </summary>
        SurveyImpl mSurveyImpl = null;

        /// <summary>
        /// Our fields descriptor.
        /// </summary>
        UDFDescriptor mDesc = null;
    }
}
