/*
 * Collects the BucketName rows of one survey. The base class loads them from table
 * "SurveyBucketNames", filtered by this survey's ID. Every item it creates is bound to the same
 * survey.
 */
using System;
using System.Collections;

namespace SurveyToGo.Logic
{
	public class BucketNames : SurveyObjectCollection
	{
		private Survey mSurvey = null;

		public BucketNames(Survey inSurvey)
		{
			mSurvey = inSurvey;
		}

		#region Object Overrides

		protected override string GetTableName()
		{
			return sTableName;
		}

		/// <summary>
		/// needs to create a new bucket.
		/// </summary>
		protected override SurveyObject CreateNewObject()
		{
			return new BucketName( mSurvey );
		}
	
		/// <summary>
		/// Creates the bucket, appends it and returns it so its fields can be filled in. Its
		/// BucketID stays -1 until set.
		/// </summary>
		public BucketName AddNew()
		{
			BucketName bucketName = new BucketName( mSurvey );
			Add( bucketName );
			return bucketName;
		}

		#endregion

		protected override string GetSelectStatment()
		{
			// Produces, for example, SurveyID = '<guid>', with the survey's ID in quotes.
			return String.Format( "SurveyID = '{0}'" , mSurvey.ID );
		}

		#region ICollection/IList Starndard Methods

		public void Add( BucketName inBucket )
		{
			List.Add( inBucket );
		}

		/// <summary>
		/// Throws for a negative index or one at or beyond Count.
		/// </summary>
		public void Remove( int index )
		{
			if ( index > Count - 1 || index < 0 )
			{
				throw new IndexOutOfRangeException( "BucketName does not exist" );
			}
			else
			{
				List.RemoveAt( index );
			}
		}

		public BucketName this[ int index ]
		{
			get
			{
				return (BucketName)List[index];
			}		
		}

		/// <summary>
		/// Scans up to the count of mSurvey.BucketNames and stops at the first bucket whose ID
		/// matches. Returns null if none matches.
		/// </summary>
		public BucketName GetBucketNameByID( int inBucketID )
		{
			BucketName bucketName = null;
			int n = mSurvey.BucketNames.Count;

			for ( int i = 0; bucketName == null && i < n; ++i )
			{
				if ( this[i].BucketID == inBucketID )
				{
					bucketName = this[i];
				}
			}
			return bucketName;
		}
		#endregion

		#region Static Members
		public static string sTableName = "SurveyBucketNames";
		#endregion
	}

}
