/*
 * Writes an HTML page that posts itself back to an order program as soon as it loads, in a hidden
 * form. The form carries the parameters saved in session under "SavedParams", followed by the
 * user's details read from individual session entries. RedirectBackToEstore writes the whole page
 * straight to the response, and WriteOurParam writes one hidden field per session value. LOCALIZE
 * holds user-facing message and label text as constants.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Net.Mail;
using System.Collections.Specialized;


namespace LoginEStore

{
public class HttpHelper

    {

	/// <summary>
	/// Convert.ToString turns a missing session entry into an empty string, so the field is still
	/// written, with an empty value. The name and the value are both attribute-encoded, so quotes
	/// or angle brackets cannot break out of the tag.
	/// </summary>
	protected static void WriteOurParam ( System.Web.UI.Page caller, string sName, string sValueIndex )
	    {
		string sInput = string.Format(
		    "<INPUT TYPE=\"hidden\" NAME=\"{0}\" VALUE=\"{1}\">\r\n",
		    HttpUtility.HtmlAttributeEncode( sName ),
		    HttpUtility.HtmlAttributeEncode( Convert.ToString( caller.Session[sValueIndex] ) ) );
		caller.Response.Write( sInput );
	    } //WriteOurParam


	public static void RedirectBackToEstore ( System.Web.UI.Page caller )

	    {
		NameValueCollection NVC;
		string sInput;
		string sForm;

		// Precondition: a NameValueCollection must already be stored under "SavedParams". If it is
		// absent, NVC is null and the indexer on the next line throws.
		NVC = (NameValueCollection)caller.Session["SavedParams"];
		// The ACTION is CGIDIR with the program name appended, so CGIDIR needs its trailing
		// separator. For example, "/cgi-bin/" yields "/cgi-bin/MaEmgrOrder.exe".
		sForm = string.Format(
		    "<FORM NAME=\"SPISAPIForm\" METHOD=\"POST\" ACTION=\"{0}MaEmgrOrder.exe\">\r\n",
		    HttpUtility.HtmlAttributeEncode( NVC[ "CGIDIR" ] ) );
		caller.Response.Write( "<HTML>\r\n" );
		// The onload handler submits the form with no user action, so the name used here must
		// match the NAME given in sForm.
		caller.Response.Write( "<BODY ONLOAD=\"document.SPISAPIForm.submit()\">\r\n");
		caller.Response.Write( sForm );

		// Every saved key is echoed back as a hidden field, CGIDIR included.
		foreach ( string sKey in NVC.AllKeys )
		    {
			string sName = sKey;
			// If several values were stored under one key, the NameValueCollection indexer returns
			// them joined by commas as a single value.
			string sValue = NVC[ sKey ];
			
			// look for FileID and remove white spaces...
			if ( 0 == sKey.CompareTo("FileID") )

			    sValue = sValue.Trim();
			

			sInput = string.Format(
			    "<INPUT TYPE=\"hidden\" NAME=\"{0}\" VALUE=\"{1}\">\r\n",
			    HttpUtility.HtmlAttributeEncode( sName ),
			    HttpUtility.HtmlAttributeEncode( sValue ) );
			caller.Response.Write( sInput );
		    }

		// These fields follow the saved ones, so a key that also appears in SavedParams is posted
		// twice. Each bill-to field and its ship-to partner read the same session entry, so
		// shipping mirrors billing. Fax and email are sent for billing only.
		WriteOurParam( caller, "ClientID",                               "UserClientId" );
		WriteOurParam( caller, "ContactNumber",                          "UserContactNum" );
		WriteOurParam( caller, "Ecom_BillTo_Postal_Name_First",          "UserFirstName" );
		WriteOurParam( caller, "Ecom_ShipTo_Postal_Name_First",          "UserFirstName" );
		WriteOurParam( caller, "Ecom_BillTo_Postal_Name_Last",           "UserLastName" );
		WriteOurParam( caller, "Ecom_ShipTo_Postal_Name_Last",           "UserLastName" );
		WriteOurParam( caller, "Shopper_BillTo_CompanyName",             "UserCompany" );
		WriteOurParam( caller, "Shopper_ShipTo_CompanyName",             "UserCompany" );
		WriteOurParam( caller, "Ecom_BillTo_Postal_Street_Line1",        "UserAddr1" );
		WriteOurParam( caller, "Ecom_ShipTo_Postal_Street_Line1",        "UserAddr1" );
		WriteOurParam( caller, "Ecom_BillTo_Postal_Street_Line2",        "UserAddr2" );
		WriteOurParam( caller, "Ecom_ShipTo_Postal_Street_Line2",        "UserAddr2" );
		WriteOurParam( caller, "Ecom_BillTo_Postal_City",                "UserCity" );
		WriteOurParam( caller, "Ecom_ShipTo_Postal_City",                "UserCity" );
		WriteOurParam( caller, "Ecom_BillTo_Postal_StateProv",           "UserState" );
		WriteOurParam( caller, "Ecom_ShipTo_Postal_StateProv",           "UserState" );
		WriteOurParam( caller, "Ecom_BillTo_Postal_PostalCode",          "UserZip" );
		WriteOurParam( caller, "Ecom_ShipTo_Postal_PostalCode",          "UserZip" );
		WriteOurParam( caller, "Shopper_BillTo_Postal_CountryName",      "UserCountry" );
		WriteOurParam( caller, "Ecom_ShipTo_Postal_CountryCode",         "UserCountry" );
		WriteOurParam( caller, "Ecom_BillTo_Telecom_Phone_Number",       "UserPhone" );
		WriteOurParam( caller, "Ecom_ShipTo_Telecom_Phone_Number",       "UserPhone" );
		WriteOurParam( caller, "Ecom_BillTo_Telecom_Fax_Number",         "UserFax" ); 
		WriteOurParam( caller, "Ecom_BillTo_Online_Email",               "UserEmail" );

		// Closes the form, body and html elements opened before the loop, in reverse order.
		caller.Response.Write("</FORM>\r\n</BODY>\r\n</HTML>\r\n");

	    } // RedirectBackToEstore


    } // Class HttpHelper

    /// <summary>
    /// All Labels and Messages shown to the user should be centralized here
    /// </summary>
public class LOCALIZE
{
    public const string ERR_WORKSPACE_MISSING = "Target address book is not in the address book list.";
    public const string ERR_GENERIC_LOGIN = "Failed to login to the portal due to an incorrect User ID or Password.";
    public const string ERR_LOGIN_DISABLED = "Given User ID is disabled in this portal. Please see your Administrator for more details.";
    public const string ERR_LOGIN_EXISTS = "Login already exists";
    public const string ERR_LOGIN_RESOLVE = "Unable to resolve Login, possible database corruption";
    public const string ERR_DIFFERENT_PWD  = "Different passwords";
    public const string ERR_REMIND_BAD_ID_OR_SOMETHING = "Login not found";
    public const string ERR_REMIND_MANDATORY_FIELD = "Some value is empty";

    public const string ERR_MANDATORY_FIRST_NAME = "First name required";
    public const string ERR_MANDATORY_LAST_NAME = "Last name required";
    public const string ERR_MANDATORY_COMPANY = "Company name required";
    public const string ERR_MANDATORY_ADDRESS1 = "Address required";
    public const string ERR_MANDATORY_CITY = "City required";
    public const string ERR_MANDATORY_STATE = "State required";
    public const string ERR_MANDATORY_COUNTRY = "Country required";
    public const string ERR_MANDATORY_ZIP = "Zip/postal code required";
    public const string ERR_MANDATORY_PHONE = "Phone required";
    public const string ERR_MANDATORY_EMAIL = "Email required";
    public const string ERR_MANDATORY_USERID = "User name required";
    public const string ERR_MANDATORY_USERPWD = "Password required";


    /// <summary>
    /// Display labels for the two account types, alongside the titles for the create and edit
    /// modes.
    /// </summary>
    public const string USR_TYPE_COMPANY = "Company (Business)";
    public const string USR_TYPE_INDIVIDUAL = "Individual (Personal)";

    public const string CREATE_ACCOUNT = "Create Account";
    public const string EDIT_INFO = "Edit Info";
}

} // end namespace
