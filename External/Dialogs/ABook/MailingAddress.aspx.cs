/*
 * An ASP.NET dialog page for creating or editing one mailing address that belongs to an address
 * book entry. Each load reads the entry key, address key, mode and main-address flag from the
 * request, and builds data access objects from objects held in the session. If any of that throws,
 * a startup script closes the window with return value '1'. On first load the form is filled from
 * the entry's stored addresses. OK copies the textboxes into an existing or new Address, updates
 * or inserts it, and closes the window with '1'. Cancel closes it with '0' and saves nothing.
 */
#region Includes

using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;
using RenvaZa;
using Valraria.External.StaticClasses;
#endregion

namespace Valraria.External.Dialogs.ABook
{
	public class MailingAddress : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.TextBox DescriptionTextbox;
		protected System.Web.UI.WebControls.Label Address1Label;
		protected System.Web.UI.WebControls.TextBox Address1Textbox;
		protected System.Web.UI.WebControls.Label Address2Label;
		protected System.Web.UI.WebControls.TextBox Address2Textbox;
		protected System.Web.UI.WebControls.Label CityLabel;
		protected System.Web.UI.WebControls.TextBox CityTextbox;		
		protected System.Web.UI.WebControls.Label StateLabel;
		protected System.Web.UI.WebControls.TextBox StateTextbox;
		protected System.Web.UI.WebControls.Label ZipLabel;
		protected System.Web.UI.WebControls.TextBox ZipTextbox;
		protected System.Web.UI.WebControls.Label CountryLabel;
		protected System.Web.UI.WebControls.TextBox CountryTextbox;
		protected System.Web.UI.WebControls.Table MainTable;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table Table1;        
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Compared against the lowercased Mode parameter, so "Edit" also matches. Any other value,
		/// including a missing one, means a new address.
		/// </summary>
		private const string MODE_EDIT = "edit";

		// Set by QueryString params.
		private string CurrentEntryKey = "";			// Current address belongs to which entrykey?
		/// <summary>
		/// Used only in edit mode, to pick the matching address out of the entry's address list.
		/// </summary>
		private string CurrentAddressKey = "";
		private string CurrentMode = "new";			// new or edit

		// Access
		private AddressBookMaster addressBookMaster;
		private AbEntryAccess abAccess;
		private AddressAccess addrAccess;


		private string LoginString;
		/// <summary>
		/// True only when the isMain parameter is exactly "1". Together with edit mode it locks the
		/// description textbox.
		/// </summary>
		private bool IsMainAddress; 
		private bool IsEditMode;

		protected System.Web.Profile.DefaultProfile Profile 
		{ get { return ( System.Web.Profile.DefaultProfile ) Context.Profile; } }

		protected new ASP.global_asax ApplicationInstance 
		{ get { return ( ASP.global_asax ) Context.ApplicationInstance; } }

	
		/// <summary>
		/// Assigned from the session in InitializeComponent during OnInit, so it is set before
		/// Page_Load calls SetInterfaceStrings.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

		protected string interfaceStringTitle = "";

		/// <summary>
		/// Runs before the settings load. When that load succeeds, SetLabelsAndTextboxes overwrites
		/// the seven field labels, so these resource texts stay visible only for Label1, the
		/// buttons and the title, or when loading fails.
		/// </summary>
		private void SetInterfaceStrings()
		{
			//get the dialog title
			interfaceStringTitle = m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_TITLE");
			Label1.Text = m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_DESCRIPTION_DETAILS");
			DescriptionLabel.Text = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_DESCRIPTION");
			Address1Label.Text = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_ADDR1");
			Address2Label.Text = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_ADDR2");
			CityLabel.Text = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_CITY_TOWN");
			StateLabel.Text = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_STATE_PROV");
			ZipLabel.Text = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_ZIP_POSTCODE");
			CountryLabel.Text = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_COUNTRY");
			btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		}

		/// <summary>
		/// Returns true only if every request and session read succeeds. A missing session value
		/// ends in the general catch, which emits the same closing script as the unauthorized case.
		/// </summary>
		private bool DoGeneralSettingsOnLoad()
		{
			bool	success;
			string	outputScript;

			// Check the params
			try
			{
				LoginString = Session["loginString"].ToString();
				CurrentEntryKey = ReadFromRequest("entrykey");
				CurrentAddressKey = ReadFromRequest("addresskey");
				CurrentMode = ReadFromRequest("Mode");
				IsMainAddress = (ReadFromRequest("isMain") == "1");
				// A missing Mode parameter gives "", so the page runs in new mode.
				IsEditMode = CurrentMode.ToLower() == MODE_EDIT;


				addressBookMaster = (AddressBookMaster)Session["maxAb"];
				abAccess = addressBookMaster.CreateAbEntryAccess(LoginString);
				addrAccess = addressBookMaster.CreateAddressAccess(LoginString);
				success = true;
			}
			catch(UnauthorizedAccessException)
			{
				outputScript = "\r\n\t\t\t\t\t<script language=javascript>" +
					"\r\n\t\t\t\t\t\twindow.returnValue = '1';" +
					"\r\n\t\t\t\t\t\twindow.close();" +
					"\r\n\t\t\t\t\t</script>";
				Page.RegisterStartupScript("", outputScript);
				return false;
			}
			catch(Exception)
			{
				outputScript = "\r\n\t\t\t\t\t<script language=javascript>" +
					"\r\n\t\t\t\t\t\twindow.returnValue = '1';" +
					"\r\n\t\t\t\t\t\twindow.close();" +
					"\r\n\t\t\t\t\t</script>";
				Page.RegisterStartupScript("", outputScript);
				return false;
			}
			return success;
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();
			// Form setup runs only when the access objects exist, since PopulateForm and SaveInput
			// depend on them.
			if(DoGeneralSettingsOnLoad()) {
				SetLabelsAndTextboxes();
				if(!IsPostBack) {
					// Only on the first request. On a postback, Load runs before btnOk_Click, and
					// refilling here would replace the user's typed values before they are saved.
					PopulateForm();
				}
				
			}

			// Set this so that when the user presses Enter on a text box it will fire the OK button
			JavaScript.SetDefaultButton(this, btnOk.ID);
		}


		private void PopulateForm()
		{
			// In edit mode, a key with no match leaves the form empty. In new mode, the first
			// stored address serves as a template. For example, with two stored addresses, the
			// fields show the first one's values with a blank description.
			AddressList listAddr = addrAccess.ReadList(Search.KEY( CurrentEntryKey ));
			if(IsEditMode)
			{
				foreach(Address addr in listAddr)
				{
					if(addr.Key.CompareTo(CurrentAddressKey)==0) 
					{
						PopulateFields(addr);
						break;
					}
				}
			}
			else if (listAddr.Count > 0)
			{
				PopulateFields(listAddr.Item(0));
				DescriptionTextbox.Text = string.Empty;
			}
		}


		private void PopulateFields(Address addr)
		{
			DescriptionTextbox.Text = addr.Description.Value;
			// The description is locked only when the address is both the main one and being
			// edited.
			if(IsMainAddress)
				if(IsEditMode)
				{
					DescriptionTextbox.Enabled = false;
					DescriptionTextbox.CssClass = "toolbar_entry_white_disabled";
				}

			Address1Textbox.Text = addr.AddressLine1.Value;
			Address2Textbox.Text = addr.AddressLine2.Value;
			CityTextbox.Text = addr.City.Value;
			StateTextbox.Text = addr.StateProvince.Value;
			ZipTextbox.Text = addr.ZipCode.Value;
			CountryTextbox.Text = addr.Country.Value;
		}

		
		/// <summary>
		/// Copies each textbox into its field through AssignString, which skips read-only fields.
		/// </summary>
		private void AssignFields(Address addr)
		{
			AssignString(addr.Description, DescriptionTextbox);
			AssignString(addr.AddressLine1, Address1Textbox);
			AssignString(addr.AddressLine2, Address2Textbox);
			AssignString(addr.City, CityTextbox);
			AssignString(addr.StateProvince, StateTextbox);
			AssignString(addr.ZipCode, ZipTextbox);
			AssignString(addr.Country, CountryTextbox);
		}


		private bool Modifiable(MxField oField)
		{
			return oField.Modifiable;
		}
		
		private void AssignString(MxString oField, TextBox oTextBox)
		{
			// A non-modifiable field keeps its stored value, whatever the textbox holds.
			if(Modifiable(oField)) oField.Value = oTextBox.Text;
		}

	
		//---------------------------------------------------------
		//--	SAVE INPUT
		// Creates/updates the Address object.
		//---------------------------------------------------------
		private bool SaveInput()
		{
			try 
			{
				// The list is read again because nothing from the first load is kept across the
				// postback.
				AddressList listAddr = addrAccess.ReadList(Search.KEY( CurrentEntryKey ));
				IEnumerator enumAddr = listAddr.GetEnumerator();
				Address addr = null;
				if(IsEditMode)
				{
					while (enumAddr.MoveNext())
					{
						addr = (Address) enumAddr.Current;
						if(addr.Key.CompareTo(CurrentAddressKey)==0) break;
						// Reset on every non-match, so addr is null after the loop unless a key
						// matched. For keys A, B and the requested B, the loop stops holding B.
						addr = null;
					}
				} 
				else
				{
					// A new address is bound to the current entry, and its field labels are set
					// before its values are assigned.
					addr = new Address(CurrentEntryKey);
					addr.SetFieldLabels();
				}

				if(addr!=null)
				{
					AssignFields(addr);
					if(IsEditMode)
					{
						addrAccess.Update(addr);
					}
					else
					{
						addrAccess.Insert(addr);
					}

					// Records the saved key and a change flag in the session; Session.Add replaces
					// any value already stored under that key.
					Session["__Last_MA"] = addr.Key;
					Session.Add("MA_CHANGES", true);
					return true;
				}
				else 
				{
					throw new Exception("Couldn't find an address by its key.");
				}
			}
			catch(Exception ex)
			{
				// Any failure, including a missing address or a failed Update or Insert, becomes
				// an alert, and the dialog stays open.
				SessionVars.Alert(this,"Validation error: " + ex.Message);
				return false;
			}
		}
		#region Web Form Designer generated code

		/// <summary>
		/// InitializeComponent wires the button handlers and loads the string manager before the
		/// page's Load event runs.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

			// Set the string manager
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}
		#endregion


		private void SetLabelsAndTextboxes()
		{

			// A blank Address supplies only metadata: field labels and maximum lengths.
			Address dummyAddr = new Address();
			dummyAddr.SetFieldLabels();
			SetLabelAndTextbox(CityLabel, CityTextbox, dummyAddr.City);
			SetLabelAndTextbox(CountryLabel, CountryTextbox, dummyAddr.Country);
			SetLabelAndTextbox(ZipLabel, ZipTextbox, dummyAddr.ZipCode);
			SetLabelAndTextbox(DescriptionLabel, DescriptionTextbox, dummyAddr.Description);
			SetLabelAndTextbox(Address1Label, Address1Textbox, dummyAddr.AddressLine1);
			SetLabelAndTextbox(Address2Label, Address2Textbox, dummyAddr.AddressLine2);
			SetLabelAndTextbox(StateLabel, StateTextbox, dummyAddr.StateProvince);
		}

		private void SetLabelAndTextbox(Label label, TextBox textBox, MxString field)
		{
			// For example, a field label of "City" is shown as "City:&nbsp;".
			label.Text = field.FieldLabel + ":&nbsp;";
			// Limits input in the browser to the field's stored maximum length.
			textBox.MaxLength = field.MaximumCharacters;
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			string		outputScript;

			// The window closes only after a successful save; on failure the alert is shown
			// instead.
			if(SaveInput())
			{
				outputScript = "\r\n\t\t\t\t\t<script language=javascript>" +
											"\r\n\t\t\t\t\t\twindow.returnValue = '1';" +
											"\r\n\t\t\t\t\t\twindow.close();" +
											"\r\n\t\t\t\t\t</script>";
				Page.RegisterStartupScript("", outputScript);
			}
		}

		/// <summary>
		/// The Request indexer searches the query string, form, cookies and server variables in
		/// turn. An absent key yields "" rather than null.
		/// </summary>
		private string ReadFromRequest(string fieldKey)
		{
			if(Request[fieldKey] != null)
			{
				return Request[fieldKey].ToString();
			}
			else
			{
				return "";
			}
		}
		/// <summary>
		/// Returns '0' so the opener can tell a cancel from a save, which returns '1'.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string outputScript;

			outputScript = "\r\n\t\t\t\t\t<script language=javascript>" +
										"\r\n\t\t\t\t\t\twindow.returnValue = '0';" +
										"\r\n\t\t\t\t\t\twindow.close();" +
										"\r\n\t\t\t\t\t</script>";
			Page.RegisterStartupScript("", outputScript);
		}
	}
}
