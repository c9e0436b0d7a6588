/*
 * Builds a dialog page where the user chooses which action plan entries an action covers: the
 * current entry, the selected entries, or all entries. OnInit fills every label and button with
 * localized text, and the first, non-postback load locks the content module's selected keys under
 * "ActionPlanScheduling" and then fills and preselects the choice list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Valraria.Web.Integration.EmployeePortal.Content;


public partial class Dialogs_ActionPlan_ActionPlanEntrySelection : System.Web.UI.Page
{
        #region Control Events

    //NB: Unity listens to page_load, we have no direct Control Events.
    protected void Page_Load(object sender, EventArgs e)
    {
        //NB: VERY IMPORTANT!!!!
        //    Don't remove this 'if' statement, the AND function of Content Module
        //    doesn't work if this is removed. DO NOT MOVE THIS CODE.
        if (!IsPostBack)
        {
            if (!this.IsPostBack)
            {
                // Created with this page, and used only to lock the "ActionPlanScheduling" key
                // list.
                ContentModule content = new ContentModule(this, "");

                content.LockSelectedKeysList("ActionPlanScheduling");
            }

            // Runs only on the first request, so the three items are not added again on postbacks.
            LabelChoices();
        }

    }

    private void LabelChoices()
    {
        EntrySelectionChoice.Items.Add(new ListItem(
                Resources.Employee.GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_CURRENT_ENTRY,
                Choices.CurrentEntry));
        
        EntrySelectionChoice.Items.Add(new ListItem(
                Resources.Employee.GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_SELECTED,
                Choices.SelectedEntries));

        EntrySelectionChoice.Items.Add(new ListItem(
                Resources.Employee.GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_PAGES,
                Choices.AllEntries));


        // Must follow the three Add calls, because it only touches items already in the list.
        AssignItemsClickEvent();

        // Index 0 is the "current entry" item, since it was added first.
        EntrySelectionChoice.SelectedIndex = 0;
    }

    private void AssignItemsClickEvent()
    {
        foreach (ListItem li in EntrySelectionChoice.Items)
        {
            // Each rendered item calls the client-side assignValue with the clicked element.
            li.Attributes.Add("onclick", "assignValue(this)");
        }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        pageTitle.Text = Resources.Employee.GEN_ACTION_PLAN_ENTRY_SELECTION_PAGE_TITLE;
        OKButton.Text = Resources.Employee.GEN_DIALOG_OK;
        CancelButton.Text = Resources.Employee.GEN_DIALOG_CANCEL;
        TitleLabel.Text = Resources.Employee.GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_TITLE_LABEL;
        ListLabel.Text = Resources.Employee.GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_LIST_LABEL;
    }

    #endregion // Control Events
}

/// <summary>
/// These strings become the list item values that the client-side script sees.
/// </summary>
internal class Choices
{
    public const string CurrentEntry = "1";
    public const string SelectedEntries = "2";
    public const string AllEntries = "3";
}
