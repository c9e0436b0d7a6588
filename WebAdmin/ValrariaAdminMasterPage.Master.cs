/*
 * Sets the admin master page's HTML title from resource text, adding the caller's title when it
 * isn't blank.
 */
using System;

public partial class ValrariaAdminMasterPage : System.Web.UI.MasterPage
{
    public void SetTitle(string NewTitle)
    {
        PageTitle.Text = Resources.Internal.GEN_PAGE_TITLE;
        // A whitespace-only title keeps the default title, and a null title throws here.
        if (NewTitle.Trim() != string.Empty)
        {
            PageTitle.Text = Resources.Internal.GEN_PAGE_TITLE1 + NewTitle;
        }
    }
}
