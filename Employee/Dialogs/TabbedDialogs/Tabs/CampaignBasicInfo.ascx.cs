/*
 * Shows one campaign as a tab inside a tabbed campaign dialog: read-only basic fields, the values
 * of a chosen key-field list, and a UDF sub-tab loaded into an iframe. OnInit loads translated
 * strings from the session string manager and must run before rendering, which reads m_StrResMgr.
 * Page_Load finds the dialog three parents up and, on the first request only, calls
 * RefreshContent. GlobalSetup builds the campaign, the data readers and the access objects once
 * per request; RefreshContent, UDFsTab and the dropdown handler call it first. The HTML builders
 * add one _auc call per key field to g_sUdfClientCode, which is then copied into a hidden field
 * for client script.
 */
using System;
using System.ComponentModel;
using System.Data;
using Valraria;
using Valraria.Data;
using Valraria.Employee.Dialogs.UDF;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Employee.Controls;


using System.Web.UI.WebControls.WebParts;
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs {
	/// <summary>
	/// Summary description for CampaignBasicInfo.
	/// </summary>
	public class CampaignBasicInfo : Valraria.Web.UI.MaxCampaignContentControl {

		protected HtmlInputHidden NumberOfKUDFsToShow;
		/// <summary>
		/// Gets g_sUdfClientCode at the end of RefreshContent and of the dropdown handler, so
		/// client script can read the accumulated _auc calls.
		/// </summary>
		protected HtmlInputHidden UdfCollectionCodeHolder;
		protected Button btnSubTabBI;
		protected Button btnSubTabUDFs;
		protected Label labelName;
		protected Label fieldName;
		protected Label labelProduct;
		protected Label fieldProduct;
		protected Label labelCategory;
		protected Label fieldCategory;
		protected Label labelDescription;
		protected Label fieldDescription;
		protected Label labelRevenue;
		protected Label fieldRevenue;
		protected Label labelBudget;
		protected Label fieldBudget;
		protected Label lblKeyFieldsLabel;
		protected DropDownList ddKeyFields;
		protected Label labelKeyFields;
		protected Label labelCreateDate;
		protected Label fieldCreateDate;
		protected Label labelStartDate;
		protected Label fieldStartDate;
		protected Label labelCurrentStatus;
		protected Label fieldCurrentStatus;
		protected Label labelTemplateName;
		protected Label fieldTemplateName;
		protected Label labelTemplateDescription;
		protected Label fieldTemplateDescription;
		protected Panel panelViewBasicInfo;
		protected Panel panelBasicInfo;
		protected Panel panelViewUDFs;
		protected Label lblEditKeyFieldsLabel;

		/// <summary>
		/// Taken from the session in SetInterfaceStrings during OnInit; FillKeyFieldDropdown and
		/// BasicInfo_View use it later without reloading it.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrResMgr;
		/// <summary>
		/// Set by GlobalSetup from TabDialog.CurrentEntry; GlobalSetup throws instead of leaving it
		/// null.
		/// </summary>
		private Campaign CurrentCampaign;
		/// <summary>
		/// Makes GlobalSetup a no-op after its first call on this control instance, so several
		/// entry points in one request can call it.
		/// </summary>
		private bool GlobalSetupIsDone;
		private string UDFSessionID;
		/// <summary>
		/// Searched before sysUdfDefList by GetUDFValueFromSession; sysUdfDefList also supplies the
		/// product and category values.
		/// </summary>
		private UdfDefinitionList udfDefList;
		private UdfDefinitionList sysUdfDefList;
		/// <summary>
		/// KeyFields_View declares a local with the same name and creates its own instance instead
		/// of using this field.
		/// </summary>
		private UdfAccess eUdfAccess;
		private UserAccess userAccess;
		private GroupAccess groupAccess;
		private AbEntryAccess abEntryAccess;
		private OptionAccess optAccess;
		private Valraria.Employee.DBRead dbRead;
		
		new protected System.Web.Profile.DefaultProfile Profile {
			get {
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}		
		
		protected new ASP.global_asax ApplicationInstance {
			get {
			   return (ASP.global_asax)Context.ApplicationInstance;   
			}
		}		

	#region //public string ImgLink
		// interface translation
		protected string interfaceStringNameDescription = "";
		protected string interfaceStringExpectedRevenueBudget = "";
		protected string interfaceStringKeyFldFor = "";
		protected string interfaceStringStatus = "";
		protected string interfaceStringTemp = "";

		//added the function to Initinate the label with certain language
		private void SetInterfaceStrings()
		{
			// If the session holds no string resource manager, the cast yields null and the first
			// GetString call throws a NullReferenceException.
			m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
			interfaceStringNameDescription = m_StrResMgr.GetString(-1, "GEN_CAMP_NAME_DESCRIPTION");
			interfaceStringExpectedRevenueBudget = m_StrResMgr.GetString(-1, "GEN_CAMP_EXPECTED_REVENUE_BUDGET");
			interfaceStringKeyFldFor = m_StrResMgr.GetString(-1, "FLD_CAMP_KEY_FLD_FOR");
			interfaceStringStatus = m_StrResMgr.GetString(-1, "GEN_CAMP_STATUS");
			interfaceStringTemp = m_StrResMgr.GetString(-1, "GEN_CAMP_TEMPLATE");
			btnSubTabBI.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_BASIC_INFO");
			btnSubTabUDFs.Text = m_StrResMgr.GetString(-1, "GEN_CAMP_UDF_FLD");

			// Runs after every string is assigned, so data-binding expressions evaluated here see
			// the translated values.
			DataBind();
		}

	#endregion

		protected void Page_Load(object sender, System.EventArgs e) {
			// Tell the client that this is the max number of kudfs to show
			Response.Write(SessionVars.ClientIDDeclaration(NumberOfKUDFsToShow));
			// Response.Write sends these declarations straight into the response output, ahead of
			// the control's rendered markup.
			Response.Write(SessionVars.ClientIDDeclaration(UdfCollectionCodeHolder));

			// The control must sit exactly three levels below a MaxTabbedCampaignDialog; any other
			// parent chain makes this cast throw an InvalidCastException.
			TabDialog = (Valraria.Web.UI.MaxTabbedCampaignDialog)Parent.Parent.Parent;
			TabDialog.DisableEditButton();
            
            // On postbacks the content is not rebuilt here; the sub-tab and dropdown handlers
            // update only what they change.
            if (!IsPostBack)
            {
                RefreshContent();
            }
		}

		private void GlobalSetup() {
			if(GlobalSetupIsDone) return;

			// The flag is set before any work, so if a later step throws, setup is not retried
			// within the same request.
			GlobalSetupIsDone = true;

			TabDialog = (Valraria.Web.UI.MaxTabbedCampaignDialog)Parent.Parent.Parent;

			// Read mode is turned into View, so the visibility check further down treats both
			// modes alike.
			if (TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.Read)
				TabDialog.Mode = Valraria.Web.UI.MaxTabbedDialogMode.View;

			CurrentCampaign = TabDialog.CurrentEntry;
			// Stops with UnavailableEntryException so nothing later runs against a null campaign.
			if (CurrentCampaign == null) throw new Valraria.Web.UI.UnavailableEntryException();

			// The UDF session id comes from the campaign key and is passed to DBRead, which loads
			// the UDF definition lists.
			UDFSessionID = Valraria.Employee.Dialogs.UDF.UDFSessionID.DefineUDFSessionID(CurrentCampaign.Key);
			dbRead = new Valraria.Employee.DBRead(this, TabDialog.Master, TabDialog.LoginString, UDFSessionID);

			Session["currentEntryKey"] = TabDialog.CurrentEntryKey;

			eUdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
			eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this.Page));

			optAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
			// Restores the sorted user list saved in the session by an earlier request before
			// reading it back and saving it again below.
			optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

			// this function is a dirty work around to keep the static variable "cachedUserList" of option access class
			// so that to make later call to simple drop down list more efficient.  Because the server will never synchronize the
			// data of all static variable along the impersonation demand.
			// maybe we should consider create a class to managed single ton static data that cross browser impersonated threads.
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

			userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
			groupAccess = TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);
			abEntryAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);

			// Because of the Read-to-View change above, this panel shows in Read and View modes
			// and stays hidden in Edit mode.
			panelViewBasicInfo.Visible = (TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.View);
			SecurityAccess();
		}

		private void SecurityAccess()
		{
			if(!TabDialog.CurrentUser.Rights.CampaignModify.Value){
				TabDialog.DisableEditButton();
			}
			// The UDF sub-tab button stays usable only for users with the UdfRead right.
			btnSubTabUDFs.Enabled = TabDialog.CurrentUser.Rights.UdfRead.Value;		
		}

		//abstract functions got to be declared public
		public override void RefreshContent() {
			// Must run first: it sets TabDialog, CurrentCampaign and dbRead, which every following
			// step uses.
			GlobalSetup();

			TabDialog.DisableEditButton();
			if (CurrentCampaign != null) {
				udfDefList = dbRead.GetUdfDefList(CurrentCampaign.Key, true, true);
				sysUdfDefList = dbRead.GetSysUdfDefList(CurrentCampaign.Key, true, true);
			} else {
				udfDefList = dbRead.GetUdfDefList("", true, false);
				sysUdfDefList = dbRead.GetSysUdfDefList("", true, false);
			}
			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();
			// Order matters: the UDF lists must be loaded before BasicInfo_View, whose key-field
			// rows look up values in them, and the dropdown must be filled before it, because
			// KeyFields_View reads its visibility and selected value.
			FillKeyFieldDropdown(); 
			BasicInfo_View();
			UDFsTab();

			// at this point the clientCode string should be complete
			// put the value in the hidden field 'collectionCodeHolder'
			// so that the client can collect the code and build a collection of objects that
			// update the address bar content
			UdfCollectionCodeHolder.Value = g_sUdfClientCode;
		}

		//to keep the URL under control, ensure we are data-driven to update the address bar only
		private string g_sUdfClientCode = "";
		/// <summary>
		/// Appends one call text per field; key "abc" with id "c1" adds _auc("abc","c1");. The key
		/// is HTML-encoded, the id is inserted as given.
		/// </summary>
		private void AddUdfClientCode( string key, string id ) {
			g_sUdfClientCode += string.Format(
				"_auc(\"{0}\",\"{1}\");",		// _auc = Add Url Code
				Server.HtmlEncode(key),
				id ); 
		}
		private void FillKeyFieldDropdown() {
			MaxData.BindOptionList(ddKeyFields, TabDialog.campAccess.ReadKeyFieldListList(CurrentCampaign));

			string sValue = null;
			if( null==sValue )
				sValue = TabDialog.campAccess.ReadKeyFieldSettings();

			// A non-empty saved key-field list is copied to the session and preselected;
			// FindByValue returns null when no item has that value, and the exception thrown on
			// null is swallowed, so the dropdown keeps its default item.
			if ( sValue != null && sValue != string.Empty) {
				Session["LastSelectedKeyFieldList"] =sValue;

                ListItem li;
                try 
                {
                    li = ddKeyFields.Items.FindByValue(sValue);
                    li.Selected = true;
                } 
                catch 
                {
                }
			}

			// The last argument is true when the logged-in user in the session lacks the UdfRead
			// right.
			User user = (User)Session["loggedInUser"];
			Valraria.Web.UI.MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString(-1, "FLD_CAMP_KEY_FLD_FOR"),
				lblKeyFieldsLabel,ddKeyFields,!user.Rights.UdfRead.Value);
		}
		/// <summary>
		/// A hidden dropdown clears the label. Otherwise it builds one table row per definition in
		/// the selected list, and an empty list sets the label to an empty string. Any exception
		/// leaves the label unchanged.
		/// </summary>
		private void KeyFields_View() {
			if (!ddKeyFields.Visible) {
				labelKeyFields.Text = "";
				return;
			}

			string textBlock = "";

			UdfDefinitionList udfL = null;

			UdfAccess eUdfAccess;
			eUdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
			eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this.Page));

			try {
				udfL = eUdfAccess.ReadKeyFieldList(ddKeyFields.SelectedValue);

				if (udfL.Count > 0) {

				    textBlock = "<table width=\"100%\">";
					foreach (UdfDefinition udfDef in udfL) {
						textBlock += KeyFieldLine( udfDef,GetUDFValueFromSession(udfDef) );
					}
					textBlock += "</table>";
				}
				labelKeyFields.Text = textBlock;
			} catch { }
		}

		private string GetUDFValueFromSession(UdfDefinition udfDef) {
			// Definitions whose TypeId is below -800 show the campaign id instead of a UDF value.
			if ( udfDef.TypeId < -800 ) {
				return CurrentCampaign.CampaignId.Value;
			}

			string sReturn;
			// The first definition whose key matches wins, checking udfDefList before
			// sysUdfDefList; a match with a null Field, or no match at all, gives an empty string.
			foreach (UdfDefinition def in this.udfDefList) {
				if (def.Key == udfDef.Key) {
					if (def.Field != null)
						sReturn = (def.Field.ToFriendlyString( MaxData.GetPortalCultureString(this.Page)));
					else
						sReturn = "";

					return sReturn;
				}
			}

			foreach (UdfDefinition def in this.sysUdfDefList) {
				if (def.Key == udfDef.Key) {
					if (def.Field != null)
						sReturn = (def.Field.ToFriendlyString( MaxData.GetPortalCultureString(this.Page)));
					else
						sReturn = "";

					return sReturn;
				}
			}
			
			return "";
		}

		// This function just to reduce the Server encoding.
		private void SetLabel(System.Web.UI.WebControls.Label label, string labelValue) {
			// Encodes the text and appends a colon, so "Name" becomes "Name:". SetField does not
			// encode, so its callers do.
			label.Text = Server.HtmlEncode(labelValue) + ":";
		}

		// This function just to reduce the Server encoding.
		private void SetField(System.Web.UI.WebControls.Label field, string fieldValue) {
			field.Text = fieldValue;
		}

		private void BasicInfo_View() {
			SetLabel(labelName, CurrentCampaign.Name.FieldLabel);
			SetField(fieldName, Server.HtmlEncode(CurrentCampaign.Name.Value));

			// labelProduct
			// fieldProduct
			MyUdf myUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 60028);
			SetLabel(labelProduct, m_StrResMgr.GetString(-1, "FLD_CAMP_PROD_SERV"));
			SetField(fieldProduct, Server.HtmlEncode(MaxData.TrimLongString(myUdf.DisplayValue,40)));

			// labelCategory
			// fieldCategory
			myUdf = UdfManager.GetMyUdfByID(sysUdfDefList, 60025);
			SetLabel(labelCategory, m_StrResMgr.GetString(-1, "FLD_CAMP_CATEGORIES"));
			SetField(fieldCategory, Server.HtmlEncode(MaxData.TrimLongString(myUdf.DisplayValue,40)));

			// labelDescription
			// fieldDescription
			SetLabel(labelDescription, CurrentCampaign.Description.FieldLabel);
			// Encoding runs before the line-break replacement, so the inserted <br> tags stay
			// markup while the user's text stays escaped.
			SetField(fieldDescription, Server.HtmlEncode(CurrentCampaign.Description.Value).Replace("\r\n", "<br>"));

			// labelRevenue
			// fieldRevenue
			SetLabel(labelRevenue, CurrentCampaign.ForecastRevenue.FieldLabel);
			// The "C" format uses the current thread culture for the currency symbol and
			// separators.
			SetField(fieldRevenue, CurrentCampaign.ForecastRevenue.Value.ToString("C"));

			// labelBudget
			// fieldBudget
			SetLabel(labelBudget, CurrentCampaign.Budget.FieldLabel);
			SetField(fieldBudget, CurrentCampaign.Budget.Value.ToString("C"));

			// labelTemplateName
			SetLabel(labelTemplateName, CurrentCampaign.TemplateName.FieldLabel);
			SetField(fieldTemplateName, Server.HtmlEncode(CurrentCampaign.TemplateName.Value));

			// labelTemplateDescription
			SetLabel(labelTemplateDescription, CurrentCampaign.TemplateDescription.FieldLabel);
			SetField(fieldTemplateDescription, Server.HtmlEncode(CurrentCampaign.TemplateDescription.Value));

			// labelCreateDate
			SetLabel(labelCreateDate, CurrentCampaign.CreationDate.FieldLabel);
			// The date text is not HTML-encoded before display.
			SetField(fieldCreateDate, MaxData.ParseMxDateToDateTime(CurrentCampaign.CreationDate));

			// labelStartDate
			SetLabel(labelStartDate, CurrentCampaign.StartDate.FieldLabel);
			SetField(fieldStartDate, MaxData.ParseMxDateToDateTime(CurrentCampaign.StartDate));

			// labelCurrentStatus
			SetLabel(labelCurrentStatus, CurrentCampaign.Status.FieldLabel);
			SetField(fieldCurrentStatus, Server.HtmlEncode(CurrentCampaign.StatusName.Value));

			// Show Key Field Values
			KeyFields_View();
		}


		private string KeyFieldLine(MxField field) {
			return KeyFieldLine(field,field.ToFriendlyString( MaxData.GetPortalCultureString(this.Page)) );
		}
		/// <summary>
		/// Marks mandatory fields with a red asterisk and inserts the tag's markup without
		/// encoding, shortening checked="checked" to checked.
		/// </summary>
		private string KeyFieldLine(MxField field, Valraria.Employee.HtmlTag tag) {
			if (field == null) {
				return "";
			}

			string name = Server.HtmlEncode( field.FieldLabel);

			if (field.Mandatory) {
				name += "<sup><font color=red>*</font></sup>";
			}

			name += ":";

			string cellValue = tag.Code.Replace( "checked=\"checked\"","checked");

			return KeyFieldRowHTML(name,cellValue,"");
		}
		/// <summary>
		/// Encodes both the label and the value and gives the row no id.
		/// </summary>
		private string KeyFieldLine(MxField field, string valueToDisplay) {
			if (field == null) { return ""; }

			string name = Server.HtmlEncode(field.FieldLabel) + ":";

			string cellValue = Server.HtmlEncode(valueToDisplay);

			return KeyFieldRowHTML(name,cellValue,"");
		}
		/// <summary>
		/// Unlike the other overloads, adds no colon after the label.
		/// </summary>
		private string KeyFieldLine(string fieldLabel, string valueToDisplay) {
			string name = Server.HtmlEncode(fieldLabel);

			string cellValue = Server.HtmlEncode(valueToDisplay);

			return KeyFieldRowHTML(name,cellValue,"");
		}
		private string KeyFieldLine(UdfDefinition def) {
			string cellValue = "";
			string cellId = "";
			string valueString;

			if (def == null) {
				return "";
			}

			valueString = Server.HtmlEncode(def.FieldName) + ":";

		   	MxField field = def.Field;
			if (field != null) {
				cellValue = Server.HtmlEncode( field.ToFriendlyString(MaxData.GetPortalCultureString(this.Page)) );
			}

		    // The id is the prefix, the field name and a counter, with spaces turned into
		    // underscores and then URL-encoded; field "Due Date" with randomX 0 gives
		    // kudfviewFldDue_Date0. The counter keeps ids unique when names repeat.
		    cellId = "kudfviewFld" + def.FieldName + randomX++; 
		    cellId = Server.UrlEncode(cellId.Replace(" ", "_"));
		    AddUdfClientCode( def.Key, cellId);

		    return KeyFieldRowHTML(valueString,cellValue,cellId);

		}

		/// <summary>
		/// Used by KeyFields_View; builds the same cell id as the previous overload and registers
		/// it with the definition key.
		/// </summary>
		private string KeyFieldLine(UdfDefinition def, string valueToDisplay){
			string cellId = "";
			string valueString;

			if (def == null) {
				return "";
			}

			valueString = Server.HtmlEncode(def.FieldName) + ":";

			cellId = "kudfviewFld" + def.FieldName + randomX++; 
			cellId = Server.UrlEncode(cellId.Replace(" ", "_"));
			AddUdfClientCode( def.Key, cellId);

			return KeyFieldRowHTML(valueString,Server.HtmlEncode(valueToDisplay),cellId);
		}

		/// <summary>
		/// Starts at 0 for each control instance and grows by one for every key-field cell id
		/// built.
		/// </summary>
		private int randomX = 0;

		/// <summary>
		/// Inserts name and value both as cell text and as the title attribute without encoding
		/// them itself, so callers pass encoded text.
		/// </summary>
		private string KeyFieldRowHTML(string name, string cellValue, string id) {
			return string.Format(
				"<tr><td class=keyfieldLabel nowrap><span title=\"{0}\">{0}</span></td>" +
				"<td class=keyFieldValueCellEditMode id=\"{2}\" nowrap>" +
				"<span title=\"{1}\">{1}</span></td></tr>" ,name,cellValue,id );
		}

		/// <summary>
		/// Makes the textbox look like plain text and hides the "..." button. Focusing the textbox
		/// or clicking the label runs showUdfBtn with the three client ids. A table-type definition
		/// with multiple selection opens ShowTableUDFValue; every other definition opens
		/// ShowSimpleUDFValue.
		/// </summary>
		private void FlattenUDFControl( System.Web.UI.WebControls.Label kudfLabel, System.Web.UI.WebControls.TextBox kudfField, System.Web.UI.WebControls.Button kudfFieldButton, UdfDefinition definition ) {
			kudfFieldButton.CssClass="button";
			kudfFieldButton.Width = Unit.Pixel(20);
			kudfFieldButton.Height = Unit.Pixel(18);
			kudfFieldButton.Text = "...";
			kudfFieldButton.Attributes.Add("style", "display:none");

			string showUdfDialogLink = "";
			if ( definition != null ) {
				if ( definition.DataType != MxDataType.mxTypTable || definition.SingleSelect == true )
					showUdfDialogLink = "return ShowSimpleUDFValue('" + Server.UrlEncode(CurrentCampaign.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');";
				else
					showUdfDialogLink = "return ShowTableUDFValue('" + Server.UrlEncode(CurrentCampaign.Key) + "', '" + Server.UrlEncode(definition.Key) + "','edit','" + kudfField.ClientID + "');";

		   		AddUdfClientCode( definition.Key, kudfField.ClientID);

				kudfFieldButton.Attributes.Add("onclick", showUdfDialogLink);
			}

			kudfField.Width = Unit.Pixel(110);  
			kudfField.Attributes["onfocus"] = "return showUdfBtn('" + kudfLabel.ClientID + "','" + kudfField.ClientID + "','" + kudfFieldButton.ClientID + "');";  // ClientID name' JScript's friendly name for a field name
			kudfField.Attributes.Add("style", "border:none;background:white;cursor:hand;");

			kudfLabel.Attributes.Add("onclick", kudfField.Attributes["onfocus"]);
			kudfLabel.ToolTip = kudfLabel.Text;  // long text 
		}

		/// <summary>
		/// Adds a script that points the ifrUDFs iframe, if one exists, at the UDF page; in view
		/// mode with key "k 1" the URL ends in mode=view&amp;key=k+1.
		/// </summary>
		private void UDFsTab() {
			GlobalSetup();

			string iframe =
				"<script language=javascript>var ifr = document.getElementById(\"ifrUDFs\"); if ( ifr ) ifr.src = \"{0}\"</script>";

			string url = "Tabs/UDFs.aspx?ShowBlank={0}&mode={1}&key={2}";
			string mode = (TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.Edit) ? "edit":"view";

			url = String.Format(url,MaxData.ShowBlankUdfsFlag(this.Page),mode,Server.UrlEncode(CurrentCampaign.Key));
			iframe = String.Format(iframe,url);

			Controls.Add( new LiteralControl(iframe));
		}

		/// <summary>
		/// SetInterfaceStrings runs first, so the sub-tab button captions and translated strings
		/// are set before handlers are wired and the base OnInit runs.
		/// </summary>
		protected override void OnInit(System.EventArgs e) {
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent() {
			this.ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);
		}

		/// <summary>
		/// Calls neither GlobalSetup nor RefreshContent; it only switches panels, updates the tab
		/// styles and raises OnContentUpdate.
		/// </summary>
		protected void SwitchToBasicInfo(object sender, System.EventArgs e) {
			panelBasicInfo.Visible = true;
			panelViewUDFs.Visible = false;

			SelectSubTab();
			OnContentUpdate();

		}

		protected void SwitchToUDFs(object sender, System.EventArgs e) {
			panelBasicInfo.Visible = false;
			panelViewUDFs.Visible = true;

			SelectSubTab();
			// On a postback RefreshContent has not run, so the iframe script is added again here.
			UDFsTab();
			OnContentUpdate();

		}

		private void SelectSubTab() {
			// The tab whose panel is visible gets the subTabSelected class; the other tab gets
			// subTab.
			btnSubTabUDFs.CssClass = (panelViewUDFs.Visible) ? "subTabSelected" : "subTab";
 			btnSubTabBI.CssClass =  (panelBasicInfo.Visible) ? "subTabSelected":"subTab";
		}

		/// <summary>
		/// Runs on postback, where RefreshContent was skipped, so it calls GlobalSetup and reloads
		/// both lists before rebuilding the rows. The hidden field then receives only the ids built
		/// in this request. The selection is stored in the session first and saved through
		/// campAccess last.
		/// </summary>
		private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e) {
			Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;

			GlobalSetup();

            udfDefList = dbRead.GetUdfDefList(CurrentCampaign.Key, true, false);
            sysUdfDefList = dbRead.GetSysUdfDefList(CurrentCampaign.Key, true, false);
			
			KeyFields_View();
			UdfCollectionCodeHolder.Value = g_sUdfClientCode;
			OnContentUpdate();
			TabDialog.campAccess.SaveKeyFieldSettings( ddKeyFields.SelectedValue );
		}



	}
}
