using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Web.UI
{
    /// <summary>
    /// The portals' list grid: a DataGrid over a table whose column 0 holds each row's key. A view
    /// of the data library has a TYPE column (shown as an icon from TypeIcons) and pairs of
    /// DATAnnnn / SORTnnnn columns; a table a page builds itself has SORTx / x pairs. Every table
    /// column becomes one cell (so Items[i].Cells[n] is table column n); the key and the SORT
    /// columns are hidden. Above the table stand the filters and toolbar buttons the page added,
    /// the column-setup and records-per-page choosers; a click on a row makes it current, the
    /// selector boxes collect Selection.
    /// </summary>
    public partial class MaxGridBase : DataGrid, IPostBackEventHandler
    {
        public delegate void FilterChangeEventHandler(object sender, string filterID);
        public delegate void ToolbarButtonClickEventHandler(object sender, string buttonID);

        public event FilterChangeEventHandler FilterChange;
        public event ToolbarButtonClickEventHandler ToolbarButtonClick;
        public event EventHandler RowClick;
        public event EventHandler ColumnSetupChange;
        public event EventHandler RecPerPageChange;

        private const string FilterArgPrefix = "FILTER:";
        private const string ButtonArgPrefix = "BUTTON:";
        private const string RowArgPrefix = "ROW:";
        private const string ColumnSetupArg = "COLUMNSETUP";
        private const string RecPerPageArg = "RECPERPAGE";

        private ToolbarHolder m_Toolbar;
        private readonly ArrayList m_Filters = new ArrayList();
        private readonly ArrayList m_Buttons = new ArrayList();
        private readonly Hashtable m_CustomIcons = new Hashtable();
        private readonly Hashtable m_CheckboxColumns = new Hashtable();
        private ArrayList m_Selection;
        private string m_CurrentKey;
        private ArrayList m_KeysInView;

        /// <summary>Table column numbers (as strings) whose text is markup and is not encoded.</summary>
        public ArrayList noEncodeColumns = new ArrayList();

        public MaxGridBase()
        {
            AutoGenerateColumns = false;
            AllowPaging = true;
            AllowSorting = true;
            PageSize = 20;
            CssClass = "maxgrid";
            PagerStyle.Mode = PagerMode.NumericPages;
        }

        /// <summary>The grid itself, for callers that treat it as its DataGrid.</summary>
        public DataGrid DataGrid
        {
            get { return this; }
        }

        public bool AccessDenied { get; set; }
        public string ErrorMessage { get; set; }
        public bool HideSortingColumns { get; set; }
        public bool MakeClickable { get; set; } = true;
        public bool ShowSelector { get; set; }
        public bool ShowColumnSetupDropDown { get; set; } = true;
        public bool UseWidth { get; set; }
        public string RecPerPageLabelText { get; set; } = "Records per page:";

        /// <summary>Icon file per entry type (the TYPE column's value).</summary>
        public Hashtable TypeIcons { get; set; }

        /// <summary>The columns of the current column setup (headers, widths).</summary>
        public ColumnList ColumnList { get; set; }

        /// <summary>Column properties (Column objects, or "header|width" strings) that replace the column setup's for this grid.</summary>
        public ArrayList ColumnPropertyOverride { get; set; }

        public ColumnSetupList ColumnSetupList { get; set; }

        /// <summary>The key of the column setup shown.</summary>
        public string CurrentColumnSetup
        {
            get { return (string)ViewState["CurrentColumnSetup"] ?? ""; }
            set { ViewState["CurrentColumnSetup"] = value ?? ""; }
        }

        /// <summary>Records per page the application sets (appSetting RecordsPerPage), or -1 to leave it to the user.</summary>
        public int AppRecPerPage
        {
            get
            {
                int n;
                string setting = System.Configuration.ConfigurationManager.AppSettings["RecordsPerPage"];
                return setting != null && int.TryParse(setting, out n) && n > 0 ? n : -1;
            }
        }

        private string CurrentKeyFieldName { get { return UniqueID + "$current"; } }
        private string SelectionFieldName { get { return UniqueID + "$sel"; } }

        /// <summary>The key of the current row (the row last clicked or set).</summary>
        public string CurrentKey
        {
            get
            {
                if (m_CurrentKey == null)
                {
                    string posted = Page != null && Page.IsPostBack ? Page.Request.Form[CurrentKeyFieldName] : null;
                    m_CurrentKey = posted ?? (string)ViewState["CurrentKey"] ?? "";
                }
                return m_CurrentKey;
            }
        }

        public void SetCurrentKey(string key)
        {
            m_CurrentKey = key ?? "";
            ViewState["CurrentKey"] = m_CurrentKey;
        }

        /// <summary>The keys of the rows whose selector box is ticked, as posted: the pages go through it by index while
        /// they remove keys, so a removal takes effect in the selection the grid keeps and shows (Kept), not here.</summary>
        public ArrayList Selection
        {
            get
            {
                if (m_Selection == null)
                {
                    m_Selection = new ArrayList();
                    string posted = Page != null && Page.IsPostBack ? Page.Request.Form[SelectionFieldName] : null;
                    if (posted != null)
                    {
                        foreach (string key in posted.Split(','))
                            if (key.Length > 0 && !m_Selection.Contains(key))
                                m_Selection.Add(key);
                    }
                    else if (ViewState["Selection"] != null)
                        m_Selection.AddRange((string[])ViewState["Selection"]);
                }
                return m_Selection;
            }
        }

        private ArrayList m_Kept;
        private ArrayList Kept { get { return m_Kept ?? (m_Kept = new ArrayList(Selection)); } }

        public void RemoveSelection(string key)
        {
            Kept.Remove(key);
        }

        public void RemoveSelections()
        {
            Kept.Clear();
        }

        /// <summary>
        /// Holds the filters and toolbar buttons in the control tree (after the controls the page
        /// declared, so their view state keeps its place); the grid draws it above its table.
        /// </summary>
        private class ToolbarHolder : PlaceHolder
        {
            internal bool Drawing;

            protected override void Render(HtmlTextWriter writer)
            {
                if (Drawing)
                    base.Render(writer);
            }
        }

        private ToolbarHolder Toolbar
        {
            get
            {
                if (m_Toolbar == null)
                {
                    m_Toolbar = new ToolbarHolder();
                    m_Toolbar.ID = ID + "_toolbar";
                    (Parent ?? (Control)Page).Controls.Add(m_Toolbar);
                }
                return m_Toolbar;
            }
        }

        public void AddFilter(MaxGridFilter filter)
        {
            filter.Grid = this;
            m_Filters.Add(filter);
            Toolbar.Controls.Add(filter);
        }

        public void AddToolbarButton(MaxGridToolbarObject button)
        {
            button.Grid = this;
            m_Buttons.Add(button);
            Toolbar.Controls.Add(button);
        }

        /// <summary>Sets the value of one of the grid's filters.</summary>
        public void SetFilterValue(string filterID, string value)
        {
            foreach (MaxGridFilter filter in m_Filters)
                if (filter.ID == filterID)
                    filter.Value = value;
        }

        /// <summary>Shows an icon before the text of a cell of the current page (row on the page, table column).</summary>
        public void AddCustomIcon(int row, int column, string iconUrl)
        {
            m_CustomIcons[row + ":" + column] = iconUrl;
        }

        /// <summary>Shows a column's true/false values as check boxes that call a client function with the row key.</summary>
        public void ConvertToCheckbox(int column, string clientFunction)
        {
            ConvertToCheckbox(column, clientFunction, true, true);
        }

        public void ConvertToCheckbox(int column, string clientFunction, bool taskEditable, bool appointmentEditable)
        {
            m_CheckboxColumns[column] = new object[] { clientFunction ?? "", taskEditable, appointmentEditable };
        }

        /// <summary>Shows a column whose cells already hold check box markup (see PrepareCheckboxCodeType2).</summary>
        public void ConvertToCheckboxType2(int column)
        {
            SetColumnNoEncode(column);
        }

        public void SetColumnNoEncode(int column)
        {
            if (!noEncodeColumns.Contains(column.ToString()))
                noEncodeColumns.Add(column.ToString());
        }

        /// <summary>Check box markup for a cell: ticked when completed, read-only when not editable.</summary>
        public static string PrepareCheckboxCodeType2(bool completed, bool editable, string onClick)
        {
            return "<input type=\"checkbox\"" + (completed ? " checked" : "") + (editable ? "" : " disabled")
                + (string.IsNullOrEmpty(onClick) ? "" : " onclick=\"" + HttpUtility.HtmlAttributeEncode(onClick) + "\"") + ">";
        }

        public static void ColorRow(DataGridItem item, Color color)
        {
            item.ForeColor = color;
        }

        public static void BoldRow(DataGridItem item, bool bold)
        {
            item.Font.Bold = bold;
        }

        /// <summary>
        /// The sort expression on a table column: the column named (case ignored) with its
        /// direction. A name no column has throws, so callers fall back to a default.
        /// </summary>
        public static string GetRealSortExpression(DataTable table, string sortExpression)
        {
            string expr = (sortExpression ?? "").Trim();
            string direction = "";
            if (expr.EndsWith(" DESC", StringComparison.OrdinalIgnoreCase)) { direction = " DESC"; expr = expr.Substring(0, expr.Length - 5).Trim(); }
            else if (expr.EndsWith(" ASC", StringComparison.OrdinalIgnoreCase)) { direction = " ASC"; expr = expr.Substring(0, expr.Length - 4).Trim(); }
            expr = expr.Trim('[', ']');
            foreach (DataColumn column in table.Columns)
                if (string.Compare(column.ColumnName, expr, StringComparison.OrdinalIgnoreCase) == 0)
                    return column.ColumnName + direction;
            throw new ArgumentException("The table has no column '" + expr + "' to sort on.");
        }

        /// <summary>Makes the entry with the key current and shows the page it is on.</summary>
        public void HiliteGridEntry(DataTable table, string key)
        {
            if (string.IsNullOrEmpty(key) || table == null)
                return;
            DataView view = table.DefaultView;
            for (int i = 0; i < view.Count; i++)
            {
                if (Convert.ToString(view[i][0]) == key)
                {
                    if (AllowPaging && PageSize > 0)
                        CurrentPageIndex = i / PageSize;
                    SetCurrentKey(key);
                    return;
                }
            }
        }

        /// <summary>The keys of the rows in their shown order (all pages).</summary>
        public ArrayList GetCurrentKeyList()
        {
            return m_KeysInView ?? (ArrayList)ViewState["KeyList"] ?? new ArrayList();
        }

        /// <summary>
        /// After binding: keeps the current row when it is on the shown page, else the first row of
        /// the page becomes current.
        /// </summary>
        public void ResetCurrentRow(string sortExpression)
        {
            if (Items.Count == 0)
            {
                SetCurrentKey("");
                return;
            }
            foreach (DataGridItem item in Items)
                if (item.Cells.Count > 0 && HttpUtility.HtmlDecode(item.Cells[0].Text) == CurrentKey)
                    return;
            SetCurrentKey(HttpUtility.HtmlDecode(Items[0].Cells[0].Text));
        }

        public override void DataBind()
        {
            DataView view = DataSource as DataView;
            if (view == null && DataSource is DataTable)
                view = ((DataTable)DataSource).DefaultView;
            if (view != null)
            {
                BuildColumns(view.Table);
                m_KeysInView = new ArrayList();
                for (int i = 0; i < view.Count; i++)
                    m_KeysInView.Add(Convert.ToString(view[i][0]));
                ViewState["KeyList"] = m_KeysInView;
                if (AllowPaging && PageSize > 0 && CurrentPageIndex * PageSize >= Math.Max(view.Count, 1))
                    CurrentPageIndex = Math.Max(0, (view.Count - 1) / PageSize);
            }
            base.DataBind();
        }

        /// <summary>The columns built at the last binding (data field, header, visible, width), kept in view state so a post back has them.</summary>
        private ArrayList m_ColumnDefs;

        protected override object SaveViewState()
        {
            return new object[] { base.SaveViewState(), m_ColumnDefs };
        }

        protected override void LoadViewState(object savedState)
        {
            object[] state = savedState as object[];
            if (state == null || state.Length != 2)
            {
                base.LoadViewState(savedState);
                return;
            }
            m_ColumnDefs = state[1] as ArrayList;
            if (m_ColumnDefs != null && Columns.Count == 0)
                foreach (object[] def in m_ColumnDefs)
                    Columns.Add(MakeColumn((string)def[0], (string)def[1], (bool)def[2], (int)def[3]));
            base.LoadViewState(state[0]);
        }

        private static BoundColumn MakeColumn(string field, string header, bool visible, int width)
        {
            BoundColumn column = new BoundColumn();
            column.DataField = field;
            column.SortExpression = field;
            column.HeaderText = header;
            column.Visible = visible;
            if (width > 0)
                column.HeaderStyle.Width = Unit.Pixel(width);
            return column;
        }

        private void BuildColumns(DataTable table)
        {
            Columns.Clear();
            m_ColumnDefs = new ArrayList();
            int dataIndex = 0;
            for (int n = 0; n < table.Columns.Count; n++)
            {
                string name = table.Columns[n].ColumnName;
                BoundColumn column = new BoundColumn();
                column.DataField = name;
                column.SortExpression = name;
                column.HeaderText = HttpUtility.HtmlEncode(name);
                bool isSort = name.StartsWith("SORT", StringComparison.OrdinalIgnoreCase);
                bool isType = string.Compare(name, "TYPE", StringComparison.OrdinalIgnoreCase) == 0;
                column.Visible = n != 0 && !isSort;
                if (isType)
                {
                    column.HeaderText = "";
                    column.Visible = TypeIcons != null;
                }
                else if (name.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                {
                    Column props = ColumnProperties(dataIndex++);
                    if (props != null)
                    {
                        if (props.Header.Value != null)
                            column.HeaderText = HttpUtility.HtmlEncode(props.Header.Value);
                        if (UseWidth && props.Width.Value > 0)
                            column.HeaderStyle.Width = Unit.Pixel(props.Width.Value);
                    }
                }
                Columns.Add(column);
                m_ColumnDefs.Add(new object[] { column.DataField, column.HeaderText, column.Visible, column.HeaderStyle.Width.IsEmpty ? 0 : (int)column.HeaderStyle.Width.Value });
            }
        }

        private Column ColumnProperties(int index)
        {
            if (ColumnPropertyOverride != null)
            {
                object item = index < ColumnPropertyOverride.Count ? ColumnPropertyOverride[index] : null;
                string spec = item as string;
                if (spec == null)
                    return item as Column;
                // "text|width": a header and its width.
                Column column = new Column();
                int bar = spec.LastIndexOf('|');
                int width;
                column.Header.Value = bar < 0 ? spec : spec.Substring(0, bar);
                if (bar >= 0 && int.TryParse(spec.Substring(bar + 1), out width))
                    column.Width.Value = width;
                return column;
            }
            if (ColumnList == null || index >= ColumnList.Count)
                return null;
            int i = 0;
            foreach (object item in (IEnumerable)ColumnList)
                if (i++ == index)
                    return item as Column;
            return null;
        }

        protected override void OnItemDataBound(DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
            {
                DataRowView row = e.Item.DataItem as DataRowView;
                if (row != null)
                {
                    for (int n = 0; n < e.Item.Cells.Count && n < row.Row.Table.Columns.Count; n++)
                    {
                        string text = Convert.ToString(row[n]);
                        string name = row.Row.Table.Columns[n].ColumnName;
                        if (string.Compare(name, "TYPE", StringComparison.OrdinalIgnoreCase) == 0 && TypeIcons != null)
                            e.Item.Cells[n].Text = TypeIcons[text] != null ? "<img src=\"" + HttpUtility.HtmlAttributeEncode((string)TypeIcons[text]) + "\" border=\"0\">" : "";
                        else
                            e.Item.Cells[n].Text = noEncodeColumns.Contains(n.ToString()) ? text : HttpUtility.HtmlEncode(text);
                    }
                }
            }
            base.OnItemDataBound(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ViewState["CurrentKey"] = CurrentKey;
            ViewState["Selection"] = (string[])Kept.ToArray(typeof(string));
            if (Page != null)
            {
                // The selection as other pages read it (Integration.EmployeePortal.Content.ContentModule).
                string module = ID ?? "";
                if (module.EndsWith("Grid", StringComparison.OrdinalIgnoreCase))
                    module = module.Substring(0, module.Length - 4);
                Page.Session[Valraria.Web.Integration.EmployeePortal.Content.ContentModule.SelectionSessionName(module)] = new ArrayList(Kept);
                Page.Session[Valraria.Web.Integration.EmployeePortal.Content.ContentModule.SelectionSessionName("")] = new ArrayList(Kept);
                Page.ClientScript.RegisterHiddenField(CurrentKeyFieldName, CurrentKey);
                Page.ClientScript.RegisterClientScriptBlock(typeof(MaxGridBase), "MaxGridBase",
                    "function maxGridSelectRow(row, fieldName, key) {\n" +
                    "  var f = document.getElementsByName(fieldName); if (f.length > 0) f[0].value = key;\n" +
                    "  var rows = row.parentNode.rows; for (var i = 0; i < rows.length; i++) rows[i].className = rows[i].className.replace(/ ?maxgrid_current/g, '');\n" +
                    "  row.className += ' maxgrid_current';\n}\n", true);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (AccessDenied)
            {
                writer.Write("<div class=\"maxgrid_message\">" + HttpUtility.HtmlEncode("You do not have the right to see these records.") + "</div>");
                return;
            }
            if (!string.IsNullOrEmpty(ErrorMessage))
                writer.Write("<div class=\"maxgrid_message\">" + HttpUtility.HtmlEncode(ErrorMessage) + "</div>");
            if (m_Toolbar != null)
            {
                writer.Write("<div class=\"maxgrid_toolbar\">");
                m_Toolbar.Drawing = true;
                m_Toolbar.RenderControl(writer);
                m_Toolbar.Drawing = false;
                writer.Write("</div>");
            }
            RenderChoosers(writer);
            // With no box ticked the selection is posted empty (not left as it was).
            if (ShowSelector)
                writer.Write("<input type=\"hidden\" name=\"" + SelectionFieldName + "\" value=\"\">");
            bool clickable = MakeClickable;
            int rowOnPage = 0;
            int firstVisible = -1;
            for (int n = 0; n < Columns.Count && firstVisible < 0; n++)
                if (Columns[n].Visible)
                    firstVisible = n;
            foreach (DataGridItem item in Items)
            {
                string key = item.Cells.Count > 0 ? HttpUtility.HtmlDecode(item.Cells[0].Text) : "";
                for (int n = 0; n < item.Cells.Count; n++)
                {
                    string icon = (string)m_CustomIcons[rowOnPage + ":" + n];
                    if (icon != null)
                        item.Cells[n].Text = "<img src=\"" + icon + "\" border=\"0\" align=\"absmiddle\"> " + item.Cells[n].Text;
                    object[] box = (object[])m_CheckboxColumns[n];
                    if (box != null)
                    {
                        bool ticked = string.Compare(HttpUtility.HtmlDecode(item.Cells[n].Text).Trim(), "true", StringComparison.OrdinalIgnoreCase) == 0
                            || HttpUtility.HtmlDecode(item.Cells[n].Text).Trim() == "1";
                        string function = (string)box[0];
                        item.Cells[n].Text = PrepareCheckboxCodeType2(ticked, function.Length > 0 && (bool)box[1],
                            function.Length > 0 ? function + "('" + key.Replace("'", "\\'") + "', this.checked);" : null);
                    }
                }
                if (ShowSelector && firstVisible >= 0 && firstVisible < item.Cells.Count)
                    item.Cells[firstVisible].Text = "<input type=\"checkbox\" name=\"" + SelectionFieldName + "\" value=\"" + HttpUtility.HtmlAttributeEncode(key) + "\""
                        + (Kept.Contains(key) ? " checked" : "") + " onclick=\"event.cancelBubble = true;\"> " + item.Cells[firstVisible].Text;
                if (key == CurrentKey && key.Length > 0)
                    item.CssClass = (item.CssClass + " maxgrid_current").Trim();
                string select = "maxGridSelectRow(this, '" + CurrentKeyFieldName + "', '" + key.Replace("\\", "\\\\").Replace("'", "\\'") + "');";
                if (clickable && RowClick != null)
                    select += Page.ClientScript.GetPostBackEventReference(this, RowArgPrefix + key) + ";";
                item.Attributes["onclick"] = select;
                rowOnPage++;
            }
            base.Render(writer);
        }

        private void RenderChoosers(HtmlTextWriter writer)
        {
            if (Page == null)
                return;
            writer.Write("<div class=\"maxgrid_choosers\">");
            if (ShowColumnSetupDropDown && ColumnSetupList != null && ColumnSetupList.Count > 0)
            {
                writer.Write("<select name=\"" + UniqueID + "$columnsetup\" onchange=\"" + Page.ClientScript.GetPostBackEventReference(this, ColumnSetupArg) + "\">");
                foreach (ColumnSetup setup in ColumnSetupList)
                    writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(setup.Key) + "\"" + (setup.Key == CurrentColumnSetup ? " selected" : "") + ">"
                        + HttpUtility.HtmlEncode(setup.Name.Value) + "</option>");
                writer.Write("</select> ");
            }
            if (AllowPaging)
            {
                writer.Write(HttpUtility.HtmlEncode(RecPerPageLabelText) + " <select name=\"" + UniqueID + "$recperpage\" onchange=\"" + Page.ClientScript.GetPostBackEventReference(this, RecPerPageArg) + "\">");
                foreach (int n in new int[] { 10, 20, 30, 50, 100 })
                    writer.Write("<option" + (n == PageSize ? " selected" : "") + ">" + n + "</option>");
                if (Array.IndexOf(new int[] { 10, 20, 30, 50, 100 }, PageSize) < 0)
                    writer.Write("<option selected>" + PageSize + "</option>");
                writer.Write("</select>");
            }
            writer.Write("</div>");
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == null)
                return;
            if (eventArgument.StartsWith(FilterArgPrefix))
            {
                string id = eventArgument.Substring(FilterArgPrefix.Length);
                foreach (MaxGridFilter filter in m_Filters)
                    if (filter.ID == id)
                        filter.ReadPostedValue();
                foreach (MaxGridToolbarObject button in m_Buttons)
                    if (button.ID == id && button is MaxGridToolbarCheckbox)
                        ((MaxGridToolbarCheckbox)button).ReadPostedValue();
                CurrentPageIndex = 0;
                if (FilterChange != null)
                    FilterChange(this, id);
            }
            else if (eventArgument.StartsWith(ButtonArgPrefix))
            {
                if (ToolbarButtonClick != null)
                    ToolbarButtonClick(this, eventArgument.Substring(ButtonArgPrefix.Length));
            }
            else if (eventArgument.StartsWith(RowArgPrefix))
            {
                SetCurrentKey(eventArgument.Substring(RowArgPrefix.Length));
                if (RowClick != null)
                    RowClick(this, EventArgs.Empty);
            }
            else if (eventArgument == ColumnSetupArg)
            {
                string posted = Page.Request.Form[UniqueID + "$columnsetup"];
                if (posted != null)
                    CurrentColumnSetup = posted;
                if (ColumnSetupChange != null)
                    ColumnSetupChange(this, EventArgs.Empty);
            }
            else if (eventArgument == RecPerPageArg)
            {
                int n;
                if (int.TryParse(Page.Request.Form[UniqueID + "$recperpage"], out n) && n > 0)
                {
                    PageSize = n;
                    CurrentPageIndex = 0;
                }
                if (RecPerPageChange != null)
                    RecPerPageChange(this, EventArgs.Empty);
            }
        }

        internal string FilterPostBackArgument(string id) { return FilterArgPrefix + id; }
        internal string ButtonPostBackArgument(string id) { return ButtonArgPrefix + id; }
    }

    /// <summary>
    /// A drop-down filter above a grid. Its FilterString turns the chosen value into a search
    /// string (FilterFormatString with {0} for the value; a value with a special case gives that
    /// case's string; the all option gives no filter) and joins it to the search given.
    /// </summary>
    public partial class MaxGridFilter : WebControl
    {
        private readonly ArrayList m_Options = new ArrayList();
        private readonly Hashtable m_SpecialCases = new Hashtable();

        internal MaxGridBase Grid;

        public MaxGridFilter(string id) : this(id, "", null, "") { }

        public MaxGridFilter(string id, string labelTitle, IEnumerable options, string value) : base(HtmlTextWriterTag.Span)
        {
            ID = id;
            LabelTitle = labelTitle;
            if (options != null)
                foreach (object option in options)
                    if (option is Option)
                        m_Options.Add(option);
                    else if (option is ListItem)
                        m_Options.Add(new Option(0, ((ListItem)option).Text, ((ListItem)option).Value));
            if (value != null)
                ViewState["Value"] = value;
            AllOption = true;
            AllOptionText = "All";
            AllOptionValue = "";
            FilterFormatString = "";
        }

        public string LabelTitle { get; set; }
        public bool AllOption { get; set; }
        public string AllOptionText { get; set; }
        public string AllOptionValue { get; set; }
        public string FilterFormatString { get; set; }

        public string Value
        {
            get { return (string)ViewState["Value"] ?? (AllOption ? AllOptionValue : (m_Options.Count > 0 ? ((Option)m_Options[0]).FieldValue : "")); }
            set { ViewState["Value"] = value; }
        }

        /// <summary>The argument a post back of the grid carries when this filter changes.</summary>
        public string PostBackChangeValue
        {
            get { return Grid != null ? Grid.FilterPostBackArgument(ID) : "FILTER:" + ID; }
        }

        public void AddOption(Option option)
        {
            m_Options.Add(option);
        }

        public bool HasOption(string value)
        {
            if (AllOption && value == AllOptionValue)
                return true;
            foreach (Option option in m_Options)
                if (option.FieldValue == value)
                    return true;
            return false;
        }

        /// <summary>The search string to use when the filter has the value.</summary>
        public void SpecialCaseForValue(string value, string filterString)
        {
            m_SpecialCases[value] = filterString;
        }

        public string FilterString(string searchString)
        {
            return Join(searchString, FilterFor(Value));
        }

        /// <summary>As FilterString, with the value's HTML entities decoded first.</summary>
        public string FilterStringAndDecode(string searchString, Page page)
        {
            return Join(searchString, FilterFor(HttpUtility.HtmlDecode(Value)));
        }

        private string FilterFor(string value)
        {
            if (m_SpecialCases.ContainsKey(value))
                return (string)m_SpecialCases[value];
            if (AllOption && value == AllOptionValue)
                return "";
            if (string.IsNullOrEmpty(FilterFormatString))
                return "";
            return FilterFormatString.Contains("{0}") ? FilterFormatString.Replace("{0}", value) : FilterFormatString;
        }

        private static string Join(string searchString, string filter)
        {
            if (string.IsNullOrEmpty(filter))
                return searchString ?? "";
            if (string.IsNullOrEmpty(searchString))
                return filter;
            return MxSearchString.MakeAND(searchString, filter);
        }

        internal void ReadPostedValue()
        {
            string posted = Page.Request.Form[UniqueID];
            if (posted != null)
                Value = posted;
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "maxgrid_filter");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(LabelTitle))
                writer.WriteEncodedText(LabelTitle + " ");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (Grid != null)
                writer.AddAttribute(HtmlTextWriterAttribute.Onchange, Page.ClientScript.GetPostBackEventReference(Grid, PostBackChangeValue));
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            string value = Value;
            if (AllOption)
                RenderOption(writer, AllOptionValue, AllOptionText, value);
            foreach (Option option in m_Options)
                RenderOption(writer, option.FieldValue, option.DisplayValue, value);
            writer.RenderEndTag();
        }

        private static void RenderOption(HtmlTextWriter writer, string value, string text, string selected)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Value, value ?? "");
            if (value == selected)
                writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
            writer.RenderBeginTag(HtmlTextWriterTag.Option);
            writer.WriteEncodedText(text ?? "");
            writer.RenderEndTag();
        }
    }

    /// <summary>Something that stands in a grid's toolbar.</summary>
    public partial class MaxGridToolbarObject : WebControl
    {
        internal MaxGridBase Grid;

        public MaxGridToolbarObject() : base(HtmlTextWriterTag.Span) { }

        /// <summary>Client script run on a click; empty posts the grid back.</summary>
        public string OnClickClientMethod { get; set; } = "";

        public bool Disabled { get; set; }

        public bool AlignToRight { get; set; }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "maxgrid_toolbar_item");
            if (AlignToRight)
                writer.AddStyleAttribute("float", "right");
        }
    }

    /// <summary>An image button of a grid's toolbar: runs its client method, and raises the grid's ToolbarButtonClick when
    /// there is none or it answers true.</summary>
    public partial class MaxGridToolbarButton : MaxGridToolbarObject
    {
        public MaxGridToolbarButton(string id, string imageUrl, string tooltip, string onClickClientMethod)
        {
            ID = id;
            ImageUrl = imageUrl;
            Tooltip = tooltip;
            OnClickClientMethod = onClickClientMethod ?? "";
        }

        public string ImageUrl { get; set; }
        public string DisabledImageUrl { get; set; } = "";
        public string Tooltip { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string image = Disabled && DisabledImageUrl.Length > 0 ? DisabledImageUrl : ImageUrl;
            if (!Disabled)
            {
                // A client method that answers true goes on to the post back ("true": post back at once).
                string postBack = Grid != null ? Page.ClientScript.GetPostBackEventReference(Grid, Grid.ButtonPostBackArgument(ID)) : "";
                string script = OnClickClientMethod.Length == 0 ? postBack
                    : postBack.Length > 0 ? "if (" + OnClickClientMethod.TrimEnd().TrimEnd(';') + ") " + postBack : OnClickClientMethod;
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, script.TrimEnd().TrimEnd(';') + "; return false;");
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Title, Tooltip ?? "");
            writer.RenderBeginTag(Disabled ? HtmlTextWriterTag.Span : HtmlTextWriterTag.A);
            if (!string.IsNullOrEmpty(image))   // a text button has none
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, image);
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, Tooltip ?? "");
                writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            // The button's text too, so that it can be found where its image is a blank placeholder.
            writer.Write(" " + HttpUtility.HtmlEncode(Tooltip ?? ""));
            writer.RenderEndTag();
        }
    }

    /// <summary>A check box of a grid's toolbar; a change runs its client method, else raises the grid's FilterChange with its ID.</summary>
    public partial class MaxGridToolbarCheckbox : MaxGridToolbarObject
    {
        public MaxGridToolbarCheckbox(string id, string text, bool isChecked, string onClickClientMethod)
        {
            ID = id;
            Text = text;
            ViewState["Checked"] = isChecked;
            OnClickClientMethod = onClickClientMethod ?? "";
        }

        public string Text { get; set; }

        public bool Checked
        {
            get { return ViewState["Checked"] != null && (bool)ViewState["Checked"]; }
            set { ViewState["Checked"] = value; }
        }

        internal void ReadPostedValue()
        {
            Checked = Page.Request.Form[UniqueID] != null;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_box");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (Checked)
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            if (Disabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            string script = OnClickClientMethod.Length > 0 ? OnClickClientMethod
                : (Grid != null ? Page.ClientScript.GetPostBackEventReference(Grid, Grid.FilterPostBackArgument(ID)) : "");
            if (script.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, script);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.For, ClientID + "_box");
            writer.RenderBeginTag(HtmlTextWriterTag.Label);
            writer.WriteEncodedText(Text ?? "");
            writer.RenderEndTag();
        }
    }

    /// <summary>Starts a new line of a grid's toolbar.</summary>
    public partial class MaxGridToolbarNewLine : MaxGridToolbarObject
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<br style=\"clear: both\">");
        }
    }
}
