/*
 * Renders and saves the basic-information tab of a tabbed address-book entry dialog as an ASP.NET
 * user control. GlobalSetup must run first: it takes the dialog from the control three parents up,
 * fixes CurrentEntry and creates the access objects the other methods use. PrepareUdfLists then
 * loads the standard and system UDF lists. View methods build HTML table strings from them, edit
 * methods bind text boxes and drop-downs, and client script calls collect in g_sUdfClientCode for
 * a hidden field. On Save, SaveEntry copies controls back into the entry and persists it, then
 * DoSaveUDF writes UDF changes marked in UserInt bits.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;
	using Valraria.Web.UI;
	using Valraria.External;
	using Valraria.Web.UI.ActionsFooter;
	using UserAccess = Valraria.Data.UserAccess;
	using SessionVars = Valraria.External.SessionVars;
	using Valraria.External.Dialogs.TabbedDialogs;
	using Valraria.External.Dialogs.TabbedDialogs.Tabs;
	using Valraria.External.Dialogs.UDF;
	using Valraria.External.Comparers;
	using System.Collections;
	using System.Text;
	using System.Diagnostics;
	using RenvaZa;

	/// <summary>
	///		Summary description for basicinfo.
	/// </summary>
	public class BasicInfo : MaxAbContentControl
	{
		/// <summary>
		/// Number of kudf label, field and button triples declared below (kudf0 to kudf7).
		/// KeyFields_Edit looks them up by name, so raising this without adding matching controls
		/// makes FindControl return null and the reset loop throw. The key-field list must also
		/// hold at most this many definitions, one per slot.
		/// </summary>
		private const int MAX_KEY_FIELDS = 8;
		/// <summary>
		/// Shown as a browser alert by SaveEntry when an existing, non-contact entry is saved with
		/// an owner or read-access selection that differs from the stored one.
		/// </summary>
		private const string ChangeSecurityWarningMessage = "You have changed the security on this entry. Any contacts associated with this entry will not have their security automatically changed. If desired you can changed it manually.";
		private const string MandatoryUDFIsEmptyErrorMessage = "At least one mandatory UDF is empty.";

		/// <summary>
		/// Hidden input that tells client script how many key-field slots KeyFields_Edit filled;
		/// Page_Load declares its client id on every request.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden NumberOfKUDFsToShow;
		/// <summary>
		/// Hidden input that receives the collected _auc(...) calls from g_sUdfClientCode, each
		/// pairing a UDF key with the client id of the element that shows it.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden UdfCollectionCodeHolder;
		protected System.Web.UI.WebControls.Button btnSubTabBI;
		protected System.Web.UI.WebControls.Button btnSubTabUDFs;
		protected System.Web.UI.WebControls.Button btnSubTabActivs;
		protected System.Web.UI.WebControls.Label lblNameAndAddress;
		protected System.Web.UI.WebControls.Label lblPhones;
		protected System.Web.UI.WebControls.Label lblEmails;
		protected System.Web.UI.WebControls.Label lblKeyFieldsLabel;
		protected System.Web.UI.WebControls.DropDownList ddKeyFields;
		protected System.Web.UI.WebControls.Label lblKeyFields;
		protected System.Web.UI.WebControls.Label lblContactDetails;
		protected System.Web.UI.WebControls.Panel panelViewBasicInfo;
		protected System.Web.UI.WebControls.Panel panelView;
		protected System.Web.UI.WebControls.Label labelTitle;
		protected System.Web.UI.WebControls.TextBox fieldTitle;
		protected System.Web.UI.WebControls.Label labelFirstName;
		protected System.Web.UI.WebControls.TextBox fieldFirstName;
		protected System.Web.UI.WebControls.Label labelMiddleName;
		protected System.Web.UI.WebControls.TextBox fieldMiddleName;
		protected System.Web.UI.WebControls.Label labelLastName;
		protected System.Web.UI.WebControls.TextBox fieldLastName;
		protected System.Web.UI.WebControls.Label labelPosition;
		protected System.Web.UI.WebControls.Label labelSalutation;
		protected System.Web.UI.WebControls.TextBox fieldPosition;
		protected System.Web.UI.WebControls.TextBox fieldSalutation;
		protected System.Web.UI.WebControls.Panel panelEditNamePart;
		protected System.Web.UI.WebControls.Label labelCompanyName;
		protected System.Web.UI.WebControls.TextBox fieldCompanyName;
		protected System.Web.UI.WebControls.Panel panelEditCompanyPart;
		protected System.Web.UI.WebControls.Label labelDepartment;
		protected System.Web.UI.WebControls.Label labelDivision;
		protected System.Web.UI.WebControls.TextBox fieldDepartment;
		protected System.Web.UI.WebControls.TextBox fieldDivision;
		protected System.Web.UI.WebControls.Label labelAddress1;
		protected System.Web.UI.WebControls.TextBox fieldAddress1;
		protected System.Web.UI.WebControls.Label labelAddress2;
		protected System.Web.UI.WebControls.TextBox fieldAddress2;
		protected System.Web.UI.WebControls.Button buttonAddress;
		protected System.Web.UI.WebControls.Label labelCity;
		protected System.Web.UI.WebControls.TextBox fieldCity;
		protected System.Web.UI.WebControls.Label labelState;
		protected System.Web.UI.WebControls.TextBox fieldState;
		protected System.Web.UI.WebControls.Label labelZip;
		protected System.Web.UI.WebControls.TextBox fieldZip;
		protected System.Web.UI.WebControls.Label labelCountry;
		protected System.Web.UI.WebControls.TextBox fieldCountry;
		protected System.Web.UI.WebControls.TextBox fieldPhone1Description;
		protected System.Web.UI.WebControls.TextBox fieldPhone1;
		protected System.Web.UI.WebControls.TextBox fieldPhone1Extension;
		protected System.Web.UI.WebControls.TextBox fieldPhone2Description;
		protected System.Web.UI.WebControls.TextBox fieldPhone2;
		protected System.Web.UI.WebControls.TextBox fieldPhone2Extension;
		protected System.Web.UI.WebControls.TextBox fieldPhone3Description;
		protected System.Web.UI.WebControls.TextBox fieldPhone3;
		protected System.Web.UI.WebControls.TextBox fieldPhone3Extension;
		protected System.Web.UI.WebControls.TextBox fieldPhone4Description;
		protected System.Web.UI.WebControls.TextBox fieldPhone4;
		protected System.Web.UI.WebControls.TextBox fieldPhone4Extension;
		protected System.Web.UI.WebControls.Button buttonEmails;
		protected System.Web.UI.WebControls.TextBox fieldEmail1Description;
		protected System.Web.UI.WebControls.TextBox fieldEmail1;
		protected System.Web.UI.WebControls.TextBox fieldEmail2Description;
		protected System.Web.UI.WebControls.TextBox fieldEmail2;
		protected System.Web.UI.WebControls.TextBox fieldEmail3Description;
		protected System.Web.UI.WebControls.TextBox fieldEmail3;
		protected System.Web.UI.WebControls.Label labelWebsite;
		protected System.Web.UI.WebControls.TextBox fieldWebsite;
		protected System.Web.UI.WebControls.Label lblEditKeyFieldsLabel;
		protected System.Web.UI.WebControls.DropDownList ddEditKeyFields;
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
		protected System.Web.UI.WebControls.Label labelDoNotSolicit;
		protected System.Web.UI.WebControls.TextBox fieldDoNotSolicit;
		protected System.Web.UI.WebControls.Button buttonDoNotSolicit;
		protected System.Web.UI.WebControls.Label labelCategory;
		protected System.Web.UI.WebControls.TextBox fieldCategory;
		protected System.Web.UI.WebControls.Button buttonCategory;
		protected System.Web.UI.WebControls.Label labelReportsTo;
		/// <summary>
		/// Edit-mode list of the parent's other contacts, filled by BindContactsList; SaveEntry
		/// copies its selected key into the contact's ReportsTo.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList fieldReportsTo;
		protected System.Web.UI.WebControls.Panel panelReportsTo;
		protected System.Web.UI.WebControls.Label labelAccManager;
		protected System.Web.UI.WebControls.DropDownList fieldAccManager;
		protected System.Web.UI.WebControls.Panel panelAccManager;
		protected System.Web.UI.WebControls.Label labelFullAccess;
		protected System.Web.UI.WebControls.DropDownList fieldFullAccess;
		protected System.Web.UI.WebControls.Label labelReadAccess;
		protected System.Web.UI.WebControls.DropDownList fieldReadAccess;
		protected System.Web.UI.WebControls.Label labelPartner;
		protected System.Web.UI.WebControls.TextBox fieldPartner;
		protected System.Web.UI.WebControls.Label labelLead;
		protected System.Web.UI.WebControls.DropDownList fieldLead;
		protected System.Web.UI.WebControls.Label labelLeadStatus;
		protected System.Web.UI.WebControls.TextBox fieldLeadStatus;
		protected System.Web.UI.WebControls.Button buttonLeadStatus;
		protected System.Web.UI.WebControls.Label labelMaxExchDist;
		protected System.Web.UI.WebControls.TextBox fieldMaxExchDist;
		protected System.Web.UI.WebControls.Button buttonMaxExchDist;
		protected System.Web.UI.WebControls.Panel panelEdit;
		protected System.Web.UI.WebControls.Panel panelBasicInfo;
		protected System.Web.UI.WebControls.Panel panelViewUDFs;
		protected System.Web.UI.WebControls.Panel panelActivities;
		/// <summary>
		/// Holds the key of the partner entry shown in fieldPartner; when it is non-empty at save
		/// time, SaveEntry links that entry as a partner.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox fieldPartnerHidden;

		/// <summary>
		/// Typed view of Context.Profile; the cast throws InvalidCastException if the profile
		/// object is of another type.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return ( System.Web.Profile.DefaultProfile ) Context.Profile;
			}
		}
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return ( ASP.global_asax ) Context.ApplicationInstance;
			}
		}
		/// <summary>
		/// MyUdf wrappers for the three email UDFs and the website UDF. The pairing does not follow
		/// name order: Em1 is EmailUdf1, webSite is EmailUdf2, Em2 is EmailUdf3 and Em3 is
		/// EmailUdf4. OtherInfo_View, OtherInfo_Edit and SaveEntry reassign them, and DoSaveUDF
		/// depends on the values SaveEntry left in them.
		/// </summary>
		private MyUdf Em1;
		private MyUdf Em2;
		private MyUdf Em3;
		private MyUdf webSite;
		/// <summary>
		/// Filled by PrepareUdfLists. GetUDFValueFromSession searches udfDefList before
		/// sysUdfDefList, and the view and edit builders look up single UDFs in them by TypeEnum
		/// id.
		/// </summary>
		private UdfDefinitionList udfDefList;		// all standard udfs for edit
		private UdfDefinitionList sysUdfDefList;	// all network udfs for edit
		/// <summary>
		/// Guards GlobalSetup so it runs once per control instance; DoAction clears it after a
		/// successful save so that a later GlobalSetup call rebuilds the setup.
		/// </summary>
		private bool GlobalSetupIsDone = false;
		
		/// <summary>
		/// there is two various definition list corresponding to udf data. udfDefList keeps the definition of usual udfs, and
		/// sysUdfDefList keeps the special udfs which belong to the network profile
		/// </summary>
		private DBRead dbRead;
		/// <summary>
		/// Access objects created in GlobalSetup from TabDialog.Master with the dialog's login
		/// string. They stay null until it runs, so code that reaches them must come after a
		/// GlobalSetup call.
		/// </summary>
		private UserAccess userAccess;
		private UdfAccess eUdfAccess;
		private DetailFieldAccess dfUdfAccess;
		private GroupAccess groupAccess;
		private OptionAccess optAccess;
		/// <summary>
		/// Session keys set in GlobalSetup. UDFSessionID is derived from the current entry's key,
		/// and sysUdfDefListSessionID is that value with "_sys" appended. DoSaveUDF and
		/// CheckMandatoryUDF read UDF lists from session under these keys, and DBRead receives
		/// UDFSessionID.
		/// </summary>
		private string sysUdfDefListSessionID;
		private string UDFSessionID;

		/// <summary>
		/// udfDefListSessionID keeps the udf list for current user and current entry. To improve the performance, we want to read
		/// the list only once. Storing the list in session will do some improvement. 
		/// </summary>
		private KeyFieldValues KfValues;
		/// <summary>
		/// Script text collected by AddUdfClientCode during one request. It starts empty on each
		/// new control instance and is copied into UdfCollectionCodeHolder after the builders have
		/// run.
		/// </summary>
		private string g_sUdfClientCode = "";

		/// <summary>
		/// Suffix for generated view-cell ids, incremented by each UDF KeyFieldLine call, so two
		/// definitions with the same FieldName still get distinct ids.
		/// </summary>
		private int fieldIdCounter = 0;

		#region strings
		/// <summary>
		/// Localized headings read by the markup; SetInterfaceStrings refills them on every load.
		/// </summary>
		protected string interfaceStringNameAddr = "";
		protected string interfaceStringOtherInfo = "";
		protected string interfaceStringKeyFldFor = "";
		protected string interfaceStringPhoneNum = "";
		protected string interfaceStringEmailWeb = "";
		protected string interfaceStringContactDetails = "";
		private StrResourceMgr m_StrMgr;	// String resource manager

		/// <summary>
		/// Reads localized headings from m_StrMgr, which InitializeComponent takes from session
		/// during OnInit. If that session entry is missing, m_StrMgr is null and these calls throw.
		/// </summary>
		private void SetInterfaceStrings()
		{
			interfaceStringNameAddr = m_StrMgr.GetString( -1, "FLD_ABOOK_PRINT_VIEW_NAME_ADDR" );
			interfaceStringOtherInfo = m_StrMgr.GetString( -1, "GEN_ABOOK_OTHER_INFO" );
			interfaceStringKeyFldFor = m_StrMgr.GetString( -1, "GEN_ABOOK_KEY_FLD_FOR" );
			interfaceStringPhoneNum = m_StrMgr.GetString( -1, "GEN_ABOOK_PHONE_NUM" );
			interfaceStringEmailWeb = m_StrMgr.GetString( -1, "GEN_ABOOK_EMAIL_WEB" );
			interfaceStringContactDetails = m_StrMgr.GetString( -1, "GEN_ABOOK_CONTACT_DETAILS" );
		}
		#endregion

		/// <summary>
		/// Runs on every request. The headings and the two hidden-field client-id declarations are
		/// written each time, but the full rebuild through RefreshContent happens only on the
		/// first, non-postback request. Postbacks rebuild only what the event handlers and DoAction
		/// touch.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings(); //keep interface strings up-to-date
			// Response.Write during Page_Load sends this text ahead of the page's rendered markup,
			// so the declarations come before the form controls in the output.
			Response.Write(SessionVars.ClientIDDeclaration(NumberOfKUDFsToShow));
			Response.Write(SessionVars.ClientIDDeclaration(UdfCollectionCodeHolder));
			if ( !IsPostBack )
				RefreshContent();
		}

		/// <summary>
		/// Binds the control to its dialog and data once per instance. The dialog is taken as the
		/// great-grandparent control, so this control must stay nested exactly three levels inside
		/// a MaxTabbedAbDialog or the cast throws. CurrentEntry must be fixed before the session
		/// ids because they derive from its key, and SecurityAccess runs last because it reads both
		/// the dialog and the entry.
		/// </summary>
		private void GlobalSetup()
		{
			if ( GlobalSetupIsDone ) return;
			// The flag is set before the work, so if setup throws partway through, a later call in
			// the same request does not retry it.
			GlobalSetupIsDone = true;

			( ( MaxContentControl ) this ).TabDialog = ( MaxTabbedAbDialog ) Parent.Parent.Parent;
			// ReadOnly is shown with the View layout; after this point only View, Edit and New
			// matter to the panel logic.
			if ( TabDialog.Mode == MaxTabbedDialogMode.ReadOnly )
				TabDialog.Mode = MaxTabbedDialogMode.View;

			CurrentEntry = TabDialog.CurrentEntry;
			// With no entry on the dialog yet, the dialog is asked to prepare a new one, and that
			// object becomes CurrentEntry.
			if ( CurrentEntry == null )
			{
				TabDialog.PrepareNewAbEntry();
				CurrentEntry = TabDialog.CurrentEntry;
			}
			
			UDFSessionID = Valraria.External.Dialogs.UDF.UDFSessionID.DefineUDFSessionID( CurrentEntry.Key );
			sysUdfDefListSessionID =  UDFSessionID + "_sys";
			// DBRead is given the same session key that DoSaveUDF later reads the standard UDF
			// list from.
			dbRead = new DBRead( this, TabDialog.Master, TabDialog.LoginString, UDFSessionID );
			optAccess = TabDialog.Master.CreateOptionAccess( TabDialog.LoginString );
			userAccess = TabDialog.Master.CreateUserAccess( TabDialog.LoginString );
			eUdfAccess = TabDialog.Master.CreateUdfAccess( TabDialog.LoginString );
			dfUdfAccess = TabDialog.Master.CreateDetailFieldAccess( TabDialog.LoginString );
			groupAccess = TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);
			// Edit and New both show the edit panel; every other mode shows the view panel.
			panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
			panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit || TabDialog.Mode == MaxTabbedDialogMode.New;

			SecurityAccess();
		}

		/// <summary>
		/// Prepare all representations of the tab.
		/// </summary>
		public override void RefreshContent()
		{
			// Order matters. GlobalSetup supplies TabDialog and CurrentEntry, and the UDF lists
			// must be loaded before the tab builders read them. The hidden field is assigned last
			// so it holds the client code appended by both the view and the edit builders.
			GlobalSetup();
			
			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();

			// Passing true lets PrepareUdfLists apply the user's default values to a new entry;
			// the flag is also passed on to DBRead.
			PrepareUdfLists( true );
			BasicInfoTab();
			UDFsTab();
			ActivitiesTab();

			UdfCollectionCodeHolder.Value = g_sUdfClientCode;
		}

		/// <summary>
		/// 
		/// </summary>
		private void PrepareUdfLists( bool forceRead )
		{
			// Fills udfDefList and sysUdfDefList for the current entry. RefreshContent passes
			// true, while SaveEntry and the two key-field drop-down handlers pass false.
			Trace.Write( "PrepareUdfLists Start" );
			/// Preparing udfs.
			if ( CurrentEntry != null )
			{
				// With an entry, both lists are read for its key and forceRead is passed through
				// to DBRead; KfValues is rebuilt from the pair on every call.
				udfDefList = dbRead.GetUdfDefList( CurrentEntry.Key, true, forceRead );
				sysUdfDefList = dbRead.GetSysUdfDefList( CurrentEntry.Key, true, forceRead );

				KfValues = new KeyFieldValues( udfDefList, sysUdfDefList );

				// Only for a new or auto-saved entry, and only on a forced read, are the current
				// user's default entry values loaded into both lists. Definitions with repeated
				// keys are then removed.
				if ( TabDialog.CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.NewEntry || TabDialog.CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.AutoSave )
				{
					if ( forceRead )
					{
						eUdfAccess.LoadCurrentUserDefaultEntryValues( ref udfDefList );
						dfUdfAccess.LoadCurrentUserDefaultEntryValues( ref sysUdfDefList );
						ClearDuplicates( udfDefList );
						ClearDuplicates( sysUdfDefList );
					}
				}
			}
			else
			{
				// Without an entry, both lists are read for an empty key with forceRead false.
				udfDefList = dbRead.GetUdfDefList( "", true, false );
				sysUdfDefList = dbRead.GetSysUdfDefList( "", true, false );
			}
			Trace.Write( "PrepareUdfLists End" );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private bool ClearDuplicates( UdfDefinitionList oUdfList )
		{
			Trace.Write( "ClearDuplicates Start" );
			// Copies the list, sorts the copy by key and keeps the first definition of each run of
			// equal keys, then rewrites the caller's list in place in sorted order. Example: keys
			// B, A, B sort to A, B, B; the result is A, B and the method returns true.
			// ArrayList.Sort is not stable, so input order does not decide which of two equal-key
			// definitions survives.
			ArrayList alList = new ArrayList( ( UdfDefinitionList ) oUdfList );
			alList.Sort( new UDFComparerByKey( ) );

			bool bFoundDuplicates = false;
			UdfDefinitionList newList = new UdfDefinitionList();

			UdfDefinition prevDef = null;
			for ( int i = 0; i < alList.Count; ++i )
			{
				UdfDefinition curDef = ( UdfDefinition ) alList[ i ];
				// Only neighbouring definitions are compared, which is enough because the sort has
				// already grouped equal keys together.
				if ( ( prevDef == null ) || ( curDef.Key != prevDef.Key ) )
				{
					newList.Add( curDef );
					prevDef = curDef; 
				}
				else
					bFoundDuplicates = true;
			}

			// The original list object is cleared and refilled, so callers holding a reference see
			// the de-duplicated contents.
			oUdfList.Clear();
			foreach ( UdfDefinition def in newList )
				oUdfList.Add( def );
			Trace.Write( "ClearDuplicates End" );
			return bFoundDuplicates;
		}

		/// <summary>
		/// Security access (different for different markets)
		/// </summary>
		private void SecurityAccess()
		{
			// Edit starts enabled. It is turned off when the user lacks the entry-modify right, or
			// has that right but lacks full access to this entry's key. Save is disabled only when
			// the right is missing.
			TabDialog.EnableEditButton();
			if ( TabDialog.CurrentUser.Rights.AbEntryModify.Value == false )
			{
				TabDialog.DisableEditButton();
				TabDialog.DisableSaveButton();
			}
			else
			{
				bool isAccessGranted = TabDialog.abEntryAccess.IsFullAccessGranted(TabDialog.CurrentEntryKey);
				if (!isAccessGranted)
				{
					TabDialog.DisableEditButton();
				}
				else
				{
					TabDialog.EnableEditButton();
				}
				TabDialog.EnableSaveButton();
			}

			btnSubTabUDFs.Enabled = TabDialog.CurrentUser.Rights.UdfRead.Value;
			btnSubTabActivs.Enabled = true;
			if ( IsInsertMode() || MaxData.IsDefaultEntry(TabDialog.CurrentEntry) )
			{
				btnSubTabActivs.Enabled = false;
			}

			btnSubTabUDFs.Enabled = false;
			btnSubTabActivs.Enabled = false;
			
			btnSubTabUDFs.Visible = false;
			btnSubTabActivs.Visible = false;
		}

		/// <summary>
		/// Builds both the view and the edit representations in any mode, leaving the choice to the
		/// panel visibility set in GlobalSetup. FillKeyFieldDropdown runs first because
		/// KeyFields_View and KeyFields_Edit read the selected values of its two drop-downs.
		/// </summary>
		private void BasicInfoTab()
		{
			if (CurrentEntry != null)
			{
				FillKeyFieldDropdown();

				NameAndAddress_View();
				OtherInfo_View();
				KeyFields_View();
				ContactDetails_View();

				NameAndAddress_Edit();
				OtherInfo_Edit();
				KeyFields_Edit();
				ContactDetails_Edit();
			}
		}
		/// <summary>
		/// 
		/// </summary>
		private void UDFsTab()
		{
			// Emits a script that points the iframe with id ifrUDFs at the UDF page for the
			// current entry. Mode is "edit" only in Edit mode, so a New entry opens the page as
			// "view". The parent key is passed only for a contact whose dialog has a ParentEntry.
			// Each call adds another script literal to Controls.
			GlobalSetup();
			string sParentKey = "";
			string sUrl = SessionVars.ScriptEnclose("var ifr = document.getElementById(\"ifrUDFs\"); if ( ifr ) ifr.src = \"{0}\";");			
			string sFrameUrl = "Tabs/UDFs.aspx?ShowBlank={0}&mode={1}&key={2}&parentKey={3}";
			string sMode = ((TabDialog.Mode == MaxTabbedDialogMode.Edit)?"edit":"view");
			if ( (MaxData.IsContact(CurrentEntry)) && (TabDialog.ParentEntry!=null) )
				sParentKey = TabDialog.ParentEntry.Key;

			// The page address is completed first and then placed into the script's {0}. Both keys
			// are URL-encoded, so a key containing spaces or ampersands stays a single query
			// value.
			sFrameUrl = string.Format( sFrameUrl, MaxData.ShowBlankUdfsFlag( Page ), sMode, Server.UrlEncode( CurrentEntry.Key ), Server.UrlEncode( sParentKey ) );
			sUrl = string.Format( sUrl, sFrameUrl );
			Controls.Add( new LiteralControl( sUrl ) );
		}

		/// <summary>
		/// 
		/// </summary>
		private void ActivitiesTab()
		{
			// Same pattern as UDFsTab, for the ifrActivs iframe and the activities page, without
			// the ShowBlank parameter.
			GlobalSetup();
			string sParentKey = "";
			string sUrl = SessionVars.ScriptEnclose("var ifr = document.getElementById(\"ifrActivs\"); if ( ifr ) ifr.src = \"{0}\";");			
			string sFrameUrl = "Tabs/Activities.aspx?mode={0}&key={1}&parentKey={2}";
			string sMode = ((TabDialog.Mode == MaxTabbedDialogMode.Edit)?"edit":"view");
			if ( (MaxData.IsContact(CurrentEntry)) && (TabDialog.ParentEntry!=null) )
				sParentKey = TabDialog.ParentEntry.Key;

			sFrameUrl = string.Format( sFrameUrl, sMode, Server.UrlEncode(  CurrentEntry.Key ), Server.UrlEncode( sParentKey ) );
			sUrl = string.Format( sUrl, sFrameUrl );
			Controls.Add( new LiteralControl( sUrl ) );
		}

		/// <summary>
		/// 
		/// </summary>
		private void NameAndAddress_View()
		{
            // Assembles the name block as HTML, HTML-encoding each value before passing it with
            // its separator to Common.StringWithEnd. A company's full name is bold. For
            // individuals, contacts and the default entry, the name and position come first and
            // the company or parent line is bold.
            string addr = "";
			if ( MaxData.IsCompany( CurrentEntry ) )
			{
				Company company = ( Company ) CurrentEntry;
				addr = MakeBold( new Common( ).StringWithEnd( Server.HtmlEncode( company.FullName.Value ), "<br>" ) );
			}
			else if ( MaxData.IsIndividual( CurrentEntry ) )
			{
				Individual individual = ( Individual ) CurrentEntry;
				addr = new Common( ).StringWithEnd( Server.HtmlEncode( individual.FullName.Value ), "<br>" );
				addr += new Common( ).StringWithEnd( Server.HtmlEncode( individual.Position.Value ), "<br>" );
				addr += MakeBold( new Common( ).StringWithEnd( Server.HtmlEncode( individual.CompanyName.Value ), "<br>" ) );
			}
			else if ( MaxData.IsContact( CurrentEntry ) )
			{
				Contact contact = ( Contact ) CurrentEntry;
				addr = new Common( ).StringWithEnd( Server.HtmlEncode( contact.FullName.Value ), "<br>" );
				addr += new Common( ).StringWithEnd( Server.HtmlEncode( contact.Position.Value ), "<br>" );
				addr += MakeBold( new Common( ).StringWithEnd( Server.HtmlEncode( contact.Parent.Value ), "<br>" ) );
			}
			else if ( MaxData.IsDefaultEntry( CurrentEntry ) )
			{
				DefaultEntry entry = ( DefaultEntry ) CurrentEntry;
				addr = new Common( ).StringWithEnd( Server.HtmlEncode( entry.FullName.Value ), "<br>" );
				addr += new Common( ).StringWithEnd( Server.HtmlEncode( entry.Position.Value ), "<br>" );
				addr += MakeBold( new Common( ).StringWithEnd( Server.HtmlEncode( entry.FullName.Value ), "<br>" ) );
			}

			// The address lines follow for every entry type, with city, state and zip sharing one
			// line separated by spaces; CurrentAddress must be non-null here.
			addr += new Common( ).StringWithEnd( Server.HtmlEncode( CurrentEntry.CurrentAddress.AddressLine1.Value ), "<br>" );
			addr += new Common( ).StringWithEnd( Server.HtmlEncode( CurrentEntry.CurrentAddress.AddressLine2.Value ), "<br>" );
			addr += new Common( ).StringWithEnd( Server.HtmlEncode( CurrentEntry.CurrentAddress.City.Value ), " " );
			addr += new Common( ).StringWithEnd( Server.HtmlEncode( CurrentEntry.CurrentAddress.StateProvince.Value ), " " );
			addr += new Common( ).StringWithEnd( Server.HtmlEncode( CurrentEntry.CurrentAddress.ZipCode.Value ), "<br>" );
			addr += new Common( ).StringWithEnd( Server.HtmlEncode( CurrentEntry.CurrentAddress.Country.Value ), "<br>" );

			lblNameAndAddress.Text = addr;
		}
		/// <summary>
		/// 
		/// </summary>
		private void OtherInfo_View()
		{
			// Builds the phone table and the email-and-website table. The four UDF lookups must
			// succeed, because DisplayValue is read from them without a null check. The first
			// email row uses the bold variant.
			string sList = "";

			//get email,central email,email yomegagere and website from defaultList
			Em1 = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.EmailUdf1 );
			webSite = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.EmailUdf2 );
			Em2 = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.EmailUdf3 );
			Em3 = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.EmailUdf4 );

			// Each phone row is left out when its description, number and extension are all empty.
			sList = "<table width=\"100%\"><tr><td colspan=2> "  + m_StrMgr.GetString( -1, "GEN_ABOOK_PHONE_NUM" ) +  "</td></tr>";
			// phone
			sList += PhoneLine( CurrentEntry.Phone1Description.Value, CurrentEntry.Phone1.Value, CurrentEntry.Phone1Extension.Value );
			sList += PhoneLine( CurrentEntry.Phone2Description.Value, CurrentEntry.Phone2.Value, CurrentEntry.Phone2Extension.Value );
			sList += PhoneLine( CurrentEntry.Phone3Description.Value, CurrentEntry.Phone3.Value, CurrentEntry.Phone3Extension.Value );
			sList += PhoneLine( CurrentEntry.Phone4Description.Value, CurrentEntry.Phone4.Value, CurrentEntry.Phone4Extension.Value );
            
			sList += "</table>";
			lblPhones.Text = sList;

			// Email descriptions come from the entry's basic fields, while the addresses come from
			// the UDF wrappers. The website row follows the three email rows.
			sList = "<table width=\"100%\"><tr><td colspan=2>" +  m_StrMgr.GetString( -1, "GEN_ABOOK_EMAIL_WEB" ) + "</td></tr>";
			// email
			sList += EmailLineBold( CurrentEntry.EmailAddress1Description.Value, Em1.DisplayValue );
			sList += EmailLine( CurrentEntry.EmailAddress2Description.Value, Em2.DisplayValue );
			sList += EmailLine( CurrentEntry.EmailAddress3Description.Value, Em3.DisplayValue );
			sList += WebsiteLine( webSite.DisplayValue );

			sList += "</table>";
			lblEmails.Text = sList;
		}
		/// <summary>
		/// 
		/// </summary>
		private void KeyFields_View()
		{
            // Lists the key-field UDFs of the container selected in ddKeyFields. Each value is
            // taken from the already loaded UDF lists through GetUDFValueFromSession, so
            // PrepareUdfLists must have run first. An empty container leaves the label empty
            // rather than showing an empty table.
            string sList = string.Empty;

            UdfAccess keyFieldAccess = TabDialog.Master.CreateUdfAccess( TabDialog.LoginString );
            UdfDefinitionList keyFieldUdfList = keyFieldAccess.ReadKeyFieldList( ddKeyFields.SelectedValue );
            
            if ( keyFieldUdfList.Count > 0 )
            {

                sList = "<table width=\"100%\">";
                foreach( UdfDefinition def in keyFieldUdfList )
                    sList += KeyFieldLine( def, GetUDFValueFromSession( def ) );
                sList += "</table>";
            }
			lblKeyFields.Text = sList;
		}
		/// <summary>
		/// 
		/// </summary>
		private void ContactDetails_View()
		{
			// Builds the contact-details table in a fixed order: solicitation code, category,
			// reports-to or account manager, owner, read access, partner, lead flag, the
			// lead-status UDF and, for non-contacts, the system UDF that the edit view binds to
			// fieldMaxExchDist.
			string sList = "";
			sList = "<table width=\"100%\">";

			/// Reading user to create connection between user key and user name
			UserAccess userAccess = TabDialog.Master.CreateUserAccess( TabDialog.LoginString );

			// The two UDFs looked up here must exist in sysUdfDefList. If a wrapper's definition
			// is null, that only yields an empty row, because KeyFieldLine returns an empty string
			// for a null definition.
			MyUdf notSolicitedUdf = UdfManager.GetMyUdfByID( sysUdfDefList, TypeEnum.SolicitationCode );

			sList += KeyFieldLine( notSolicitedUdf.definition );
			
			MyUdf maxCategoryUdf = UdfManager.GetMyUdfByID( sysUdfDefList, TypeEnum.MaxCategory );

			sList += KeyFieldLine( maxCategoryUdf.definition );

			// Reports to
			if ( MaxData.IsContact( CurrentEntry ) )
			{
				Contact contact = ( Contact ) CurrentEntry;
				string sReportsToName = "";
				// An empty ReportsTo key skips the lookup and shows an empty name.
				if ( contact.ReportsTo.Value.CompareTo( string.Empty ) != 0 )
				{
					sReportsToName = MaxData.getEntryName( MaxData.getEntryByKey( TabDialog.abEntryAccess, contact.ReportsTo.Value ) );
				}

				sList += KeyFieldLine( contact.ReportsTo, sReportsToName );
			}
			else if ( !MaxData.IsDefaultEntry( CurrentEntry ) )
			{
				// Account manager
				sList += KeyFieldLine( CurrentEntry.AccountManager, MaxData.GetUserDisplayNameByKey( Page, userAccess, CurrentEntry.AccountManager.Value ) );
			}

			// Access control
			string fullAccess = GetUserDisplayName( CurrentEntry.Owner.Value );

			// Owner and ReadAccess keys are turned into names by GetUserDisplayName. An empty key
			// shows "Public", and a key that is neither a user nor a group throws, which aborts
			// the whole view build.
			sList += KeyFieldLine( CurrentEntry.Owner, fullAccess );


			// Read access
			
			string readAccess = GetUserDisplayName( CurrentEntry.ReadAccess.Value );

			sList += KeyFieldLine( CurrentEntry.ReadAccess, readAccess );


			// Partner
			Hashtable partnerPairsHashtable = new Hashtable();
			// Only the first partner returned is displayed, by name; with no partners the row
			// shows an empty value.
			AbEntryList partners = TabDialog.abEntryAccess.ReadPartnerList( CurrentEntry, ref partnerPairsHashtable );
			string partner = "";
			string partnerLabel = m_StrMgr.GetString(-1, "FLD_PARTNER") + ":";

			if ( partners.Count > 0 && partner == "" )	// belt and braces
			{
				partner = MaxData.getEntryName( partners.Item( 0 ) );
			}

			// The lead row that follows uses the HtmlTag overload. LeadCheckBoxCode in view mode
			// yields a span reading Yes when LeadStatus is 1 and No for any other value.
			sList += KeyFieldLine( partnerLabel, partner );
			
			// Lead?
			sList += KeyFieldLine( CurrentEntry.LeadStatus, LeadCheckBoxCode( CurrentEntry, true ) );

            MyUdf leadStatus = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.UdfLeadStatus );
            // The lead-status row is added only when the UDF is found and has a FieldKey.
            if( leadStatus != null && null != leadStatus.FieldKey )
            {
                sList += KeyFieldLine( leadStatus.definition );
            }

			// Contacts never get the row for this system UDF; other entries get it only when it is
			// found with a FieldKey.
			if ( MaxData.IsContact( CurrentEntry ) != true )
			{
				MyUdf ValrariaExchangeControllingUdf = UdfManager.GetMyUdfByID( sysUdfDefList, TypeEnum.ValrariaExchangeControllingUdf );

				if ( ValrariaExchangeControllingUdf != null && null != ValrariaExchangeControllingUdf.FieldKey )
				{
					sList += KeyFieldLine( ValrariaExchangeControllingUdf.definition );
				}
			}
			sList += "</table>";
			lblContactDetails.Text = sList;
		}
		/// <summary>
		/// 
		/// </summary>
		private void NameAndAddress_Edit()
		{
			// set onclick of address button
			buttonAddress.Attributes.Add( "onclick", "return openMailingAddresses('" + Server.UrlEncode( CurrentEntry.Key ) + "')" );
            
			// set name part
			if ( CurrentEntry.GetType().Name.IndexOf( "Company" ) > -1 )
			{
				// The entry kind is chosen by a substring of the runtime type name, tested in the
				// order Company, Individual, Contact, DefaultEntry, so a type name containing
				// several of these words takes the first match. Companies show only the company
				// part, contacts only the name part, and individuals and the default entry show
				// both.
				panelEditNamePart.Visible = false;
				panelEditCompanyPart.Visible = true;

				Company company = ( Company ) CurrentEntry;

				BindField( labelCompanyName, fieldCompanyName, company.CompanyName );
			}
			else if ( CurrentEntry.GetType().Name.IndexOf( "Individual" ) > -1 )
			{
				panelEditNamePart.Visible = true;
				panelEditCompanyPart.Visible = true;

				Individual individual = ( Individual ) CurrentEntry;
				BindField( labelTitle, fieldTitle, individual.MrMs );
				BindField( labelFirstName, fieldFirstName, individual.FirstName );
				BindField( labelMiddleName, fieldMiddleName, individual.MiddleName );
				BindField( labelLastName, fieldLastName, individual.LastName );
				BindField( labelPosition, fieldPosition, individual.Position );
				BindField( labelSalutation, fieldSalutation, individual.Salutation );
				BindField( labelCompanyName, fieldCompanyName, individual.CompanyName );
			}
			else if ( CurrentEntry.GetType().Name.IndexOf( "Contact" ) > -1 )
			{
				panelEditNamePart.Visible = true;
				panelEditCompanyPart.Visible = false;

				Contact contact = ( Contact ) CurrentEntry;
				BindField( labelTitle, fieldTitle, contact.MrMs );
				BindField( labelFirstName, fieldFirstName, contact.FirstName );
				BindField( labelMiddleName, fieldMiddleName, contact.MiddleName );
				BindField( labelLastName, fieldLastName, contact.LastName );
				BindField( labelPosition, fieldPosition, contact.Position );
				BindField( labelSalutation, fieldSalutation, contact.Salutation );
			}
			else if ( CurrentEntry.GetType().Name.IndexOf( "DefaultEntry" ) > -1 )
			{
				panelEditNamePart.Visible = true;
				panelEditCompanyPart.Visible = true;

				DefaultEntry defaultEntry = ( DefaultEntry ) CurrentEntry;
				// The default entry is bound through Individual casts, so its runtime type must
				// derive from Individual or the cast throws.
				BindField( labelTitle, fieldTitle, ( ( Individual ) defaultEntry ).MrMs );
				BindField( labelFirstName, fieldFirstName, ( ( Individual ) defaultEntry ).FirstName );
				BindField( labelMiddleName, fieldMiddleName, ( ( Individual ) defaultEntry ).MiddleName );
				BindField( labelLastName, fieldLastName, ( ( Individual ) defaultEntry ).LastName );
				BindField( labelPosition, fieldPosition, ( ( Individual ) defaultEntry ).Position );
				BindField( labelSalutation, fieldSalutation, ( ( Individual ) defaultEntry ).Salutation );
				BindField( labelCompanyName, fieldCompanyName, ( ( Individual ) defaultEntry ).CompanyName );
			}

			// Department, division and the address are bound for every entry type, so
			// CurrentAddress must be non-null.
			BindField( labelDepartment, fieldDepartment, CurrentEntry.Department );
			BindField( labelDivision, fieldDivision, CurrentEntry.Division );

			BindField( labelAddress1, fieldAddress1, CurrentEntry.CurrentAddress.AddressLine1 );
			BindField( labelAddress2, fieldAddress2, CurrentEntry.CurrentAddress.AddressLine2 );
			BindField( labelCity, fieldCity, CurrentEntry.CurrentAddress.City);
			BindField( labelState, fieldState, CurrentEntry.CurrentAddress.StateProvince );
			BindField( labelZip, fieldZip, CurrentEntry.CurrentAddress.ZipCode );
			BindField( labelCountry, fieldCountry, CurrentEntry.CurrentAddress.Country );
		
			// Stores the entry object in session under CurrentEntryForMA, where other requests in
			// the same session can read it.
			Session[ "CurrentEntryForMA" ] = CurrentEntry;
		}
		/// <summary>
		/// 
		/// </summary>
		private void OtherInfo_Edit()
		{
			// The default-email button calls client script with this control's ClientID and the
			// encoded entry key; its server click handler then reads DefaultEmailIdx from session.
			buttonEmails.Attributes.Add( "onclick", "return openDefaultEmail('" + ClientID + "','" + Server.UrlEncode( CurrentEntry.Key ) + "')" );

			//get email,central email,email yomegagere and website from defaultList
			Em1 = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.EmailUdf1 );
			webSite = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.EmailUdf2 );
			Em2 = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.EmailUdf3 );
			Em3 = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.EmailUdf4 );

			// Phone and email-description boxes have no separate label, so BindField receives a
			// null label and only styles and fills the text box.
			BindField( null, fieldPhone1Description, CurrentEntry.Phone1Description );
			BindField( null, fieldPhone2Description, CurrentEntry.Phone2Description );
			BindField( null, fieldPhone3Description, CurrentEntry.Phone3Description );
			BindField( null, fieldPhone4Description, CurrentEntry.Phone4Description );

			BindField( null, fieldPhone1, CurrentEntry.Phone1 );
			BindField( null, fieldPhone2, CurrentEntry.Phone2 );
			BindField( null, fieldPhone3, CurrentEntry.Phone3 );
			BindField( null, fieldPhone4, CurrentEntry.Phone4 );

			BindField( null, fieldPhone1Extension, CurrentEntry.Phone1Extension );
			BindField( null, fieldPhone2Extension, CurrentEntry.Phone2Extension );
			BindField( null, fieldPhone3Extension, CurrentEntry.Phone3Extension );
			BindField( null, fieldPhone4Extension, CurrentEntry.Phone4Extension );

			BindField( null, fieldEmail1Description, CurrentEntry.EmailAddress1Description );
			BindField( null, fieldEmail2Description, CurrentEntry.EmailAddress2Description );
			BindField( null, fieldEmail3Description, CurrentEntry.EmailAddress3Description );

			// Called on the UDF definitions before the bindings below, which read
			// definition.Mandatory to choose the required style.
			CurrentEntry.SetBasicFieldMandatoryProperty( Em1.definition );
			CurrentEntry.SetBasicFieldMandatoryProperty( Em2.definition );
			CurrentEntry.SetBasicFieldMandatoryProperty( Em3.definition );
			CurrentEntry.SetBasicFieldMandatoryProperty( webSite.definition );

			BindField( null, fieldEmail1, Em1 );
			BindField( null, fieldEmail2, Em2 );
			BindField( null, fieldEmail3, Em3 );
			// The website wrapper's Name is overwritten with the localized label, because
			// BindField(MyUdf) copies udf.Name into the label.
			webSite.Name = m_StrMgr.GetString( -1, "FLD_AB_WEBSITE" );
			BindField( labelWebsite, fieldWebsite, webSite );
		}
		/// <summary>
		/// 
		/// </summary>
		private void KeyFields_Edit()
		{
			// Refills the eight key-field slots for the container selected in ddEditKeyFields and
			// reports how many were filled through the hidden field.
			UdfAccess keyFieldAccess = TabDialog.Master.CreateUdfAccess( TabDialog.LoginString );
			UdfDefinitionList keyFieldUdfList = keyFieldAccess.ReadKeyFieldList( ddEditKeyFields.SelectedValue );

            Label kudfLabel;
            TextBox kudfField;
            Button kudfFieldButton;

            // reset all fields to their default appearances (no data) and then populate the relevant fields
            for( int i = 0; i < MAX_KEY_FIELDS; ++i )
            {
                // Every slot is first blanked to a single space and stripped of its click and
                // focus handlers, so slots beyond the new list's length keep no text or script
                // from a previous container.
                kudfLabel = (Label)panelKeyFieldsEdit.FindControl("kudfLabel" + i);
                kudfField = (TextBox)panelKeyFieldsEdit.FindControl("kudf" + i + "fld" );
                kudfFieldButton = (Button)panelKeyFieldsEdit.FindControl("kudf" + i + "btn" );

                // reset visible fields
                kudfLabel.Text = " ";
                kudfLabel.Attributes.Remove( "onclick" );
                kudfField.Text = " ";
                kudfField.Attributes.Remove( "onfocus" );
            }
            
            // Slots are filled in list order, starting at 0. Example: a container with three
            // definitions fills slots 0 to 2, leaves 3 to 7 blank and sets the hidden field to
            // "3". A container with more than eight definitions reaches a slot name with no
            // control, where FindControl returns null.
            int numberOfKUDFsToShow = 0;
			if ( keyFieldUdfList.Count>0 )
			{
				foreach ( UdfDefinition def in keyFieldUdfList )
				{
					kudfLabel = ( Label ) panelKeyFieldsEdit.FindControl( "kudfLabel" + numberOfKUDFsToShow );
					kudfField = ( TextBox ) panelKeyFieldsEdit.FindControl( "kudf" + numberOfKUDFsToShow + "fld" );
					kudfFieldButton = ( Button ) panelKeyFieldsEdit.FindControl( "kudf" + numberOfKUDFsToShow + "btn" );

					MyUdf udf = new MyUdf( def );
					// The display value comes from the loaded UDF lists, not from the definition
					// returned for the container.
					udf.DisplayValue = GetUDFValueFromSession( def );
					BindField( kudfLabel, kudfField, udf );

					FlattenUDFControl( kudfLabel, kudfField, kudfFieldButton, def );

					// Forced to read-only after BindField, regardless of the definition's
					// Modifiable flag, so the value changes only through the button's client
					// handler set in FlattenUDFControl.
					kudfField.ReadOnly = true;
					kudfLabel.Visible = true;
					kudfField.Visible = true;
					kudfFieldButton.Visible = true;
					++numberOfKUDFsToShow;
				}
			}
			NumberOfKUDFsToShow.Value = numberOfKUDFsToShow.ToString();			
		}

		/// <summary>
		/// 
		/// </summary>
		private void FlattenUDFControl( Label kudfLabel, TextBox kudfField, Button kudfFieldButton, UdfDefinition definition )
		{
			// Turns a label, text box and button into a compact UDF display. The button is hidden
			// with display:none, and the field's focus script, also attached to the label's click,
			// passes all three client ids to showUdfBtn. With a null definition, no button script
			// or client code is registered, but the focus script is still set.
			kudfFieldButton.CssClass = "button";
			kudfFieldButton.Width = Unit.Pixel( 20 );
			kudfFieldButton.Height = Unit.Pixel( 18 );
			kudfFieldButton.Text = "...";
			kudfFieldButton.Attributes.Add( "style", "display:none" );
			string onclick = "";
			if ( definition != null )
			{
				// Non-table UDFs and single-select tables use ShowSimpleUDFValue; only
				// multi-select tables use ShowTableUDFValue. Both receive the encoded entry and
				// definition keys, "edit" and the text box's client id.
				if ( definition.DataType != UdfDefinition.dtTABLE || definition.SingleSelect )
				{
					onclick =
						"return ShowSimpleUDFValue('" + Server.UrlEncode( CurrentEntry.Key )
						+ "', '" + Server.UrlEncode( definition.Key )
						+ "','edit','" + kudfField.ClientID + "');";
				}
				else
				{
					onclick =
						"return ShowTableUDFValue('" + Server.UrlEncode( CurrentEntry.Key )
						+ "', '" + Server.UrlEncode( definition.Key )
						+ "','edit','" + kudfField.ClientID + "');";
				}

				AddUdfClientCode( definition.Key, kudfField.ClientID );

				kudfFieldButton.Attributes.Add( "onclick", onclick );
			}

			kudfField.Width = Unit.Pixel( 110 );
			kudfField.Attributes[ "onfocus" ] =
				"return showUdfBtn('" + kudfLabel.ClientID
				+ "','" + kudfField.ClientID
				+ "','" + kudfFieldButton.ClientID
				+ "');";
			kudfField.Attributes.Add( "style", "border:none;background:white;cursor:hand;" );

			// The tooltip copies the label text set by the earlier BindField call, including its
			// trailing colon.
			kudfLabel.Attributes.Add( "onclick", kudfField.Attributes[ "onfocus" ] );
			kudfLabel.ToolTip = kudfLabel.Text;
		}

		//Add all UDF_Id and its correspondent ClientIds for usage in the front-end
		private void AddUdfClientCode( string key, string id )
		{
			// Appends one _auc("key","id"); call. The key is HTML-encoded, so a double quote in it
			// is written as &quot; and does not end the script string early; the id is inserted as
			// given.
			g_sUdfClientCode += string.Format( "_auc(\"{0}\",\"{1}\");", Server.HtmlEncode( key ), id );
		}

		/// <summary>
		/// 
		/// </summary>
		private void ContactDetails_Edit()
		{
			// Binds the contact-details edit controls. Solicitation code and category are system
			// UDFs shown through FlattenUDFControl. Contacts get a reports-to list of their
			// parent's contacts; other entries get a disabled account-manager list.
			UserAccess userAccess = TabDialog.Master.CreateUserAccess( TabDialog.LoginString );

			MyUdf notSolicitedUdf = UdfManager.GetMyUdfByID( sysUdfDefList, TypeEnum.SolicitationCode );
			BindField( labelDoNotSolicit, fieldDoNotSolicit, notSolicitedUdf );
			FlattenUDFControl( labelDoNotSolicit, fieldDoNotSolicit, buttonDoNotSolicit, notSolicitedUdf.definition );

			MyUdf maxCategoryUdf = UdfManager.GetMyUdfByID( sysUdfDefList, TypeEnum.MaxCategory );
			BindField( labelCategory, fieldCategory, maxCategoryUdf );
			FlattenUDFControl( labelCategory, fieldCategory, buttonCategory, maxCategoryUdf.definition );
			
			if ( MaxData.IsContact( CurrentEntry ) )
			{
				Contact contact = ( Contact ) CurrentEntry;
				string parentKey;
				// The parent key comes from the dialog when it is set; otherwise it is looked up
				// from the contact.
				if ( TabDialog.ContactParentKey != null ) 
					parentKey = TabDialog.ContactParentKey;
				else 
					parentKey = MaxData.findParentKeyOfContact(TabDialog.abEntryAccess, contact);

				AbEntryList contactList = TabDialog.abEntryAccess.ReadContactList(parentKey);
				BindContactsList( labelReportsTo, fieldReportsTo, contact.ReportsTo, contactList );
                
				panelReportsTo.Visible = true;
				panelAccManager.Visible = false;
			}
			else
			{
				// The account-manager list gets a blank first item and is then disabled regardless
				// of the field's Modifiable flag.
				BindDropDown( labelAccManager, fieldAccManager, CurrentEntry.AccountManager, true );
				fieldAccManager.Enabled = false;
				fieldAccManager.CssClass = "toolbar_entry_white_disabled";
				panelReportsTo.Visible = false;
				panelAccManager.Visible = true;
			}

			// Changing the owner runs controlReadAccess for this control, and the same call is
			// also written into the page so that it runs on load.
			BindDropDown( labelFullAccess, fieldFullAccess, CurrentEntry.Owner, false );
			string refreshPortalReadAccess = string.Format( "controlReadAccess(\"{0}\");", ClientID );
			fieldFullAccess.Attributes.Add( "onchange", refreshPortalReadAccess );
			Controls.Add( new LiteralControl( SessionVars.ScriptEnclose( refreshPortalReadAccess ) ) );

			BindDropDown( labelReadAccess, fieldReadAccess, CurrentEntry.ReadAccess, false );

            // Both access lists end up disabled, overriding whatever BindDropDown set from
            // Modifiable.
            fieldFullAccess.Enabled = false;
			fieldReadAccess.Enabled = false;
            
            fieldFullAccess.CssClass = "toolbar_entry_white_disabled";
            fieldReadAccess.CssClass = "toolbar_entry_white_disabled";
            
            // Partner
			Hashtable partnerPairsHashtable = new Hashtable();
			AbEntryList partners = TabDialog.abEntryAccess.ReadPartnerList( CurrentEntry, ref partnerPairsHashtable );
			string partner = "";
			string partnerLabel = m_StrMgr.GetString(-1, "FLD_PARTNER") + ":";
		
			fieldPartnerHidden.Text = "";
			// With no stored partner, the entry for Session["visitorKey"] is added and its key is
			// kept, so saving links it as the partner. That session value must be present, since
			// ToString is called on it directly.
			if ( 0 == partners.Count )
			{
				AbEntry ent = MaxData.getEntryByKey( TabDialog.abEntryAccess, Session[ "visitorKey" ].ToString() );
				partners.Add( ent );
				fieldPartnerHidden.Text = ent.Key;
			}

			// From here there is at least one partner. The first one's name is shown and its key
			// is kept in the hidden field, so SaveEntry also calls AddPartnerLink for a partner
			// that is already linked.
			if ( partners.Count > 0 && partner == "" )	// belt and braces
			{
				partner = MaxData.getEntryName( partners.Item( 0 ) );
				fieldPartnerHidden.Text = partners.Item( 0 ).Key;
			}

			// A fresh MxField only applies the styles to the label and box; the label text and the
			// value are then set directly.
			BindField( labelPartner, fieldPartner, new MxField() );
			labelPartner.Text = partnerLabel;
			fieldPartner.Text = partner;
            fieldPartner.ReadOnly = true;
            fieldPartner.CssClass = "toolbar_entry_white_disabled";

			//AB_lead
			BindField( labelLead, new TextBox(), CurrentEntry.LeadStatus );
			// The lead label is bound through a throwaway text box. The drop-down is driven by
			// index, so LeadStatus 1 selects the second item, and SaveEntry writes the selected
			// index back.
			fieldLead.SelectedIndex = CurrentEntry.LeadStatus.Value;

			//AB_led_status
			MyUdf leadStatus = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.UdfLeadStatus );
			// The lead-status wrapper must be found, because BindField dereferences it. If its
			// definition is null, the box stays empty and no button script is added.
			BindField( labelLeadStatus, fieldLeadStatus, leadStatus );
			FlattenUDFControl( labelLeadStatus, fieldLeadStatus, buttonLeadStatus, leadStatus.definition );

            // ValrariaExchangeControllingUdf (not for contacts)
            MyUdf ValrariaExchangeControllingUdf = UdfManager.GetMyUdfByID( sysUdfDefList, TypeEnum.ValrariaExchangeControllingUdf );
            // This system UDF is bound only for non-contacts whose definition is found with a
            // FieldKey. For users without the modify right, it is hidden on a new entry and
            // read-only on an existing one.
            if ( MaxData.IsContact( CurrentEntry ) != true && ValrariaExchangeControllingUdf != null && null != ValrariaExchangeControllingUdf.FieldKey )
			{
                BindField(labelMaxExchDist, fieldMaxExchDist, ValrariaExchangeControllingUdf);
                // users without the right to modify this field can't see it on new entries
                // and see it read-only on existing ones
                if (!TabDialog.CurrentUser.Rights.AllowModifyDistributionField.Value )
                {
                    if (IsInsertMode())
                    {
                        labelMaxExchDist.Visible = false;
                        buttonMaxExchDist.Visible = false;
                        fieldMaxExchDist.Visible = false;
                    }
                    else
                    {
                        // show read-only
                        fieldMaxExchDist.ReadOnly = true;
                        buttonMaxExchDist.Visible = false;
                    }
                }
			}
			else
			{
				labelMaxExchDist.Visible = false;
				buttonMaxExchDist.Visible = false;
				fieldMaxExchDist.Visible = false;
			}
			// These final assignments leave the field read-only, with the disabled style and no
			// button, in every case.
			fieldMaxExchDist.ReadOnly = true;
            fieldMaxExchDist.CssClass = "toolbar_entry_white_disabled";
            buttonMaxExchDist.Visible = false;
		}

		/// <summary>
		/// Fills the view and edit key-field drop-downs with the same option list. Unlike
		/// NameAndAddress_Edit, the type test here is exact, so a subclass or the default entry
		/// gets no list. The lead flag passed on is LeadStatus equal to 1.
		/// </summary>
		private void FillKeyFieldDropdown()
		{
			// clear the edit and view dropdowns
			ddKeyFields.Items.Clear();
			ddEditKeyFields.Items.Clear();

			// get a list of available key field UDF containers
			OptionList keyFieldDescriptionList = null;

			if ( CurrentEntry.GetType().Equals( typeof( Company ) ) )
			{
				keyFieldDescriptionList = ExternalSessionManagement.GetKeyFieldListListForCompanies( Page, 1 == CurrentEntry.LeadStatus.Value );
			}
			else if ( CurrentEntry.GetType().Equals( typeof( Individual ) ) )
			{
				keyFieldDescriptionList = ExternalSessionManagement.GetKeyFieldListListForIndividuals( Page, 1 == CurrentEntry.LeadStatus.Value );
			}
			else if ( CurrentEntry.GetType().Equals( typeof( Contact ) ) )
			{
				keyFieldDescriptionList = ExternalSessionManagement.GetKeyFieldListListForContacts( Page, 1 == CurrentEntry.LeadStatus.Value );
			}

			// bind the display options to the drop downs 
			MaxData.BindOptionList( ddKeyFields, keyFieldDescriptionList );
			MaxData.BindOptionList( ddEditKeyFields, keyFieldDescriptionList );

			// if the user has already selected a key field list in the session memory, 
			// make that the currently selected option
			if ( Session[ "LastSelectedKeyFieldList" ] != null )
			{
				// Both drop-downs share the last selection. If the stored value is not in the
				// list, FindByValue returns null or the SelectedValue setter throws
				// ArgumentOutOfRangeException, and the empty catch keeps the default selection.
				try
				{
					ListItem li = ddKeyFields.Items.FindByValue( ( string ) Session[ "LastSelectedKeyFieldList" ] );
					li.Selected = true;

					ddEditKeyFields.SelectedValue = ( string ) Session[ "LastSelectedKeyFieldList" ];
				}
				catch
				{
				}
			}

			// if only one key field list is available, hide the dropdown and use the default title only.
			MaxContentControl.HideEmptyDropDownList( m_StrMgr.GetString( -1, "GEN_ABOOK_KEY_FLD_FOR" ) + " ", lblKeyFieldsLabel, ddKeyFields );
			MaxContentControl.HideEmptyDropDownList( m_StrMgr.GetString( -1, "GEN_ABOOK_KEY_FLD_FOR" ) + " ", lblEditKeyFieldsLabel, ddEditKeyFields );
		}

		/// <summary>
		/// 
		/// </summary>
		public override bool DoAction( MaxActionEnum Action )
		{
			// Save success clears the setup flag and either closes the dialog (default entry) or
			// marks it dirty. Save failure returns the dialog to Edit mode with the edit panel
			// shown, emits the iframe scripts again and returns false without calling the base
			// handler. Any action other than Save, Close and MyShortcuts clears the SELECTED_MA
			// mailing-address selection.
			switch ( Action )
			{
			case MaxActionEnum.Save:
				if ( SaveEntry() )
				{
					GlobalSetupIsDone = false;
					if ( MaxData.IsDefaultEntry( CurrentEntry ) )
					{
						TabDialog.Close();
					}
					else
					{
						TabDialog.Dirty = true;
					}
				}
				else
				{
					TabDialog.Mode = MaxTabbedDialogMode.Edit;
					panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
					// Only the edit panel is visible after a failed save, since the mode was just
					// set to Edit.
					panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
					UDFsTab();
					ActivitiesTab();
					return false;
				}
				break;
			case MaxActionEnum.Close:
				break;
			case MaxActionEnum.MyShortcuts:
				OnContentUpdate();
				break;
			default:
                Session.Remove("SELECTED_MA");
				break;
			}
		return base.DoAction( Action );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private bool IsInsertMode()
		{
			// Returns true when the entry is not yet stored. Example: a key the search finds gives
			// false, while a not-found exception or a null CurrentEntry gives true. Any other
			// exception is traced and treated as an existing entry.
			bool bInsert = false;
			try
			{
				bInsert = true;
                if (CurrentEntry != null)
                {
                    AbEntryList abList = TabDialog.abEntryAccess.ReadList( Search.KEY( CurrentEntry.Key ), 1 );
                    if ( abList.Count > 0 )
                        bInsert = false;
                }
			}
			catch ( MxFindObjectException )
			{
				bInsert = true;
			}
			catch ( Exception e )
			{
				System.Diagnostics.Trace.TraceError( e.ToString() );
				return false;
			}
			return bInsert;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private bool SaveEntry()
		{
			// Copies the edit controls into CurrentEntry, persists it and then saves the UDFs. The
			// insert check runs before any write, because after Insert the key would be found and
			// the entry treated as existing.
			GlobalSetup();
			bool bInsert = IsInsertMode();

			// Passing false means default values are not applied again, since PrepareUdfLists
			// applies them only on a forced read.
			PrepareUdfLists( false );

			try
			{
				CopyField( CurrentEntry.Department, fieldDepartment );
				CopyField( CurrentEntry.Division, fieldDivision );

				CopyField( CurrentEntry.CurrentAddress.AddressLine1, fieldAddress1 );
				CopyField( CurrentEntry.CurrentAddress.AddressLine2, fieldAddress2 );
				CopyField( CurrentEntry.CurrentAddress.City, fieldCity );
				CopyField( CurrentEntry.CurrentAddress.StateProvince, fieldState );
				CopyField( CurrentEntry.CurrentAddress.ZipCode, fieldZip );
				CopyField( CurrentEntry.CurrentAddress.Country, fieldCountry );

				CopyField( CurrentEntry.Phone1Description, fieldPhone1Description );
				CopyField( CurrentEntry.Phone2Description, fieldPhone2Description );
				CopyField( CurrentEntry.Phone3Description, fieldPhone3Description );
				CopyField( CurrentEntry.Phone4Description, fieldPhone4Description );

				CopyField( CurrentEntry.Phone1, fieldPhone1 );
				CopyField( CurrentEntry.Phone2, fieldPhone2 );
				CopyField( CurrentEntry.Phone3, fieldPhone3 );
				CopyField( CurrentEntry.Phone4, fieldPhone4 );

				CopyField( CurrentEntry.Phone1Extension, fieldPhone1Extension );
				CopyField( CurrentEntry.Phone2Extension, fieldPhone2Extension );
				CopyField( CurrentEntry.Phone3Extension, fieldPhone3Extension );
				CopyField( CurrentEntry.Phone4Extension, fieldPhone4Extension ); 
				
				if ( MaxData.IsContact( CurrentEntry ) )
				{
					CopyField( ( ( Contact ) CurrentEntry ).MrMs, fieldTitle );
					CopyField( ( ( Contact ) CurrentEntry ).FirstName, fieldFirstName );
					CopyField( ( ( Contact ) CurrentEntry ).MiddleName, fieldMiddleName );
					CopyField( ( ( Contact ) CurrentEntry ).LastName, fieldLastName );
					CopyField( ( ( Contact ) CurrentEntry ).Position, fieldPosition );
					CopyField( ( ( Contact ) CurrentEntry ).Salutation, fieldSalutation );
					CopyField( ( ( Contact ) CurrentEntry ).ReportsTo, fieldReportsTo );
				}
				else if ( MaxData.IsIndividual( CurrentEntry ) )
				{
					CopyField( ( ( Individual ) CurrentEntry ).MrMs, fieldTitle );
					CopyField( ( ( Individual ) CurrentEntry ).FirstName, fieldFirstName );
					CopyField( ( ( Individual ) CurrentEntry ).MiddleName, fieldMiddleName );
					CopyField( ( ( Individual ) CurrentEntry ).LastName, fieldLastName );
					CopyField( ( ( Individual ) CurrentEntry ).Position, fieldPosition );
					CopyField( ( ( Individual ) CurrentEntry ).Salutation, fieldSalutation );
					CopyField( ( ( Individual ) CurrentEntry ).CompanyName, fieldCompanyName );
					CopyField( ( ( Individual ) CurrentEntry ).AccountManager, fieldAccManager );
				}
				else if ( MaxData.IsDefaultEntry( CurrentEntry ) )
				{
					CopyField( ( ( DefaultEntry ) CurrentEntry ).CompanyName, fieldCompanyName );
					CopyField( ( ( DefaultEntry ) CurrentEntry ).MrMs, fieldTitle );
					CopyField( ( ( DefaultEntry ) CurrentEntry ).FirstName, fieldFirstName );
					CopyField( ( ( DefaultEntry ) CurrentEntry ).MiddleName, fieldMiddleName );
					CopyField( ( ( DefaultEntry ) CurrentEntry ).LastName, fieldLastName );
					CopyField( ( ( DefaultEntry ) CurrentEntry ).Position, fieldPosition );
					CopyField( ( ( DefaultEntry ) CurrentEntry ).Salutation, fieldSalutation );
					CopyField( ( ( DefaultEntry ) CurrentEntry ).AccountManager, fieldAccManager );
				}
				else
				{
					// Any entry that is not a contact, individual or default entry is treated as a
					// company. Another type fails the cast, and the save returns false through the
					// catch below.
					CopyField( ( ( Company ) CurrentEntry ).CompanyName, fieldCompanyName );
					CopyField( ( ( Company ) CurrentEntry ).AccountManager, fieldAccManager );
				}

				// if the user intentionally changed the read access rule, we need to notify them
				if ( !bInsert && ( false == MaxData.IsContact( CurrentEntry ) ) )
				{
					// This comparison must come before the CopyField calls below overwrite Owner
					// and ReadAccess. It runs only for existing non-contact entries and only
					// warns; the new values are still saved.
					bool bReadAccessIsModified = false;

					if ( CurrentEntry.Owner.Value != fieldFullAccess.SelectedValue )
						bReadAccessIsModified = true;
					if ( CurrentEntry.ReadAccess.Value != fieldReadAccess.SelectedValue )
						bReadAccessIsModified = true;

					if ( bReadAccessIsModified )
					{
						// popup a dialog that Max isn't going to modify the contacts' ReadAccess rule
						Valraria.External.Dialogs.TabbedDialogs.jscript.alert( this.Page, ChangeSecurityWarningMessage );
					}
				}

				CopyField( CurrentEntry.Owner, fieldFullAccess );
				CopyField( CurrentEntry.ReadAccess, fieldReadAccess );

				// Re-fetched from the freshly read lists so that DoSaveUDF works with wrappers for
				// this request's definitions, whose DisplayValue is then taken from the text
				// boxes.
				Em1 = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.EmailUdf1 );
				Em2 = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.EmailUdf3 );
				Em3 = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.EmailUdf4 );
				webSite = UdfManager.GetMyUdfByID( udfDefList, TypeEnum.EmailUdf2 );

				CopyField( Em1, fieldEmail1 );
				CopyField( Em2, fieldEmail2 );
				CopyField( Em3, fieldEmail3 );
				CopyField( webSite, fieldWebsite );

				CopyField( CurrentEntry.EmailAddress1Description, fieldEmail1Description );
				CopyField( CurrentEntry.EmailAddress2Description, fieldEmail2Description );
				CopyField( CurrentEntry.EmailAddress3Description, fieldEmail3Description );

				// An index of -1 means nothing is selected, so the stored lead status is left
				// unchanged.
				if ( fieldLead.SelectedIndex != -1 )
                    CurrentEntry.LeadStatus.Value = fieldLead.SelectedIndex;

				// Default entries are saved as the current user's defaults. New entries are
				// inserted, become the dialog's current entry and set session flags for the
				// recent-entries list. Existing entries are updated, passing the selected
				// mailing-address key if buttonAddress_Click left one in session, and that key is
				// then removed.
				if ( MaxData.IsDefaultEntry( CurrentEntry ) )
				{
					// not an actual address book entry.. we're just saving the defaults
					TabDialog.abEntryAccess.SetDefaultEntry( ( DefaultEntry ) CurrentEntry, TabDialog.CurrentUser.Key );
				}
				else if ( bInsert )
				{
					TabDialog.abEntryAccess.Insert( CurrentEntry );
					
					TabDialog.CurrentEntry = CurrentEntry;
					TabDialog.CurrentEntryKey = CurrentEntry.Key;

					TabDialog.abEntryAccess.AddToRecentEntryList( CurrentEntry.Key );
					Page.Session[ "newlyAddedEntryKey" ] = CurrentEntry.Key;
					Page.Session[ "recentAbEntriesRefresh" ] = Boolean.TrueString;
				}
				else
				{
					// Update relations between ab entry and maximizeUser.
					// Check if a user was changed (new maximizeUser) or not (old one)
					if ( Session[ "SELECTED_MA" ] != null )
					{
						string strEmployeeKey = Session[ "SELECTED_MA" ].ToString();
						TabDialog.abEntryAccess.Update( CurrentEntry, strEmployeeKey );
						Session.Remove( "SELECTED_MA" );
					}
					else
						TabDialog.abEntryAccess.Update( CurrentEntry );
				}

				// Runs for both insert and update whenever ContactDetails_Edit left a partner key
				// in the hidden field.
				if ( "" != fieldPartnerHidden.Text )
				{
					TabDialog.abEntryAccess.AddPartnerLink( CurrentEntry, fieldPartnerHidden.Text, true, "" );
				}
			}
			catch ( Exception ex )
			{
                // Any failure while copying or persisting is reported through ErrorLog and stops
                // the save before any UDFs are written.
                ErrorLog("Save exception: " + ex.ToString());
				return false;
			}

			return DoSaveUDF();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private bool DoSaveUDF()
		{
			// Writes the UDF changes flagged in each definition's UserInt bits: 1 means insert, 4
			// delete and 2 update, tested in that order so the first set bit wins. Example:
			// UserInt 3 inserts, 6 deletes, and 2 with an empty string value deletes instead of
			// updating. Flagged table and double UDFs are always updated.
			bool bUpdate = false;
			UdfDefinitionList udfList;

			udfList = ( UdfDefinitionList ) Session[ UDFSessionID ];
			if ( udfDefList == null )
				return false;
			try
			{
				foreach ( UdfDefinition udfDef in udfList )
				{
					// Each definition is compared with all four email and website wrappers;
					// SaveMyUdf marks it only when one of their keys matches.
					SaveMyUdf( udfDef, Em1 );
					SaveMyUdf( udfDef, Em2 );
					SaveMyUdf( udfDef, Em3 );
					SaveMyUdf( udfDef, webSite );

					if ( udfDef.Field != null )
					{
						if ( ( udfDef.UserInt & 1 ) > 0 )	// insertion (editing involved cannot be first usage)
						{
							eUdfAccess.Insert( udfDef.Field, CurrentEntry.Key );
							bUpdate = true;
						}
						else if ( ( udfDef.UserInt & 4 ) > 0 )	// deletion
						{
							eUdfAccess.Delete( udfDef.Field, CurrentEntry.Key );
							bUpdate = true;
						}
						else if ( ( udfDef.UserInt & 2 ) > 0 )	// updating
						{
							bool emptyField = false;
							switch ( udfDef.DataType )
							{
							case UdfDefinition.dtTABLE:
								break;
							case UdfDefinition.dtDATE:
								if ( ( ( MxDateTime ) udfDef.Field ).Value == "" )
									emptyField = true;
								break;
							case UdfDefinition.dtDOUBLE:
								break;
							default:
								if ( ( ( MxString ) udfDef.Field ).Value == "" )
									emptyField = true;
								break;
							}

							if ( emptyField )
								eUdfAccess.Delete( udfDef.Field, CurrentEntry.Key );
							else
								eUdfAccess.Update( udfDef.Field, CurrentEntry.Key );

							bUpdate = true;
						}
					}
				}
				if ( bUpdate )
				{
					Session[ "ForceRead" ] = true;
				}
			}
			catch ( Exception ex )
			{
				SessionVars.Alert( Page, "Exception while saving UDF entries: " + ex.ToString() );
				return false;
			}

			// The system list is handled second and only inserts or updates, with no delete and no
			// empty-value check. If its session entry is missing, false is returned after the
			// standard UDF changes have already been written.
			udfList = ( UdfDefinitionList ) Session[ sysUdfDefListSessionID ];
			if ( udfList == null )
				return false;

			try
			{
				foreach ( UdfDefinition udfDef in udfList )
				{
					SaveMyUdf( udfDef, Em1 );
					SaveMyUdf( udfDef, Em2 );
					SaveMyUdf( udfDef, Em3 );
					SaveMyUdf( udfDef, webSite );

					if ( udfDef.Field != null )
					{
						if ( ( udfDef.UserInt & 1 ) > 0 )	// insertion (editing involved cannot be first usage)
						{
							bUpdate = true;
							eUdfAccess.Insert( udfDef.Field, CurrentEntry.Key );
						}
						else if ( ( udfDef.UserInt & 2 ) > 0 )	// updating
						{
							bUpdate = true;
							eUdfAccess.Update( udfDef.Field, CurrentEntry.Key );
						}
					}
				}
			}
			catch ( Exception ex )
			{
				SessionVars.Alert( Page, "Exception while saving UDF entries: " + ex.ToString() );
				return false;
			}

			return true;
		}

		#region copy field
		/// <summary>
		/// 
		/// </summary>
		/// <param name="field">Max_Api object</param>
		/// <param name="tBox"></param>
		private void CopyField( MxString field, TextBox tBox )
		{
			// Writes only modifiable fields. A failure is shown through ErrorLog and rethrown, so
			// SaveEntry's catch ends the save.
			if ( field.Modifiable )
			{
				try
				{
					field.Value = tBox.Text;
				}
				catch ( Exception ex )
				{
					ErrorLog( "CopyField(): unable to copy " + tBox.ID + " field. " + ex.ToString() );
					throw ex;
				}
			}
		}
		private void CopyField( MxString field, DropDownList ddl )
		{
			// Same as the text-box version, but uses the drop-down's selected value.
			if ( field.Modifiable )
			{
				try
				{
					field.Value = ddl.SelectedValue;
				}
				catch ( Exception ex )
				{
					ErrorLog( "CopyField(): unable to copy " + ddl.ID + " field. " + ex.ToString() );
					throw ex;
				}
			}
		}
		#endregion

		/// <summary>
		/// 
		/// </summary>
		/// <param name="myUdf">Myudf is a wraper for UdfDefinition. It can be NULL.</param>
		/// <param name="tBox"></param>
		private void CopyField( MyUdf myUdf, TextBox tBox )
		{
			// A null wrapper or a non-modifiable definition is skipped, but a wrapper with a null
			// definition is still copied. Failures are only logged, so the save continues.
			if ( myUdf == null )
				return;
			if ( ( myUdf.definition != null ) && ( myUdf.definition.Modifiable == false ) )
				return;

			try
			{
				myUdf.DisplayValue = tBox.Text;
			}
			catch ( Exception ex )
			{
				ErrorLog( "CopyField(): unable to copy " + tBox.ID + " field. " + ex.ToString() );
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string MakeBold( string str )
		{
			return string.Format( "<b>{0}</b>", str );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="desc"></param>
		/// <param name="phone"></param>
		/// <param name="ext"></param>
		/// <returns></returns>
		private string PhoneLine( string desc, string phone, string ext )
		{
			// Returns an empty string when all three parts are empty. Example: "Work", "555", "12"
			// gives a row with "Work:" and "555 ext 12"; an empty description gives an empty first
			// cell.
			if ( desc == "" && phone == "" && ext == "" ) return "";
			if ( desc != "" ) desc += ":";
			if ( ext != "" ) ext = " ext " + ext;
			return "<tr><td nowrap style='overflow:hidden'>" + Server.HtmlEncode( desc ) + "</td><td nowrap style='overflow:hidden'>" + Server.HtmlEncode( phone + ext ) + "</td></tr>";
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="desc"></param>
		/// <param name="email"></param>
		/// <returns></returns>
		private string EmailLine( string desc, string email )
		{
			// Skipped when both parts are empty. The address is HTML-encoded and used as both the
			// mailto target and the link text.
			if ((desc == "") && (email == "")) return "";
			if (desc != "") desc += ":"; 
			return string.Format("<tr><td nowrap>{0}</td><td nowrap><a href=\"mailto:{2}\">{2}</a></td></tr>",
				Server.HtmlEncode(desc), Server.UrlEncode(CurrentEntry.Key), Server.HtmlEncode(email));
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="desc"></param>
		/// <param name="email"></param>
		/// <returns></returns>
		private string EmailLineBold( string desc, string email )
		{
			// Bold-label variant, used for the first email row.
			if ( ( desc == "" ) && ( email == "" ) ) return "";
			if ( desc != "" ) desc += ":";
			return string.Format( "<tr><td><b>{0}</b></td><td><a href=\"mailto:{2}\" )'>{2}</a></td></tr>",
				Server.HtmlEncode( desc ), Server.UrlEncode( CurrentEntry.Key ), Server.HtmlEncode( email ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="webUrl"></param>
		/// <returns></returns>
		private string WebsiteLine( string webUrl )
		{
			if ( webUrl == "" ) return "";
			return string.Format( "<tr><td>" + m_StrMgr.GetString( -1, "FLD_AB_WEBSITE" ) + ":</td><td><a target=_blank href=\"http://{0}\">{0}</a></td></tr>", Server.HtmlEncode( webUrl ) );
		}
		
		#region KFLine
		/// <summary>
		/// 
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		private string KeyFieldLine( MxField field )
		{
			// Uses the field's friendly string for the portal culture as the displayed value.
			return KeyFieldLine( field, field.ToFriendlyString( MaxData.GetPortalCultureString( Page ) ) );
		}
		private string KeyFieldLine( MxField field, HtmlTag tag )
		{
			// Returns an empty string for a null field. The label is encoded and gets a red
			// asterisk when mandatory; the tag's markup goes in unencoded, with checked="checked"
			// shortened to checked.
			if ( field == null ) return "";
			string sLabel = Server.HtmlEncode( field.FieldLabel );
			if ( field.Mandatory ) sLabel += "<sup><font color=red>*</font></sup>";
			sLabel += ":";
			string sValue = tag.Code.Replace("checked=\"checked\"","checked");
			
			return  "<tr><td class=fieldLabel style=\"overflow:hidden\">" + sLabel +"</td><td class=fieldValue style=\"overflow:hidden\">" + sValue + "</td></tr>";
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="field"></param>
		/// <param name="valueToDisplay"></param>
		/// <returns></returns>
		private string KeyFieldLine( MxField field, string valueToDisplay )
		{
			// Both label and value are HTML-encoded, and no mandatory marker is added.
			if ( field == null ) return "";
			string sLabel = Server.HtmlEncode( field.FieldLabel ) + ":";
			string sValue = Server.HtmlEncode( valueToDisplay );
			return "<tr><td class=fieldLabel>" + sLabel + "</td><td class=fieldValue>" + sValue + "</td></tr>";
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="fieldLabel"></param>
		/// <param name="valueToDisplay"></param>
		/// <returns></returns>
		private string KeyFieldLine( string fieldLabel, string valueToDisplay )
		{
			// The caller supplies the colon in the label text, as ContactDetails_View does for the
			// partner row.
			string sLabel = Server.HtmlEncode( fieldLabel );
			string sValue = Server.HtmlEncode( valueToDisplay );
			return "<tr><td class=fieldLabel>" + sLabel + "</td><td class=fieldValue>" + sValue + "</td></tr>";
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="def"></param>
		/// <returns></returns>
		private string KeyFieldLine( UdfDefinition def )
		{
			// Registers a client id for the value cell so script can find it by UDF key. Example:
			// FieldName "Due Date" with counter 4 yields kudfviewFldDue_Date4 after spaces become
			// underscores and the result is URL-encoded. A definition without a Field shows an
			// empty value.
			string sLabel = "";
			string sClientID = "";
			string sValue = "";
			if ( def == null ) return "";

			sLabel = Server.HtmlEncode( def.FieldName ) + ":";

			MxField field = def.Field;
			if ( field!=null ) sValue = Server.HtmlEncode( field.ToFriendlyString( MaxData.GetPortalCultureString( Page ) ) );
			sClientID = "kudfviewFld" + def.FieldName + fieldIdCounter++;
			sClientID = Server.UrlEncode( sClientID.Replace( " ", "_" ) );
			AddUdfClientCode( def.Key, sClientID );
			return "<tr><td class=fieldLabel>" + sLabel + "</td><td class=fieldValue id=\"" + sClientID + "\">" + sValue + "</td></tr>";
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="def"></param>
		/// <returns></returns>
		private string KeyFieldLine( UdfDefinition def, string valueToDisplay )
		{
			// Same id and registration scheme as the one-argument overload, but the caller
			// supplies the displayed value.
			string sValue = "";
			string sLabel = "";

			if ( def == null ) return "";
			
			sLabel = Server.HtmlEncode( def.FieldName ) + ":";
			MxField field = def.Field;
			
			string sClientID = "kudfviewFld" + def.FieldName + fieldIdCounter++;
			sClientID = Server.UrlEncode( sClientID.Replace( " ", "_" ) );
			AddUdfClientCode( def.Key, sClientID );
			return "<tr><td class=fieldLabel>" + sLabel + "</td><td class=fieldValue id=\"" + sClientID + "\">" + Server.HtmlEncode( valueToDisplay ) + "</td></tr>";
		}
		#endregion

		/// <summary>
		/// 
		/// </summary>
		/// <param name="aKey"></param>
		/// <returns></returns>
		private string GetUserDisplayName( string aKey )
		{
			// Maps an owner or read-access key to a name. Null or empty gives "Public", user keys
			// use the user-name lookup and group keys use the group lookup; any other object type
			// throws.
			string userName;
			if ( string.IsNullOrEmpty( aKey ) )
				userName = "Public";
			else
				switch ( ObjectType.GetObjectType( aKey ) )
				{
					case ( int ) ObjectType.User:
						userName = MaxData.GetUserDisplayNameByKey( Page, userAccess, aKey );
						break;
                    case (int)ObjectType.Group:
						userName = MaxData.GetGroupDisplayNameByKey( groupAccess, aKey );
						break;
					default:
						throw new Exception( "GetUserDisplayName(): Unable to identify the object by a key. " );
				}
			return userName;
		}

		/// <summary>
		/// Creates an InputCheckBox for the EntryLeadStatus.
		/// </summary>
		/// <param name="entry">AB entry</param>
		/// <param name="viewMode">true for view mode, false for edit mode</param>
		/// <returns>An html tag string</returns>
		private HtmlTag LeadCheckBoxCode( AbEntry entry, bool viewMode )
		{
			// In view mode the checkbox tag is built, but a span reading Yes or No is returned
			// instead. In edit mode the checkbox is named and identified by the field name and is
			// checked when LeadStatus is 1.
			HtmlTag inputTag = new HtmlTag( "input" );
			inputTag.AddAttribute( "type", "checkbox" );

			if ( viewMode )
			{
				HtmlTag content = new HtmlTag( "span" );

				if ( entry.LeadStatus.Value == 1 )
					content.SetText( "Yes" );
				else
					content.SetText( "No" );
				return content;
			}
			else
			{
				inputTag.AddAttribute( "name", entry.LeadStatus.FieldName );
				inputTag.AddAttribute( "id", entry.LeadStatus.FieldName );
				if ( entry.LeadStatus.Value == 1 )
					inputTag.AddAttribute( "checked", "checked" );

				return inputTag;
			}
		}
		#region bind field
		/// <summary>
		/// 
		/// </summary>
		/// <param name="label"></param>
		/// <param name="textbox"></param>
		/// <param name="field"></param>
		private void BindField( Label label, TextBox textbox, MxField field )
		{
			// With a null field, the label keeps its current text and only gets a colon appended,
			// so each further call adds another colon.
			if ( label != null )
			{
				if ( field != null )
					label.Text = field.FieldLabel;
				label.Text += ":";
				label.CssClass = "toolbar_text";  // This could be moved directly into the control in the designer
			}

			if ( textbox != null )
				textbox.CssClass = "toolbar_entry";

			// Text and MaxLength are set only when the runtime type name contains MxString; other
			// field types keep the box's existing text. ReadOnly follows Modifiable for every
			// non-null field.
			if ( field != null )
			{
				if ( field.Mandatory )
				{
					if ( textbox != null )
						textbox.CssClass = "toolbar_entry_required";
				}
                
				if ( field.GetType().Name.IndexOf( "MxString" ) > -1 )
				{
					if ( textbox != null )
					{
						textbox.Text = ( ( MxString ) field ).Value;
						textbox.MaxLength = ( ( MxString ) field ).MaximumCharacters;
					}
				}
				if ( textbox != null )
					textbox.ReadOnly = !field.Modifiable;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="label"></param>
		/// <param name="ddl"></param>
		/// <param name="field"></param>
		/// <param name="doAddEmptyItem"></param>
		private void BindDropDown( Label label, DropDownList ddl, MxField field, bool doAddEmptyItem )
		{
			// Fills the list from optAccess.ReadList for the field, showing DisplayValue and
			// posting FieldValue. The label and the required style follow the same rules as
			// BindField.
			if ( label != null )
			{
				if ( field != null )
					label.Text = field.FieldLabel;
				label.Text += ":";
				label.CssClass = "toolbar_text";  // This could be moved directly into the control in the designer
			}

			if ( ddl != null )
				ddl.CssClass = "toolbar_entry";

			if ( field != null )
			{
				if ( field.Mandatory )
				{
					if ( ddl != null )
						ddl.CssClass = "toolbar_entry_required";
				}
				
				if ( field.GetType().Name.IndexOf( "MxString" ) > -1 )
				{
					if ( ddl != null )
					{
						ddl.Items.Clear();

						ddl.DataSource = optAccess.ReadList( field );
						ddl.DataTextField = "DisplayValue";
						ddl.DataValueField = "FieldValue";
						ddl.DataBind();

						// If the stored value is not among the options, an item for it is inserted
						// at the top, labelled with the user display name for that key, so the
						// current value stays in the list. With doAddEmptyItem, the blank item is
						// then inserted above it.
						if ( ddl.Items.FindByValue( ( ( MxString ) field ).Value ) != null )
						{
							ddl.Items.FindByValue( ( ( MxString ) field ).Value ).Selected = true;
						}
						else
						{
							ddl.Items.Insert( 0, new ListItem( MaxData.GetUserDisplayNameByKey( Page, userAccess, ( ( MxString ) field ).Value ), ( ( MxString ) field ).Value ) );
						}

						if ( doAddEmptyItem )
							ddl.Items.Insert( 0, new ListItem( "", "" ) ); // Add a blank 
					}
				}
				if ( ddl != null )
					ddl.Enabled = field.Modifiable;
			}
		}
		
		/// <summary>
		/// Bind a ddl by using entry list
		/// </summary>
		private void BindContactsList( Label label, DropDownList ddl, MxField field, AbEntryList eList )
		{
			// Lists every contact in eList except the current entry, selects the one whose key
			// equals the field value and puts a blank item first. Each entry is cast to Contact,
			// so the list must hold contacts only.
			if ( label != null )
			{
				if ( field != null )
					label.Text = field.FieldLabel;
				label.Text += ":";
				label.CssClass = "toolbar_text";  // This could be moved directly into the control in the designer
			}

			if ( ddl != null )
				ddl.CssClass = "toolbar_entry";

			if ( field != null )
			{
				if ( field.Mandatory )
				{
					if ( ddl != null )
						ddl.CssClass = "toolbar_entry_required";
				}

				if ( field.GetType().Name.IndexOf( "MxString" ) > -1 )
				{
					if ( ddl != null )
					{
						ddl.Items.Clear();

						foreach ( AbEntry entry in eList )
						{
							if ( ( ( Contact ) entry ).Key != CurrentEntry.Key )
							{
								ListItem li = new ListItem( entry.FullName.Value, ( ( Contact ) entry ).Key );

								if ( ( ( MxString ) field ).Value == ( ( Contact ) entry ).Key )
									li.Selected = true;

								ddl.Items.Add( li );
							}
						}

						ddl.Items.Insert( 0, new ListItem( "", "" ) ); // Add a blank 
					}
				}
				if ( ddl != null )
					ddl.Enabled = field.Modifiable;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="label"></param>
		/// <param name="textbox"></param>
		/// <param name="udf"></param>
		private void BindField( Label label, TextBox textbox, MyUdf udf )
		{
			// Both udf and textbox must be non-null. The box is cleared first, so with a null
			// definition it stays empty with the normal style.
			if ( label != null )
			{
				label.Text = udf.Name;
				label.Text += ":";
				label.CssClass = "toolbar_text";  // This could be moved directly into the control in the designer
			}

			textbox.CssClass = "toolbar_entry";
			textbox.Text = "";

			if ( udf.definition != null )
			{
				if ( udf.definition.Mandatory )
				{
					textbox.CssClass = "toolbar_entry_required";
				}
				textbox.Text = udf.DisplayValue;
				textbox.MaxLength = udf.definition.MaximumCharacters;
				textbox.ReadOnly = !udf.definition.Modifiable;
			}
		}
		#endregion

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private bool CheckMandatoryUDF()
		{
			// Default entries pass. Mandatory email UDFs are skipped here. Any other mandatory,
			// modifiable UDF with no Field triggers an alert naming the first one found, with its
			// folder when set, and the method returns false.
			if ( MaxData.IsDefaultEntry( CurrentEntry ) ) return true;
            UdfDefinitionList udfdeflist = ( UdfDefinitionList ) Session[ UDFSessionID ];
			foreach ( UdfDefinition def in udfdeflist )
			{
				if ( !( ( def.Mandatory ) && ( def.TypeId == TypeEnum.EmailUdf1 || def.TypeId == TypeEnum.EmailUdf2 || def.TypeId == TypeEnum.EmailUdf3 || def.TypeId == TypeEnum.EmailUdf4 ) ) )
				{
					if ( ( def.Mandatory ) && ( def.Field == null ) && ( def.Modifiable ) )
					{
						string fieldname = "\\n" + m_StrMgr.GetString( -1, "FLD_FLDNAME" ) + ": [";
						if ( def.Folder != "" ) fieldname = fieldname + def.Folder + "/";
						fieldname = fieldname + def.FieldName + "]";
						SessionVars.Alert( Page, m_StrMgr.GetString( -1, "MSG_EmptyMandatoryUDFs" ) + fieldname );
						return false;
					}
				}
			}

			return true;
		}
        

		/// <summary>
		/// Save UDF list if needed
		/// </summary>
		private void SaveMyUdf( UdfDefinition udfDef, MyUdf udf )
		{
			MxField field;

			// Acts only when the wrapper and the definition share a key. A stored-empty UDF with
			// new text gets a new empty field and bit 1 (insert). A UDF with a stored value gets
			// bit 2 (update) even if the new text is empty, which DoSaveUDF then turns into a
			// delete. Empty to empty changes nothing.
			if ( udfDef.Key == udf.Key )
			{
				if ( ( udf.DisplayValue != "" ) && ( udf.isEmpty ) )
				{
					field = udfDef.NewEmptyField(true);
					udfDef.UserInt |= 1;
				}
				else if ( udf.isEmpty == false )
				{
                    field = udfDef.Field;
					udfDef.UserInt |= 2;
				}
				else
					return;
				( ( MxString ) field ).Value = udf.DisplayValue;
			}
		}

		//used for debugging :)
		#region ErrorLog
		private void ErrorLog( string Message )
		{
			// Writes an alert script straight into the response, escaping line breaks and double
			// quotes so the message stays a single script string literal.
			Response.Write( "<script>alert (\"" + Message.Replace( "\r\n", "\\r\\n" ).Replace( "\n", "\\n" ).Replace( "\"", "\\\"" ) + "\");</script>" );
		}
		#endregion

		#region testingcode
		/// <summary>
		/// The sub-tab handlers show one of the three panels, give its button the selected style
		/// and reset the others; the UDF and activities handlers also emit their iframe script
		/// again.
		/// </summary>
		private void btnSubTabBI_Click(object sender, System.EventArgs e)
		{
			panelBasicInfo.Visible = true;
			btnSubTabBI.CssClass = "subTabSelected";
			panelViewUDFs.Visible = false;
			btnSubTabUDFs.CssClass = "subTab";
			panelActivities.Visible = false;
			btnSubTabActivs.CssClass = "subTab";

			// Server "RaiseCallbackEvent" error 
			OnContentUpdate();
		}

		private void btnSubTabUDFs_Click(object sender, System.EventArgs e)
		{
			panelBasicInfo.Visible = false;
			btnSubTabBI.CssClass = "subTab";
			panelViewUDFs.Visible = true;
			btnSubTabUDFs.CssClass = "subTabSelected";
			panelActivities.Visible = false;
			btnSubTabActivs.CssClass = "subTab";

			UDFsTab();

			// Server "RaiseCallbackEvent" error 
			OnContentUpdate();
		}

		private void btnSubTabActivs_Click(object sender, System.EventArgs e)
		{
			panelBasicInfo.Visible = false;
			btnSubTabBI.CssClass = "subTab";
			panelViewUDFs.Visible = false;
			btnSubTabUDFs.CssClass = "subTab";
			panelActivities.Visible = true;
			btnSubTabActivs.CssClass = "subTabSelected";

			ActivitiesTab();

			// Server "RaiseCallbackEvent" error 
			OnContentUpdate();
		}
		#endregion

		#region events
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonAddress_Click( object sender, EventArgs e )
		{
			// When SELECTED_MA holds a key, the first address found for it becomes
			// CurrentEntry.CurrentAddress and fills the address boxes. SELECTED_MA stays in
			// session so that SaveEntry passes it to Update. When no address matches, nothing
			// changes and OnContentUpdate is not called.
			if ( Session[ "SELECTED_MA" ] != null && ( Session[ "SELECTED_MA" ] as string ) != "" )
			{
				GlobalSetup();
				string strMAkey = Session[ "SELECTED_MA" ].ToString();
				AddressAccess addressAccess = TabDialog.Master.CreateAddressAccess( TabDialog.LoginString );
				AddressList aList = addressAccess.ReadList( Search.KEY( strMAkey ), 1 );
				if ( aList.Count > 0 )
				{
					// Do something with what is read
					Address address = aList.Item( 0 );

					// Server "RaiseCallbackEvent" error 
					OnContentUpdate();
                    
                    CurrentEntry.CurrentAddress = address;
                    fieldAddress1.Text = address.AddressLine1.Value;
					fieldAddress2.Text = address.AddressLine2.Value;
					fieldCity.Text = address.City.Value;
					fieldState.Text = address.StateProvince.Value;
					fieldZip.Text = address.ZipCode.Value;
					fieldCountry.Text = address.Country.Value;
				}
			}
			else
			{
				// Server "RaiseCallbackEvent" error 
				OnContentUpdate();
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonEmails_Click( object sender, EventArgs e )
		{
			// DefaultEmailIdx picks which email becomes the first. 1 keeps the order, 2 swaps the
			// first and second descriptions and addresses, and any other value swaps the first and
			// third. Only the text boxes change; saving writes them back.
			if ( Session[ "DefaultEmailIdx" ] != null )
			{
				GlobalSetup();
				int iIndex = Convert.ToInt32( Session[ "DefaultEmailIdx" ] );
				if ( iIndex == 1 )
				{
					// nothing happens
				}
				else if ( iIndex == 2 )
				{
					// a swap
					string sTemp;

					sTemp = fieldEmail1Description.Text;
					fieldEmail1Description.Text = fieldEmail2Description.Text;
					fieldEmail2Description.Text = sTemp;

					sTemp = fieldEmail1.Text;
					fieldEmail1.Text = fieldEmail2.Text;
					fieldEmail2.Text = sTemp;
				}
				else
				{
					// a swap with 3
					string sTemp;

					sTemp = fieldEmail1Description.Text;
					fieldEmail1Description.Text = fieldEmail3Description.Text;
					fieldEmail3Description.Text = sTemp;

					sTemp = fieldEmail1.Text;
					fieldEmail1.Text = fieldEmail3.Text;
					fieldEmail3.Text = sTemp;
				}
                // Removed so that the same choice is not applied again on the next click.
                Session.Remove("DefaultEmailIdx");	// clear, so that it will not trigger again
			}

			// Server "RaiseCallbackEvent" error 
			OnContentUpdate();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ddKeyFields_SelectedIndexChanged( object sender, EventArgs e )
		{
			// store the user's current selection so that we can recapture it if they leave and return
			Session[ "LastSelectedKeyFieldList" ] = ddKeyFields.SelectedValue;

			// The hidden field is cleared and then set to the code collected by KeyFields_View
			// alone, since g_sUdfClientCode starts empty in this request.
			GlobalSetup();
			UdfCollectionCodeHolder.Value = "";
			PrepareUdfLists( false );

			KeyFields_View();
			UdfCollectionCodeHolder.Value = g_sUdfClientCode;

			// Server "RaiseCallbackEvent" error 
			OnContentUpdate();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ddEditKeyFields_SelectedIndexChanged( object sender, EventArgs e )
		{
			// store the user's current selection so that we can recapture it if they leave and return
			Session[ "LastSelectedKeyFieldList" ] = ddEditKeyFields.SelectedValue;
			// clear the collected udf client code so that the udfs don't get mixed up in button click events
			UdfCollectionCodeHolder.Value = "";
			// Same steps as the view handler, for the edit slots. The selection is stored under
			// the same session key, so both drop-downs reopen on the last container chosen in
			// either one.
			GlobalSetup();
			PrepareUdfLists( false );

			KeyFields_Edit();
			UdfCollectionCodeHolder.Value = g_sUdfClientCode;

			// Server "RaiseCallbackEvent" error 
			OnContentUpdate();
		}

		#endregion

		#region Web Form Designer generated code
		override protected void OnInit( EventArgs e )
		{
			// InitializeComponent runs first so that m_StrMgr is set before Page_Load reads
			// localized strings; the handlers are attached before base.OnInit.
			InitializeComponent();

			btnSubTabBI.Click += new EventHandler( btnSubTabBI_Click );
			btnSubTabUDFs.Click += new EventHandler( btnSubTabUDFs_Click );
			btnSubTabActivs.Click += new EventHandler( btnSubTabActivs_Click );
			buttonAddress.Click += new EventHandler( buttonAddress_Click );
			buttonEmails.Click += new EventHandler( buttonEmails_Click );
			ddKeyFields.SelectedIndexChanged += new EventHandler( ddKeyFields_SelectedIndexChanged );
			ddEditKeyFields.SelectedIndexChanged += new EventHandler( ddEditKeyFields_SelectedIndexChanged );

			base.OnInit( e );
		}

		private void InitializeComponent()
		{
			m_StrMgr = ( StrResourceMgr ) Session[ "StringResourceManager" ];
		}
		#endregion

		/// <summary>
		/// Searches the two loaded lists by key, udfDefList first and then sysUdfDefList; the first
		/// match wins. A match without a Field and no match at all both return an empty string.
		/// </summary>
		private string GetUDFValueFromSession( UdfDefinition udfDef )
		{
			foreach ( UdfDefinition def in udfDefList )
			{
				if ( def.Key == udfDef.Key )
				{
					if ( def.Field != null )
						return def.Field.ToFriendlyString( MaxData.GetPortalCultureString( Page ) );
					return "";
				}
			}
			foreach ( UdfDefinition def in sysUdfDefList )
			{
				if ( def.Key == udfDef.Key )
				{
					if ( def.Field != null )
						return def.Field.ToFriendlyString( MaxData.GetPortalCultureString( Page ) );
					return "";
				}
			}
			return "";
		}
	}
}
