using System.Web.UI.HtmlControls;

namespace Valraria.External
{
    public partial class Content_DownloadFile : System.Web.SessionState.IRequiresSessionState
    {
        protected HtmlHead Head1;

        protected HtmlForm form1;
    }
}
