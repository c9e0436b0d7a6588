/*
 * Fills the edit panels for alphanumeric, numeric, date and table field setups, and a move-to
 * panel, from a setup object, and attaches client-side onclick scripts that keep the Mandatory and
 * Inactive boxes consistent. The move-to panel reads the setup list chosen by
 * Session["UdfClient"]. It then fills a folder drop-down by walking the folder tree recursively,
 * leaving out the moved folder and every folder below it. Shared state lives in session slots read
 * and written through the small accessors at the end. The four field loaders read the clone slot,
 * so it must be set before loading a cloned setup.
 */
using System;
using System.Web;
using System.Collections;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

using Valraria.Web;
using Valraria.Data;


public partial class Content_UDFs : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
	/// <summary>
	/// Copies the setup's values into the alphanumeric panel's controls. The description and parent
	/// folder are passed in rather than read from the setup. isAnyParentInactive is passed to the
	/// client-side InactiveCheck script.
	/// </summary>
	private void LoadUpdateAlphanumericPanelFields( UdfSetupAlphanumeric setup, string description, string parentFolder, bool isAnyParentInactive )
	{
		UdfAlphanumericPanel.DefaultButton = "UdfAlphanumericSubmitButton";
		UdfAlphanumericName.Focus();

        UdfAlphanumericName.Text = setup.Name.Value;
        UdfAlphanumericName.MaxLength = setup.Name.MaximumCharacters;

		BindDropDownToUserField( UdfAlphanumericCreator, setup.Creator, true, setup );
     
        // When a clone setup is in session, the creator is preselected as the current user
        // whatever the setup holds; the drop-down is then locked either way.
        if ( ( null != GetCurrentCloneUdfSetupFromSession() ) ) UdfAlphanumericCreator.SelectedValue = CurrentUser.Key;
        UdfAlphanumericCreator.Enabled = false;

		BindDropDownToUserField( UdfAlphanumericRequestedBy, setup.RequestedBy, true, setup );

		BindDropDownToOwnerTypeField( UdfAlphanumericOwner, setup.Owner, false, setup );
		BindDropDownToOwnerTypeField( UdfAlphanumericReadAccess, setup.ReadAccess, false, setup );

        UdfAlphanumericMandatory.Checked = setup.Mandatory.Value;
        UdfAlphanumericInactive.Checked = setup.Inactive.Value;
        UdfAlphanumericEncrypted.Checked = setup.Encrypted.Value;
        // A drop-down's Text is its selected value, so Encrypted is editable only when no creator
        // is selected at this point. That is checked before the blank-creator default further down
        // fills in the current user.
        UdfAlphanumericEncrypted.Enabled = 0 == UdfAlphanumericCreator.Text.Length;
        UdfAlphanumericMaximumCharacters.Text = setup.MaximumCharacters.Value.ToString();

        // Emitted as a bare JavaScript number literal (1 or 0), not a quoted string, inside the
        // script built next.
        string parentInactive = isAnyParentInactive ? "1" : "0";
        UdfAlphanumericMandatory.Attributes.Add( "onclick",    "InactiveCheck('" + UdfAlphanumericMandatory.ClientID + "','" + UdfAlphanumericInactive.ClientID + "','" + UdfAlphanumericInactiveError.ClientID + "'," + parentInactive + ")"  );
        UdfAlphanumericInactive.Attributes.Add(  "onclick",    "MandatoryCheck('" + UdfAlphanumericMandatory.ClientID + "','" + UdfAlphanumericInactive.ClientID + "','" + UdfAlphanumericInactiveError.ClientID + "')" ); 

		UdfAlphanumericAbEntrySettings.Visible = setup.ForAbEntry;
		if ( setup.ForAbEntry )
		{
			// A setup with none of the three targets set is shown with all three ticked. For
			// example, ToCompany, ToIndividual and ToContact all false gives three checked boxes.
			// Otherwise each box mirrors its flag.
			if ( ( ! setup.ToCompany) && ( ! setup.ToIndividual ) && ( ! setup.ToContact ) )
			{
				UdfAlphanumericAddedToCompany.Checked = true;
				UdfAlphanumericAddedToIndividual.Checked = true;
				UdfAlphanumericAddedToContact.Checked = true;
			}
			else
			{
				UdfAlphanumericAddedToCompany.Checked = setup.ToCompany;
				UdfAlphanumericAddedToIndividual.Checked = setup.ToIndividual;
				UdfAlphanumericAddedToContact.Checked = setup.ToContact;
			}
		}
		
		string ownerClientId = UdfAlphanumericOwner.ClientID;
		string readAccessClientId = UdfAlphanumericReadAccess.ClientID;
		// The script passes both drop-downs' rendered client IDs to controlUdfReadAccess, so it
		// must be built after the controls have their final IDs.
		SetupAccessRightsEnableEvents( UdfAlphanumericOwner, UdfAlphanumericReadAccess, string.Format("controlUdfReadAccess('{0}','{1}');" , ownerClientId , readAccessClientId ) );
		
		// A setup with an empty creator gets the current user as both creator and requester. This
		// runs after the clone override above, so it can replace a bound selection.
		if ( 0 == setup.Creator.Value.Length )
		{
			UdfAlphanumericCreator.SelectedValue = CurrentUser.Key;
			UdfAlphanumericRequestedBy.SelectedValue = CurrentUser.Key;
		}
		
		UdfAlphanumericDescription.Text = description;
		UdfAlphanumericParentFolder.Text = parentFolder;
	}

	/// <summary>
	/// Same steps as the alphanumeric loader, with decimal places in place of the maximum length
	/// and encryption.
	/// </summary>
	private void LoadUpdateNumericPanelFields( UdfSetupNumeric setup, string description, string parentFolder, bool isAnyParentInactive )
	{
		UdfNumericPanel.DefaultButton = "UdfNumericSubmitButton";
		UdfNumericName.Focus();

        UdfNumericName.Text = setup.Name.Value;
        UdfNumericName.MaxLength = setup.Name.MaximumCharacters;

		BindDropDownToUserField( UdfNumericCreator, setup.Creator, true, setup );

        if ( ( null != GetCurrentCloneUdfSetupFromSession() ) ) UdfNumericCreator.SelectedValue = CurrentUser.Key;
        UdfNumericCreator.Enabled = false;

		BindDropDownToUserField( UdfNumericRequestedBy, setup.RequestedBy, true, setup );

		BindDropDownToOwnerTypeField( UdfNumericOwner, setup.Owner, false, setup );
		BindDropDownToOwnerTypeField( UdfNumericReadAccess, setup.ReadAccess, false, setup );

        UdfNumericMandatory.Checked = setup.Mandatory.Value;
        UdfNumericInactive.Checked = setup.Inactive.Value;
        UdfNumericDecimalPlaces.Text = setup.DecimalPlaces.Value.ToString();
        // As with encryption on the alphanumeric panel, decimal places can only be changed when
        // the creator drop-down has no selection at this point.
        UdfNumericDecimalPlaces.Enabled = 0 == UdfNumericCreator.Text.Length;

        string parentInactive = isAnyParentInactive ? "1" : "0";
        UdfNumericMandatory.Attributes.Add( "onclick", "InactiveCheck('" + UdfNumericMandatory.ClientID + "','" + UdfNumericInactive.ClientID + "','" + UdfNumericInactiveError.ClientID + "'," + parentInactive + ")" ); 
        UdfNumericInactive.Attributes.Add(  "onclick", "MandatoryCheck('" + UdfNumericMandatory.ClientID + "','" + UdfNumericInactive.ClientID + "','" + UdfNumericInactiveError.ClientID + "')" ); 

		UdfNumericAbEntrySettings.Visible = setup.ForAbEntry;
		if ( setup.ForAbEntry )
		{
			if ( ( ! setup.ToCompany) && ( ! setup.ToIndividual ) && ( ! setup.ToContact ) )
			{
				UdfNumericAddedToCompany.Checked = true;
				UdfNumericAddedToIndividual.Checked = true;
				UdfNumericAddedToContact.Checked = true;
			}
			else
			{
				UdfNumericAddedToCompany.Checked = setup.ToCompany;
				UdfNumericAddedToIndividual.Checked = setup.ToIndividual;
				UdfNumericAddedToContact.Checked = setup.ToContact;
			}
		}
		
		string ownerClientId = UdfNumericOwner.ClientID;
		string readAccessClientId = UdfNumericReadAccess.ClientID;
		SetupAccessRightsEnableEvents( UdfNumericOwner, UdfNumericReadAccess, string.Format("controlUdfReadAccess('{0}','{1}');" , ownerClientId , readAccessClientId ) );
		
		if ( 0 == setup.Creator.Value.Length ) 
		{
			UdfNumericCreator.SelectedValue = CurrentUser.Key;
			UdfNumericRequestedBy.SelectedValue = CurrentUser.Key;
		}
		UdfNumericDescription.Text = description;
		UdfNumericParentFolder.Text = parentFolder;
	}

	/// <summary>
	/// Same steps as the other field loaders, plus the hotlist and annual-recurrence boxes. Their
	/// wiring depends on the Mandatory box's enabled state.
	/// </summary>
	private void LoadUpdateDatePanelFields( UdfSetupDate setup, string description, string parentFolder, bool isAnyParentInactive )
	{
		UdfDatePanel.DefaultButton = "UdfDateSubmitButton";
		UdfDateName.Focus();

        UdfDateName.Text = setup.Name.Value;
        UdfDateName.MaxLength = setup.Name.MaximumCharacters;

		BindDropDownToUserField( UdfDateCreator, setup.Creator, true, setup );

        if ( ( null != GetCurrentCloneUdfSetupFromSession() ) ) UdfDateCreator.SelectedValue = CurrentUser.Key;
        UdfDateCreator.Enabled = false;

		BindDropDownToUserField( UdfDateRequestedBy, setup.RequestedBy, true, setup );

		BindDropDownToOwnerTypeField( UdfDateOwner, setup.Owner, false, setup );
		BindDropDownToOwnerTypeField( UdfDateReadAccess, setup.ReadAccess, false, setup );

        UdfDateMandatory.Checked = setup.Mandatory.Value;
        UdfDateInactive.Checked = setup.Inactive.Value;

        string parentInactive = isAnyParentInactive ? "1" : "0";
        UdfDateMandatory.Attributes.Add( "onclick",    "InactiveCheck('" + UdfDateMandatory.ClientID + "','" + UdfDateInactive.ClientID + "','" + UdfDateInactiveError.ClientID + "'," + parentInactive + ")"  );
        UdfDateInactive.Attributes.Add(  "onclick",    "MandatoryCheck('" + UdfDateMandatory.ClientID + "','" + UdfDateInactive.ClientID + "','" + UdfDateInactiveError.ClientID + "')" ); 

        UdfDateIncludeInHotlist.Checked = setup.IncludeInHotlist.Value;
        // The RetainYear box is driven by AnnuallyRecurringEventWithYear, and the recurrence box
        // by AnnuallyRecurringEvent.
        UdfDateRetainYear.Checked = setup.AnnuallyRecurringEventWithYear.Value;
        UdfDateAnnuallyRecurringEvent.Checked = setup.AnnuallyRecurringEvent.Value;

		UdfDateAbEntrySettings.Visible = setup.ForAbEntry;
		if ( setup.ForAbEntry )
		{
			if ( ( ! setup.ToCompany) && ( ! setup.ToIndividual ) && ( ! setup.ToContact ) )
			{
				UdfDateAddedToCompany.Checked = true;
				UdfDateAddedToIndividual.Checked = true;
				UdfDateAddedToContact.Checked = true;
			}
			else
			{
				UdfDateAddedToCompany.Checked = setup.ToCompany;
				UdfDateAddedToIndividual.Checked = setup.ToIndividual;
				UdfDateAddedToContact.Checked = setup.ToContact;
			}
		}
		
		// The access-rights script, the retain-year script and the date options are set up only
		// when the Mandatory box is enabled. This method never changes that state, so it depends
		// on how the control stands when this runs.
		if(UdfDateMandatory.Enabled==true)
		{
			string ownerClientId = UdfDateOwner.ClientID;
			string readAccessClientId = UdfDateReadAccess.ClientID;
			SetupAccessRightsEnableEvents( UdfDateOwner, UdfDateReadAccess, string.Format("controlUdfReadAccess('{0}','{1}');" , ownerClientId , readAccessClientId ) );
			SetupRetainYearEvents( UdfDateAnnuallyRecurringEvent, UdfDateRetainYear );
			UdfDateIncludeInHotlist.Enabled = true;
			UdfDateRetainYear.Enabled = true;
			UdfDateAnnuallyRecurringEvent.Enabled = true;
			// Setups not marked ForAbEntry have the three date options switched back off right
			// after they were enabled.
			if(setup.ForAbEntry==false)
			{
				UdfDateIncludeInHotlist.Enabled = false;
				UdfDateRetainYear.Enabled = false;
				UdfDateAnnuallyRecurringEvent.Enabled = false;
			}
		}
		
		if ( 0 == setup.Creator.Value.Length ) 
		{
			UdfDateCreator.SelectedValue = CurrentUser.Key;
			UdfDateRequestedBy.SelectedValue = CurrentUser.Key;
		}
		UdfDateDescription.Text = description;
		UdfDateParentFolder.Text = parentFolder;
	}

	/// <summary>
	/// Same steps as the alphanumeric loader, with single selection in place of the maximum length
	/// and encryption.
	/// </summary>
	private void LoadUpdateTablePanelFields( UdfSetupTable setup, string description, string parentFolder, bool isAnyParentInactive )
	{
		UdfTablePanel.DefaultButton = "UdfTableSubmitButton";
		UdfTableName.Focus();

        UdfTableName.Text = setup.Name.Value;
        UdfTableName.MaxLength = setup.Name.MaximumCharacters;

		BindDropDownToUserField( UdfTableCreator, setup.Creator, true, setup );

        if ( ( null != GetCurrentCloneUdfSetupFromSession() ) ) UdfTableCreator.SelectedValue = CurrentUser.Key;
        UdfTableCreator.Enabled = false;

		BindDropDownToUserField( UdfTableRequestedBy, setup.RequestedBy, true, setup );

		BindDropDownToOwnerTypeField( UdfTableOwner, setup.Owner, false, setup );
		BindDropDownToOwnerTypeField( UdfTableReadAccess, setup.ReadAccess, false, setup );

        UdfTableMandatory.Checked = setup.Mandatory.Value;
        UdfTableInactive.Checked = setup.Inactive.Value;
        UdfTableSingleSelection.Checked = setup.SingleSelection.Value;

        string parentInactive = isAnyParentInactive ? "1" : "0";
        UdfTableMandatory.Attributes.Add( "onclick",    "InactiveCheck('" + UdfTableMandatory.ClientID + "','" + UdfTableInactive.ClientID + "','" + UdfTableInactiveError.ClientID + "'," + parentInactive + ")"  );
        UdfTableInactive.Attributes.Add(  "onclick",    "MandatoryCheck('" + UdfTableMandatory.ClientID + "','" + UdfTableInactive.ClientID + "','" + UdfTableInactiveError.ClientID + "')" ); 

		UdfTableAbEntrySettings.Visible = setup.ForAbEntry;
		if ( setup.ForAbEntry )
		{
			if ( ( ! setup.ToCompany) && ( ! setup.ToIndividual ) && ( ! setup.ToContact ) )
			{
				UdfTableAddedToCompany.Checked = true;
				UdfTableAddedToIndividual.Checked = true;
				UdfTableAddedToContact.Checked = true;
			}
			else
			{
				UdfTableAddedToCompany.Checked = setup.ToCompany;
				UdfTableAddedToIndividual.Checked = setup.ToIndividual;
				UdfTableAddedToContact.Checked = setup.ToContact;
			}
		}
		
		string ownerClientId = UdfTableOwner.ClientID;
		string readAccessClientId = UdfTableReadAccess.ClientID;
		SetupAccessRightsEnableEvents( UdfTableOwner, UdfTableReadAccess,string.Format("controlUdfReadAccess('{0}','{1}');" , ownerClientId , readAccessClientId ) );
		
		if ( 0 == setup.Creator.Value.Length ) 
		{
			UdfTableCreator.SelectedValue = CurrentUser.Key;
			UdfTableRequestedBy.SelectedValue = CurrentUser.Key;
		}

		UdfTableDescription.Text = description;
		UdfTableParentFolder.Text = parentFolder;
	}
	
    /// <summary>
    /// Prepares the move dialog for a field or folder. It records in a hidden value whether the
    /// move involves a mandatory field, and lists every folder the item may move into.
    /// </summary>
    private void LoadUpdateMoveToPanelFields( UdfSetup setup )
    {
		UdfMoveToPanel.DefaultButton = "UdfMoveToSubmitButton";
        UdfMoveToFolder.Focus();

        UdfMoveToName.Text = setup.Name.Value;

        UdfAccess udfAccess = CreateUdfAccess();
        UdfSetupList udfSetupList = null;
        // Session["UdfClient"] must hold one of the five codes AB, OPP, CS, CAM or USER; each
        // selects which setup list is read.
        if ( 0 == Session["UdfClient"].ToString().CompareTo( "AB" ) )
        {
            udfSetupList = udfAccess.ReadAbEntryUdfSetupList();
        }
        else if ( 0 == Session["UdfClient"].ToString().CompareTo( "OPP" ) )
        {
            udfSetupList = udfAccess.ReadOpportunityUdfSetupList();
        }
        else if ( 0 == Session["UdfClient"].ToString().CompareTo( "CS" ) )
        {
            udfSetupList = udfAccess.ReadCSCaseUdfSetupList();
        }
        else if ( 0 == Session["UdfClient"].ToString().CompareTo( "CAM" ) )
        {
            udfSetupList = udfAccess.ReadCampaignUdfSetupList();
        }
        else if ( 0 == Session["UdfClient"].ToString().CompareTo( "USER" ) )
        {
            udfSetupList = udfAccess.ReadUserUdfSetupList();
        }

        ArrayList foldersToOmit = new ArrayList();
        // The type test is an exact match, so only a plain UdfSetupFolder counts as a folder here.
        if ( setup.GetType().Equals( typeof( UdfSetupFolder ) ) )
        {
            // A folder may not be moved into itself or into anything below it. Its own key and all
            // its descendant folder keys are collected, and later kept out of the list.
            AddFoldersBelow( foldersToOmit, udfSetupList, setup.Key );

            // Marked "folder" when any mandatory setup sits directly in one of the collected
            // folders; because every descendant folder is collected, this covers the whole
            // subtree.
            UdfMoveToMandatory.Value = FolderContainsMandatory( foldersToOmit, udfSetupList ) ? "folder" : "";
        }
        else
        {
            UdfMoveToMandatory.Value = setup.Mandatory.Value ? "field" : "";
        }

        SortedList folderList = new SortedList();
        // Starts at the root, where a top-level folder has an empty parent key and the path prefix
        // is empty.
        AddFoldersToSortedList( udfSetupList, "", "", foldersToOmit, folderList );
        UdfMoveToFolder.Items.Clear();
        // The first entry, shown as a single backslash with an empty value, is the root itself.
        UdfMoveToFolder.Items.Add( new ListItem( "\\", "" ) );
        // SortedList keys come out in sorted path order, so the drop-down lists folders
        // alphabetically by full path.
        foreach ( string path in folderList.Keys )
        {
            UdfMoveToFolder.Items.Add( new ListItem( path, folderList[ path ].ToString() ) );
        }
        UdfMoveToFolder.SelectedValue = setup.ParentFolder.Value;
    }

    /// <summary>
    /// Adds key and then, recursively, every folder whose parent is that key. For example, A
    /// containing B, which contains C, yields A, B, C.
    /// </summary>
    private void AddFoldersBelow( ArrayList foldersToOmit, UdfSetupList list, string key )
    {
        foldersToOmit.Add( key );
        foreach ( UdfSetup setup in list )
        {
            if ( setup.GetType().Equals( typeof( UdfSetupFolder ) ) )
            {
                if ( 0 == setup.ParentFolder.Value.CompareTo( key ) )
                {
                    AddFoldersBelow( foldersToOmit, list, setup.Key );
                }
            }
        }
    }

    /// <summary>
    /// Depth-first walk that adds each folder under rootKey as a full backslash path mapped to its
    /// key, then descends using that path as the new prefix. Folders in skipKeys and their subtrees
    /// are never visited.
    /// </summary>
    private void AddFoldersToSortedList( UdfSetupList setupList, string rootKey, string rootPath, ArrayList skipKeys, SortedList sortedList )
    {
        foreach ( UdfSetup setup in setupList )
        {
            if ( (setup.GetType().Equals( typeof( UdfSetupFolder ) ) ) && ( 0 == rootKey.CompareTo( setup.ParentFolder.Value ) ) && ( ! skipKeys.Contains( setup.Key ) ) )
            {
                string path = rootPath + "\\" + setup.Name.Value;

                // Paths are SortedList keys and must be unique, so same-named siblings get a
                // numbered suffix.
                string duplicateTag = " - Duplicate ";
                int count = 1;
                // For example, a third root folder named X first tries "\X", which is taken. It
                // becomes "\X - Duplicate 1", which is also taken, so the tag is stripped and it
                // becomes "\X - Duplicate 2".
                while ( sortedList.ContainsKey( path ) )
                {
                    int i = path.LastIndexOf( duplicateTag );
                    if ( -1 < i )
                    {
                        path = path.Substring( 0, i );
                    }
                    path = path + duplicateTag + Convert.ToString( count++ );
                }
                sortedList.Add( path, setup.Key );

                // Children are built from the suffixed path, so folders under a duplicate show
                // that duplicate's name.
                AddFoldersToSortedList( setupList, setup.Key, path, skipKeys, sortedList );
            }
        }
    }

    /// <summary>
    /// Returns true if one or more of the UdfSetup objects in 'list' has
    /// Mandatory == true and a ParentFolder that matches a key in 'foldersToOmit'.
    /// </summary>
    private bool FolderContainsMandatory( ArrayList foldersToOmit, UdfSetupList list )
    {
        // Returns on the first match; it checks only direct parents, so callers must pass every
        // folder key of the subtree.
        foreach ( UdfSetup setup in list )
        {
            if ( setup.Mandatory.Value )
            {
                foreach ( string key in foldersToOmit )
                {
                    if ( 0 == setup.ParentFolder.Value.CompareTo( key ) )
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

	/// <summary>
	/// Turns off the main list, the item panels and all five edit panels.
	/// </summary>
	private void HideAllPanels()
	{
		MainUdfPanel.Visible = false;

		UdfItemUpdatePanel.Visible = false;
		
		UdfItemPanel.Visible = false;

		UdfFolderPanel.Visible = false;
		UdfAlphanumericPanel.Visible = false;
		UdfNumericPanel.Visible = false;
		UdfDatePanel.Visible = false;
		UdfTablePanel.Visible = false;
        UdfMoveToPanel.Visible = false;
    }
	
	/// <summary>
	/// Picks the list name from the setup's target flags, taking the first match in order AB entry,
	/// opportunity, CS case, campaign, user. A setup with none of them set still loads "UDFAB". The
	/// session setup must be present, since its flags are read directly.
	/// </summary>
	private void ReloadUdfListFromAnActivePanel()
	{
		string listName = "UDFAB";
		UdfSetup setup = GetCurrentUdfSetupFromSession();
		if ( setup.ForAbEntry)
			listName = "UDFAB";
		else if(setup.ForOpportunity)
			listName = "UDFOPP";
		else if(setup.ForCSCase)
			listName = "UDFCS";
		else if(setup.ForCampaign)
			listName = "UDFCAM";
		else if(setup.ForUser)
			listName = "UDFUSER";
		
		LoadUDFList(listName);
	}

	/// <summary>
	/// The setup being edited is kept in session so it survives postbacks between loading a panel
	/// and submitting it.
	/// </summary>
	private void PutCurrentUdfSetupInSession( UdfSetup setup )
	{
		Session["UdfSetupEdit"] = setup;
	}

	/// <summary>
	/// Returns null when nothing has been stored; a value of another type in the slot makes the
	/// cast throw.
	/// </summary>
	private UdfSetup GetCurrentUdfSetupFromSession()
	{
		return (UdfSetup)Session["UdfSetupEdit"];
	}

	/// <summary>
	/// The clone slot is separate from the edit slot; when it is non-null, each field loader sets
	/// the creator to the current user.
	/// </summary>
	private void PutCurrentCloneUdfSetupInSession( UdfSetup setup )
	{
		Session["UdfSetupCloneEdit"] = setup;
	}

	private UdfSetup GetCurrentCloneUdfSetupFromSession()
	{
		return (UdfSetup)Session["UdfSetupCloneEdit"];
	}
	
	/// <summary>
	/// Holds the setup last selected, kept apart from the one being edited.
	/// </summary>
	private void PutSelectedUdfSetupInSession( UdfSetup setup )
	{
		Session["SelectedUdfSetup"] = setup;
	}
	
	private UdfSetup GetSelectedUdfSetupFromSession()
	{
		return (UdfSetup)Session["SelectedUdfSetup"];
	}
	
	/// <summary>
	/// Table items have their own slot and type, so editing an item leaves the table setup in the
	/// edit slot unchanged.
	/// </summary>
	private void PutCurrentUdfSetupItemInSession( UdfSetupTableItem setup )
	{
		Session["UdfSetupItemEdit"] = setup;
	}

	private UdfSetupTableItem GetCurrentUdfSetupItemFromSession()
	{
		return (UdfSetupTableItem)Session["UdfSetupItemEdit"];
	}
}
