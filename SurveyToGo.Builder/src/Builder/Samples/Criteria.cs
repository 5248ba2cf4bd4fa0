using System;
using System.Xml.Serialization;

namespace SurveyToGo.Builder.Samples
{
	public class Criteria
	{
		private int mUDFid;

		private Operator mOperator;
		private object[] mOperands = null;

		private SubjectStore.SubjStoreInterface.HeaderItem mDescriptor;

		public Criteria()
		{

		}

		public Criteria(Operator inOperator, object[] inOperands, SubjectStore.SubjStoreInterface.HeaderItem inDescriptor)
		{
			mDescriptor = inDescriptor;
			mOperator = inOperator;
			mOperands = inOperands;
		}

		//*** Attributes ***
		[XmlIgnore()]
		public SubjectStore.SubjStoreInterface.HeaderItem Descriptor
		{
			get { return mDescriptor; }
			set { mDescriptor = value; }
		}

		//*** Properties ***
		/// ----------------------------------------------------------
		/// <summary>
		/// Gets or sets the name attribute of the Descriptor.
		/// </summary>
		public string DescriptorName
		{
			// Reads and writes go through the descriptor; with no descriptor the getter returns
			// null and the setter does nothing.
			get	{return mDescriptor != null ? Descriptor.name : null;} 
			set	{if (mDescriptor != null) mDescriptor.name = value;}
		}

		public Operator Operator
		{
			get{return(mOperator);}
			set{mOperator = value;}
		}

		public object[] Operands
		{
			get{return(mOperands);}
			set{mOperands = value;}
		}

		//*** Methods ***
		/// ----------------------------------------------------------
		/// <summary>
		/// This function builds the Bucket Filter expression as embodied
		/// by the Criteria and returns it.
		/// </summary>
		/// <returns>The filter expression string.</returns>
		public string CreateBucketExpression()
		{
			// Stays empty when there is no descriptor or when building the expression throws, so
			// callers get an empty string rather than an exception.
			string filterExp = string.Empty;
			try
			{
				if (Descriptor != null)
				{
					// Operator and operands are passed as they stand; a null operator throws here
					// and ends up as the empty result.
					filterExp = Operator.CreateBucketExpression(Descriptor, Operands);
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			
			return(filterExp);
		}
	}
}
