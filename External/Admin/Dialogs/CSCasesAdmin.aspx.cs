/*
 * Admin pop-up that edits one portal's customer-service settings. The settings are stored as
 * config settings keyed by the portal's extended context (application code), task code
 * "CustomerService" and a key code. On the first request, Page_Load reads the portal's settings,
 * fills the drop-downs from option lists and selects the stored values. It then calls
 * SetupKeyFieldListList, which ticks the key field lists recorded in a comma-separated setting.
 * OnInit loads the localized captions before any load code runs. OK makes btnOK_Click update or
 * insert each key and then call SaveKeyFieldListSetting, and Cancel only closes the window; both
 * need "StringResourceManager", "maxAb" and "loginString" in the session.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using Valraria.Data;
using System.Data;
using RenvaZa;

namespace Valraria.External.AdminDialogs
{
	public class CSCasesAdmin : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
  {

    protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
    protected System.Web.UI.WebControls.Table Table2;
    protected System.Web.UI.WebControls.CheckBox chkAllowViewAll;
    protected System.Web.UI.WebControls.CheckBox chkAllowAdding;
    protected System.Web.UI.WebControls.DropDownList cbNoteCategory;
    protected System.Web.UI.WebControls.DropDownList cbDocCategory;
    protected System.Web.UI.WebControls.Table Table3;
    protected System.Web.UI.WebControls.Table Table6;
    protected System.Web.UI.WebControls.DropDownList cbInitialQueue;
    protected System.Web.UI.WebControls.DropDownList cbInitialAssignedTo;
    protected System.Web.UI.WebControls.DropDownList cbInitialOwner;
    protected System.Web.UI.WebControls.DropDownList cbInitialOrigin;
    protected System.Web.UI.WebControls.DropDownList cbInitialStatus;
		/// <summary>
		/// Hidden by SetupKeyFieldListList when no key field list qualifies for the check box list.
		/// </summary>
		protected System.Web.UI.WebControls.Table Table7;
    /// <summary>
    /// Each item's value is a positive key field list id as a decimal string, the same form stored
    /// in the KeyFieldListSettings setting.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBoxList cklistKeyFieldLists;
		protected System.Web.UI.WebControls.Table Table5;
    protected System.Web.UI.WebControls.Table Table4;
    protected System.Web.UI.WebControls.ImageButton btnOK;
    protected System.Web.UI.WebControls.ImageButton btnCancel;
    protected System.Web.UI.WebControls.Table Table1;
    protected System.Web.UI.WebControls.Panel Panel1;
    
    protected System.Web.UI.HtmlControls.HtmlForm Form1;

    protected string interfaceStringDialogTitle = "";
    /// <summary>
    /// These captions are filled by SetInterfaceStrings during OnInit, so they hold localized text
    /// before Page_Load runs.
    /// </summary>
    protected string interfaceStringInnerTitle = "";
    protected string interfaceStringInstruction = "";
    protected string interfaceStringNoteCategory = "";
    protected string interfaceStringDocCategory = "";
    protected string interfaceStringDefaultFld = "";
    protected string interfaceStringQueue = "";
    protected string interfaceStringAssignedTo = "";
    protected string interfaceStringOwner = "";
    protected string interfaceStringOrigin = "";
    protected string interfaceStringStatus = "";
    protected string interfaceStringListExposed = "";

    /// <summary>
    /// Reassigned to the portal name on every request, postbacks included.
    /// </summary>
    public string PageCaption;
		public string ErrorLine;
		/// <summary>
		/// Built on every request in Page_Load and used to convert between the user IDs held in
		/// settings and the user keys used as drop-down values.
		/// </summary>
		private Valraria.Data.UserAccess oUserAccess;
		/// <summary>
		/// Taken from the session in SetInterfaceStrings; not re-read elsewhere.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Every caption comes from the session's string resource manager, and each GetString call
		/// passes -1 as its first argument. If the session entry is missing, the cast yields null
		/// and the first GetString call throws.
		/// </summary>
		private void SetInterfaceStrings ()
		{
			this.m_StrResMgr = (StrResourceMgr) Session ["StringResourceManager"];

			// The text is HTML-decoded first because InnerText encodes it again when rendered;
			// without decoding, an entity in the resource would show literally.
			this.pageTitle.InnerText = Server.HtmlDecode (this.m_StrResMgr.GetString (-1, "GEN_ADMIN_CS_DIALOG_TITLE"));
			this.interfaceStringInnerTitle = this.m_StrResMgr.GetString (-1, "GEN_ADMIN_CS_DIALOG_INNER_TITLE");
			// Encoded line breaks in the resource are turned into real <br /> tags, so the
			// instruction breaks lines when written out as markup.
			this.interfaceStringInstruction = this.m_StrResMgr.GetString (-1, "MSG_ADMIN_CS_INSTRUCTION").Replace ("&lt;br&gt;","<br />");
			this.interfaceStringNoteCategory = this.m_StrResMgr.GetString (-1, "GEN_ADMIN_CS_PORTAL_NOTE_CATEGORY");
			this.interfaceStringDocCategory = this.m_StrResMgr.GetString (-1, "GEN_ADMIN_CS_PORTAL_DOC_CATEGORY");
			this.interfaceStringDefaultFld = this.m_StrResMgr.GetString (-1, "MSG_ADMIN_CS_DEFAULT_FLD");
			this.interfaceStringQueue = this.m_StrResMgr.GetString (-1, "GEN_ADMIN_CS_QUEUE");
			this.interfaceStringAssignedTo = this.m_StrResMgr.GetString (-1, "GEN_ADMIN_CS_ASSIGNED_TO");
			this.interfaceStringOwner = this.m_StrResMgr.GetString (-1, "GEN_ADMIN_CS_OWNER");
			this.interfaceStringOrigin = this.m_StrResMgr.GetString (-1, "GEN_ADMIN_CS_ORIGIN");
			this.interfaceStringStatus = this.m_StrResMgr.GetString (-1, "GEN_ADMIN_CS_STATUS");
			this.interfaceStringListExposed = this.m_StrResMgr.GetString (-1, "GEN_ADMIN_CS_LIST_EXPOSED");
			// Check box captions are set directly on the controls rather than through fields.
			this.chkAllowViewAll.Text = this.m_StrResMgr.GetString (-1, "GEN_ADMIN_CS_ALLOW_VIEWING");
			this.chkAllowAdding.Text = this.m_StrResMgr.GetString (-1, "GEN_ADMIN_CS_ALLOW_CREATION");
		}

    /// <summary>
    /// The login check, portal name and oUserAccess run on every request, including the postback
    /// that raises btnOK_Click, which needs oUserAccess. Controls are filled only on the first
    /// request; on a postback, view state keeps the items and the user's choices.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
      string RO = ExternalSessionManagement.CheckAdminLogin (this, "../../PopupTimeOut.aspx");
      ExternalSessionManagement.SetupDialogKeypressEvents (this, "");
      PageCaption = ExternalSessionManagement.GetPortalName (this);
      // The session's "maxAb" and "loginString" must be present; a missing entry throws here.
      oUserAccess = ((AddressBookMaster) Session ["maxAb"]).CreateUserAccess (Session ["loginString"].ToString ());

      if (!IsPostBack) 
      {
        // Fallbacks used when a key has no stored setting: "0" for queue and origin, empty for the
        // two user fields and both categories, and "57999" for status.
        string queueDefault = "0";
        string originDefault = "0";
        string assignedToDefault = "";
        string ownerDefault = "";
        string statusDefault = "57999";
        string noteCategory = "";
        string docCategory = "";

        ConfigSettingAccess configSettingAccess;
				configSettingAccess = ((AddressBookMaster) Session ["maxAb"])
					.CreateConfigSettingAccess (Session["loginString"].ToString ());
        // Reads every setting for this portal's application code, whatever its task; the TaskCode
        // test below keeps only CustomerService rows.
        ConfigSettingList configSettingList = configSettingAccess.ReadList 
					("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext (this) + "\")", 0);
        foreach (ConfigSetting configSetting in configSettingList) 
        {
          // Key and value tests use CompareTo == 0, so matching is case-sensitive and needs the
          // exact text.
          if (0 == configSetting.TaskCode.Value.CompareTo ("CustomerService")) 
          {
            if (configSetting.KeyCode.Value.CompareTo ("AllowAdd") == 0) 
            {
              // Checked only when the stored value is exactly "On"; "Off", "on" or any other text
              // leaves the box clear.
              chkAllowAdding.Checked = configSetting.StringValue.Value.CompareTo ("On") == 0;
            } 
            else
            if (configSetting.KeyCode.Value.CompareTo ("AllowViewAll") == 0) 
            {
              chkAllowViewAll.Checked = configSetting.StringValue.Value.CompareTo ("On") == 0;
            } 
            else
            if (configSetting.KeyCode.Value.CompareTo ("InitialQueue") == 0) 
            {
              // Any exception while reading the value is swallowed and the fallback above stays.
              try {queueDefault = configSetting.StringValue.Value;} 
                catch (Exception) {};
            } 
            else 
            if (configSetting.KeyCode.Value.CompareTo ("InitialOrigin") == 0) 
            {
              try  {originDefault = configSetting.StringValue.Value;} 
                catch (Exception) {};
            } 
            else 
            if (configSetting.KeyCode.Value.CompareTo ("InitialAssignedTo") == 0) 
            {
              // The setting stores a user ID, but the drop-down values are user keys, so the ID is
              // converted here. If the lookup throws, the value stays empty and the blank entry is
              // selected later.
              try {assignedToDefault = MaxData.GetUserKeyByID (this, oUserAccess, configSetting.StringValue.Value);} 
                catch (Exception) {};
            } 
            else 
            if (configSetting.KeyCode.Value.CompareTo ("InitialOwner") == 0) 
            {
              try {ownerDefault = MaxData.GetUserKeyByID (this, oUserAccess, configSetting.StringValue.Value);} 
                catch (Exception) {};
            } 
            else 
            if (configSetting.KeyCode.Value.CompareTo ("InitialStatus") == 0) 
            {
              try {statusDefault = configSetting.StringValue.Value;} 
                catch (Exception) {};
            } 
            else 
            if (configSetting.KeyCode.Value.CompareTo ("NoteCategory") == 0) 
            {
              try {noteCategory = configSetting.StringValue.Value;} 
                catch (Exception) {};
            } 
            else 
            if (configSetting.KeyCode.Value.CompareTo ("DocumentCategory") == 0) 
            {
              try {docCategory = configSetting.StringValue.Value;} 
                catch (Exception) {};
            } 
          }
        }

        // Only these two lists are cleared; the others are filled only in this first-request
        // branch.
        cbInitialQueue.Items.Clear();
        cbInitialOrigin.Items.Clear();

        OptionAccess optionAccess = ((AddressBookMaster) Session ["maxAb"]).CreateOptionAccess (Session ["loginString"].ToString ());
        // A blank CSCase supplies the field objects (Queue, Origin, AssignedTo, CaseOwner, Status)
        // that tell ReadList which option list to load.
        CSCase csCase =new CSCase ();
        OptionList optionList = optionAccess.ReadList (csCase.Queue);
				ExternalSessionManagement.SortOptionList (ref optionList);
        foreach (Option option in optionList) 
        {
					cbInitialQueue.Items.Add (new ListItem (option.DisplayValue, option.FieldValue));
        }
				// Setting SelectedValue to a value with no matching item throws, so the catch
				// falls back to "0". If "0" is not an item either, that second exception is not
				// caught and leaves Page_Load.
				try {cbInitialQueue.SelectedValue = queueDefault;}
					catch {cbInitialQueue.SelectedValue = "0";}

        optionList = optionAccess.ReadList (csCase.Origin);
				ExternalSessionManagement.SortOptionList (ref optionList);
        foreach (Option option in optionList) 
        {
					cbInitialOrigin.Items.Add (new ListItem (option.DisplayValue, option.FieldValue));
        }
				try {cbInitialOrigin.SelectedValue = originDefault;}
					catch {cbInitialOrigin.SelectedValue = "0";}

        optionList = optionAccess.ReadList (csCase.AssignedTo);
        // Adds a blank entry with an empty value so an empty default, or a failed key lookup,
        // selects "no user" instead of throwing; it is sorted with the rest.
        optionList.Add (new Option (-1, "", ""));
				ExternalSessionManagement.SortOptionList (ref optionList);
        foreach (Option option in optionList) 
        {
					cbInitialAssignedTo.Items.Add (new ListItem (option.DisplayValue, option.FieldValue));
        }
				// The empty fallback always matches because of the blank entry added above.
				try {cbInitialAssignedTo.SelectedValue = assignedToDefault;}
					catch {cbInitialAssignedTo.SelectedValue = "";}

        optionList = optionAccess.ReadList (csCase.CaseOwner);
        optionList.Add (new Option (-1, "", ""));
				ExternalSessionManagement.SortOptionList (ref optionList);
        foreach (Option option in optionList) 
        {
					cbInitialOwner.Items.Add (new ListItem (option.DisplayValue, option.FieldValue));
        }
				try {cbInitialOwner.SelectedValue = ownerDefault;}
					catch {cbInitialOwner.SelectedValue = "";}

        optionList = optionAccess.ReadList (csCase.Status);
				ExternalSessionManagement.SortOptionList (ref optionList);
        foreach (Option option in optionList) 
        {
					cbInitialStatus.Items.Add (new ListItem (option.DisplayValue, option.FieldValue));
        }
				// Falls back to the same status value used as the default above; like the queue
				// case, this throws on if no item has that value.
				try {cbInitialStatus.SelectedValue = statusDefault;}
					catch {cbInitialStatus.SelectedValue = "57999";}

        // A note built on the case key provides the Category field that names the note category
        // option list.
        Note note = new Note (csCase.Key);
        optionList = optionAccess.ReadList (note.Category);
				ExternalSessionManagement.SortOptionList (ref optionList);
        foreach (Option option in optionList) 
        {
					cbNoteCategory.Items.Add (new ListItem(option.DisplayValue, option.FieldValue));
        }
				// On failure nothing is selected, so the drop-down renders its first item as
				// chosen, and pressing OK would save that first item's value.
				try {cbNoteCategory.SelectedValue = noteCategory;}
					catch {cbNoteCategory.ClearSelection();}

        // Same pattern as notes: a document on the case key supplies the document category option
        // list.
        Document doc = new Document (csCase.Key);
        optionList = optionAccess.ReadList (doc.Category);
				ExternalSessionManagement.SortOptionList (ref optionList);
        foreach (Option option in optionList) 
        {
					cbDocCategory.Items.Add (new ListItem (option.DisplayValue, option.FieldValue));
        }
				try {cbDocCategory.SelectedValue = docCategory;}
					catch {cbDocCategory.ClearSelection();}

				// Runs last, after the drop-downs, and only on the first request, so postbacks
				// keep the user's ticks.
				SetupKeyFieldListList ();
      }
    }

    /// <summary>
    /// Shows every key field list defined for cases as a check box and ticks those whose id appears
    /// in the stored KeyFieldListSettings setting for this portal.
    /// </summary>
    private void SetupKeyFieldListList ()
    {
      string currentListKeyFields = "";

      // load already selected key field lists
			ConfigSettingAccess configSettingAccess = ((AddressBookMaster) Session ["maxAb"])
				.CreateConfigSettingAccess (Session["loginString"].ToString ());
      // The filter narrows to the single key directly, unlike Page_Load, which reads every setting
      // for the portal.
      ConfigSettingList configSettingList = configSettingAccess.ReadList
				("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext (this) + 
				"\"),EQ(TaskCode,CustomerService),EQ(KeyCode,KeyFieldListSettings))");
      if (0 < configSettingList.Count) 
      {
        // Only the first matching setting is used, even if more than one exists.
        string currentKeyListList = configSettingList.Item (0).StringValue.ToString ();
        // Normalizes the list so whole ids can be matched. For example, " 3, 12 ," loses its
        // spaces to give "3,12,", is trimmed to "3,12", then padded to ",3,12,". The test below
        // then finds ",12," but not ",1,", so one id never matches inside another.
        currentListKeyFields = "," + currentKeyListList.Replace (" ","").Trim(", ".ToCharArray()) + ",";
      } 
      else
      {
        // With an empty string, ",n," is never found, so no box starts ticked.
        currentListKeyFields ="";
      }

      // show all the possible key fields
      cklistKeyFieldLists.Items.Clear();
			OptionAccess optionAccess = ((AddressBookMaster) Session ["maxAb"])
				.CreateOptionAccess (Session ["loginString"].ToString ());
      CSCaseAccess csCaseAccess =((AddressBookMaster) Session ["maxAb"])
				.CreateCSCaseAccess (Session["loginString"].ToString ());
      // Option values are key field list keys; each is converted to an integer id below, and the
      // id is what gets stored.
      OptionList optionList = csCaseAccess.ReadKeyFieldListList(new CSCase());
			ExternalSessionManagement.SortOptionList (ref optionList);
      foreach (Option option in optionList) 
      {
        // An exception for one option skips only that option; the rest are still listed.
        try 
        {
          int fieldId = optionAccess.KeyFieldListKeyToInt(option.FieldValue);
          // Only positive ids become check boxes; zero or negative results are left out.
          if (0 < fieldId)              
          {
            ListItem listItem = new ListItem (option.DisplayValue, fieldId.ToString());
            listItem.Selected = (-1 < currentListKeyFields.IndexOf("," + fieldId.ToString() + ","));
            cklistKeyFieldLists.Items.Add (listItem);
          }
        }
        catch (Exception) {};
      }
      // The table holding the check box list is shown only when at least one item was added.
      Table7.Visible = (0 < cklistKeyFieldLists.Items.Count);
    }

    /// <summary>
    /// Replaces the KeyFieldListSettings setting by deleting the first existing match and inserting
    /// a new row built from the ticked boxes. The delete runs first, so an exception from Insert
    /// reaches btnOK_Click's catch after the old row is already gone.
    /// </summary>
    private void SaveKeyFieldListSetting ()
    {
      // first delete the old keyFieldList setting
			ConfigSettingAccess configSettingAccess = ((AddressBookMaster) Session ["maxAb"])
				.CreateConfigSettingAccess (Session["loginString"].ToString ());
      ConfigSettingList configSettingList = configSettingAccess.ReadList
        ("AND(EQ(ApplicationCode,\"" + 
				ExternalSessionManagement.GetPortalExtendedContext (this) + "\"),EQ(TaskCode,CustomerService),EQ(KeyCode,KeyFieldListSettings))");
      if (0 < configSettingList.Count) 
      {
        // Only the first match is deleted; any further matching rows stay.
        configSettingAccess.Delete (configSettingList.Item(0));
      }

      // now save the new setting
      string colonSeparatedCheckedFieldNames = "";
      // Builds a string with a leading comma; with ids 3 and 12 ticked it becomes ",3,12".
      foreach (ListItem listitem in cklistKeyFieldLists.Items) 
      {
        if (listitem.Selected) 
        {
          colonSeparatedCheckedFieldNames = colonSeparatedCheckedFieldNames + "," + listitem.Value.ToString();
        }
      }
      // Removes the leading comma, giving "3,12", which SetupKeyFieldListList reads back. With
      // nothing ticked the value is empty but a row is still inserted.
      colonSeparatedCheckedFieldNames = colonSeparatedCheckedFieldNames.TrimStart (",".ToCharArray());
      ConfigSetting configSetting = new ConfigSetting();
      // Uses the same application, task and key codes that SetupKeyFieldListList filters on, so
      // the new row is found on the next load.
      configSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext (this);
      configSetting.TaskCode.Value = "CustomerService";
      configSetting.KeyCode.Value = "KeyFieldListSettings";
      configSetting.SubKeyCode.Value = "";
      configSetting.StringValue.Value = colonSeparatedCheckedFieldNames;
      configSettingAccess.Insert (configSetting);
    }

    /// <summary>
    /// Saves nothing; it only tells the browser to close the pop-up.
    /// </summary>
    private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      this.Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
    }

    /// <summary>
    /// Writes every dialog value under the portal's CustomerService task. A key found among the
    /// stored settings is updated only when its value differs. A key not found keeps its flag true
    /// and is inserted afterwards. Any exception aborts the remaining writes, is shown in an alert,
    /// and leaves the window open.
    /// </summary>
    private void btnOK_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      try 
      {

      	// Each flag starts true and is set false once a stored setting with that key is seen, so a
      	// true flag after the loop means the key has no row yet and must be inserted.
      	bool chkAllowAddChanged = true;
      	bool chkAllowViewAllChanged = true;
      	bool cbInitialQueueChanged = true;
      	bool cbInitialOriginChanged = true;
      	bool cbInitialAssignedToChanged = true;
      	bool cbInitialOwnerChanged = true;
      	bool cbInitialStatusChanged = true;
      	bool cbNoteCategoryChanged = true;
      	bool cbDocCategoryChanged = true;

        ConfigSettingAccess configSettingAccess;
				configSettingAccess = ((AddressBookMaster) Session ["maxAb"])
					.CreateConfigSettingAccess (Session["loginString"].ToString ());
        // Reads the same set of settings as Page_Load, so keys are matched the same way.
        ConfigSettingList configSettingList = configSettingAccess.ReadList 
					("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext (this) + "\")", 0);
        foreach (ConfigSetting configSetting in configSettingList) 
        {
          if (0 == configSetting.TaskCode.Value.CompareTo ("CustomerService")) 
          {
            if (configSetting.KeyCode.Value.CompareTo ("AllowAdd") == 0) 
            {
              // Compares the check box with whether the stored value is "On". For example, stored
              // "Off" with the box checked rewrites the value to "On"; if they agree, no update is
              // sent.
              if (chkAllowAdding.Checked != (configSetting.StringValue.Value.CompareTo ("On") == 0))
              {
                configSetting.StringValue.Value = (chkAllowAdding.Checked ? "On" : "Off");
                configSettingAccess.Update (configSetting);
              }
              chkAllowAddChanged = false;
            } 
            else
            if (configSetting.KeyCode.Value.CompareTo ("AllowViewAll") == 0) 
            {
              if (chkAllowViewAll.Checked != (configSetting.StringValue.Value.CompareTo ("On") == 0))
              {
                configSetting.StringValue.Value = (chkAllowViewAll.Checked ? "On" : "Off");
                configSettingAccess.Update (configSetting);
              }
              chkAllowViewAllChanged = false;
            } 
            else
            if (configSetting.KeyCode.Value.CompareTo ("InitialQueue") == 0) 
            {
              // Example: stored "2" with "5" selected updates the row to "5"; equal strings skip
              // the update but still mark the key as found.
              if (0 != cbInitialQueue.SelectedValue.CompareTo (configSetting.StringValue.Value))
              {
                configSetting.StringValue.Value = cbInitialQueue.SelectedValue;
                configSettingAccess.Update (configSetting);
              }
              cbInitialQueueChanged = false;
            } 
            else 
            if (configSetting.KeyCode.Value.CompareTo ("InitialOrigin") == 0) 
            {
              if (0 != cbInitialOrigin.SelectedValue.CompareTo (configSetting.StringValue.Value))
              {
                configSetting.StringValue.Value = cbInitialOrigin.SelectedValue;
                configSettingAccess.Update (configSetting);
              }
              cbInitialOriginChanged = false;
            } 
            else 
            if (configSetting.KeyCode.Value.CompareTo ("InitialAssignedTo") == 0) 
            {
              if (0 != cbInitialAssignedTo.SelectedValue.CompareTo (configSetting.StringValue.Value))
              {
                // The selected user key is converted back to a user ID before storing, the form
                // Page_Load turns into a key with GetUserKeyByID.
                configSetting.StringValue.Value = MaxData.GetUserIDByKey (this, oUserAccess, cbInitialAssignedTo.SelectedValue);
                configSettingAccess.Update (configSetting);
              }
              cbInitialAssignedToChanged = false;
            } 
            else 
            if (configSetting.KeyCode.Value.CompareTo ("InitialOwner") == 0) 
            {
              if (0 != cbInitialOwner.SelectedValue.CompareTo (configSetting.StringValue.Value))
              {
                configSetting.StringValue.Value = MaxData.GetUserIDByKey (this, oUserAccess, cbInitialOwner.SelectedValue);
                configSettingAccess.Update (configSetting);
              }
              cbInitialOwnerChanged = false;
            } 
            else 
            if (configSetting.KeyCode.Value.CompareTo ("InitialStatus") == 0) 
            {
              if (0 != cbInitialStatus.SelectedValue.CompareTo (configSetting.StringValue.Value))
              {
                configSetting.StringValue.Value = cbInitialStatus.SelectedValue;
                configSettingAccess.Update (configSetting);
              }
              cbInitialStatusChanged = false;
            } 
            else 
            if (configSetting.KeyCode.Value.CompareTo ("NoteCategory") == 0) 
            {
              // The category values are stored as they are, without conversion.
              if (0 != cbNoteCategory.SelectedValue.CompareTo (configSetting.StringValue.Value))
              {
                configSetting.StringValue.Value = cbNoteCategory.SelectedValue;
                configSettingAccess.Update (configSetting);
              }
              cbNoteCategoryChanged = false;
            } 
            else 
            if (configSetting.KeyCode.Value.CompareTo ("DocumentCategory") == 0) 
            {
              if (0 != cbDocCategory.SelectedValue.CompareTo (configSetting.StringValue.Value))
              {
                configSetting.StringValue.Value = cbDocCategory.SelectedValue;
                configSettingAccess.Update (configSetting);
              }
              cbDocCategoryChanged = false;
            } 
          }
        }

        // From here on, rows are inserted only for keys with no stored setting, using the same
        // codes and an empty SubKeyCode.
        if (chkAllowAddChanged) 
        {
          ConfigSetting configSetting = new ConfigSetting();
          configSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext (this);
          configSetting.TaskCode.Value = "CustomerService";
          configSetting.KeyCode.Value = "AllowAdd";
          configSetting.SubKeyCode.Value = "";
          configSetting.StringValue.Value = (chkAllowAdding.Checked ? "On" : "Off");
          configSettingAccess.Insert (configSetting);
        }
        if (chkAllowViewAllChanged) 
        {
          ConfigSetting configSetting = new ConfigSetting();
          configSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext (this);
          configSetting.TaskCode.Value = "CustomerService";
          configSetting.KeyCode.Value = "AllowViewAll";
          configSetting.SubKeyCode.Value = "";
          configSetting.StringValue.Value = (chkAllowViewAll.Checked ? "On" : "Off");
          configSettingAccess.Insert (configSetting);
        }
        if (cbInitialQueueChanged) 
        {
          ConfigSetting configSetting = new ConfigSetting();
          configSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext (this);
          configSetting.TaskCode.Value = "CustomerService";
          configSetting.KeyCode.Value = "InitialQueue";
          configSetting.SubKeyCode.Value = "";
          configSetting.StringValue.Value =  cbInitialQueue.SelectedValue;
          configSettingAccess.Insert (configSetting);
        }
        if (cbInitialOriginChanged) 
        {
          ConfigSetting configSetting = new ConfigSetting();
          configSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext (this);
          configSetting.TaskCode.Value = "CustomerService";
          configSetting.KeyCode.Value = "InitialOrigin";
          configSetting.SubKeyCode.Value = "";
          configSetting.StringValue.Value =  cbInitialOrigin.SelectedValue;
          configSettingAccess.Insert (configSetting);
        }
        if (cbInitialAssignedToChanged) 
        {
          ConfigSetting configSetting = new ConfigSetting();
          configSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext (this);
          configSetting.TaskCode.Value = "CustomerService";
          configSetting.KeyCode.Value = "InitialAssignedTo";
          configSetting.SubKeyCode.Value = "";
          // As in the update branch, the stored value is the user ID looked up from the selected
          // key.
          configSetting.StringValue.Value = MaxData.GetUserIDByKey (this, oUserAccess, cbInitialAssignedTo.SelectedValue);
          configSettingAccess.Insert (configSetting);
        }
        if (cbInitialOwnerChanged) 
        {
          ConfigSetting configSetting = new ConfigSetting();
          configSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext (this);
          configSetting.TaskCode.Value = "CustomerService";
          configSetting.KeyCode.Value = "InitialOwner";
          configSetting.SubKeyCode.Value = "";
          configSetting.StringValue.Value = MaxData.GetUserIDByKey (this, oUserAccess, cbInitialOwner.SelectedValue);
          configSettingAccess.Insert (configSetting);
        }
        if (cbInitialStatusChanged) 
        {
          ConfigSetting configSetting = new ConfigSetting();
          configSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext (this);
          configSetting.TaskCode.Value = "CustomerService";
          configSetting.KeyCode.Value = "InitialStatus";
          configSetting.SubKeyCode.Value = "";
          configSetting.StringValue.Value =  cbInitialStatus.SelectedValue;
          configSettingAccess.Insert (configSetting);
        }
        if (cbNoteCategoryChanged) 
        {
          ConfigSetting configSetting = new ConfigSetting();
          configSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext (this);
          configSetting.TaskCode.Value = "CustomerService";
          configSetting.KeyCode.Value = "NoteCategory";
          configSetting.SubKeyCode.Value = "";
          configSetting.StringValue.Value =  cbNoteCategory.SelectedValue;
          configSettingAccess.Insert (configSetting);
        }
        if (cbDocCategoryChanged) 
        {
          ConfigSetting configSetting = new ConfigSetting();
          configSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext (this);
          configSetting.TaskCode.Value = "CustomerService";
          configSetting.KeyCode.Value = "DocumentCategory";
          configSetting.SubKeyCode.Value = "";
          configSetting.StringValue.Value =  cbDocCategory.SelectedValue;
          configSettingAccess.Insert (configSetting);
        }

        // Runs after all other writes and always deletes and reinserts the key field list row,
        // whether or not the ticks changed.
        SaveKeyFieldListSetting ();
      } 
      catch(Exception ex) 
      {
        // Writes already made before the exception stay in place; returning here skips the close
        // script, so the dialog stays open with the user's values.
        SessionVars.Alert (this, ex.Message);
        return;
      }

      // Closes the pop-up on the client once the save succeeded.
      this.Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
    }

    #region Web Form Designer generated code
    /// <summary>
    /// SetInterfaceStrings runs before the handlers are wired and before base.OnInit, so the
    /// captions and check box texts are set before Page_Load.
    /// </summary>
    override protected void OnInit(EventArgs e)
    {
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      SetInterfaceStrings ();
      // Wires the OK and Cancel click handlers; without it, the buttons would post back and
      // nothing would be saved or closed.
      InitializeComponent();
      base.OnInit(e);
    }
		
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {    
      this.btnOK.Click += new System.Web.UI.ImageClickEventHandler(this.btnOK_Click);
      this.btnCancel.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);

    }

    #endregion

  }
}
