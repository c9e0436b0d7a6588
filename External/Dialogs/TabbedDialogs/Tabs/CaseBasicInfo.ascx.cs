/*
 * Renders and saves one support case's basic-information tab inside a tabbed case dialog. It shows
 * read-only view panels or editable panels depending on the dialog mode, with sub-tab buttons for
 * basic info, resolution and billing, user-defined fields (UDFs) and activities. GlobalSetup must
 * run before any method that touches CurrentCase, because it resolves the dialog, the case and the
 * data-access objects once per request. RefreshContent then fills every view and edit control,
 * points the UDF and activity iframes at their pages by script, and hands the collected UDF client
 * script to the page through a hidden field. Saving goes through DoAction, which copies edited
 * values into the case with validation, inserts or updates it (or stores it as the user's default
 * entry), and then writes UDF changes according to flag bits on each definition.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using ASP;
using Valraria;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.External;
using Valraria.External.Dialogs.UDF;
using ActionsFooter = Valraria.Web.UI.ActionsFooter;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs {
	/// <summary>
	///		Summary description for casebasicinfo.
	/// </summary>
	public class CaseBasicInfo : MaxCaseContentControl {
		
		#region Constants
		private const string CASESTATUS_ASSIGNED = "57998";
		private const string CASESTATUS_UNASSIGNED = "57999";
		#endregion

		#region Member Fields
		/// <summary>
		/// Localized captions filled by SetInterfaceStrings. They are protected, which makes them
		/// reachable from the control's markup.
		/// </summary>
		protected string interfaceStringCaseDescription = "";
		protected string interfaceStringKeyFldFor = "";
		protected string interfaceStringCaseDetails = "";
		protected string interfaceStringCaseClosureInfo = "";
		protected string interfaceStringSolutionNotes = "";
		protected string interfaceStringRelatedKBArt = "";
		protected string interfaceStringBilling = "";

		/// <summary>
		/// Set at the end of KeyFields_Edit to the number of key-field slots that were bound. Its
		/// ClientIDDeclaration output is written on every load.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden NumberOfKUDFsToShow;
		/// <summary>
		/// Receives the accumulated _auc(...) calls from g_sUdfClientCode after a refresh or a
		/// key-field list change.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden UdfCollectionCodeHolder;
		/// <summary>
		/// Read by EnableFieldsForResBil. The value "1" enables the close date and time boxes even
		/// when the selected status is not one reported as resolved.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden NewStatus;
		protected System.Web.UI.WebControls.Button btnSubTabBI;
		protected System.Web.UI.WebControls.Button btnSubTabUDFs;
		protected System.Web.UI.WebControls.Button btnSubTabActivities;
		protected System.Web.UI.WebControls.Button btnResBil;
		protected System.Web.UI.WebControls.Label labelCompany;
		protected System.Web.UI.WebControls.Label fieldCompany;
		protected System.Web.UI.WebControls.Label labelContact;
		protected System.Web.UI.WebControls.Label fieldContact;
		protected System.Web.UI.WebControls.Label labelNumber;
		protected System.Web.UI.WebControls.TextBox fieldNumber;
		protected System.Web.UI.WebControls.Label labelElapsedTime;
		protected System.Web.UI.WebControls.Label fieldElapsedTime;
		protected System.Web.UI.WebControls.Label labelProduct;
		protected System.Web.UI.WebControls.Label fieldProduct;
		protected System.Web.UI.WebControls.Label labelCategory;
		protected System.Web.UI.WebControls.Label fieldCategory;
		protected System.Web.UI.WebControls.Label labelSubject;
		protected System.Web.UI.WebControls.TextBox fieldSubject;
		protected System.Web.UI.WebControls.Label labelDescription;
		protected System.Web.UI.WebControls.TextBox fieldDescription;
		protected System.Web.UI.WebControls.Label lblKeyFieldsLabel;
		protected System.Web.UI.WebControls.DropDownList ddKeyFields;
		protected System.Web.UI.WebControls.Label labelKeyFields;
		protected System.Web.UI.WebControls.Label labelCaseDetails;
		protected System.Web.UI.WebControls.Panel panelViewBasicInfo;
		protected System.Web.UI.WebControls.Label labelEditCompany;
		protected System.Web.UI.WebControls.Label fieldEditCompany;
		protected System.Web.UI.WebControls.Label labelEditContact;
		protected System.Web.UI.WebControls.TextBox fieldEditContact;
		protected System.Web.UI.WebControls.Button btnEditContact;
		protected System.Web.UI.WebControls.Label labelEditCaseNumber;
		protected System.Web.UI.WebControls.TextBox fieldContactKeyHidden;
		protected System.Web.UI.WebControls.Label fieldEditCaseNumber;
		protected System.Web.UI.WebControls.Label labelEditElapsedTime;
		protected System.Web.UI.WebControls.Label fieldEditElapsedTime;
		protected System.Web.UI.WebControls.Label labelEditProduct;
		protected System.Web.UI.WebControls.TextBox fieldEditProduct;
		protected System.Web.UI.WebControls.Button btnEditProduct;
		protected System.Web.UI.WebControls.Label labelEditCategory;
		protected System.Web.UI.WebControls.TextBox fieldEditCategory;
		protected System.Web.UI.WebControls.Button btnEditCategory;
		protected System.Web.UI.WebControls.Label labelEditSubject;
		protected System.Web.UI.WebControls.TextBox fieldEditDefaultSubject;
		protected System.Web.UI.WebControls.Label labelEditDescription;
		protected System.Web.UI.WebControls.TextBox fieldEditDescription;
		protected System.Web.UI.WebControls.Label lblEditKeyFieldsLabel;
		protected System.Web.UI.WebControls.DropDownList ddEditKeyFields;
		/// <summary>
		/// Eight label/textbox/button slots found by name in KeyFields_Edit as kudfLabel{i},
		/// kudf{i}fld and kudf{i}btn. Renaming any of them makes FindControl return null, and the
		/// next property access then throws.
		/// </summary>
		protected System.Web.UI.WebControls.Label kudfLabel0;
		protected System.Web.UI.WebControls.TextBox kudf0fld;
		protected System.Web.UI.WebControls.Button kudf0btn;
		protected System.Web.UI.WebControls.Label kudfLabel1;
		protected System.Web.UI.WebControls.TextBox kudf1fld;
		protected System.Web.UI.WebControls.Button kudf1btn;
		protected System.Web.UI.WebControls.Label kudfLabel2;
		protected System.Web.UI.WebControls.TextBox kudf2fld;
		protected System.Web.UI.WebControls.Button kudf2btn;
		protected System.Web.UI.WebControls.Label kudfLabel3;
		protected System.Web.UI.WebControls.TextBox kudf3fld;
		protected System.Web.UI.WebControls.Button kudf3btn;
		protected System.Web.UI.WebControls.Label kudfLabel4;
		protected System.Web.UI.WebControls.TextBox kudf4fld;
		protected System.Web.UI.WebControls.Button kudf4btn;
		protected System.Web.UI.WebControls.Label kudfLabel5;
		protected System.Web.UI.WebControls.TextBox kudf5fld;
		protected System.Web.UI.WebControls.Button kudf5btn;
		protected System.Web.UI.WebControls.Label kudfLabel6;
		protected System.Web.UI.WebControls.TextBox kudf6fld;
		protected System.Web.UI.WebControls.Button kudf6btn;
		protected System.Web.UI.WebControls.Label kudfLabel7;
		protected System.Web.UI.WebControls.TextBox kudf7fld;
		protected System.Web.UI.WebControls.Button kudf7btn;
		protected System.Web.UI.WebControls.Panel panelKeyFieldsEdit;
		protected System.Web.UI.WebControls.Label labelEditType;
		protected System.Web.UI.WebControls.DropDownList fieldEditType;
		protected System.Web.UI.WebControls.Label labelEditOrigin;
		protected System.Web.UI.WebControls.DropDownList fieldEditOrigin;
		protected System.Web.UI.WebControls.Label labelEditStatus;
		protected System.Web.UI.WebControls.DropDownList fieldEditStatus;
		protected System.Web.UI.WebControls.Label fieldReadOnlyStatus;
		protected System.Web.UI.WebControls.Label labelEditPriority;
		protected System.Web.UI.WebControls.DropDownList fieldEditPriority;
		protected System.Web.UI.WebControls.Label labelEditSeverity;
		protected System.Web.UI.WebControls.DropDownList fieldEditSeverity;
		protected System.Web.UI.WebControls.TextBox fieldEditSubject;
		protected System.Web.UI.WebControls.Panel panelEditBasicInfo;
		protected System.Web.UI.WebControls.Panel panelBasicInfo;
		protected System.Web.UI.WebControls.Panel panelViewUDFs;
		protected System.Web.UI.WebControls.Panel panelActivities;
		protected System.Web.UI.WebControls.Label labelCloseDate;
		protected System.Web.UI.WebControls.Label fieldCloseDate;
		protected System.Web.UI.WebControls.Label labelClosedBy;
		protected System.Web.UI.WebControls.Label fieldClosedBy;
		protected System.Web.UI.WebControls.TextBox labelNotes;
		protected System.Web.UI.WebControls.Label labelArticleNumber;
		protected System.Web.UI.WebControls.Label fieldArticleNumber;
		protected System.Web.UI.WebControls.Label labelArticleTitle;
		protected System.Web.UI.WebControls.Label fieldArticleTitle;
		protected System.Web.UI.WebControls.Label labelBillingType;
		protected System.Web.UI.WebControls.Label fieldBillingType;
		protected System.Web.UI.WebControls.Label labelBillableTime;
		protected System.Web.UI.WebControls.Label fieldBillableTime;
		protected System.Web.UI.WebControls.Label labelBillingRate;
		protected System.Web.UI.WebControls.Label fieldBillingRate;
		protected System.Web.UI.WebControls.Label labelCaseFee;
		protected System.Web.UI.WebControls.Label fieldCaseFee;
		protected System.Web.UI.WebControls.Panel panelViewResBil;
		protected System.Web.UI.WebControls.Label labelEditCloseDate;
		protected System.Web.UI.WebControls.TextBox fieldEditCloseDate;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spanCloseDateCalendarButton;
		protected System.Web.UI.WebControls.TextBox fieldEditCloseTime;
		protected System.Web.UI.WebControls.Label labelEditClosedBy;
		protected System.Web.UI.WebControls.TextBox fieldEditClosedBy;
		protected System.Web.UI.WebControls.TextBox fieldEditSolutionNotes;
		protected System.Web.UI.WebControls.Label labelEditArticleNumber;
		protected System.Web.UI.WebControls.TextBox fieldEditArticleNumber;
		protected System.Web.UI.WebControls.Label labelEditArticleTitle;
		protected System.Web.UI.WebControls.TextBox fieldEditArticleTitle;
		protected System.Web.UI.WebControls.Button btnBrowse;
		protected System.Web.UI.WebControls.Button btnDetails;
		protected System.Web.UI.WebControls.Label labelEditBillingType;
		protected System.Web.UI.WebControls.DropDownList fieldEditBillingType;
		protected System.Web.UI.WebControls.Label labelEditBillableTime;
		protected System.Web.UI.WebControls.TextBox fieldEditBillableTime;
		protected System.Web.UI.WebControls.Label labelEditBillingRate;
		protected System.Web.UI.WebControls.TextBox fieldEditBillingRate;
		protected System.Web.UI.WebControls.Label labelEditCaseFee;
		protected System.Web.UI.WebControls.TextBox fieldEditCaseFee;
		protected System.Web.UI.WebControls.Panel panelEditResBil;
		protected System.Web.UI.WebControls.Panel panelResBil;

		/// <summary>
		/// Taken from session in Page_Load. Every localized caption goes through it, so it must be
		/// set before SetInterfaceStrings or any view method runs.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrMgr;
		/// <summary>
		/// Set by GlobalSetup. It is either the dialog's current entry or, when that has no case
		/// ID, the user's default entry or a new case built from it.
		/// </summary>
		private Valraria.Data.CSCase CurrentCase;
		/// <summary>
		/// Derived from the case key in GlobalSetup and passed to DBRead for every UDF list read.
		/// </summary>
		private string UDFSessionID;
		/// <summary>
		/// User and system UDF definitions for the case. GetUDFValueFromSession searches both
		/// lists, user list first, and DoSaveUDF writes both.
		/// </summary>
		private Valraria.Data.UdfDefinitionList udfDefList;
		private Valraria.Data.UdfDefinitionList sysUdfDefList;
		private Valraria.Data.UdfAccess eUdfAccess;
		private Valraria.Data.UserAccess userAccess;
		private Valraria.Data.GroupAccess groupAccess;
		private Valraria.Data.AbEntryAccess abEntryAccess;
		private Valraria.Data.OptionAccess optAccess;
		private DBRead dbRead;
		/// <summary>
		/// Starts empty for each control instance and only grows. Each AddUdfClientCode call
		/// appends one _auc call, and the whole string is copied into UdfCollectionCodeHolder at
		/// the end of a refresh or key-field change.
		/// </summary>
		private string g_sUdfClientCode = "";
		/// <summary>
		/// Suffix that keeps view-mode key-field cell IDs distinct. For example, two fields named
		/// "Serial No" become kudfviewFldSerial_No0 and kudfviewFldSerial_No1.
		/// </summary>
		private int fieldIdCounter = 0;
		/// <summary>
		/// Guard that makes GlobalSetup run its body only once per request, however many handlers
		/// call it.
		/// </summary>
		private bool GlobalSetupIsDone = false;
		/// <summary>
		/// True when CurrentCase's runtime type is named DefaultCSCaseEntry. It relaxes the
		/// mandatory checks in the CopyField helpers and sends SaveCase to SetDefaultCSCaseEntry.
		/// It is recomputed in SecurityAccess, DisplayReadOnlyFieldsInEditMode and SaveCase.
		/// </summary>
		private bool IsDefaultCSEntry =false;
		#endregion

		/// <summary>
		/// Sets the caption fields and the sub-tab and article button texts from the resource
		/// manager, so m_StrMgr must already be loaded.
		/// </summary>
		private void SetInterfaceStrings(){
			interfaceStringCaseDescription	= m_StrMgr.GetString(-1, "GEN_CS_CASE_DESCRIPTION");
			interfaceStringKeyFldFor		= m_StrMgr.GetString(-1, "FLD_CS_KEY_FLD_FOR");
			interfaceStringCaseDetails		= m_StrMgr.GetString(-1, "GEN_CS_CASE_DETAILS");
			interfaceStringCaseClosureInfo	= m_StrMgr.GetString(-1, "GEN_CS_CASE_CLOSURE_INFO");
			interfaceStringSolutionNotes	= m_StrMgr.GetString(-1, "GEN_CS_SOLUTION_NOTES");
			interfaceStringRelatedKBArt		= m_StrMgr.GetString(-1, "GEN_CS_RELATED_KB_ART");
			interfaceStringBilling			= m_StrMgr.GetString(-1, "GEN_CS_BILLING");
			btnSubTabBI.Text				= m_StrMgr.GetString(-1, "GEN_CS_BASIC_INFO");
			btnSubTabUDFs.Text				= m_StrMgr.GetString(-1, "GEN_CS_UDF_FLD");
			btnSubTabActivities.Text		= m_StrMgr.GetString(-1, "GEN_CS_ACT");
			btnResBil.Text					= m_StrMgr.GetString(-1, "GEN_CS_SOLU_INFO_BILLING");
			btnBrowse.Text					= m_StrMgr.GetString(-1, "GEN_CS_BROWSE");
			btnDetails.Text					= m_StrMgr.GetString(-1, "GEN_CS_DETAIL");
		}
		/// <summary>
		/// Runs on every request: it loads the resource manager from session, sets captions and
		/// writes client-ID declarations for the three hidden inputs. Content is built only on the
		/// first request; on postbacks, the event handlers and DoAction rebuild only what they
		/// change.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e) {
			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
			SetInterfaceStrings();
			Response.Write(SessionVars.ClientIDDeclaration(NumberOfKUDFsToShow));
			Response.Write(SessionVars.ClientIDDeclaration(NewStatus));
			Response.Write(SessionVars.ClientIDDeclaration(UdfCollectionCodeHolder));
			if (!IsPostBack) RefreshContent();
		}

		#region Global Setup
		/// <summary>
		/// Per-request setup shared by RefreshContent, the tab methods, the event handlers and
		/// SaveCase.
		/// </summary>
		private void GlobalSetup() {
			if( GlobalSetupIsDone ) return;
			GlobalSetupIsDone = true;

			((MaxContentControl)this).TabDialog = (MaxTabbedCaseDialog)Parent.Parent.Parent;
			// A dialog in New mode is treated as View here. A new case is recognized below by its
			// empty case ID instead.
			if( TabDialog.Mode == MaxTabbedDialogMode.New ) TabDialog.Mode = MaxTabbedDialogMode.View;
			CurrentCase = TabDialog.CurrentEntry;


			// Data-access objects are created with the dialog's login string and reused by the
			// view, edit and save methods.
			eUdfAccess = TabDialog.Master.CreateUdfAccess( TabDialog.LoginString );
			optAccess = TabDialog.Master.CreateOptionAccess( TabDialog.LoginString );
			userAccess = TabDialog.Master.CreateUserAccess( TabDialog.LoginString );
			groupAccess = TabDialog.Master.CreateGroupAccess( TabDialog.LoginString );
			abEntryAccess = TabDialog.Master.CreateAbEntryAccess( TabDialog.LoginString );

			// A missing case, or one with an empty CaseId, is handled as new. It is built from the
			// user's default entry, and its UDF definitions are read against the default entry's
			// key rather than the new case's key.
			if( CurrentCase == null || CurrentCase.CaseId.Value.Length == 0 )
			{
				DefaultCSCaseEntry oDefault = TabDialog.cscaseAccess.ReadDefaultCSCaseEntry( TabDialog.CurrentUser.Key );
				// In Default new-entry mode the default entry itself is edited. Otherwise a new
				// case is made from the previous entry key and the default.
				if( TabDialog.CurrentNewEntryMode == MaxTabbedCaseDialogNewEntryMode.Default )
				{
					CurrentCase = oDefault;
				}
				else
				{
					CurrentCase = new CSCase( TabDialog.PreviousEntryKey, oDefault, TabDialog.cscaseAccess );
					CurrentCase.SetFieldLabels();
					// An empty string form of DeadlineDate counts as no deadline, so one is
					// generated from the response-time preference.
					if( 0 == CurrentCase.DeadlineDate.ToString().Length )
					{
						CurrentCase.DeadlineDate.Value = TabDialog.cscaseAccess.GenerateDeadlineDateByResponseTimePreference();
					}
				}
				// New entries take their subject through fieldEditDefaultSubject. SaveCase chooses
				// its source box by whichever subject box is visible.
				fieldEditDefaultSubject.Visible = true;
				fieldEditSubject.Visible		= false;
				// The dialog's entry key follows the new case so that later reads and the session
				// value below point at it.
				TabDialog.CurrentEntryKey		= CurrentCase.Key;
				UDFSessionID					= Valraria.External.Dialogs.UDF.UDFSessionID.DefineUDFSessionID( CurrentCase.Key );
				dbRead							= new DBRead(this, TabDialog.Master , TabDialog.LoginString, UDFSessionID);
				udfDefList						= dbRead.GetUdfDefList( oDefault.Key , true , true);
				sysUdfDefList					= dbRead.GetSysUdfDefList( oDefault.Key , true , true);
			}
			else
			{
				UDFSessionID = Valraria.External.Dialogs.UDF.UDFSessionID.DefineUDFSessionID( CurrentCase.Key );
				dbRead = new DBRead(this, TabDialog.Master , TabDialog.LoginString, UDFSessionID);
				udfDefList = dbRead.GetUdfDefList(CurrentCase.Key , true , true );
				sysUdfDefList = dbRead.GetSysUdfDefList(CurrentCase.Key , true , true);
			}

			// Store key in the session
			Session["currentEntryKey"] = TabDialog.CurrentEntryKey ; 

			// The view pair is shown in View mode and the edit pair in Edit mode. In any other
			// mode all four panels stay hidden.
			panelViewBasicInfo.Visible	= (TabDialog.Mode == MaxTabbedDialogMode.View);
			panelViewResBil.Visible		= (TabDialog.Mode == MaxTabbedDialogMode.View);
			panelEditBasicInfo.Visible	= (TabDialog.Mode == MaxTabbedDialogMode.Edit);
			panelEditResBil.Visible		= (TabDialog.Mode == MaxTabbedDialogMode.Edit);
			SecurityAccess();
		}

		/// <summary>
		/// Disables the dialog's Edit button and hides all four sub-tab buttons. It also records
		/// whether the case is the default entry.
		/// </summary>
		private void SecurityAccess(){
			TabDialog.DisableEditButton();
			btnSubTabActivities.Visible = false;
			btnSubTabBI.Visible = false;
			btnSubTabUDFs.Visible = false;
			btnResBil.Visible = false;
			// Compares the simple type name, so only a class named exactly DefaultCSCaseEntry
			// counts.
			IsDefaultCSEntry = (CurrentCase.GetType().Name == "DefaultCSCaseEntry");
		}

	    /// <summary>
	    /// Adds a script literal that points the ifrActivs iframe, if present, at the activities
	    /// page for this case and mode. For example, an edit-mode case with key "A B" yields
	    /// Tabs/Activities.aspx?mode=edit&amp;key=A+B. Each call appends another literal.
	    /// </summary>
	    private void ActivitiesTab() {
		    GlobalSetup();
		    string scriptLineMask = SessionVars.ScriptEnclose("var ifr = document.getElementById(\"ifrActivs\"); if ( ifr ) ifr.src = \"{0}\";");
		    string activsUrl = "Tabs/Activities.aspx?mode={0}&key={1}";
		    string mode = (TabDialog.Mode == MaxTabbedDialogMode.Edit) ? "edit" : "view";
		    activsUrl = string.Format(activsUrl, mode, Server.UrlEncode(CurrentCase.Key) );
		    string scriptLine = string.Format(scriptLineMask, activsUrl);
		    Controls.Add(new LiteralControl(scriptLine));
	    }
		#endregion	

		#region Refresh Content and UDF
		/// <summary>
		/// Rebuilds all tab content. It hides and disables the dialog's download button, binds the
		/// key-field dropdowns, and fills the view and edit panels of both sections whatever the
		/// mode. It then loads the UDF and activity iframes and publishes the UDF client code.
		/// FillKeyFieldDropdown must come first because both KeyFields methods read the dropdowns'
		/// selections.
		/// </summary>
		public override void RefreshContent() {
			GlobalSetup();
			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();
			FillKeyFieldDropdown();
			BasicInfo_View();
			ResBil_View();
			BasicInfo_Edit();
			ResBil_Edit();
			UDFsTab();
			ActivitiesTab();
			// Runs last so it carries every ID registered by the view and edit methods above.
			UdfCollectionCodeHolder.Value = g_sUdfClientCode;
		}

		/// <summary>
		/// Appends a call such as _auc("key","id"); the key is HTML-encoded and the ID is written
		/// as given.
		/// </summary>
		private void AddUdfClientCode(string key, string id) {
			g_sUdfClientCode	+= string.Format( "_auc(\"{0}\",\"{1}\");", Server.HtmlEncode(key) , id );
		}

		/// <summary>
		/// Binds the same key-field list options to the view and edit dropdowns, then restores the
		/// selection last saved in session by the change handlers.
		/// </summary>
		private void FillKeyFieldDropdown() {
            
			OptionList list		= ExternalSessionManagement.GetKeyFieldListListForCSCases(Page);
			MaxData.BindOptionList(ddKeyFields, list);
			MaxData.BindOptionList(ddEditKeyFields, list);

			if ( Session["LastSelectedKeyFieldList"]!=null )
			{
				// Setting SelectedValue to a value missing from the list throws, and the catch
				// then keeps the default selection.
				try
				{
					ddKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
					ddEditKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
				}
				catch
				{
					//Do nothing	
				}
			}
			HideEmptyDropDownList(m_StrMgr.GetString(-1,"GEN_ABOOK_KEY_FLD_FOR") ,  lblKeyFieldsLabel ,  ddKeyFields);
			HideEmptyDropDownList(m_StrMgr.GetString(-1,"GEN_ABOOK_KEY_FLD_FOR"), lblEditKeyFieldsLabel, ddEditKeyFields);
		}

		/// <summary>
		/// Builds an HTML table of the key fields in the selected list, one row per definition.
		/// Each value comes from the loaded UDF lists. An empty list leaves the label empty.
		/// </summary>
		private void KeyFields_View()
		{
			string keyFields="" ;
			UdfDefinitionList list = null ;
			UdfAccess acc = TabDialog.Master.CreateUdfAccess( TabDialog.LoginString );
			list = acc.ReadKeyFieldList( ddKeyFields.SelectedValue ) ;

			if ( list.Count > 0 )
			{
				keyFields += "<table width=\"100%\">";
				foreach ( UdfDefinition def in list)
				{
					// Uses the UdfDefinition overload with a value, which also registers each cell
					// ID through AddUdfClientCode.
					keyFields += KeyFieldLine( def , GetUDFValueFromSession( def ) ) ;
				}
				keyFields += "</table>";
			}
			labelKeyFields.Text = keyFields ;
		}

		/// <summary>
		/// Binds the selected key-field list to the fixed edit slots. It first blanks every slot's
		/// label and value and removes their click and focus handlers, so a shorter list leaves no
		/// stale text. It then fills one slot per definition, in list order. Slots exist only for
		/// indexes 0 to 7.
		/// </summary>
		private void KeyFields_Edit()
		{
			UdfDefinitionList list = null ;
			UdfAccess acc = TabDialog.Master.CreateUdfAccess( TabDialog.LoginString );
			list = acc.ReadKeyFieldList( ddEditKeyFields.SelectedValue ) ;
			Label il;
			TextBox kudfFld;
			Button kudfBtn;
			for ( int i = 0 ; i < 8 ;i++ )
			{
				il = (Label)panelKeyFieldsEdit.FindControl ( "kudfLabel" + i );
				kudfFld = (TextBox)panelKeyFieldsEdit.FindControl( "kudf" + i  + "fld");
				kudfBtn = (Button)panelKeyFieldsEdit.FindControl( "kudf" + i  + "btn");
				il.Text = " ";
				il.Attributes.Remove("onclick");
				kudfFld.Text = " ";
				kudfFld.Attributes.Remove("onfocus");
			}
			
			int count = 0 ; 
			if ( list.Count > 0 )
			{
				foreach ( UdfDefinition def in list )
				{
					il = (Label)panelKeyFieldsEdit.FindControl ( "kudfLabel" + count );
					kudfFld = (TextBox)panelKeyFieldsEdit.FindControl( "kudf" + count  + "fld");
					kudfBtn = (Button)panelKeyFieldsEdit.FindControl( "kudf" + count  + "btn");
					// MyUdf wraps the definition with its value from the loaded lists. BindField
					// applies label, style, length and read-only state from it, and
					// FlattenUDFControl styles the slot and wires its picker button.
					MyUdf selectedUdf = new MyUdf ( def );
					selectedUdf.DisplayValue = GetUDFValueFromSession ( def );
					BindField( il , kudfFld ,  selectedUdf ) ;
					FlattenUDFControl ( il , kudfFld , kudfBtn , def ) ;
					// Read-only is forced here, overriding the Modifiable-based setting BindField
					// applied.
					kudfFld.ReadOnly = true ;
					il.Visible = true ;
					kudfFld.Visible = true ;
					kudfBtn.Visible = true ;
					count ++ ;
				}
			}
			//Persist the number of KUDF so that when it comes back from server the server knows how many to process
			NumberOfKUDFsToShow.Value = count.ToString();
		}

		/// <summary>
		/// Formats the field for the portal culture and delegates to the string overload.
		/// </summary>
		private string KeyFieldLine( MxField field )
		{
			return KeyFieldLine( field, field.ToFriendlyString(MaxData.GetPortalCultureString(Page)) );
		}

		/// <summary>
		/// Row with an HTML-encoded label and a red asterisk for mandatory fields. The tag's markup
		/// is inserted unencoded, with checked="checked" shortened to checked. A null field gives
		/// an empty string.
		/// </summary>
		private string KeyFieldLine(MxField field, HtmlTag tag) {
			if( field == null ) return "";
			string sLabel = Server.HtmlEncode(field.FieldLabel);
			if( field.Mandatory ) sLabel += "<sup><font color=red>*</font></sup>";
			sLabel += ":";

			string sTagCode = tag.Code;
			sTagCode = sTagCode.Replace("checked=\"checked\"", "checked");

			return "<tr><td class=fieldLabel style=\"overflow:hidden\">" + sLabel + "</td><td class=fieldValue style=\"overflow:hidden\">" + sTagCode + "</td></tr>";
		}

		/// <summary>
		/// Both the label and the value are HTML-encoded; a null field gives an empty string.
		/// </summary>
		private string KeyFieldLine( MxField field , string valueToDisplay )
		{
			if( field == null ) return "";
			string label = Server.HtmlEncode(field.FieldLabel) + ":" ;
			string value = Server.HtmlEncode( valueToDisplay );

			return "<tr><td class=fieldLabel>" + label + "</td><td class=fieldValue>" + value + "</td></tr>";

		}

		/// <summary>
		/// The label is encoded but gets no colon, unlike the field overloads.
		/// </summary>
		private string KeyFieldLine( string fieldLabel , string valueToDisplay )
		{
			string label = Server.HtmlEncode(fieldLabel)  ;
			string value = Server.HtmlEncode( valueToDisplay );

			return "<tr><td class=fieldLabel>" + label + "</td><td class=fieldValue>" + value + "</td></tr>";

		}

		/// <summary>
		/// Reads the value from def.Field itself rather than from the loaded lists. It gives the
		/// value cell a unique ID and registers that ID under the definition key through
		/// AddUdfClientCode.
		/// </summary>
		private string KeyFieldLine( UdfDefinition def )
		{
			string value = "";
			string id = "";
			string strLabel = "";

			if( def == null ) return "";

			strLabel = Server.HtmlEncode(def.FieldName) + ":";
			MxField field = def.Field;
			if ( field != null )
				value = Server.HtmlEncode( field.ToFriendlyString(MaxData.GetPortalCultureString(Page)) );

			// The counter is appended before spaces become underscores and the result is
			// URL-encoded, so repeated names still give distinct IDs.
			id = "kudfviewFld" + def.FieldName + fieldIdCounter++;
			id = Server.UrlEncode(id.Replace(" ","_"));
			AddUdfClientCode(def.Key , id);
			return "<tr><td class=fieldLabel>" + strLabel + "</td><td class=fieldValue id=\"" + id + "\">" + value + "</td></tr>";
		}

		/// <summary>
		/// Same row and ID scheme as the previous overload, but the caller supplies the value;
		/// KeyFields_View uses this one.
		/// </summary>
		private string KeyFieldLine( UdfDefinition def , string valueToDisplay )
		{
			string id = "";
			string strLabel = "";

			if( def == null ) return "";

			strLabel = Server.HtmlEncode(def.FieldName) + ":";
			id = "kudfviewFld" + def.FieldName + fieldIdCounter++;
			id = Server.UrlEncode(id.Replace(" ","_"));
			AddUdfClientCode(def.Key , id);
			return "<tr><td class=fieldLabel>" + strLabel + "</td><td class=fieldValue id=\"" + id + "\">" + Server.HtmlEncode( valueToDisplay ) + "</td></tr>";
		}

		/// <summary>
		/// Styles a key-field slot as a borderless box with a small hidden "..." button.
		/// Non-single-select Integer definitions open ShowTableUDFValue and all other types open
		/// ShowSimpleUDFValue, each passed the case key, the definition key and the textbox client
		/// ID. Focusing the textbox or clicking the label runs showUdfBtn.
		/// </summary>
		private void FlattenUDFControl(Label kudfLabel , TextBox kudfField , Button kudfFieldButton, UdfDefinition definition )
		{
			kudfFieldButton.CssClass = "button";
			kudfFieldButton.Width = Unit.Pixel(20);
			kudfFieldButton.Height = Unit.Pixel(18);
			kudfFieldButton.Text = "...";
			kudfFieldButton.Attributes.Add("style","display:none");

			string script = "";
			if ( definition != null )
			{
				if ( definition.DataType == UdfDefinition.DataTypes.Integer && !definition.SingleSelect )
					script = "return ShowTableUDFValue('" + Server.UrlEncode(CurrentCase.Key) + "', '" + Server.UrlEncode(definition.Key)+ "','edit','" + kudfField.ClientID + "');";
				else
					script = "return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentCase.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');" ;
				// Registers the textbox client ID against the definition key. With a null
				// definition nothing is registered and the button has no click script.
				AddUdfClientCode(definition.Key , kudfField.ClientID);
				kudfFieldButton.Attributes.Add("onclick", script );
			}
			
			kudfField.Width =Unit.Pixel(110); 
			kudfField.Attributes["onfocus"] = "return showUdfBtn('" + kudfLabel.ClientID + "','" + kudfField.ClientID + "','" + kudfFieldButton.ClientID + "');" ;
			kudfField.Attributes.Add("style","border:none;background:white;cursor:hand;");
			// The label reuses the textbox's onfocus script, so it must be set after that
			// attribute.
			kudfLabel.Attributes.Add ( "onclick" , kudfField.Attributes["onfocus"]);
			kudfLabel.ToolTip = kudfLabel.Text ;
		}

		/// <summary>
		/// Returns the culture-formatted value of the definition with the same key, searching
		/// udfDefList and then sysUdfDefList. The first key match wins even when its Field is null,
		/// which gives "". No match also gives "".
		/// </summary>
		private string GetUDFValueFromSession( UdfDefinition udfDef )
		{
			foreach ( UdfDefinition def in udfDefList )
			{
				if ( def.Key == udfDef.Key )
				{
					if ( def.Field != null ) 
						return def.Field.ToFriendlyString(MaxData.GetPortalCultureString(Page));
					else
						return "";
				}
			}
			foreach ( UdfDefinition def in sysUdfDefList )
			{
				if ( def.Key == udfDef.Key )
				{
					if ( def.Field != null ) 
						return def.Field.ToFriendlyString(MaxData.GetPortalCultureString(Page));
					else
						return "";
				}
			}
			return "";
		}

		#endregion
		
		#region BasicInfo
		/// <summary>
		/// Fills the read-only basic info panel. Company and contact names are HTML-encoded into
		/// labels, and a blank contact shows the localized unassigned text. Product and category
		/// come from system UDFs looked up by fixed ID, shortened by TrimLongString, with the full
		/// value kept as the tooltip.
		/// </summary>
		private void BasicInfo_View() {
			labelCompany.Text		= m_StrMgr.GetString(-1, "FLD_CS_CO_IND");
			fieldCompany.Text		= Server.HtmlEncode(CurrentCase.ParentName.Value);

			labelContact.Text		= m_StrMgr.GetString(-1, "FLD_CS_CONTACT");
			if( CurrentCase.ContactName.Value!="" )
				fieldContact.Text		= Server.HtmlEncode(CurrentCase.ContactName.Value);
			else
				fieldContact.Text		= m_StrMgr.GetString(-1, "FLD_OPPT_UNASSIGNED");

			labelNumber.Text		= CurrentCase.CaseNumber.FieldLabel + ": ";
			// Number, subject and description go into TextBoxes without pre-encoding, since
			// TextBox encodes its value on output.
			fieldNumber.Text		= CurrentCase.CaseNumber.Value;


			labelElapsedTime.Text	= CurrentCase.ElapsedTime.FieldLabel + ": ";
			fieldElapsedTime.Text	= CurrentCase.ElapsedTime.ToFriendlyString(MaxData.GetPortalCultureString(Page));

			// BasicInfo_Edit reads the same two system UDF IDs, so the two places must stay in
			// step.
			MyUdf prodUDF = UdfManager.GetMyUdfByID ( sysUdfDefList , 60028 );
			labelProduct.Text		= m_StrMgr.GetString(-1, "FLD_CS_PROD_SERV");
			fieldProduct.Text		= Server.HtmlEncode( MaxData.TrimLongString ( prodUDF.DisplayValue ) ) ;
			fieldProduct.ToolTip		= prodUDF.DisplayValue ;

			MyUdf cateUDF = UdfManager.GetMyUdfByID ( sysUdfDefList , 60025 );
			labelCategory.Text		= m_StrMgr.GetString(-1, "FLD_CS_CATEGORIES");
			fieldCategory.Text		= Server.HtmlEncode( MaxData.TrimLongString( cateUDF.DisplayValue ) ) ;
			fieldCategory.ToolTip		= cateUDF.DisplayValue ;

			labelSubject.Text		= CurrentCase.Subject.FieldLabel + ": ";
			fieldSubject.Text		= CurrentCase.Subject.Value;

			labelDescription.Text	= CurrentCase.Description.FieldLabel + ":";
			fieldDescription.Text	= CurrentCase.Description.Value;

			KeyFields_View();

			// Type, origin, status, priority and severity are built into an HTML table string.
			// Each label and value is encoded because a Label renders its Text as raw markup.
			string strTable =
				@"<table width=""100%"">";
			string rowFormat = @"<tr><td>{0}:</td><td>{1}</td></tr>";
			strTable += string.Format(rowFormat, Server.HtmlEncode(CurrentCase.Type.FieldLabel), Server.HtmlEncode(CurrentCase.TypeName.Value));
			strTable += string.Format(rowFormat, Server.HtmlEncode(CurrentCase.Origin.FieldLabel), Server.HtmlEncode(CurrentCase.OriginName.Value));
			
			strTable += string.Format(rowFormat,
									   Server.HtmlEncode(CurrentCase.Status.FieldLabel),
									   Server.HtmlEncode(CurrentCase.StatusName.ToFriendlyString(MaxData.GetPortalCultureString(Page))));
			
			strTable += string.Format(rowFormat,
									  Server.HtmlEncode(CurrentCase.Priority.FieldLabel),
									  Server.HtmlEncode(CurrentCase.PriorityName.ToFriendlyString(MaxData.GetPortalCultureString(Page))));
			
			strTable += string.Format(rowFormat,
									  Server.HtmlEncode(CurrentCase.Severity.FieldLabel),
									  Server.HtmlEncode(CurrentCase.SeverityName.ToFriendlyString(MaxData.GetPortalCultureString(Page))));
			
			strTable += "</table>";
			
			labelCaseDetails.Text	= strTable;
		}

		/// <summary>
		/// Fills the edit panel. It registers the showUdfBtn script, looks up company and contact
		/// names by key when the case lacks them, and wires the contact, product and category
		/// pickers. It then binds the option dropdowns, marks mandatory labels and finally chooses
		/// between the status dropdown and its read-only label.
		/// </summary>
		private void BasicInfo_Edit() {
		
			// The script is registered under the key UdfScript, and a repeated registration with
			// the same key is ignored, so it is emitted once per page. The script remembers the
			// last shown button and textbox so that only one is highlighted at a time.
			Page.RegisterClientScriptBlock( "UdfScript" ,
				"\r\n\t\t\t\t\t\t<script>\r\n" +
				"\t\t\t\t\t\t\tvar prevUdfBtn = null;\r\n" +
				"\t\t\t\t\t\t\tvar prevUdfTxt = null;\r\n" +
				"\t\t\t\t\t\t\tfunction showUdfBtn ( tbxId, btnId )\r\n" +
				"\t\t\t\t\t\t\t{\r\n" +
				"\t\t\t\t\t\t\t\t\r\n" +
				"\t\t\t\t\t\t\t\tvar tbx = document.getElementById (tbxId);\r\n" +
				"\t\t\t\t\t\t\t\tvar btn = document.getElementById (btnId);\r\n" +
				"\r\n" +
				"\r\n" +
				"\t\t\t\t\t\t\t\tdebug(tbxId);\r\n" +
				"\t\t\t\t\t\t\t\tdebug(btnId);\r\n" +
				"\t\t\t\t\t\t\t\tif ( prevUdfBtn == btn )\r\n" +
				"\t\t\t\t\t\t\t\t\treturn false;\r\n" +
				"\r\n" +
				"\t\t\t\t\t\t\t\tif ( prevUdfBtn != null )\r\n" +
				"\t\t\t\t\t\t\t\t\tprevUdfBtn.style.display = \"none\";\r\n" +
				"\r\n" +
				"\t\t\t\t\t\t\t\tif ( prevUdfTxt != null )\r\n" +
				"\t\t\t\t\t\t\t\t{\r\n" +
				"\t\t\t\t\t\t\t\t\tprevUdfTxt.style.border=\"none\";\r\n" +
				"\t\t\t\t\t\t\t\t\tprevUdfTxt.style.backgroundColor=\"white\";\r\n" +
				"\t\t\t\t\t\t\t\t}\r\n" +
				"\r\n" +
				"\t\t\t\t\t\t\t\tprevUdfBtn = btn;\r\n" +
				"\t\t\t\t\t\t\t\tprevUdfTxt = tbx;\r\n" +
				"\r\n" +
				"\t\t\t\t\t\t\t\tbtn.style.display = \"\";\r\n" +
				"\r\n" +
				"\t\t\t\t\t\t\t\ttbx.style.border=\"inset 1\";\r\n" +
				"\t\t\t\t\t\t\t\ttbx.style.backgroundColor=\"#e2f2ff\";\r\n" +
				"\t\t\t\t\t\t\t\t\r\n" +
				"\t\t\t\t\t\t\t\treturn false;\r\n" +
				"\t\t\t\t\t\t\t}\r\n" +
				"\t\t\t\t\t\t</script>\r\n" +
				"\t\t\t\t\t");

			labelEditCompany.Text	= "Company: ";
			fieldEditCompany.Text	= CurrentCase.ParentName.Value;
			// Without a stored parent name, the name is read from the address-book entry for
			// ParentKey. The result is then trimmed to 40 characters and HTML-encoded.
			if (fieldEditCompany.Text == String.Empty) {
				if (CurrentCase.ParentKey != null && CurrentCase.ParentKey != String.Empty)
				{
					AbEntryList oAbEntryList = abEntryAccess.ReadList(Search.KEY( CurrentCase.ParentKey ) );
					if (oAbEntryList.Count > 0) fieldEditCompany.Text = MaxData.getEntryName(oAbEntryList.Item(0));
				}
			}
			fieldEditCompany.Text = Server.HtmlEncode( MaxData.TrimLongString ( fieldEditCompany.Text , 40 ) ) ;

			labelEditContact.Text	= m_StrMgr.GetString(-1, "FLD_CS_CONTACT");
			fieldEditContact.Text	= CurrentCase.ContactName.Value;

			// Same fallback for the contact. If the lookup throws, both the shown name and the
			// case's ContactKey are cleared, so the hidden key box below is empty too.
			if (fieldEditContact.Text == String.Empty) {
				if (CurrentCase.ContactKey.Value != null && CurrentCase.ContactKey.Value != String.Empty)
				{
					try{
						fieldEditContact.Text = MaxData.getEntryName(abEntryAccess.ReadList(Search.KEY(CurrentCase.ContactKey.Value)).Item(0));
					}
					catch (Exception){
						fieldEditContact.Text = "";
						CurrentCase.ContactKey.Value = "";
					}
				}
			}
			fieldContactKeyHidden.Text = CurrentCase.ContactKey.Value;
			// Client side, the picker's result is written into the hidden key box and the button
			// then posts back, where btnEditContact_Click resolves the name.
			btnEditContact.Attributes.Add("onclick", "GBI('" + fieldContactKeyHidden.ClientID + "').value=openContactPicker('" + Server.UrlEncode(CurrentCase.ParentKey) + "');return true;" );

			labelEditCaseNumber.Text	= CurrentCase.CaseNumber.FieldLabel + ": ";
			fieldEditCaseNumber.Text	= CurrentCase.CaseNumber.Value;
			// A case without a number shows "(pending)".
			if (fieldEditCaseNumber.Text == String.Empty) fieldEditCaseNumber.Text = "(pending)";

			labelEditElapsedTime.Text	= CurrentCase.ElapsedTime.FieldLabel + ": ";
			fieldEditElapsedTime.Text	= CurrentCase.ElapsedTime.ToFriendlyString(MaxData.GetPortalCultureString(Page));

			// Product and category boxes show the system UDF values, and their "..." buttons open
			// the matching picker through AssignUDFControls. SaveCase later rejects empty boxes
			// when the case's Product or Category field is mandatory.
			MyUdf productUDF = UdfManager.GetMyUdfByID ( sysUdfDefList , 60028 );
			labelEditProduct.Text		= CurrentCase.Product.FieldLabel + ": ";
			fieldEditProduct.Text		= productUDF.DisplayValue;
			AssignUDFControls ( fieldEditProduct , btnEditProduct , productUDF.definition);

			MyUdf categoryUDF = UdfManager.GetMyUdfByID ( sysUdfDefList , 60025 );
			labelEditCategory.Text		= CurrentCase.Category.FieldLabel + ": ";
			fieldEditCategory.Text		= categoryUDF.DisplayValue;		
			AssignUDFControls ( fieldEditCategory , btnEditCategory , categoryUDF.definition);

			labelEditSubject.Text		= CurrentCase.Subject.FieldLabel + ": ";
			// The subject goes into fieldEditDefaultSubject, and SaveCase reads whichever subject
			// box is visible.
			fieldEditDefaultSubject.Text= CurrentCase.Subject.Value;

			labelEditDescription.Text	= CurrentCase.Description.FieldLabel + ":";
			fieldEditDescription.Text	= CurrentCase.Description.Value;

			KeyFields_Edit();

			labelEditType.Text			= CurrentCase.Type.FieldLabel + ":";
			BindList(fieldEditType, CurrentCase.Type );

			labelEditOrigin.Text		= CurrentCase.Origin.FieldLabel + ":";
			BindList(fieldEditOrigin, CurrentCase.Origin );
		
			labelEditStatus.Text		= CurrentCase.Status.FieldLabel + ":";
			// Only the default entry gets an extra blank status item with value "0", appended
			// after the real options.
			BindList(fieldEditStatus, CurrentCase.Status, IsDefaultCSEntry, "0");
			// SelectedItem is never null here because BindList always leaves an item selected.
			fieldReadOnlyStatus.Text	= fieldEditStatus.SelectedItem.Text;
			ApplyOnStatusChangeCode(fieldEditStatus);
		
			labelEditPriority.Text		= CurrentCase.Priority.FieldLabel + ":";
			BindList(fieldEditPriority, CurrentCase.Priority);

			labelEditSeverity.Text		= CurrentCase.Severity.FieldLabel + ":";
			BindList(fieldEditSeverity, CurrentCase.Severity);
		
			// Product and category labels are marked from the case fields' flags, not from the UDF
			// definitions.
			MarkIfMandatory ( labelEditContact , CurrentCase.ContactName  );
			MarkIfMandatory(labelEditCaseNumber,		CurrentCase.CaseNumber);
			MarkIfMandatory(labelEditElapsedTime,		CurrentCase.ElapsedTime);
			MarkIfMandatory(labelEditElapsedTime,		CurrentCase.ElapsedTime);
			MarkIfMandatory ( labelEditProduct , CurrentCase.Product );
			MarkIfMandatory ( labelEditCategory , CurrentCase.Category );
			MarkIfMandatory(labelEditSubject,			CurrentCase.Subject);
			MarkIfMandatory(labelEditDescription,		CurrentCase.Description);
			DisplayReadOnlyFieldsInEditMode();
		}
		/// <summary>
		/// Points the ifrUDFs iframe at the UDF page with the show-blank flag, the mode and the
		/// encoded case key. Each call appends another script literal.
		/// </summary>
		private void UDFsTab() {
			GlobalSetup();
			string scriptLineMask = "<script language=javascript>var ifr = document.getElementById(\"ifrUDFs\"); if ( ifr ) ifr.src = \"{0}\"</script>";
			string udfsUrl = "Tabs/UDFs.aspx?ShowBlank={0}&mode={1}&key={2}";
			string mode = (TabDialog.Mode == MaxTabbedDialogMode.Edit) ? "edit" : "view";
			udfsUrl = string.Format(udfsUrl,MaxData.ShowBlankUdfsFlag(Page), mode, Server.UrlEncode(CurrentCase.Key) );
			string scriptLine = string.Format(scriptLineMask, udfsUrl);
			Controls.Add(new LiteralControl(scriptLine));
		}
		/// <summary>
		/// Sets an onchange script that lists the status values returned for resolving and passes
		/// them, with the dropdown, to OnStatusChange. For values 3 and 5 it yields var
		/// statuses_array=new
		/// Array();statuses_array[statuses_array.length]='3';statuses_array[statuses_array.length]='5';OnStatusChange
		/// ( this, statuses_array);
		/// </summary>
		private void ApplyOnStatusChangeCode(DropDownList oDropdown) {
			OptionList oOptionList = TabDialog.cscaseAccess.ReadStatusOptionListForResolve();
			string sCode = "var statuses_array=new Array();";
			foreach (Option oOption in oOptionList) {
				sCode += string.Format("statuses_array[statuses_array.length]='{0}';", oOption.FieldValue);
			}
			sCode += "OnStatusChange ( this, statuses_array);";
			oDropdown.Attributes.Add("onchange",sCode);
		}
		#endregion		

		#region Resolution and Billing
		/// <summary>
		/// Fills the resolution and billing view: close date, resolver display name, solution note,
		/// article number and title, and four billing values formatted for the portal culture.
		/// </summary>
		private void ResBil_View() {
			GlobalSetup();
			
			labelCloseDate.Text		= CurrentCase.ResolvedDate.FieldLabel + ":";
			fieldCloseDate.Text		= MaxData.ParseMxDateToDateTime(CurrentCase.ResolvedDate);
			
			labelClosedBy.Text		= CurrentCase.ResolvedBy.FieldLabel + ":";
			fieldClosedBy.Text		= MaxData.GetUserDisplayNameByKey(Page, userAccess, CurrentCase.ResolvedBy.Value);
			
			labelNotes.Text			= GetSolutionNote(CurrentCase);

			labelArticleNumber.Text	= CurrentCase.ArticleNumber.FieldLabel + ":";
			fieldArticleNumber.Text	= CurrentCase.ArticleNumber.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			
			labelArticleTitle.Text	= m_StrMgr.GetString(-1, "GEN_CS_TITLE");
			// SetArticleTitle looks the article up by fieldEditArticleNumber, not by the case
			// field. Within RefreshContent this runs before ResBil_Edit fills that box, so the
			// result depends on the box's current text.
			SetArticleTitle();
			
			labelBillingType.Text	= CurrentCase.FeeType.FieldLabel + ":";
			fieldBillingType.Text	= CurrentCase.FeeTypeName.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			
			labelBillableTime.Text	= CurrentCase.BillableTime.FieldLabel + ":";
			fieldBillableTime.Text	= CurrentCase.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			
			labelBillingRate.Text	= CurrentCase.BillingRate.FieldLabel + ":";
			fieldBillingRate.Text	= CurrentCase.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			
			labelCaseFee.Text		= CurrentCase.Fee.FieldLabel + ":";
			fieldCaseFee.Text		= CurrentCase.Fee.ToFriendlyString(MaxData.GetPortalCultureString(Page));
		}

		/// <summary>
		/// Splits the resolved date into separate date and time boxes, formatted with the server
		/// culture's short patterns. An empty part leaves its box blank, and a part DateTime.Parse
		/// cannot read throws.
		/// </summary>
		private void ResBil_Edit() {
			labelEditCloseDate.Text	= CurrentCase.ResolvedDate.FieldLabel + ":";
			fieldEditCloseDate.Text = "";
			fieldEditCloseTime.Text = "";
			if (!string.IsNullOrEmpty(CurrentCase.ResolvedDate.DateValue)) 
			{
				fieldEditCloseDate.Text = System.DateTime.Parse ( CurrentCase.ResolvedDate.DateValue.ToString() ).ToShortDateString();
			}
			if (!string.IsNullOrEmpty(CurrentCase.ResolvedDate.TimeValue)) 
			{
				fieldEditCloseTime.Text = System.DateTime.Parse ( CurrentCase.ResolvedDate.TimeValue.ToString() ).ToShortTimeString();
			}
			labelEditClosedBy.Text	= CurrentCase.ResolvedBy.FieldLabel + ":";
			fieldEditClosedBy.Text	= MaxData.GetUserDisplayNameByKey(Page, userAccess, CurrentCase.ResolvedBy.Value);
			
			
			labelEditArticleNumber.Text		= CurrentCase.ArticleNumber.FieldLabel + ":";
			fieldEditArticleNumber.Text		= CurrentCase.ArticleNumber.ToFriendlyString(MaxData.GetPortalCultureString(Page));

			labelEditArticleTitle.Text		= m_StrMgr.GetString(-1, "GEN_CS_TITLE");
			// Runs after the number box is filled from the case. On a match it also writes the
			// article's stored number back into both number fields.
			SetArticleTitle ();

			// After the modal closes the button posts back, and btnBrowse_Click picks up any
			// article key found in Session["__foundKB"].
			btnBrowse.Attributes.Add("onclick",
				"\r\n\t\t\t\t\topenModalWindow_Gen(\"../KBase/CaseArticleBrowse.aspx\", \r\n" +
				"\t\t\t\t\t\t\t\t\t\twindow, \r\n" +
				"\t\t\t\t\t\t\t\t\t\t\"edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:632px;dialogHeight:560px; \");return true;\r\n" +
				"\t\t\t\t\t" );
			// Browse and details are enabled only for users with knowledge-base read or approver
			// rights.
			btnBrowse.Enabled = (TabDialog.CurrentUser.Rights.KnowledgeBaseRead.Value || TabDialog.CurrentUser.Rights.KnowledgeBaseApprover.Value);
			btnDetails.Enabled = btnBrowse.Enabled;
		}

		#endregion		

		#region Web Form Designer generated code

		/// <summary>
		/// Event handlers are attached on every request before base.OnInit, so postback events
		/// reach them.
		/// </summary>
		protected override void OnInit(EventArgs e) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			btnSubTabBI.Click		+= new EventHandler(SwitchToBasicInfo);
			btnResBil.Click			+= new EventHandler(SwitchToResBil);
			btnSubTabUDFs.Click		+= new EventHandler(SwitchToUDFs);
			btnSubTabActivities.Click			+= new EventHandler(SwitchToActivities);
			btnBrowse.Click +=new EventHandler(btnBrowse_Click);
			btnDetails.Click +=new EventHandler(btnDetails_Click);
			btnEditContact.Click += new EventHandler(btnEditContact_Click);
			ddKeyFields.SelectedIndexChanged += new EventHandler(ddKeyFields_SelectedIndexChanged);
			ddEditKeyFields.SelectedIndexChanged += new System.EventHandler(ddEditKeyFields_SelectedIndexChanged);
			base.OnInit(e);
		}
		private void InitializeComponent() {
		}
		#endregion

		/// <summary>
		/// Saves the choice for later loads and reloads both UDF lists with the third argument
		/// false. It then rebuilds the view table and republishes client code. Because
		/// RefreshContent does not run on this postback, the published code holds only the IDs
		/// KeyFields_View registers.
		/// </summary>
		private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Retain the current Key Fields
			Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue as string;

			GlobalSetup();
			UdfCollectionCodeHolder.Value ="" ;
			udfDefList		= dbRead.GetUdfDefList( CurrentCase.Key , true , false);
			sysUdfDefList	= dbRead.GetSysUdfDefList (CurrentCase.Key , true , false);
			KeyFields_View();
			UdfCollectionCodeHolder.Value = g_sUdfClientCode;
			OnContentUpdate();
		}

		/// <summary>
		/// Edit-panel twin of the handler above: it rebuilds the edit slots and publishes their
		/// client IDs.
		/// </summary>
		private void ddEditKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Retain the current Key Fields
			Session["LastSelectedKeyFieldList"] = ddEditKeyFields.SelectedValue as string;

			GlobalSetup();
			UdfCollectionCodeHolder.Value ="" ;
			udfDefList		= dbRead.GetUdfDefList( CurrentCase.Key , true , false);
			sysUdfDefList	= dbRead.GetSysUdfDefList (CurrentCase.Key , true , false);
			KeyFields_Edit();
			UdfCollectionCodeHolder.Value = g_sUdfClientCode;
			OnContentUpdate();
		}

		#region Solution Note
		/// <summary>
		/// Reads the case's solution note through the dialog's case access object.
		/// </summary>
		private string GetSolutionNote(CSCase oCSCase) {
			return TabDialog.cscaseAccess.GetSolutionNote(oCSCase);
		}

		/// <summary>
		/// Writes the case's solution note through the dialog's case access object.
		/// </summary>
		private void SetSolutionNote(CSCase oCSCase, string sSolutionNote) {
			TabDialog.cscaseAccess.SetSolutionNote(oCSCase, sSolutionNote);
		}
		#endregion
		
		#region Tabs	
		/// <summary>
		/// Each sub-tab handler shows its own panel and hides the other three before SelectSubTab,
		/// which styles the buttons from panel visibility.
		/// </summary>
		private void SwitchToBasicInfo(object sender, System.EventArgs e) {
			panelBasicInfo.Visible		= true;
			panelResBil.Visible			= false;
			panelViewUDFs.Visible		= false;
			panelActivities.Visible		= false;
			SelectSubTab();
			OnContentUpdate();
		}

		private void SwitchToResBil(object sender, System.EventArgs e) {
			panelBasicInfo.Visible		= false;
			panelActivities.Visible		= false;
			panelViewUDFs.Visible		= false;
			panelResBil.Visible			= true;
			SelectSubTab();
			OnContentUpdate();
			// Runs after OnContentUpdate and enables or clears the close date and time according
			// to the selected status.
			EnableFieldsForResBil();
		}

		private void SwitchToUDFs(object sender, System.EventArgs e){
			panelBasicInfo.Visible		= false;
			panelResBil.Visible			= false;
			panelActivities.Visible		= false;
			panelViewUDFs.Visible		= true;
			SelectSubTab();
			// The UDF and activity handlers re-add their iframe script, since postbacks skip
			// RefreshContent.
			UDFsTab();
			OnContentUpdate();
		}

		private void SwitchToActivities(object sender, System.EventArgs e){
			panelBasicInfo.Visible		= false;
			panelResBil.Visible			= false;
			panelViewUDFs.Visible		= false;
			panelActivities.Visible		= true;
			SelectSubTab();
			ActivitiesTab();
			OnContentUpdate();
		}
		/// <summary>
		/// Gives the button of the visible panel the selected style and gives the other buttons the
		/// plain style.
		/// </summary>
		private void SelectSubTab() {
			btnResBil.CssClass		= (panelResBil.Visible)		? "subTabSelected" : "subTab";
			btnSubTabUDFs.CssClass	= (panelViewUDFs.Visible)	? "subTabSelected" : "subTab";
			btnSubTabBI.CssClass	= (panelBasicInfo.Visible)	? "subTabSelected" : "subTab";
			btnSubTabActivities.CssClass		= (panelActivities.Visible)	? "subTabSelected" : "subTab";
		}
		#endregion
		
		#region Helper Functions
		
		/// <summary>
		/// Binds without an extra empty entry.
		/// </summary>
		private void BindList(DropDownList ddList, MxField field ) {
			BindList(ddList, field, false, "");
		}

		/// <summary>
		/// Binds the field's options sorted by OptionsComparer and selects the item matching the
		/// field's value. String fields match their raw Value; other fields match their
		/// culture-formatted string. If nothing matches, an item with that value is inserted first
		/// and selected, with the user display name for the value as its text, or empty text when
		/// the value is empty.
		/// </summary>
		private void BindList(DropDownList ddList, MxField field, bool bAddEmptyEntry, string sEmptyEntryValue) {
			OptionList list = optAccess.ReadList(field);
			SortOptionList(ref list);
			string s = field.ToFriendlyString(MaxData.GetPortalCultureString(Page));
			// Any type whose name contains MxString uses the raw value.
			if (field.GetType().Name.IndexOf("MxString") > -1) s = ((MxString)field).Value;

			ddList.DataSource = list;
			ddList.DataTextField = "DisplayValue";
			ddList.DataValueField = "FieldValue";
			ddList.DataBind();
			// The empty entry is appended after binding, so it sits after the real options.
			if (bAddEmptyEntry) {
				ddList.Items.Add(new ListItem("", sEmptyEntryValue));
			}
			ListItem li = ddList.Items.FindByValue(s);
			if (li != null) {
				ddList.Items.FindByValue(s).Selected = true;
			} else {
				string n = "";
				if (s != "") {
					n = MaxData.GetUserDisplayNameByKey(Page, userAccess, s);
				}
				ddList.Items.Insert(0, new ListItem(n, s));
				ddList.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Sets the label to the UDF name plus a colon, and the textbox to its display value. The
		/// textbox is styled as required when mandatory, capped at the definition's maximum
		/// characters and made read-only when not modifiable. Without a definition the textbox is
		/// only emptied and given the plain style.
		/// </summary>
		private void BindField ( Label label , TextBox textbox , MyUdf udf )
		{
			if ( label != null ) 
			{
				label.Text = udf.Name ;
				label.Text += ":";
				label.CssClass ="toolbar_text" ;
			}
			textbox.CssClass = "toolbar_entry";
			textbox.Text="";
			if ( udf.definition != null )
			{
				if ( udf.definition.Mandatory != false )
				{
					textbox.CssClass ="toolbar_entry_required" ;
				}
				textbox.Text = udf.DisplayValue;
				textbox.MaxLength = udf.definition.MaximumCharacters;
				textbox.ReadOnly = ! udf.definition.Modifiable ;
			}
		}

		/// <summary>
		/// Wires a "..." picker button the same way FlattenUDFControl does. It does not hide the
		/// button, restyle the textbox or register client code.
		/// </summary>
		private void AssignUDFControls ( TextBox kudfField , Button kudfFieldButton , UdfDefinition definition )
		{
			kudfFieldButton.CssClass = "button";
			kudfFieldButton.Width = Unit.Pixel(20);
			kudfFieldButton.Height = Unit.Pixel(18);
			kudfFieldButton.Text = "...";

			string script = "";
			if ( definition != null )
			{
				if ( definition.DataType == UdfDefinition.DataTypes.Integer && !definition.SingleSelect )
					script = "return ShowTableUDFValue('" + Server.UrlEncode(CurrentCase.Key) + "', '" + Server.UrlEncode(definition.Key)+ "','edit','" + kudfField.ClientID + "');";
				else
					script = "return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentCase.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');" ;
				kudfFieldButton.Attributes.Add("onclick", script );
			}
		}

		/// <summary>
		/// Adds the asterisk when the case field is mandatory.
		/// </summary>
		private void MarkIfMandatory (Label label, MxField field ) {
			if (field.Mandatory) MarkLabelAsMandatory(label);
		}

		/// <summary>
		/// Uses the UDF definition's mandatory flag; a UDF without a definition gets no mark.
		/// </summary>
		private void MarkIfMandatory (Label label, MyUdf udffield ) {
			if ( udffield.definition != null )
			{
				if ( udffield.definition.Mandatory != false )
					MarkLabelAsMandatory ( label );
			}
		}

		/// <summary>
		/// Label Text renders as markup, so this shows a red superscript asterisk; each call
		/// appends another one.
		/// </summary>
		private void MarkLabelAsMandatory(Label label) {
			label.Text += "<sup><font color=red size=1>*</font></sup>";
		}

		/// <summary>
		/// Validates and assigns only when the field is modifiable; otherwise the input is silently
		/// ignored. Length bounds apply even to the default entry and use the untrimmed length. For
		/// example, with MaximumCharacters 10, a 12-character value throws "Subject: Too long
		/// string [max length=10]." for a field labelled Subject. A blank mandatory value throws
		/// unless IsDefaultCSEntry.
		/// </summary>
		private void CopyStringField(MxString Field, string Value) {
			if( Field.Modifiable ){
				if( Field.MaximumCharacters < Value.Length ) throw new Exception(Field.FieldLabel + ": " + string.Format("Too long string [max length={0}].", Field.MaximumCharacters) );
				if( Field.MinimumCharacters > Value.Length ) throw new Exception(Field.FieldLabel + ": " + string.Format("Too short string [min length={0}].", Field.MinimumCharacters) );
				if( Field.Mandatory && Value.Trim()==string.Empty) {
					if( ! IsDefaultCSEntry ) throw new Exception("Field '" + Field.FieldLabel + "' is mandatory and cannot be empty.");
				}
				Field.Value = Value;
			}
		}

		/// <summary>
		/// Text, dropdown and combo-box sources all go through the same string validation.
		/// </summary>
		private void CopyField(MxString field, TextBox tBox) {
			CopyStringField(field, tBox.Text);
		}

		private void CopyField(MxString field, DropDownList ddl) {
			CopyStringField(field, ddl.SelectedValue);
		}
		private void CopyField(MxString field, MaxComboBox mcmb) {
			CopyStringField(field, mcmb.Text);
		}

		/// <summary>
		/// Convert.ToInt32 throws on an empty or non-numeric selection, and SaveCase catches and
		/// reports it.
		/// </summary>
		private void CopyField(MxInteger field, DropDownList ddList) {
			if( field.Modifiable ) field.Value = Convert.ToInt32( ddList.SelectedValue );
		}

		private void CopyField(MxDouble field, TextBox tBox) {
			if( field.Modifiable ) {
				if( field.Mandatory && tBox.Text.Trim()==string.Empty ) {
					if( ! IsDefaultCSEntry ) throw new Exception("Field '" + field.FieldLabel + "' is mandatory and cannot be empty.");
				}
				try{
					field.Value = Convert.ToDouble ( tBox.Text );
				}catch {
					throw new Exception("Cannot convert the content of " + field.FieldLabel + " to double.");
				}
			}
		}

		/// <summary>
		/// The mandatory check runs even for non-modifiable fields. Parsing falls back in steps:
		/// the whole text, then the part before the first space, then the current time in
		/// MxDateTimePattern. Text with no space that fails to parse leaves the value unchanged. An
		/// empty box clears the value only for the field named DeadlineDate. Errors are shown
		/// through ErrorLog rather than stopping the save.
		/// </summary>
		private void CopyField(MxDateTime field, TextBox tBox) {
			if( field.Mandatory && tBox.Text.Trim()==string.Empty) { 
				if( ! IsDefaultCSEntry ) throw new Exception("Field '" + field.FieldLabel + "' is mandatory and cannot be empty.");
			}
			try{
				if( field.Modifiable ){
					if( tBox.Text.Trim()!= string.Empty ) {
						try{
							field.Value = MaxData.ParseStringToMxDateTime(tBox.Text);
						}catch (Exception){
							int iSpace = tBox.Text.IndexOf(" ");
							if( 0 < iSpace ) {
								try{
									field.Value = MaxData.ParseStringToMxDateTime(tBox.Text.Substring(0,iSpace));
								}catch (Exception){
									field.Value = MaxData.ParseStringToMxDateTime(System.DateTime.Now.ToString(MxDateTime.MxDateTimePattern));
								}
							}
						}
					}else{
						if (0 == field.FieldName.CompareTo("DeadlineDate"))
						{
							field.Value = "";
						}
					}
				}
			}catch (Exception ex){
				// The backslash sequence stays literal here, and the JavaScript string built by
				// ErrorLog turns it into a line break.
				ErrorLog("Cannot update " + field.FieldLabel + ". Input: " + tBox.Text + ".\\r\\n" + ex);
			}
		}

		/// <summary>
		/// Writes an alert script straight into the response. Real CRLF pairs become \r\n escapes
		/// and double quotes are backslash-escaped so the message stays inside the JavaScript
		/// string literal.
		/// </summary>
		private void ErrorLog(string Message) {
			Response.Write("<script>alert (\"" + Message.Replace("\r\n","\\r\\n").Replace("\"","\\\"") + "\");</script>");
		}

		/// <summary>
		/// Reads at most one article whose number equals the trimmed edit-box text. On a match it
		/// copies the number into both number fields and the encoded name into the title, and
		/// returns the article key. A failed read or no match returns "" and leaves the title as it
		/// was.
		/// </summary>
		private string SetArticleTitle() {
			ArticleAccess articleAccess = TabDialog.Master.CreateArticleAccess(TabDialog.LoginString);
			ArticleList articleList = null;
			try{
				articleList			= articleAccess.ReadList(Search.EQ("ArticleNumber",fieldEditArticleNumber.Text.Trim()), 1 );
			}catch {
				articleList = null;
			}
			if(  articleList != null  &&  articleList.Count > 0 ) {
				Article article			= articleList.Item(0);
				fieldEditArticleNumber.Text = article.ArticleNumber.Value;
				fieldArticleNumber.Text = article.ArticleNumber.Value;
				fieldArticleTitle.Text		= Server.HtmlEncode(article.Name.Value);
				return article.Key;
			}
			return "";
		}
		/// <summary>
		/// Uses the article key left in session, removing it first so it applies once, and writes
		/// that article's number into the edit box. Lookup errors are ignored, and nothing happens
		/// when the session value is absent.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e) {
			
			if ( Session["__foundKB"] != null )
			{
				GlobalSetup();
				string ArticleKey = Session["__foundKB"] as string ;
				Session.Remove("__foundKB");
				ArticleAccess articleAccess = TabDialog.Master.CreateArticleAccess(TabDialog.LoginString);
				try{
					ArticleList articleList			= articleAccess.ReadList(Search.KEY(ArticleKey ), 1 );
					if( articleList != null  &&  articleList.Count > 0 ) {
						Article article			= articleList.Item(0);
						fieldEditArticleNumber.Text = article.ArticleNumber.Value;
					}
				}catch {
					//Do nothing
				}
				OnContentUpdate();
			}
		}

		/// <summary>
		/// Resolves the article from the number box through SetArticleTitle and opens its info page
		/// in a 700 by 570 dialog only when it is found; content is updated either way.
		/// </summary>
		private void btnDetails_Click(object sender, System.EventArgs e) {
		
			GlobalSetup();

			string articleKey = "";
			if ( (articleKey = SetArticleTitle() ) != "" )
				jscript.openDialog ( Page, "../KBase/contentArticleInfo.aspx?mode=edit&_key=" + Server.UrlEncode ( articleKey ) , 700 , 570 );

			OnContentUpdate();
		}

		/// <summary>
		/// Copies the options into an ArrayList and sorts them with OptionsComparer. It then
		/// refills the same list object with new Option objects that keep each display and field
		/// value and pass 0 as the first argument. A null list or one with fewer than two items is
		/// left alone.
		/// </summary>
		private void SortOptionList(ref OptionList list) {
			if ( list == null || list.Count < 2  ) return;
			System.Collections.ArrayList sortedList = new System.Collections.ArrayList(list.Count);
			foreach ( Option o in list )
				sortedList.Add(o);

			sortedList.Sort( new Valraria.External.Comparers.OptionsComparer() );

			list.Clear();
			for ( int x = 0 ; x < sortedList.Count ; x ++ )
				list.Add ( new Option ( 0 , ((Option)sortedList[x]).DisplayValue , ((Option)sortedList[x]).FieldValue ) ) ;
		}

		/// <summary>
		/// When the selected status is a resolved one or NewStatus is "1", it enables the close
		/// date, close time and calendar button. Otherwise it clears and disables them. Nothing
		/// changes when no status is selected, and Int32.Parse throws on a non-numeric status
		/// value.
		/// </summary>
		private void EnableFieldsForResBil() {
			if (fieldEditStatus.SelectedItem == null) return;
			
			bool isADefaultCaseAndResolved = MaxData.IsAResolvedCSCaseStatus(Page, TabDialog.cscaseAccess, Int32.Parse(fieldEditStatus.SelectedItem.Value)) || NewStatus.Value == "1";
			if (!isADefaultCaseAndResolved) 
			{
				fieldEditCloseDate.Text = "";
				fieldEditCloseTime.Text = "";
			}
			fieldEditCloseDate.Enabled = isADefaultCaseAndResolved;
			fieldEditCloseTime.Enabled = isADefaultCaseAndResolved;
			spanCloseDateCalendarButton.Visible = isADefaultCaseAndResolved;

			EnsureGUIforEnabledFields(fieldEditCloseDate);
			EnsureGUIforEnabledFields(fieldEditCloseTime);
		}

		/// <summary>
		/// Enabled fields get the entry style and disabled ones the white style.
		/// </summary>
		private void EnsureGUIforEnabledFields(WebControl fieldControl){
			if(fieldControl.Enabled)
				fieldControl.CssClass = "toolbar_entry";
			else
				fieldControl.CssClass = "toolbar_entry_white";
		}

		/// <summary>
		/// Skips an empty key and the text "undefined", which is what a script writes when it
		/// assigns an undefined result to an input value.
		/// </summary>
		private void btnEditContact_Click(object sender, System.EventArgs e) {
			if (fieldContactKeyHidden.Text != "" && fieldContactKeyHidden.Text != "undefined")
			{
				GlobalSetup();
				fieldEditContact.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, fieldContactKeyHidden.Text));
			}
		}
		/// <summary>
		/// Shows the status dropdown when the case's Status field is modifiable, and otherwise its
		/// read-only label. It also refreshes IsDefaultCSEntry.
		/// </summary>
		private void DisplayReadOnlyFieldsInEditMode() {
			IsDefaultCSEntry = (CurrentCase.GetType().Name == "DefaultCSCaseEntry");
			bool isStatusEditable = CurrentCase.Status.Modifiable;
			fieldReadOnlyStatus.Visible = !isStatusEditable;
			fieldEditStatus.Visible = isStatusEditable;
		}
		#endregion
		
		#region MaxContentControl	
		/// <summary>
		/// Save refreshes content and marks the dialog dirty on success, then falls through to the
		/// base action. On failure Save forces Edit mode, restores the edit panels and iframes, and
		/// returns false without calling the base. Cancel does nothing here; Edit and any other
		/// action refresh content first.
		/// </summary>
		public override bool DoAction(ActionsFooter.MaxActionEnum Action)
		{
			switch( Action )
			{
				case ActionsFooter.MaxActionEnum.Save:
				{
					if (SaveCase()) 
					{
						RefreshContent ();
						TabDialog.Dirty = true;
					} 
					else 
					{
						// Revert to "Edit" mode
						TabDialog.Mode = MaxTabbedDialogMode.Edit;
						// Same visibility rule as in GlobalSetup. It is reapplied because
						// GlobalSetup already ran with the earlier mode and will not run again
						// this request.
						panelViewBasicInfo.Visible	= (TabDialog.Mode == MaxTabbedDialogMode.View);
						panelViewResBil.Visible		= (TabDialog.Mode == MaxTabbedDialogMode.View);
						panelEditBasicInfo.Visible	= (TabDialog.Mode == MaxTabbedDialogMode.Edit);
						panelEditResBil.Visible		= (TabDialog.Mode == MaxTabbedDialogMode.Edit);
						DisplayReadOnlyFieldsInEditMode();
						// Iframe scripts are re-added because this path does not call
						// RefreshContent.
						UDFsTab();
						ActivitiesTab();
						return false;
					}	
				} break;
				case ActionsFooter.MaxActionEnum.Cancel: {
				} break;
				default:
				case ActionsFooter.MaxActionEnum.Edit: {
					RefreshContent ();
				} break;
			}			
			return base.DoAction(Action);
		}
		/// <summary>
		/// Runs in this order: reload both UDF lists with the third argument false; check product,
		/// category and assignment for non-default cases; copy edited values into the case; parse
		/// the close date; store the case, reread it into the dialog and save UDF changes. Any
		/// exception is shown through ErrorLog and gives false.
		/// </summary>
		private bool SaveCase() {
			try{
				GlobalSetup();
				udfDefList										= dbRead.GetUdfDefList( CurrentCase.Key , true , false);
				sysUdfDefList									= dbRead.GetSysUdfDefList (CurrentCase.Key , true , false);
				IsDefaultCSEntry = (CurrentCase.GetType().Name == "DefaultCSCaseEntry");
				if (!IsDefaultCSEntry){
					if ( CurrentCase.Product.Mandatory )
					{
						if ( fieldEditProduct.Text == string.Empty ) 
							throw new Exception ("Product field is mandatory and cannot be empty.");
					}
					if ( CurrentCase.Category.Mandatory )
					{
						if ( fieldEditCategory.Text == string.Empty ) 
							throw new Exception ("Category field is mandatory and cannot be empty.");
					}

					if (!ValidateAssignment()) return false;
				}

				// Subject comes from whichever subject box is visible, matching the choice
				// GlobalSetup made for new entries.
				if (fieldEditSubject.Visible) 
					CopyField(CurrentCase.Subject, fieldEditSubject);
				else
					CopyField(CurrentCase.Subject, fieldEditDefaultSubject);
		
				CopyField(CurrentCase.Description, fieldEditDescription);

				CopyField(CurrentCase.Type, fieldEditType);
				CopyField(CurrentCase.Origin, fieldEditOrigin);
				CopyField(CurrentCase.Status, fieldEditStatus);
				CopyField(CurrentCase.Priority, fieldEditPriority);
				CopyField(CurrentCase.Severity, fieldEditSeverity);
		
				CopyField(CurrentCase.ArticleNumber, fieldEditArticleNumber);

				// Contact key is copied only when the picker left a real value.
				if ( fieldContactKeyHidden.Text != string.Empty && fieldContactKeyHidden.Text != "undefined" )
					CopyField(CurrentCase.ContactKey, fieldContactKeyHidden);

				// Date and time text are joined with one space and parsed together. This happens
				// only when the date box is enabled and not empty.
				if (fieldEditCloseDate.Enabled && fieldEditCloseDate.Text != "") {
					string DateTime = fieldEditCloseDate.Text + " " + fieldEditCloseTime.Text;
					try{
						CurrentCase.ResolvedDate.Value = MaxData.ParseStringToMxDateTime (DateTime);
					}catch {
						ErrorLog("Unable to convert " + CurrentCase.ResolvedDate.FieldLabel + " field. Please verify the input.");
						return false;
					}
				}

				// The default entry is stored for the logged-in user taken from session. Real
				// cases are inserted when they have no case ID yet and updated otherwise.
				if ( IsDefaultCSEntry )
				{
					TabDialog.cscaseAccess.SetDefaultCSCaseEntry((DefaultCSCaseEntry)CurrentCase, ((User)Session["loggedInUser"]).Key);
				}
				else
				{
					if( 0 == CurrentCase.CaseId.Value.Length ) {
						TabDialog.cscaseAccess.Insert(CurrentCase);
						// After an insert the key joins the dialog's entry list, and the
						// Activities button is enabled only if the insert produced a case ID.
						TabDialog.AddEntryToList(CurrentCase.Key);
						btnSubTabActivities.Enabled = ((CurrentCase.CaseId.Value.Length > 0) && (!IsDefaultCSEntry));
					}else{
						TabDialog.cscaseAccess.Update(CurrentCase);
					}
				}
				// The case is reread so the dialog holds the stored version. DoSaveUDF then runs
				// against CurrentCase.Key.
				TabDialog.CurrentEntry =TabDialog.ReadEntry ( CurrentCase.Key );
				TabDialog.CurrentEntryKey		= CurrentCase.Key;
				DoSaveUDF();				
			}
			catch (Exception ex)
			{
				ErrorLog("Error while saving the case: " + ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns true; SaveCase stops without saving when this returns false.
		/// </summary>
		private bool ValidateAssignment() {
			return true;
		}
		#endregion

		#region UDF
		/// <summary>
		/// For user UDFs that have a field, the UserInt flags are checked in order: the 1 flag
		/// inserts, else the 4 flag deletes, else the 2 flag updates. An update becomes a delete
		/// when a DateTime or string-typed value is empty; Integer and Memo types never count as
		/// empty. For example, UserInt 5 carries flags 1 and 4 and only inserts. System UDFs honour
		/// only the 1 and 2 flags, and definitions without a field are skipped.
		/// </summary>
		private void DoSaveUDF()
		{
			if ( udfDefList != null )
			{
				foreach ( UdfDefinition definition in udfDefList )
				{
					if ( definition.Field != null )
					{
						if ( ( definition.UserInt & 1 ) > 0 )
						{
							eUdfAccess.Insert ( definition.Field , CurrentCase.Key );
						}
						else if ( ( definition.UserInt & 4 ) > 0)
						{
							eUdfAccess.Delete ( definition.Field , CurrentCase.Key );
						}
						else if ( ( definition.UserInt & 2 ) > 0)
						{
							bool isEmpty = false;
							switch( definition.DataType )
							{
								case UdfDefinition.DataTypes.Integer: break ;
								case UdfDefinition.DataTypes.DateTime: if ( ((MxDateTime)definition.Field).Value == "" ) isEmpty = true ; break ; 
								case UdfDefinition.DataTypes.Memo: break ;
								default: if ( ((MxString)definition.Field).Value == "" ) isEmpty = true;break ;
							}
							if ( isEmpty )
								eUdfAccess.Delete ( definition.Field , CurrentCase.Key )  ;	
							else
								eUdfAccess.Update ( definition.Field , CurrentCase.Key ) ;
						}
					}
				}
			}
			if ( sysUdfDefList != null )
			{
				foreach ( UdfDefinition definition in sysUdfDefList )
				{
					if ( definition.Field != null )
					{
						if ( ( definition.UserInt & 1 ) > 0 )
						{
							eUdfAccess.Insert ( definition.Field , CurrentCase.Key );
						}
						else if ( ( definition.UserInt & 2 ) > 0 )
						{
							eUdfAccess.Update ( definition.Field , CurrentCase.Key ) ;
						}
					}
				}
			}
		}
		/// <summary>
		/// Throws the localized empty-mandatory message at the first modifiable, mandatory
		/// definition without a field, in either list. Default entries never throw here.
		/// </summary>
		private void CheckMandatoryUDF()
		{
			if ( udfDefList != null )
			{
				foreach ( UdfDefinition definition in udfDefList )
				{
					if( definition.Mandatory && definition.Field == null && definition.Modifiable ) {
						if( ! IsDefaultCSEntry ) throw new Exception(m_StrMgr.GetString(-1, "MSG_EmptyMandatoryUDFs"));
					}
				}
			}
			if ( sysUdfDefList != null )
			{
				foreach ( UdfDefinition definition in sysUdfDefList )
				{
					if( definition.Mandatory && definition.Field == null && definition.Modifiable ) {
						if( ! IsDefaultCSEntry ) throw new Exception(m_StrMgr.GetString(-1, "MSG_EmptyMandatoryUDFs"));
					}
				}
			}
		}
		#endregion
		
	}
}
