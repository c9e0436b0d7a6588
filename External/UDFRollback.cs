/*
 * Keeps a per-session list of custom field values so they can later be written back through
 * UdfAccess under one parent key. Store appends, Rollback walks the list in the order stored, and
 * Clear removes the list.
 */
using System.Web.SessionState;
using System.Collections;
using Valraria.Data;


namespace Valraria.External 
{
	public class UdfRollback
	{
		#region tag values

		private const string SESSION_VAR = "UdfsToRollback";

		#endregion //tag values

		public static void Store(HttpSessionState Session, Valraria.Data.MxField udfField)
		{
			
			ArrayList lst;
			if(Session[SESSION_VAR] == null)
				lst = new ArrayList();
			else
				lst = (ArrayList)Session[SESSION_VAR];
			// Each call appends another state, so storing one field twice keeps both entries and
			// Rollback replays both.
			lst.Add(new UdfRollbackState(udfField));
			Session.Add(SESSION_VAR,lst);
		}

		public static void Clear(HttpSessionState Session)
		{
			if(Session[SESSION_VAR]!=null)
			{
				Session.Remove(SESSION_VAR);
			}
		}

		public static void Rollback(HttpSessionState Session, Valraria.Data.UdfAccess eUdfAccess, string ParentKey)
		{
			if(Session[SESSION_VAR]==null)
			{
				return;
			}
			else
			{
				ArrayList lst = (ArrayList)Session[SESSION_VAR];
				// Rollback leaves the session list in place, so a caller that does not call Clear
				// afterwards will replay the same states on the next Rollback.
				for(int i=0;i < lst.Count;i++)
				{
					UdfRollbackState ss = (UdfRollbackState)lst[i];
					if(ss.oldValue == null)
					{
						eUdfAccess.Delete(ss.oldValue,ParentKey);
					}
					else
					{
						eUdfAccess.Update(ss.oldValue,ParentKey);
					}
				}
			}
		}

	}
	
	public class UdfRollbackState
	{
		public Valraria.Data.MxField oldValue;
		public UdfRollbackState(Valraria.Data.MxField oldV) 
		{
			oldValue = oldV;
		}
	}

}
