using System;
using System.Data;
using System.Data.OleDb;
using System.Security.Principal;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria;
using RenvaZa;
using Valraria.Data;

namespace Valraria.External
{
	/// <summary>
	/// Checks the login state of the current user.
	/// </summary>
	public class UserAccess
	{
		public const string DATABASE_NAME = "EsconaTutorial";
		private const string MA_DSN_STRING = "DSN=MAS_EsconaTutorial";
		
		
        /// <summary>
		/// Description:	To check if the user is logged on
		/// Parameter:		a Page
		/// Returns:		a string containing the login string
		/// </summary>
		public static string CheckLogin(Page p)
		{
			StrResourceMgr stringResourceManager = (StrResourceMgr)p.Session["StringResourceManager"];
			// A new session cannot hold a login from before, so the user is sent to log in again
			// before the value is looked at.
			if (p.Session.IsNewSession)
				throw new UnauthorizedAccessException(stringResourceManager.GetString(-1, "MSG_EXP_NEW_SESSION_LOGIN_AGAIN"));
			if (p.Session["loginString"]==null)
				throw new UnauthorizedAccessException(stringResourceManager.GetString(-1, "MSG_EXP_STRING_NULL_LOGIN_AGAIN"));
			if (p.Session["loginString"].ToString().CompareTo("")==0)
				throw new UnauthorizedAccessException(stringResourceManager.GetString(-1, "MSG_EXP_STRING_EMPTY_LOGIN_AGAIN"));

			return p.Session["loginString"].ToString();
		}


	}
}
