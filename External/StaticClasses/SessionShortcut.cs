/*
 * Returns the User stored in the session under loggedInUser, or null when nothing is stored there.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

using RenvaZa;
using Valraria.Data;

namespace Valraria.External.StaticClasses
{
	public class SessionShortcut
	{
		public static User whoami (Page page)
		{
			return (User) page.Session["loggedInUser"];
		}
	}
}
