/*
 * Sets the page theme during pre-initialization and fills the page's captions, button texts,
 * validation headers, list items and grid column headers with localized text. Nearly every string
 * comes from m_StrResMgr.GetString(-1, key). Many controls exist in two copies, such as Button and
 * Button2 or lblX and lblX_EV, and each copy is given the same key on its own line.
 * SetInterfaceStrings reads many control fields and writes the ADD_NEW_VALUE_LINK field, so it
 * only works once the controls exist, and code that reads ADD_NEW_VALUE_LINK sees this markup only
 * after the method has run.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Caching;
using System.Data;
using Valraria;
using Valraria.Data;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Serialization;

public partial class Content_Preferences : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// ASP.NET accepts a change to Page.Theme only up to the PreInit stage, and a later assignment
    /// throws InvalidOperationException. The override is therefore the latest point where the theme
    /// can be fixed.
    /// </summary>
    protected override void OnPreInit(EventArgs e)
    {
        // The theme name is hard-coded, so it replaces any theme set in configuration for this
        // page.
        base.Theme = "Original";
        // The base call comes after the assignment. The base raises PreInit, so any PreInit
        // handlers run with "Original" already in place and can still replace it.
        base.OnPreInit(e);
    }

    /// <summary>
    /// Applies localized text to the controls. It assigns each string as it gets it and does no
    /// checks, so a key that is missing from the resource store shows whatever GetString returns
    /// for it. Only the HTML line-break Replace calls, the appended "&lt;br /&gt;" tags, the "
    /// &lt;&lt;" suffix, the trailing space on one form header and the literal brackets in
    /// ADD_NEW_VALUE_LINK change the returned text.
    /// </summary>
    private void SetInterfaceStrings()
    {
        // The resource text is wrapped in markup: the span carries the NewItemLink CSS class, and
        // &lt;&lt; and &gt;&gt; render as literal angle brackets. For a resource text of "Add new
        // value", the page shows "<< Add new value... >>". The brackets and the ellipsis are not
        // localized.
        ADD_NEW_VALUE_LINK = "<span class=NewItemLink>&lt;&lt; " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD_NEW_VALUE") + "... &gt;&gt;</span>";
        // The section title is the first string set. The remaining lines follow the page's blocks
        // in order: address-book categories, case fields and options, opportunity categories, key
        // fields, system fields, locations and resources, e-mail, user groups and time settings.
        SectionTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TITLE");
        DeleteAbCategoryButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteAbNoItemSelected.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteAbCategoryYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteAbCategoryNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        // The second delete toolbar repeats the four keys of the first one. A key change has to be
        // made on both sets of lines, or the two toolbars will show different text.
        DeleteAbCategoryButton2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteAbNoItemSelected2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteAbCategoryYesButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteAbCategoryNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        // The edit form header uses the generic "modify" button key instead of a key of its own.
        // The case-field, opportunity, system-field and location headers do the same.
        ABCategoryFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        ABCategorySubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        ABCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        Label3.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ITEM");
        AbCategoryRequired.Text = m_StrResMgr.GetString(-1, "GEN_PREF_REQUIRE");
        Label4.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CREATOR");
        Label5.Text = m_StrResMgr.GetString(-1, "GEN_PREF_REQ_BY");
        ABCategoryHidden.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SET_TO_HIDDEN");
        // HeaderText is the caption a validation summary shows above its list of errors. Every
        // form on the page shares the same "error when saving" key for it.
        AbFormValidator.HeaderText = m_StrResMgr.GetString(-1, "GEN_PREF_ERROR_WHEN_SAVING");
        Label16.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FLD_WITH_CUSTOMIZABLE_VAL");
        DeleteCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteCSNoItemSelected.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        // The resource string holds the line break escaped as "&lt;br/&gt;", and Replace turns it
        // into a real tag so Label.Text renders a line break. Only that exact spelling matches. A
        // break written as "&lt;br /&gt;", with a space, stays as visible text.
        Label10.Text = m_StrResMgr.GetString(-1, "MSG_PREF_UDF_DEL_CONFIRM").Replace("&lt;br/&gt;", "<br />");
        DeleteCSFieldYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteCSFieldNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        DeleteCSFieldButton2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteCSNoItemSelected2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        // This is the second confirmation label. It repeats both the key and the "&lt;br/&gt;"
        // Replace of Label10, so a change to how breaks are unescaped must be made in both places.
        Label102.Text = m_StrResMgr.GetString(-1, "MSG_PREF_UDF_DEL_CONFIRM").Replace("&lt;br/&gt;", "<br />");
        DeleteCSFieldYesButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteCSFieldNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        // Unlike the other GEN_BTN_MODIFY headers, this one gets a trailing space. Its rendered
        // text is therefore one character longer than theirs.
        CSFieldFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY") + " ";
        SubmitCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        CancelCSFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        Label13.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ITEM");
        Label14.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CREATOR");
        Label15.Text = m_StrResMgr.GetString(-1, "GEN_PREF_REQ_BY");
        CSFormValidator.HeaderText = m_StrResMgr.GetString(-1, "GEN_PREF_ERROR_WHEN_SAVING");
        lblViewOptions.Text = m_StrResMgr.GetString(-1, "GEN_PREF_VIEW_OPTIONS");
        EditCSOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_MODIFY_OPTION");
        SubmitCSOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        CancelCSOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        Label11_1.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEFAULT_VAL");
        CaseResponseTimeLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEFAULT_CASE_RESPONSE_TIME");
        CaseStatusLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEFAULT_CASE_STATUS");
        Label11.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ACTION");
        CaseOptionsValidationSummary.HeaderText = m_StrResMgr.GetString(-1, "GEN_PREF_ERROR_WHEN_SAVING");
        lblSelUserForCaseMonitor.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SEL_USER_CASE_MONITOR");
        // The edit-mode button and the caption above it use the same key, so both show identical
        // text.
        SwitchToEditModeButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SEL_USER_CASE_MONITOR");
        MonitoringSaveButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        MonitoringCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        MonitoringCandidateYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        MonitoringCandidateNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        Label1.Text = m_StrResMgr.GetString(-1, "GEN_PREF_AVAILABLE_USER");
        lblSelUser.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SELECTED_USER");
        SwitchToEditModeButton2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SEL_USER_CASE_MONITOR");
        MonitoringSaveButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        MonitoringCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        lblFldWithCustomizableVal.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FLD_WITH_CUSTOMIZABLE_VAL");
        DeleteOppCategoryButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteOppNoItemSelected.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteOppCategoryYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteOppCategoryNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        DeleteOppCategoryButton2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteOppNoItemSelected2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteOppCategoryYesButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteOppCategoryNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        OppCategoryFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        OppCategorySubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        OppCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        OppCategoryValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ITEM");
        Label2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CREATOR");
        Label6.Text = m_StrResMgr.GetString(-1, "GEN_PREF_REQ_BY");
        Label7.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TYPE");
        Label8.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FROM");
        Label9.Text = m_StrResMgr.GetString(-1, "GEN_PREF_TO");
        OppFormValidator.HeaderText = m_StrResMgr.GetString(-1, "GEN_PREF_ERROR_WHEN_SAVING");
        // The add buttons use GEN_BTN_ADD1, while the delete button uses GEN_BTN_DEL. The keys
        // must match the resource names exactly as spelled here.
        KeyFieldsAddButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD1");
        KeyFieldsDeleteButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_DEL");
        KeyFieldsDeleteConfirmButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        KeyFieldsDeleteCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        KeyFieldsAddButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_ADD1");
        KeyFieldsDeleteButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_DEL");
        KeyFieldsDeleteConfirmButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        KeyFieldsDeleteCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        KeyFieldsFormHeaderTextLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_MODIFY_KEY_FLD");
        KeyFieldsSaveButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        KeyFieldsCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        KFListValidationSummary.HeaderText = m_StrResMgr.GetString(-1, "GEN_PREF_ERROR_WHEN_SAVING");
        ListNameLable.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LIST_NAME");
        // The " <<" suffix is a fixed literal appended after the resource text, so it is the same
        // in every language.
        KFDetailsButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DETAILS") + " <<";
        DescriptionLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DESCRIPTION");
        CreatorLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CREATOR");
        OwnerLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_OWNER");
        RequestedByLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_REQ_BY");
        LastModifiedLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LAST_MODIFIED_BY");
        MoveKFUp.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEUP");
        MoveKFDown.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVEDOWN");
        // The system-field block uses a separate heading key, GEN_PREF_SYS_FLD1. The delete,
        // confirm and form strings that follow reuse the same keys as the other blocks.
        Label12.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SYS_FLD1");
        DeleteSysFieldButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteSysFieldNoItemSelected.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteSysFieldYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteSysFieldNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        DeleteSysFieldButton2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteSysFieldNoItemSelected2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteSysFieldYesButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteSysFieldNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        SystemFieldFormLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        SystemFieldSubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        SystemFieldCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        SystemFieldValueLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ITEM");
        SystemFieldCreatorLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_CREATOR");
        SystemFieldRequestedByLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_REQ_BY");
        SystemFieldHidden.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SET_TO_HIDDEN");
        SystemFieldFullAccessLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FULL_ACCESS");
        SystemFieldReadAccessLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_READ_ACCESS");
        Label17.Text = m_StrResMgr.GetString(-1, "GEN_PREF_LOCATION_RESOURCE");
        DeleteLocResButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteLocResNoItemSelected.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        DeleteLocResYesButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteLocResNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        DeleteLocResButton2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_SEL_ITEMS");
        DeleteLocResNoItemSelected2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_NO_ITEM_SEL");
        // The appended "<br />" puts a line break after the confirmation text. Label.Text is
        // written out without HTML encoding, so the tag renders as a break and not as visible
        // text.
        DeleteLocResConfirmLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_ITEM_CONFIRM") + "<br />";
        DeleteLocResYesButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_YES");
        DeleteLocResNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
        ItemLabel.Text = m_StrResMgr.GetString(-1, "GEN_BTN_MODIFY");
        SubmitLocationButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        CancelLocationButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        // The first copy of the location confirmation gets the same appended break as its second
        // copy. The two system-field confirmation labels set next are handled the same way.
        DeleteLocResConfirmLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_ITEM_CONFIRM") + "<br />";
        DeleteSysFieldConfirmLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_ITEM_CONFIRM") + "<br />";
        DeleteSysFieldConfirmLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DEL_ITEM_CONFIRM") + "<br />";
        // These opportunity-category messages use the same "&lt;br/&gt;" unescaping as the
        // case-field confirmation. Each message is set twice, once for each copy of the delete
        // controls.
        DeleteOppCategoryWarningLabel2.Text = m_StrResMgr.GetString(-1, "MSG_PREF_REASON_MAY_NOT_DEL").Replace("&lt;br/&gt;", "<br />");
        DeleteOppCategorySystemStageWarningLabel2.Text = m_StrResMgr.GetString(-1, "MSG_PREF_STAGE_MAY_NOT_DEL").Replace("&lt;br/&gt;", "<br />");
        DeleteOppCategoryConfirmLabel2.Text = m_StrResMgr.GetString(-1, "MSG_PREF_DEL_STAGE_RATING_REASON_CONFIRM");
        DeleteOppCategoryConfirmLabel.Text = m_StrResMgr.GetString(-1, "MSG_PREF_DEL_STAGE_RATING_REASON_CONFIRM");
        DeleteOppCategorySystemStageWarningLabel.Text = m_StrResMgr.GetString(-1, "MSG_PREF_STAGE_MAY_NOT_DEL").Replace("&lt;br/&gt;", "<br />");
        DeleteOppCategoryWarningLabel.Text = m_StrResMgr.GetString(-1, "MSG_PREF_REASON_MAY_NOT_DEL").Replace("&lt;br/&gt;", "<br />");
        SelectAllMonitButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SEL_ALL");
        // InnerText HTML-encodes what it is given, so any markup inside this resource string shows
        // up as literal characters. The key is spelled GEN_PREF_CATEOGRIES, and the resource entry
        // has to use that exact spelling.
        lblCategory.InnerText = m_StrResMgr.GetString(-1, "GEN_PREF_CATEOGRIES");
        Label18.Text = m_StrResMgr.GetString(-1, "GEN_PREF_SECURITY");
        lblAssociatedCategoryItems.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ASSO_ITEM");
        // The menu items are addressed by position. The markup must declare at least three items
        // in this order, or the indexer throws ArgumentOutOfRangeException. Only the Text of each
        // item is replaced, and the item values stay as declared.
        CSSelectMenu.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB_FLD");
        CSSelectMenu.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB_OPTION");
        CSSelectMenu.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_PREF_TAB_MONITOR");
        // These two action options and the three status-availability items below are also set by
        // index. Reordering the items in the markup makes them show the wrong text.
        CaseActionsOptionsList.Items[0].Text = m_StrResMgr.GetString(-1, "MSG_PREF_NOT_ALLOW_STATUS_CHANGE");
        CaseActionsOptionsList.Items[1].Text = m_StrResMgr.GetString(-1, "MSG_PREF_NOT_ALLOW_ASSIGN_CHANGE");
        CSFieldStatusAvailability.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_PREF_AVAIL_ASSIGN");
        CSFieldStatusAvailability.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_PREF_AVAIL_ESCALATE");
        CSFieldStatusAvailability.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_PREF_AVAIL_RESOLVE");
        DeselectAllMonitButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_DESEL_ALL");
        // Only columns 2 to 4 get localized headers, and columns 0 and 1 keep whatever their
        // markup declares. Inserting or moving a column in the markup shifts which header each key
        // lands on.
        KeyFieldsGridView.Columns[2].HeaderText = m_StrResMgr.GetString(-1, "GEN_UDF_NAME");
        KeyFieldsGridView.Columns[3].HeaderText = m_StrResMgr.GetString(-1, "GEN_UDF_REQ_BY");
        KeyFieldsGridView.Columns[4].HeaderText = m_StrResMgr.GetString(-1, "GEN_PREF_OWNER1");
        tcAssignNum.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ASSIGN_NUM");
        tcAssignedFld.Text = m_StrResMgr.GetString(-1, "GEN_PREF_ASSIGNED_FLD");
        // This is another InnerText assignment, so its resource text is HTML-encoded when it is
        // rendered.
        lblAvailKeyFldLst.InnerText = m_StrResMgr.GetString(-1, "GEN_PREF_AVAIL_KEY_FLD");
        // This header gets fixed HTML markup instead of a resource string, so it holds no
        // localized text.
        EmailFormHeaderLabel.Text = "&nbsp";
        ModifyEmailServerButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_MODIFY_OPTION");
        SubmitEmailServerButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        CancelEmailServerButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        // The e-mail block sets display labels and their second copies in pairs. In the second
        // copies, some settings are checkboxes whose Text carries the caption.
        IMAPHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_HEADER");
        SMTPHeader.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SMTP_HEADER");
        IMAPHeader2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_HEADER");
        SMTPHeader2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SMTP_HEADER");
        IMAPServerLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_SERVER");
        SMTPServerLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SMTP_SERVER");
        IMAPServerLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_SERVER");
        SMTPServerLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SMTP_SERVER");
        AuthenticationRequiredLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_AUTHENTICATION_REQUIRED");
        // The read-only display uses a Label and the second copy uses a CheckBox. Both take the
        // same key, so the caption reads the same in both.
        AuthenticationRequiredCheckBox2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_AUTHENTICATION_REQUIRED");
        ImapSmtpCredentialsTheSameLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAPSMTPCREDENTIALSTHESAME");
        ImapSmtpCredentialsTheSameCheckBox2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAPSMTPCREDENTIALSTHESAME");
        ValidateRecipientAddressesLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_VALIDATEADDRESSESBEFORESENDING");
        ValidateRecipientAddressesCheckBox2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_VALIDATEADDRESSESBEFORESENDING");
        IMAPEncryptionPromptLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_ENCRYPTION");
        IMAPEncryptionPromptLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_ENCRYPTION");
        SMTPEncryptionPromptLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_ENCRYPTION");
        SMTPEncryptionPromptLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_IMAP_ENCRYPTION");
        // Each port caption appears as a general server-port label and as an IMAP-specific one,
        // and each has its own key.
        ServerPortLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_PORT");
        ServerPortLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_PORT");
        IMAPServerPortLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_PORT_IMAP");
        IMAPServerPortLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_PORT_IMAP");
        // The sent-items and deleted-items folder captions are also set for both copies.
        IMAPServerSentItemsFolderLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_SENT_ITEMS_FOLDER");
        IMAPServerSentItemsFolderLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_SENT_ITEMS_FOLDER");
        IMAPServerDeletedItemsFolderLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_DELETED_ITEMS_FOLDER");
        IMAPServerDeletedItemsFolderLabel2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_SERVER_DELETED_ITEMS_FOLDER");
        // The user-group option follows the same pattern: a display label, a CheckBox caption in
        // the second copy, and modify, save and cancel buttons.
        ShowOnlyMemberUsersLabel.Text = m_StrResMgr.GetString(-1, "GEN_PREF_USER_GROUP_OPTIONS_SHOW_ONLY_MEMBERS");
        ShowOnlyMemberUsersCheckBox2.Text = m_StrResMgr.GetString(-1, "GEN_PREF_USER_GROUP_OPTIONS_SHOW_ONLY_MEMBERS");
        ModifyUserGroupOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_PREF_MODIFY_OPTION");
        SubmitUserGroupOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        CancelUserGroupOptionsButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        // This header is the one caption here read from the generated global resource class,
        // Resources.RenvaZa, and not from m_StrResMgr. The generated class resolves it for the
        // current UI culture, so its text comes from a different store than every other string set
        // here.
        UserGroupOptionsFormHeaderLabel.Text = Resources.RenvaZa.GEN_PREF_USERGROUPOPTIONS;
        // The time options use keys with the FLD_ prefix. Each link button gets the short action
        // text, and the label beside it gets the matching _DESC description.
        lblTMOptions.Text = m_StrResMgr.GetString(-1, "FLD_PREF_TM_TITLE");
        lblUseDST.Text = m_StrResMgr.GetString(-1, "FLD_PREF_TM_USE_DST");
        lnbApplyDST.Text = m_StrResMgr.GetString(-1, "FLD_PREF_TM_APPLY_DST");
        lblApplyDST.Text = m_StrResMgr.GetString(-1, "FLD_PREF_TM_APPLY_DST_DESC");
        lnbApplySDT.Text = m_StrResMgr.GetString(-1, "FLD_PREF_TM_APPLY_SDT");
        lblApplySDT.Text = m_StrResMgr.GetString(-1, "FLD_PREF_TM_APPLY_SDT_DESC");
        // The _EV controls repeat the same six keys as the controls above them, so both renderings
        // of the time options show identical text. A change to a key here has to be mirrored on
        // the line above.
        lblTMOptions_EV.Text = m_StrResMgr.GetString(-1, "FLD_PREF_TM_TITLE");
        lblUseDST_EV.Text = m_StrResMgr.GetString(-1, "FLD_PREF_TM_USE_DST");
        lnbApplyDST_EV.Text = m_StrResMgr.GetString(-1, "FLD_PREF_TM_APPLY_DST");
        lblApplyDST_EV.Text = m_StrResMgr.GetString(-1, "FLD_PREF_TM_APPLY_DST_DESC");
        lnbApplySDT_EV.Text = m_StrResMgr.GetString(-1, "FLD_PREF_TM_APPLY_SDT");
        // This is the last assignment. After it returns, every control the method touches holds
        // its localized text for this request.
        lblApplySDT_EV.Text = m_StrResMgr.GetString(-1, "FLD_PREF_TM_APPLY_SDT_DESC");
    }
}
