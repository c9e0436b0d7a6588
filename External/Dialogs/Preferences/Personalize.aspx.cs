/*
 * Builds a popup that shows the signed-in visitor's address-book entry as read-only text and wires
 * its buttons to open other modal dialogs. OnInit loads the string resource manager from session
 * before anything else, so the localized captions set in Page_Load can be read. Page_Load reads
 * the visitor's entry by key from the address book held in session and picks its formatting by the
 * entry's runtime type name: Company, Individual or Contact. AppendAddress, AppendPhones and
 * AppendWeb then run in turn on one shared ref string. Each button's onclick is a client-side
 * script string that calls window.showModalDialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Data;
using RenvaZa;

namespace Valraria.External.Dialogs.Preferences
{
	/// <summary>
	/// Summary description for Personalize.
	/// </summary>
	public partial class Personalize : Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Button btnEditPersonalInfo;
		protected System.Web.UI.WebControls.Button btnEditInterests;
		protected System.Web.UI.WebControls.TextBox txtAddressInfo;
		protected System.Web.UI.WebControls.TextBox txtInterests;
		protected System.Web.UI.WebControls.Table Table19;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Button btnCommunication;
		protected System.Web.UI.WebControls.Button btnPassword;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Filled with the portal name near the end of Page_Load.
		/// </summary>
		public string PageCaption;		//set on Page_Load
		public string ErrorLine;
		/// <summary>
		/// These three stay empty until Page_Load fills them from resource keys.
		/// </summary>
		protected string interfaceStringPersonalize="";
		protected string interfaceStringPersonalInfo="";
		protected string interfaceStringInterests="";
		/// <summary>
		/// All three are reset to empty at the start of each Page_Load, before ReadUDFList. The two
		/// keys become the defkey values in the edit-dialog URLs, and the interests value fills
		/// txtInterests.
		/// </summary>
		private string m_sInterestsUdfKey;
		private string m_sInterestsValue;
		private string m_sDoNotSolicitByUdfKey;
		/// <summary>
		/// Assigned in InitializeComponent from session, so every GetString call depends on OnInit
		/// having run first.
		/// </summary>
		private StrResourceMgr m_StrMgr = null;


		/// <summary>
		/// Adds only the non-empty address parts, one per line. City, state and zip share a line:
		/// "Springfield", "IL", "62701" gives "Springfield, IL  62701", an empty city gives "IL
		/// 62701", and only a zip gives "62701".
		/// </summary>
		private void AppendAddress(AbEntry oAbEntry, ref string sAddressString) {
			string sNewLine = "\r\n";
			// Trimming trailing CR, LF and spaces before adding one newline means exactly one line
			// break separates earlier text from this block, whatever the caller left at the end.
			sAddressString = sAddressString.TrimEnd(new char[] { '\r', '\n', ' ' });
			sAddressString = sAddressString + sNewLine;
			if (0 < oAbEntry.CurrentAddress.AddressLine1.ToString().Length) {
				sAddressString = sAddressString + oAbEntry.CurrentAddress.AddressLine1.ToString();
				sAddressString = sAddressString + sNewLine;
			}
			if (0 < oAbEntry.CurrentAddress.AddressLine2.ToString().Length) {
				sAddressString = sAddressString + oAbEntry.CurrentAddress.AddressLine2.ToString();
				sAddressString = sAddressString + sNewLine;
			}

			// The city/state/zip line is written when any of the three has text.
			if ((0 < oAbEntry.CurrentAddress.City.ToString().Length) || (0 < oAbEntry.CurrentAddress.StateProvince.ToString().Length) || (0 < oAbEntry.CurrentAddress.ZipCode.ToString().Length)) {
				sAddressString = sAddressString + oAbEntry.CurrentAddress.City.ToString();
				// The comma appears only when both city and state are present.
				if ((0 < oAbEntry.CurrentAddress.City.ToString().Length) && (0 < oAbEntry.CurrentAddress.StateProvince.ToString().Length))
					sAddressString = sAddressString + ", ";
				sAddressString = sAddressString + oAbEntry.CurrentAddress.StateProvince.ToString();
				// The two-space gap appears only when a zip follows a city or a state.
				if (((0 < oAbEntry.CurrentAddress.City.ToString().Length) || (0 < oAbEntry.CurrentAddress.StateProvince.ToString().Length)) && (0 < oAbEntry.CurrentAddress.ZipCode.ToString().Length) )
					sAddressString = sAddressString + "  ";
				sAddressString = sAddressString + oAbEntry.CurrentAddress.ZipCode.ToString();
				sAddressString = sAddressString + sNewLine;
			}
			// Country gets no trailing newline; the next Append call trims and adds its own.
			if (0 < oAbEntry.CurrentAddress.Country.ToString().Length) {
				sAddressString = sAddressString + oAbEntry.CurrentAddress.Country.ToString();
			}
		}

		/// <summary>
		/// All four phone slots are handled the same way. A slot is skipped when its number is
		/// empty, even if it has a description. Phone1 "555-0100" with description "Work" and
		/// extension "12" gives "Work: 555-0100 &lt;GEN_TXT_EXT text&gt;: 12".
		/// </summary>
		private void AppendPhones(AbEntry oAbEntry, ref string sAddressString) {
			string sNewLine = "\r\n";
			sAddressString = sAddressString.TrimEnd(new char[] { '\r', '\n', ' ' });
			sAddressString = sAddressString + sNewLine;

			if (0 < oAbEntry.Phone1.ToString().Length) {
				if (0 < oAbEntry.Phone1Description.ToString().Length) {
					sAddressString = sAddressString + oAbEntry.Phone1Description.ToString();
					sAddressString = sAddressString + ": ";
				}
				sAddressString = sAddressString + oAbEntry.Phone1.ToString();
				if (0 < oAbEntry.Phone1Extension.ToString().Length) {
					sAddressString = sAddressString + " " + m_StrMgr.GetString(-1, "GEN_TXT_EXT") + ": ";
					sAddressString = sAddressString + oAbEntry.Phone1Extension.ToString();
				}
				sAddressString = sAddressString + sNewLine;
			}
			if (0 < oAbEntry.Phone2.ToString().Length) {
				if (0 < oAbEntry.Phone2Description.ToString().Length) {
					sAddressString = sAddressString + oAbEntry.Phone2Description.ToString();
					sAddressString = sAddressString + ": ";
				}
				sAddressString = sAddressString + oAbEntry.Phone2.ToString();
				if (0 < oAbEntry.Phone2Extension.ToString().Length) {
					sAddressString = sAddressString + " " + m_StrMgr.GetString(-1, "GEN_TXT_EXT") + ": ";
					sAddressString = sAddressString + oAbEntry.Phone2Extension.ToString();
				}
				sAddressString = sAddressString + sNewLine;
			}
			if (0 < oAbEntry.Phone3.ToString().Length) {
				if (0 < oAbEntry.Phone3Description.ToString().Length) {
					sAddressString = sAddressString + oAbEntry.Phone3Description.ToString();
					sAddressString = sAddressString + ": ";
				}
				sAddressString = sAddressString + oAbEntry.Phone3.ToString();
				if (0 < oAbEntry.Phone3Extension.ToString().Length) {
					sAddressString = sAddressString + " " + m_StrMgr.GetString(-1, "GEN_TXT_EXT") + ": ";
					sAddressString = sAddressString + oAbEntry.Phone3Extension.ToString();
				}
				sAddressString = sAddressString + sNewLine;
			}
			if (0 < oAbEntry.Phone4.ToString().Length) {
				if (0 < oAbEntry.Phone4Description.ToString().Length) {
					sAddressString = sAddressString + oAbEntry.Phone4Description.ToString();
					sAddressString = sAddressString + ": ";
				}
				sAddressString = sAddressString + oAbEntry.Phone4.ToString();
				if (0 < oAbEntry.Phone4Extension.ToString().Length) {
					sAddressString = sAddressString + " " + m_StrMgr.GetString(-1, "GEN_TXT_EXT") + ": ";
					sAddressString = sAddressString + oAbEntry.Phone4Extension.ToString();
				}
				sAddressString = sAddressString + sNewLine;
			}
		}

		/// <summary>
		/// Only the first email address is shown, prefixed by its description when one exists.
		/// </summary>
		private void AppendWeb(AbEntry oAbEntry, ref string sAddressString) {
			string sNewLine = "\r\n";
			sAddressString = sAddressString.TrimEnd(new char[] { '\r', '\n', ' ' });
			sAddressString = sAddressString + sNewLine;

			if (0 < oAbEntry.EmailAddress1.ToString().Length) {
				if (0 < oAbEntry.EmailAddress1Description.ToString().Length) {
					sAddressString = sAddressString + oAbEntry.EmailAddress1Description.ToString();
					sAddressString = sAddressString + ": ";
				}
				sAddressString = sAddressString + oAbEntry.EmailAddress1.ToString();
				sAddressString = sAddressString + sNewLine;
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{

			// Localized captions all come from m_StrMgr, which OnInit set.
			pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_PERSONALIZE_DIALOG_TITLE");
			interfaceStringPersonalize = m_StrMgr.GetString(-1, "GEN_PERSONALIZE_HEADER");
			interfaceStringPersonalInfo = m_StrMgr.GetString(-1, "GEN_PERSONALIZE_PERSONAL_INFO");
			interfaceStringInterests = m_StrMgr.GetString(-1, "GEN_PERSONALIZE_INTERESTS");
			btnCommunication.Text = m_StrMgr.GetString(-1, "GEN_PERSONALIZE_COMM");
			btnPassword.Text = m_StrMgr.GetString(-1, "GEN_PERSONALIZE_CHANGE_PSWD");
			btnCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			btnEditPersonalInfo.Text = btnEditInterests.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_EDIT");

			m_sDoNotSolicitByUdfKey = "";
			m_sInterestsUdfKey = "";
			m_sInterestsValue = "";

			// The defkey URLs and txtInterests below use whatever the three fields hold once this
			// call returns. An empty key gives "defkey=" with no value.
			ReadUDFList();

			string timeoutPage = ExternalSessionManagement.CheckMainLogin(this, "../../PopupTimeOut.aspx");
			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");


//static url of change password dialog:
			string urlChgPwdDlg = ExternalSessionManagement.GetFullPageUrl(this, "Dialogs/Preferences/ChangePassword.aspx");
			// showModalDialog feature strings. The current window is passed as dialogArguments, so
			// the child dialog can reach this one.
			string chgPwdDialogFeatures = "edge: Raised; help:no; resizable:no; status:yes; scroll:auto; id:'chpwd'; caption:'WooHoo'; dialogWidth:420px; dialogHeight:338px;";
			string onclickChangePwd = "window.showModalDialog(\"" + urlChgPwdDlg + "\", window, \"" + chgPwdDialogFeatures + "\");";

			string interestFeatures = "edge:Raised; help:0; resizable:0; status:1; scroll:0; dialogWidth:590px; dialogHeight:320px;";
			// The interests and communication buttons open the same edit page and differ only in
			// the dlgcontext value and the defkey they pass.
			string strInterests = ExternalSessionManagement.GetFullPageUrl(this, "Dialogs/EditExternalPortalSystemField.aspx?dlgcontext=5&defkey=" + m_sInterestsUdfKey);

			string interestOnClick = "window.showModalDialog(\"" + strInterests + "\", window, \"" + interestFeatures + "\");";

			string doNotSolicitFeatures = "edge:Raised; help:0; resizable:0; status:1; scroll:0; dialogWidth:590px; dialogHeight:320px;";
			string urlDoNotSolicit = ExternalSessionManagement.GetFullPageUrl(this, "Dialogs/EditExternalPortalSystemField.aspx?dlgcontext=7&defkey=" + m_sDoNotSolicitByUdfKey);
			string doNotSolicitOnClick = "window.showModalDialog(\"" + urlDoNotSolicit + "\", window, \"" + doNotSolicitFeatures + "\");";

			string urlEditPersNameAddresses = ExternalSessionManagement.GetFullPageUrl(this, "Dialogs/Preferences/AddressInfo.aspx");
			string chgAddrDialogFeatures = "edge: Raised; help:no; resizable:no; status:yes; scroll:auto; id:'chaddr'; caption:'WooHoo'; dialogWidth:550px; dialogHeight:430px;";

			string editNameAddressOnClick = "window.showModalDialog(\"" + urlEditPersNameAddresses + "\", window, \"" + chgAddrDialogFeatures + "\");";

			string closingReloadsOnClose = "";
			// Cancel also reloads the opener only when refmode is exactly "1" and the session flag
			// is true (it defaults to true). A missing refmode compares as non-equal, so there is
			// no reload. window.close is appended in every case.
			if (((0==string.Compare(Request.QueryString["refmode"], "1")) &&
					(ExternalSessionManagement.GetSessionVariableBool(this, "newsJustShowInterests", true))))
				closingReloadsOnClose = "window.dialogArguments.location.reload(true); ";
			closingReloadsOnClose += "window.close();";
			btnCancel.Attributes.Add("onclick", closingReloadsOnClose);
			
			btnPassword.Attributes.Add("onclick", onclickChangePwd);
			btnEditInterests.Attributes.Add("onclick", interestOnClick);
			btnEditPersonalInfo.Attributes.Add("onclick", editNameAddressOnClick);

			// Edit personal info is shown unless the session says otherwise. The communication
			// button is hidden unless the session allows it.
			btnEditPersonalInfo.Visible = ExternalSessionManagement.GetSessionVariableBool(this, "personalizationEditPersInfoVisible", true);
			
			btnCommunication.Attributes.Add("onclick", doNotSolicitOnClick);
			btnCommunication.Visible = ExternalSessionManagement.GetSessionVariableBool(this, "personalizationAllowDoNotSolicitByEdit", false);

			PageCaption = ExternalSessionManagement.GetPortalName(this);

			//read data entry to display to user.
			txtAddressInfo.Text = "";
			string addressString = "";
			// Opens entry access with the address book and login string from session, then reads
			// the entry whose key is the visitor key. When nothing matches, the text box stays
			// empty.
			AbEntryAccess writeableAbEntry = ((AddressBookMaster) Session["maxAb"]).CreateAbEntryAccess(Session["loginString"].ToString());
			AbEntryList abEntryList = writeableAbEntry.ReadList("KEY(\"" + Session["visitorKey"] + "\")", 1);
			if (0 < abEntryList.Count) {
				// The type is matched by exact full type name. An entry of any other runtime type,
				// including a subclass, falls through all three branches and leaves the text
				// empty.
				if (0 == abEntryList.Item(0).GetType().ToString().CompareTo("Valraria.Data.Company")) {
					Company aCompany = (Company) abEntryList.Item(0);
					addressString = aCompany.CompanyName.ToString();
					AppendAddress(aCompany, ref addressString);
					AppendPhones(aCompany, ref addressString);
					AppendWeb(aCompany, ref addressString);
				} else if (0 == abEntryList.Item(0).GetType().ToString().CompareTo("Valraria.Data.Individual")) {
					Individual anIndividual = (Individual) abEntryList.Item(0);
					addressString = anIndividual.FullName.ToString();
					// Position, department and division each go on their own line, and only when
					// non-empty. The Contact branch below repeats the same steps.
					if (0 < anIndividual.Position.ToString().Length) {
						addressString = addressString + "\r\n";
						addressString = addressString + anIndividual.Position.ToString();
					}
					if (0 < anIndividual.Department.ToString().Length) {
						addressString = addressString + "\r\n";
						addressString = addressString + anIndividual.Department.ToString();
					}
					if (0 < anIndividual.Division.ToString().Length) {
						addressString = addressString + "\r\n";
						addressString = addressString + anIndividual.Division.ToString();
					}
					AppendAddress(anIndividual, ref addressString);
					AppendPhones(anIndividual, ref addressString);
					AppendWeb(anIndividual, ref addressString);
				} else if (0 == abEntryList.Item(0).GetType().ToString().CompareTo("Valraria.Data.Contact")) {
					Contact aContact = (Valraria.Data.Contact) abEntryList.Item(0);
					addressString = aContact.FullName.ToString();
					if (0 < aContact.Position.ToString().Length) {
						addressString = addressString + "\r\n";
						addressString = addressString + aContact.Position.ToString();
					}
					if (0 < aContact.Department.ToString().Length) {
						addressString = addressString + "\r\n";
						addressString = addressString + aContact.Department.ToString();
					}
					if (0 < aContact.Division.ToString().Length) {
						addressString = addressString + "\r\n";
						addressString = addressString + aContact.Division.ToString();
					}
					// Adds the parent's company name under the contact's own lines. A Company
					// parent supplies its CompanyName, and so does an Individual parent. Any
					// exception during the lookup is swallowed, so the rest of the entry is still
					// shown, just without the parent line.
					try {
						AbEntryList parentList = writeableAbEntry.ReadList("KEY(\"" + aContact.ParentKey.ToString() + "\")");
						if (0 < parentList.Count) {
							AbEntry oParent = parentList.Item(0);
							string parentCompanyName = "";
							if (0 == oParent.GetType().ToString().CompareTo("Valraria.Data.Company"))
								parentCompanyName = ((Company)oParent).CompanyName.ToString();
							else if	(0 == oParent.GetType().ToString().CompareTo("Valraria.Data.Individual"))
								parentCompanyName = ((Individual)oParent).CompanyName.ToString();
							if (0 < parentCompanyName.Length) {
								addressString = addressString + "\r\n";
								addressString = addressString + parentCompanyName;
							}
						}
					}
					catch {
					}
					// The address, phone and email blocks come after the parent company line.
					AppendAddress(aContact, ref addressString);
					AppendPhones(aContact, ref addressString);
					AppendWeb(aContact, ref addressString);
				}
			}
			txtAddressInfo.Text = addressString;

			// Interests are stored as a comma-space separated list, so "Golf, Travel" shows as two
			// lines.
			txtInterests.Text = m_sInterestsValue.Replace(", ", "\r\n");

		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so m_StrMgr is set before the Load event
		/// reaches Page_Load.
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
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
		}
		#endregion
	}
}
