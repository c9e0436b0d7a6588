/*
 * Runs the follow-up step of assigning, escalating or resolving a customer service case: it shows
 * optional notification and hotlist choices, then carries out the chosen action. Page_Load checks
 * access and the modify right, reads the case key and the "mode" value, and loads the case on
 * every request. Only on the first request does it fill the checkbox lists for the current mode,
 * using values that earlier steps left in session under "__cscase_*" keys. btnOk_OnClick reads the
 * same session values and the checkbox states and calls caseAccess.Assign or Resolve. On success
 * it removes those session values and redirects to the case details page; on failure it shows an
 * error and keeps them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.Mobile;
using System.Web.SessionState;
using System.Web.UI.MobileControls;

using Valraria.Data;
using Valraria.Wireless;

namespace Valraria.Wireless.Content.CSCases
{
	/// <summary>
	/// Implements IRequiresSessionState because every input for the action (target user, status,
	/// note, billing values) arrives through session rather than through form fields.
	/// </summary>
	public class Actions : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;

		protected System.Web.UI.MobileControls.Panel ActionsPanel;
		protected System.Web.UI.MobileControls.Command btnOk;
		protected System.Web.UI.MobileControls.Command btnCancel;

		/// <summary>
		/// Built from the request under the name "mode"; "assign", "escalate" and "resolve" each
		/// select a branch in Page_Load and in btnOk_OnClick, and any other value fills nothing and
		/// performs nothing.
		/// </summary>
		private Encodable Mode;
		/// <summary>
		/// Case key used both to load CurrentCase and to build the details URL that both buttons
		/// redirect to.
		/// </summary>
		private Encodable CurrentKey;
		private CSCase CurrentCase;
        private AddressBookMaster abMaster;
		private CSCaseAccess caseAccess;
        private UdfAccess udfAccess;
		private User CurrentUser;
		private UserAccess userAccess;
		/// <summary>
		/// Taken from session in SetInterfaceStrings, so every GetString call must come after that
		/// method has run.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrMgr;

		protected System.Web.UI.MobileControls.Form Form1;

		/// <summary>
		/// These start empty and are set by SetInterfaceStrings just before DataBind, so binding
		/// expressions that read them get the localized text.
		/// </summary>
		protected string interfaceStringActions = "";
		protected string interfaceStringOk = "";
		protected string interfaceStringCancel = "";


		// props...
		protected new System.Web.Profile.DefaultProfile Profile
		{ get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected new ASP.global_asax ApplicationInstance
		{ get { return (ASP.global_asax)this.Context.ApplicationInstance; } }

		/// <summary>
		/// sets all interface texts
		/// </summary>
		private void SetInterfaceStrings()
		{
			// The session must already hold the string manager under "StringResourceMgr"; the cast
			// assumes that type.
			m_StrMgr = (RenvaZa.StrResourceMgr)this.Session["StringResourceMgr"];

			interfaceStringActions = m_StrMgr.GetString(-1, "GEN_CSCASES_FOLLOW_UP_ACTIONS"); 
			interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK"); 
			interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL"); 

			// DataBind comes after all three strings are assigned; binding earlier would pick up
			// the empty defaults.
			this.DataBind();
		}


		// Event handlers
        protected void Page_Load( object sender, System.EventArgs e)
        {
			// The access check comes first, before any request value or session data is read.
			SessionManagement.CheckAccess( this );

			CurrentKey = new Encodable( this, "key" );

			Mode = new Encodable( this, "mode" );

			// Strings are set before the rights check because the no-rights message itself is
			// looked up through m_StrMgr.
			SetInterfaceStrings();

			// A user without the customer service modify right is sent to the no-rights handling,
			// and the return skips loading the case and filling the lists.
			if( !SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value )
			{
				UrlManagement.NoRights( this, m_StrMgr.GetString(-1, "GEN_CSCASES_MODIFY") );
				return;
			}

            string loginString = SessionManagement.LoginString( this );

			abMaster = SessionManagement.ABMaster(this);

            caseAccess = abMaster.CreateCSCaseAccess(loginString);

            udfAccess = abMaster.CreateUdfAccess(loginString);

			// The case is loaded on postbacks too, because btnOk_OnClick passes CurrentCase to
			// Assign or Resolve.
			CurrentCase = (CSCase)(MaxData.getEntryByKey( caseAccess, CurrentKey.Value ));

			userAccess = abMaster.CreateUserAccess(loginString);

			// CurrentUser is compared with target and owner keys so that choices that would only
			// notify the acting user are shown but not pre-checked. Postbacks return right after
			// this, so the list items and selections made on the first request are what
			// btnOk_OnClick reads back.
			CurrentUser = SessionManagement.CurrentUser(this);
      
			// initializing
			if (IsPostBack)
				return;


			// Mode: "assign"
			if (Mode.Value == "assign")
			{
				((Label)ActionsPanel.Content.FindControl("title")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGN_CASE");

				SetAssignActions();
			}
						
			// Mode: "escalate"
			else if (Mode.Value == "escalate")
			{
				((Label)ActionsPanel.Content.FindControl("title")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_ESCALATE_CASE");

				SetEscalateActions();
			}
						
			// Mode: "resolve"
			else if (Mode.Value == "resolve")
			{
				((Label)ActionsPanel.Content.FindControl("title")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLVE_CASE");

				SetResolveActions();
			}
        }


        //  Sets all possible follow up actions for Assign mode.
		private void SetAssignActions()
		{
			// bind the follow up action lists
			System.Web.UI.MobileControls.SelectionList ls_notify_to_user = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb1");
			// actionsCb1 to actionsCb4 each get exactly one item with value "0", in this order:
			// notify the target user, notify the case owner, notify the address book entry, create
			// a hotlist. btnOk_OnClick reads Items[0] of each list. A list is made visible only
			// when its option applies.
			System.Web.UI.MobileControls.SelectionList ls_notify_case_owner = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb2");
			System.Web.UI.MobileControls.SelectionList ls_notify_ab_entry = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb3");
			System.Web.UI.MobileControls.SelectionList ls_create_hotlist = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb4");

			// Each item starts unselected; the checks below select it only for visible options
			// where the notified person is not the current user.
			ls_notify_to_user.Items.Add( new MobileListItem( m_StrMgr.GetString(-1, "GEN_NOTIFY_USR_EMAIL"), "0" ) );
			ls_notify_case_owner.Items.Add( new MobileListItem( m_StrMgr.GetString(-1, "GEN_NOTIFY_CASE_OWNER_EMAIL"), "0" ) );
			ls_notify_ab_entry.Items.Add( new MobileListItem( m_StrMgr.GetString(-1, "GEN_NOTIFY_ABOOK_ENTRY_EMAIL"), "0" ) );
			ls_create_hotlist.Items.Add( new MobileListItem( m_StrMgr.GetString(-1, "GEN_CREATE_HOTLIST_FOR_MYSELF"), "0" ) );

			// The user key chosen on the earlier assign step; it is compared with CurrentUser.Key
			// and with the case owner below.
			string assignTo = Session["__cscase_assign_to"].ToString();
			
			// The notify-user option appears only when the target has a non-empty email address.
			// Example: assigning to yourself shows the option unchecked, while assigning to
			// someone else shows it checked.
			string assignToEmail = userAccess.GetUserEmailAddress( assignTo );
			if( null != assignToEmail && assignToEmail.Length > 0 )
			{
				ls_notify_to_user.Visible = true;
			
				// if it is not us... check it
				if( assignTo != CurrentUser.Key )
					ls_notify_to_user.Items[0].Selected = true;
			}

			// With no case owner (null or ""), the owner option stays hidden and unselected.
			if(CurrentCase.CaseOwner.Value !=null && CurrentCase.CaseOwner.Value !="")
			{
				bool IsDeleted = false;
				// A login name ending in "(Deleted)" marks the owner as deleted, and that blocks
				// the owner notification.
				string loginName = MaxData.getUserIDByKey( this, userAccess, CurrentCase.CaseOwner.Value );
				if(loginName.EndsWith("(Deleted)"))
				{
					IsDeleted = true;
				}

				string owner = userAccess.GetUserEmailAddress( CurrentCase.CaseOwner.Value );

				// The owner option also stays hidden when the owner is the assign target, because
				// the first list already covers that person. Example: owner = assignTo means only
				// actionsCb1 can notify them.
				if((!IsDeleted) && (null != owner && owner.Length > 0) && assignTo != CurrentCase.CaseOwner.Value)
				{
					ls_notify_case_owner.Visible = true;
			
					// if it is not us... check it
					if( CurrentCase.CaseOwner.Value != CurrentUser.Key )
						ls_notify_case_owner.Items[0].Selected = true;
				}
			}
			
			// get the ab entry of this case... see if its got an email addreess
			if( caseAccess.IsCustomerNotificationTemplateDefinedForCSCaseAssign() && AbEntryHasEmail() )
			{
				// Shown and pre-checked only when an assign customer notification template exists
				// and the case's address book entry has an email. The && short-circuits, so
				// AbEntryHasEmail, which consumes session keys, runs only when the template
				// exists.
				ls_notify_ab_entry.Visible = true;
				ls_notify_ab_entry.Items[0].Selected = true;
			}

			// if the assign to user is not the current user... show this stuff
			if( assignTo != CurrentUser.Key )
			{
				// A hotlist choice is offered only when the case goes to another user; it stays
				// unchecked until the user picks it.
				ls_create_hotlist.Visible = true;
			}
		}

        
        //  Sets all possible follow up actions for Escalate mode.
		private void SetEscalateActions()
		{
			// bind the follow up action lists
			System.Web.UI.MobileControls.SelectionList ls_notify_to_user = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb1");
			// Same rules as SetAssignActions, with escalate texts, the "__cscase_escalate_to"
			// session value as the target, and the escalate template check.
			System.Web.UI.MobileControls.SelectionList ls_notify_case_owner = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb2");
			System.Web.UI.MobileControls.SelectionList ls_notify_ab_entry = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb3");
			System.Web.UI.MobileControls.SelectionList ls_create_hotlist = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb4");

			ls_notify_to_user.Items.Add( new MobileListItem( m_StrMgr.GetString(-1, "GEN_CS_ESCA_NOTIFY_USER_EMAIL"), "0" ) );
			ls_notify_case_owner.Items.Add( new MobileListItem( m_StrMgr.GetString(-1, "GEN_CS_ESCA_NOTIFY_CASE_OWNER_EMAIL"), "0" ) );
			ls_notify_ab_entry.Items.Add( new MobileListItem( m_StrMgr.GetString(-1, "GEN_CS_ESCA_NOTIFY_AB_EMAIL"), "0" ) );
			ls_create_hotlist.Items.Add( new MobileListItem( m_StrMgr.GetString(-1, "GEN_CS_ESCA_CREATE_HOTLIST_TASK"), "0" ) );

			string escalateTo = Session["__cscase_escalate_to"].ToString();

			// Shown when the escalation target has an email address; pre-checked unless the target
			// is the current user.
			string escalateToEmail = userAccess.GetUserEmailAddress(escalateTo);
			if (null != escalateToEmail && escalateToEmail.Length > 0)
			{
				ls_notify_to_user.Visible = true;

				// if it is not us... check it
				if (escalateTo != CurrentUser.Key)
					ls_notify_to_user.Items[0].Selected = true;
			}

			if (CurrentCase.CaseOwner.Value != null && CurrentCase.CaseOwner.Value != "")
			{
				bool IsDeleted = false;
				string loginName = MaxData.getUserIDByKey(this, userAccess, CurrentCase.CaseOwner.Value);
				if (loginName.EndsWith("(Deleted)"))
				{
					IsDeleted = true;
				}

				string owner = userAccess.GetUserEmailAddress(CurrentCase.CaseOwner.Value);

				// Hidden for a deleted owner, an owner without email, or an owner who is also the
				// escalation target.
				if ((!IsDeleted) && null != owner && owner.Length > 0 && escalateTo != CurrentCase.CaseOwner.Value)
				{
					ls_notify_case_owner.Visible = true;

					// if it is not us... check it
					if (CurrentCase.CaseOwner.Value != CurrentUser.Key)
						ls_notify_case_owner.Items[0].Selected = true;
				}
			}
			
			// get the ab entry of this case... see if its got an email addreess
			if( caseAccess.IsCustomerNotificationTemplateDefinedForCSCaseEscalate() && AbEntryHasEmail() )
			{
				ls_notify_ab_entry.Visible = true;
				ls_notify_ab_entry.Items[0].Selected = true;
			}

			// if the escalate to user is not the current user
			if( escalateTo != CurrentUser.Key )
			{
				ls_create_hotlist.Visible = true;
			}
		}

        
        //  Sets all possible follow up actions for Resolve mode.
		private void SetResolveActions()
		{
			// bind the follow up action lists
			System.Web.UI.MobileControls.SelectionList ls_notify_to_user = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb1");
			// Resolve fills only three lists, so actionsCb4 stays empty and hidden, and the
			// resolve branch of btnOk_OnClick reads only these three.
			System.Web.UI.MobileControls.SelectionList ls_notify_case_owner = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb2");
			System.Web.UI.MobileControls.SelectionList ls_notify_ab_entry = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb3");

			ls_notify_to_user.Items.Add( new MobileListItem( m_StrMgr.GetString(-1, "GEN_RESOLVE_NOTIFY_USER_EMAIL"), "0" ) );
			ls_notify_case_owner.Items.Add( new MobileListItem( m_StrMgr.GetString(-1, "GEN_RESOLVE_NOTIFY_OWNER_EMAIL"), "0" ) );
			ls_notify_ab_entry.Items.Add( new MobileListItem( m_StrMgr.GetString(-1, "GEN_RESOLVE_NOFITY_AB_EMAIL"), "0" ) );


			// The user to notify here is the case's current assignee from CurrentCase, not a
			// session value, so a case with no assignee never shows this option.
			if(CurrentCase.AssignedTo.Value != null && CurrentCase.AssignedTo.Value !="")
			{
				string assignee = userAccess.GetUserEmailAddress( CurrentCase.AssignedTo.Value );
				if( null != assignee && assignee.Length > 0 )
				{
					ls_notify_to_user.Visible = true;
			
					// if it is not us... check it
					if( CurrentCase.AssignedTo.Value != CurrentUser.Key )
						ls_notify_to_user.Items[0].Selected = true;
				}
			}
			
			
			if(CurrentCase.CaseOwner.Value != null && CurrentCase.CaseOwner.Value != "")
			{
				bool IsDeleted = false;
				string loginName = MaxData.getUserIDByKey( this, userAccess, CurrentCase.CaseOwner.Value );
				if(loginName.EndsWith("(Deleted)"))
				{
					IsDeleted = true;
				}

				string owner = userAccess.GetUserEmailAddress( CurrentCase.CaseOwner.Value );

				// The owner option is hidden when the owner is also the assignee, which avoids
				// offering two notifications for one person.
				if((!IsDeleted) && null != owner && owner.Length > 0 && CurrentCase.AssignedTo.Value != CurrentCase.CaseOwner.Value)
				{
					ls_notify_case_owner.Visible = true;
			
					// if it is not us... check it
					if( CurrentCase.CaseOwner.Value != CurrentUser.Key )
						ls_notify_case_owner.Items[0].Selected = true;
				}
			}

			// get the ab entry of this case... see if its got an email addreess
			if( caseAccess.IsCustomerNotificationTemplateDefinedForCSCaseResolve() && AbEntryHasEmail() )
			{
				// Shown and pre-checked only when a resolve customer notification template exists
				// and the address book entry has an email.
				ls_notify_ab_entry.Visible = true;
				ls_notify_ab_entry.Items[0].Selected = true;
			}
		}

        
        //  Gets whether entries from Session["__cscase_parent_key"] or Session["__cscase_contact_key"] has email.       
		private bool AbEntryHasEmail()
		{
			bool hasParentsEmail = false;
			bool hasContactsEmail = false;			
						
			// Both keys must be in session; they are removed right away, so they are consumed
			// whether or not an email is found.
			string parentKey = Session["__cscase_parent_key"].ToString();
			string contactKey = Session["__cscase_contact_key"].ToString();
			
			Session.Remove("__cscase_parent_key");
			Session.Remove("__cscase_contact_key");
			
			// The parent key is always checked; the contact key below is checked only when it is
			// non-empty.
			if( udfAccess.GetBestEmailAddress( parentKey, true, false).Length > 0 )
			{
				hasParentsEmail = true;
			}

			if (contactKey != "" && udfAccess.GetBestEmailAddress(contactKey, true, false).Length > 0)
			{
				hasContactsEmail = true;
			}

			// True when either the parent or the contact has a non-empty best email address.
			return (hasParentsEmail || hasContactsEmail);
		}		
        		

		// Event handlers
        protected void btnOk_OnClick( object sender, System.EventArgs e)
		{
			// Mode: "assign"
			if (Mode.Value == "assign")
			{
				try
				{
					// Status is parsed with Int32.Parse, so a non-numeric value throws and ends up
					// in the general catch below.
					string assignTo = Session["__cscase_assign_to"].ToString();
					string status = Session["__cscase_status"].ToString();
					string note = Session["__cscase_note"].ToString();
					
					System.Web.UI.MobileControls.SelectionList ls_notify_to_user = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb1");
					System.Web.UI.MobileControls.SelectionList ls_notify_case_owner = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb2");
					System.Web.UI.MobileControls.SelectionList ls_notify_ab_entry = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb3");
					System.Web.UI.MobileControls.SelectionList ls_create_hotlist = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb4");

					// Each flag is the single item's selected state; options hidden in Page_Load
					// were never selected, so they give false.
					bool notifyToUser = (ls_notify_to_user.Items[0].Selected);
					bool notifyCaseOwner = (ls_notify_case_owner.Items[0].Selected);
					bool notifyAbEntry = (ls_notify_ab_entry.Items[0].Selected);
					bool createHotlist = (ls_create_hotlist.Items[0].Selected);

					// The second argument is false here and true in the escalate branch; the rest
					// of the call has the same shape.
					caseAccess.Assign(
						CurrentCase,
						false,
						Int32.Parse(status),
						assignTo,
						note,
						notifyToUser,
						notifyCaseOwner,
						notifyAbEntry,
						createHotlist );
				}
				catch (Valraria.Data.MxFindObjectException)
				{
                    ((System.Web.UI.MobileControls.Label)(ActionsPanel.Content.FindControl("errorLabel"))).Text = m_StrMgr.GetString(-1, "MSG_CSCASES_NO_TEMPLATE_ASSIGNED");
					// The return skips the session cleanup and the redirect, so the page stays
					// open with its session values intact and the user can retry or cancel.
					return;
				}
				catch( System.Exception expt )
				{
                    ((System.Web.UI.MobileControls.Label)(ActionsPanel.Content.FindControl("errorLabel"))).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_GENERAL_EXP") + expt.ToString();
					// Any other failure shows the general message followed by the full exception
					// text, and again keeps the session values.
					return;
				}

				// Session values are removed only after Assign has returned without an exception.
				this.Session.Remove("__cscase_assign_to");
				this.Session.Remove("__cscase_status");
				this.Session.Remove("__cscase_note");
			}
						
			// Mode: "escalate"
			else if (Mode.Value == "escalate")
			{
				try
				{
					string escalateTo = Session["__cscase_escalate_to"].ToString();
					string status = Session["__cscase_status"].ToString();
					string note = Session["__cscase_note"].ToString();
					
					System.Web.UI.MobileControls.SelectionList ls_notify_to_user = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb1");
					System.Web.UI.MobileControls.SelectionList ls_notify_case_owner = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb2");
					System.Web.UI.MobileControls.SelectionList ls_notify_ab_entry = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb3");
					System.Web.UI.MobileControls.SelectionList ls_create_hotlist = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb4");

					bool notifyToUser = (ls_notify_to_user.Items[0].Selected);
					bool notifyCaseOwner = (ls_notify_case_owner.Items[0].Selected);
					bool notifyAbEntry = (ls_notify_ab_entry.Items[0].Selected);
					bool createHotlist = (ls_create_hotlist.Items[0].Selected);

					// Passing true makes this the escalate form of the same Assign call.
					caseAccess.Assign(
						CurrentCase,
						true,
						Int32.Parse(status),
						escalateTo,
						note,
						notifyToUser,
						notifyCaseOwner,
						notifyAbEntry,
						createHotlist );
				}
				catch (Valraria.Data.MxFindObjectException)
				{
                    ((System.Web.UI.MobileControls.Label)(ActionsPanel.Content.FindControl("errorLabel"))).Text = m_StrMgr.GetString(-1, "MSG_CSCASES_NO_TEMPLATE_ASSIGNED");
					return;
				}
				catch( System.Exception expt )
				{
                    ((System.Web.UI.MobileControls.Label)(ActionsPanel.Content.FindControl("errorLabel"))).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_GENERAL_EXP") + expt.ToString();
					return;
				}

				this.Session.Remove("__cscase_escalate_to");
				this.Session.Remove("__cscase_status");
				this.Session.Remove("__cscase_note");
			}
						
			// Mode: "resolve"
			else if (Mode.Value == "resolve")
			{
				try
				{
					string status = Session["__cscase_status"].ToString();
					string billingType = Session["__cscase_billing_type"].ToString();
					// These are unboxed casts, so each session value must be a boxed double; any
					// other type throws InvalidCastException and lands in the general catch.
					double billableTime = (double) Session["__cscase_billable_time"];
					double billableRate = (double)Session["__cscase_billing_rate"];
					double caseFee = (double)Session["__cscase_case_fee"];
					string note = Session["__cscase_note"].ToString();
					
					System.Web.UI.MobileControls.SelectionList ls_notify_to_user = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb1");
					System.Web.UI.MobileControls.SelectionList ls_notify_case_owner = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb2");
					System.Web.UI.MobileControls.SelectionList ls_notify_ab_entry = (System.Web.UI.MobileControls.SelectionList)ActionsPanel.Content.FindControl("actionsCb3");

					// checkbox lists have required constructor parameters 
					//  though they are never used and are hardcoded to false 
					//  because these options don't appear in wml
					bool resolution = false;
					bool notifyToUser = (ls_notify_to_user.Items[0].Selected);
					bool notifyCaseOwner = (ls_notify_case_owner.Items[0].Selected);
					bool notifyAbEntry = (ls_notify_ab_entry.Items[0].Selected);

					//Both set incase of a split case
					bool updateLinkedCases = false;
					bool resolveLinkedCases = false;

					// Passes the current user's key, the parsed status and billing type, the three
					// billing numbers, an empty string, the note and the fixed-false flags.
					caseAccess.Resolve(
						CurrentCase,
						Int32.Parse(status),
						CurrentUser.Key,
						Int32.Parse(billingType),
						caseFee,
						billableRate,
						billableTime,
						String.Empty,
						note,
						resolution,
						notifyToUser,
						notifyCaseOwner,
						notifyAbEntry,
						updateLinkedCases,
						resolveLinkedCases);
				}
				catch (Valraria.Data.MxFindObjectException)
				{
                    ((System.Web.UI.MobileControls.Label)(ActionsPanel.Content.FindControl("errorLabel"))).Text = m_StrMgr.GetString(-1, "MSG_CSCASES_NO_TEMPLATE_ASSIGNED");
					// As in the other branches, a missing-object failure leaves the session values
					// in place for another try.
					return;
				}
				catch( System.Exception expt )
				{
                    ((System.Web.UI.MobileControls.Label)(ActionsPanel.Content.FindControl("errorLabel"))).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_GENERAL_EXP") + expt.ToString();
					return;
				}

				// All six resolve session values are cleared together, and only after a successful
				// Resolve.
				this.Session.Remove("__cscase_status");
				this.Session.Remove("__cscase_billing_type");
				this.Session.Remove("__cscase_billable_time");
				this.Session.Remove("__cscase_billing_rate");
				this.Session.Remove("__cscase_case_fee");
				this.Session.Remove("__cscase_note");
			}

			// Reached after a successful action in any mode, and also directly when the mode
			// matches none of the three, in which case nothing is changed.
			RedirectToMobilePage( UrlManagement.CSCaseDetailsUrl(CurrentKey) );
		}   

        protected void btnCancel_OnClick(object sender, System.EventArgs e)
        {
			// Cancel clears the back-link substitution and returns to the case without touching
			// the "__cscase_*" session values.
			BackLinkManagement.ClearSubst( this );
			RedirectToMobilePage( UrlManagement.CSCaseDetailsUrl(CurrentKey) );
		} 

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so anything it wires up is in place
			// before the base initialization.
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
