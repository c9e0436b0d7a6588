/*
 * Shows a form for a user's name, company, address, phone and email, and writes the values to both
 * the session and an address book entry. On the first request, Page_Load sets the title from the
 * session flag "EditCurrentUser", fills the state and country lists, and in edit mode copies the
 * stored session values into the controls. btnNext_Click checks the required fields, copies the
 * input back into the session, and reloads the entry through the AddressBookMaster held in the
 * session. It applies the user's default entry, overwrites the fields from the form, saves the
 * entry, and for a Contact also updates a Company parent before redirecting back. Earlier pages
 * must have put "AbMaster", "UserAbEntryKey", "LoginStr" and "Workspace" into the session, and
 * this page reads them as strings or objects without checking.
 */
namespace LoginEStore
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Valraria.Data;

	/// <summary>
	/// Implementing IRequiresSessionState gives the page read-write access to the session, which
	/// both handlers depend on for input and output.
	/// </summary>
	public class getuserdetails : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// ASP.NET assigns these protected fields the controls with the same ID in the page markup,
		/// so a field with no matching control stays null.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.TextBox txtFirstName;
		protected System.Web.UI.WebControls.TextBox txtLastName;
		protected System.Web.UI.WebControls.TextBox txtCompany;
		protected System.Web.UI.WebControls.TextBox txtAddress1;
		protected System.Web.UI.WebControls.TextBox txtAddress2;
		protected System.Web.UI.WebControls.TextBox txtCity;
		protected System.Web.UI.WebControls.DropDownList ddlState;
		protected System.Web.UI.WebControls.DropDownList ddlCountry;
		protected System.Web.UI.WebControls.TextBox txtZip;
		protected System.Web.UI.WebControls.TextBox txtPhone;
		protected System.Web.UI.WebControls.TextBox txtFax;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// The lists are filled only on the first request; on a postback the items and typed text
		/// return through view state, and repeating the Add calls would append every item again.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here

            if ( ! IsPostBack )
            {
                // Casting a missing session value to string yields null, and null never equals
                // "1", so a session without the flag shows "Create Account".
                if ("1" == (string)Session["EditCurrentUser"])
                    lblTitle.Text = "Edit Info";
                else
                    lblTitle.Text = "Create Account";

                // The leading blank item has an empty value and is selected by default;
                // btnNext_Click rejects an empty state, so the user must pick a real entry, and
                // "n/a" counts as a valid choice.
                ddlState.Items.Add ( new ListItem("", "") );
                ddlState.Items.Add(new ListItem("AB", "AB"));
                ddlState.Items.Add(new ListItem("AK", "AK"));
                ddlState.Items.Add(new ListItem("AL", "AL"));
                ddlState.Items.Add(new ListItem("AR", "AR"));
                ddlState.Items.Add(new ListItem("AZ", "AZ"));
                ddlState.Items.Add(new ListItem("BC", "BC"));
                ddlState.Items.Add(new ListItem("Berkshire", "Berkshire"));
                ddlState.Items.Add(new ListItem("CA", "CA"));
                ddlState.Items.Add(new ListItem("CL", "CL"));
                ddlState.Items.Add(new ListItem("CO", "CO"));
                ddlState.Items.Add(new ListItem("CT", "CT"));
                ddlState.Items.Add(new ListItem("DC", "DC"));
                ddlState.Items.Add(new ListItem("DE", "DE"));
                ddlState.Items.Add(new ListItem("FL", "FL"));
                ddlState.Items.Add(new ListItem("GA", "GA"));
                ddlState.Items.Add(new ListItem("HI", "HI"));
                ddlState.Items.Add(new ListItem("IA", "IA"));
                ddlState.Items.Add(new ListItem("ID", "ID"));
                ddlState.Items.Add(new ListItem("IL", "IL"));
                ddlState.Items.Add(new ListItem("IN", "IN"));
                ddlState.Items.Add(new ListItem("IO", "IO"));
                ddlState.Items.Add(new ListItem("KS", "KS"));
                ddlState.Items.Add(new ListItem("KY", "KY"));
                ddlState.Items.Add(new ListItem("LA", "LA"));
                ddlState.Items.Add(new ListItem("MA", "MA"));
                ddlState.Items.Add(new ListItem("MB", "MB"));
                ddlState.Items.Add(new ListItem("MD", "MD"));
                ddlState.Items.Add(new ListItem("ME", "ME"));
                ddlState.Items.Add(new ListItem("MI", "MI"));
                ddlState.Items.Add(new ListItem("MM", "MM"));
                ddlState.Items.Add(new ListItem("MN", "MN"));
                ddlState.Items.Add(new ListItem("MO", "MO"));
                ddlState.Items.Add(new ListItem("MS", "MS"));
                ddlState.Items.Add(new ListItem("MT", "MT"));
                ddlState.Items.Add(new ListItem("n/a", "n/a"));
                ddlState.Items.Add(new ListItem("NB", "NB"));
                ddlState.Items.Add(new ListItem("NC", "NC"));
                ddlState.Items.Add(new ListItem("ND", "ND"));
                ddlState.Items.Add(new ListItem("NE", "NE"));
                ddlState.Items.Add(new ListItem("NF", "NF"));
                ddlState.Items.Add(new ListItem("NH", "NH"));
                ddlState.Items.Add(new ListItem("NJ", "NJ"));
                ddlState.Items.Add(new ListItem("NM", "NM"));
                ddlState.Items.Add(new ListItem("NS", "NS"));
                ddlState.Items.Add(new ListItem("NT", "NT"));
                ddlState.Items.Add(new ListItem("NV", "NV"));
                ddlState.Items.Add(new ListItem("NY", "NY"));
                ddlState.Items.Add(new ListItem("OH", "OH"));
                ddlState.Items.Add(new ListItem("OK", "OK"));
                ddlState.Items.Add(new ListItem("ON", "ON"));
                ddlState.Items.Add(new ListItem("OR", "OR"));
                ddlState.Items.Add(new ListItem("PA", "PA"));
                ddlState.Items.Add(new ListItem("PE", "PE"));
                ddlState.Items.Add(new ListItem("PR", "PR"));
                ddlState.Items.Add(new ListItem("QC", "QC"));
                ddlState.Items.Add(new ListItem("RI", "RI"));
                ddlState.Items.Add(new ListItem("SC", "SC"));
                ddlState.Items.Add(new ListItem("SD", "SD"));
                ddlState.Items.Add(new ListItem("SK", "SK"));
                ddlState.Items.Add(new ListItem("TN", "TN"));
                ddlState.Items.Add(new ListItem("TX", "TX"));
                ddlState.Items.Add(new ListItem("UT", "UT"));
                ddlState.Items.Add(new ListItem("VA", "VA"));
                ddlState.Items.Add(new ListItem("VT", "VT"));
                ddlState.Items.Add(new ListItem("WA", "WA"));
                ddlState.Items.Add(new ListItem("WI", "WI"));
                ddlState.Items.Add(new ListItem("WV", "WV"));
                ddlState.Items.Add(new ListItem("WY", "WY"));
                ddlState.Items.Add(new ListItem("YT", "YT"));

				// The country list has no blank item, so the first entry is selected by default
				// and SelectedValue is never empty for these items.
				ddlCountry.Items.Add ( new ListItem("Albania", "Albania"));
				ddlCountry.Items.Add ( new ListItem("Algeria", "Algeria"));
				ddlCountry.Items.Add ( new ListItem("American Samoa", "American Samoa"));
				ddlCountry.Items.Add ( new ListItem("Andorra", "Andorra"));
				ddlCountry.Items.Add ( new ListItem("Angola", "Angola"));
				ddlCountry.Items.Add ( new ListItem("Anguilla", "Anguilla"));
				ddlCountry.Items.Add ( new ListItem("Antarctica", "Antarctica"));
				ddlCountry.Items.Add ( new ListItem("Antigua And Barbuda", "Antigua And Barbuda"));
				ddlCountry.Items.Add ( new ListItem("Argentina", "Argentina"));
				ddlCountry.Items.Add ( new ListItem("Armenia", "Armenia"));
				ddlCountry.Items.Add ( new ListItem("Aruba", "Aruba"));
				ddlCountry.Items.Add ( new ListItem("Australia", "Australia"));
				ddlCountry.Items.Add ( new ListItem("Austria", "Austria"));
				ddlCountry.Items.Add ( new ListItem("Azerbaijan", "Azerbaijan"));
				ddlCountry.Items.Add ( new ListItem("Bahamas", "Bahamas"));
				ddlCountry.Items.Add ( new ListItem("Bahrain", "Bahrain"));
				ddlCountry.Items.Add ( new ListItem("Bangladesh", "Bangladesh"));
				ddlCountry.Items.Add ( new ListItem("Barbados", "Barbados"));
				ddlCountry.Items.Add ( new ListItem("Belarus", "Belarus"));
				ddlCountry.Items.Add ( new ListItem("Belgium", "Belgium"));
				ddlCountry.Items.Add ( new ListItem("Belize", "Belize"));
				ddlCountry.Items.Add ( new ListItem("Benin", "Benin"));
				ddlCountry.Items.Add ( new ListItem("Bermuda", "Bermuda"));
				ddlCountry.Items.Add ( new ListItem("Bhutan", "Bhutan"));
				ddlCountry.Items.Add ( new ListItem("Bolivia", "Bolivia"));
				ddlCountry.Items.Add ( new ListItem("Bosnia And Herzegovina", "Bosnia And Herzegovina"));
				ddlCountry.Items.Add ( new ListItem("Botswana", "Botswana"));
				ddlCountry.Items.Add ( new ListItem("Bouvet Island", "Bouvet Island"));
				ddlCountry.Items.Add ( new ListItem("Brazil", "Brazil"));
				ddlCountry.Items.Add ( new ListItem("British Indian Ocean Territor", "British Indian Ocean Territor"));
				ddlCountry.Items.Add ( new ListItem("Brunei Darussalam", "Brunei Darussalam"));
				ddlCountry.Items.Add ( new ListItem("Bulgaria", "Bulgaria"));
				ddlCountry.Items.Add ( new ListItem("Burkina Faso", "Burkina Faso"));
				ddlCountry.Items.Add ( new ListItem("Burundi", "Burundi"));
				ddlCountry.Items.Add ( new ListItem("Cambodia", "Cambodia"));
				ddlCountry.Items.Add ( new ListItem("Cameroon", "Cameroon"));
				ddlCountry.Items.Add ( new ListItem("Canada", "Canada"));
				ddlCountry.Items.Add ( new ListItem("Cape Verde", "Cape Verde"));
				ddlCountry.Items.Add ( new ListItem("Cayman Islands", "Cayman Islands"));
				ddlCountry.Items.Add ( new ListItem("Central African Republic", "Central African Republic"));
				ddlCountry.Items.Add ( new ListItem("Chad", "Chad"));
				ddlCountry.Items.Add ( new ListItem("Chile", "Chile"));
				ddlCountry.Items.Add ( new ListItem("China", "China"));
				ddlCountry.Items.Add ( new ListItem("Christmas Island", "Christmas Island"));
				ddlCountry.Items.Add ( new ListItem("Cocos (Keeling) Islands", "Cocos (Keeling) Islands"));
				ddlCountry.Items.Add ( new ListItem("Colombia", "Colombia"));
				ddlCountry.Items.Add ( new ListItem("Comoros", "Comoros"));
				ddlCountry.Items.Add ( new ListItem("Congo", "Congo"));
				ddlCountry.Items.Add ( new ListItem("Congo The Democratic Republic", "Congo The Democratic Republic"));
				ddlCountry.Items.Add ( new ListItem("Cook Islands", "Cook Islands"));
				ddlCountry.Items.Add ( new ListItem("Costa Rica", "Costa Rica"));
				ddlCountry.Items.Add ( new ListItem("Croatia", "Croatia"));
				ddlCountry.Items.Add ( new ListItem("Cuba", "Cuba"));
				ddlCountry.Items.Add ( new ListItem("Cyprus", "Cyprus"));
				ddlCountry.Items.Add ( new ListItem("Czech Republic", "Czech Republic"));
				ddlCountry.Items.Add ( new ListItem("Cote D'Ivoire", "Cote D'Ivoire"));
				ddlCountry.Items.Add ( new ListItem("Denmark", "Denmark"));
				ddlCountry.Items.Add ( new ListItem("Djibouti", "Djibouti"));
				ddlCountry.Items.Add ( new ListItem("Dominica", "Dominica"));
				ddlCountry.Items.Add ( new ListItem("Dominican Republic", "Dominican Republic"));
				ddlCountry.Items.Add ( new ListItem("East Timor", "East Timor"));
				ddlCountry.Items.Add ( new ListItem("Ecuador", "Ecuador"));
				ddlCountry.Items.Add ( new ListItem("Egypt", "Egypt"));
				ddlCountry.Items.Add ( new ListItem("El Salvador", "El Salvador"));
				ddlCountry.Items.Add ( new ListItem("Ethiopia", "Ethiopia"));
				ddlCountry.Items.Add ( new ListItem("France", "France"));
				ddlCountry.Items.Add ( new ListItem("Germany", "Germany"));
				ddlCountry.Items.Add ( new ListItem("Ghana", "Ghana"));
				ddlCountry.Items.Add ( new ListItem("Holland", "Holland"));
				ddlCountry.Items.Add ( new ListItem("Hong Kong", "Hong Kong"));
				ddlCountry.Items.Add ( new ListItem("Iceland", "Iceland"));
				ddlCountry.Items.Add ( new ListItem("India", "India"));
				ddlCountry.Items.Add ( new ListItem("Indonesia", "Indonesia"));
				ddlCountry.Items.Add ( new ListItem("Ireland", "Ireland"));
				ddlCountry.Items.Add ( new ListItem("Italy", "Italy"));
				ddlCountry.Items.Add ( new ListItem("Japan", "Japan"));
				ddlCountry.Items.Add ( new ListItem("Korea", "Korea"));
				ddlCountry.Items.Add ( new ListItem("Latvia", "Latvia"));
				ddlCountry.Items.Add ( new ListItem("Malaysia", "Malaysia"));
				ddlCountry.Items.Add ( new ListItem("Mexico", "Mexico"));
				ddlCountry.Items.Add ( new ListItem("Netherlands", "Netherlands"));
				ddlCountry.Items.Add ( new ListItem("New Zealand", "New Zealand"));
				ddlCountry.Items.Add ( new ListItem("Philippines", "Philippines"));
				ddlCountry.Items.Add ( new ListItem("Russia", "Russia"));
				ddlCountry.Items.Add ( new ListItem("Singapore", "Singapore"));
				ddlCountry.Items.Add ( new ListItem("South Africa", "South Africa"));
				ddlCountry.Items.Add ( new ListItem("South Korea", "South Korea"));
				ddlCountry.Items.Add ( new ListItem("Taiwan", "Taiwan"));
				ddlCountry.Items.Add ( new ListItem("United Kingdom", "United Kingdom"));
				ddlCountry.Items.Add ( new ListItem("USA", "USA"));
				ddlCountry.Items.Add ( new ListItem("Yugoslavia", "Yugoslavia"));

                // Edit mode prefills the form from the values that btnNext_Click saved in the
                // session on an earlier pass, or that another page put there.
                if ("1" == (string)Session["EditCurrentUser"])
                {
                    txtFirstName.Text     = (string)Session["UserFirstName"];
                    txtLastName.Text      = (string)Session["UserLastName"];
                    txtCompany.Text       = (string)Session["UserCompany"];
                    txtAddress1.Text      = (string)Session["UserAddr1"];
                    txtAddress2.Text      = (string)Session["UserAddr2"];
                    txtCity.Text          = (string)Session["UserCity"];

                    // Setting SelectedValue to a value not in the list throws, and the empty catch
                    // keeps Page_Load from failing; the state list then stays on its blank item,
                    // and the user must choose again.
                    try
                    {
                        ddlState.SelectedValue= (string)Session["UserState"];
                    }
                    catch (Exception exc1)
                    {
                        ;
                    }

                    // Same guard for the country: a stored country that is not among the items
                    // leaves the first entry selected.
                    try
                    {
                        ddlCountry.SelectedValue = (string)Session["UserCountry"];
                    }
                    catch (Exception exc2)
                    {
                        ;
                    }

                    txtZip.Text           = (string)Session["UserZip"];
                    txtPhone.Text         = (string)Session["UserPhone"];
                    txtFax.Text           = (string)Session["UserFax"];
                    txtEmail.Text         = (string)Session["UserEmail"];
                }
            }
		}

        protected void btnNext_Click ( object sender, System.EventArgs e)
        {
            try
            {
                string strEntryKey="";
                string strLoginStr = "";

                if ( "" == txtFirstName.Text )
                {
                    lblError.Text = "First name required";
                    return;
                }

                if ( "" == txtLastName.Text )
                {
                    lblError.Text = "Last name required";
                    return;
                }

                // The company name is required only when the session flag "UserTypeIsCompany" is
                // "1"; otherwise an empty company is accepted and written as empty.
                if ( "1" == (string)Session["UserTypeIsCompany"] )
                {
                    if ( "" == txtCompany.Text )
                    {
                        lblError.Text = "Company name required";
                        return;
                    }
                }

                if ( "" == txtAddress1.Text )
                {
                    lblError.Text = "Address required";
                    return;
                }

                if ( "" == txtCity.Text )
                {
                    lblError.Text = "City required";
                    return;
                }

                // This catches the blank first item added in Page_Load.
                if ( "" == ddlState.SelectedValue )
                {
                    lblError.Text = "State required";
                    return;
                }

                if ( "" == ddlCountry.SelectedValue )
                {
                    lblError.Text = "Country required";
                    return;
                }

                if ( "" == txtZip.Text )
                {
                    lblError.Text = "Zip/postal code required";
                    return;
                }

                if ( "" == txtPhone.Text )
                {
                    lblError.Text = "Phone required";
                    return;
                }

                if ( "" == txtEmail.Text )
                {
                    lblError.Text = "Email required";
                    return;
                }

                // These session objects come from earlier pages. If one is missing, the later
                // calls on it throw, and the catch at the end routes the exception to the error
                // page.
                AddressBookMaster  m_ptrAbMaster = (AddressBookMaster)Session["AbMaster"];

                strEntryKey = (string)Session["UserAbEntryKey"];
				strLoginStr          = (string)Session["LoginStr"];

                // The session is updated before the address book is touched, so a failure further
                // down still leaves the new values in the session, and the next edit-mode load
                // shows them.
                Session["UserFirstName"]  = txtFirstName.Text; 
                Session["UserLastName"]   = txtLastName.Text; 
                Session["UserCompany"]    = txtCompany.Text; 
                Session["UserAddr1"]      = txtAddress1.Text;
                Session["UserAddr2"]      = txtAddress2.Text;
                Session["UserCity"]       = txtCity.Text;
                Session["UserZip"] = txtZip.Text;
                Session["UserPhone"] = txtPhone.Text;
                Session["UserFax"] = txtFax.Text;
                Session["UserEmail"] = txtEmail.Text;
                Session["UserState"]      = ddlState.SelectedValue;
                Session["UserCountry"]    = ddlCountry.SelectedValue;

		//Get the web service username and password
		GlobalAccess  m_ptrGlobal = new GlobalAccess();

		// Initialize our variables
		string strWsUsername = "";
		string strWsPassword = "";

		// Get the web service username and password for the workspace
		m_ptrGlobal.GetWebServiceInfo((string) Session["Workspace"], ref strWsUsername, ref strWsPassword);		

                // Refresh ab entry since egate may have changed it.
                AbEntryAccess  m_ptrEntry = m_ptrAbMaster.CreateAbEntryAccess ( strLoginStr );
                // The entry key from the session is wrapped in quotes inside a KEY(...) filter,
                // and the first item returned is the entry that gets edited and saved.
                AbEntryList    ptrList         = m_ptrEntry.ReadList ( "KEY(\"" + strEntryKey + "\")", 1 );
                AbEntry        ptrAbEntry      = ptrList.Item ( 0 );

                // Refresh default entry since egate may have changed it
                UserAccess   m_ptrUsers = m_ptrAbMaster.CreateUserAccess ( strLoginStr );
                // The user list is filtered on USERID equal to the web-service username found for
                // the workspace; if nothing matches, strUserName stays "" and that empty name is
                // passed to ReadDefaultEntry.
                UserList     ptrUserList = m_ptrUsers.ReadList ( "EQ(USERID,\"" + strWsUsername + "\")", 1 );  
                string       strUserName = "";
                
                if ( ptrUserList.Count > 0 )
                {
                    strUserName = ptrUserList.Item(0).Key;
                }

                DefaultEntry defaultEntry = m_ptrEntry.ReadDefaultEntry ( strUserName );

                // The client ID and contact number are stored in the session as read, before the
                // default entry or any form value is applied.
                Session["UserClientId"]   = ptrAbEntry.ClientId.Value;
                Session["UserContactNum"] = ptrAbEntry.ContactNumber.Value;

                // The default entry is applied before the form fields are written, so for the
                // address, phones and email the user's input wins over any default values.
                ptrAbEntry.ApplyDefaultEntry ( defaultEntry );

                ptrAbEntry.CurrentAddress.AddressLine1.Value = txtAddress1.Text;
                ptrAbEntry.CurrentAddress.AddressLine2.Value = txtAddress2.Text;
                ptrAbEntry.CurrentAddress.City.Value      = txtCity.Text;
		        ptrAbEntry.CurrentAddress.StateProvince.Value = ddlState.SelectedValue;
		        ptrAbEntry.CurrentAddress.ZipCode.Value   = txtZip.Text;
		        ptrAbEntry.CurrentAddress.Country.Value   = ddlCountry.SelectedValue;

		        // Phone2 holds the fax number; a blank fax field clears it.
		        ptrAbEntry.Phone1.Value = txtPhone.Text;
		        ptrAbEntry.Phone2.Value = txtFax.Text;
		        ptrAbEntry.EmailAddress1.Value = txtEmail.Text;

		        // The tests compare exact runtime types, so a type derived from these classes
		        // matches no branch and keeps only the shared address, phone and email changes. A
		        // Company stores just the company name, an Individual stores both names and the
		        // company, and a Contact stores only the names.
		        if ( ptrAbEntry.GetType() == typeof(Company))
                {
                    ((Company)ptrAbEntry).CompanyName.Value = txtCompany.Text;
                }
                else if (ptrAbEntry.GetType() == typeof(Individual))
                {
                    ((Individual)ptrAbEntry).FirstName.Value    = txtFirstName.Text;
                    ((Individual)ptrAbEntry).LastName.Value     = txtLastName.Text;
                    ((Individual)ptrAbEntry).CompanyName.Value  = txtCompany.Text;
                }
                else if (ptrAbEntry.GetType() == typeof(Contact))
                {
                    ((Contact)ptrAbEntry).FirstName.Value = txtFirstName.Text;
                    ((Contact)ptrAbEntry).LastName.Value  = txtLastName.Text;
                }

                // This single Update call saves every change made to the entry above; the parent,
                // if any, is saved separately below.
                m_ptrEntry.Update ( ptrAbEntry );

                if ( ptrAbEntry.GetType() == typeof(Contact))
                {
                    // For a Contact, the parent is read by its ParentKey value, and the update
                    // below happens only when a parent is found and it is exactly a Company.
                    AbEntryList parentList = m_ptrEntry.ReadList ( "KEY(" + ((Contact)ptrAbEntry).ParentKey.Value + ")", 1 );

                    if ( parentList.Count > 0 )
                    {
                        AbEntry parentEntry = parentList.Item(0);

                        if ( parentEntry.GetType() == typeof(Company))
                        {
                            // The parent receives the same default entry, then the company name
                            // and address from the form; phone, fax and email are not copied to
                            // it.
                            parentEntry.ApplyDefaultEntry ( defaultEntry );

                            ((Company)parentEntry).CompanyName.Value = txtCompany.Text;

                            parentEntry.CurrentAddress.AddressLine1.Value = txtAddress1.Text;
                            parentEntry.CurrentAddress.AddressLine2.Value = txtAddress2.Text;
                            parentEntry.CurrentAddress.City.Value      = txtCity.Text;
		                    parentEntry.CurrentAddress.StateProvince.Value = ddlState.SelectedValue;
		                    parentEntry.CurrentAddress.ZipCode.Value   = txtZip.Text;
		                    parentEntry.CurrentAddress.Country.Value   = ddlCountry.SelectedValue;

                            // The parent is saved after the contact, so if this call throws, the
                            // contact's changes are already stored.
                            m_ptrEntry.Update ( parentEntry );
                        }
                    }
                }

                // The redirect is reached only after all updates succeed; an exception thrown
                // before it skips the redirect and goes to the catch.
                HttpHelper.RedirectBackToEstore ( this );

            }

            catch ( Exception exc )
            {
                // The full exception text and "createaccount.aspx" are passed to error.Show for
                // any failure in validation, session access or the address book calls.
                error.Show(this, "Error: " + exc.ToString(), "createaccount.aspx");
            }
        }

		/// <summary>
		/// InitializeComponent runs before base.OnInit; since its body is empty, this override
		/// attaches no handlers and in effect only calls the base method.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
	}
}
