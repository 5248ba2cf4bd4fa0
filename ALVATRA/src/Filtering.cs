/*
 * Wraps a list of hierarchy column filters and applies it to a query descriptor. Each constructor
 * turns a different source into the FilterHierarchy array once: column data, value-item queries,
 * or a node of the location tree. SetFilter later copies that array onto a query.
 */
using System;
using Queries = ALVATRA.Queries;
namespace ALVATRA
{
    using SOServices = SOServices.Services.SOMain;
    public class Filtering
    {
        SOServices.FilterHierarchy[] mFilter = null;

        /// <summary>
        /// Accepts a null Filtering so callers can pass an optional filter without checking; the
        /// query is then left unchanged.
        /// </summary>
        static public void SetFilter( Filtering inFiltering, SOServices.BasicQueryDescriptor ioQuery )
        {
            if ( inFiltering != null )
            {
                inFiltering.SetFilter( ioQuery );
            }
        }

        /// <summary>
        /// Overwrites the query's hierarchy filters only when a filter was built; otherwise any
        /// filter already on the query stays.
        /// </summary>
        void SetFilter( SOServices.BasicQueryDescriptor ioQuery )
        {
            if ( mFilter != null )
                ioQuery.FilerHierarchies = mFilter;
        }

        public Filtering( SOHieararchyColumnData[] inFilter )
        {
            mFilter = Queries.SOHieararchyValueItemQuery.CreateFilter( Queries.SOHieararchyValueItemQuery.CreateArray( inFilter ) );
        }

        public Filtering( Queries.SOHieararchyValueItemQuery[] inFilter )
        {
            mFilter = Queries.SOHieararchyValueItemQuery.CreateFilter( inFilter );
        }

        /// <summary>
        /// A null node yields an empty, non-null filter, and SetFilter will still copy that empty
        /// filter onto the query.
        /// </summary>
        public Filtering( SOLocationHierarchyDataItem inHierarchySearchParams )
        {
            string outErrors;
            // Build errors are raised here, since on an exception the filter holds only the columns
            // added before the failure.
            mFilter = SOLocationHierarchyDataItem.BuildHierarchyFilter( inHierarchySearchParams, out outErrors );
            if ( !string.IsNullOrEmpty( outErrors ) )
                throw new ArgumentException( outErrors, "inHierarchySearchParams" );
        }
    }
}
