/*
 * Prepares map requests for the client. Each query method first asks the main database service for
 * the map page URL and a helper record. GetHelper stamps that record with the query type, the
 * output type and the local UTC offset. The caller then attaches its results filters,
 * latest-location query or route query, and returns the record serialized as XML bytes. The
 * overloads without an output type pass the enum's zero value. If the service gives no helper, the
 * byte result is null and outErrors says why.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Surveys;
using WSDMService = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Builds the data posted to the map page: the server hands out the page URL and a helper
	/// record with the caller's login; the query is added to that record and it is sent as XML.
	/// </summary>
	internal class MapMgrImpl : BaseObject, IMapMgr
	{
		public MapMgrImpl(BaseObject inObj) : base(inObj)
		{
		}

		#region IMapMgr Members

		public string GetURL()
		{
			string url;
			string errors;
			WSDMService.MapHelperClass helper;
			// GetURL needs only the URL, so the helper and error text are dropped. A failed call
			// yields an empty string, never null.
			if (!Provider.DBMainService.GetURLAndMapHelper(out url, out helper, out errors))
			{
				url = string.Empty;
			}
			return url;
		}

		public byte[] GetPostData(ISurveyFilter inSurveyFilter, IResultFilter inResultFilter, out string outErrors)
		{
			return GetPostData(default(eMapOutputType), inSurveyFilter, inResultFilter, out outErrors);
		}

		public byte[] GetSurveyorLocations(DateTime inDateEnd, DateTime inDateStart, string inGroup, string inUserId, out string outErrors)
		{
			return GetSurveyorLocations(default(eMapOutputType), inDateEnd, inDateStart, inGroup, inUserId, out outErrors);
		}

		public byte[] GetSurveyorRoute(string inUserId, DateTime inDateStart, DateTime inDateEnd, out string outErrors)
		{
			return GetSurveyorRoute(default(eMapOutputType), inUserId, inDateStart, inDateEnd, out outErrors);
		}

		public byte[] GetPostData(eMapOutputType inType, ISurveyFilter inSurveyFilter, IResultFilter inResultFilter, out string outErrors)
		{
			byte[] retVal = null;
			WSDMService.MapHelperClass helper = GetHelper(inType, WSDMService.eMapQueryType.Results, out outErrors);
			if (helper != null)
			{
				// A filter must be the API's own SurveyFilterImpl or ResultFilterImpl, or the cast
				// throws. Passing null leaves that filter off the request.
				helper.SurveyFilterWire = (inSurveyFilter != null) ? ((SurveyFilterImpl)inSurveyFilter).GetWireFilter() : null;
				helper.ResultFilterWire = (inResultFilter != null) ? ((ResultFilterImpl)inResultFilter).GetWireFilter() : null;
				retVal = Serialize(helper);
			}
			return retVal;
		}

		/// <summary>
		/// A group ID searches the group's surveyors, otherwise the one user is searched.
		/// </summary>
		public byte[] GetSurveyorLocations(eMapOutputType inType, DateTime inDateEnd, DateTime inDateStart, string inGroup, string inUserId, out string outErrors)
		{
			byte[] retVal = null;
			WSDMService.MapHelperClass helper = GetHelper(inType, WSDMService.eMapQueryType.LatestLocations, out outErrors);
			if (helper != null)
			{
				WSDMService.GpsGetLatestLocationsWire wire = new WSDMService.GpsGetLatestLocationsWire();
				wire.MaxTime = inDateEnd;
				wire.MinTime = inDateStart;
				wire.GroupID = inGroup;
				wire.UserID = inUserId;
				// Any non-empty group ID selects group search, even when a user ID is given too.
				// Both IDs are still sent.
				wire.SearchBy = string.IsNullOrEmpty(inGroup) ? WSDMService.eSearchBy.User : WSDMService.eSearchBy.Group;
				helper.LatestLocationsInfo = wire;
				retVal = Serialize(helper);
			}
			return retVal;
		}

		public byte[] GetSurveyorRoute(eMapOutputType inType, string inUserId, DateTime inDateStart, DateTime inDateEnd, out string outErrors)
		{
			byte[] retVal = null;
			WSDMService.MapHelperClass helper = GetHelper(inType, WSDMService.eMapQueryType.Route, out outErrors);
			if (helper != null)
			{
				WSDMService.GpsGetRouteWire wire = new WSDMService.GpsGetRouteWire();
				wire.RouteBeginTime = inDateStart;
				wire.RouteEndTime = inDateEnd;
				// Reuses the offset that GetHelper just set, so GetHelper must run before the wire
				// is built.
				wire.TimeDifference = helper.TimeDifference;
				wire.UserId = inUserId;
				helper.RouteInfo = wire;
				retVal = Serialize(helper);
			}
			return retVal;
		}

		#endregion

		/// <summary>
		/// Returns null, with the server's reason in outErrors, when the server gives no helper.
		/// </summary>
		private WSDMService.MapHelperClass GetHelper(eMapOutputType inType, WSDMService.eMapQueryType inQuery, out string outErrors)
		{
			string url;
			WSDMService.MapHelperClass helper = null;
			if (Provider.DBMainService.GetURLAndMapHelper(out url, out helper, out outErrors) && helper != null)
			{
				helper.QueryType = inQuery;
				// Converted through int, so the client and service enums are matched by numeric
				// value.
				helper.OutputType = (WSDMService.eMapOutputType)(int)inType;
				// Whole minutes for the current moment: UTC+2 gives 120 and UTC-5:30 gives -330.
				helper.TimeDifference = (int)TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMinutes;
				// On success, any text the service put in outErrors is cleared.
				outErrors = string.Empty;
			}
			else
			{
				// A successful call that still returned no helper counts as a failure. The generic
				// message is used only when the service left no text.
				helper = null;
				if (string.IsNullOrEmpty(outErrors))
				{
					outErrors = "Error while retrieving the map information";
				}
			}
			return helper;
		}

		private static byte[] Serialize(WSDMService.MapHelperClass inHelper)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new XmlSerializer(typeof(WSDMService.MapHelperClass)).Serialize(stream, inHelper);
				// ToArray copies the stream contents before the using block disposes the stream.
				return stream.ToArray();
			}
		}
	}
}
