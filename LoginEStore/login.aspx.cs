/*
 * Signs an e-store customer in from a user ID and password, then copies that user's address book
 * entry into session state for later pages. The button handler asks the AddressBookMaster held in
 * session to log in, which returns an entity key and a login string. The login string opens an
 * entry reader, and the key selects the user's own entry. Fields are then picked by the entry's
 * exact runtime type, the shared address and contact fields are stored, and the user is
 * redirected. Each caught login or data exception becomes an error page that points back here.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Valraria.Data;

namespace LoginEStore
{
	public class login : System.Web.UI.Page, IRequiresSessionState
	{
		new protected DefaultProfile Profile 
		{ 
			get { return (DefaultProfile) base.Context.Profile; }
		}

		new protected ASP.global_asax ApplicationInstance 
		{ 
			get { return (ASP.global_asax)base.Context.ApplicationInstance; }
		} 

		protected System.Web.UI.WebControls.TextBox txtUserId;
		protected System.Web.UI.WebControls.TextBox txtUserPwd;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.CheckBox cbEditUserInfo;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
						
		}

		protected void btnNext_Click(object sender, System.EventArgs e)
		{
            String entityKey = "";
			String userLoginStr = "";
			// Session must already hold an AddressBookMaster under AbMaster, because the login
			// call below depends on it.
			AddressBookMaster abMaster =(AddressBookMaster) Session["AbMaster"];
			try
			{
                // Fills entityKey and userLoginStr by reference; both stay empty strings until
                // this call succeeds, and every later step uses them.
                abMaster.EStoreLogin("MA_CUSTOMER", "", "", txtUserId.Text, txtUserPwd.Text, ref entityKey, ref userLoginStr);
				AbEntryAccess abAccess = abMaster.CreateAbEntryAccess(userLoginStr);
				// Reads at most one entry matching the key, so Item(0) is the logged-in user's own
				// entry.
				AbEntryList abList = abAccess.ReadList("KEY(\"" + entityKey + "\")", 1);
				AbEntry abEntry = abList.Item(0);

				//Store entityKey and LoginStr to Session Variables ...
				Session["UserAbEntryKey"] = entityKey;
				Session["LoginStr"] = userLoginStr;
                // The type comparison is exact, so a subclass of Company, Individual or Contact
                // matches none of these branches, and only the shared fields below are stored for
                // it.
                if(typeof(Company) == abEntry.GetType())
				{
					Session["UserTypeIsCompany"] = "1";
					Session["UserCompany"] = ((Company)abEntry).CompanyName.Value; 
				}	
				else if(typeof(Individual) == abEntry.GetType())
				{
					Session["UserTypeIsCompany"] = "0";
					Session["UserFirstName"] = ((Individual) abEntry).FirstName.Value;
					Session["UserLastName"] = ((Individual) abEntry).LastName.Value;
					Session["UserCompany"] = ((Individual) abEntry).CompanyName.Value;
				}
				else if(typeof(Contact) == abEntry.GetType())
				{
					Session["UserTypeIsCompany"] = "1";
					Session["UserFirstName"] = ((Contact) abEntry).FirstName.Value;
					Session["UserLastName"] = ((Contact) abEntry).LastName.Value;
					// A contact takes its company name from its parent entry, and only when that
					// parent is a Company; otherwise UserCompany keeps whatever value the session
					// already held.
					AbEntryList parentList = abAccess.ReadList("KEY(\"" + ((Contact) abEntry).ParentKey.Value + "\")", 1);
					if (parentList.Count > 0)
					{
						AbEntry parentEntry = parentList.Item(0);
						if (typeof(Company) == parentEntry.GetType())
						{
							Session["UserCompany"] = ((Company) parentEntry).CompanyName.Value;
						}
					}					
				}				
				Session["UserAddr1"] = abEntry.CurrentAddress.AddressLine1.Value;
				Session["UserAddr2"] = abEntry.CurrentAddress.AddressLine2.Value;
				Session["UserCity"] = abEntry.CurrentAddress.City.Value;
				Session["UserZip"] = abEntry.CurrentAddress.ZipCode.Value;
				Session["UserPhone"] = abEntry.Phone1.Value;
				Session["UserFax"] = abEntry.Phone2.Value;
				Session["UserEmail"] = abEntry.EmailAddress1.Value;
				Session["UserWebSite"] = "";
				Session["UserState"] = abEntry.CurrentAddress.StateProvince.Value;
				Session["UserCountry"] = abEntry.CurrentAddress.Country.Value;
				Session["UserClientId"] = abEntry.ClientId.Value;
                Session["UserContactNum"] = abEntry.ContactNumber.Value;

                // The flag must be the string "1"; any other value, or no value, sends the user
                // back to the store instead.
                if ("1" == (string)Session["EditCurrentUser"])
					Response.Redirect("getuserdetails.aspx");
				else
					HttpHelper.RedirectBackToEstore(this);
			}
			catch (MxLoginException loginException)
			{
                // Each handler shows a message and names login.aspx so the user can try again.
                error.Show(this, "Failed to login to the portal due to an incorrect User ID or Password.", "login.aspx");
			}
			catch (MxLoginDisabledException loginDisabled)
			{
                error.Show(this, "Given User ID is disabled in this portal. Please see your Administrator for more details.", "login.aspx");
			}
			catch (MxExternalLoginResolveAbEntryException resolveAbEntryException)
			{
                error.Show(this, "Unable to resolve Login, possible database corruption", "login.aspx");
			}
			catch (MxException databaseError)
			{
                error.Show(this, "Unable to resolve Login, possible database corruption", "login.aspx");
			} 

		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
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
		#endregion
	}
}
