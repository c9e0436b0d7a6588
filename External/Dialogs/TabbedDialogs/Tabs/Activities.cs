/*
 * Abstract Page subclass that adds nothing but a protected empty constructor.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.External.Dialogs.AdvSearch;


namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	public abstract class Activities : Page
	{
		protected Activities()
		{
		}
	}
}
