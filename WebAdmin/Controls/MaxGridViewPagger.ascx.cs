/*
 * Renders a custom pager inside a GridView's pager row, reading the grid through the naming
 * container two levels up. Page_Init applies link text, tooltips and the choice between image and
 * link buttons, using the grid's PagerSettings wherever a property here is empty, and selects the
 * grid's page size in the drop-down. Page_Load then builds a sliding window of numbered page
 * buttons and enables or disables the First/Prev/Next/Last controls, unless PageNavigation_Command
 * has already stored a command in the hidden field. Changing the drop-down raises PageSizeChanged
 * with the new size and leaves resizing the grid to subscribers.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// Carries the newly selected rows-per-page value, parsed from the drop-down.
/// </summary>
public delegate void PageSizeChangedDel(object sender, Int32 pageSize);

public class Controls_MaxGridViewPagger : System.Web.UI.UserControl
{
    /// <summary>
    /// GridView treats a bubbled command named "Page" as a paging request, and a numeric
    /// CommandArgument as a 1-based page number, so number buttons need no paging code of their
    /// own.
    /// </summary>
    public const string m_CommandName = "Page";
    /// <summary>
    /// Inserted after every number button or current-page label to keep the numbers apart.
    /// </summary>
    public const string m_WhiteSpace = " ";

    public event PageSizeChangedDel PageSizeChanged;

    #region Controls
    protected ImageButton imbFirst;
    protected LinkButton lnbFirst;
    protected ImageButton imbPrev;
    protected LinkButton lnbPrev;
    protected LinkButton lnbPrevHiddenPage;
    protected PlaceHolder phdNumBtns;
    protected LinkButton lnbNextHiddenPage;
    protected ImageButton imbNext;
    protected LinkButton lnbNext;
    protected ImageButton imbLast;
    protected LinkButton lnbLast;
    protected Label lblRecPerPage;
    protected DropDownList ddlRecPerPage;
    protected HiddenField hdfCommand;
    #endregion

    #region Member Variables
    private string m_NextPageText;
    private string m_LastPageText;
    private string m_PrevPageText;
    private string m_FirstPageText;

    private string m_NextPageTooltip;
    private string m_LastPageTooltip;
    private string m_PrevPageTooltip;
    private string m_FirstPageTooltip;

    private string m_LastPageImageUrl_Disable = "";
    private string m_NextPageImageUrl_Disable = "";
    private string m_FirstPageImageUrl_Disable = "";
    private string m_PreviousPageImageUrl_Disable = "";
    private string m_LastPageImageUrl = "";
    private string m_NextPageImageUrl = "";
    private string m_FirstPageImageUrl = "";
    private string m_PreviousPageImageUrl = "";

    private string m_NumberTextCssClass = "";
    private string m_NumberButtonCssClass = "";
    /// <summary>
    /// -1 means "not set"; AddNumberButtons then takes the count from the grid's
    /// PagerSettings.PageButtonCount.
    /// </summary>
    private int m_PageButtonCount = -1;
    #endregion

    #region Constructor
    /// <summary>
    /// These defaults are non-empty, so Page_Init falls back to the PagerSettings texts only if a
    /// caller sets a text property to an empty string.
    /// </summary>
    public Controls_MaxGridViewPagger()
    {
        this.m_NextPageTooltip = "Next Page";
        this.m_LastPageTooltip = "Last Page";
        this.m_FirstPageTooltip = "First Page";
        this.m_PrevPageTooltip = "Previous Page";

        this.m_NextPageText = ">";
        this.m_LastPageText = ">>";
        this.m_PrevPageText = "<";
        this.m_FirstPageText = "<<";
    }
    #endregion

    #region Properties

    public string NumberTextCssClass
    {
        set { m_NumberTextCssClass = value; }
        get { return m_NumberTextCssClass; }
    }
    public string NumberButtonCssClass
    {
        set { m_NumberButtonCssClass = value; }
        get { return m_NumberButtonCssClass; }
    }

    public string NextPageText
    {
        set { this.m_NextPageText = value; }
        get { return this.m_NextPageText; }
    }

    public string LastPageText
    {
        set { this.m_LastPageText = value; }
        get { return this.m_LastPageText; }
    }

    public string PreviousPageText
    {
        set { this.m_PrevPageText = value; }
        get { return this.m_PrevPageText; }
    }

    public string FirstPageText
    {
        set { this.m_FirstPageText = value; }
        get { return this.m_FirstPageText; }
    }

    public string NextPageToolTip
    {
        set { this.m_NextPageTooltip = value; }
        get { return this.m_NextPageTooltip; }
    }

    public string LastPageToolTip
    {
        set { this.m_LastPageTooltip = value; }
        get { return this.m_LastPageTooltip; }
    }

    public string PrevPageToolTip
    {
        set { this.m_PrevPageTooltip = value; }
        get { return this.m_PrevPageTooltip; }
    }

    public string FirstPageToolTip
    {
        set { this.m_FirstPageTooltip = value; }
        get { return this.m_FirstPageTooltip; }
    }

    public string LastPageImageUrl_Disable
    {
        set { this.m_LastPageImageUrl_Disable = value; }
        get { return this.m_LastPageImageUrl_Disable; }
    }

    public string NextPageImageUrl_Disable
    {
        set { this.m_NextPageImageUrl_Disable = value; }
        get { return this.m_NextPageImageUrl_Disable; }
    }

    public string FirstPageImageUrl_Disable
    {
        set { this.m_FirstPageImageUrl_Disable = value; }
        get { return this.m_FirstPageImageUrl_Disable; }
    }

    public string PreviousPageImageUrl_Disable
    {
        set { this.m_PreviousPageImageUrl_Disable = value; }
        get { return this.m_PreviousPageImageUrl_Disable; }
    }

    public string LastPageImageUrl
    {
        set { this.m_LastPageImageUrl = value; }
        get { return this.m_LastPageImageUrl; }
    }

    public string NextPageImageUrl
    {
        set { this.m_NextPageImageUrl = value; }
        get { return this.m_NextPageImageUrl; }
    }

    public string FirstPageImageUrl
    {
        set { this.m_FirstPageImageUrl = value; }
        get { return this.m_FirstPageImageUrl; }
    }

    public string PreviousPageImageUrl
    {
        set { this.m_PreviousPageImageUrl = value; }
        get { return this.m_PreviousPageImageUrl; }
    }

    public int PageButtonCount
    {
        set { this.m_PageButtonCount = value; }
        get { return this.m_PageButtonCount; }
    }

    #endregion

    #region Methods

    protected void Page_Init(object sender, EventArgs e)
    {
        // Disable view state, for those situations when you want to globally set the page size
        // like for example in a webpart, so that the postbacks return with data loaded.
        this.EnableViewState = false;

        // The grid is expected two naming containers up: the pager row first, then the GridView. A
        // grandparent that is not a GridView makes the cast throw, so the null check only covers a
        // missing one.
        GridView myGridView = (GridView)this.NamingContainer.NamingContainer;
        if (myGridView != null)
        {
            PagerSettings settings = myGridView.PagerSettings;

            lnbFirst.Text = string.IsNullOrEmpty(m_FirstPageText) ? settings.FirstPageText : m_FirstPageText;
            lnbLast.Text = string.IsNullOrEmpty(m_LastPageText) ? settings.LastPageText : m_LastPageText;
            lnbNext.Text = string.IsNullOrEmpty(m_NextPageText) ? settings.NextPageText : m_NextPageText;
            lnbPrev.Text = string.IsNullOrEmpty(m_PrevPageText) ? settings.PreviousPageText : m_PrevPageText;

            imbLast.ToolTip = lnbLast.ToolTip = m_LastPageTooltip;
            imbNext.ToolTip = lnbNext.ToolTip = m_NextPageTooltip;
            imbFirst.ToolTip = lnbFirst.ToolTip = m_FirstPageTooltip;
            imbPrev.ToolTip = lnbPrev.ToolTip = m_PrevPageTooltip;

            // The image button is shown if either the grid or this control supplies an image URL;
            // otherwise the link button is shown. The URL itself is assigned later in
            // AddNumberButtons, where this control's property wins over the grid's.
            if (!(string.IsNullOrEmpty(settings.LastPageImageUrl) && string.IsNullOrEmpty(m_LastPageImageUrl)))
            {
                imbLast.Visible = true;
                lnbLast.Visible = false;
            }
            else
            {
                imbLast.Visible = false;
                lnbLast.Visible = true;
            }

            if (!(string.IsNullOrEmpty(settings.NextPageImageUrl) && string.IsNullOrEmpty(m_NextPageImageUrl)))
            {
                imbNext.Visible = true;
                lnbNext.Visible = false;
            }
            else
            {
                imbNext.Visible = false;
                lnbNext.Visible = true;
            }

            if (!(string.IsNullOrEmpty(settings.PreviousPageImageUrl) && string.IsNullOrEmpty(m_PreviousPageImageUrl)))
            {
                imbPrev.Visible = true;
                lnbPrev.Visible = false;
            }
            else
            {
                imbPrev.Visible = false;
                lnbPrev.Visible = true;
            }

            if (!(string.IsNullOrEmpty(settings.FirstPageImageUrl) && string.IsNullOrEmpty(m_FirstPageImageUrl)))
            {
                imbFirst.Visible = true;
                lnbFirst.Visible = false;
            }
            else
            {
                imbFirst.Visible = false;
                lnbFirst.Visible = true;
            }

            // Check the size of the GridView.PageSize property and set the list.
            ddlRecPerPage.SelectedValue = myGridView.PageSize.ToString();
        }
    }
    
    /// <summary>
    /// Number buttons are built only while hdfCommand is empty. PageNavigation_Command fills it
    /// with a "name|argument" pair when a number button is clicked.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Add page # buttons
        if (string.IsNullOrEmpty(hdfCommand.Value))
            AddNumberButtons();
    }

    protected void PageNavigation_Command(object sender, CommandEventArgs e)
    {
        // Stores for example "Page|3"; the grid still gets the command through event bubbling and
        // changes its page itself.
        hdfCommand.Value = e.CommandName + "|" + e.CommandArgument;
    }

    private void AddNumberButtons()
    {
        int pageCount, currentPageIndex, pageCountRange;

        GridView myGridView = (GridView)this.NamingContainer.NamingContainer;
        pageCount = myGridView.PageCount;
        currentPageIndex = myGridView.PageIndex;

        // Window size: this control's PageButtonCount if set, else the grid's.
        pageCountRange = m_PageButtonCount == -1 ? myGridView.PagerSettings.PageButtonCount : m_PageButtonCount;

        // Windows are aligned to multiples of the range. Range 10 and page index 23 give start 20
        // and end 29 (0-based).
        int buttonsStart = (currentPageIndex / pageCountRange) * pageCountRange;
        int buttonEnd = buttonsStart + pageCountRange - 1;    // End page position including offset.
        // If we surpass the maximum pages we show the maximum page count.
        if (buttonEnd > pageCount - 1)
        {
            // Clamp to the last page, then slide the start back so the window stays full. Pages
            // 25, range 10, index 23: end 24, start 15, showing 16–25. With 6 pages the start
            // would be -4, so it stays 0 and only 1–6 are shown.
            buttonEnd = pageCount - 1;
            if (buttonEnd - pageCountRange + 1 >= 0)
                buttonsStart = buttonEnd - pageCountRange + 1;
        }

        // Cleared first so a second build in the same request does not duplicate the buttons.
        phdNumBtns.Controls.Clear();
        for (int i = buttonsStart; i <= buttonEnd; i++)
        {
            // j is the 1-based page number, used both as display text and as the "Page" argument
            // GridView expects.
            int j = i + 1;

            if (currentPageIndex != i)
            {
                LinkButton lnbNumPage = new LinkButton();

                lnbNumPage.Text = j.ToString();
                lnbNumPage.CommandName = m_CommandName;
                lnbNumPage.CommandArgument = j.ToString();
                lnbNumPage.CssClass = string.IsNullOrEmpty(m_NumberButtonCssClass) ? "_defPagerLnkBtn" : m_NumberButtonCssClass;
                // Dynamic buttons are rebuilt and rewired on every load that builds them; a button
                // missing on postback cannot raise its Command event.
                lnbNumPage.Command += new CommandEventHandler(PageNavigation_Command);
                phdNumBtns.Controls.Add(lnbNumPage);
            }
            else
            {
                Label lblCurrentPage = new Label();

                lblCurrentPage.Text = j.ToString();
                lblCurrentPage.CssClass = string.IsNullOrEmpty(m_NumberTextCssClass) ? "_defPagerCurrentLink" : m_NumberTextCssClass;
                phdNumBtns.Controls.Add(lblCurrentPage);
            }

            Label txt = new Label();

            txt.Text = m_WhiteSpace;
            phdNumBtns.Controls.Add(txt);
        }

        // These arguments are also 1-based page numbers. For window 20–29 (0-based), "20" targets
        // index 19 just before the window and "31" targets index 30 just after it.
        lnbPrevHiddenPage.CommandArgument = Convert.ToString(buttonsStart);
        lnbNextHiddenPage.CommandArgument = Convert.ToString(buttonEnd + 2);

        // A window starting at page index 0 has no earlier pages to jump to.
        if (buttonsStart == 0)
        {
            lnbPrevHiddenPage.Visible = false;
        }

        imbFirst.ImageUrl = String.IsNullOrEmpty(m_FirstPageImageUrl) ? myGridView.PagerSettings.FirstPageImageUrl : m_FirstPageImageUrl;
        imbPrev.ImageUrl = String.IsNullOrEmpty(m_PreviousPageImageUrl) ? myGridView.PagerSettings.PreviousPageImageUrl : m_PreviousPageImageUrl;

        // On the first page, First and Prev are disabled. Their images switch to the disabled
        // variants only when one is configured; otherwise the normal image stays.
        if (currentPageIndex == 0)
        {
            lnbFirst.Enabled = imbFirst.Enabled = false;
            if (!string.IsNullOrEmpty(m_FirstPageImageUrl_Disable))
                imbFirst.ImageUrl = m_FirstPageImageUrl_Disable;

            lnbPrev.Enabled = imbPrev.Enabled = false;
            if (!string.IsNullOrEmpty(m_PreviousPageImageUrl_Disable))
                imbPrev.ImageUrl = m_PreviousPageImageUrl_Disable;
        }

        // The window already reaches the last page. With zero pages the end is -1, which also
        // equals pageCount - 1, so the link is hidden then too.
        if (buttonEnd == pageCount - 1)
        {
            lnbNextHiddenPage.Visible = false;
        }

        imbLast.ImageUrl = String.IsNullOrEmpty(m_LastPageImageUrl) ? myGridView.PagerSettings.LastPageImageUrl : m_LastPageImageUrl;
        imbNext.ImageUrl = String.IsNullOrEmpty(m_NextPageImageUrl) ? myGridView.PagerSettings.NextPageImageUrl : m_NextPageImageUrl;

        // On the last page, Next and Last are disabled the same way, with optional disabled
        // images. A single-page grid meets both this case and the first-page case, so all four
        // controls are disabled.
        if (currentPageIndex == pageCount - 1) // Last page and Next page button.
        {
            lnbLast.Enabled = imbLast.Enabled = false;
            if (!string.IsNullOrEmpty(m_LastPageImageUrl_Disable))
                imbLast.ImageUrl = m_LastPageImageUrl_Disable;

            lnbNext.Enabled = imbNext.Enabled = false;
            if (!string.IsNullOrEmpty(m_NextPageImageUrl_Disable))
                imbNext.ImageUrl = m_NextPageImageUrl_Disable;
        }
    }
    #endregion

    #region Events
    /// <summary>
    /// Nothing happens if no handler is attached. A selected value that is not numeric makes
    /// Convert.ToInt32 throw before the event is raised.
    /// </summary>
    protected void ddlRecPerPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (PageSizeChanged != null)
            this.PageSizeChanged(this, Convert.ToInt32(ddlRecPerPage.SelectedValue));
    }
    #endregion
}
