/*
 * Renders and saves the basic-information tab of a tabbed case dialog. It shows read-only view
 * panels, edit panels with dropdowns and key-field slots, a resolution-and-billing sub-tab, and
 * iframes for user-defined fields (UDFs) and activities. OnInit sets localized strings and wires
 * button and dropdown handlers, and Page_Load emits client-ID script variables, calling
 * RefreshContent only on the first request. Every path that touches the case first calls
 * GlobalSetup, which runs once per request, resolves CurrentCase (an existing case, the user's
 * defaults template, or a new case built from a parent key) and creates the data-access objects
 * the other methods share. RefreshContent loads the UDF lists, fills both view and edit panels and
 * collects client UDF bindings in g_sUdfClientCode. DoAction routes footer buttons, and saving
 * copies and validates edit controls into CurrentCase, inserts or updates it, re-reads it and then
 * saves pending UDF changes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Web.SessionState;

using Valraria.Data;
using RenvaZa;
using Valraria.Employee;
using Valraria.Employee.Dialogs.UDF;
using Valraria.Employee.Dialogs.TabbedDialogs;
using Valraria.Web.UI;
using ActionsFooter = Valraria.Web.UI.ActionsFooter;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// Derives from MaxCaseContentControl, from which TabDialog, CurrentEntry, OnContentUpdate and
	/// the RefreshContent and DoAction hooks overridden here are inherited.
	/// </summary>
	public class CaseBasicInfo : MaxCaseContentControl
	{
		#region Interface strings

		/// <summary>
		/// Protected caption fields filled by SetInterfaceStrings during OnInit;
		/// interfaceStringRelatedKBArt stays empty when the knowledge-base edition is not
		/// available.
		/// </summary>
		protected string interfaceStringCaseDescription = "";
		protected string interfaceStringKeyFldFor = "";
		protected string interfaceStringCaseDetails = "";
		protected string interfaceStringCaseClosureInfo = "";
		protected string interfaceStringSolutionNotes = "";
		protected string interfaceStringRelatedKBArt = "";
		protected string interfaceStringBilling = "";

		#endregion
		/// <summary>
		/// Accumulates one _auc(...) JavaScript call for each UDF bound to an HTML element during
		/// this request; it is copied into UdfCollectionCodeHolder only after the rendering code
		/// has added all of them.
		/// </summary>
		private string g_sUdfClientCode = "";
		
		#region Const

		/// <summary>
		/// Status option values that ValidateAssignment compares with fieldEditStatus.SelectedValue
		/// and with the stored CurrentCase.Status.
		/// </summary>
		private const string CASESTATUS_ASSIGNED   = "57998";
		private const string CASESTATUS_UNASSIGNED = "57999";		
		#endregion

		#region Controls

		protected PlaceHolder ScriptPlaceHolder;
		/// <summary>
		/// Receives the number of key-field slots that KeyFields_Edit filled; Page_Load publishes
		/// its client ID so page script can read it.
		/// </summary>
		protected HtmlInputHidden NumberOfKUDFsToShow;
		protected HtmlInputHidden UdfCollectionCodeHolder;
		/// <summary>
		/// A value of "1" makes EnableFieldsForResBil and SaveCase treat the case as resolved,
		/// whatever status is selected.
		/// </summary>
		protected HtmlInputHidden NewStatus;
		/// <summary>
		/// Receives the contact key chosen in the client picker wired on btnEditContact; an empty
		/// value means no new contact was picked.
		/// </summary>
		protected HtmlInputHidden SelectedContactKey;
		protected Button btnSubTabBI;
		protected Button btnSubTabUDFs;
		protected Button btnSubTabActivities;
		protected Button btnResBil;
		protected Label labelCompany;
		protected Label fieldCompany;
		protected Label labelContact;
		protected Label fieldContact;
		protected Label labelNumber;
		protected Label fieldNumber;
		protected Label labelElapsedTime;
		protected Label fieldElapsedTime;
		protected Label labelProduct;
		protected Label fieldProduct;
		protected Label labelCategory;
		protected Label fieldCategory;
		protected Label labelSubject;
		protected Label fieldSubject;
		protected Label labelDescription;
		protected Label fieldDescription;
		protected Label lblKeyFieldsLabel;
		protected DropDownList ddKeyFields;
		protected Label labelKeyFields;
		protected Label labelCaseDetails;
		protected Panel panelViewBasicInfo;
		protected Label labelEditCompany;
		protected Label fieldEditCompany;
		protected Label labelEditContact;
		protected TextBox fieldEditContact;
		protected Button btnEditContact;
		protected Label labelEditCaseNumber;
		protected TextBox fieldContactKeyHidden;
		protected Label fieldEditCaseNumber;
		protected Label labelEditElapsedTime;
		protected Label fieldEditElapsedTime;
		protected Label labelEditProduct;
		protected TextBox fieldEditProduct;
		protected Button btnEditProduct;
		protected Label labelEditCategory;
		protected TextBox fieldEditCategory;
		protected Button btnEditCategory;
		protected Label labelEditSubject;
		protected MaxComboBox fieldEditDefaultSubject;
		protected Label labelEditDescription;
		protected TextBox fieldEditDescription;
		protected Label lblEditKeyFieldsLabel;
		protected DropDownList ddEditKeyFields;
		/// <summary>
		/// Eight label/textbox/button triples that KeyFields_Edit finds by name through FindControl
		/// ("kudfLabel"+n, "kudf"+n+"fld", "kudf"+n+"btn"), so renaming them breaks that lookup.
		/// </summary>
		protected Label kudfLabel0;
		protected TextBox kudf0fld;
		protected Button kudf0btn;
		protected Label kudfLabel1;
		protected TextBox kudf1fld;
		protected Button kudf1btn;
		protected Label kudfLabel2;
		protected TextBox kudf2fld;
		protected Button kudf2btn;
		protected Label kudfLabel3;
		protected TextBox kudf3fld;
		protected Button kudf3btn;
		protected Label kudfLabel4;
		protected TextBox kudf4fld;
		protected Button kudf4btn;
		protected Label kudfLabel5;
		protected TextBox kudf5fld;
		protected Button kudf5btn;
		protected Label kudfLabel6;
		protected TextBox kudf6fld;
		protected Button kudf6btn;
		protected Label kudfLabel7;
		protected TextBox kudf7fld;
		protected Button kudf7btn;
		protected Panel panelKeyFieldsEdit;
		protected Label labelEditQueue;
		protected DropDownList fieldEditQueue;
		protected Label labelEditType;
		protected DropDownList fieldEditType;
		protected Label labelEditReason;
		protected DropDownList fieldEditReason;
		protected Label labelEditOrigin;
		protected DropDownList fieldEditOrigin;
		protected Label labelEditFollowUpBy;
		protected TextBox fieldEditFollowUpBy;
		protected Label labelEditStatus;
		protected DropDownList fieldEditStatus;
		protected Label fieldReadOnlyStatus;
		protected Label labelEditOwner;
		protected DropDownList fieldEditOwner;
		protected Label labelEditAssignedTo;
		protected DropDownList fieldEditAssignedTo;
		protected Label fieldReadOnlyAssignedTo;
		protected Label labelEditPriority;
		protected DropDownList fieldEditPriority;
		protected Label labelEditSeverity;
		protected DropDownList fieldEditSeverity;
		protected Panel panelEditBasicInfo;
		protected Panel panelBasicInfo;
		protected Panel panelViewUDFs;
		protected Panel panelActivities;
		protected Label labelCloseDate;
		protected Label fieldCloseDate;
		protected Label labelClosedBy;
		protected Label fieldClosedBy;
		/// <summary>
		/// A TextBox despite its name; ResBil_View puts the solution note text into it.
		/// </summary>
		protected TextBox labelNotes;
		protected HtmlGenericControl headerKB;
		protected Label labelArticleNumber;
		protected Label fieldArticleNumber;
		protected Label labelArticleTitle;
		protected Label fieldArticleTitle;
		protected HtmlTable tblKB;
		protected Label labelBillingType;
		protected Label fieldBillingType;
		protected Label labelBillableTime;
		protected Label fieldBillableTime;
		protected Label labelBillingRate;
		protected Label fieldBillingRate;
		protected Label labelCaseFee;
		protected Label fieldCaseFee;
		protected Panel panelViewResBil;
		protected Label labelEditCloseDate;
		protected TextBox fieldEditCloseDate;
		protected HtmlGenericControl spanCloseDateCalendarButton;
		protected TextBox fieldEditCloseTime;
		protected Label labelEditClosedBy;
		protected TextBox fieldEditClosedBy;
		protected TextBox fieldEditSolutionNotes;
		protected Label labelEditArticleNumber;
		protected TextBox fieldEditArticleNumber;
		protected Label labelEditArticleTitle;
		protected TextBox fieldEditArticleTitle;
		protected Button btnBrowse;
		protected Button btnDetails;
		protected TextBox fieldEditSubject;
		protected Label labelEditBillingType;
		protected DropDownList fieldEditBillingType;
		protected Label labelEditBillableTime;
		protected TextBox fieldEditBillableTime;
		protected Label labelEditBillingRate;
		protected TextBox fieldEditBillingRate;
		protected Label labelEditCaseFee;
		protected TextBox fieldEditCaseFee;
		protected Panel panelEditResBil;
		protected Panel panelResBil;

		#endregion

		#region Fields

		private StrResourceMgr m_StrResMgr;
		private CSCase CurrentCase;
		/// <summary>
		/// Counter appended to generated key-field element ids, so two rows for the same field name
		/// still get distinct ids; it is incremented on every use.
		/// </summary>
		private int randomX;
		/// <summary>
		/// Solution note of the user's default case entry, set only when GlobalSetup prepares an
		/// unsaved case; ResBil_Edit shows it while the case has no record id.
		/// </summary>
		private string sDefaultSolutionNote;
		private Article CurrentCaseArticle;
		/// <summary>
		/// Session key under which the case's UDF definition list is cached, derived from the case
		/// key; sysUdfDefListSessionID is the same key with "_sys" appended.
		/// </summary>
		private string UDFSessionID;
		private string sysUdfDefListSessionID;
		/// <summary>
		/// User and system UDF definition lists loaded by PrepareUdfLists; the system list supplies
		/// the product and category values shown and saved by this tab.
		/// </summary>
		private UdfDefinitionList udfDefList;
		private UdfDefinitionList sysUdfDefList;
		private UdfAccess eUdfAccess;
		private DetailFieldAccess dfUdfAccess;
		private UserAccess userAccess;
		private AbEntryAccess abEntryAccess;
		private OptionAccess optAccess;
		/// <summary>
		/// Reader bound to UDFSessionID; created in GlobalSetup and used by PrepareUdfLists to load
		/// both definition lists.
		/// </summary>
		private DBRead dbRead;

		#endregion

		#region Properties

		/// <summary>
		/// Casts Context.Profile; an InvalidCastException results if the configured profile is of
		/// another type.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return ((ASP.global_asax)(Context.ApplicationInstance));
			}
		}
		#endregion

		#region Evironment

		/// <summary>
		/// Called from OnInit before any handler is wired. Session must already hold
		/// "StringResourceManager", otherwise the first GetString call throws
		/// NullReferenceException.
		/// </summary>
		private void SetInterfaceStrings ()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			interfaceStringCaseDescription = m_StrResMgr.GetString(-1, "GEN_CS_CASE_DESCRIPTION");
			interfaceStringKeyFldFor = m_StrResMgr.GetString(-1, "FLD_CS_KEY_FLD_FOR");
			interfaceStringCaseDetails = m_StrResMgr.GetString(-1, "GEN_CS_CASE_DETAILS");
			interfaceStringCaseClosureInfo = m_StrResMgr.GetString(-1, "GEN_CS_CASE_CLOSURE_INFO");
			interfaceStringSolutionNotes = m_StrResMgr.GetString(-1, "GEN_CS_SOLUTION_NOTES");
			// Without the knowledge-base edition, the KB header and table are hidden instead of
			// captioned.
			if (Editions.isKnowledgeBaseAvailable(Session) == true)
			{
				interfaceStringRelatedKBArt = m_StrResMgr.GetString(-1, "GEN_CS_RELATED_KB_ART");
			}
			else
			{
				headerKB.Visible = false;
				tblKB.Visible = false;
			}
			interfaceStringBilling = m_StrResMgr.GetString(-1, "GEN_CS_BILLING");
			
			btnSubTabBI.Text = m_StrResMgr.GetString(-1, "GEN_CS_BASIC_INFO");
			btnSubTabUDFs.Text = m_StrResMgr.GetString(-1, "GEN_CS_UDF_FLD");
			btnSubTabActivities.Text = m_StrResMgr.GetString(-1, "GEN_CS_ACT");
			// The resource text is HTML-decoded because the button's Text is encoded again when
			// rendered, which would otherwise show entities literally.
			btnResBil.Text = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_CS_SOLU_INFO_BILLING"));
			btnBrowse.Text = m_StrResMgr.GetString(-1, "GEN_CS_BROWSE");
			btnDetails.Text = m_StrResMgr.GetString(-1, "GEN_CS_DETAIL");

			// Runs after every string is assigned, so any binding expressions in the control's
			// markup see the final values.
			this.DataBind();
		}

		/// <summary>
		/// Runs on every request. It re-reads the string manager and emits script variables naming
		/// the client IDs of controls the page's JavaScript works with; postbacks skip
		/// RefreshContent and rely on event handlers and DoAction instead.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			
			// Each literal declares a global JavaScript variable holding a control's ClientID,
			// because naming containers make the rendered id differ from the server-side name.
			ScriptPlaceHolder.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var followUpByField=\""+fieldEditFollowUpBy.ClientID+"\"</script>"));
			ScriptPlaceHolder.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var CloseDateField=\""+fieldEditCloseDate.ClientID+"\"</script>"));
			ScriptPlaceHolder.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var ClosedByField=\""+fieldEditClosedBy.ClientID+"\"</script>"));
			ScriptPlaceHolder.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var CaseFeeField=\""+fieldEditCaseFee.ClientID+"\"</script>"));
			ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(NumberOfKUDFsToShow)));
			ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(NewStatus)));
			ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(UdfCollectionCodeHolder)));
			ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldDescription)));
			ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldEditDescription)));
			ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldEditArticleNumber)));
			ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldEditArticleTitle)));
			ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldEditProduct)));
			ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(fieldEditCategory)));
			ScriptPlaceHolder.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(btnDetails)));

			// A dialog with no entry, or an entry without a CaseId, holds an unsaved case, so the
			// close button's handler is replaced by the ConfirmClose prompt.
			if (TabDialog.CurrentEntry == null || TabDialog.CurrentEntry.CaseId.Value.Length == 0)
			{
				//Close Dialog delete draft (additional event for close button on first tab only)
				TabDialog.ClearCloseButtonOnClick();
				string script = "return ConfirmClose();";
				TabDialog.SetCloseButtonOnClick(script, "save");
			}

			if (!IsPostBack)
			{
				RefreshContent();
			}
		}

		private bool GlobalSetupIsDone = false;

		/// <summary>
		/// This function should be called in all functions that uses object variables.
		/// It runs only once per request.
		/// </summary>
		private void GlobalSetup ()
		{
			// The flag is set before any work is done. If setup throws or returns early, as in the
			// private-contact case below, later calls in the same request do nothing and leave
			// CurrentCase and the access objects as they were.
			if(GlobalSetupIsDone == true)
				return;
			GlobalSetupIsDone = true;

			// Make sure the tabbed dialog is not in AddMode
			if (TabDialog.Mode == MaxTabbedDialogMode.Add)
				TabDialog.Mode = MaxTabbedDialogMode.View;
			// Starts from the dialog's entry; the branch below replaces it for unsaved cases.
			CurrentCase = TabDialog.CurrentEntry;
			eUdfAccess = TabDialog.Master.CreateUdfAccess (TabDialog.LoginString);
			
			Trace.Write("eUdfAccess created");
			
			dfUdfAccess = TabDialog.Master.CreateDetailFieldAccess (TabDialog.LoginString);
			
			Trace.Write("dfUdfAccess created");

			eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(Page));

			optAccess = TabDialog.Master.CreateOptionAccess (TabDialog.LoginString);
			// The option access is given the sorted user list cached in Session and writes its
			// current list back, so later requests in the session can reuse it.
			optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
			
			Trace.Write("optAccess created");

			userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);

			Trace.Write("userAccess created");
			
			abEntryAccess= TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);
			
			Trace.Write("abEntryAccess created");

			// No entry, or one without a CaseId, means the case is not yet in the database.
			// Reading mode edits the user's default case template itself, a previous entry key
			// creates a new case under that parent, and any other situation throws
			// UnavailableEntryException.
			if (CurrentCase == null || CurrentCase.CaseId.Value.Length == 0)
			{
				// If we are in "add mode" or have a null case, virgin creation mode....

				Data.DefaultCSCaseEntry _DefaultCSCaseEntry = TabDialog.cscaseAccess.ReadDefaultCSCaseEntry(TabDialog.CurrentUser.Key);
				// Captured only here; ResBil_Edit later uses it as the initial solution note for
				// an unsaved case.
				sDefaultSolutionNote = GetSolutionNote(_DefaultCSCaseEntry);

				if (TabDialog.CurrentNewEntryMode == MaxTabbedCaseDialogNewEntryMode.Reading)
				{
					// Remember... here we copy the _DefaultCSCaseEntry into CurrentCase...
					CurrentCase = _DefaultCSCaseEntry;
				}
				else if (TabDialog.PreviousEntryKey != "" && TabDialog.PreviousEntryKey != null)
				{
					// Check if new or copied case/incident

					// If the parent is a contact, determine if it's private or not
					if (ObjectType.GetObjectType(TabDialog.PreviousEntryKey) == 11)
					{
						if( CheckIfContactsParentPublic(TabDialog.PreviousEntryKey) == false)
							return;	// We can't go any further without a public parent, the search listing will just need to refresh.
					}
					
					// The new case is seeded from the default entry and tied to the parent key
					// through cscaseAccess.
					CurrentCase = new Data.CSCase(TabDialog.PreviousEntryKey, _DefaultCSCaseEntry, TabDialog.cscaseAccess);
					CurrentCase.SetFieldLabels();
					if (TabDialog.ParentContactKey != string.Empty && TabDialog.ParentContactKey != null)
					{
						// If this is a sub-case, then set the parent as the contact
						CurrentCase.ContactKey.Value = TabDialog.ParentContactKey;
					}

					if (CurrentCase.DeadlineDate.ToString().Length == 0)
					{
						//It's a brand new case so we need to set the deadline date
                        CurrentCase.DeadlineDate.Value = TabDialog.cscaseAccess.GenerateDeadlineDateByResponseTimePreference();
					}

					// When the query string has fromEmail=1, the subject and body come from the
					// Session values EmailSubject and EmailBody. "&nbsp;" becomes a space, and the
					// body loses leading and trailing CR, LF, tab and space characters.
					string FromEmail = Request["fromEmail"];
					if( (FromEmail != null || FromEmail != "") && FromEmail == "1") 
					{
						if (Session["EmailSubject"] != null) 
						{
							//Set Subject
							CurrentCase.Subject.Value = (MaxData.TrimLongString(Session["EmailSubject"].ToString(), CurrentCase.Subject.MaximumCharacters -3)).Replace("&nbsp;" ," " ); //-3 becourse there are '...' that mean that subject is trimmed
						}

						if (Session["EmailBody"] != null) 
						{
							string strCaseDescription = (MaxData.TrimLongString(Session["EmailBody"].ToString(), CurrentCase.Description.MaximumCharacters - 3)).Replace("&nbsp;" ," " ); //-3 becourse there are '...' that mean that body is trimmed.
							CurrentCase.Description.Value = strCaseDescription.Trim("\r\n\t ".ToCharArray()); 
						}
					}
				}
				else
				{
					throw new UnavailableEntryException();
				}

				// Recomputes which fields are mandatory for the case object now in place.
				TabDialog.cscaseAccess.RefreshMandatoryFieldProperty(CurrentCase);
				fieldEditDefaultSubject.Visible = true;			// default the subject to visible
				fieldEditSubject.Visible = false;				// default the free text subject to invisible

				if (CurrentCase != null)
				{
					// Keeps the dialog's entry key in step with the case object just chosen.
					TabDialog.CurrentEntryKey = CurrentCase.Key;
				}

			}
			// Any path that ends without a case object stops setup with UnavailableEntryException.
			if (CurrentCase == null)
			{
				throw new UnavailableEntryException();
			}
			
			// The linked knowledge-base article is read only when the case names one;
			// ReadCaseArticle yields null if the lookup fails or finds nothing.
			if (CurrentCase.ArticleNumber.Value != string.Empty)
			{
				CurrentCaseArticle = ReadCaseArticle(CurrentCase.ArticleNumber.Value);
				
				Trace.Write("Article have been read");
			}
			
			// The UDF session keys derive from the case key, and dbRead is bound to them.
			UDFSessionID = Valraria.Employee.Dialogs.UDF.UDFSessionID.DefineUDFSessionID (CurrentCase.Key);
			sysUdfDefListSessionID = UDFSessionID + "_sys";
			
			dbRead = new DBRead (this, TabDialog.Master, TabDialog.LoginString, UDFSessionID);
			
			Trace.Write("dbRead created");

			Session["currentEntryKey"] = TabDialog.CurrentEntryKey;//For the save activity operation
			// The view and edit panel pairs are toggled by the dialog mode.
			panelViewBasicInfo.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
			panelViewResBil.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
			panelEditBasicInfo.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit);
			panelEditResBil.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit);

			// SecurityAccess needs CurrentCase and also sets IsDefaultCSEntry, which later
			// rendering and saving read.
			SecurityAccess();
			
			Trace.Write("SecurityAccess done");
		}

		/// <summary>
		/// An Edit button is always enable, after the user has clicked on edit button then disable it.
		/// </summary>
		private void SecurityAccess()
		{
			// The edit button starts enabled and is disabled only in View mode for users without
			// CustomerServiceModify.
			TabDialog.EnableEditButton();
			
			if ( ( TabDialog.Mode == MaxTabbedDialogMode.View 
				 ) &&
				 ( !TabDialog.CurrentUser.Rights.CustomerServiceModify.Value 
				 ) 
			   )
			{
				TabDialog.DisableEditButton();
			}
			else if (TabDialog.Mode == MaxTabbedDialogMode.Edit)
			{
				// In Edit mode, saving is allowed for an existing case only with the modify right,
				// and for a new case (empty CaseId) only with the insert right.
				TabDialog.EnableSaveButton();

				if (!TabDialog.CurrentUser.Rights.CustomerServiceModify.Value && !IsInsertMode())
				{
					TabDialog.DisableSaveButton();
				}

				if (!TabDialog.CurrentUser.Rights.CustomerServiceInsert.Value && IsInsertMode())
				{
					TabDialog.DisableSaveButton();
				}
			}

			btnSubTabUDFs.Enabled = TabDialog.CurrentUser.Rights.UdfRead.Value;
			
			// Identified by runtime type name: the defaults template is a DefaultCSCaseEntry
			// rather than a regular case.
			IsDefaultCSEntry = (CurrentCase.GetType().Name == "DefaultCSCaseEntry");
			// Activities need a saved case, so this sub-tab is enabled only when CaseId is set and
			// the case is not the defaults template.
			btnSubTabActivities.Enabled = ((CurrentCase.CaseId.Value.Length > 0) && !IsDefaultCSEntry);
		}

		/// <summary>
		/// True when the case has no CaseId yet; throws when no case is loaded instead of returning
		/// a value.
		/// </summary>
		private bool IsInsertMode()
		{
			if (null != CurrentCase)
			{
				return (0 == CurrentCase.CaseId.Value.Length);
			}
			else
			{
				throw new Exception("CurrentCase object is null.");
			}
		}

		/// <summary>
		/// Rebuilds all panels from CurrentCase on the first load and whenever DoAction gets an
		/// action it does not handle. GlobalSetup must come first, and PrepareUdfLists must precede
		/// the builders because they read sysUdfDefList. UdfCollectionCodeHolder is filled last so
		/// it holds every _auc call the builders add.
		/// </summary>
		public override void RefreshContent ()
		{
			Trace.Write("RefreshContent start point...");
			base.RefreshContent ();
			Trace.Write("Global setup start point...");
			
			GlobalSetup();
			
			//NB. Some basic info (like Contact name) are read at the DBRead class.
			//If we are not on the View mode and the record is new on the database
			//then we have to skip this check; because the database doesn't contain
			//the record we have (a new empty one).
			
			if (CurrentCase == null)
				return;
			
			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();
			
			Trace.Write("Global setup done...");
			
			// Evaluated as (case exists and has no CreationDate) or View mode. An unsaved case in
			// Edit mode gives true because CreationDate is empty; a saved case in Edit mode gives
			// false, so ClearAdditionalUdfLists is skipped.
			bool forceRead =(CurrentCase!=null && CurrentCase.CreationDate.Value=="" || TabDialog.Mode == MaxTabbedDialogMode.View);
			PrepareUdfLists (forceRead);

			Trace.Write("UDFs prepared...");
			
			FillKeyFieldDropdown();
			
			Trace.Write("FillKeyFieldDropdown done...");
			
			// Both the view and the edit builders always run; the panels toggled in GlobalSetup
			// decide which output is shown.
			BasicInfo_View();

			Trace.Write("BasicInfo_View done...");

			ResBil_View();
			
			Trace.Write("ResBil_View done...");
			
			BasicInfo_Edit();
			
			Trace.Write("BasicInfo_Edit done...");

			ResBil_Edit();
			
			Trace.Write("ResBil_Edit done...");

			UDFsTab();
			
			Trace.Write("UDFsTab done...");

			ActivitiesTab();
			
			Trace.Write("ActivitiesTab done...");
			UdfCollectionCodeHolder.Value = g_sUdfClientCode;

			// Security
			if( ( TabDialog.Mode == MaxTabbedDialogMode.View 
				) &&
				( !TabDialog.CurrentUser.Rights.CustomerServiceModify.Value 
				)
			  )
			{
				TabDialog.DisableEditButton();
			}
		}

		/// <summary>
		/// Loads the user and system UDF definition lists through dbRead. With forceRead, the
		/// additional lists are cleared first. For a new case in Insertion mode with forceRead,
		/// both lists are then filled with the current user's default case values; with no case,
		/// lists for an empty key are read without forcing.
		/// </summary>
		private void PrepareUdfLists (bool forceRead)
		{
			if (forceRead == true)
			{
				ClearAdditionalUdfLists ();
			}
			
			if (CurrentCase != null)
			{
				Trace.Write("UDF read prepared...");
				
				udfDefList = dbRead.GetUdfDefList (CurrentCase.Key, true, forceRead);

				Trace.Write("UDFs have been read...");
				
				sysUdfDefList = dbRead.GetSysUdfDefList (CurrentCase.Key, true, forceRead);

				Trace.Write("System UDFs have been read...");
				
				if (TabDialog.CurrentNewEntryMode == MaxTabbedCaseDialogNewEntryMode.Insertion && forceRead == true)
				{
					// Set the UDFs to the default entry
					eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(Page));
					eUdfAccess.LoadCurrentUserDefaultCSCaseEntryValues (ref udfDefList);
					dfUdfAccess.LoadCurrentUserDefaultCSCaseEntryValues(ref sysUdfDefList);
				}
			}
			else
			{
				udfDefList    = dbRead.GetUdfDefList ("", true, false);
				sysUdfDefList = dbRead.GetSysUdfDefList ("", true, false);
			}
		}

		/// <summary>
		/// Binds the view and edit key-field-list dropdowns to the same option list and preselects
		/// the list stored in user settings. The defaults template has no key fields, so for it the
		/// edit dropdown and its label are hidden and nothing is bound.
		/// </summary>
		private void FillKeyFieldDropdown ()
		{
			if (IsDefaultCSEntry == true)
			{
				ddEditKeyFields.Visible = false;
				lblEditKeyFieldsLabel.Visible = false;
				return;
			}
			
			OptionList oListKeyField = TabDialog.cscaseAccess.ReadKeyFieldListList (CurrentCase);
			
			MaxData.BindOptionList(ddKeyFields, oListKeyField);
			MaxData.BindOptionList(ddEditKeyFields, oListKeyField);
			
			string _sLastSelectedKeyFieldList = null;
			
			if (_sLastSelectedKeyFieldList == null)
			{
				_sLastSelectedKeyFieldList = TabDialog.cscaseAccess.ReadKeyFieldSettings();	// Read from ISettingsAccess - UserSettings
			}
			
			// A missing or empty setting leaves the dropdowns on their first item; a found setting
			// is also copied into Session["LastSelectedKeyFieldList"].
			if (_sLastSelectedKeyFieldList != null && _sLastSelectedKeyFieldList != string.Empty)
			{
				Session["LastSelectedKeyFieldList"] = _sLastSelectedKeyFieldList;

				try
				{	// The current layout may not contain the last selected key field list
					// FindByValue returns null for a missing value, and setting SelectedValue to
					// an unknown value throws; the empty catch absorbs both and keeps the default
					// selection.
					ListItem _li = ddKeyFields.Items.FindByValue (_sLastSelectedKeyFieldList);
					_li.Selected = true;
					ddEditKeyFields.SelectedValue = _sLastSelectedKeyFieldList;
				}
				catch
				{
				}
			}
			
			User _oCurrentUser = (User) Session["loggedInUser"];

			// The last argument to HideEmptyDropDownList is true when the logged-in user lacks the
			// UdfRead right.
			MaxContentControl.HideEmptyDropDownList (m_StrResMgr.GetString(-1,"FLD_CS_KEY_FLD_FOR"), lblKeyFieldsLabel, ddKeyFields, (!_oCurrentUser.Rights.UdfRead.Value));
			MaxContentControl.HideEmptyDropDownList (m_StrResMgr.GetString(-1,"FLD_CS_KEY_FLD_FOR"), lblEditKeyFieldsLabel, ddEditKeyFields, (!_oCurrentUser.Rights.UdfRead.Value));
		}

		/// <summary>
		/// Works only in View mode. Renders the fields of the selected key-field list as an HTML
		/// table in labelKeyFields, taking each value from the cached UDF lists. An empty list sets
		/// the label to an empty string, and any exception is swallowed, leaving the label as it
		/// was.
		/// </summary>
		private void KeyFields_View ()
		{
			if (IsDefaultCSEntry == true)
				return;
			
			if (TabDialog.Mode != MaxTabbedDialogMode.View)
				return;

			string sKeyFields = "";
			
			UdfDefinitionList udfDlist = null;

			eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(Page));
			
			try
			{
				udfDlist = eUdfAccess.ReadKeyFieldList (ddKeyFields.SelectedValue);
				
				if (udfDlist.Count > 0)
				{
					sKeyFields = @"<table width=""100%"">";
					
					foreach (UdfDefinition def in udfDlist)
					{
						sKeyFields += KeyFieldLine(def, GetUDFValueFromSession(def));
					}

					sKeyFields += @"</table>";
				}

				labelKeyFields.Text = sKeyFields;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Edit-mode counterpart of KeyFields_View. Fills the kudf slots in list order, binding the
		/// label, textbox and picker button of each definition, and writes the number filled to
		/// NumberOfKUDFsToShow for the client script.
		/// </summary>
		private void KeyFields_Edit ()
		{
			if (IsDefaultCSEntry == true)
				return;
			
			if (TabDialog.Mode == MaxTabbedDialogMode.View)
				return;
			
			panelKeyFieldsEdit.Visible = true;

			UdfDefinitionList udfDlist = null;

			eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(Page));
			
			// Clear control values first because read will not always set them

			for (int s = 0; s < 8; s++)
			{
				// Each slot is reset to a single space and loses its onclick and onfocus handlers,
				// so handlers bound for a previously selected list do not survive.
				Label oKudfLabel = (Label) panelKeyFieldsEdit.FindControl("kudfLabel" + s);
				TextBox oKudfField = (TextBox) panelKeyFieldsEdit.FindControl("kudf" + s + "fld");
				Button oKudfFieldButton = (Button) panelKeyFieldsEdit.FindControl("kudf" + s + "btn");

				oKudfLabel.Text = " ";
				oKudfLabel.Attributes.Remove("onclick");
				oKudfField.Text = " ";
				oKudfField.Attributes.Remove("onfocus");
			}

			int u = 0;			// Used to count the KUDFs that are visible

			try
			{
				// An exception here or while binding leaves the slots already filled in place, and
				// u counts only those.
				udfDlist = eUdfAccess.ReadKeyFieldList (ddEditKeyFields.SelectedValue);

				if (udfDlist.Count > 0)
				{
					foreach (UdfDefinition def in udfDlist)
					{
						Label oKudfLabel = (Label) panelKeyFieldsEdit.FindControl("kudfLabel" + u);
						TextBox oKudfField = (TextBox) panelKeyFieldsEdit.FindControl("kudf" + u + "fld");
						Button oKudfFieldButton = (Button) panelKeyFieldsEdit.FindControl("kudf" + u + "btn");

						// Wraps the definition so that BindField sees the display value taken from
						// the cached UDF lists.
						MyUdf myudfKeyField = new MyUdf(def);
						myudfKeyField.DisplayValue = GetUDFValueFromSession(def);

						BindField (oKudfLabel, oKudfField, myudfKeyField);

						FlattenUDFControl (oKudfLabel, oKudfField, oKudfFieldButton, def);

						oKudfLabel.Visible = true;
						oKudfField.Visible = true;
						oKudfFieldButton.Visible = true;

						u ++;
					}
				}
			}
			catch (Exception)
			{
			}

			NumberOfKUDFsToShow.Value = u.ToString();
		}

		/// <summary>
		/// Format a Mxfield for dispaly in the key fields output
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		private string KeyFieldLine (Valraria.Data.MxField field)
		{
			return KeyFieldLine(field, field.ToFriendlyString(Valraria.Employee.MaxData.GetPortalCultureString(Page)));
		}

		/// <summary>
		/// Takes prebuilt markup: the tag code goes in unencoded, while the label is encoded and
		/// gets a red asterisk when the field is mandatory. checked="checked" is shortened to the
		/// bare checked attribute.
		/// </summary>
		private string KeyFieldLine (Valraria.Data.MxField field, HtmlTag tag)
		{
			if (field == null)
				return "";
			
			string fieldLabel = (Server.HtmlEncode(field.FieldLabel));

			if (field.Mandatory == true)
			{
				fieldLabel += "<sup><font color=red>*</font></sup>";
			}
			fieldLabel += ":";
			string tagCode = tag.Code.Replace("checked=\"checked\"", "checked");
			return "<tr><td class=fieldLabel style=\"overflow:hidden\">" + fieldLabel + "</td><td class=fieldValue style=\"overflow:hidden\">" + tagCode + "</td></tr>";
		}

		/// <summary>
		/// Encodes both label and value; the value cell gets no id, unlike the rows built by the
		/// UdfDefinition overloads.
		/// </summary>
		private string KeyFieldLine (Valraria.Data.MxField field, string valueToDisplay)
		{
			if (field == null)
				return "";
		
			string fieldLabel = (Server.HtmlEncode(field.FieldLabel) + ":");
			string value = Server.HtmlEncode(valueToDisplay);
			return "<tr><td class=fieldLabel>" + fieldLabel + "</td><td class=fieldValue>" + value + "</td></tr>";
		}

		private string KeyFieldLine (string fieldLabel, string valueToDisplay)
		{
			string fieldLabelTxt = (Server.HtmlEncode(fieldLabel));
			string value = Server.HtmlEncode(valueToDisplay);
			return "<tr><td class=fieldLabel>" + fieldLabelTxt + "</td><td class=fieldValue>" + value + "</td></tr>";
		}

		/// <summary>
		/// Builds a row for a UDF definition. The value is the field's friendly string, or empty
		/// when the definition has no field, and the value cell gets a generated id registered
		/// through AddUdfClientCode. Example: FieldName "Serial No" with randomX at 3 gives the id
		/// "kudfviewFldSerial_No3".
		/// </summary>
		private string KeyFieldLine (UdfDefinition def)
		{
			string val = "";
			string id = "";
			string me = "";

			if (def == null)
				return "";

			me = (Server.HtmlEncode(def.FieldName) + ":");

			MxField oField = def.Field;

			if (oField != null) 
				val = (Server.HtmlEncode(oField.ToFriendlyString(Valraria.Employee.MaxData.GetPortalCultureString(Page))));
			
			id = "kudfviewFld" + def.FieldName + randomX ++;
			id = Server.UrlEncode(id.Replace(" ", "_"));
			AddUdfClientCode(def.Key, id);
			
			return "<tr><td class=fieldLabel>" + me + "</td><td class=fieldValue id=\"" + id + "\">" + val + "</td></tr>";
		}

		/// <summary>
		/// Used by KeyFields_View with a value that is already resolved. Here the field name is
		/// HTML-encoded before it goes into the id, and UrlEncode then %-escapes any remaining
		/// special characters.
		/// </summary>
		private string KeyFieldLine (UdfDefinition def, string valueToDisplay)
		{
			string id = "";
			string me = "";

			if (def == null)
				return "";

			me = (Server.HtmlEncode(def.FieldName) + ":");

			MxField oField = def.Field;

			id = "kudfviewFld" + (Server.HtmlEncode(def.FieldName)) + (randomX ++);
			id = Server.UrlEncode(id.Replace(" ", "_"));
			AddUdfClientCode(def.Key, id);
			
			return "<tr><td class=fieldLabel>" + me + "</td><td class=fieldValue id=\"" + id + "\">" + Server.HtmlEncode(valueToDisplay) + "</td></tr>";
		}
		
		/// <summary>
		/// Makes a key-field textbox look like plain text until it is focused. The "..." picker
		/// button is hidden by inline style and revealed by the client showUdfBtn function. The
		/// button opens the simple picker when DataType is nonzero or the definition is
		/// single-select, otherwise the table picker, both targeting this textbox, and the textbox
		/// is registered through AddUdfClientCode. A null definition leaves the button without an
		/// onclick handler.
		/// </summary>
		private void FlattenUDFControl (Label kudfLabel, TextBox kudfField, Button kudfFieldButton, Valraria.Data.UdfDefinition definition)
		{
			kudfFieldButton.CssClass = "button";
			kudfFieldButton.Width = Unit.Pixel(20);
			kudfFieldButton.Height = Unit.Pixel(18);
			kudfFieldButton.Text ="...";
			kudfFieldButton.Attributes.Add("style","display:none");

			string onclick = "";

			if (definition != null)
			{
				if (definition.DataType != 0
					||
					definition.SingleSelect == true)
				{
					onclick = @"return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentCase.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID  + "');";
				}
				else
				{
					onclick = @"return ShowTableUDFValue('" + Server.UrlEncode(CurrentCase.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');";
				}

				AddUdfClientCode(definition.Key, kudfField.ClientID);
				kudfFieldButton.Attributes.Add("onclick", onclick);
			}

			kudfField.Width = Unit.Pixel(165);
			kudfField.Attributes.Add("onfocus", @"return showUdfBtn('" + kudfField.ClientID + @"','" + kudfFieldButton.ClientID + @"');");
			kudfField.Attributes.Add("style","border:none;background:white;cursor:hand;");

			// The label reuses the textbox's onfocus script, so clicking the caption reveals the
			// button as well.
			kudfLabel.Attributes.Add("onclick", kudfField.Attributes["onfocus"]);
			kudfLabel.ToolTip = kudfLabel.Text;
		}

		/// <summary>
		/// Fills the view panel: encoded labels and values for the top fields, the key-field table,
		/// and a details table covering queue, type, reason, origin, follow-up date, status, owner,
		/// assignee, priority and severity.
		/// </summary>
		private void BasicInfo_View ()
		{
			#region Company
			
			labelCompany.Text = Server.HtmlEncode (CurrentCase.ParentName.FieldLabel) + ":";
			fieldCompany.Text = Server.HtmlEncode(CurrentCase.ParentName.Value);
			
			#endregion
			
			#region Contact

			labelContact.Text = Server.HtmlEncode (CurrentCase.ContactName.FieldLabel) + ":";
			if (CurrentCase.ContactName.Value != "")
			{
				fieldContact.Text = Server.HtmlEncode(CurrentCase.ContactName.Value);
			}
			else
			{
				fieldContact.Text = m_StrResMgr.GetString(-1,"FLD_CS_UNASSIGNED"); // This label is not bolded
			}
			#endregion

			#region Case Number
			labelNumber.Text = Server.HtmlEncode (CurrentCase.CaseNumber.FieldLabel) + ": ";
			fieldNumber.Text = CurrentCase.CaseNumber.Value;
			#endregion

			#region Elapsed Time
			labelElapsedTime.Text = Server.HtmlEncode (CurrentCase.ElapsedTime.FieldLabel) + ": ";
			fieldElapsedTime.Text = CurrentCase.ElapsedTime.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			#endregion

			#region Product
			// Product and category come from the system UDF list rather than the case fields;
			// values longer than 40 characters are trimmed and the full text goes into the
			// tooltip.
			MyUdf prodField = UdfManager.GetMyUdfByID (sysUdfDefList, 60028);
			
			labelProduct.Text = Server.HtmlEncode (CurrentCase.Product.FieldLabel) + ":";
			fieldProduct.Text = Server.HtmlEncode(MaxData.TrimLongString(prodField.DisplayValue, 40));
			fieldProduct.ToolTip = prodField.DisplayValue;
			#endregion

			#region Category
			MyUdf catField = UdfManager.GetMyUdfByID (sysUdfDefList, 60025);

			labelCategory.Text = Server.HtmlEncode (CurrentCase.Category.FieldLabel) + ":";
			fieldCategory.Text = Server.HtmlEncode(MaxData.TrimLongString(catField.DisplayValue, 40));
			fieldCategory.ToolTip = catField.DisplayValue;
			#endregion

			#region Subject
			labelSubject.Text = Server.HtmlEncode (CurrentCase.Subject.FieldLabel) + ": ";
			fieldSubject.Text = Server.HtmlEncode(MaxData.TrimLongString(CurrentCase.Subject.Value, 80));
			fieldSubject.ToolTip = CurrentCase.Subject.Value;
			#endregion
			
			labelDescription.Text = Server.HtmlEncode (CurrentCase.Description.FieldLabel) + ":";
			// Encoding happens before CRLF is replaced with <br>, so only the inserted breaks act
			// as markup.
			fieldDescription.Text = Server.HtmlEncode(CurrentCase.Description.Value).Replace ("\r\n", "<br>");
			fieldDescription.ToolTip = MaxData.TrimLongString(CurrentCase.Description.Value, 500);

			KeyFields_View ();

			string follow = "";
			// A deadline that cannot be parsed shows as blank instead of failing the render; date
			// and time use the current thread culture's short formats.
			if (CurrentCase.DeadlineDate.Value.Length > 0)
			{
				try
				{
					DateTime dtFollow = System.DateTime.Parse(CurrentCase.DeadlineDate.Value);
					follow = dtFollow.ToShortDateString() + " " + dtFollow.ToShortTimeString();
				}
				catch (Exception)
				{
					follow = "";
				}
			}

			string detailsStr = @"<table width=""100%"">";
			detailsStr += string.Format(@"<tr><td>{0}:</td><td>{1}</td></tr>", CurrentCase.Queue.FieldLabel, Server.HtmlEncode(CurrentCase.QueueName.Value));
			detailsStr += string.Format(@"<tr><td>{0}:</td><td>{1}</td></tr>", CurrentCase.Type.FieldLabel, Server.HtmlEncode(CurrentCase.TypeName.Value));
			detailsStr += string.Format(@"<tr><td>{0}:</td><td>{1}</td></tr>", CurrentCase.Reason.FieldLabel, Server.HtmlEncode(CurrentCase.ReasonName.Value));
			detailsStr += string.Format(@"<tr><td>{0}:</td><td>{1}</td></tr>", CurrentCase.Origin.FieldLabel, Server.HtmlEncode(CurrentCase.OriginName.Value));
			detailsStr += string.Format(@"<tr><td>{0}:</td><td>{1}</td></tr>", CurrentCase.DeadlineDate.FieldLabel, follow);
			detailsStr += string.Format(@"<tr><td>{0}:</td><td>{1}</td></tr>", CurrentCase.Status.FieldLabel,	 	Server.HtmlEncode(CurrentCase.StatusName.ToFriendlyString(MaxData.GetPortalCultureString(Page))));
			// Owner and assignee values go through GetUserDisplayNameByKey before they are
			// encoded.
			detailsStr += string.Format(@"<tr><td>{0}:</td><td>{1}</td></tr>", CurrentCase.CaseOwner.FieldLabel,	 	Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(Page, userAccess, CurrentCase.CaseOwner.ToFriendlyString(MaxData.GetPortalCultureString(Page)))));
			detailsStr += string.Format(@"<tr><td>{0}:</td><td>{1}</td></tr>", CurrentCase.AssignedTo.FieldLabel,  	Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(Page, userAccess, CurrentCase.AssignedTo.ToFriendlyString(MaxData.GetPortalCultureString(Page)))));
			detailsStr += string.Format(@"<tr><td>{0}:</td><td>{1}</td></tr>", CurrentCase.Priority.FieldLabel,   	CurrentCase.PriorityName.ToFriendlyString(MaxData.GetPortalCultureString(Page)));
			detailsStr += string.Format(@"<tr><td>{0}:</td><td>{1}</td></tr>", CurrentCase.Severity.FieldLabel,	 	CurrentCase.SeverityName.ToFriendlyString(MaxData.GetPortalCultureString(Page)));
			detailsStr += @"</table>";
			
			labelCaseDetails.Text = detailsStr;
		}

		/// <summary>
		/// Fills the edit panel. It registers the showUdfBtn script, looks up missing company and
		/// contact names in the address book, wires the contact, product and category pickers,
		/// binds each dropdown through BindList and fills the key-field slots. IsDefaultCSEntry
		/// must already be set by SecurityAccess, because the status list and the mandatory marks
		/// depend on it.
		/// </summary>
		private void BasicInfo_Edit()
		{
			Trace.Write("Point 0");
			
			// Registered under the key "UdfScript", so repeated calls within one request emit the
			// script once. showUdfBtn hides the previously revealed button and restores its
			// textbox, then shows the new button and highlights its textbox; focusing the same
			// pair again does nothing.
			Page.RegisterClientScriptBlock ("UdfScript",
				@"
						<script language=""JavaScript"">
							var prevUdfBtn = null;
							var prevUdfTxt = null;

							function showUdfBtn ( tbxId, btnId )
							{
								var tbx = document.getElementById (tbxId);
								var btn = document.getElementById (btnId);

								debug(tbxId);
								debug(btnId);

								if ( prevUdfBtn == btn )
									return false;

								if ( prevUdfBtn != null )
									prevUdfBtn.style.display = ""none"";

								if ( prevUdfTxt != null )
								{
									prevUdfTxt.style.border=""none"";
									prevUdfTxt.style.backgroundColor=""white"";
								}

								prevUdfBtn = btn;
								prevUdfTxt = tbx;

								btn.style.display = """";

								tbx.style.border=""inset 1"";
								tbx.style.backgroundColor=""#e2f2ff"";
								
								return false;
							}
						</script>
					");
			
			#region Company

			labelEditCompany.Text = Server.HtmlEncode(CurrentCase.ParentName.FieldLabel) + ":";
			fieldEditCompany.Text = CurrentCase.ParentName.Value;
			// When the case carries no parent name, the parent address-book entry is read by key;
			// if nothing matches, the text stays empty.
			if (fieldEditCompany.Text == string.Empty)
			{
				if (CurrentCase.ParentKey != null && CurrentCase.ParentKey != string.Empty)
				{
					AbEntryList _entryList = abEntryAccess.ReadList(Search.KEY(CurrentCase.ParentKey));

					Trace.Write("Parent has been read");
					
					if (_entryList.Count > 0)
					{
						fieldEditCompany.Text = MaxData.getEntryName(_entryList.Item(0));
					}
				}
			}
			// The text is encoded before trimming, so entities such as &amp; count toward the 40
			// characters.
			fieldEditCompany.Text = MaxData.TrimLongString(Server.HtmlEncode(fieldEditCompany.Text), 40);	// Display at most 40 characters

			#endregion
			
			#region Contact
			labelEditContact.Text = Server.HtmlEncode (CurrentCase.ContactName.FieldLabel) + ":";
			fieldEditContact.Text = CurrentCase.ContactName.Value;

			MaxData.AllowDeleteOnly (fieldEditContact);

			// A contact key without a name is resolved by lookup; any exception during the lookup
			// clears both the displayed name and CurrentCase.ContactKey.
			if (fieldEditContact.Text == string.Empty)
			{
				if (CurrentCase.ContactKey.Value != null && CurrentCase.ContactKey.Value != string.Empty)
				{
					try
					{
						fieldEditContact.Text = MaxData.getEntryName((abEntryAccess.ReadList(Search.KEY(CurrentCase.ContactKey.Value))).Item(0));
						Trace.Write("Contact has been read");
					}
					catch(Exception)
					{
						fieldEditContact.Text = "";
						CurrentCase.ContactKey.Value = "";
					}
				}
			}
			SelectedContactKey.Value = CurrentCase.ContactKey.Value;
			// The client handler opens the contact picker scoped to the case's parent key. A
			// non-empty result is stored in SelectedContactKey and the click posts back to
			// btnEditContact_Click; an empty result cancels the postback.
			btnEditContact.Attributes.Add("onclick", 
				String.Format("if ( (cntKey=openContactIndividualPicker('{1}'))!='') {{GBI('{0}').value = cntKey;return true;}} return false;",
				/*0*/SelectedContactKey.ClientID,
				/*1*/Server.UrlEncode(CurrentCase.ParentKey)));
			#endregion
			
			#region Case Number

			labelEditCaseNumber.Text = Server.HtmlEncode (CurrentCase.CaseNumber.FieldLabel) + ": ";
			fieldEditCaseNumber.Text = CurrentCase.CaseNumber.Value;
			// An unsaved case has no number yet, so a localized pending text is shown instead.
			if (fieldEditCaseNumber.Text == string.Empty)
			{
				fieldEditCaseNumber.Text = m_StrResMgr.GetString(-1,"GEN_CS_PENDING");
			}
			#endregion

			#region Elapsed Time
			labelEditElapsedTime.Text = Server.HtmlEncode (CurrentCase.ElapsedTime.FieldLabel) + ": ";
			fieldEditElapsedTime.Text = CurrentCase.ElapsedTime.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			#endregion

			#region Product
			// Both definitions are fetched up front because the product picker also needs the
			// category definition and textbox.
			MyUdf prodField = UdfManager.GetMyUdfByID (sysUdfDefList, 60028);
			UdfDefinition udfProdDef = prodField.definition;
			MyUdf catField = UdfManager.GetMyUdfByID (sysUdfDefList, 60025);
			UdfDefinition udfCatDef = catField.definition;
			
			labelEditProduct.Text = Server.HtmlEncode (CurrentCase.Product.FieldLabel) + ": ";
			fieldEditProduct.Text = prodField.DisplayValue;
			AssignMasterUDFControls (fieldEditProduct, btnEditProduct, udfProdDef, fieldEditCategory, udfCatDef);
			#endregion

			#region Category
		
			labelEditCategory.Text = Server.HtmlEncode (CurrentCase.Category.FieldLabel) + ": ";
			fieldEditCategory.Text = catField.DisplayValue;
			AssignUDFControls (fieldEditCategory, btnEditCategory, udfCatDef);
			#endregion

			#region Subject
			
			labelEditSubject.Text = Server.HtmlEncode (CurrentCase.Subject.FieldLabel) + ": ";
			// The subject combo receives the current value and the subject option list; SaveCase
			// reads it unless the free-text subject box is visible.
			fieldEditDefaultSubject.Value = CurrentCase.Subject.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			MaxData.BindOptionList(fieldEditDefaultSubject, OptionListCache.ReadList(Page, optAccess, CurrentCase.Subject));
			#endregion
			
			Trace.Write("Point 10");
			
			labelEditDescription.Text = Server.HtmlEncode (CurrentCase.Description.FieldLabel) + ":";
			fieldEditDescription.Text = CurrentCase.Description.Value;
			
			Trace.Write("Pre-KeyFields done");

			KeyFields_Edit ();

			Trace.Write("KeyFields done");
			
			#region Queue
			
			labelEditQueue.Text = Server.HtmlEncode (CurrentCase.Queue.FieldLabel) + ":";
			BindList (fieldEditQueue, CurrentCase.Queue);

			#endregion

			#region Type
			
			labelEditType.Text = Server.HtmlEncode (CurrentCase.Type.FieldLabel) + ":";
			BindList (fieldEditType, CurrentCase.Type);

			#endregion

			#region Reason
			
			labelEditReason.Text = Server.HtmlEncode (CurrentCase.Reason.FieldLabel) + ":";
			BindList (fieldEditReason, CurrentCase.Reason);

			#endregion

			#region Origin
			
			labelEditOrigin.Text = Server.HtmlEncode (CurrentCase.Origin.FieldLabel) + ":";
			BindList (fieldEditOrigin, CurrentCase.Origin);

			#endregion

			#region Follow-Up by
			
			labelEditFollowUpBy.Text = Server.HtmlEncode (CurrentCase.DeadlineDate.FieldLabel) + ":";
			fieldEditFollowUpBy.Text = MaxData.ParseMxDateToDateTime(CurrentCase.DeadlineDate);
			#endregion

			#region Status
			
			labelEditStatus.Text = Server.HtmlEncode (CurrentCase.Status.FieldLabel) + ":";
			// The status list gets an extra empty item with value "0" only for the defaults
			// template; fieldReadOnlyStatus mirrors the resulting selection for users who may not
			// change the status.
			BindList (fieldEditStatus, CurrentCase.Status, IsDefaultCSEntry, "0");
			fieldReadOnlyStatus.Text = fieldEditStatus.SelectedItem.Text;
			ApplyOnStatusChangeCode (fieldEditStatus);

			#endregion

			#region Owner
			
			labelEditOwner.Text = Server.HtmlEncode (CurrentCase.CaseOwner.FieldLabel) + ":";
			BindList (fieldEditOwner, CurrentCase.CaseOwner);
			// Only customer-service managers may change the owner, and the CSS class follows the
			// enabled state.
			fieldEditOwner.Enabled = TabDialog.CurrentUser.Rights.CustomerServiceManager.Value;
			if(fieldEditOwner.Enabled)
				fieldEditOwner.CssClass = "toolbar_small_dd";
			else
				fieldEditOwner.CssClass = "toolbar_small_dd_disabled";

			#endregion

			#region Asigned to
			
			labelEditAssignedTo.Text = Server.HtmlEncode (CurrentCase.AssignedTo.FieldLabel)+":";
			// The assignee list always ends with an empty item valued "", which ValidateAssignment
			// and SaveCase's owner fallback compare against.
			BindList (fieldEditAssignedTo, MaxData.ReadCSManagersAndRepresentativesList(Page, TabDialog.cscaseAccess), CurrentCase.AssignedTo, true, "");
			fieldReadOnlyAssignedTo.Text = fieldEditAssignedTo.SelectedItem.Text;

			#endregion
			
			#region Priority
			
			labelEditPriority.Text = Server.HtmlEncode (CurrentCase.Priority.FieldLabel)+":";
			BindList (fieldEditPriority, CurrentCase.Priority);
			#endregion

			#region Severity

			labelEditSeverity.Text = Server.HtmlEncode (CurrentCase.Severity.FieldLabel)+":";
			BindList (fieldEditSeverity, CurrentCase.Severity);

			#endregion

			// Fields of the defaults template are never required, so no asterisks are added for
			// it.
			if (IsDefaultCSEntry == false)
			{
				MarkIfMandatory (labelEditContact, CurrentCase.ContactName);
				MarkIfMandatory (labelEditCaseNumber, CurrentCase.CaseNumber);
				MarkIfMandatory (labelEditElapsedTime, CurrentCase.ElapsedTime);
				MarkIfMandatory (labelEditProduct, CurrentCase.Product);
				MarkIfMandatory (labelEditCategory, CurrentCase.Category);
				MarkIfMandatory (labelEditSubject, CurrentCase.Subject);
				MarkIfMandatory (labelEditDescription, CurrentCase.Description);
				MarkIfMandatory (labelEditQueue, CurrentCase.Queue);
				MarkIfMandatory (labelEditType, CurrentCase.Type);
				MarkIfMandatory (labelEditReason, CurrentCase.Reason);
				MarkIfMandatory (labelEditOrigin, CurrentCase.Origin);
				MarkIfMandatory (labelEditFollowUpBy, CurrentCase.DeadlineDate);
				MarkIfMandatory (labelEditStatus, CurrentCase.Status);
				MarkIfMandatory (labelEditOwner, CurrentCase.CaseOwner);
				MarkIfMandatory (labelEditAssignedTo, CurrentCase.AssignedTo);
				MarkIfMandatory (labelEditPriority, CurrentCase.Priority);
				MarkIfMandatory (labelEditSeverity, CurrentCase.Severity);
			}
			
			// Runs last so it can hide the dropdowns just bound when the case marks them as not
			// modifiable.
			DisplayReadOnlyFieldsInEditMode();
		}

		/// <summary>
		/// Sets an onchange handler that builds a JavaScript array of the status values considered
		/// resolved and passes it, with the dropdown, to OnStatusChange. Example: values 5 and 7
		/// produce two statuses_array assignments, '5' and '7', before the OnStatusChange call.
		/// </summary>
		private void ApplyOnStatusChangeCode(DropDownList oDropdown)
		{
			OptionList oListStatus = MaxData.ReadStatusOptionListForResolve(Page, TabDialog.cscaseAccess);
			
			//Build an array from the status list
			string strCodeTemplate = "var statuses_array=new Array();";
			foreach (Option item in oListStatus)
			{
				strCodeTemplate += string.Format("statuses_array[statuses_array.length]='{0}';", item.FieldValue);
			}
			
			strCodeTemplate += "OnStatusChange ( this, statuses_array);";
			oDropdown.Attributes.Add("onchange", strCodeTemplate);
		}

		/// <summary>
		/// Appends a script that points the ifrUDFs iframe at UDFs_Contents.aspx, passing the
		/// blank-UDF flag, "edit" or "view", and the URL-encoded case key (empty when there is no
		/// case). Each call appends another literal, which is why DoAction calls it again after
		/// forcing Edit mode.
		/// </summary>
		private void UDFsTab()
		{
			GlobalSetup();
			
			string script = "<script language=javascript>var ifr = document.getElementById(\"ifrUDFs\"); if ( ifr ) ifr.src = \"{0}\"</script>";
			string src = "Tabs/UDFs_Contents.aspx?ShowBlank={0}&mode={1}&key={2}";

			string key = "";
			string mode_s = (TabDialog.Mode == MaxTabbedDialogMode.Edit) ? "edit" : "view";
			if (CurrentCase != null)
				key = Server.UrlEncode(CurrentCase.Key);

			src = string.Format(src, MaxData.ShowBlankUdfsFlag(Page), mode_s, key);
			script = string.Format(script, src);
			
			Controls.Add(new LiteralControl(script));
		}

		/// <summary>
		/// Uses the same pattern for the ifrActivs iframe and Activities.aspx, wrapping the script
		/// with SessionVars.ScriptEnclose.
		/// </summary>
		private void ActivitiesTab()
		{
			GlobalSetup();
	
			string script = SessionVars.ScriptEnclose("var ifr = document.getElementById(\"ifrActivs\"); if ( ifr ) ifr.src = \"{0}\";");
			string src = "Tabs/Activities.aspx?mode={0}&key={1}";

			string mode_s = (TabDialog.Mode == MaxTabbedDialogMode.Edit) ? "edit" : "view";
			string key = "";
			if (CurrentCase != null)
				key= Server.UrlEncode(CurrentCase.Key);

			src = string.Format(src, mode_s, key);
			
			script = string.Format(script, src);
			
			this.Controls.Add(new LiteralControl(script));

		}

		/// <summary>
		/// Fills the read-only closure, solution and billing labels. When an article was found,
		/// SetArticleTitle overwrites the article-number labels with the article's own number and
		/// sets its encoded title.
		/// </summary>
		private void ResBil_View()
		{
			GlobalSetup();

			labelCloseDate.Text = (Server.HtmlEncode(CurrentCase.ResolvedDate.FieldLabel)) + ":";
			fieldCloseDate.Text = MaxData.ParseMxDateToDateTime(CurrentCase.ResolvedDate);
			labelClosedBy.Text = (Server.HtmlEncode(CurrentCase.ResolvedBy.FieldLabel)) + ":";
			fieldClosedBy.Text = (Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(Page, userAccess, CurrentCase.ResolvedBy.Value)));
			labelNotes.Text = "";
			labelNotes.Text = GetSolutionNote(CurrentCase);
			labelArticleNumber.Text = (Server.HtmlEncode(CurrentCase.ArticleNumber.FieldLabel)) + ":";
			fieldArticleNumber.Text = CurrentCase.ArticleNumber.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			labelArticleTitle.Text = m_StrResMgr.GetString(-1,"GEN_CS_TITLE");
			SetArticleTitle(CurrentCaseArticle);
			labelBillingType.Text = (Server.HtmlEncode(CurrentCase.FeeType.FieldLabel)) + ":";
			fieldBillingType.Text = (Server.HtmlEncode(CurrentCase.FeeTypeName.ToFriendlyString(MaxData.GetPortalCultureString(Page))));
			labelBillableTime.Text = (Server.HtmlEncode(CurrentCase.BillableTime.FieldLabel)) + ":";
			fieldBillableTime.Text = CurrentCase.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			labelBillingRate.Text = (Server.HtmlEncode(CurrentCase.BillingRate.FieldLabel)) + ":";
			fieldBillingRate.Text = CurrentCase.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			labelCaseFee.Text = (Server.HtmlEncode(CurrentCase.Fee.FieldLabel)) + ":";
			fieldCaseFee.Text = CurrentCase.Fee.ToFriendlyString(MaxData.GetPortalCultureString(Page));
		}

		private void ResBil_Edit()
		{
			#region Case closure info Edit
			labelEditCloseDate.Text = (Server.HtmlEncode(CurrentCase.ResolvedDate.FieldLabel)) + ":";
			fieldEditCloseDate.Text = "";
			fieldEditCloseTime.Text = "";
			// Date and time parts are stored separately and reformatted to the current culture's
			// short formats; an empty part leaves its box blank.
			if (!string.IsNullOrEmpty(CurrentCase.ResolvedDate.DateValue))
				fieldEditCloseDate.Text = DateTime.Parse(CurrentCase.ResolvedDate.DateValue.ToString()).ToShortDateString();
			if (!string.IsNullOrEmpty(CurrentCase.ResolvedDate.TimeValue))
				fieldEditCloseTime.Text = DateTime.Parse(CurrentCase.ResolvedDate.TimeValue.ToString()).ToShortTimeString();

			labelEditClosedBy.Text = (Server.HtmlEncode(CurrentCase.ResolvedBy.FieldLabel)) + ":";
			fieldEditClosedBy.Text = MaxData.GetUserDisplayNameByKey(Page, userAccess, CurrentCase.ResolvedBy.Value); 
			// A positive RecordId means the case exists, so its own note is shown; otherwise the
			// default note captured in GlobalSetup is used.
			if (0 < CurrentCase.RecordId.Value)
				fieldEditSolutionNotes.Text = GetSolutionNote(CurrentCase);
			else
				fieldEditSolutionNotes.Text = sDefaultSolutionNote;
			#endregion

			#region Case Solution Edit
			labelEditArticleNumber.Text = (Server.HtmlEncode(CurrentCase.ArticleNumber.FieldLabel)) + ":";
			fieldEditArticleNumber.Text = CurrentCase.ArticleNumber.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			fieldEditArticleNumber.Attributes.Add("onkeydown", "return clearArticleData();");
			labelEditArticleTitle.Text = m_StrResMgr.GetString(-1,"GEN_CS_TITLE");
			SetArticleTitle(CurrentCaseArticle);			
			#endregion

			#region Case Billing Edit
			labelEditBillingType.Text = (Server.HtmlEncode(CurrentCase.FeeType.FieldLabel)) + ":";
			BindList (fieldEditBillingType, CurrentCase.FeeType);

			labelEditBillableTime.Text = (Server.HtmlEncode(CurrentCase.BillableTime.FieldLabel)) + ":";
			fieldEditBillableTime.Text = CurrentCase.BillableTime.Value.ToString();

			labelEditBillingRate.Text = (Server.HtmlEncode(CurrentCase.BillingRate.FieldLabel)) + ":";
			fieldEditBillingRate.Text = CurrentCase.BillingRate.Value.ToString();
			
			labelEditCaseFee.Text = (Server.HtmlEncode(CurrentCase.Fee.FieldLabel)) + ":";
			fieldEditCaseFee.Text = CurrentCase.Fee.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			
			// All three controls are resolved by ClientID through GBI when the blur fires, so the
			// fee is recomputed from the current box contents.
			string calcFeeOnBlur_fn = String.Format("calculateCaseFee(GBI('{0}'), GBI('{1}'), GBI('{2}'))",
				/*0*/fieldEditBillableTime.ClientID,
				/*1*/fieldEditBillingRate.ClientID,
				/*2*/fieldEditCaseFee.ClientID);
			fieldEditBillableTime.Attributes.Add("onblur", calcFeeOnBlur_fn);
			fieldEditBillingRate.Attributes.Add("onblur", calcFeeOnBlur_fn);

			MaxData.RestrictInputForDouble(fieldEditBillableTime);
			MaxData.RestrictInputForDouble(fieldEditBillingRate);
			MaxData.RestrictInputForDouble(fieldEditCaseFee);
			#endregion

			// Button state is settled first because the browse dialog handler is attached only
			// when browsing is enabled.
			EnableArticleButtons();
			if (btnBrowse.Enabled)
				btnBrowse.Attributes.Add("onclick",
					@"
						openModalWindow_Gen(""../KBase/CaseArticleBrowse.aspx"", 
											window, 
											""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:682px;dialogHeight:560px; "");return true;
						");

			if (IsDefaultCSEntry == false)
			{
				MarkIfMandatory (labelEditCloseDate, CurrentCase.ResolvedDate);
				MarkIfMandatory (labelEditClosedBy, CurrentCase.ResolvedBy);
				MarkIfMandatory (labelEditBillingType, CurrentCase.FeeType);
			}
		}

		/// <summary>
		/// Both buttons start disabled, so each early return leaves the right subset off: without
		/// the KB read right both stay disabled, and without a linked article only Details does.
		/// </summary>
		private void EnableArticleButtons()
		{
			btnBrowse.Enabled = false;
			btnDetails.Enabled = false;
			
			if (TabDialog.CurrentUser.Rights.KnowledgeBaseRead.Value == false)
				return;
			
			btnBrowse.Enabled = true;

			if (CurrentCaseArticle == null)
				return;
			
			int _DRAFT = 0;
			int _PENDINGREVIEW = 2;
			
			if (CurrentCaseArticle.Status.Value == _DRAFT || CurrentCaseArticle.Status.Value == _PENDINGREVIEW)
			{
				// Only allow a Draft or Pending Review article to be opened if the current
				// user is the creator, owner or approver of the article.
				string _currKey = TabDialog.CurrentUser.Key;
				bool _IsApprover = (bool) TabDialog.CurrentUser.Rights.KnowledgeBaseApprover.Value;
				bool _IsOwner = (_currKey == CurrentCaseArticle.Owner.Value);
				bool _IsCreator = (_currKey == CurrentCaseArticle.Creator.Value);
				
				btnDetails.Enabled = (_IsApprover || _IsCreator || _IsOwner);
			}
			else
			{
				btnDetails.Enabled = true;
			}
		}

		/// <summary>
		/// Handles a new key-field list chosen in View mode. Since Page_Load skips RefreshContent
		/// on postbacks, only the key-field table is rebuilt: the holder is cleared, the cached UDF
		/// lists are reused (forceRead false), and the holder then receives the _auc calls gathered
		/// while rendering. The choice goes into Session and into the user settings.
		/// </summary>
		private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;
			GlobalSetup();
			UdfCollectionCodeHolder.Value = "";//This is done in case another key fields are shown
			PrepareUdfLists (false);
			
			KeyFields_View ();
			UdfCollectionCodeHolder.Value = g_sUdfClientCode;
			
			OnContentUpdate();
			TabDialog.cscaseAccess.SaveKeyFieldSettings(ddKeyFields.SelectedValue);
		}

		/// <summary>
		/// Edit-mode twin of the handler above; it rebuilds the kudf slots instead of the view
		/// table.
		/// </summary>
		private void ddEditKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["LastSelectedKeyFieldList"] = ddEditKeyFields.SelectedValue;
			GlobalSetup();
			UdfCollectionCodeHolder.Value = "";
			PrepareUdfLists (false);
			
			KeyFields_Edit ();
			UdfCollectionCodeHolder.Value = g_sUdfClientCode;
			
			OnContentUpdate();
			TabDialog.cscaseAccess.SaveKeyFieldSettings(ddEditKeyFields.SelectedValue);
		}

		/// <summary>
		/// Thin wrapper over cscaseAccess; SaveCase calls SetSolutionNote after the insert or
		/// update, so the case already has its key.
		/// </summary>
		private string GetSolutionNote (CSCase oCSCase)
		{
			// Return solution note
			return TabDialog.cscaseAccess.GetSolutionNote(oCSCase);
		}

		private void SetSolutionNote (CSCase oCSCase, string sSolutionNote)
		{
			// Set solution note
			TabDialog.cscaseAccess.SetSolutionNote(oCSCase, sSolutionNote);
		}

		#endregion

		#region Subtabs handling

		/// <summary>
		/// Each sub-tab handler shows exactly one of the four panels, then restyles the tab buttons
		/// and reports the content update.
		/// </summary>
		private void SwitchToBasicInfo (object sender, System.EventArgs e)
		{
			panelBasicInfo.Visible = true;
			panelResBil.Visible = false;
			panelViewUDFs.Visible = false;
			panelActivities.Visible = false;
			SelectSubTab ();
			OnContentUpdate();
		}

		private void SwitchToResBil (object sender, System.EventArgs e)
		{
			panelBasicInfo.Visible = false;
			panelActivities.Visible = false;
			panelViewUDFs.Visible = false;
			panelResBil.Visible = true;
			SelectSubTab ();
			OnContentUpdate();
            
			// Syncs the closure fields with the currently selected status each time the resolution
			// sub-tab opens.
			EnableFieldsForResBil ();
		}

		private void SwitchToUDFs (object sender, System.EventArgs e)
		{
			panelBasicInfo.Visible = false;
			panelResBil.Visible = false;
			panelActivities.Visible = false;
			panelViewUDFs.Visible = true;
			SelectSubTab ();
			// The UDF and activity iframes get their source script again when their sub-tab is
			// opened.
			UDFsTab();
			OnContentUpdate();
		}

		private void SwitchToActivities (object sender, System.EventArgs e)
		{
			panelBasicInfo.Visible = false;
			panelResBil.Visible = false;
			panelViewUDFs.Visible = false;
			panelActivities.Visible = true;
			SelectSubTab ();
			ActivitiesTab();
			OnContentUpdate();
		}

		/// <summary>
		/// The button of the visible panel gets "subTabSelected" and the others get "subTab"; the
		/// edit-button rule from SecurityAccess is then applied again.
		/// </summary>
		private void SelectSubTab ()
		{
			btnResBil.CssClass = panelResBil.Visible?"subTabSelected":"subTab";
			btnSubTabUDFs.CssClass = panelViewUDFs.Visible?"subTabSelected":"subTab";
			btnSubTabBI.CssClass = panelBasicInfo.Visible?"subTabSelected":"subTab";
			btnSubTabActivities.CssClass = panelActivities.Visible?"subTabSelected":"subTab";

			// Security
			if( ( TabDialog.Mode == MaxTabbedDialogMode.View 
				) &&
				( !TabDialog.CurrentUser.Rights.CustomerServiceModify.Value 
				)
			  )
			{
				TabDialog.DisableEditButton();
			}
		}
		#endregion

		#region Helper functions

		/// <summary>
		/// Binds a field's sorted options without an extra empty item.
		/// </summary>
		private void BindList (DropDownList ddList, MxField field)
		{
			BindList (ddList, field, false, "");

		}
		
		/// <summary>
		/// Reads the options through OptionListCache and sorts them with OptionsComparer before
		/// binding.
		/// </summary>
		private void BindList (DropDownList ddList, MxField field, bool bAddEmptyEntry, string sEmptyEntryValue)
		{
			OptionList optList = OptionListCache.ReadList(Page, optAccess, field);
			SortOptionList (ref optList);
			
			BindList (ddList, optList, field, bAddEmptyEntry, sEmptyEntryValue);
			
		}
		
		/// <summary>
		/// Binds the options and selects the item whose value equals the field's current value. For
		/// types whose name contains "MxString" the raw Value is matched; other types use their
		/// friendly string. When no item matches, a new first item is inserted and selected,
		/// carrying the value and, for a non-empty value, the GetUserDisplayNameByKey result as
		/// text. Example: a current value of "" that is not among the options yields an inserted,
		/// selected ("", "") item.
		/// </summary>
		private void BindList (DropDownList ddList, OptionList optList, MxField field, bool bAddEmptyEntry, string sEmptyEntryValue)
		{
			string dispVal = field.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			if (-1 < field.GetType().Name.IndexOf("MxString"))
			{
				dispVal = ((MxString)field).Value;
			}

			// An empty option list clears any previous selection before rebinding.
			if (optList.Count < 1)
			{
				ddList.SelectedIndex = -1;
			}

			ddList.DataSource = optList;
			ddList.DataTextField = "DisplayValue";
			ddList.DataValueField = "FieldValue";
			ddList.DataBind();

			// The empty item is appended after binding, so it sits at the end of the list.
			if (bAddEmptyEntry)
			{
				ddList.Items.Add(new ListItem("", sEmptyEntryValue));
			}
			
			
			ListItem foundItem = ddList.Items.FindByValue (dispVal);
			if (foundItem != null)
			{
				ddList.Items.FindByValue (dispVal).Selected = true;
			}
			else
			{
				string addedName = "";
				if (dispVal != "")
					addedName = MaxData.GetUserDisplayNameByKey (Page, userAccess, dispVal);
				ddList.Items.Insert (0, new ListItem (addedName, dispVal));
				ddList.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Sets a key-field label to the UDF name followed by a colon, and fills the textbox with
		/// the display value, maximum length and read-only state; a mandatory definition gives the
		/// textbox the required style. Without a definition the textbox stays blank in the default
		/// style.
		/// </summary>
		private void BindField (Label label, TextBox textbox, MyUdf udf)
		{
			if (label != null)
			{
				label.Text = Server.HtmlEncode(udf.Name);
				label.Text += (":");
				label.CssClass = "toolbar_text";
			}
			
			textbox.CssClass = "toolbar_entry";
			textbox.Text = "";

			if (udf.definition != null)
			{
				if (udf.definition.Mandatory == true)
				{
					textbox.CssClass = "toolbar_entry_required";
				}
			
				textbox.Text = udf.DisplayValue;
				textbox.MaxLength = udf.definition.MaximumCharacters;
				textbox.ReadOnly = (udf.definition.Modifiable==false);
			}
		}

		private void MarkIfMandatory (Label label, MxField field)
		{
			if (field.Mandatory)
			{
				MarkLabelAsMandatory (label);
			}
		}

		private void MarkIfMandatory (Label label, MyUdf udffield)
		{
			if (udffield.definition != null && udffield.definition.Mandatory == true)
			{
				MarkLabelAsMandatory (label);
			}
		}
		/// <summary>
		/// Appends the asterisk as raw markup, so callers pass labels whose text is already
		/// HTML-encoded.
		/// </summary>
		private void MarkLabelAsMandatory (Label label)
		{
			label.Text += ("<sup><font color=red size=1>*</font></sup>");
		}
		
		/// <summary>
		/// Validates one string value and copies it into a case field; SaveCase relies on the
		/// thrown exceptions to abort the save and show the message. An empty value for a mandatory
		/// field throws MandatoryFieldException unless this is the defaults template. A
		/// non-modifiable field is then left untouched; otherwise length bounds are enforced and
		/// whitespace-only mandatory values are rejected. Example: MaximumCharacters 10 with a
		/// 12-character value throws "Label: Too long string [max length=10]."
		/// </summary>
		private void CopyStringField (MxString Field, string Value)
		{
			if (MaxData.IsEmpty(Value) == true && Field.Mandatory && IsDefaultCSEntry == false)
			{
				throw new MandatoryFieldException(Field.FieldLabel);
			}

			if (Field.Modifiable)
			{
				if (Field.MaximumCharacters < Value.Length)
				{
					throw new Exception (String.Format(Field.FieldLabel + ": Too long string [max length={0}].",Field.MaximumCharacters));
				}

				if (Field.MinimumCharacters > Value.Length)
				{
					throw new Exception (String.Format(Field.FieldLabel + ": Too short string [min length={0}].", Field.MinimumCharacters));
				}

				if (Field.Mandatory && Value.Trim() == String.Empty && IsDefaultCSEntry == false)
				{
					throw new Exception (string.Format(m_StrResMgr.GetString(-1,"MSG_CS_EMPTY_FLD"), Field.FieldLabel));
				}

				Field.Value = Value;
			}
		}

		/// <summary>
		/// Each overload takes the submitted value from one control kind: hidden value, textbox
		/// text, selected value, combo text or MaxComboBox value.
		/// </summary>
		private void CopyField (MxString field, HtmlInputHidden hField)
		{
			CopyStringField(field, hField.Value);
		}

		private void CopyField (MxString field, TextBox tBox)
		{
			CopyStringField(field, tBox.Text);
		}

		private void CopyField (MxString field, DropDownList ddl)
		{
			CopyStringField(field, ddl.SelectedValue);
		}

		private void CopyField (MxString field, ComboBox mcmb)
		{
			CopyStringField(field, mcmb.Text);
		}

		private void CopyField (MxString field, MaxComboBox mcmb)
		{
			CopyStringField(field, mcmb.Value);
		}

		/// <summary>
		/// For an integer field, the selected value "0" counts as empty. On a mandatory field it
		/// throws for real cases, and for the defaults template it leaves the field unchanged.
		/// Other values are parsed with Convert.ToInt32, and non-modifiable fields are skipped.
		/// </summary>
		private void CopyField (MxInteger field, DropDownList ddList)
		{
			if (field.Modifiable)
			{
				if (field.Mandatory && ddList.SelectedValue.Equals("0"))
				{
					if (IsDefaultCSEntry == false)
					{
						throw new Exception (string.Format(m_StrResMgr.GetString(-1,"MSG_CS_EMPTY_FLD"), field.FieldLabel));
					}
				}
				else
				{
					field.Value = Convert.ToInt32(ddList.SelectedValue);
				}
			}
		}

		private void CopyField (MxDouble field, TextBox tBox)
		{
			if (field.Modifiable)
			{
				if (field.Mandatory && tBox.Text.Trim() == string.Empty && IsDefaultCSEntry == false)
				{
					throw new Exception(string.Format(m_StrResMgr.GetString(-1,"MSG_CS_SAVING_CASE"), field.FieldLabel));
				}

				try
				{
					field.Value = Convert.ToDouble (tBox.Text);
				}
				catch
				{
					throw new Exception ("Cannot convert the content of " + field.FieldLabel + " to double.");
				}
			}
		}
		/// <summary>
		/// The mandatory check comes before the Modifiable check, so a blank mandatory date rejects
		/// the save even when the field cannot be changed. On a parse failure, text containing a
		/// space is split so that a bad date part and a bad time part get different messages; text
		/// without a space gets the general date-time message. Blank text clears only DeadlineDate,
		/// and other blank date fields keep their value.
		/// </summary>
		private void CopyField (MxDateTime field, TextBox tBox)
		{
			if (field.Mandatory && tBox.Text.Trim() == string.Empty && IsDefaultCSEntry == false)
			{
				throw new Exception(string.Format(m_StrResMgr.GetString(-1,"MSG_CS_EMPTY_FLD"), field.FieldLabel));
			}
			if (field.Modifiable)
			{
				if (tBox.Text.Trim() != string.Empty)
				{
					try
					{
						field.Value = MaxData.ParseStringToMxDateTime(tBox.Text);
					}
					catch (Exception)
					{
						int _ind = tBox.Text.IndexOf(" ");
						if (-1 < _ind) //try to parse date instead
						{
							string[] dt = tBox.Text.Split(' ');
							string _date = dt[0];
							string _time = dt[1];
							try
							{
								MaxData.ParseStringToMxDate(_date);
							}
							catch(Exception)
							{
								throw new Exception (string.Format("Invalid date format in the '{0}' field.", field.FieldLabel));
							}
							throw new Exception (string.Format(m_StrResMgr.GetString(-1,"MSG_CS_INVALID_TIME_FORMAT"), field.FieldLabel));
						}

						throw new Exception (string.Format(m_StrResMgr.GetString(-1,"MSG_CS_INVALID_DATE_TIME"), field.FieldLabel));
					}
				}
				else if (field.FieldName.CompareTo("DeadlineDate") == 0)
				{
					field.Value = "";
				}
			}
		}
		
		/// <summary>
		/// Copies the article's number and encoded title into both view and edit controls and
		/// returns its key. With no article, only the titles are cleared (the numbers stay) and ""
		/// is returned, which btnDetails_Click treats as not found.
		/// </summary>
		private string SetArticleTitle (Article oArticle)
		{
			if (oArticle != null)
			{
				fieldEditArticleNumber.Text = oArticle.ArticleNumber.Value;
				fieldEditArticleTitle.Text = Server.HtmlEncode(oArticle.Name.Value);
				fieldArticleNumber.Text = oArticle.ArticleNumber.Value;
				fieldArticleTitle.Text = Server.HtmlEncode(oArticle.Name.Value);
				return oArticle.Key;
			}
			else
			{
				fieldEditArticleTitle.Text = "";
				fieldArticleTitle.Text = "";
				return "";
			}
		}

		/// <summary>
		/// Looks up an article by its trimmed number, passing 1 as ReadList's second argument; a
		/// lookup error is swallowed and, like an empty result, gives null.
		/// </summary>
		private Article ReadCaseArticle (string sArticleNumber)
		{
			ArticleAccess m_articleAccess = TabDialog.Master.CreateArticleAccess(TabDialog.LoginString);

			Data.ArticleList artList = null;
			try
			{
				artList = m_articleAccess.ReadList(Search.EQ("ArticleNumber",sArticleNumber.Trim()),1);
			}
			catch {}
			
			if(artList != null)
			{
				if (artList.Count > 0)
					return artList.Item(0);
			}
				
			
			return null;
		}

		/// <summary>
		/// Same lookup as ReadCaseArticle, but by article key.
		/// </summary>
		private Article ReadCaseArticleByKey (string sArticleKey)
		{
			ArticleAccess m_articleAccess = TabDialog.Master.CreateArticleAccess(TabDialog.LoginString);

			Data.ArticleList artList = null;
			try
			{
				artList = m_articleAccess.ReadList(Search.KEY(sArticleKey),1);
			}
			catch {}
			
			if(artList != null)
			{
				if (artList.Count > 0)
					return artList.Item(0);
			}

			return null;
		}

		/// <summary>
		/// Takes the article key from Session["__foundKB"] and removes it, so a key is used only
		/// once; when no key is there, nothing happens.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			if (Session["__foundKB"] != null)
			{
				GlobalSetup();
				string _artKey = (Session["__foundKB"] as string);
				Session.Remove("__foundKB");
				CurrentCaseArticle = ReadCaseArticleByKey(_artKey);
				SetArticleTitle(CurrentCaseArticle);
				EnableArticleButtons();
				this.OnContentUpdate();
				
			}
		}

		/// <summary>
		/// Re-reads the article by the number currently in the edit box, refreshes the title
		/// fields, and opens the article info dialog in edit mode only when an article was found.
		/// </summary>
		private void btnDetails_Click(object sender, System.EventArgs e)
		{
			GlobalSetup();
			
			CurrentCaseArticle = ReadCaseArticle(fieldEditArticleNumber.Text);
			string sCurArtKey = "";
			if ((sCurArtKey = SetArticleTitle(CurrentCaseArticle)) != "")
			{
				jscript.openDialog(Page, "../KBase/contentArticleInfo.aspx?mode=edit&_key=" + Server.UrlEncode(sCurArtKey), 700, 570);
			}
			this.OnContentUpdate();
		}

		/// <summary>
		/// Sorts in place: options are copied out, sorted with OptionsComparer, and re-added as new
		/// Option objects with 0 as the first constructor argument, keeping display value and field
		/// value. Null lists and lists with fewer than two items are left untouched.
		/// </summary>
		private void SortOptionList (ref OptionList list)
		{
			if (list == null || list.Count < 2)
			{
				return;
			}
		
			System.Collections.ArrayList arrayToBeSorted = new System.Collections.ArrayList(list.Count);
			foreach (Valraria.Data.Option item in list)
			{
				arrayToBeSorted.Add(item);
			}
		
			arrayToBeSorted.Sort(new Valraria.Employee.Comparers.OptionsComparer());
		
			list.Clear();

			for (int i = 0; i < arrayToBeSorted.Count; i++)
			{
				list.Add(new Option (0, ((Option)arrayToBeSorted[i]).DisplayValue, ((Option)arrayToBeSorted[i]).FieldValue));
			}
		}

		/// <summary>
		/// Keeps the closure date, time and closing-user fields in line with the selected status.
		/// Resolved statuses, or NewStatus "1", enable them and fill any blanks with today, the
		/// current time and the current user's display name; other statuses clear and disable them.
		/// SaveCase calls this before reading those fields, and with no status selected nothing
		/// changes.
		/// </summary>
		private void EnableFieldsForResBil()
		{
			if (TabDialog == null)
			{
				GlobalSetup();
			}

			if (fieldEditStatus.SelectedItem == null)
				return;

			// The selected status value must parse as an integer, since int.Parse throws
			// otherwise.
			bool enable = (
						   (MaxData.IsAResolvedCSCaseStatus (Page, TabDialog.cscaseAccess, int.Parse(this.fieldEditStatus.SelectedItem.Value)))
							 ||
							(NewStatus.Value == "1")
						  );

			if (!enable)
			{
				fieldEditCloseDate.Text = "";
				fieldEditCloseTime.Text = "";
				fieldEditClosedBy.Text = "";
			}
			
			fieldEditCloseDate.Enabled = enable;
			fieldEditCloseTime.Enabled = enable;
			spanCloseDateCalendarButton.Visible = enable;
			
			//Fills the empty closure fields when the current status is "Resolved"
			if (enable) 
			{
				if (fieldEditCloseDate.Text == "")
					fieldEditCloseDate.Text = System.DateTime.Today.ToShortDateString();
				if (fieldEditCloseTime.Text == "")
					fieldEditCloseTime.Text = System.DateTime.Now.ToShortTimeString();
				if (fieldEditClosedBy.Text == "")
					fieldEditClosedBy.Text = TabDialog.CurrentUser.DisplayName;
			}

			// Restyles the affected controls for their enabled state; the billing controls are
			// only restyled here and never enabled or disabled.
			EnsureGUIforEnabledFields(fieldEditCloseDate);
			EnsureGUIforEnabledFields(fieldEditCloseTime);
			EnsureGUIforEnabledFields(fieldEditBillableTime);
			EnsureGUIforEnabledFields(fieldEditBillingRate);
			EnsureGUIforEnabledFields(fieldEditBillingType);
			EnsureGUIforEnabledFields(fieldEditCaseFee);
		}

		/// <summary>
		/// Wires the picker for a visible textbox with a "..." button: the simple picker when
		/// DataType is nonzero or the definition is single-select, the table picker otherwise.
		/// Unlike FlattenUDFControl, it neither hides the button nor registers client code.
		/// </summary>
		private void AssignUDFControls (TextBox kudfField, Button kudfFieldButton, Valraria.Data.UdfDefinition definition)
		{
			kudfFieldButton.CssClass = "button";
			kudfFieldButton.Width = Unit.Pixel(20);
			kudfFieldButton.Height = Unit.Pixel(18);
			kudfFieldButton.Text ="...";

			string onclick = "";

			if (definition != null)
			{
				if (definition.DataType != 0
					||
					definition.SingleSelect == true)
				{
					onclick = @"return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentCase.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');";
				}
				else
				{
					onclick = @"return ShowTableUDFValue('" + Server.UrlEncode(CurrentCase.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID  + "');";
				}
				kudfFieldButton.Attributes.Add("onclick", onclick);
			}
		}

		/// <summary>
		/// Works like AssignUDFControls, except that the table picker also receives the second
		/// definition's key and the second textbox's client ID. BasicInfo_Edit passes the category
		/// pair here when wiring the product; anotherDefinition is used only on the table-picker
		/// path.
		/// </summary>
		private void AssignMasterUDFControls(
			TextBox kudfField, Button kudfFieldButton,
			Valraria.Data.UdfDefinition definition,
			TextBox anotherTextField, Valraria.Data.UdfDefinition anotherDefinition)
		{
			kudfFieldButton.CssClass = "button";
			kudfFieldButton.Width = Unit.Pixel(20);
			kudfFieldButton.Height = Unit.Pixel(18);
			kudfFieldButton.Text ="...";

			string onclick = "";

			if (definition != null)
			{
				if (definition.DataType != 0
					||
					definition.SingleSelect == true)
				{
					onclick = @"return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentCase.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');";
				}
				else
				{
					string templateExec = @"return ShowTableUDFValue('{0}', '{1}','edit','{2}', '{3}', '{4}');";
					onclick = string.Format(templateExec,
						/*0*/ Server.UrlEncode(CurrentCase.Key),
						/*1*/ Server.UrlEncode(definition.Key),
						/*2*/ kudfField.ClientID,
						/*3*/ Server.UrlEncode(anotherDefinition.Key),
						/*4*/ anotherTextField.ClientID);
				}
				kudfFieldButton.Attributes.Add("onclick", onclick);
			}
		}

		/// <summary>
		/// Writes an alert script directly into the response; CRLF becomes the escape \r\n and
		/// double quotes are backslash-escaped so the message fits inside the JavaScript string
		/// literal.
		/// </summary>
		private void ErrorLog (string Message)
		{
			Response.Write("<script language=\"JavaScript\">alert (\"" + Message.Replace ("\r\n", "\\r\\n").Replace("\"", "\\\"") + "\");</script>");
		}

		private void EnsureGUIforEnabledFields(WebControl fieldControl)
		{
			//This function is needed to show control like 'highlited/lighted' when they become enabled
			if (fieldControl.Enabled)
				fieldControl.CssClass = "toolbar_entry";
			else
				fieldControl.CssClass = "toolbar_entry_white_disabled";
		}

		/// <summary>
		/// An empty or "undefined" key is ignored. Only the displayed name changes here; SaveCase
		/// later copies the key from SelectedContactKey.
		/// </summary>
		private void btnEditContact_Click(object sender, System.EventArgs e)
		{
			if (SelectedContactKey.Value != "" && SelectedContactKey.Value != "undefined") {
				GlobalSetup ();
            
				Data.AbEntry oContactEntry = MaxData.getEntryByKey(abEntryAccess, SelectedContactKey.Value);
				
				fieldEditContact.Text = MaxData.getEntryName(oContactEntry);
            
				
			}
		}
		#endregion

		#region Save porcess

		/// <summary>
		/// True when CurrentCase is the user's defaults template rather than a case. It is set by
		/// SecurityAccess, DisplayReadOnlyFieldsInEditMode and SaveCase, relaxes the mandatory
		/// checks, and switches saving to SetDefaultCSCaseEntry.
		/// </summary>
		bool IsDefaultCSEntry = false;

		private void DisplayReadOnlyFieldsInEditMode()
		{
			// Leave all fields in place but show the read-only variants of those the user may not modify
			
			if (CurrentCase != null)
			{
				// Also refreshes IsDefaultCSEntry, because DoAction's failed-save path calls this
				// method too.
				IsDefaultCSEntry = (CurrentCase.GetType().Name == "DefaultCSCaseEntry");

				bool bEnableAssignedTo = CurrentCase.AssignedTo.Modifiable;
				bool bEnableStatus = CurrentCase.Status.Modifiable;
				
				fieldReadOnlyAssignedTo.Visible = !bEnableAssignedTo;
				fieldReadOnlyStatus.Visible = !bEnableStatus;
  
				fieldEditAssignedTo.Visible = bEnableAssignedTo;
				fieldEditStatus.Visible = bEnableStatus;
			}
		}

		/// <summary>
		/// Adds a UDF client code to a global variable
		/// </summary>
		/// <param name="key">Specifies a key of the UDF</param>
		/// <param name="id">Specific id="" attribute of an html element that has been given tie to the UDF</param>
		private void AddUdfClientCode(string key, string id)
		{
			// Example: key "k1" and id "x" append _auc("k1","x"); the key is HTML-encoded and the
			// id is inserted as is.
			g_sUdfClientCode += string.Format(@"_auc(""{0}"",""{1}"");", Server.HtmlEncode(key), id);
		}

		/// <summary>
		/// Returns the friendly value of the UDF with the same key, searching the user list before
		/// the system list. The first match wins, a match without a field gives "", and no match
		/// gives "". Both lists must already be loaded by PrepareUdfLists.
		/// </summary>
		private string GetUDFValueFromSession(Valraria.Data.UdfDefinition udfDef)
		{
			if (udfDef.TypeId < -800)//if it's 'CASES' type
				return CurrentEntry.CaseId.Value;
			
			foreach (Data.UdfDefinition def in udfDefList)
			{
				if (def.Key == udfDef.Key)
				{
					MxField oField = def.Field;
					string cValue = "";

					if (oField != null)
						cValue = oField.ToFriendlyString(Valraria.Employee.MaxData.GetPortalCultureString(Page));

					return cValue;
				}
			}

			foreach (Data.UdfDefinition def in sysUdfDefList)
			{
				if (def.Key == udfDef.Key)
				{
					MxField oField = def.Field;
					string cValue = "";

					if (oField != null)
						cValue = oField.ToFriendlyString(Valraria.Employee.MaxData.GetPortalCultureString(Page));

					return cValue;
				}
			}

			return "";
		}

		/// <summary>
		/// Dispatches footer actions. A successful save rewires the close button to window.close,
		/// then either closes the dialog (defaults template) or marks it dirty and sets
		/// Session["ForceCSRead"]. A failed save forces Edit mode, re-shows the edit panels and
		/// iframes, disables close-on-save and returns false without calling the base. Close clicks
		/// only disable close-on-save, a cancelled switch to Edit mode does nothing here, and any
		/// other action refreshes the whole tab before the base class runs.
		/// </summary>
		public override bool DoAction ( Valraria.Web.UI.ActionsFooter.MaxActionEnum Action )
		{
			switch (Action)
			{
				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.ClickSaveButton:
					if (SaveCase ())
					{
						// Handle onclick of the SAVE button on the footer
						TabDialog.ClearCloseButtonOnClick();
						TabDialog.SetCloseButtonOnClick("window.close();", "");
						
						if (IsDefaultCSEntry == true)
							TabDialog.Close();
						else
						{	//Forced double save fix
							TabDialog.Dirty = true;	
							Session["ForceCSRead"] = true;
						}
					}
					else
					{
						TabDialog.Mode = MaxTabbedDialogMode.Edit;

						panelViewBasicInfo.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
						panelViewResBil.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
						panelEditBasicInfo.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit);
						panelEditResBil.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit);

						DisplayReadOnlyFieldsInEditMode();

						UDFsTab();
						ActivitiesTab();

						//Close Dialog
						TabDialog.DisableCloseButtonOnSaveClick();
						return false;
					}

					break;
		
				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.ClickCloseButton:
					//Close Dialog
					TabDialog.DisableCloseButtonOnSaveClick();
					break;

				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.CancelOfSwitchingToEditMode:
					break;

				default:
					//Always update to the latest version of the record as other sessionstate variables are used to 
					//determine what date the resolve date fields MUST have
					this.RefreshContent();
					break;
			}

			return base.DoAction ( Action );
		}

		/// <summary>
		/// Copies the edit controls into CurrentCase and stores it. Validation and CopyField calls
		/// run first and throw on bad input, the closure fields are synchronized, and the case is
		/// inserted or updated. Only then are the solution note, the re-read case and the UDFs
		/// saved, since they need the key Insert assigns; any exception is reported through
		/// ErrorLog and gives false.
		/// </summary>
		private bool SaveCase()
		{
			try
			{
				GlobalSetup();
				PrepareUdfLists(false);

				IsDefaultCSEntry = (CurrentCase.GetType().Name == "DefaultCSCaseEntry");

				// Validation while changing the Status.
				if (IsDefaultCSEntry == false)
				{
					// Product and category values live in the system UDFs, so they are checked
					// through their textboxes rather than through CopyField.
					if (CurrentCase.Product.Mandatory && fieldEditProduct.Text == string.Empty)
						throw new Exception (m_StrResMgr.GetString(-1,"MSG_CS_EMPTY_PROD_FLD"));
					if (CurrentCase.Category.Mandatory && fieldEditCategory.Text == string.Empty)
						throw new Exception (m_StrResMgr.GetString(-1,"MSG_CS_EMPTY_CATEGORY_FLD"));

					// Runs before the dropdowns are copied, so any status or assignee it adjusts
					// is what gets saved.
					if (!ValidateAssignment()) return false;
				}

				#region Copy each field into the temporary object, and VALIDATE that the input values
				
				// The subject comes from whichever subject control is visible; GlobalSetup shows
				// the combo for new cases.
				if (fieldEditSubject.Visible)
					CopyField(CurrentCase.Subject, fieldEditSubject);
				else
					CopyField(CurrentCase.Subject, fieldEditDefaultSubject);
				CopyField(CurrentCase.Description, fieldEditDescription);
				CopyField(CurrentCase.Queue, fieldEditQueue);
				CopyField(CurrentCase.Type, fieldEditType);
				CopyField(CurrentCase.Reason, fieldEditReason);
				CopyField(CurrentCase.Origin, fieldEditOrigin);
				CopyField(CurrentCase.Status, fieldEditStatus);

				CopyField(CurrentCase.Priority, fieldEditPriority);
				CopyField(CurrentCase.Severity, fieldEditSeverity);
				CopyField(CurrentCase.DeadlineDate, fieldEditFollowUpBy);
				CopyField(CurrentCase.FeeType, fieldEditBillingType);
				CopyField(CurrentCase.BillableTime, fieldEditBillableTime);
				CopyField(CurrentCase.BillingRate, fieldEditBillingRate);
				CopyField(CurrentCase.Fee, fieldEditCaseFee);
                
				if (fieldEditArticleNumber.Text == string.Empty)
				{
					ClearArticle(CurrentCase);
				}
				else
				{
					CopyField(CurrentCase.ArticleNumber, fieldEditArticleNumber);
				}
                
				// The contact key is copied only when one has been selected
				if (SelectedContactKey.Value != string.Empty)
				{
					CopyField(CurrentCase.ContactKey, SelectedContactKey);
				}
				
				// Clearing the contact name clears the key as well, even when a key was copied
				// just above.
				if ( fieldEditContact.Text==string.Empty )
					CurrentCase.ContactKey.Value = string.Empty;
			
				// Copy contact name
				CopyField(CurrentCase.ContactName, fieldEditContact);

				// Assigned to
				CopyField(CurrentCase.AssignedTo, fieldEditAssignedTo);
				
				// Without an owner the assignee becomes the owner
				if (fieldEditOwner.SelectedValue == "")
					CopyField(CurrentCase.CaseOwner, fieldEditAssignedTo);
				else CopyField(CurrentCase.CaseOwner, fieldEditOwner);

				#endregion
				
				// Enable read only fields like Resolve Date...
				EnableFieldsForResBil();

				// Uses the same resolved test as EnableFieldsForResBil. The date and time box
				// texts are joined with one space and parsed together, and a failure stops the
				// save with the MSG_CS_UNABLE_CONVERT message. The resolver stored in this branch
				// is the current user's key, not the name in the closed-by box.
				bool isStatusResolved = (MaxData.IsAResolvedCSCaseStatus (Page, TabDialog.cscaseAccess, int.Parse(this.fieldEditStatus.SelectedItem.Value)))
					|| NewStatus.Value == "1";
				
				if (isStatusResolved)
				{	//Read only fields are always stored on the case object
					string dt = fieldEditCloseDate.Text + " " + fieldEditCloseTime.Text;
					try
					{
						CurrentCase.ResolvedDate.Value = MaxData.ParseStringToMxDateTime (dt);
					}
					catch (Exception)
					{
						ErrorLog(string.Format(m_StrResMgr.GetString(-1,"MSG_CS_UNABLE_CONVERT"), CurrentCase.ResolvedDate.FieldLabel));
						return false;
					}
					CurrentCase.ResolvedBy.Value = TabDialog.CurrentUser.Key;
				}
				else
				{
					// For statuses that are not resolved, the resolution date and resolver are
					// emptied.
					try
					{
						ClearField (CurrentCase.ResolvedDate);
						ClearField (CurrentCase.ResolvedBy);
					}
					catch(Exception ex)
					{
						ErrorLog(ex.Message);
						return false;
					}
				}
				
				if (IsDefaultCSEntry)
				{	
					// The CurrentCase is a Default here so write the values out again.
					TabDialog.cscaseAccess.SetDefaultCSCaseEntry ((Data.DefaultCSCaseEntry)CurrentCase, ((Data.User) Session["loggedInUser"]).Key);
				}
				else 
				{
					// Mandatory UDFs are checked before the insert, so a missing value stops the
					// save before any record is written.
					CheckMandatoryUDF (CurrentCase.CaseId.Value.Length == 0);

					// The product and category display values are passed to Insert or Update; a
					// missing system UDF leaves them empty.
					string sProd = "";
					string sCat = "";
					try
					{
						sProd = UdfManager.GetMyUdfByID (sysUdfDefList, 60028).DisplayValue;
					}
					catch (Exception)
					{}
					try
					{
						sCat = UdfManager.GetMyUdfByID (sysUdfDefList, 60025).DisplayValue;
					}
					catch (Exception)
					{}

					if (CurrentCase.CaseId.Value.Length == 0)
					{
						// Insert
						TabDialog.cscaseAccess.Insert (CurrentCase, sProd, sCat);
						Session["CSCaseKeyToSaveEmailTo"] = CurrentCase.Key;
						Session["newlyAddedEntryKey"] = CurrentCase.Key;

						//update searchsession const
						string searchsessionConst = "_cs_searchstring";
						// The session search string gains the new key: null becomes "LIST(k)", and
						// "LIST(a,b)" becomes "LIST(a,b,k)". Replace acts on every ')' in the
						// string.
						string searchsession = (Session[searchsessionConst] as string);
						if (searchsession == null) //If all data are in current list
						{
							Session.Add (searchsessionConst, string.Format("LIST({0})", CurrentCase.Key));
						}
						else
						{
							Session[searchsessionConst] = searchsession.Replace(")", "," + CurrentCase.Key + ")");
						}
						// Re-evaluated after Insert, which may have filled CaseId.
						btnSubTabActivities.Enabled = ((CurrentCase.CaseId.Value.Length > 0) && !IsDefaultCSEntry);
					}
					else
					{
						// Edit
						TabDialog.cscaseAccess.Update (CurrentCase, sProd, sCat, false);
					}
				}

				SetSolutionNote(CurrentCase, fieldEditSolutionNotes.Text);

				if (IsDefaultCSEntry == false)
				{
					//Only setting the CurrentCase to the newly added case, nothing else
					TabDialog.CurrentEntry = TabDialog.ReadEntry(CurrentCase.Key);
					CurrentCase = TabDialog.CurrentEntry;

					// Make sure the Dialog has the latest key in case it has been inserted, otherwise it wont read the case later
					TabDialog.CurrentEntryKey = CurrentCase.Key;
				}

				// UDFs are saved against CurrentCase.Key after the re-read, so a newly inserted
				// case's key is the one used.
				DoSaveUDF();

				//Read in the article data again
				CurrentCaseArticle = ReadCaseArticle(CurrentCase.ArticleNumber.Value);
				SetArticleTitle(CurrentCaseArticle);
			}
			catch (Exception ex)
			{
				ErrorLog (string.Format(m_StrResMgr.GetString(-1,"MSG_CS_SAVING_CASE"), ex.Message));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Save processing of UDFs
		/// </summary>
		private void DoSaveUDF()
		{
			#region Save UDF data
			
			// The case's own user and system lists come from Session under the keys set in
			// GlobalSetup; the parent and contact lists come from Session["__addUdfList" + key]
			// and are skipped when absent, since SaveUdfList ignores null.
			SaveUdfList((UdfDefinitionList) Session[UDFSessionID], CurrentCase.Key);
			SaveUdfList((UdfDefinitionList) Session[sysUdfDefListSessionID], CurrentCase.Key);
			if (CurrentCase.ParentKey != "")
			{
				SaveUdfList(GetUdfList(CurrentCase.ParentKey), CurrentCase.ParentKey);
			}
			if (CurrentCase.ContactKey.Value != "")
			{
				SaveUdfList(GetUdfList(CurrentCase.ContactKey.Value), CurrentCase.ContactKey.Value);
			}
			
			#endregion
		}

		/// <summary>
		/// Iterates through the given Udf definitions calling SaveOneUDF for
		/// each item.
		/// </summary>
		/// <param name="udfList">An Udf Definitions list</param>
		/// <param name="UdfOwnerKey">The key of the object that owns the UDFs</param>
		private void SaveUdfList(UdfDefinitionList udfList, String UdfOwnerKey)
		{
			if (udfList != null)
			{
				foreach (UdfDefinition udfDef in udfList)
				{
					SaveOneUDF (udfDef, UdfOwnerKey);
				}
			}
		}



		/// <summary>
		/// Applies one pending UDF change according to bits in UserInt: 0x0001 inserts, otherwise
		/// 0x0004 deletes, otherwise 0x0002 updates; a definition with none of these bits, or
		/// without a field, is left alone. An update whose value is empty becomes a delete.
		/// Emptiness is checked for DataType 1 as MxDateTime and for any type other than 0, 1 and 2
		/// as MxString, while types 0 and 2 are always updated.
		/// </summary>
		private void SaveOneUDF (Data.UdfDefinition udfDef, string UdfOwnerKey)
		{
			if (udfDef.Field != null)
			{
				if ((udfDef.UserInt & 0x0001) != 0)		// UDF is newly added
				{
					eUdfAccess.Insert (udfDef.Field, UdfOwnerKey);
				}
				else if ((udfDef.UserInt & 0x0004) != 0)
				{
					eUdfAccess.Delete (udfDef.Field, UdfOwnerKey);
				}
				else if ((udfDef.UserInt & 0x0002) != 0)
				{
					bool bAllEmpty = false;
					switch (udfDef.DataType)
					{
						case 1:
						{
							MxDateTime oDateField = (MxDateTime) ((object) udfDef.Field);
							if (oDateField.Value == "")
								bAllEmpty = true;
							
							break;
						}

						case 0:
						{
							break;
						}
						case 2:
						{
							break;
						}

						default:
						{
							MxString oField = (MxString) ((object) udfDef.Field);
							if (oField.Value == "")
								bAllEmpty = true;

							break;
						}

					}

					if (bAllEmpty)
					{
						try
						{
							eUdfAccess.Delete (udfDef.Field, UdfOwnerKey);
						}
						catch (Exception dummy)
						{
							// A failed delete shows an alert with the field name and rethrows,
							// which makes SaveCase report the failure and return false.
							CantSave (m_StrResMgr.GetString(-1,"MSG_CS_UNABLE_DEL") + udfDef.Field.FieldName, dummy);
							throw(dummy);
						}
					}
					else
					{
						eUdfAccess.Update (udfDef.Field, UdfOwnerKey);
					}
				}
			}
		}

		/// <summary>
		/// Obtains a UDF list from session.
		/// </summary>
		/// <param name="entryKey">Key of an entry being added</param>
		/// <returns>UdfDefinitionList object or null</returns>
		private UdfDefinitionList GetUdfList(string entryKey)
		{
			if (Session["__addUdfList" + entryKey] == null)
			{
				return null;
			}
			else
			{
				return (UdfDefinitionList) Session["__addUdfList" + entryKey];
			}
		}

		/// <summary>
		/// Throws MSG_EmptyMandatoryUDFs when any mandatory, modifiable definition in the user or
		/// system list has no field object. Users without UdfInsert skip the check for new cases.
		/// </summary>
		private void CheckMandatoryUDF(bool bIsInsertMode)
		{
			//Check that you have rights to do this...
			if (!TabDialog.CurrentUser.Rights.UdfInsert.Value)
			{
				//No Insert rights, so shortcut out if its an insert...
				if (bIsInsertMode)
					return;
			}

			if (udfDefList != null)
			{
				//Check UserDefinedFields
				foreach (Data.UdfDefinition def in udfDefList)
				{
					if (def.Mandatory == true 
						&& def.Field == null 
						&& def.Modifiable == true
						&& IsDefaultCSEntry == false)
					{
						throw new Exception(m_StrResMgr.GetString(-1,"MSG_EmptyMandatoryUDFs"));
					}
				}
			}
			
			if (sysUdfDefList != null)
			{
				//Check SystemUDFs
				foreach (Data.UdfDefinition sysDef in sysUdfDefList)
				{
					if (sysDef.Mandatory == true 
						&& sysDef.Field == null 
						&& sysDef.Modifiable == true 
						&& IsDefaultCSEntry == false)
					{
						throw new Exception(m_StrResMgr.GetString(-1,"MSG_EmptyMandatoryUDFs"));
					}
				}
			}
		}

		/// <summary>
		/// Setting Value may throw; the exception is replaced with the localized unable-to-clear
		/// message naming the field, which SaveCase reports through ErrorLog.
		/// </summary>
		private void ClearField (MxString oField)
		{
			try
			{
				oField.Value = "";
			}
			catch
			{
				throw new Exception (string.Format(m_StrResMgr.GetString(-1,"MSG_CS_UNABLE_CLEAR_FLD"), oField.FieldLabel));
			}
		}

		private void ClearField (MxDateTime oField)
		{
			try
			{
				oField.Value = "";
			}
			catch
			{
				throw new Exception (string.Format(m_StrResMgr.GetString(-1,"MSG_CS_UNABLE_CLEAR_FLD"), oField.FieldLabel));
			}
		}

		/// <summary>
		/// Unlinks the article by emptying its number and solution id and zeroing the solution
		/// number; SaveCase calls this when the article number box is blank.
		/// </summary>
		private void ClearArticle (CSCase aCase)
		{
			aCase.ArticleNumber.Value = "";
			aCase.SolutionId.Value = "";
			aCase.SolutionNumber.Value = 0;
		}

		/// <summary>
		/// Reconciles the status and assignee dropdowns before they are copied. A saved case whose
		/// stored status is not unassigned, switched to unassigned while an assignee is still
		/// selected, has the assignee cleared. In any other situation, an unassigned status with an
		/// assignee selected is changed to assigned.
		/// </summary>
		private bool ValidateAssignment()
		{
			// if it was assigned and being unassigned...
			if (CurrentCase.Status.Value.ToString() != CASESTATUS_UNASSIGNED
				&& CurrentCase.CaseId.Value.Length != 0
				&& fieldEditStatus.SelectedValue == CASESTATUS_UNASSIGNED
				&& fieldEditAssignedTo.SelectedValue != "")
			{
				fieldEditAssignedTo.SelectedValue = "";
				return true;
			}
			else if (fieldEditStatus.SelectedValue == CASESTATUS_UNASSIGNED 
				&& fieldEditAssignedTo.SelectedValue != "")
			{
				fieldEditStatus.SelectedValue = CASESTATUS_ASSIGNED;
				return true;
			}
			else if (fieldEditStatus.SelectedValue == CASESTATUS_ASSIGNED
				&& fieldEditAssignedTo.SelectedValue =="")
			{
				// Assigned without an assignee is accepted
				return true; 
			}

			return true;
		}

		#region Error reporting

		/// <summary>
		/// Shows the localized unable-to-save alert through SessionVars.Alert and returns false so
		/// callers can return its result directly.
		/// </summary>
		private bool CantSave(string fieldName, Exception ex)
		{
			SessionVars.Alert(Page, string.Format(m_StrResMgr.GetString(-1,"MSG_CS_UNABLE_SAVE_FLD"), fieldName, ex.Message));
			return false;
		}

		private bool CantSave(string errorMessage)
		{
			SessionVars.Alert(Page, errorMessage);
			return false;
		}

		#endregion
		
		#endregion

		/// <summary>
		/// GlobalSetup calls this before creating a case under a contact key. An empty key, or a
		/// contact lookup that fails or finds nothing, throws; a contact with an empty parent key
		/// or parent name, or whose parent lookup fails or is empty, gives false.
		/// </summary>
		private bool CheckIfContactsParentPublic (string sContactKey)
		{
			// Returns true if the contact's parent is valid (public, not deleted), otherwise false.
			if (sContactKey == "")
			{
				throw new Exception("CheckIfContactsParentPublic: Contact Key is empty");
			}
			
			if (abEntryAccess == null)
			{
				abEntryAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);
			}

			AbEntryList oEntryList = null;
			try
			{
				oEntryList = abEntryAccess.ReadList(Search.KEY(sContactKey));
				if (oEntryList == null || oEntryList.Count == 0) { throw new Exception(); }
			}
			catch
			{
				throw new Exception("CheckIfContactsParentPublic: Unable to find a contact by the given Contact key.");
			}
			
			// The first entry is cast to Contact, so a key that belongs to another entry type
			// throws InvalidCastException.
			Contact oContact = (Contact) oEntryList.Item(0);
			if (oContact == null)
				throw new Exception("CheckIfContactsParentPublic: Unable to find a contact by the given Contact key.");
			else if ((oContact.ParentKey.Value == "" || oContact.Parent.Value == ""))
				return false;
			else
			{
				try
				{
					oEntryList = abEntryAccess.ReadList(Search.KEY(oContact.ParentKey.Value));
				}
				catch
				{
					return false;
				}
				
				if (oEntryList == null || oEntryList.Count == 0)
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// Strings are set before the handlers are attached and before base.OnInit; the sub-tab
		/// buttons, article buttons, contact button and both key-field dropdowns are wired here.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings ();
			InitializeComponent();

			btnSubTabBI.Click += new System.EventHandler(this.SwitchToBasicInfo);
			btnResBil.Click += new System.EventHandler(this.SwitchToResBil);
			btnSubTabUDFs.Click += new System.EventHandler(this.SwitchToUDFs);
			btnSubTabActivities.Click += new System.EventHandler(this.SwitchToActivities);
			btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
			btnEditContact.Click += new System.EventHandler(this.btnEditContact_Click);
			ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);
			ddEditKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddEditKeyFields_SelectedIndexChanged);
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

		}
	}
}
