using System.Collections;
using Valraria.Data;

namespace RenvaZa
{
	/// <summary>
	/// This class is used by the User Editor to store what UDFs have been changed
	/// so that they can be rolled back if the user cancels out of the editor
	/// This is necessary because the user can change a UDF, and we update it in the database immediately
	/// </summary>
	public class UdfRollback
	{
		const string SESSION_VAR = "UdfsToRollback";
	
		public UdfRollback()
		{}

		public static void Store(System.Web.SessionState.HttpSessionState Session, MxField udfField)
		{
			ArrayList list;

			if (Session[SESSION_VAR] == null)
			{
				list = new ArrayList();
			}
			else
			{
				list = (ArrayList)Session[SESSION_VAR];
			}

			list.Add(new UdfRollbackState(udfField));
            // Re-adding the same list under the same key only replaces the reference, so this also
            // stores a newly created list.
            Session.Add(SESSION_VAR, list);
		}

		public static void Clear(System.Web.SessionState.HttpSessionState Session)
		{
			if (Session[SESSION_VAR] != null)
			{
				Session.Remove(SESSION_VAR); 
			}
		}

		/// <summary>
		/// Reapplies every stored old value in the order the values were stored. The list is left
		/// in session, so Clear must be called separately.
		/// </summary>
		public static void Rollback(System.Web.SessionState.HttpSessionState Session, UdfAccess eUdfAccess, string ParentKey)
		{
			if (Session[SESSION_VAR] == null) 
				return;

			ArrayList list = (ArrayList)Session[SESSION_VAR];
			
			for (int i = 0; i < list.Count; i++)
			{
				UdfRollbackState state = (UdfRollbackState)list[i];
			
				if (state.oldValue == null)
				{
					eUdfAccess.Delete(state.oldValue, ParentKey);
				}
				else
				{
					eUdfAccess.Update(state.oldValue, ParentKey);
				}
			}
		}
	}

	public class UdfRollbackState
	{
		public MxField oldValue;

		public UdfRollbackState(MxField oldV)
		{
			oldValue = oldV;
		}
	}

}
