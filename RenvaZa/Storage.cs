/*
 * Gives typed access to session entries for a hotlist custom range and for activity-list filters,
 * each stored under its own fixed key. Either constructor only captures a session. Every property
 * reads or writes that session directly, so two Storage objects over the same session see the same
 * values.
 */
using System;

namespace RenvaZa
{
	public partial class Storage 
	{
		private const string hotlistCustomRangeStart_sessionid = "hotlistCustomRangeStart_sessionId";
		private const string hotlistCustomRangeEnd_sessionid = "hotlistCustomRangeEnd_sessionId";
		private const string activityDateRangeFilter_sessionid = "activityDateRangeFilter_sessionId";
		private const string activityOwnerFilter_sessionid = "activityOwnerFilter_sessionId";
		private const string activityShowDone_sessionid = "activityShowDone_sessionId";

		private System.Web.SessionState.HttpSessionState Session;

		public Storage(System.Web.SessionState.HttpSessionState session)
		{
			Session = session;
		}
		public Storage(System.Web.UI.Page page)
		{
			Session = page.Session;
		}
		public string HotlistCustomRangeStart
		{
			get
			{
				// "as string" yields null when the key is missing or holds something other than a
				// string.
				return Session[hotlistCustomRangeStart_sessionid] as string;
			}
			set
			{
				// Session.Add overwrites an existing item with the same name, so repeated sets
				// replace the value instead of adding another entry.
				Session.Add(hotlistCustomRangeStart_sessionid, value);
			}
		}
		public string HotlistCustomRangeEnd
		{
			get
			{
				return Session[hotlistCustomRangeEnd_sessionid] as string;
			}
			set
			{
				Session.Add(hotlistCustomRangeEnd_sessionid, value);
			}
		}
		public string ActivityDateRangeFilter
		{
			get
			{
				return Session[activityDateRangeFilter_sessionid] as string;
			}
			set
			{
				Session.Add(activityDateRangeFilter_sessionid, value);
			}
		}
		public string ActivityOwnerFilter
		{
			get
			{
				return Session[activityOwnerFilter_sessionid] as string;
			}
			set
			{
				Session.Add(activityOwnerFilter_sessionid, value);
			}
		}
		public bool ActivityShowDone
		{
			get
			{
				// An unset flag reads as false; a stored bool converts straight back.
				if (Session[activityShowDone_sessionid] == null) return false;
				return Convert.ToBoolean(Session[activityShowDone_sessionid]);
			}
			set
			{
				Session.Add(activityShowDone_sessionid, value);
			}
		}
	
	}
}
