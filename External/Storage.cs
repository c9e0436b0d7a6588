/*
 * Gives typed properties over a few session values for hotlist ranges and activity filters, taking
 * the session directly or from a page. Setters go through Session.Add, which overwrites an
 * existing value. String getters return null when a value is missing or is not a string.
 */
using System;
using System.Web.SessionState;
using System.Web.UI;

namespace Valraria.External
{

	/// <summary>
	/// This is a warper for SessionState
	/// </summary> 
	public class Storage
	{
		private HttpSessionState Session;

		const string hotlistCustomRangeStart_sessionid	= "hotlistCustomRangeStart_sessionId";
		const string hotlistCustomRangeEnd_sessionid	= "hotlistCustomRangeEnd_sessionId";
		const string activityDateRangeFilter_sessionid	= "activityDateRangeFilter_sessionId";
		const string activityOwnerFilter_sessionid		= "activityOwnerFilter_sessionId";
		const string activityShowDone_sessionid			= "activityShowDone_sessionId";


		public Storage(HttpSessionState session)
		{
			Session = session;
		}

		public Storage(Page page)
		{
			Session = page.Session;
		}

		public string HotlistCustomRangeStart
		{
			get {return Session[hotlistCustomRangeStart_sessionid] as string;}
			set {Session.Add(hotlistCustomRangeStart_sessionid, value);}
		}

		public string HotlistCustomRangeEnd
		{
			get {return Session[hotlistCustomRangeEnd_sessionid] as string;}
			set {Session.Add(hotlistCustomRangeEnd_sessionid, value);}
		}

		public string ActivityDateRangeFilter
		{
			get {return Session[activityDateRangeFilter_sessionid] as string;}
			set {Session.Add(activityDateRangeFilter_sessionid, value);}
		}

		public string ActivityOwnerFilter
		{
			get {return Session[activityOwnerFilter_sessionid] as string;}
			set {Session.Add(activityOwnerFilter_sessionid, value);}
		}

		public bool ActivityShowDone
		{
			get 
			{
				// A missing value reads as false. A stored bool or the strings "True" and "False"
				// convert through Convert.ToBoolean, while other strings throw a FormatException.
				if (Session[activityShowDone_sessionid] == null)
					return false;
				else
					return Convert.ToBoolean(Session[activityShowDone_sessionid]);
			}
			set {Session.Add(activityShowDone_sessionid, value);}
		}
	}
}
