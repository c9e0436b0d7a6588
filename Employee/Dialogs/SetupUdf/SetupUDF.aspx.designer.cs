// The controls of SetupUDF.aspx that the dialog's code names (its designer file is missing).
namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    public partial class Dialogs_SetupUdf_SetupUDF
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentFieldKey;
        protected System.Web.UI.WebControls.Panel panelExpiredSession;
    }
}
