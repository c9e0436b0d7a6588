/*
 * Code-behind for a tabbed dialog that applies one set of address book edits to many entries at
 * once. OnInit loads localized strings, detects an expired session and builds the tabs. Page_Load
 * keeps a template AbEntry in Session across postbacks and wires the OK button's client-side
 * confirmation. When OK is clicked, DoGlobalEdit reads the entries chosen by the update option.
 * For each entry it writes basic fields, partner links and UDFs from the dialog's control values,
 * reporting progress as it goes. Regular and system UDF definitions are cached in Session under
 * keys derived from the template entry's key, and UpdateBasicFields tags regular UDF definitions
 * that UpdateUDFs later looks at.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Web.SessionState;
using Valraria.Data;
using RenvaZa;
using Valraria.Employee;
using Valraria.Employee.Dialogs.UDF;
using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.WindowTabs;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.Integration.EmployeePortal.Content;

namespace Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook
{
	using AddressBook = Valraria.Web.Integration.EmployeePortal.Content.AddressBook;
	/// <summary>
	/// Runs in Global mode of the base tabbed dialog; IRequiresSessionState gives it read-write
	/// session access, which every step here relies on.
	/// </summary>
	public class AbGlobalEdit : MaxTabbedAbGlobalEditDialog, IRequiresSessionState
	{
		/// <summary>
		/// Taken from Session in SetInterfaceStrings; every localized text in this page, including
		/// progress and warning messages, comes from it.
		/// </summary>
		StrResourceMgr m_StrResMgr;
		protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;
		
		/// <summary>
		/// Filled before DataBind in SetInterfaceStrings, so data-binding expressions on the page
		/// see the localized text.
		/// </summary>
		protected string interfaceStringDialogTitle = "";	
		protected string interfaceStringSessionExpire = "";
		protected string interfaceStringSessionExpire2 = "";
		protected string interfaceStringExpireReason = "";
		protected string interfaceStringNoRecord = "";
		protected string interfaceStringSearchAgain = "";	
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.HtmlControls.HtmlInputHidden bUpdateSelectedOnly;
		/// <summary>
		/// Read on OK: only the exact value "true" makes the security-level alert script register.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden bShowSecurityMsg;
		/// <summary>
		/// Made visible by OnInit when the base initialization throws SessionExpireException.
		/// </summary>
		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		protected System.Web.UI.WebControls.Panel panelNothingSelected;
		protected System.Web.UI.HtmlControls.HtmlForm CsGlobalEditForm;

		MaxWindowTab mainTab;
		
		UdfAccess		udfAccess;
		DetailFieldAccess dfAccess;

		Progress m_oProgress;
		/// <summary>
		/// Localized remove label; a control holding it (compared ignoring case) is treated the
		/// same as the ___RemoveItem___ marker.
		/// </summary>
		string m_RemoveStr;
		/// <summary>
		/// Set only in OnInit; once true, Page_Load returns at once and the progress object and OK
		/// handler are never set up.
		/// </summary>
		bool m_SessionExpired;

        /// <summary>
        /// Typed views of the request's profile and application; the as casts yield null when the
        /// objects are of another type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return Context.Profile as System.Web.Profile.DefaultProfile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return this.Context.ApplicationInstance as ASP.global_asax; }
        }
		
		/// <summary>
		/// Requires the StringResourceManager entry in Session; the cast gives null when it is
		/// missing, and the GetString calls then throw.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr) this.Session["StringResourceManager"];
			
			this.interfaceStringDialogTitle	= m_StrResMgr.GetString(-1,"GEN_AB_GLOBAL_EDIT_TITLE");
			this.interfaceStringSessionExpire	= m_StrResMgr.GetString(-1,"MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE");			
			this.interfaceStringSessionExpire2 = m_StrResMgr.GetString(-1,"MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE2");
			this.interfaceStringExpireReason = m_StrResMgr.GetString(-1,"MSG_LINK_SESSION_EXPIRED_REASON");
			this.interfaceStringNoRecord = m_StrResMgr.GetString(-1,"MSG_OPPT_GLOBAL_EDIT_NO_RECORD");
			this.interfaceStringSearchAgain = m_StrResMgr.GetString(-1,"MSG_OPPT_GLOBAL_EDIT_SEARCH_AGAIN");
			
			// DataBind runs last so the bound interface strings already hold their values.
			DataBind();
		}
		
		#region Page Processing
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The expired-session panel is already visible; none of the session-backed setup below
			// can run.
			if ( m_SessionExpired )
			{
				return;
			}
			// Marks the response as not cacheable, so each request for the dialog reaches the
			// server.
			Page.Response.Cache.SetCacheability(HttpCacheability.NoCache);
			// Sets the title of window.parent's document through a script block; the localized
			// title is placed inside single quotes.
			this.Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "settitle", string.Format("window.parent.document.title = ('{0}');",m_StrResMgr.GetString(-1,"GEN_AB_GLOBAL_EDIT_TITLE")), true);
			this.Title = "Test";
			m_RemoveStr = m_StrResMgr.GetString(-1,"GEN_GLOBAL_REMOVE");

			this.Mode = MaxTabbedDialogMode.Global;

			// SessionTag is also the prefix of the session key that holds the template entry
			// across postbacks.
			this.SessionTag = "GlobalEditAbSessionTag";
			string SessionEntryTag = this.SessionTag + "_Entry";

			// The template is stored once on first load and restored on every postback, so values
			// gathered across tabs stay with the same object.
			if (!IsPostBack)
			{
				// First time.
                this.CurrentEntry = new AbEntry();
				this.CurrentEntry.SetFieldLabels();
				// The UDF setters clear the session caches keyed by the CurrentEntry key, so the
				// getters read fresh definitions; the new entry must already be assigned, or the
				// wrong keys would be cleared.
				this.RegularUDFs = null;
				this.SystemUDFs = null;
				Session[SessionEntryTag] = CurrentEntry;
			}
			else
			{
				this.CurrentEntry = (AbEntry)Session[SessionEntryTag];
			}

			// Created on every request; UpdateUDFs writes through udfAccess and reads system UDF
			// definitions through dfAccess.
			udfAccess = this.Master.CreateUdfAccess(this.LoginString);
			dfAccess = this.Master.CreateDetailFieldAccess(this.LoginString);

			this.CurrentEntryKey = this.CurrentEntry.Key;

			// Runs on every request, so the confirmation counts follow the current selection.
			AddWarningMessageOnOkButton();
		}

		/// <summary>
		/// Called only from the OK handler. Progress display starts before any work and the tab
		/// content saves its data before the loop. Dirty receives the loop's result, which is false
		/// only when no entry list could be read, before the dialog closes.
		/// </summary>
		private void DoGlobalEdit()
		{
			m_oProgress.InitShowProgress();
			// Gather all info.
			this.Content.InnerContent.SaveData();
			Dirty = GlobalEditLoop();
			Close();
		}

		private void GatherAllInfo()
		{
			object dataStorage = base.MainContentDataStorage;
			this.Content.InnerContent.SaveData();
		}

		// Return false if no Address Book Entry list could be read, 
		// return true otherwise.
		private bool GlobalEditLoop()
		{
			// An empty key list yields an empty AbEntryList, not null, so the loop below is
			// skipped and the method still reports Finished and returns true.
			AbEntryList abEntryList = GetAbEntryList();
			if (abEntryList == null)
			{
				return false;
			}

			int i=1;
			foreach(AbEntry abEntry in abEntryList)
			{
				// i++ passes the 1-based position, then advances, so (i-1) is that same position.
				// With 4 entries the first pass shows 1 of 4 at 100/4 = 25 percent, and the last
				// shows 4 of 4 at 100 percent. The body never runs for an empty list, so Count is
				// never zero here.
				m_oProgress.ShowProgress(string.Format(m_StrResMgr.GetString(-1,"GEN_AB_GLOBAL_EDIT_UPDATING"),i++,abEntryList.Count),string.Empty,(i-1)*100/abEntryList.Count);
				// Update the current element in the list.
				UpdateAbEntry(abEntry);
			}
			m_oProgress.ShowProgress("Finished",string.Empty,100);
			return true;
		}

		/// <summary>
		/// The OK button's client script first calls confirmGlobalEdit with both counts and cancels
		/// the postback when it returns false. Otherwise alertSecurityMsg's result decides whether
		/// the postback goes ahead. The messages go into double-quoted JavaScript literals exactly
		/// as the resource manager returns them.
		/// </summary>
		private void AddWarningMessageOnOkButton()
		{
			string msgSelected = GetWarningMessageSelectedOnly();
			string msgAll = GetWarningMessageAll();
			string changeSecurityMsg = this.m_StrResMgr.GetString(-1,"MSG_AB_GLOBAL_CHG_SECURITY_LEVEL");
			this.SetOKButtonOnClick
				(
					string.Format
					(
						"if ( !confirmGlobalEdit (\"{0}\",\"{1}\") ) return false; return alertSecurityMsg(\"{2}\");",
						msgSelected,
						msgAll,
						changeSecurityMsg
					)
				);
		}

		/// <summary>
		/// Mirrors the selected-only branch of GetAbEntryList. With 0 selected keys the dialog
		/// edits the single entry from the query string, so the message says 1; with 3 selected it
		/// says 3.
		/// </summary>
		private string GetWarningMessageSelectedOnly()
		{
			string warningMsg = this.m_StrResMgr.GetString(-1,"MSG_AB_GLOBAL_EDIT_UNDO_WARNING");
			AddressBook abContent = new AddressBook(this);
			ArrayList selAbEntryKeyArray = abContent.GetSelectedKeysList();
			// Global edit opened with single entry when nothing is selected.
			int entryCount = selAbEntryKeyArray.Count == 0 ? 1 : selAbEntryKeyArray.Count;
			return string.Format(warningMsg,entryCount);
		}

		/// <summary>
		/// Counts every key in the current list, matching the all-items branch of GetAbEntryList;
		/// an empty list gives 0.
		/// </summary>
		private string GetWarningMessageAll()
		{
			string warningMsg = this.m_StrResMgr.GetString(-1,"MSG_AB_GLOBAL_EDIT_UNDO_WARNING");
			AddressBook abContent = new AddressBook(this);
			ArrayList curAbEntryKeyArray = abContent.GetCurrentKeysList();
			return string.Format(warningMsg,curAbEntryKeyArray.Count);
		}
		#endregion

		// Get a list of Address Book Entry that need to be updated.
		// If user only select to update selected entreis, then return 
		// these selected entries. If user select to update all 
		// current entries, then return current entries.
		private AbEntryList GetAbEntryList()
		{
			ArrayList entryKeyArray = new ArrayList();

			AddressBook abContent = new AddressBook(this);

			// The update option starts as SelectedOnly and is compared ignoring case; any other
			// value takes the all-current-entries branch.
			string updateSel = "SelectedOnly";
			this.ReadCtrlValue("rblUpdateOpts",ref updateSel,updateSel);
			if ( string.Compare(updateSel,"SelectedOnly",true) == 0 )
			{
				// Only selected items.
				ArrayList selAbEntryKeyArray = abContent.GetSelectedKeysList();
				// With nothing selected, the single key comes from the request's key query
				// parameter, as GetWarningMessageSelectedOnly assumes.
				if ( selAbEntryKeyArray.Count == 0 )
				{
					// Global edit opened with single entry.
					entryKeyArray.Add( this.Request.QueryString["key"] );
				}
				else
				{
					entryKeyArray.AddRange(selAbEntryKeyArray);
				}
			}
			else
			{
				// All items in current list.
				ArrayList curAbEntryKeyArray = abContent.GetCurrentKeysList();
				entryKeyArray.AddRange(curAbEntryKeyArray);
			}

			if (entryKeyArray.Count == 0)
			{
				//No record found for this search
				return new AbEntryList();
			}
			else
			{
				// Builds one OR over per-key AND(KEY(...)) terms. For keys A and B the loop gives
				// OR(AND(KEY("A"))),AND(KEY("B"))), then the trailing comma is dropped and a
				// closing parenthesis is added: OR(AND(KEY("A")),AND(KEY("B"))). The list is
				// non-empty here, so there is always a comma to remove.
				string readCriteria = "OR(";
				foreach(string entryKey in entryKeyArray)
				{
					readCriteria+=string.Format("AND(KEY(\"{0}\"))," , entryKey );
				}
				readCriteria=readCriteria.Substring(0, readCriteria.Length-1 );
				readCriteria+=")";

				return this.abEntryAccess.ReadList( readCriteria );
			}
		}

		/// <summary>
		/// Copies one control value onto an entry field. Non-modifiable fields and empty or missing
		/// control values leave the field unchanged. Types are matched exactly with GetType, so
		/// only MxInteger, MxString, MxDateTime and MxDouble are written; any other field type is
		/// left as is.
		/// </summary>
		private void SetAbEntryFieldValue(MxField destFld, string valCtrlId , object defaultEmptyValue)
		{
			if ( destFld.Modifiable )
			{
				string val = null;
				this.ReadCtrlValue(valCtrlId,ref val);
				if (!string.IsNullOrEmpty(val))
				{
					// The remove marker is either the literal ___RemoveItem___ (exact case) or the
					// localized remove label (any case), and it clears only non-mandatory fields.
					// Any other value is converted to the field's type. For numeric fields,
					// Convert throws FormatException on non-numeric text, and the exception leaves
					// this method.
					if ( string.Compare("___RemoveItem___",val,false) == 0 || string.Compare(m_RemoveStr,val,true) == 0 )
					{
						// remove selected.
						// Only set the field to empty string when:
						// (1)The field is not a mandatory field.
						// (2)The field type is MxString, MxInteger, MxDouble, MxDateTime.
						if( !destFld.Mandatory )
						{
							// On removal, numeric fields take defaultEmptyValue converted to their
							// type, so a passed 0 gives 0; string and date fields become empty
							// strings.
							if( destFld.GetType() == typeof(MxInteger) )
							{
								((MxInteger)destFld).Value = Convert.ToInt32(defaultEmptyValue);
							}
							else if( destFld.GetType() == typeof(MxString) )
							{
								((MxString)destFld).Value = "";
							}
							else if (destFld.GetType() == typeof(MxDateTime))
							{
								((MxDateTime)destFld).Value = "";
							}
							else if ( destFld.GetType() == typeof(MxDouble) )
							{
								((MxDouble)destFld).Value = Convert.ToDouble(defaultEmptyValue);
							}
						}
					}
					else
					{
						// Not selected to be removed, just set to the selected value.
						if (destFld.GetType() == typeof(MxInteger))
						{
							((MxInteger)destFld).Value = Convert.ToInt32(val);
						}
						else if( destFld.GetType() == typeof(MxString) )
						{
							((MxString)destFld).Value = val;
						}
						else if (destFld.GetType() == typeof(MxDateTime))
						{
							((MxDateTime)destFld).Value = val;
						}
						else if (destFld.GetType() == typeof(MxDouble))
						{
							((MxDouble)destFld).Value = Convert.ToDouble(val);
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies the source text only when the target is modifiable and the source value is not
		/// the empty string.
		/// </summary>
		private void UpdateField(MxString destField,MxString srcField)
		{
			if ( destField.Modifiable && srcField.Value != string.Empty)
			{
				destField.Value = srcField.Value;
			}
		}

		/// <summary>
		/// Basic fields, the partner link and UDF tags are written only when the user may modify
		/// other users' private entries or has full access to this entry. The UDF step always runs
		/// and relies on the rights handed to GlobalEditHelper. RefreshMandatoryFieldProperty runs
		/// first, before any Mandatory check in the basic-field code.
		/// </summary>
		private void UpdateAbEntry(AbEntry abEntry)
		{
			if ( this.CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value ||
				this.abEntryAccess.IsFullAccessGranted(abEntry.Key))
			{
				this.abEntryAccess.RefreshMandatoryFieldProperty(abEntry);
				this.m_oProgress.ShowProgress(this.m_StrResMgr.GetString(-1,"GEN_GLOBAL_BASIC_FLD"));
				this.UpdateBasicFields(abEntry);
			}
			this.m_oProgress.ShowProgress(this.m_StrResMgr.GetString(-1,"GEN_GLOBAL_UDF"));
			this.UpdateUDFs(abEntry);
		}

		/// <summary>
		/// Without AbEntryModify the method returns before saving, so the partner update and the
		/// regular UDF tagging below are skipped too.
		/// </summary>
		private void UpdateBasicFields(AbEntry abEntry)
		{
			// Update basic fields.
			if ( ! this.CurrentUser.Rights.AbEntryModify.Value)
			{
				// Current user has no authority to modify any address book.
				return;
			}

			// Common fields for every entry subtype; each reads its own control and follows the
			// rules of SetAbEntryFieldValue.
			this.SetAbEntryFieldValue(abEntry.Department,"mcbDept",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Division,"mcbDiv",string.Empty);
			this.SetAbEntryFieldValue(abEntry.CurrentAddress.AddressLine1,"mcbAddr1",string.Empty);
			this.SetAbEntryFieldValue(abEntry.CurrentAddress.AddressLine2,"mcbAddr2",string.Empty);
			this.SetAbEntryFieldValue(abEntry.CurrentAddress.City,"mcbCity",string.Empty);
			this.SetAbEntryFieldValue(abEntry.CurrentAddress.StateProvince,"mcbState",string.Empty);
			this.SetAbEntryFieldValue(abEntry.CurrentAddress.ZipCode,"mcbZip",string.Empty);
			this.SetAbEntryFieldValue(abEntry.CurrentAddress.Country,"mcbCountry",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Phone1Description,"mcbPhoneName_1",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Phone1,"mcbPhoneNo_1",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Phone1Extension,"mcbPhoneExt_1",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Phone2Description,"mcbPhoneName_2",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Phone2,"mcbPhoneNo_2",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Phone2Extension,"mcbPhoneExt_2",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Phone3Description,"mcbPhoneName_3",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Phone3,"mcbPhoneNo_3",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Phone3Extension,"mcbPhoneExt_3",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Phone4Description,"mcbPhoneName_4",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Phone4,"mcbPhoneNo_4",string.Empty);
			this.SetAbEntryFieldValue(abEntry.Phone4Extension,"mcbPhoneExt_4",string.Empty);
			this.SetAbEntryFieldValue(abEntry.EmailAddress1Description,"mcbEmailName_1",string.Empty);
			this.SetAbEntryFieldValue(abEntry.EmailAddress2Description,"mcbEmailName_2",string.Empty);
			this.SetAbEntryFieldValue(abEntry.EmailAddress3Description,"mcbEmailName_3",string.Empty);
			
			string ownerSel;
			// Owner and read access use "*" to mean clear to an empty string; an empty selection
			// leaves them unchanged.
			if (abEntry.Owner.Modifiable)
			{
				ownerSel = null;
				this.ReadCtrlValue("ddlFullAccess",ref ownerSel);
				if (!string.IsNullOrEmpty(ownerSel))
				{
					if ( ownerSel == "*" )
					{
						abEntry.Owner.Value = "";
					}
					else
					{
						abEntry.Owner.Value = ownerSel;
					}
				}
			}

			string readAccess;
			if (abEntry.ReadAccess.Modifiable)
			{
				readAccess = null;
				this.ReadCtrlValue("ddlReadAccess",ref readAccess);
				if (!string.IsNullOrEmpty(readAccess))
				{
					if ( readAccess == "*" )
					{
						abEntry.ReadAccess.Value = "";
					}
					else
					{
						abEntry.ReadAccess.Value = readAccess;
					}
				}
			}

			// Prospect
			SetAbEntryFieldValue( abEntry.LeadStatus, "ddlSalesLead",0);

			// Subtype fields of the AbEntry.
			if ( typeof(Company) == abEntry.GetType() )
			{
				// Company
				Company coEntry = (Company) abEntry;
				// Exact type checks pick the subtype branch, so an entry of any other class gets
				// only the common fields above.
				this.SetAbEntryFieldValue(coEntry.CompanyName,"mcbCompany",string.Empty);

				// If the selected account manager is different from the current 
				// one, then update territory status.
				string abMgrSel = "";
				// The selected manager is compared, ignoring case, with the stored one before
				// SetAbEntryFieldValue overwrites it; after the write they would match and no
				// change would be seen. The status is set even when the manager field itself is
				// not modifiable.
				this.ReadCtrlValue("ddlAccountMgr",ref abMgrSel);
				if ( !string.IsNullOrEmpty(abMgrSel) && string.Compare(coEntry.AccountManager.Value,abMgrSel,true) != 0 )
				{
					coEntry.TerritoryStatus.Value = this.GetTerritoryStatus();
				}

				// Account Manager
				this.SetAbEntryFieldValue(abEntry.AccountManager,"ddlAccountMgr",string.Empty);

				// if the selected territory is different from the current 
				// one, then update territory status.
				string territoryID = "";
				// Same compare-before-write order for the territory. Both checks assign the value
				// from GetTerritoryStatus, so a change to either field gives the same status.
				this.ReadCtrlValue("ddlTerritory",ref territoryID);
				if ( !string.IsNullOrEmpty(territoryID) && string.Compare(coEntry.Territory.Value,territoryID,true) != 0 )
				{
					coEntry.TerritoryStatus.Value = this.GetTerritoryStatus();
				}

				// Territory
				this.SetAbEntryFieldValue(coEntry.Territory,"ddlTerritory", 0);
			}
			else if ( typeof(Individual) == abEntry.GetType() )
			{
				// Individual
				Individual inEntry = (Individual) abEntry;

				// Individual and Contact share the name, position, salutation and company
				// controls; this branch also repeats the Company branch's manager and territory
				// handling.
				this.SetAbEntryFieldValue(inEntry.MrMs,"mcbMrMs",string.Empty);
				this.SetAbEntryFieldValue(inEntry.FirstName,"mcbFirstName",string.Empty);
				this.SetAbEntryFieldValue(inEntry.MiddleName,"mcbMiddleName",string.Empty);
				this.SetAbEntryFieldValue(inEntry.LastName,"txtLastName",string.Empty);
				this.SetAbEntryFieldValue(inEntry.Position,"mcbPosition",string.Empty);
				this.SetAbEntryFieldValue(inEntry.Salutation,"mcbSalutation",string.Empty);
				this.SetAbEntryFieldValue(inEntry.CompanyName,"mcbCompany",string.Empty);

				// If the selected account manager is different from the current 
				// one, then update territory status.
				string abMgrSel = "";
				this.ReadCtrlValue("ddlAccountMgr",ref abMgrSel);
				if ( !string.IsNullOrEmpty(abMgrSel) && string.Compare(inEntry.AccountManager.Value,abMgrSel,true) != 0 )
				{
					inEntry.TerritoryStatus.Value = this.GetTerritoryStatus();
				}
				
				// Account Manager
				this.SetAbEntryFieldValue(abEntry.AccountManager,"ddlAccountMgr",string.Empty);

				// if the selected territory is different from the current 
				// one, then update territory status.
				string territoryID = "";
				this.ReadCtrlValue("ddlTerritory",ref territoryID);
				if ( !string.IsNullOrEmpty(territoryID) && string.Compare(inEntry.Territory.Value,territoryID,true) != 0 )
				{
					inEntry.TerritoryStatus.Value = this.GetTerritoryStatus();
				}
				
				// Territory
				this.SetAbEntryFieldValue(inEntry.Territory,"ddlTerritory",0);
			}
			else if ( typeof(Contact) == abEntry.GetType() )
			{
				// Contact
				Contact coEntry = (Contact) abEntry;
			
				this.SetAbEntryFieldValue(coEntry.MrMs,"mcbMrMs",string.Empty);
				this.SetAbEntryFieldValue(coEntry.FirstName,"mcbFirstName",string.Empty);
				this.SetAbEntryFieldValue(coEntry.MiddleName,"mcbMiddleName",string.Empty);
				this.SetAbEntryFieldValue(coEntry.LastName,"txtLastName",string.Empty);
				this.SetAbEntryFieldValue(coEntry.Position,"mcbPosition",string.Empty);
				this.SetAbEntryFieldValue(coEntry.Salutation,"mcbSalutation",string.Empty);
				this.SetAbEntryFieldValue(coEntry.CompanyName,"mcbCompany",string.Empty);
								
				string receiveMail = "";
				this.ReadCtrlValue("ddlRecvMail",ref receiveMail,"");
				// ReceivesMail and UseCompanyName change only on Yes or No in any case; an empty
				// or other value leaves the stored flag.
				if ( string.Compare(receiveMail,"Yes",true) == 0 )
				{
					coEntry.ReceivesMail.Value = true;
				}
				else if ( string.Compare(receiveMail,"No",true) == 0 )
				{
					coEntry.ReceivesMail.Value = false;
				}

				string useAbName = "";
				this.ReadCtrlValue("ddlUseAbName",ref useAbName,"");
				if ( string.Compare(useAbName,"Yes",true) == 0 )
				{
					coEntry.UseCompanyName.Value = true;
				}	
				else if ( string.Compare(useAbName,"No",true) == 0 )
				{
					coEntry.UseCompanyName.Value = false;
				}
			}

			//Save basic fields.
			this.abEntryAccess.Update(abEntry);

			// Update partner.
			string partnerSel = null;
			this.ReadCtrlValue("ddlPartner",ref partnerSel);
			// Removal needs the marker and a non-mandatory partner field, and only the first
			// partner returned by ReadPartnerList is unlinked. A null partnerSel fails both this
			// test and the next, since string.Compare with null is non-zero and IsNullOrEmpty is
			// true.
			if ( string.Compare(partnerSel,"___RemoveItem___",true) == 0 &&
				!abEntry.IsPartnerFieldMandatory )
			{
				// Remove partner link.
				// Get current partner.
				Hashtable hashtable = new Hashtable();
				AbEntryList partnerList = this.abEntryAccess.ReadPartnerList( abEntry.Key, ref hashtable );

				if ( partnerList != null && partnerList.Count>0 )
				{
					AbEntry oldPartner = partnerList[0];
					this.abEntryAccess.DeletePartnerLink(abEntry,oldPartner);
				}
			}
			else if ( !string.IsNullOrEmpty(partnerSel) && string.Compare(partnerSel,"___RemoveItem___",true) != 0 )
			{
				// Any other non-empty selection is passed to AddPartnerLink as the partner; a
				// remove marker on a mandatory partner field matches neither branch and changes
				// nothing.
				this.abEntryAccess.AddPartnerLink(abEntry,partnerSel,true,"");
			}

			// Update UDF.
			// Update regular UDFs.
			foreach(UdfDefinition def in this.RegularUDFs)
			{
				// The tag of every UDF definition specifies whether the UDF 
				// is in "RemoveItem" state.
				string udfValCtrlID = null;
				// Starts as True; removal is applied only when the hidden flag read for that UDF
				// is not True, compared ignoring case.
				string mandatoryFlag = "True";

				if ( def.TypeId == (int)MxUDF.MXUDF_EMAIL1 )
				{
					udfValCtrlID = "mcbEmail_1";
					this.ReadCtrlValue("hdfEmail1MandatoryFlag",ref mandatoryFlag);
				}
				else if ( def.TypeId == (int)MxUDF.MXUDF_EMAIL2 )
				{
					udfValCtrlID = "mcbEmail_2";
					this.ReadCtrlValue("hdfEmail2MandatoryFlag",ref mandatoryFlag);
				}
				else if ( def.TypeId == (int)MxUDF.MXUDF_EMAIL3 )
				{
					udfValCtrlID = "mcbEmail_3";
					this.ReadCtrlValue("hdfEmail3MandatoryFlag",ref mandatoryFlag);
				}
				else if ( def.TypeId == (int)MxUDF.MXUDF_WEBSITE )
				{
					udfValCtrlID = "mcbWebsite";
					this.ReadCtrlValue("hdfWebsiteMandatoryFlag",ref mandatoryFlag);
				}
				
				// Only the three email UDFs and the website get a control here; other definitions
				// keep whatever Tag they had. The Tag encodes the state: null means no change,
				// true means remove (field set to MxRemove.Instance), false means set to the
				// selected text.
				if ( udfValCtrlID  != null )
				{
					// Identify this UDF should be set/remove.
					string selValue = null;
					this.ReadCtrlValue(udfValCtrlID,ref selValue);
					if ( string.IsNullOrEmpty(selValue) )
					{
						// No any change.
						def.Tag = null;
					}
					else if ( string.Compare(selValue,this.m_RemoveStr,true) == 0 ||
						string.Compare(selValue,"___RemoveItem___",true) == 0 )
					{
						// State "remove all".
						if (string.Compare(mandatoryFlag,true.ToString(),true) != 0)//if UDF field is DESIRED and not mandatory
						{
							def.Tag = true;
							def.SetField(MxRemove.Instance);
						}
						else
						{
							def.Tag = null;
						}
					}
					else
					{
						// State "set".
						def.Tag = false;
						// The new string field carries the definition's FieldName and the chosen
						// value; UpdateUDFs looks for a set Field on the matching definition.
						MxString field = new MxString(def.FieldName, "", 0, 1024, true);
						field.Value = selValue;

						def.SetField(field);
					}
				}
			}
		}
	
		// Update UDFs and note.
		private void UpdateUDFs(AbEntry abEntry)
		{
			// First, update regular UDFs.
			string udfOpr = null;
			// The regular UDF operation defaults to Add; any other value, compared ignoring case,
			// reaches UpdateUDFList as false.
			this.ReadCtrlValue("rblUdf",ref udfOpr,"Add");
			// The entry's stored definitions and values are compared by GlobalEditHelper with the
			// dialog's RegularUDFs.
			UdfDefinitionList regularUDFList = udfAccess.ReadUdfDefinitionAndUdfList(abEntry.Key, true);
			GlobalEditHelper.UpdateUDFList(regularUDFList,this.RegularUDFs,abEntry.Key,string.Compare(udfOpr,"Add",true)==0,udfAccess,this.CurrentUser);

			foreach(UdfDefinition basicUDFInCtrl in regularUDFList)
			{
				if ( basicUDFInCtrl.TypeId == (int)MxUDF.MXUDF_EMAIL1 ||
					basicUDFInCtrl.TypeId == (int)MxUDF.MXUDF_EMAIL2 ||
					basicUDFInCtrl.TypeId == (int)MxUDF.MXUDF_EMAIL3 ||
					basicUDFInCtrl.TypeId == (int)MxUDF.MXUDF_WEBSITE )
				{
					// The first definition in RegularUDFs with the same TypeId is the handle; it
					// is used only when a Field was set on it.
					UdfDefinition basicUdfInHandle = null;
					for( int i=0;i<RegularUDFs.Count;i++)
					{
						if ( basicUDFInCtrl.TypeId == RegularUDFs[i].TypeId )
						{
							basicUdfInHandle = RegularUDFs[i];
							break;
						}
					}
					if ( basicUdfInHandle != null && basicUdfInHandle.Field != null)
					{
						OprAction oprAction = OprAction.Add;
						// Convert.ToBoolean turns a null Tag into false, so only a Tag of true
						// selects Remove and every other state adds.
						if ( Convert.ToBoolean(basicUdfInHandle.Tag) )
						{
							// State remove.
							oprAction = OprAction.Remove;
						}
						
						// Passes the user's insert, modify and delete rights unchanged.
						GlobalEditHelper.UpdateUDFItem( basicUDFInCtrl,basicUdfInHandle,abEntry.Key,oprAction,udfAccess,CurrentUser.Rights.AbEntryInsert.Value,CurrentUser.Rights.AbEntryModify.Value,CurrentUser.Rights.AbEntryDelete.Value );
					}
				}
			}

			// Second, update system UDFs.
			UdfDefinitionList systemUDFList = dfAccess.ReadUdfDefinitionAndUdfList(abEntry.Key, true);
			UdfDefinitionList regularUdfList = new UdfDefinitionList();
            
			// System UDFs follow the same matching against SystemUDFs for three types, each with
			// its own operation radio list defaulting to Add.
			foreach(UdfDefinition sysUDFInCtrl in systemUDFList)
			{
				if ( sysUDFInCtrl.TypeId == (int)MxUDF.MXUDF_AB_DONOTCONTACT ||
					sysUDFInCtrl.TypeId == (int)MxUDF.MXUDF_AB_CATEGORY ||
					sysUDFInCtrl.TypeId == (int)MxUDF.MXUDF_AB_MXEX_DIST )
				{
					UdfDefinition sysUDFInHandle = null;
					for( int i=0;i<SystemUDFs.Count;i++)
					{
						if ( sysUDFInCtrl.TypeId == SystemUDFs[i].TypeId )
						{
							sysUDFInHandle = SystemUDFs[i];
							break;
						}
					}
					if ( sysUDFInHandle != null && sysUDFInHandle.Field != null)
					{
						bool insertAllowed = CurrentUser.Rights.AbEntryInsert.Value;
						bool modifyAllowed = CurrentUser.Rights.AbEntryModify.Value;
						bool deleteAllowed = CurrentUser.Rights.AbEntryDelete.Value;

						// SetBasicFieldMandatoryProperty runs before Mandatory is read, and a
						// mandatory field never allows delete.
						abEntry.SetBasicFieldMandatoryProperty(sysUDFInCtrl);

						if ( sysUDFInCtrl.Mandatory )
						{
							deleteAllowed = false;
						}

						string sysUdfOpr = "";
						if ( sysUDFInCtrl.TypeId == (int)MxUDF.MXUDF_AB_DONOTCONTACT )
						{
							this.ReadCtrlValue("rblDoNot",ref sysUdfOpr,"Add");
						}
						else if ( sysUDFInCtrl.TypeId == (int)MxUDF.MXUDF_AB_CATEGORY )
						{
							this.ReadCtrlValue("rblCategory",ref sysUdfOpr,"Add");
						}
						else if ( sysUDFInCtrl.TypeId == (int)MxUDF.MXUDF_AB_MXEX_DIST )
						{
							this.ReadCtrlValue("rblMxEx",ref sysUdfOpr,"Add");

                            // The distribution field needs AllowModifyDistributionField; without
                            // it no operation is allowed. With it, insert and modify follow
                            // AbEntryModify, and delete also needs the field to be non-mandatory.
                            if (!this.CurrentUser.Rights.AllowModifyDistributionField.Value)
                            {
                                insertAllowed = modifyAllowed = deleteAllowed = false;
                            }
                            else
                            {
                                insertAllowed = modifyAllowed = this.CurrentUser.Rights.AbEntryModify.Value;
                                deleteAllowed = !sysUDFInCtrl.Mandatory && this.CurrentUser.Rights.AbEntryModify.Value;
                            }
						}

						// GetOprAction maps the radio value to an operation; writes go through
						// udfAccess, though these definitions were read through dfAccess.
						OprAction oprAction = GlobalEditHelper.GetOprAction(sysUdfOpr);
						GlobalEditHelper.UpdateUDFItem( sysUDFInCtrl,sysUDFInHandle,abEntry.Key,oprAction,udfAccess,insertAllowed,modifyAllowed,deleteAllowed );
					}
				}
			}
		}
		
		/// <summary>
		/// Determine territory status from the current user's rights.
		/// </summary>
		private int GetTerritoryStatus()
		{
			int territoryStatus = (int) MxTerritoryStatusTypes.MX_TERRITORY_ASSIGNED_TO_SELF;
			if ( this.CurrentUser.Rights.SalesManager.Value )
			{
				territoryStatus = (int) MxTerritoryStatusTypes.MX_TERRITORY_ASSIGNED_TO_SELF_SALES_MGR;
			}
			return territoryStatus;
		}

		#region Load Data Into Member
		/// <summary>
		/// Each overload copies hash[key] onto an element when key equals or contains the element
		/// name, so a name like City also matches a key like mcbCity. Only this string overload
		/// checks Modifiable.
		/// </summary>
		protected void LoadDataElement(string key,string StringElementName,MxString StringElement,Hashtable hash)
		{
			if ( StringElement.Modifiable)
			{
				if ( key == StringElementName || key.IndexOf(StringElementName) > -1 )
				{
					StringElement.Value = hash[key] as string;
				}
			}
		}

		protected void LoadDataElement(string key,string IntegerElementName,MxInteger IntegerElement,Hashtable hash)
		{
			// as string gives null for non-string values, and Convert.ToInt32 of a null string
			// returns 0. Text that is not a number throws before the assignment, and the catch
			// leaves the element unchanged.
			if ( key == IntegerElementName || key.IndexOf(IntegerElementName) > -1 )
			{
				try
				{
					IntegerElement.Value = Convert.ToInt32(hash[key] as string);
				}
				catch
				{

				}
			}
		}

		protected void LoadDataElement(string key,string DoubleElementName,MxDouble DoubleElement,Hashtable hash)
		{
			if ( key == DoubleElementName || key.IndexOf(DoubleElementName) > -1 )
			{
				try
				{
					// Same as the integer overload: a null string gives 0.0, and unparsable text
					// leaves the element unchanged.
					DoubleElement.Value = Convert.ToDouble(hash[key] as string);
				}
				catch
				{

				}
			}
		}

		protected void LoadDataElement(string key,string DateTimeElementName,MxDateTime DateTimeElement,Hashtable hash)
		{
			if ( key == DateTimeElementName || key.IndexOf(DateTimeElementName) > -1 )
			{
				try
				{
					// Exceptions from ParseStringToMxDate are swallowed before the assignment,
					// leaving the element as it was.
					DateTimeElement.Value = MaxData.ParseStringToMxDate(hash[key] as string);
				}
				catch
				{

				}
			}
		}

		/// <summary>
		/// Writes the matched value, possibly null, straight into the caller's variable, with no
		/// Modifiable check.
		/// </summary>
		protected void LoadDataElement(string key,string StringElementName,ref string StringElement ,Hashtable hash)
		{
			if ( key == StringElementName || key.IndexOf(StringElementName) > -1 )
			{
				StringElement = hash[key] as string;
			}
		}

		#endregion

		/// <summary>
		/// SetInterfaceStrings and DataBind run before base.OnInit, so the localized strings are
		/// set even on the early return. A SessionExpireException from the base sets
		/// m_SessionExpired and returns; the progress object, tabs and OK handler are then never
		/// created.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			this.SetInterfaceStrings();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			try
			{
				base.OnInit(e);
			}
			catch ( SessionExpireException )
			{
				m_SessionExpired = true;
				this.panelExpiredSession.Visible = true;
				return;
			}

			// Progress writes to this page; DoGlobalEdit and the update methods report through it.
			m_oProgress = new Progress(this.Page);

			string tabPath = this.Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
			string imagePath = this.Request.ApplicationPath + "/images/";
			DisableTabsOnEdit = false;

			Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));
			Toolbar.Controls.Add(new LiteralControl("</div>"));

			User user = (User) Session["loggedInUser"];
			// Tabs come from config/GlobalEditTabs.xml under the physical application path; the ab
			// and cs tabs take their access from the session user's read rights.
			mainTab = WindowTabs.LoadFromXML ( "ab",this.Request.PhysicalApplicationPath + "/config/GlobalEditTabs.xml",
				tabPath, 
				 new MaxWindowTabAccessRight("ab",user.Rights.AbEntryRead.Value ),
				 new MaxWindowTabAccessRight("cs",user.Rights.CustomerServiceRead.Value) );

			foreach(MaxWindowTab tab in WindowTabs.Controls )
			{
			}
			// Hooked only after the session check has passed, so an expired session has no OK
			// handler.
			ActionsFooter.ActionClick += new MaxActionsFooter.MaxActionEventHandler(ActionsFooter_ActionClick);
		}

		/// <summary>
		/// This method holds the entire behind code of button "OK".
		/// </summary>
		private bool ActionsFooter_ActionClick(object sender, MaxActionEventArgs args)
		{
			// Only the OK action does work, and the handler returns false for every action. The
			// alert script is registered before DoGlobalEdit, and ForceAbRead is set in Session
			// after it.
			if ( args.ActionButton == MaxActionEnum.OK )
			{
				// Output info.
				string infoStr = string.Format("<script languag=\"javascript\">"+
					" window.onload=function() {{ alert( \"{0}\" ); }} "+
					"</script>",this.m_StrResMgr.GetString(-1,"MSG_ABOOK_CHG_SECURITY_LEVEL"));

				// Only a global edit that changed the access lists (SetSecurityFlag) tells of the security level.
				if (bShowSecurityMsg.Value == "true")
					this.Page.RegisterStartupScript("ABOOK_SECURITY_LEVEL_MSG",infoStr);

				this.DoGlobalEdit();
				Session["ForceAbRead"] = true;
			}
			return false;
		}
		#region Web Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

		}
		#endregion

		#region UDF

		// This is a hack to make AbGlobalEdit like AbEdit.
		public override UdfDefinitionList SystemUDFs
		{
			// Cached under the UDF session ID for the template entry's key plus _sys. On a miss
			// the list is read through DBRead with the unsuffixed ID, and this getter does not
			// store the result itself.
			get
			{
				string udfSessID = UDFSessionID.DefineUDFSessionID(base.CurrentEntry.Key);
				string sysUDFSessID = udfSessID + "_sys";
				if ( Session[sysUDFSessID] == null )
				{
                    DBRead dbRead = new DBRead(this, this.Master, this.LoginString, udfSessID);
					return dbRead.GetSysUdfDefList(base.CurrentEntry.Key, true, true);
				}
				else
				{
					return (UdfDefinitionList) Session[sysUDFSessID];
				}
			}

			// null removes the cached list; otherwise Session.Add stores it, replacing any earlier
			// value under the same key.
			set
			{
				string udfSessID = UDFSessionID.DefineUDFSessionID(base.CurrentEntry.Key);
				string sysUDFSessID = udfSessID + "_sys";
				if ( value==null)
				{
					Session.Remove(sysUDFSessID);
				}
				else
				{
					Session.Add(sysUDFSessID,value);
				}
			}
		}

		// Handle UDF DefinitionList.
		public override UdfDefinitionList RegularUDFs
		{
			// Same caching as SystemUDFs, under the UDF session ID without a suffix.
			get
			{
				string udfSessID = UDFSessionID.DefineUDFSessionID(base.CurrentEntry.Key);
				if ( Session[udfSessID] == null )
				{
                    DBRead dbRead = new DBRead(this, this.Master, this.LoginString, udfSessID);
					return dbRead.GetUdfDefList(base.CurrentEntry.Key, true, true);
				}
				else
				{
					return (UdfDefinitionList) Session[udfSessID];
				}
			}

			set
			{
				string udfSessID = UDFSessionID.DefineUDFSessionID(base.CurrentEntry.Key);
				if ( value==null)
				{
					Session.Remove(udfSessID);
				}
				else
				{
					Session.Add(udfSessID,value);
				}
			}
		}
		#endregion
	}
}
