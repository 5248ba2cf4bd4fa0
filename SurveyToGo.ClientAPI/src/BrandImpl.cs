/*
 * Wraps one logic-layer Brand record as the read-only IBrand interface, and BrandCreator builds
 * such wrappers from raw Brand objects for a collection.
 */
using SurveyToGo.Logic;
using SurveyToGo.ClientInterface.Instances;

namespace SurveyToGo.ClientAPI
{
	internal class BrandCreator : ObjectCreatorBase 
	{
		public override object Create(object inObject) 
		{
			// The incoming object must be a Brand; any other type makes the cast throw
			// InvalidCastException.
			return new BrandImpl(mBaseObject, (Brand)inObject);
		}
	}
	
	internal class BrandImpl: BaseObject, IBrand
	{
		private Brand mBrandLog;

		public BrandImpl(BaseObject inObj, Brand inBrand)
			: base(inObj)
		{
			mBrandLog = inBrand;
		}

		#region IBrand Members

		public string Top
		{
			get
			{
				return mBrandLog.TopPane;
			}
		}

		public string Bottom 
		{
			get
			{
				return mBrandLog.BottomPane;
			}
		}

		public string Right
		{
			get
			{
				return mBrandLog.RightPane;
			}
		}

		public string Name
		{
			get
			{
				return mBrandLog.Name;
			}
		}

		public string Left
		{
			get
			{
				return mBrandLog.LeftPane;
			}
		}
		#endregion

		#region IBaseObj Members
		public int ID
		{
			get
			{
				// ID comes from the record's BrandID, which is the value BrandsImpl's id indexer
				// matches against.
				return mBrandLog.BrandID;
			}
		}
		#endregion
	}
}
