/*
 * Clears the response, then passes the "file" query value and a force flag with this page to
 * DownloadHelper.Download and ends the request; any other error's message is written as the
 * response.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Valraria.External
{
    public partial class Content_DownloadFile : Page
    {

        protected void Page_Load( object sender, EventArgs e )
        {

            try
            {
                Response.Clear();

                this.Page.Title = string.Format( "Downloading file..." );

                String fileName = Request.QueryString[ "file" ];

                // Only the exact value "yes" gives true; any other value, or no force parameter,
                // gives false.
                bool bForce = ( Request.QueryString[ "force" ] == "yes" );

                DownloadHelper.Download( fileName, bForce, this );

                // Response.End raises ThreadAbortException, which the first catch handles by only
                // writing its message to the debug output.
                Response.End();
            }
            catch ( ThreadAbortException exception1 )
            {
                Debug.WriteLine( exception1.Message );
            }
            catch ( Exception exception2 )
            {
                Response.Write( exception2.Message );
            }
        }
    }
}
