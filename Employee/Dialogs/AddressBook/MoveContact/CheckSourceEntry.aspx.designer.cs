// The control fields of CheckSourceEntry (its designer file is not in the first commit): the controls its markup declares.
namespace Valraria.Employee.Dialogs.AddressBook.MoveContact
{
	public partial class CheckSourceEntry
	{
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected global::System.Web.UI.WebControls.Panel panelExpiredSession;
	}
}
