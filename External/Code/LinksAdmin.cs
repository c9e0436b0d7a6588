using System.Data;
using System.Web;
using System.Web.UI;

namespace Valraria.External.AdminDialogs
{
	/// <summary>
	/// The external links the admin dialogs edit (LinkList): the session's links data set, read
	/// from the address book on first use, and the access that saves it back.
	/// </summary>
	public class LinksAdmin
	{
		public static DataSet ds
		{
			get
			{
				HttpContext context = HttpContext.Current;
				if (context.Session[SessionVars.LinksDS] == null)
					SessionVars.loadExternalLinks(context.Session, (Page)context.Handler);
				return (DataSet)context.Session[SessionVars.LinksDS];
			}
		}

		public static ExtLinkAccess oLinksAcc
		{
			get
			{
				HttpContext context = HttpContext.Current;
				return new ExtLinkAccess(ds, context.Session, (Page)context.Handler);
			}
		}
	}
}
