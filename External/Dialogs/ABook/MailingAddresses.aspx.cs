/*
 * Renders the mailing-address dialog for an address-book entry held in session, where the user
 * picks, adds, edits or deletes the entry's addresses. OnInit loads the string resource manager
 * from session. Page_Load then labels the controls, builds data-access objects from the session's
 * AddressBookMaster, and wires client scripts by the logged-in user's rights. The list is filled
 * only on the first load. PopulateForm fills the list box and emits a script array,
 * addressDetails, of HTML preview text at the same indices as the list items. The chosen address
 * is kept across requests under the session key "SELECTED_MA", which the button handlers update
 * before they repopulate.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;
using Valraria.External;
using Valraria;
using RenvaZa;

namespace Valraria.External.Dialogs.ABook
{
	/// <summary>
	/// Summary description for MailingAddresses.
	/// </summary>
	public class MailingAddresses : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Session key for a flag; when it converts to true, AssignJavascriptActions hides OK and
		/// relabels Cancel, and both OK and Cancel remove it.
		/// </summary>
		private const String MA_CHANGES = "MA_CHANGES";
		// This variable was just added because the modify or save functionality resets the value to the first address.
		private const String LastModifiedMA_SessionID = "__Last_MA"; 
        
		/// <summary>
		/// Hidden fields shared with client script: DeleteButton_Click reads CurrentSelectedAddress
		/// as a URL-encoded key, PopulateForm writes SelectedAddressIndex, and the delete, add and
		/// modify handlers write CurrentSelectedIndex.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentSelectedIndex;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentSelectedAddress;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SelectedAddress;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SelectedAddressIndex;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.CheckBox ReceivesMailCheckBox;
		protected System.Web.UI.WebControls.Table CorrespondenceTable;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.ListBox AddressesListBox;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.TableRow Tablerow1;
		protected System.Web.UI.WebControls.Button ModifyButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Button SelectButton;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Literal Literal1;
		protected System.Web.UI.WebControls.TableCell SelectedMATextBox;
		protected System.Web.UI.WebControls.Table Table2x;
		protected System.Web.UI.WebControls.CheckBox UseCompanyNameCheckBox;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;

		/// <summary>
		/// Created per request by DoGeneralSettingsOnLoad and null until it runs, so code using
		/// them depends on that call having happened first.
		/// </summary>
		private Valraria.Data.AddressBookMaster	addressBookMaster;
		private Valraria.Data.OptionAccess			optionAccess;
		private Valraria.Data.AddressAccess		addrAccess;
		private Valraria.Data.AbEntryAccess		abAccess;
		private String LoginString;
		private RenvaZa.StrResourceMgr m_StrResMgr;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// Entry key from the query string; while it is empty, PopulateForm renders nothing.
		/// </summary>
		private String CurrentKey = "";

		/// <summary>
		/// Typed views of the context's profile and application instance, cast again on each
		/// access.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{ 
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}

		protected new ASP.global_asax ApplicationInstance
		{ 
			get { return (ASP.global_asax) Context.ApplicationInstance; }
		}

		/// <summary>
		/// A missing loginString, PortalRootName or maxAb session value throws here, and Page_Load
		/// turns that into closing the dialog with return value 0.
		/// </summary>
		private void DoGeneralSettingsOnLoad()
		{
			LoginString			= Session["loginString"].ToString();

			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			if (Request["Key"] != null)
			{
				CurrentKey = Request["Key"].ToString();
			}

			// Create objects from the session	
			addressBookMaster	= (AddressBookMaster)Session["maxAb"];
			abAccess			= addressBookMaster.CreateAbEntryAccess(LoginString);
			addrAccess			= addressBookMaster.CreateAddressAccess(LoginString);
			optionAccess		= addressBookMaster.CreateOptionAccess(LoginString);
		}

		private void SetImagesURLs()
		{
		}

		/// <summary>
		/// For each right, the button either gets the client script that opens the address editor
		/// or an onclick returning false, which blocks the postback, and the button is then hidden
		/// or disabled. Without the modify right, the correspondence options are locked too.
		/// </summary>
		private void AssignJavascriptActions()
		{
			User    loggedInUser    = (User)Session["loggedInUser"];

			// Just to copy the key to a local var (CurrentKey seems to have the encoded value)
			String key				= Server.UrlEncode(CurrentKey);
				
			AddressesListBox.Attributes.Add("onchange", "changePreview()");
		
			// Add the js to add a new address
			if (loggedInUser.Rights.MailingAddressInsert.Value == true)
			{
				AddButton.Attributes.Add("onclick", "return openMailingAddress('" + key + "','new')");
			}
			else
			{
				AddButton.Attributes.Add("onclick", "return false;" );
				AddButton.Visible = false;
			}

			// Add the js to modify the address
			if (loggedInUser.Rights.MailingAddressModify.Value == true)
			{
				ModifyButton.Attributes.Add("onclick", "return openMailingAddress('" + key + "','edit')");
			}
			else
			{
				ModifyButton.Attributes.Add("onclick", "return false;" );
				ModifyButton.Enabled = false;
				CorrespondenceTable.Enabled = false;
				UseCompanyNameCheckBox.Enabled = false;
			}

			// Add the js to delete an address
			if (loggedInUser.Rights.MailingAddressDelete.Value == true)
			{
				DeleteButton.Attributes.Add("onclick", "return ConfirmDeletion(\"" + m_StrResMgr.GetString(-1, "MSG_CONFIRM_DEL_MAIL_ADDR") + "\");" );
			}
			else
			{
				DeleteButton.Attributes.Add("onclick", "return false;" );
				DeleteButton.Enabled = false;
			}

			// Runs after SetInterfaceStrings, so this close label replaces the Cancel text set
			// there.
			if (Session[MA_CHANGES] != null)
			{
				if (System.Convert.ToBoolean(Session[MA_CHANGES]))
				{
					this.btnCancel.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
					this.btnOk.Visible = false;
				}
			}
		}

		private void SetInterfaceStrings()
		{
			Label1.Text					= m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_CORR_OPTIONS");
			Label2.Text					= m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_DESCRIPTION_ALL");
			ReceivesMailCheckBox.Text	= m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_RECV_MAIL_SENT_TO_CO");
			UseCompanyNameCheckBox.Text	= m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_USE_CO_NAME");

			btnOk.Text					= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text				= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			AddButton.Text				= m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_ADD");
			ModifyButton.Text			= m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_MODIFY");
			DeleteButton.Text			= m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_DEL");
			SelectButton.Text			= m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_SEL");

			this.DataBind();
		}
		#region Page onLoad



		/// <summary>
		/// Order matters: strings come first so AssignJavascriptActions can override Cancel's
		/// label, and settings load before the scripts and PopulateForm, which use the access
		/// objects and the key. Return value 2 on access denial and 0 on any other failure tell the
		/// opener how the dialog ended.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			String sDocReady;

			try
			{
				SetInterfaceStrings();
				DoGeneralSettingsOnLoad();

				SetImagesURLs();

				AssignJavascriptActions();
								
				if (!IsPostBack) 
				{
					PopulateForm();
				}

				Valraria.External.StaticClasses.JavaScript.SetDefaultButton(this, this.btnOk.ID);
			}
			catch (System.UnauthorizedAccessException)
			{
				sDocReady = @"
					<script language=javascript>
						window.returnValue = 2;
						window.close();
					</script>";

				this.Page.RegisterStartupScript("", sDocReady);
			}
			catch (System.Exception)
			{
				sDocReady = @"
					<script language=javascript>
						window.returnValue = 0;
						window.close();
					</script>";

				this.Page.RegisterStartupScript("", sDocReady);
			}
		}
		#endregion 

		private void PopulateForm()
		{
			Table2x.Style.Add("table-layout", "fixed");
            
			if(CurrentKey != "")
			{
				String	javaArray	= "";
                
				// Get the selected abEntry object from the session
				AbEntry	entry		= (AbEntry)Session["CurrentEntryForMA"];
				// An entry with no creator counts as unsaved, so the dialog alerts and closes with
				// return value '0'.
				if(entry == null || entry.Creator.Value == "")
				{
					Response.Write("<script language=\"JavaScript\">alert(\"You have to save the entry first.\");window.returnValue='0';window.close();</script>");
					return;
				}

				// Check if there is one previously selected
				String curMA;
				// The first visit seeds the selection from the entry's current address; later
				// visits keep whatever the handlers stored.
				if (Session["SELECTED_MA"] == null)
				{
                    // Get the current mailing address					
					curMA = entry.CurrentAddress.Key;
					Session.Add("SELECTED_MA", curMA);
				}
				else
					curMA = Session["SELECTED_MA"] as String;
				
				AddressList	listAddresses	= abAccess.ReadAddressList(entry);
				IEnumerator	enumAddress		= listAddresses.GetEnumerator();

				#region Set 'Addresses' listBox
				AddressesListBox.Items.Clear();
				javaArray += "\n<script language=javascript>\n";
					// The array length equals the address count, so its indices line up with
					// list-box positions.
					javaArray += "	var addressDetails = new Array(" + listAddresses.Count + ");\n\n";

				int		i;
				String	compName	= "";
				// Only for a contact with the checkbox ticked does the preview start with the
				// parent's name; otherwise compName stays empty and adds nothing.
				if (MaxData.IsContact(entry))
				{
					if (this.UseCompanyNameCheckBox.Checked)
					{
						compName							= MaxData.findParentNameOfContact(abAccess, (Contact)entry);
						this.UseCompanyNameCheckBox.Text	= "Use parent's name in address";
						this.ReceivesMailCheckBox.Text		= "Receives mail sent to Parent";
					}
				}

				string firstKey = string.Empty;
				bool found = false;

				for(i = 0;enumAddress.MoveNext();i++)
				{
					Address address = (Valraria.Data.Address)enumAddress.Current;
					
					if ( i == 0 ) 
						firstKey = address.Key;
					
					// Item values are URL-encoded keys, so handlers decode them before use and
					// encode keys before FindByValue.
					ListItem item = new ListItem(address.Description.Value
												  , Server.UrlEncode(address.Key) ); 
								
					if(address.Key == curMA)
					{
						item.Selected					= true;
						this.SelectedAddressIndex.Value	= i.ToString();
						found							= true;
					}

					AddressesListBox.Items.Add(item);

					// Example: empty compName, line1 "1 Main", blank line2, city "Springfield",
					// state "IL", country "US" and zip "12345" give "1 Main<br>Springfield,
					// IL<br>US<br>12345". A break follows a part only when that part is non-blank,
					// and the city line's break tests city, comma and state together.
					String str= Server.HtmlEncode(compName) 
						+ CrLf(compName)
						+ Server.HtmlEncode(address.AddressLine1.Value)
						+ CrLf(address.AddressLine1.Value)
						+ Server.HtmlEncode(address.AddressLine2.Value)
						+ CrLf(address.AddressLine2.Value)
						+ Server.HtmlEncode(address.City.Value)
						+ Comma(address.StateProvince.Value)
						+ Server.HtmlEncode(address.StateProvince.Value)
						+ CrLf(address.City.Value + Comma(address.StateProvince.Value) + address.StateProvince.Value)
						+ Server.HtmlEncode(address.Country.Value)
						+ CrLf(address.Country.Value)
						+ Server.HtmlEncode(address.ZipCode.Value);

					javaArray += "	addressDetails[" + i + "] = \"" + str + "\";\n";
				}
				// If the stored key matches no address, the session falls back to the first key,
				// or to an empty string when the list is empty; no item is marked selected in this
				// render.
				if(!found)
					Session["SELECTED_MA"] = firstKey;
				
				javaArray += "\n</script>\n";

				this.Page.RegisterStartupScript("ArrayDecl", javaArray);

				#endregion
			}
		}
		#region WebForm Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit and loads m_StrResMgr, which Page_Load needs
		/// for every label.
		/// </summary>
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
			this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
			
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			if(CurrentSelectedAddress != null)
			{
				// Decoded because list values carry URL-encoded keys.
				String key = Server.UrlDecode(CurrentSelectedAddress.Value);
				this.addrAccess.Delete(key);

				// Clearing a deleted selection lets PopulateForm fall back to the entry's current
				// address.
				if (Session["SELECTED_MA"] as String == key)
					Session["SELECTED_MA"] = null;
				
				this.CurrentSelectedIndex.Value		= "0";
				PopulateForm();
			}
			else
				SessionVars.Alert(this, "Select an address to delete");
		}
		#region CrLf(s) and 
		/// <summary>
		/// Return a separator only for a non-blank part, so null, empty or whitespace values add no
		/// stray break or comma.
		/// </summary>
		static String CrLf(string s)
		{
			if(s != null && s.Trim() != "")
				return "<br>";
			return "";
		}
		static String Comma(string s)
		{
			if(s != null && s.Trim() != "")
				return ", ";
			return "";
		}
		#endregion
		/// <summary>
		/// Rebuilds the list and preview so the parent name is added or dropped to match the
		/// checkbox.
		/// </summary>
		private void UseCompanyNameCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			PopulateForm();
		}
		#region btnCancel_Click(object sender, System.EventArgs e)
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DoGeneralSettingsOnLoad();
			Session.Remove(MA_CHANGES);
			// Page_Load set this label before the handler runs. The branch that passes return
			// value "1" to the opener is taken only when the label equals "Close", which needs the
			// change flag to have been set.
			if (this.btnCancel.Text == "Close")
			{
				Valraria.External.StaticClasses.JavaScript.CloseWindow(this, "1");
			}
			else
			{
				this.Page.RegisterStartupScript("", "<script language=javascript> window.close(); </script>");
			}
		}
		#endregion
		#region btnOk_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Clears the change flag and closes with return value "1".
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			DoGeneralSettingsOnLoad();
			Session.Remove(MA_CHANGES);
			Valraria.External.StaticClasses.JavaScript.CloseWindow(this, "1");
		}

		#region AddButton_Click(object sender, System.EventArgs e)
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			PopulateForm();

			// A key stored under LastModifiedMA_SessionID is used only once, here, so the list
			// reselects that address after repopulating.
			if (this.Session[LastModifiedMA_SessionID] != null)
			{
				ListItem item = AddressesListBox.Items.FindByValue(this.Server.UrlEncode(this.Session[LastModifiedMA_SessionID] as String));
				this.Session.Remove(LastModifiedMA_SessionID);
				if (item != null)
				{
					// Clearing first leaves exactly one selected item before its index is read
					// back.
					this.AddressesListBox.SelectedIndex = -1;
					item.Selected = true;
					this.CurrentSelectedIndex.Value = this.AddressesListBox.SelectedIndex.ToString();
				}
			}
		}
		#endregion
		#region ModifyButton_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Same one-time reselection as AddButton_Click.
		/// </summary>
		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			PopulateForm();

			if (this.Session[LastModifiedMA_SessionID] != null)
			{
				ListItem item = AddressesListBox.Items.FindByValue(this.Server.UrlEncode(this.Session[LastModifiedMA_SessionID] as String));
				this.Session.Remove(LastModifiedMA_SessionID);
				if (item != null)
				{
					this.AddressesListBox.SelectedIndex = -1;
					item.Selected = true;
					this.CurrentSelectedIndex.Value = this.AddressesListBox.SelectedIndex.ToString();
				}
			}
		}
		#endregion
		#region SelectButton_Click(object sender, System.EventArgs e)
		private void SelectButton_Click(object sender, System.EventArgs e)
		{
			// Session.Add overwrites any earlier key, and PopulateForm then marks that address as
			// selected.
			Session.Add("SELECTED_MA", Server.UrlDecode(AddressesListBox.SelectedValue));
			PopulateForm();
		}
		#endregion

		#endregion
	}
}
	#endregion
