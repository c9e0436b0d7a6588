/*
 * Code-behind for a mobile page that escalates a customer-service case to a manager. Page_Load
 * checks session access and the modify right, then loads the case and its data-access objects on
 * every request. Only on the first request does it fill the labels, the manager and status lists
 * and the two action choices. On Ok, the "with actions" choice stores the selections in Session
 * and redirects to the case actions page. The "without actions" choice calls Assign directly and
 * then returns to the case details page.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.MobileControls;
using Label = System.Web.UI.MobileControls.Label;

using Valraria.Data;

namespace Valraria.Wireless.Content.CSCases
{
	public class EscalateCase : MobilePage, IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel EscalateCasePanel;
		protected System.Web.UI.MobileControls.Command btnOk;
		protected System.Web.UI.MobileControls.Command btnCancel;
		protected System.Web.UI.MobileControls.Form Form1;


		#region Private Members

		/// <summary>
		/// Built from the page and the name "key". Its Value selects the case to load and is passed
		/// to each redirect URL, so both button handlers depend on it.
		/// </summary>
		private Encodable CurrentKey;
		private AddressBookMaster abMaster;
		private CSCase CurrentCase;
		private CSCaseAccess caseAccess;
		private OptionAccess optAccess;
		private User CurrentUser;
		private	UserAccess userAccess;

		/// <summary>
		/// Taken from Session in SetInterfaceStrings. Page_Load calls that before the rights check,
		/// because the no-rights message also comes from this manager.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrMgr;

		protected string interfaceStringTitle = "";
		protected string interfaceStringAssignment = "";
		protected string interfaceStringActions = "";
		protected string interfaceStringOk = "";
		protected string interfaceStringCancel = "";

		#endregion
		/// <summary>
		/// Hides the base Profile with a typed view of the current context's profile.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		/// <summary>
		/// Hides the base ApplicationInstance with a typed view of the running application object.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// This method sets the language specific strings on the web form
		/// </summary>
		private void SetInterfaceStrings()
		{
			
			// Assumes a string manager is already stored in Session under this name; nothing here
			// creates one.
			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
			//Sets the Title of the Form
			interfaceStringTitle = m_StrMgr.GetString(-1,"GEN_CSCASES_ESCALATE_CASE");
			interfaceStringAssignment = m_StrMgr.GetString(-1,"GEN_CSCASES_ASSIGNMENT");
			interfaceStringActions =m_StrMgr.GetString(-1,"GEN_CSCASES_ACTIONS");
			interfaceStringOk = m_StrMgr.GetString(-1,"GEN_TXT_OK");
			interfaceStringCancel = m_StrMgr.GetString(-1,"GEN_TXT_CANCEL");
			// Binds after all five fields are set, so markup expressions that read these fields
			// show the localized text rather than empty strings.
			this.DataBind();
		}
		
		#region Page Load Method
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SessionManagement.CheckAccess(this);
			BackLinkManagement.Set(this, "blCSCaseAssignCasePage");
			CurrentKey = new Encodable(this, "key");
			SetInterfaceStrings();


			// Read on every request, postbacks included, so a user without the right never reaches
			// the button handlers.
			bool bHasRight = SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value;

			if(!bHasRight)
			{
				UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_CSCASES_MODIFY"));
			}
			else
			{
			
				string strLoginString = SessionManagement.LoginString(this);
				abMaster = SessionManagement.ABMaster(this);
				caseAccess = (CSCaseAccess)(abMaster.CreateCSCaseAccess(strLoginString));
				// Loaded before the postback check because the click handlers use CurrentCase,
				// CurrentKey and caseAccess. These fields are not kept between requests.
				CurrentCase = MaxData.getEntryByKey(caseAccess, CurrentKey.Value);
				optAccess = (OptionAccess)(abMaster.CreateOptionAccess(strLoginString));
				userAccess = (UserAccess)(abMaster.CreateUserAccess(strLoginString));
				CurrentUser = SessionManagement.CurrentUser(this);

				// On postback the controls keep their state from the first request, so refilling
				// them here would overwrite the user's choices.
				if (IsPostBack)
				{
					return;
				}

				PreparePage();
				PopulateDropDownLists();
				SetActions();
			}
		}
		#endregion 
		#region Page Control Setup

		private void PreparePage()
		{
			// Bind the label strings
			((Label)EscalateCasePanel.Content.FindControl("lblCaseNumber")).Text
				= m_StrMgr.GetString(-1,"GEN_CSCASES_CASE_NUMBER");
			((Label)EscalateCasePanel.Content.FindControl("caseNumber")).Text
				= CurrentCase.CaseNumber.Value;

			((Label)EscalateCasePanel.Content.FindControl("lblCompanyIndividual")).Text
				= m_StrMgr.GetString(-1,"GEN_CSCASES_COMPANY_INDIVIDUAL");
			((Label)EscalateCasePanel.Content.FindControl("companyIndividual")).Text
				= CurrentCase.ParentName.Value;

			// With no contact name, both the caption and the value label are hidden rather than
			// left blank. The assignee block below follows the same pattern.
			if (! String.IsNullOrEmpty(CurrentCase.ContactName.Value))
			{
				((Label)EscalateCasePanel.Content.FindControl("lblContact")).Text
					= m_StrMgr.GetString(-1,"GEN_CSCASES_CONTACT");
				((Label)EscalateCasePanel.Content.FindControl("contact")).Text
					= CurrentCase.ContactName.Value;
			}
			else
			{
				((Label)EscalateCasePanel.Content.FindControl("lblContact")).Visible
					= false;
				((Label)EscalateCasePanel.Content.FindControl("contact")).Visible
					= false;
			}

			if (! String.IsNullOrEmpty(CurrentCase.AssignedTo.Value))
			{
				((Label)EscalateCasePanel.Content.FindControl("lblCurrentlyAssignedTo")).Text
					= m_StrMgr.GetString(-1,"GEN_CSCASES_CURRENTLY_ASSIGNED_TO");
				((Label)EscalateCasePanel.Content.FindControl("currentlyAssignedTo")).Text
					= MaxData.getUserDisplayNameByKey(this, userAccess, CurrentCase.AssignedTo.Value);
			}
			else
			{
				((Label)EscalateCasePanel.Content.FindControl("lblCurrentlyAssignedTo")).Visible
					= false;
				((Label)EscalateCasePanel.Content.FindControl("currentlyAssignedTo")).Visible
					= false;
			}

			((Label)EscalateCasePanel.Content.FindControl("lblEscalateTo")).Text
				= m_StrMgr.GetString(-1, "GEN_CSCASES_ESCALATE_TO");

			((Label)EscalateCasePanel.Content.FindControl("lblStatus")).Text
				= m_StrMgr.GetString(-1,"GEN_CSCASES_STATUS");
			((Label)EscalateCasePanel.Content.FindControl("lblNote")).Text
				= m_StrMgr.GetString(-1,"GEN_CSCASES_NOTE");
			((MiveNex.MultiLineInput)EscalateCasePanel.Content.FindControl("noteText")).Cols
				= 20;
		}

		/// <summary>
		/// The manager list leaves out the case's current assignee. The status list preselects a
		/// fixed status value when it is offered.
		/// </summary>
		private void PopulateDropDownLists()
		{
			SelectionList escalateToDropDown
				= (SelectionList)EscalateCasePanel.Content.FindControl("escalateTo");

			OptionList escalateToOptions = caseAccess.ReadCSManagersList();

			BindList(escalateToDropDown, escalateToOptions, null);

			if (! String.IsNullOrEmpty(CurrentCase.AssignedTo.Value))
			{
				MobileListItem assignedTo = new MobileListItem(
					MaxData.getUserDisplayNameByKey(this, userAccess, CurrentCase.AssignedTo.Value),
					CurrentCase.AssignedTo.Value);
				// The removed item is built from the assignee's display name and key, so
				// escalating a case back to its current holder is not offered.
				if (escalateToDropDown.Items.Contains(assignedTo))
				{
					escalateToDropDown.Items.Remove(assignedTo);
				}
			}

			// With no manager left, a blank item keeps index 0 valid for the next line and the Ok
			// button is hidden, so an escalation with no target cannot be submitted.
			if (escalateToDropDown.Items.Count == 0)
			{
				escalateToDropDown.Items.Add(new MobileListItem());
				btnOk.Visible = false;
			}

			escalateToDropDown.SelectedIndex = 0;


			SelectionList statusDropDown
				= (SelectionList)EscalateCasePanel.Content.FindControl("status");

			OptionList statusOptions = caseAccess.ReadStatusOptionListForEscalate();


			BindList(statusDropDown, statusOptions, null);

			foreach(MobileListItem item in statusDropDown.Items)
			{
				// Selects the item whose value is "57997". If no item matches, the list keeps the
				// selection left by binding.
				if(item.Value == "57997")
				{
					statusDropDown.SelectedIndex = item.Index;
				}
			}
		}

		/// <summary>
		/// The values "0" (with actions) and "1" (without) are not read back. btnOk_OnClick tests
		/// only whether the first item is selected.
		/// </summary>
		private void SetActions()
		{
			SelectionList actions = (SelectionList)EscalateCasePanel.Content.FindControl("rbActions");
			actions.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CSCASES_ESCALATE_WITH_ACTIONS"),"0"));
			actions.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CSCASES_ESCALATE_WITHOUT_ACTIONS"),"1"));
			actions.Items[0].Selected = true;
		}

		/// <summary>
		/// Binds an Option List to a MobileControls SelectionList.
		/// </summary>
		/// 
		/// <param name="ddList">The MobileControls SelectionList</param>
		/// <param name="optList">The OptionList</param>
		private void BindList(SelectionList ddList, OptionList optList, MobileListItem firstItem)
		{
			//sorts the optionlist to display it alphabetically
			optList = MaxData.SortOptionList(optList);
			
			//If the option list being bound is empty, set
			//the selected index of the list to -1.
			//
			if(optList.Count < 1) 
			{
				ddList.SelectedIndex = -1;
			}

			// Clears before binding, so a second call replaces the list instead of appending to
			// it.
			ddList.Items.Clear();
			ddList.DataSource = optList;
			ddList.DataTextField = "DisplayValue";
			ddList.DataValueField = "FieldValue";
			ddList.DataBind();

			if(firstItem != null)
			{
				// Inserted after DataBind so the extra item sits above the sorted options and is
				// not removed by the bind.
				ddList.Items.Insert(0, firstItem);
			}
		}

		#endregion
		#region Button Pressed Methods
		protected void btnOk_OnClick(object sender, System.EventArgs e)
		{
			SelectionList actions = (SelectionList)EscalateCasePanel.Content.FindControl("rbActions");

			// With actions, the choices are stored in Session under the __cscase_ keys and the
			// actions page receives the "escalate" mode. That page must read the same keys.
			if(actions.Items[0].Selected)
			{
				Session["__cscase_escalate_to"] = ((SelectionList)EscalateCasePanel.Content.FindControl("escalateTo")).Selection.Value;

				Session["__cscase_status"] = ((SelectionList)EscalateCasePanel.Content.FindControl("status")).Selection.Value;

				Session["__cscase_note"] = ((MiveNex.MultiLineInput)EscalateCasePanel.Content.FindControl("noteText")).TextValue;

				Session["__cscase_parent_key"] = CurrentCase.ParentKey;

				Session["__cscase_contact_key"] = CurrentCase.ContactKey.Value;

				RedirectToMobilePage(UrlManagement.CSCaseActionsUrl(CurrentKey, "escalate"));
			}
			else
			{
				try
				{
					string escalateTo = ((SelectionList)EscalateCasePanel.Content.FindControl("escalateTo")).Selection.Value;
	
					string status = ((SelectionList)EscalateCasePanel.Content.FindControl("status")).Selection.Value;

					string note = ((MiveNex.MultiLineInput)EscalateCasePanel.Content.FindControl("noteText")).TextValue;

					bool bResolution = false;
					bool bEmail = false;
					bool bAcknowledge = false;
					bool bCommunicate = false;

					// The second argument is passed as true. Resolution, email, acknowledgement
					// and communication are all false, so only the assignment, status and note are
					// applied. Int32.Parse throws on an empty status value, which the general
					// catch below reports.
					caseAccess.Assign(
					CurrentCase,
					true,
					Int32.Parse(status),
					escalateTo,
					note,
					bResolution,
					bEmail,
					bAcknowledge,
					bCommunicate);
				}
				catch(MxFindObjectException)
				{
					((Label)EscalateCasePanel.Content.FindControl("errorLabel")).Text
						= m_StrMgr.GetString(-1,"MSG_CSCASES_NO_TEMPLATE_ASSIGNED");
					// Each error branch returns, so the user stays on this page with the message
					// instead of being redirected.
					return;
				}
				catch(Exception ex)
				{
					((Label)EscalateCasePanel.Content.FindControl("errorLabel")).Text
						= m_StrMgr.GetString(-1,"GEN_CSCASES_GENERAL_EXP") + ex.ToString();
					return;
				}
			
				// Reached only when Assign completes without an exception.
				RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
			}
		}

		protected void btnCancel_OnClick(object sender, System.EventArgs e)
		{
			// Clears the back-link substitution before returning to the case details page, without
			// saving anything.
			BackLinkManagement.ClearSubst(this);
			RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
		}
		#endregion

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so any designer wiring exists before the
			// page lifecycle continues.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
