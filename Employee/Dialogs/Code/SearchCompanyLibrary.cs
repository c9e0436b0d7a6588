namespace Valraria.Employee.Dialogs.CompanyLibrary
{
	using System.Web.UI.WebControls;
	using Valraria.Data;

	/// <summary>
	/// The rest of the company library search dialog: the author choice.
	/// </summary>
	public partial class SearchCompanyLibrary
	{
		/// <summary>
		/// Fills the list with the users a document's creator can be, the logged-in user selected.
		/// </summary>
		private void SetupUserDropDown(ref DropDownList ddl)
		{
			string loginString = UserAccess.CheckLogin(this);
			AddressBookMaster abMaster = (AddressBookMaster)Session["maxAb"];
			OptionAccess optAccess = abMaster.CreateOptionAccess(loginString);
			OptionList ol = optAccess.ReadSearchList(new AbEntry().Creator);
			User currentUser = (User)Session["loggedInUser"];
			ddl.Items.Clear();
			foreach (Option o in ol)
			{
				ddl.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
				if (currentUser != null && o.FieldValue == currentUser.Key)
					ddl.SelectedIndex = ddl.Items.Count - 1;
			}
		}
	}
}
