/*
 * Shows the items of one table-type user-defined field in a grid and lets the user select, reorder
 * and delete them, with each button gated by the user's rights. OnInit loads localized strings
 * from the session's resource manager and opens the database. Page_Load then creates the access
 * objects, reads the field named by the "key" query parameter and works out ownership access; it
 * binds the grid only on first load. Each postback handler re-reads the field, applies its change
 * through udfAccess, rebinds the grid and recomputes button states. The selected item's key
 * round-trips in the CurrentItemKey hidden field, whose client ID is exposed to page script.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Web.Configuration;
using Valraria;
using Valraria.Employee;
using Valraria.Data;
using Valraria.Employee.Comparers;
using RenvaZa;

public class Dialogs_TabbedDialogs_Tabs_SetupUDFs_UDFTableItems : Valraria.Web.MaxData, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;
    protected System.Web.UI.ScriptManager scriptManager;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnScrollTop;
    protected System.Web.UI.WebControls.HiddenField ModifyAccess;
    protected System.Web.UI.WebControls.HiddenField CurrentUdfKey;
    protected System.Web.UI.WebControls.HiddenField CurrentItemKey;
    protected System.Web.UI.WebControls.HiddenField DeleteMessage;
    protected System.Web.UI.WebControls.Label HeaderTitleLabel;
    protected System.Web.UI.WebControls.Label FieldNameLabel;
    protected Valraria.Web.UI.ImageLinkButton imgLinkAddItem;
    protected Valraria.Web.UI.ImageLinkButton imgLinkDelete;
    protected Valraria.Web.UI.ImageLinkButton imgLinkMoveUp;
    protected Valraria.Web.UI.ImageLinkButton imgLinkMoveDown;
    protected Valraria.Web.UI.ImageLinkButton imgLinkClose;
    protected System.Web.UI.WebControls.GridView ItemsGrid;
    protected System.Web.UI.UpdatePanel UdfTableItemsUpdatePanel;
    protected System.Web.UI.HtmlControls.HtmlForm UdfDialogForm;

    #region SetInterfaceResources
    /// <summary>
    /// Taken from session in SetInterfaceStrings during OnInit; ReadQueryString and the other
    /// helpers read it later, so OnInit must run before any of them.
    /// </summary>
    StrResourceMgr m_StrResMgr;
    
    private void SetInterfaceStrings()
    {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_UDF_TBL_ITEM_DIALOG_TITLE");
        HeaderTitleLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_TBL_ITEM_LIST");
        // Placeholder only; ReadQueryString replaces this text with the formatted field name on
        // every request.
        FieldNameLabel.Text = "[" + m_StrResMgr.GetString(-1, "GEN_UDF_TBL_ITEM_FLD_NAME") + ": ]";
        imgLinkAddItem.Text = m_StrResMgr.GetString(-1, "GEN_UDF_ADD_ITEM");
        imgLinkDelete.Text = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_DEL");
        imgLinkMoveUp.Text = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_MOVE_UP");
        imgLinkMoveDown.Text = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_MOVE_DOWN");
        imgLinkClose.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
    }
    #endregion

    private UdfAccess udfAccess;
    private UserAccess userAccess;
    private UdfSetupTable CurrentUdf;
    /// <summary>
    /// Backed by a hidden field, so the selection survives postbacks; an empty string means no item
    /// is selected.
    /// </summary>
    private string SelectedKey { get { return CurrentItemKey.Value; } }

    /// <summary>
    /// Recomputed on every request by CheckFullAccess, after ReadQueryString has set CurrentUdf.
    /// </summary>
    private bool HasFullAccess;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Declares global script variables holding the client IDs of the two hidden fields, so
        // page script can find them; the final true wraps the code in script tags.
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), 
                                                    "registerCurrentUdfKLey", 
                                                    "var CurrentUdfKey=\"" 
                                                    + CurrentUdfKey.ClientID + "\";", 
                                                    true);
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), 
                                                    "registerCurrentItemKLey", 
                                                    "var CurrentItemKey=\"" 
                                                    + CurrentItemKey.ClientID + "\";", 
                                                    true);
        this.MaintainScrollPositionOnPostBack = true;
        // Order matters: ReadQueryString needs udfAccess to find the field, and CheckFullAccess
        // needs both CurrentUdf and userAccess.
        udfAccess = Master.CreateUdfAccess(LoginString);
        userAccess = Master.CreateUserAccess(LoginString);
        ReadQueryString();
        CheckFullAccess();
        // Postbacks skip this because each handler rebinds the grid itself.
        if (!Page.IsPostBack)
        {
            LoadItems();
            // On first load SelectedKey starts empty, so LoadItems finds no matching row and
            // leaves the selection unset; it does store the first sorted item's key in the hidden
            // field, and selecting row 0 makes the grid agree with it.
            if (ItemsGrid.Rows.Count > 0)
            {
                ItemsGrid.SelectedIndex = 0;
            }
            EnableButtons();
        }
    }

    private void ReadQueryString()
    {
        // A missing parameter stops the page with a localized message.
        string requestKey = Request.QueryString["key"];
        if (requestKey == null)
            throw new Exception(m_StrResMgr.GetString(-1, "MSG_UDF_KEY_PARAM_MISSING"));
        try
        {
            // A key no list knows makes ReadUdfSetup return null, and a non-table field fails the
            // cast; either error is rethrown with MSG_UDF_CANNOT_READ prefixed.
            CurrentUdf = (UdfSetupTable)ReadUdfSetup(requestKey);
            CurrentUdfKey.Value = CurrentUdf.Key;
        }
        catch (Exception ex)
        {
            throw new Exception(m_StrResMgr.GetString(-1, "MSG_UDF_CANNOT_READ") + ex.Message);
        }
        // Populate data
        FieldNameLabel.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_FLD_NAME"), Server.HtmlEncode(CurrentUdf.Name.Value));
    }

    private void CheckFullAccess()
    {
        // check full access
        ArrayList User_Group_Keys = new ArrayList();
        User_Group_Keys.Add(CurrentUser.Key);

        GroupList myGroups = userAccess.ReadGroupList(CurrentUser);
        foreach (Group group in myGroups)
            User_Group_Keys.Add(group.Key);

        // Full access is granted by the right to modify other users' private entries, by ownership
        // through the user or a group, or when the field has no owner.
        if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value
            || User_Group_Keys.Contains(CurrentUdf.Owner.Value)
            || CurrentUdf.Owner.Value == "")
        {
            // current user has permission to modify / delete selected udf
            HasFullAccess = true;
        }
        else
        {
            // current user does not have the persmission
            HasFullAccess = false;
        }
    }

    private void LoadItems()
    {
        LoadItems(SelectedKey);
    }

    /// <summary>
    /// Builds a five-column table from the field's items in comparer order and binds it to the
    /// grid. Along the way it records the row whose key equals SelectedValue so that row can be
    /// reselected.
    /// </summary>
    private void LoadItems(string SelectedValue)
    {
        UserAccess userAccess = Master.CreateUserAccess(LoginString);
        // Load items into a table
        DataTable table = new DataTable("Items");
        DataColumn[] columns = { new DataColumn("key"), new DataColumn("ItemName"), new DataColumn("RequestedBy"), new DataColumn("CreateDateTime"), new DataColumn("Creator") };
        UdfSetupTableItemList sortedItemList = SortUdfSetupItemList(CurrentUdf.Items);
        
        table.Columns.AddRange(columns);
        int i = 0;
        int itemIndex = -1;
        
        foreach (UdfSetupTableItem item in sortedItemList)
        {
            if (item.Key == SelectedValue)
            {
                // set index
                itemIndex = i;
            }
            // Inactive items are drawn grey, active ones black.
            string itemColor = (item.IsInactive.Value) ? "#808080" : "#000";
            DataRow row = table.NewRow();
            // When nothing is selected, the first item's key is stored; after that SelectedKey is
            // no longer empty, so later rows leave it alone.
            if (SelectedKey == string.Empty)
                CurrentItemKey.Value = item.Key;

            row[0] = item.Key;
            // The link calls editItem with the URL-encoded field and item keys and the row
            // position; i++ runs once per row, so the first row passes 0.
            row[1] = String.Format("<a href='javascript:void(0)' style='text-decoration:none;color:{4}' onmouseover='this.style.textDecoration=\"underline\";' onmouseout='this.style.textDecoration=\"none\";' onclick='editItem(\"{0}\",\"{1}\", {3})'>{2}</a>",
                                   Server.UrlEncode(CurrentUdf.Key),
                                   Server.UrlEncode(item.Key),
                                   Server.HtmlEncode(item.Name.Value),
                                   i++,
                                   itemColor);
            row[2] = Server.HtmlEncode(Valraria.Employee.MaxData.GetUserDisplayNameByKey(this, userAccess, item.RequestedBy.Value));
            // Drops the last four characters of the time text when it is longer than four
            // characters; shorter text is kept whole.
            string createTime = item.CreationDate.TimeValue.ToString();
            if (createTime.Length > 4)
                createTime = createTime.Substring(0, createTime.Length - 4);
            row[3] = item.CreationDate.ToFriendlyString() + ", " + createTime;
            row[4] = Server.HtmlEncode(Valraria.Employee.MaxData.GetUserDisplayNameByKey(this, userAccess, item.Creator.Value));
            table.Rows.Add(row);
        }

        ItemsGrid.DataSource = table.DefaultView;
        // Makes DataKeys return item keys, which the move handlers and row editing use to map a
        // key to a row.
        ItemsGrid.DataKeyNames = new string[]{"key"};
        ItemsGrid.Columns[0].HeaderText = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_ITEM_NAME");
        ItemsGrid.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_REQ_BY");
        ItemsGrid.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_CREATE_DATE_TIME");
        ItemsGrid.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_SETUP_UDF_CREATOR");
        ItemsGrid.DataBind();
        // If SelectedValue matched no row, the grid keeps the selected index it already had.
        if (itemIndex > -1)
        {           
            ItemsGrid.SelectedIndex = itemIndex;
        }
    }

    private delegate UdfSetupList ReadSomeUdfSetupList(string searchString, bool readItems);

    private UdfSetup ReadUdfSetup(string UdfSetupKey)
    {
        // Tries each entry type's setup list in turn, because the key alone does not say which
        // type owns the field.
        ReadSomeUdfSetupList[] searchUdfSetupMethod = {
                                  new ReadSomeUdfSetupList(udfAccess.ReadAbEntryUdfSetupList),
                                  new ReadSomeUdfSetupList(udfAccess.ReadCSCaseUdfSetupList),
                                  new ReadSomeUdfSetupList(udfAccess.ReadOpportunityUdfSetupList),
                                  new ReadSomeUdfSetupList(udfAccess.ReadCampaignUdfSetupList),
                                  new ReadSomeUdfSetupList(udfAccess.ReadUserUdfSetupList)
                              };

        UdfSetupList oUdfSetupList = null;
        int methodIndex = 0;
        do
        {
            // The loop stops at the first non-empty list or after the last method. Example: for a
            // key owned by the third type, the first two calls return empty lists and the loop
            // ends after the third.
            oUdfSetupList = searchUdfSetupMethod[methodIndex](String.Format(Search.KEY(UdfSetupKey)), true);
        } while (++methodIndex < searchUdfSetupMethod.Length && oUdfSetupList.Count == 0);

        if (oUdfSetupList.Count > 0)
        {
            return oUdfSetupList.Item(0);
        }
        // Null when no type has the key; ReadQueryString then fails on CurrentUdf.Key.
        return null;
    }

    private void EnableButtons()
    {
        // Written as "true" or "false" in lower case for client script.
        ModifyAccess.Value = ((CurrentUser.Rights.SetupUdfModify.Value && HasFullAccess).ToString().ToLower());

        // With no selection, Add depends only on the insert right and not on ownership; Delete and
        // the move buttons are off.
        if (SelectedKey == "")
        {            
            imgLinkAddItem.Enabled = CurrentUser.Rights.SetupUdfInsert.Value;
            if(imgLinkAddItem.Enabled)
                imgLinkAddItem.OnClientClick = "return addUdfItem();";
            imgLinkDelete.Enabled = false;
            imgLinkMoveDown.Enabled = false;
            imgLinkMoveUp.Enabled = false;
        }
        else
        {            
            imgLinkAddItem.Enabled = (CurrentUser.Rights.SetupUdfInsert.Value & HasFullAccess);
            if (imgLinkAddItem.Enabled)
                imgLinkAddItem.OnClientClick = "return addUdfItem();";
            imgLinkDelete.Enabled = (CurrentUser.Rights.SetupUdfDelete.Value & HasFullAccess);
            if (imgLinkDelete.Enabled)
                imgLinkDelete.OnClientClick = "return confirmDelete();";
            // Up needs a row above the selection and Down needs one below. Example: with three
            // rows, index 0 disables Up and index 2 disables Down.
            imgLinkMoveUp.Enabled = (ItemsGrid.SelectedIndex > 0) && (CurrentUser.Rights.SetupUdfModify.Value & HasFullAccess);
            imgLinkMoveDown.Enabled = (ItemsGrid.SelectedIndex < (ItemsGrid.Rows.Count - 1) && ItemsGrid.SelectedIndex > -1) && (CurrentUser.Rights.SetupUdfModify.Value & HasFullAccess);

            // The confirmation text is filled in with the entry type's localized name.
            DeleteMessage.Value = String.Format(m_StrResMgr.GetString(-1, "MSG_UDF_DEL_CONFIRM"), GetEntryTypeFriendlyName());        
        }
    }
    
    /// <summary>
    /// Returns the localized name of the first entry-type flag set on the field, checked in a fixed
    /// order; it returns an empty string when no flag is set or no field is loaded.
    /// </summary>
    private string GetEntryTypeFriendlyName()
    {
        if (CurrentUdf != null)
        {
            if (CurrentUdf.ForAbEntry)
            {                
                return m_StrResMgr.GetString(-1, "GEN_UDF_ABOOK_ENTRY");
            }
            else if (CurrentUdf.ForCSCase)
            {                
                return m_StrResMgr.GetString(-1, "GEN_UDF_CS_CASE");
            }
            else if (CurrentUdf.ForOpportunity)
            {                
                return m_StrResMgr.GetString(-1, "GEN_UDF_OPPT");
            }
            else if (CurrentUdf.ForCampaign)
            {                
                return m_StrResMgr.GetString(-1, "GEN_UDF_CAMP");
            }
            else if (CurrentUdf.ForUser)
            {                
                return m_StrResMgr.GetString(-1, "GEN_UDF_USER");
            }
        }
        return "";
    }
    
    protected void ItemsGrid_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // Rebinds using the key now in the hidden field, so the grid's selection follows that key.
        LoadItems();
        EnableButtons();
    }

    protected void ItemsGrid_OnRowEditing(object sender, GridViewEditEventArgs e)
    {
        // The key is taken before the rebind so it names the row that raised the event.
        // EnableButtons runs before LoadItems, so its state uses the grid's previous selected
        // index.
        string key = ItemsGrid.DataKeys[e.NewEditIndex].Value as string;
        ReadQueryString();        
        EnableButtons();
        LoadItems(key);
    }

    protected void ItemsGrid_OnRowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows have no data item; each data row selects its item key when
        // clicked.
        if (e.Row.DataItem != null)
            e.Row.Attributes.Add("onclick", "selectRow('" + ((DataRowView)e.Row.DataItem).Row[0] + "');");
    }

    protected void MoveItemUp(object sender, EventArgs e)
    {
        // Re-reads the field before and after the move, so the rebind shows the new order. The
        // moved key is then located among the new DataKeys and selected again.
        ReadQueryString();
        if (SelectedKey != "")
        {
            string key = SelectedKey;
            // Requires the modify right, full access, and that the key belongs to this field.
            // Without them the grid is still refreshed but nothing moves.
            if (CanModifyItem(key))
                udfAccess.UdfSetupTableItemMoveUp(key);
            ReadQueryString();
            LoadItems();
            for (int i = 0; i < ItemsGrid.DataKeys.Count; i++)
            {
                if (ItemsGrid.DataKeys[i].Value.ToString().CompareTo(key) == 0)
                {
                    ItemsGrid.SelectedIndex = i;
                    break;
                }
            }
            EnableButtons();
        }

    }

    protected void MoveItemDown(object sender, EventArgs e)
    {
        // Same flow as MoveItemUp, moving the item one place down instead.
        ReadQueryString();
        if (SelectedKey != "")
        {
            string key = SelectedKey;
            if (CanModifyItem(key))
                udfAccess.UdfSetupTableItemMoveDown(key);
            ReadQueryString();
            LoadItems();
            for (int i = 0; i < ItemsGrid.DataKeys.Count; i++)
            {
                if (ItemsGrid.DataKeys[i].Value.ToString().CompareTo(key) == 0)
                {
                    ItemsGrid.SelectedIndex = i;
                    break;
                }
            }
            EnableButtons();
        }
    }

    protected void DeleteItem(object sender, EventArgs e)
    {
        // Deletes only with a selection, the delete right, full access, and a key belonging to
        // this field.
        if (SelectedKey != ""
            && CurrentUser.Rights.SetupUdfDelete.Value
            && HasFullAccess
            && IsCurrentUdfItem(SelectedKey))
        {

            udfAccess.UdfSetupTableItemDelete(SelectedKey);
            // Clearing the key lets LoadItems store the first remaining item's key in the hidden
            // field.
            CurrentItemKey.Value = "";
            ItemsGrid.SelectedIndex = -1;
        }
        ReadQueryString();       
        LoadItems();        
        // If items remain, row 0 is selected to match that stored key. If none remain, the key
        // stays empty and EnableButtons turns the item buttons off.
        if (SelectedKey != "" && ItemsGrid.SelectedIndex < 0)
            ItemsGrid.SelectedIndex = 0;
        EnableButtons();
    }

    private bool CanModifyItem(string key)
    {
        return CurrentUser.Rights.SetupUdfModify.Value && HasFullAccess && IsCurrentUdfItem(key);
    }

    /// <summary>
    /// Scans the loaded field's items, so a key from any other field is rejected.
    /// </summary>
    private bool IsCurrentUdfItem(string key)
    {
        foreach (UdfSetupTableItem item in CurrentUdf.Items)
        {
            if (item.Key == key)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Performs no insert here; it re-reads the field, rebinds the grid and recomputes the buttons
    /// so the grid shows the current item list.
    /// </summary>
    protected void AddItem(object sender, EventArgs e)
    {
        ReadQueryString();
        LoadItems();
        EnableButtons();
    }

    protected override void OnInit(EventArgs e)
    {
        // Runs before base.OnInit so the resource manager and labels are ready before Page_Load
        // uses them.
        SetInterfaceStrings();
        base.OnInit(e);
        this.OpenDB();
    }

    /// <summary>
    /// Sorts a UdfSetupTableItemList using UdfSetupTableItemComparer
    /// </summary>
    private UdfSetupTableItemList SortUdfSetupItemList(UdfSetupTableItemList oList)
    {
        // The sort is done on this ArrayList, so the order of CurrentUdf.Items itself is left
        // unchanged.
        ArrayList sortedArray = new ArrayList(oList);
        sortedArray.Sort(new UdfSetupTableItemComparer());
        UdfSetupTableItemList sortedList = new UdfSetupTableItemList();

        foreach (UdfSetupTableItem item in sortedArray)
        {
            sortedList.Add(item);
        }
        return sortedList;
    }

}
