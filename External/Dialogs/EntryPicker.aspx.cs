/*
 * Runs a dialog page where the user finds and picks an address-book entry, and hands the choice
 * back through client script. OnInit fetches the string resource manager from session, and every
 * other method uses it for labels and column names. Page_Load then reads the session and
 * query-string settings into CanContinue, which every later handler checks. On the first request
 * PopulateForm builds the radio options and may list the key entry's contacts; on a postback it
 * re-emits script that refills the text boxes. Searches and page changes go through DoSearch: it
 * builds a restriction string, reads entries, fills a DataTable in LoadTable and binds it to the
 * grid, where ItemDataBound hides the key column and makes each row clickable.
 */
namespace Valraria.External.Dialogs
{
  using System;
  using System.ComponentModel;
  using System.Data;
  using System.Text;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.HtmlControls;
  using System.Web.UI.WebControls;
  using System.Web.SessionState;
  using System.Web.Mail;
  using System.Resources;
  using Valraria.External.StaticClasses;
  using RenvaZa;
  using Valraria.Data;

  /// <summary>
  /// The marker interface asks for read-write session state, which holds the address book, portal
  /// name, visitor key and string manager this page reads.
  /// </summary>
  public class EntryPicker : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
  {
    protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
    protected System.Web.UI.HtmlControls.HtmlInputHidden currentKey;
    protected System.Web.UI.WebControls.RadioButtonList searchForEntry;
    protected System.Web.UI.WebControls.CheckBox ignoreLeads;
    protected System.Web.UI.WebControls.CheckBox partnersOnly;
    protected System.Web.UI.WebControls.Button searchButton;
    protected System.Web.UI.WebControls.Label labelForGrid;
    protected System.Web.UI.WebControls.DataGrid contactGrid;
    protected System.Web.UI.WebControls.Button OkButton;
    protected System.Web.UI.WebControls.Button CancelButton;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;

    /// <summary>
    /// Index of the HiddenKey column, which CreateTable adds fourth in both layouts; ItemDataBound
    /// hides that cell and reads the entry key from it, so the column order must stay in step.
    /// </summary>
    private const int KeyCellID = 3;
    /// <summary>
    /// Counts bound data rows in bind order to give each one an id of "row" plus n; it starts at 0
    /// on each request because the page object is rebuilt.
    /// </summary>
    private int r_id = 0;
    /// <summary>
    /// Holds the result of LoadSettings; when it is false, PopulateForm, the grid loaders, DoSearch
    /// and the event handlers do nothing.
    /// </summary>
    private bool CanContinue = true;
    private string LoginString;
    private string key;
    private AddressBookMaster abMaster;
    private AbEntryAccess abEntryAccess;
    private AbEntry currentEntry;
    /// <summary>
    /// Takes one of contacts_only, all_but_companies, all_but_contacts or all. Any other value gets
    /// the three-option layout in ArrangeInputFields, but DoSearch returns without searching.
    /// </summary>
    private string EPType;
    /// <summary>
    /// These two are set from the partners query value, 1 or 2, so at most one of them is true.
    /// </summary>
    private bool bSearchForPartners;
    private bool bSearchForCompetitors;
    protected string interfaceStringEntriesAvailable = "";
    protected string interfaceStringDialogTitle = "";
    protected string interfaceStringSearching = "";

    private StrResourceMgr m_StrResMgr;

    /// <summary>
    /// Set UI strings - can change labels / etc here
    /// </summary>
    private void SetInterfaceStrings()
    {
      // This runs before LoadSettings, so the partner label set here is replaced when partners=2
      // asks for the competitor wording.
      labelForGrid.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_ENTIRES_AVAILABLE");
      pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_OPP_ASSIGN_CONTACT");
      interfaceStringSearching = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_SEARCHING");
      ignoreLeads.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_IGNORE_LEAD");
      partnersOnly.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_PARTNER_ONLY");
      searchButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SEARCH");
      OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
      CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
      SetInterfaceStrings();

      // The single equals sign stores LoadSettings' result in CanContinue. Click and page events
      // fire after Page_Load, so they see this flag.
      if (CanContinue = LoadSettings())
      {
        PopulateForm();
      }

      JavaScript.SetDefaultButton(this, OkButton.ID);
      searchButton.Attributes.Add("onclick", "return showStatus();");
    }

    private bool LoadSettings()
    {
      string script;

      try
      {
        // An exception from the login check or from the session cast sends 'sessionexpired' back
        // to the opener, closes the window and stops setup.
        LoginString = UserAccess.CheckLogin(this);
        abMaster = (AddressBookMaster)Session["maxAb"];
      }
      catch
      {
        script = SessionVars.ScriptEnclose("window.returnValue='sessionexpired';window.close();");
        this.Page.RegisterStartupScript("SessionExpired", script);
        return false;
      }

      key = Request.QueryString["key"];
      if ((EPType = Request.QueryString["type"]) == null)
        EPType = "contacts_only";

      bSearchForPartners = false;
      bSearchForCompetitors = false;
      // With partners=1 the checkbox is an editable partner filter. With partners=2 it becomes a
      // locked, checked competitor filter. Any other value leaves both flags false and hides the
      // checkbox.
      if (Request.QueryString["partners"] != null)
      {
        if (Request.QueryString["partners"].ToString() == "1")
        {
          bSearchForPartners = true;
          partnersOnly.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_PARTNER_ONLY");
        }
        else if (Request.QueryString["partners"].ToString() == "2")
        {
          bSearchForCompetitors = true;
          partnersOnly.Text = m_StrResMgr.GetString(-1, "GEN_ENTRY_PICKER_COMPETITOR_ONLY");
          partnersOnly.Enabled = false;
          partnersOnly.Checked = true;
        }
      }
      partnersOnly.Visible = bSearchForPartners || bSearchForCompetitors;

      // Every read on this page goes through this access object, which is built with the login
      // string.
      abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);

      // Set up user logo server side
      Images.SetPortalFolderName(Session["PortalRootName"].ToString());

      // Cancel returns an empty string to the opener without posting back.
      CancelButton.Attributes.Add("onclick", "window.returnValue=''; window.close(); ");

      return true;
    }

    private void PopulateForm()
    {
      AbEntryList entryList;
      if (!CanContinue)
      {
        return;
      }

      // An empty or missing key leaves currentEntry null. LoadGrid(currentEntry) then binds
      // nothing, and the current-entry option shows "()".
      if (null != key && key != "")
      {
        entryList = abEntryAccess.ReadList(Search.KEY(key));
        if (entryList.Count > 0)
          currentEntry = entryList.Item(0);
        else
          currentEntry = null;
      }

      // Only contacts_only and all_but_companies have the current entry as option 0, so only these
      // types list its contacts on first display.
      if (!IsPostBack)
      {
        ArrangeInputFields();
        searchForEntry.SelectedIndex = 0;
        if (EPType == "contacts_only" || EPType == "all_but_companies")
          LoadGrid(currentEntry);
      }
      else
      {
        string lastName;
        string company;
        LiteralControl literalcontrol;
        string scripttext;

        // The text inputs are raw HTML inside list item text, not server controls. Their posted
        // values are read from Request.Form and written back by the fillTextBoxes client script.
        lastName = Request.Form["lastNameTB"];
        company = Request.Form["companyTB"];
        scripttext = string.Format("fillTextBoxes(\"{0}\", \"{1}\");", JsStringEncode(lastName), JsStringEncode(company));
        scripttext = SessionVars.ScriptEnclose(scripttext);
        literalcontrol = new LiteralControl(scripttext);
        this.Controls.Add(literalcontrol);
      }
    }

    /**
     * Escapes a value for use inside a double-quoted script string literal.
     */
    private static string JsStringEncode(string value)
    {
      if (value == null) return "";
      StringBuilder sb = new StringBuilder(value.Length);
      foreach (char c in value)
      {
        if (c == '\\' || c == '"' || c == '\'' || c == '<' || c == '>' || c == '&' ||
            c < ' ' || c == '\u2028' || c == '\u2029')
          sb.AppendFormat("\\u{0:x4}", (int)c);
        else
          sb.Append(c);
      }
      return sb.ToString();
    }

    /**
     * Creates the code to create a text box.
     * name is the name of the textbox.
     * li is the index of the radio to select.
     */
    string TextBoxScript(string name, int li_idx)
    {
      // A keystroke in the box calls the client function selectListItem with this radio index, so
      // typing chooses the matching search mode.
      string selectLI = string.Format("selectListItem({0})", li_idx);
      // The box is filled from the posted value of the same name, and is empty on the first
      // request.
      string text = Request.Form[name];
      if (text == null) text = "";

      HtmlTag tag = new HtmlTag("input");
      tag.AddAttribute("type", "text");
      tag.AddAttribute("size", "35");
      tag.AddAttribute("id", name);
      tag.AddAttribute("name", name);
      tag.AddAttribute("class", "toolbar_entry_white");
      tag.AddAttribute("onkeydown", selectLI);
      tag.AddAttribute("value", text);
      tag.AddAttribute("style", "LEFT: 140px; POSITION: absolute");
      return tag.Code;
    }

    /**
     * Creates a RadioButton and sets it's name/value.
     */
    ListItem RBItem(string header, string textbox, string Value)
    {
      // The list item text joins the label and the raw input markup; its value is the option's
      // index as a string.
      return new ListItem(header + textbox, Value);
    }

    /**
     * Create the RadioButtonList and the text Inputs box
     */
    void ArrangeInputFields()
    {
      string lastName;
      string company;

      // The radio indices depend on the type. all_but_contacts has only company at 0, and all has
      // last name at 0 and company at 1. contacts_only, all_but_companies and unknown types fall
      // through to current entry 0, last name 1 and company 2. DoSearch relies on these numbers.
      switch (EPType)
      {
        case "contacts_only":
          break;

        case "all_but_companies":
          break;

        case "all_but_contacts":
          company = TextBoxScript("companyTB", 0);
          searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "FLD_OPPT_CO_IND") + ":", company, "0"));
          return;

        case "all":
          lastName = TextBoxScript("lastNameTB", 0);
          company = TextBoxScript("companyTB", 1);
          searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "FLD_APPT_AB_ENTRIES_LNAME") + " ", lastName, "0"));
          searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "GEN_COMPANY_SINGULAR") + ": ", company, "1"));
          return;
      }

      lastName = TextBoxScript("lastNameTB", 1);
      company = TextBoxScript("companyTB", 2);
      string name = "";

      if (null != currentEntry)
        name = Server.HtmlEncode(currentEntry.FullName.Value);

      searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "FLD_OPPT_CO_IND") + ": ", "(" + name + ")", "0"));
      searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "FLD_APPT_AB_ENTRIES_LNAME") + " ", lastName, "1"));
      searchForEntry.Items.Add(RBItem(m_StrResMgr.GetString(-1, "GEN_COMPANY_SINGULAR") + ": ", company, "2"));
    }

    /**
     * Create the table columns to bind to the view that goes in the
     * representative datagrid (p_grid) when there is > 0 records.
     */
    DataTable CreateTable()
    {
      DataTable table = new DataTable("Contacts");
      DataColumn[] columns;

      // Column names are localized lookups, and LoadGrid sorts by the same lookups. HiddenKey
      // stays last so that it sits at KeyCellID.
      if (EPType != "all_but_contacts")
      {
        columns = new DataColumn[] {
				new DataColumn(m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_NAME")),
				new DataColumn(m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_POS")),
				new DataColumn(m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_CO")),
				new DataColumn("HiddenKey")
			};
      }
      else
      {
        columns = new DataColumn[] {
				new DataColumn(m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_NAME")),
				new DataColumn(m_StrResMgr.GetString(-1, "GEN_TXT_CITY")),
				new DataColumn(m_StrResMgr.GetString(-1, "GEN_TXT_STATE")),
				new DataColumn("HiddenKey")
			};
      }

      table.Columns.AddRange(columns);
      return table;
    }

    /**
     * Loads the grid with the contacts of the given entry.
     */
    void LoadGrid(AbEntry entry)
    {
      // With no current entry, nothing is bound and the grid keeps whatever it already shows.
      if (!CanContinue || null == entry)
        return;

      DataTable table = CreateTable();
      LoadTable(table, abEntryAccess.ReadContactList(entry));
      LoadGrid(table);
    }

    /**
     * Loads a datatable with data from a list of contacts.
     */
    void LoadTable(DataTable table, AbEntryList contactList)
    {
      // companyKey starts as the page key. In partner or competitor mode a contact key is replaced
      // by its parent's key. Every entry in that company's contact list, and the company itself,
      // is then left out of the table. For example, a key naming a contact of company C skips all
      // of C's contacts and C.
      AbEntryList partnerList = null;
      string companyKey = key;

      if (("" != key && null != key) && (bSearchForPartners || bSearchForCompetitors))
      {
        currentEntry = MaxData.getEntryByKey(abEntryAccess, key);
        if (null != currentEntry)
        {
          if (MaxData.IsContact(currentEntry))
          {
            companyKey = MaxData.findParentKeyOfContact(abEntryAccess, (Contact)currentEntry);
          }
        }
        partnerList = abEntryAccess.ReadContactList(companyKey);
      }

      bool isPartnerInList = false;
      foreach (AbEntry iEntry in contactList)
      {
        if (null != partnerList)
        {
          isPartnerInList = false;
          foreach (AbEntry partnerEntry in partnerList)
          {
            if (iEntry.Key == partnerEntry.Key)
            {
              isPartnerInList = true;
              break;
            }
          }
          if (isPartnerInList || companyKey == iEntry.Key) continue;
        }
        // Contacts and individuals are tested first whatever the type. Contacts get name, position
        // and parent name, and individuals get only a name. Other kinds are added only for all
        // (company name in columns one and three) and all_but_contacts (name, city, state).
        if (MaxData.IsContact(iEntry))
        {
          Contact contact = (Contact)iEntry;
          table.Rows.Add(new object[]{
					Server.HtmlEncode(contact.FullName.Value),
					Server.HtmlEncode(contact.Position.Value),
					Server.HtmlEncode(MaxData.findParentNameOfContact(abEntryAccess, contact)),
					contact.Key});
        }
        else if (MaxData.IsIndividual(iEntry))
        {
          Individual person = (Individual)iEntry;
          table.Rows.Add(new object[]{
					Server.HtmlEncode(person.FullName.Value),
					"",
					"",
					person.Key});
        }
        else if (EPType == "all")
        {
          if (MaxData.IsCompany(iEntry))
          {
            Company company = (Company)iEntry;
            table.Rows.Add(new object[]{
						Server.HtmlEncode(company.CompanyName.Value),
						"",
						Server.HtmlEncode(company.CompanyName.Value),
						company.Key});
          }
          else
          {
            Individual person = (Individual)iEntry;
            table.Rows.Add(new object[]{
						Server.HtmlEncode(person.FullName.Value),
						"",
						"",
						person.Key});
          }
        }
        else if (EPType == "all_but_contacts")
        {
          if (MaxData.IsCompany(iEntry))
          {
            Company company = (Company)iEntry;
            table.Rows.Add(new object[]{
						Server.HtmlEncode(company.CompanyName.Value),
						Server.HtmlEncode(company.CurrentAddress.City.Value),
						Server.HtmlEncode(company.CurrentAddress.StateProvince.Value),
						company.Key});
          }
          else
          {
            Individual person = (Individual)iEntry;
            table.Rows.Add(new object[]{
						Server.HtmlEncode(person.FullName.Value),
						Server.HtmlEncode(person.CurrentAddress.City.Value),
						Server.HtmlEncode(person.CurrentAddress.StateProvince.Value),
						person.Key});
          }
        }
      }
    }

    /**
     * Load the representative datagrid (p_grid) with data.
     * Toggle auto paging.
     */
    void LoadGrid(DataTable table)
    {
      DataView view = new DataView(table);
      contactGrid.DataSource = view;

      // Go back to the first page if the current one is past the end
      if (contactGrid.CurrentPageIndex > ((table.Rows.Count - 1) / contactGrid.PageSize))
      {
        contactGrid.CurrentPageIndex = 0;
      }

      // Paging is shown only when the rows overflow a single page.
      contactGrid.AllowPaging = (table.Rows.Count > contactGrid.PageSize);

      // When the last option, the company search, is selected, rows sort by company.
      // all_but_contacts is excluded because its third column is the state and its only option is
      // also the last one.
      if (searchForEntry.SelectedIndex == searchForEntry.Items.Count - 1 && EPType != "all_but_contacts")
        view.Sort = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_CO");
      else
        view.Sort = m_StrResMgr.GetString(-1, "GEN_APPT_BASIC_SEARCH_RESULT_COL_NAME");

      contactGrid.DataBind();
    }  // End Load Grid


    /**
     * Make this page work in asp.net.
     */
    override protected void OnInit(EventArgs e)
    {
      // The manager has to be loaded before base.OnInit triggers Page_Load. The handlers are
      // attached again on each request because the page object is new each time.
      m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();

      //added to make the datagrid do paging
      this.contactGrid.ItemDataBound += new DataGridItemEventHandler(this.contactGrid_ItemDataBound);
      this.contactGrid.PageIndexChanged += new DataGridPageChangedEventHandler(this.contactGrid_PageIndexChanged);
      OkButton.Click += new System.EventHandler(this.OkButton_Click);
      searchButton.Click += new EventHandler(this.searchButton_Click);

      base.OnInit(e);
    }

    /// <summary>
    /// 设计器支持所需的方法 - 不要使用代码编辑器修改
    /// 此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {

    }

    /// <summary>
    /// Search for the contact(s).
    /// </summary>
    void DoSearch()
    {
      DataTable table;
      AbEntryList list;
      string restriction;

      if (!CanContinue)
      {
        return;
      }

      table = CreateTable();
      list = null;
      // Type all keeps this ContactNumber test as its base filter, while the other three types
      // replace it with an AbEntryType filter.
      restriction = Search.NEQ("ContactNumber", "-5378");

      if (EPType == "contacts_only")
      {
        restriction = Search.EQ("AbEntryType", "Contact");
      }
      else if (EPType == "all_but_companies")
      {
        restriction = Search.OR(Search.EQ("AbEntryType", "Contact"),
            Search.EQ("AbEntryType", "Individual"));
      }
      else if (EPType == "all_but_contacts")
      {
        restriction = Search.OR(Search.EQ("AbEntryType", "Company"),
            Search.EQ("AbEntryType", "Individual"));
      }

      // If all_but_contacts has no option selected, only the type filter applies. Option 0 of
      // contacts_only and all_but_companies lists the current entry's contacts and returns before
      // the partner or visitor filter.
      switch (EPType)
      {
        case "all_but_contacts":
          if (searchForEntry.SelectedIndex == 0)
          {
            string company = ReadTextBox("companyTB");

            restriction = Search.AND(restriction, Search.OR(
                Search.LIKE("CompanyName", company),
                Search.LIKE("LastName", company)));
          }
          break;
        case "contacts_only":
        case "all_but_companies":
          switch (searchForEntry.SelectedIndex)
          {
            case 0:
              LoadGrid(currentEntry);
              return;
            case 1:
              {
                string lastName = ReadTextBox("lastNameTB");

                restriction = Search.AND(
                    restriction,
                    Search.LIKE("LastName", lastName));
                break;
              }
            case 2:
              {
                string company = ReadTextBox("companyTB");

                restriction = Search.AND(
                    restriction,
                    Search.LIKE("CompanyName", company));
                break;
              }
          }
          break;
        case "all":
          switch (searchForEntry.SelectedIndex)
          {
            case 0:
              {
                string lastName = ReadTextBox("lastNameTB");

                restriction = Search.AND(
                    restriction,
                    Search.LIKE("LastName", lastName));
                break;
              }
            case 1:
              {
                string company = ReadTextBox("companyTB");

                restriction = Search.AND(
                    restriction,
                    Search.LIKE("CompanyName", company));
                break;
              }
          }
          break;
        default: return;
      }

      // In competitor mode the locked, checked box always applies the category filter. When the
      // box is hidden or unchecked, results are limited to entries whose PartnerKey equals the
      // session's visitorKey.
      if (partnersOnly.Checked && (partnersOnly.Visible == true))
      {
        string category = "";

        if (bSearchForPartners)
          category = Search.EQ("Category", "Partner");
        else if (bSearchForCompetitors)
          category = Search.EQ("Category", "Competitor");

        if (restriction != "")
          restriction = Search.AND(restriction, category);
        else
          restriction = category;
      }
      else
      {
        restriction = Search.AND(restriction,
            Search.EQ("PartnerKey", Session["visitorKey"].ToString()));
      }

      // A null list leaves the grid unbound.
      if ((list = abEntryAccess.ReadList(restriction)) != null)
      {
        LoadTable(table, list);
        LoadGrid(table);
      }
    }

    /**
     * Handy little function to abstract handling the * to %.
     */
    string ReadTextBox(string s)
    {
      // Only one wildcard kind is translated: a star takes priority, so "Sm*th" becomes "Sm%th"
      // and "S*?" becomes "S%?". Otherwise "Sm?th" becomes "Sm_th", and a plain "Smi" becomes
      // "Smi%" for a prefix match. A missing field returns "%", which matches any value.
      string ret;

      if ((ret = Request.Form[s]) != null)
      {
        if (ret.IndexOf("*") > -1)
        {
          ret = ret.Replace("*", "%");
        }
        else if (ret.IndexOf("?") > -1)
        {
          ret = ret.Replace("?", "_");
        }
        else
        {
          ret = ret + "%";
        }
        return ret;
      }
      else
        return "%";
    }

    private void searchButton_Click(object sender, System.EventArgs e)
    {
      if (CanContinue)
        DoSearch();
    }

    private void contactGrid_ItemDataBound(Object sender, DataGridItemEventArgs e)
    {
      if (!CanContinue)
      {
        return;
      }

      // The key cell is hidden on every item, including the header, so the key column never shows.
      TableCell keyCell = (TableCell)e.Item.Controls[KeyCellID];
      keyCell.Visible = false;

      if (
          (e.Item.ItemType == ListItemType.Item) ||
          (e.Item.ItemType == ListItemType.AlternatingItem)
         )
      {
        // Each data row gets the id "row" plus n and an onclick that passes its entry key and n to
        // the client function selectEntry.
        string key = keyCell.Text;
        string rowId = "row" + r_id;
        string script =
            string.Format("selectEntry('{0}', {1})",
            key,
            r_id);
        TableRow row = (TableRow)keyCell.Parent;

        row.ID = rowId;
        row.Attributes.Add("onclick", script);
        row.Style.Add("cursor", "hand");

        r_id++;
      }

    }

    private void contactGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
      if (CanContinue)
      {
        // A DataGrid does not keep its rows across postbacks, so the new page is shown by running
        // the search again with the posted inputs.
        contactGrid.CurrentPageIndex = e.NewPageIndex;
        DoSearch();
      }
    }

    /// <summary>
    /// OK posts back and then emits a startup call to the client function submit().
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
      if (CanContinue)
        RegisterStartupScript("none", SessionVars.ScriptEnclose("submit()"));
    }
  }
}
