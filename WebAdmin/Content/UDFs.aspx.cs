using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Text;
using Valraria.Web;

public partial class Content_UDFs : MaxAdminContentPage
{
    /// <summary>
    /// Fills every label, button and check box on the page from the string resource manager so the
    /// page follows the user's language. Each call passes -1 and a resource key. Panels that appear
    /// twice, in the pop-up menu and in the top menu, keep two control sets (the ones ending in
    /// "2"). Both sets must be updated together, or one menu shows untranslated text.
    /// </summary>
    private void SetInterfaceStrings()
    {
        // Set label and button texts for pop-up menu language sensitivity
        //
        // UDF section titles
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_UDF_HEADER");
        // Menu items
        AddFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_FLD");
        // Menu entries for the pop-up menu copy. The same keys are repeated for the "2" controls
        // further down, so a renamed key must be changed in both places.
        AddFolderButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_FOLDER");
        AddAlphanumericButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_ALPHANUMERIC");
        AddNumericButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_NUMERIC");
        AddDateButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_DATE");
        AddTableButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_TBL");
        SaveAsButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SAVE_AS");
        ItemsButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ITEMS");
        DeleteUdfButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_DEL");
        MoveUpButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEUP");
        MoveDownButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEDOWN");
        MoveToButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVETO");

        // Pop-up DeleteUdfConfirmationPopup
        DeleteUdfYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        // The Yes/No labels of the delete confirmation reuse the generic button keys rather than
        // UDF-specific ones.
        DeleteUdfNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        //
        // Set label and button texts for mutiple udf panels (two different locations for each panel - panel start and top menu)
        //
        // Menu items
        AddFieldButton2.Text            = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_FLD");
        // Second copy of the menu entries for the panels shown at panel start and in the top menu.
        // These must stay in step with the pop-up menu entries above.
        AddFolderButton2.Text           = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_FOLDER");
        AddAlphanumericButton2.Text     = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_ALPHANUMERIC");
        AddNumericButton2.Text          = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_NUMERIC");
        AddDateButton2.Text             = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_DATE");
        AddTableButton2.Text            = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_TBL");
        SaveAsButton2.Text              = m_StrResMgr.GetString(-1, "GEN_UDF_SAVE_AS");
        ItemsButton2.Text               = m_StrResMgr.GetString(-1, "GEN_UDF_ITEMS");
        DeleteUdfButton2.Text           = m_StrResMgr.GetString(-1, "GEN_UDF_DEL");
        MoveUpButton2.Text              = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEUP");
        MoveDownButton2.Text            = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEDOWN");
        MoveToButton2.Text              = m_StrResMgr.GetString(-1, "GEN_UDF_MOVETO");

        // Pop-up DeleteUdfConfirmationPopup
        DeleteUdfYesButton2.Text        = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        // The confirmation pop-up copy that belongs to the second menu set.
        DeleteUdfNoButton2.Text         = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        //
        // Set label and button texts for clicked item panels
        //
        // Table Item Panel
        // Panel label
        UdfItemFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MODIFY_TBL_ITEM");
        // Panel buttons
        UdfItemSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        // Every clicked-item panel uses the shared Save and Cancel keys. Only the panel label
        // differs between panels.
        UdfItemCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        //
        // Alphanumeric Field Panel
        // Panel label
        UdfAlphanumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        // Panel buttons
        UdfAlphanumericSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfAlphanumericCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        //
        // Numeric Field Panel
        // Panel label
        UdfNumericFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        // Panel buttons
        UdfNumericSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfNumericCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        //
        // Date Field Panel
        // Panel label
        UdfDateFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MODIFY");
        // Panel buttons
        UdfDateSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfDateCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        //
        // Table Field Panel
        // Panel label
        UdfTableFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        // Panel buttons
        UdfTableSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfTableCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        //
        // UDF Folder Panel
        // Panel label
        UdfFolderFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        // Panel buttons
        UdfFolderSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfFolderCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        //
        // MoveToForm Panel
        // Panel label
        UdfMoveToFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        // Panel buttons
        UdfMoveToSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        UdfMoveToCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        //
        // Pop-up UdfItemConfirmationPopup
        MoveUpUdfItemButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEUP");
        MoveDownUdfItemButton.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEDOWN");
        // Delete in the table item pop-up uses GEN_BTN_DEL, not the field-level GEN_UDF_DEL used
        // by the menus.
        DeleteUdfItemButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_DEL");
        CancelUdfItemButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        // Pop-up DeleteUdfItemConfirmationPopup
        DeleteUdfItemYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteUdfItemNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        // TableItem movement of (table)items
        MoveUpUdfItemButton2.Text       = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEUP");
        MoveDownUdfItemButton2.Text     = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEDOWN");
        DeleteUdfItemButton2.Text       = m_StrResMgr.GetString(-1, "GEN_BTN_DEL");
        CancelUdfItemButton2.Text       = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");

        // Pop-up DeleteUdfItemConfirmationPopup
        DeleteUdfItemYesButton2.Text    = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteUdfItemNoButton2.Text     = m_StrResMgr.GetString(-1, "GEN_BTN_NO");

        //
        // Set general texts of labels of selected panels
        //
        // Table Item Panel
        Label3.Text                     = m_StrResMgr.GetString(-1, "GEN_UDF_ITEM_PROP");                  // Label.Text
        lblItemName.Text                = m_StrResMgr.GetString(-1, "GEN_UDF_ITEM_NAME");                  // Label.Text
        lblCreationDetails.Text         = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");           // Label.Text
        lblItemCreator.Text             = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");                    // Label.Text
        lblItemRequestedBy.Text         = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY1");                    // Label.Text
        UdfItemInactive.Text            = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
        //
        // Alphanumeric Field Panel
        lblFldProp.Text                 = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");                   // Label.Text
        lblFolderName.Text              = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");                // Label.Text
        lblAlphanumericName.Text        = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_NAME");                   // Label.Text
        lblFldMaybeAdded.Text           = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_MAYBE_ADDED");            // Label.Text
        // Check boxes for whether a field may be added at company, individual or contact level.
        // The same three keys repeat for the numeric, date and table panels.
        UdfAlphanumericAddedToCompany.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CO");                      // CheckBox.Text
		UdfAlphanumericAddedToIndividual.Text = m_StrResMgr.GetString(-1, "GEN_UDF_IND");                  // CheckBox.Text
		UdfAlphanumericAddedToContact.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CONTACT");                 // CheckBox.Text
        Label1.Text                     = m_StrResMgr.GetString(-1, "GEN_UDF_ATTRIBUTE");
        UdfAlphanumericMandatory.Text   = m_StrResMgr.GetString(-1, "GEN_UDF_MANDATORY");
        UdfAlphanumericEncrypted.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ENCRPT");
        UdfAlphanumericInactive.Text    = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
        lblAlphanumericMaximumCharacters.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MAX_FLD_LENGTH");       // Label.Text
        lblAccessRight.Text             = m_StrResMgr.GetString(-1, "GEN_UDF_ACCESS_RIGHT");               // Label.Text
        // The access right labels reuse the general full/read access keys.
        lblAlphanumericOwner.Text       = m_StrResMgr.GetString(-1, "GEN_FULL_ACCESS");                    // Label.Text
        lblAlphanumericReadAccess.Text  = m_StrResMgr.GetString(-1, "GEN_READ_ACCESS");                   // Label.Text
        lblCreationDetails1.Text        = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");           // Label.Text
        lblAlphanumericCreator.Text     = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");                    // Label.Text
        lblAlphanumericRequestedBy.Text = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY1");                   // Label.Text
        lblAlphanumericDescription.Text = m_StrResMgr.GetString(-1, "GEN_UDF_DESCRIPTION");               // Label.Text
        //
        // Numeric Field Panel
        lblFldProp1.Text                = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");                   // Label.Text
        lblFolderName1.Text             = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");                // Label.Text
        lblNumericName.Text             = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_NAME");                   // Label.Text
        lblFldMaybeAdded1.Text          = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_MAYBE_ADDED");            // Label.Text
        UdfNumericAddedToCompany.Text   = m_StrResMgr.GetString(-1, "GEN_UDF_CO");                         // CheckBox.Text
		UdfNumericAddedToIndividual.Text= m_StrResMgr.GetString(-1, "GEN_UDF_IND");                        // CheckBox.Text
		UdfNumericAddedToContact.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CONTACT"); 
        lblAttribute.Text               = m_StrResMgr.GetString(-1, "GEN_UDF_ATTRIBUTE");
        UdfNumericMandatory.Text        = m_StrResMgr.GetString(-1, "GEN_UDF_MANDATORY");
        UdfNumericInactive.Text         = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
        lblNumericDecimalPlaces.Text    = m_StrResMgr.GetString(-1, "GEN_UDF_NUM_UDF_PLACES");             // Label.Text
        lblAccessRight1.Text            = m_StrResMgr.GetString(-1, "GEN_UDF_ACCESS_RIGHT");               // Label.Text
        lblNumericOwner.Text            = m_StrResMgr.GetString(-1, "GEN_FULL_ACCESS");                    // Label.Text
        lblNumericReadAccess.Text       = m_StrResMgr.GetString(-1, "GEN_READ_ACCESS");                   // Label.Text
        lblCreationDetail.Text          = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");           // Label.Text
        lblNumericCreator.Text          = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");                    // Label.Text
        lblNumericRequestedBy.Text      = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY1");                    // Label.Text
        lblNumericDescription.Text      = m_StrResMgr.GetString(-1, "GEN_UDF_DESCRIPTION");                // Label.Text
        //
        // Date Field Panel
        lblFldProp2.Text                = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");                   // Label.Text
        lblFolderName2.Text             = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");                // Label.Text
        lblDateName.Text                = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_NAME");                   // Label.Text
        lblFldMaybeAdded2.Text          = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_MAYBE_ADDED");            // Label.Text
        UdfDateAddedToCompany.Text      = m_StrResMgr.GetString(-1, "GEN_UDF_CO");                         // CheckBox.Text
		UdfDateAddedToIndividual.Text = m_StrResMgr.GetString(-1, "GEN_UDF_IND");                         // CheckBox.Text
		UdfDateAddedToContact.Text = m_StrResMgr.GetString(-1, "GEN_UDF_CONTACT");                        // CheckBox.Text
        lblAttribute2.Text              = m_StrResMgr.GetString(-1, "GEN_UDF_ATTRIBUTE");
	    // Only the date panel has hotlist, annual recurrence and retain-year options.
	    UdfDateIncludeInHotlist.Text    = m_StrResMgr.GetString(-1, "GEN_UDF_INCLUDE_HIDDEN");
        UdfDateAnnuallyRecurringEvent.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ANNUALLY_RECUR");
        UdfDateRetainYear.Text          = m_StrResMgr.GetString(-1, "GEN_UDF_RETAIN_YEAR");
	    UdfDateMandatory.Text           = m_StrResMgr.GetString(-1, "GEN_UDF_MANDATORY");
	    UdfDateInactive.Text            = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
	    lblAccessRight2.Text            = m_StrResMgr.GetString(-1, "GEN_UDF_ACCESS_RIGHT");               // Label.Text
        lblDateOwner.Text               = m_StrResMgr.GetString(-1, "GEN_FULL_ACCESS");                    // Label.Text
	    lblDateReadAccess.Text          = m_StrResMgr.GetString(-1, "GEN_READ_ACCESS");                    // Label.Text
        lblCreationDetails2.Text        = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");           // Label.Text
        lblDateCreator.Text             = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");                    // Label.Text
        lblDateRequestedBy.Text         = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY1");                    // Label.Text
        lblDateDescription.Text         = m_StrResMgr.GetString(-1, "GEN_UDF_DESCRIPTION");                // Label.Text
        //
        // Table Field Panel
        lblFldProp3.Text                = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");                   // Label.Text
        lblFolderName3.Text             = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");                // Label.Text
        lblTableName.Text               = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_NAME");                   // Label.Text
        lblFldMaybeAdded3.Text          = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_MAYBE_ADDED");            // Label.Text
        UdfTableAddedToCompany.Text     = m_StrResMgr.GetString(-1, "GEN_UDF_CO");                         // CheckBox.Text
		UdfTableAddedToIndividual.Text = m_StrResMgr.GetString(-1, "GEN_UDF_IND");                        // CheckBox.Text
		UdfTableAddedToContact.Text     = m_StrResMgr.GetString(-1, "GEN_UDF_CONTACT");                    // CheckBox.Text
        lblAttribute3.Text              = m_StrResMgr.GetString(-1, "GEN_UDF_ATTRIBUTE");
        UdfTableMandatory.Text          = m_StrResMgr.GetString(-1, "GEN_UDF_MANDATORY");
        // The single-selection option applies only to table fields.
        UdfTableSingleSelection.Text    = m_StrResMgr.GetString(-1, "GEN_UDF_SINGLE_VAL");
        UdfTableInactive.Text           = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
        lblAccessRight3.Text            = m_StrResMgr.GetString(-1, "GEN_UDF_ACCESS_RIGHT");               // Label.Text
        lblTableOwner.Text              = m_StrResMgr.GetString(-1, "GEN_FULL_ACCESS");                    // Label.Text
        lblTableReadAccess.Text         = m_StrResMgr.GetString(-1, "GEN_READ_ACCESS");                    // Label.Text
        lblCreationDetails3.Text        = m_StrResMgr.GetString(-1, "GEN_UDF_CREATION_DETAILS");           // Label.Text
        lblTableCreator.Text            = m_StrResMgr.GetString(-1, "GEN_UDF_CREATOR");                    // Label.Text
        lblTableRequestedBy.Text        = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY1");                    // Label.Text
        lblTableDescription.Text        = m_StrResMgr.GetString(-1, "GEN_UDF_DESCRIPTION");                // Label.Text
        //
        // UDF Folder Panel
        lblFolderProp.Text              = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_PROP");                // Label.Text
        lblParentFolder.Text            = m_StrResMgr.GetString(-1, "GEN_UDF_PARENT_FOLDER");              // Label.Text
        lblFolderName4.Text             = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");                // Label.Text
        UdfFolderInactive.Text          = m_StrResMgr.GetString(-1, "GEN_UDF_SET_HIDDEN");
        //
        // MoveToForm Panel
        lblFldProp4.Text                = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");                   // Label.Text 
        lblMoveToName.Text              = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_NAME");                   // Label.Text
        lblFolder.Text                  = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER");                     // Label.Text
        // The move-to panel's column headings for name, type and requested-by.
        lblName.Text                    = m_StrResMgr.GetString(-1, "GEN_UDF_NAME");                       // Label.Text
        lblType.Text                    = m_StrResMgr.GetString(-1, "GEN_UDF_TYPE");                       // Label.Text
        lblReqBy.Text                   = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY");                     // Label.Text
    }

	
	/// <summary>
	/// What happens on PageLoad
	/// </summary>
	/// <param name="sender">Default sender parameter</param>
	/// <param name="e">Event arguements</param>
	protected void Page_Load(object sender, EventArgs e)
	{
    	//Set the strings for popup menu
        m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

        // Menu captions are handed to the client as hidden fields, each with "..." appended, so
        // the client script can build the type menus in the user's language.
        Page.RegisterHiddenField("mnuAlpha", m_StrResMgr.GetString(-1, "GEN_UDF_TYPE_ALPHANUM") + "...");
        Page.RegisterHiddenField("mnuDate", m_StrResMgr.GetString(-1, "GEN_UDF_TYPE_DATE") + "...");
        Page.RegisterHiddenField("mnuNum", m_StrResMgr.GetString(-1, "GEN_UDF_TYPE_NUM") + "...");
        Page.RegisterHiddenField("mnuTbl", m_StrResMgr.GetString(-1, "GEN_UDF_TYPE_TBL") + "...");

        // Publishes the ClientID of each hidden control as a global JavaScript variable, because
        // the rendered ids differ from the server ids inside the master page. The key string makes
        // each block register once per page. The final true wraps the code in script tags.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "registerCurrentSelectedTreeNodeValuePath", "var CurrentSelectedTreeNodeValuePath=\"" + CurrentSelectedTreeNodeValuePath.ClientID + "\";", true);
        ClientScript.RegisterClientScriptBlock(this.GetType(), "registerCurrentTableElemText", "var CurrentTableElemText=\"" + CurrentTableElemText.ClientID + "\";", true);
        ClientScript.RegisterClientScriptBlock(this.GetType(), "registerNewlyCreatedNodeValue", "var NewlyCreatedNodeValue=\"" + NewlyCreatedNodeValue.ClientID + "\";", true);
        ClientScript.RegisterClientScriptBlock(this.GetType(), "registerUdfTreeViewEnabledFlag", "var UdfTreeViewEnabledFlag=\"" + UdfTreeViewEnabledFlag.ClientID + "\";", true);
        // The client script needs the main panel's id to show or hide the navigator.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "registerMainUdfPanel", "var MainUdfPanel=\"" + MainUdfPanel.ClientID + "\";", true);

        // All disabled unitl rights from DB are checked
        EnableDisableControlsForUserRights(false);

        // Disable fields and Save buttons if there's no edit or full access. User can still see tree structure even with readOnly access.
        bool hasEditAccess = CheckFullAccess();

        // This runs on every request, including postbacks, so the buttons stay disabled even if
        // view state says otherwise.
        if (!hasEditAccess)
        {
            UdfItemSubmitButton.Enabled = false;
            UdfFolderSubmitButton.Enabled = false;
            UdfAlphanumericSubmitButton.Enabled = false;
            UdfNumericSubmitButton.Enabled = false;
            UdfDateSubmitButton.Enabled = false;
            UdfTableSubmitButton.Enabled = false;
            UdfItemSubmitButton.Enabled = false;
            UdfMoveToSubmitButton.Enabled = false;
            MoveUpUdfItemButton.Enabled = false;
            MoveDownUdfItemButton.Enabled = false;
            DeleteUdfItemButton.Enabled = false;
            MoveUpUdfItemButton2.Enabled = false;
            MoveDownUdfItemButton2.Enabled = false;
            DeleteUdfItemButton2.Enabled = false;
        }

        // The Triple delete issue, causes the confirmation to be posted 2 or 3 times if the delete items in the menu is clicked.
        // This was solved by introducing a deleteUdfConfirmationHasBeenShowing flag that worked on teh client, but not on the server. 
        // The flag never retrive its false value, throuth issues with the order of processing of the scripts and asp.net components.
        // Therefore, udfs.js has got such a check and flag written to the code. But there was a problem with the third layer of
        // menus, close and open animations, lighthox and that check still allowed too many menus onto the page.
        // Therefore, after much trail and error it was decided to only show a product specific (context relevant) menu if the loaded page
        // does NOT contain a deeper level of 3 (three), if it does, it just shows the UDF specific menus. Then the users were told that 
        // using right mouse clicks only on level 0, 1 and 2 will get them a context specific menu.
        AddFolderButton.Attributes.Add("onclick", "check3Deep();");
        AddFolderButton2.Attributes.Add("onclick", "check3Deep();");

        // Strings, panel visibility and the tree are set only on the first load. Postbacks rely on
        // view state to keep them, so moving this work outside the block would reset the user's
        // open panel on every click.
        if (!IsPostBack)
        {
            // Update of strings from resource manager, when data is loaded first time
            SetInterfaceStrings();

            // Hide all panels and only show navigator it its the manu UDF navigation page.
            HideAllPanels();
            MainUdfPanel.Visible = true;

            // The page displayed is the UDf section or a module
            // based menu show/hide
            switch (ContentID.ToUpper())
            {
                case "UDFAB":
                    LoadUDFList(ContentID.ToUpper());
                    break;
                case "UDFOPP":
                    LoadUDFList(ContentID.ToUpper());
                    break;
                case "UDFCS":
                    LoadUDFList(ContentID.ToUpper());
                    break;
                case "UDFCAM":
                    LoadUDFList(ContentID.ToUpper());
                    break;
                case "UDFUSER":
                    LoadUDFList(ContentID.ToUpper());
                    break;
                default:
                    LoadUDFsNavigation();
                    break;
            }
        }
        //Panel title (the Tree is the name of the thing)
        if (ContentID.ToUpper() == "UDF")
            ((LeftPanelMenu)this.Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_UDF_HEADER"));
        else
            ((LeftPanelMenu)this.Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_UDF_TITLE_" + ContentID.ToUpper()));
    }

	//Set the section image from the master page
    protected override void OnPreRender(EventArgs e)
    {
    	//If not there... dont try finding it
        if ((((LeftPanelMenu)this.Master).ContentImageUrl != String.Empty) && (((LeftPanelMenu)this.Master).ContentImageUrl != null))
        {
            // ResolveUrl turns an application-relative path such as "~/img/x.gif" into a path the
            // browser can request.
            SectionImage.ImageUrl = ResolveUrl(((LeftPanelMenu)this.Master).ContentImageUrl);
        }

        // The image is set before the base pre-render runs, so the change goes out in this
        // response.
        base.OnPreRender(e);
    }

    /// <summary>
    /// Write out subtitle, and a breadcrumb for subtitle, 
    /// depending on which panels are visible
    /// </summary>
	private void WriteSubTitleBreadCrumb()
	{
        //Product (Context)
        String subTitle = "";
        // Areas outside the five listed leave the subtitle empty, and the text is then the
        // breadcrumb alone.
        switch (ContentID.ToUpper())
        {
            case "UDFAB":
                subTitle = m_StrResMgr.GetString(-1, "GEN_UDF_FOR_AB");
                break;
            case "UDFOPP":
                subTitle = m_StrResMgr.GetString(-1, "GEN_UDF_FOR_OPP");
                break;
            case "UDFCS":
                subTitle = m_StrResMgr.GetString(-1, "GEN_UDF_FOR_CS");
                break;
            case "UDFCAM":
                subTitle = m_StrResMgr.GetString(-1, "GEN_UDF_FOR_CAM");
                break;
            case "UDFUSER":
                subTitle = m_StrResMgr.GetString(-1, "GEN_UDF_FOR_USER");
                break;
            default:
                break;
        }

        string breadcrumb = "";
        // This defaults to false. A setup or creator that cannot be read is treated as having a
        // creator.
        bool isCreatorEmptyString = false;

        //An empty creator means the setup was never saved
        try
        {
            // Any exception, for example no setup in session or a null Creator, is caught. The
            // flag then stays false rather than the page failing.
            isCreatorEmptyString = (0 == GetCurrentUdfSetupFromSession().Creator.Value.Length);
        }
        catch (Exception)
        { 
            isCreatorEmptyString = false; 
        }

        //Visible Panel checks
        if (UdfItemPanel.Visible)
        {
            // The element text comes from a client-posted hidden field. It is HTML-encoded before
            // going into the label, so markup typed into a field name is shown as text.
            breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_UDF_ITEMS") + " [ Field name: " + HttpUtility.HtmlEncode(CurrentTableElemText.Value) + " ]";
        }
        else if (UdfItemUpdatePanel.Visible)
        {

            // Table items read their own setup item from session, separate from the field setup
            // checked above.
            bool isCreatorUpdatePanelEmpty = false;
           
            try
            {
                // An empty creator on the table item means the item was never saved, so the
                // breadcrumb says Add. A failed lookup counts as Modify.
                isCreatorUpdatePanelEmpty = (0 == GetCurrentUdfSetupItemFromSession().Creator.Value.Length);
            }
            catch (Exception)
            {
                isCreatorUpdatePanelEmpty = false;
            }
          
            if (isCreatorUpdatePanelEmpty)
            {
                breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_ITEM");
            }
            else
            {
                breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_ITEM");
            }
        }
        else if (MainUdfPanel.Visible)
        {
            // The main navigator shows the area subtitle with no breadcrumb.
            breadcrumb = "";
        }
        else if (UdfFolderPanel.Visible)
        {
            //If the updfolder has never been saved = Add folder : Modify folder

            if (!((GetCurrentCloneUdfSetupFromSession() == null) && (!isCreatorEmptyString)))
            { 
                // Add is shown when a clone setup is in session or the creator is empty. Modify is
                // shown only when there is no clone and the creator is present. The same rule is
                // repeated for the alphanumeric, numeric, date and table panels.
                breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER1");
            }
            else
            { 
                breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER1");
            }
        }
        else if (UdfAlphanumericPanel.Visible)
        {

            //If the updAlpha has never been saved = Add : Modify
            if (!((GetCurrentCloneUdfSetupFromSession() == null) && (!isCreatorEmptyString)))
            {
                // Same Add/Modify rule as for folders, applied to alphanumeric fields.
                breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_ALPHA_FLD");
            }
            else
            { 
                breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_ALPHA_FLD");
            }
        }
        else if (UdfNumericPanel.Visible)
        {
            //If the updNumeric has never been saved = Add : Modify
            if (!((GetCurrentCloneUdfSetupFromSession() == null) && (!isCreatorEmptyString)))
            {
                // Same Add/Modify rule, applied to numeric fields.
                breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_NUMERIC_FLD");
            }
            else
            {
                breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_NUMERIC_FLD");
            }
        }
        else if (UdfDatePanel.Visible)
        {
            //If the updDate has never been saved = Add : Modify
            if (!((GetCurrentCloneUdfSetupFromSession() == null) && (!isCreatorEmptyString)))
            {
                // Same Add/Modify rule, applied to date fields.
                breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_DATE_FLD");
            }
            else
            {
                breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_DATE_FLD");
            }
        }
        else if (UdfTablePanel.Visible)
        {
            //If the table has never been saved = Add : Modify
            if (!((GetCurrentCloneUdfSetupFromSession() == null) && (!isCreatorEmptyString)))
            {
                // Same Add/Modify rule, applied to table fields.
                breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_FLD");
            }
            else
            {
                breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_FLD");
            }
        }
        else if (UdfMoveToPanel.Visible)
        {
            //If the Move to Form has been visible
            breadcrumb = " > " + m_StrResMgr.GetString(-1, "GEN_UDF_MOVETO");
        }

        // For example, an area subtitle of "Address Book fields" with the folder panel open and no
        // clone in session becomes "Address Book fields > Modify Folder". If no panel is visible,
        // only the subtitle is shown.
        SectionSubTitle.Text = subTitle + breadcrumb;
    }
}
