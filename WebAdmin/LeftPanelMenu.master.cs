using System.Web.UI.WebControls;

/// <summary>
/// The admin pages' master: the section menu on the left and the page in MaxAdminContent, inside
/// ValrariaAdminMasterPage. Pages give it their section title and may name a section image.
/// </summary>
public partial class LeftPanelMenu : System.Web.UI.MasterPage
{
    protected Label LeftPanelTitle;
    protected ContentPlaceHolder MaxAdminContent;

    public string ContentImageUrl { get; set; }

    public void SetTitle(string NewTitle)
    {
        LeftPanelTitle.Text = NewTitle;
        ((ValrariaAdminMasterPage)Master).SetTitle(NewTitle);
    }
}
