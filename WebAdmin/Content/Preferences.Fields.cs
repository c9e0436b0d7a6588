/*
 * Declares the server controls and Session key constants that the rest of the Content_Preferences
 * partial class uses to run an administration preferences page. The page is divided into sections:
 * address book categories, customer service fields, options and monitoring, opportunity
 * categories, key field lists, system fields and locations/resources, and email server and user
 * group options. Most list sections pair a tree or grid with a MultiView that swaps a delete
 * button for a yes/no confirmation, plus an UpdatePanel form for adding or editing an entry. The
 * string constants name Session slots through which these sections pass dictionaries and view
 * state across postbacks, and the class implements IRequiresSessionState so ASP.NET gives each
 * request read/write Session access. Each protected field is expected to be filled from the markup
 * control with the same ID, so renaming one side without the other leaves the field null.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RenvaZa;
using System.Web.Services;
using System.Collections.Generic;
using Valraria.Web.UI;

public partial class Content_Preferences : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    // Constants for string splitting. Space not necessary there for the nodes checked -set.
    private const char CODEKEYPAIRSEPARATOR = ',';
    /// <summary>
    /// Checked-node lists are joined with this character and split back with String.Split, which
    /// does not trim, so "12|15" yields "12" and "15" while "12| 15" yields "12" and " 15" with a
    /// leading space; the code/key pairs split on the comma above in the same way, so neither part
    /// may itself contain its separator.
    /// </summary>
    private const char CHECKEDNODESSEPARATOR = '|';

    // Stored in Session for communication between controls and this page.
    // Keys of optional fields on Address Book as Dictionary(Of OptionalFieldCode, Key)
    // (Code in a format of LocalizedControlName),
    // Keys of selected optional CaseStatuses and CaseResollutions as
    // Dictionary(Of Constants.CaseStatusCodes or Constants.CaseResollutionCodes, Key)
    private const string ABCategoriesSessionVarID = "ABCategoriesStorage";
    /// <summary>
    /// Session is shared by every page a user opens, so each key string here must be unique across
    /// the application; two sections or pages reusing one string would read and overwrite the same
    /// stored dictionary.
    /// </summary>
    private const string OppPreferencesSessionVarID = "OpportunityPrefsStorage";
    /// <summary>
    /// Whatever is read from this slot must be cast back to the same dictionary type that was
    /// written; an explicit cast to any other type throws InvalidCastException at run time.
    /// </summary>
    private const string CSPreferencesSessionVarID = "CSPrefsStorage";
    /// <summary>
    /// The text of this key is the same as the constant's own name; it is a separate Session slot
    /// from CSPrefsStorage, so the two hold independent values at the same time.
    /// </summary>
    private const string CSPreferencesStatusNodeCode = "CSPreferencesStatusNodeCode";
    // Keys of selected monitoring users as Dictionary(Of UserID, UserKey)
    private const string MonitoringSelectedUsersSessionID = "__MonitoringSelectedUsersSessionID";
    // The candidates for the selection. Dictionary(Of UserID, UserKey) Used in the Modify - view.
    private const string MonitoringAvailableUsersSessionID = "__MonitoringAvailableUsersSessionID";

    // Stored in Session for communication between controls and this page.
    // System fields' localized names in current culture string -> int(FieldCode)
    private const string SystemFieldsSessionVarID = "SystemFieldsStorage";
    // Hidden location resources storage
    private const string LocResSessionVarID = "LocResSessionVarID";
    // Stored in Session for communication between controls and this page.
    // KeyFieldsDescription as string, Owner as string, RequestedBy as string,
    // Creator as string, LastModified as string
    private const string KeyFieldsSessionVarID = "KeyFieldsStorage";
    /// <summary>
    /// Like the monitoring keys, this key text begins with two underscores; the prefix is part of
    /// the key, so reading the slot with the string retyped without it would find nothing.
    /// </summary>
    private const string KFDetailsVisibleStateSessionId = "__KFDetailsVisibleState";
    /// <summary>
    /// A value stored here is a position, not a key, so after entries are added, deleted or
    /// reordered the same number can point at a different entry, or past the end of a shorter list.
    /// </summary>
    private const string KFSelectedKFIndexSessionId = "__KFSelectedKFIndexSessionId";


    /// <summary>
    /// ASP.NET AJAX needs exactly one ScriptManager on the page for the UpdatePanel and
    /// UpdateProgress controls below to do partial-page postbacks; an UpdatePanel with no
    /// ScriptManager throws when the page is built.
    /// </summary>
    protected System.Web.UI.ScriptManager ScrManager;
    /// <summary>
    /// A PlaceHolder renders no markup of its own, only the controls in its Controls collection, so
    /// it serves as an insertion point for controls added at run time.
    /// </summary>
    protected System.Web.UI.WebControls.PlaceHolder ScriptPlaceHolder;
    // The hidden field is used to store the currently selected node path on the Fields-view in a postback
    // to select the node again after reloading the tree.
    protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentSelectedTreeNodeValuePath;
    /// <summary>
    /// These header fields are declared once for the whole page rather than per section, so there
    /// is a single title image and one title/subtitle pair for every section.
    /// </summary>
    protected System.Web.UI.WebControls.Image SectionImage;
    protected System.Web.UI.WebControls.Label SectionTitle;
    protected System.Web.UI.WebControls.Label SectionSubTitle;
    /// <summary>
    /// With UpdateMode set to Conditional, changes made to the title controls during another
    /// panel's postback reach the browser only if this panel is refreshed too; with the default
    /// Always it is re-rendered on every partial postback.
    /// </summary>
    protected System.Web.UI.UpdatePanel TitlePanel;
    protected System.Web.UI.WebControls.Table HomePageTable;
    /// <summary>
    /// Like every View field here, this View renders only while it is the active View of its parent
    /// MultiView; its child controls still exist but produce no markup otherwise.
    /// </summary>
    protected System.Web.UI.WebControls.View HomePage;

    //Address Book
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblCategory;
    /// <summary>
    /// The address book delete controls come in two states, the delete button with a no-selection
    /// label and a confirmation label with Yes and No buttons, each held in its own View.
    /// </summary>
    protected Valraria.Web.UI.ImageLinkButton DeleteAbCategoryButton;
    protected System.Web.UI.WebControls.Label DeleteAbNoItemSelected;
    protected System.Web.UI.WebControls.View DeleteAbCategoryView;
    protected System.Web.UI.WebControls.Label DeleteAbCategoryConfirmLabel;
    protected Valraria.Web.UI.ImageLinkButton DeleteAbCategoryYesButton;
    protected Valraria.Web.UI.ImageLinkButton DeleteAbCategoryNoButton;
    protected System.Web.UI.WebControls.View DeleteAbCategoryConfirmView;
    /// <summary>
    /// A MultiView renders only its active View, so setting ActiveViewIndex or calling
    /// SetActiveView is what moves between DeleteAbCategoryView and DeleteAbCategoryConfirmView; an
    /// index of -1 shows neither.
    /// </summary>
    protected System.Web.UI.WebControls.MultiView DeleteABCategoryMultiView;
    /// <summary>
    /// A TreeView node's ValuePath joins the Value of each ancestor with the tree's PathSeparator,
    /// a slash by default, so child 12 under a root valued Root gives "Root/12", the kind of string
    /// CurrentSelectedTreeNodeValuePath is named for.
    /// </summary>
    protected System.Web.UI.WebControls.TreeView ABCategoriesTreeView;
    /// <summary>
    /// A second, parallel set of delete controls with the suffix 2; it has its own MultiView and
    /// Views, so its active state is switched separately from the first set.
    /// </summary>
    protected Valraria.Web.UI.ImageLinkButton DeleteAbCategoryButton2;
    protected System.Web.UI.WebControls.Label DeleteAbNoItemSelected2;
    protected System.Web.UI.WebControls.View DeleteAbCategoryView2;
    protected System.Web.UI.WebControls.Label DeleteAbCategoryConfirmLabel2;
    protected Valraria.Web.UI.ImageLinkButton DeleteAbCategoryYesButton2;
    protected Valraria.Web.UI.ImageLinkButton DeleteAbCategoryNoButton2;
    protected System.Web.UI.WebControls.View DeleteAbCategoryConfirmView2;
    protected System.Web.UI.WebControls.MultiView DeleteABCategoryMultiView2;
    protected System.Web.UI.WebControls.Panel MainAddressBookPanel;
    protected System.Web.UI.UpdatePanel MainAddressBookForm;
    protected System.Web.UI.WebControls.Label ABCategoryFormLabel;
    /// <summary>
    /// A plain Label rather than a validator, so a duplicate category is not rejected by page
    /// validation; the label only shows whatever text and visibility code gives it.
    /// </summary>
    protected System.Web.UI.WebControls.Label AbCatDupeWarningLabel;
    protected Valraria.Web.UI.ImageLinkButton ABCategorySubmitButton;
    protected Valraria.Web.UI.ImageLinkButton ABCategoryCancelButton;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.TableCell TableCell27;
    /// <summary>
    /// AbCategoryRequired fails when this box is empty or only whitespace, because
    /// RequiredFieldValidator trims the entered text before comparing it with its InitialValue.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox ABCategoryValue;
    protected System.Web.UI.WebControls.TableCell TableCell28;
    protected System.Web.UI.WebControls.RequiredFieldValidator AbCategoryRequired;
    protected System.Web.UI.WebControls.TableRow TableRow8;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.TableCell TableCell29;
    /// <summary>
    /// Creator and requested-by are DropDownLists, so exactly one item is selected whenever the
    /// list has any items; the first item is selected unless code picks another.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList ABCategoryCreator;
    protected System.Web.UI.WebControls.TableCell TableCell30;
    protected System.Web.UI.WebControls.TableRow TableRow9;
    protected System.Web.UI.WebControls.Label Label5;
    protected System.Web.UI.WebControls.TableCell TableCell31;
    protected System.Web.UI.WebControls.DropDownList ABCategoryRequestedBy;
    protected System.Web.UI.WebControls.TableCell TableCell32;
    protected System.Web.UI.WebControls.TableRow TableRow10;
    /// <summary>
    /// A CheckBox's Checked state is read from the form post; an unchecked box sends no value,
    /// which ASP.NET reads as false.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox ABCategoryHidden;
    /// <summary>
    /// A ValidationSummary lists the ErrorMessage of every failed validator in its ValidationGroup
    /// in one place; validators with no group are matched by a summary with no group.
    /// </summary>
    protected System.Web.UI.WebControls.ValidationSummary AbFormValidator;
    protected System.Web.UI.WebControls.Table Table4;
    protected System.Web.UI.WebControls.Panel ABCategoryPanel;
    /// <summary>
    /// This form panel is separate from MainAddressBookForm, so the category form and the main tree
    /// region can be refreshed independently on partial postbacks.
    /// </summary>
    protected System.Web.UI.UpdatePanel ABCategoryForm;
    protected System.Web.UI.WebControls.View AddressBookView;
    //Customer Service
    protected System.Web.UI.WebControls.Menu CSSelectMenu;
    protected System.Web.UI.WebControls.Label Label16;
    /// <summary>
    /// Customer service fields use the same delete pattern as the address book:
    /// DeleteCSFieldMultiView switches between DeleteCSFieldView and DeleteCSFieldConfirmView, and
    /// the suffixed set repeats it with its own MultiView.
    /// </summary>
    protected Valraria.Web.UI.ImageLinkButton DeleteCSFieldButton;
    protected System.Web.UI.WebControls.Label DeleteCSNoItemSelected;
    protected System.Web.UI.WebControls.View DeleteCSFieldView;
    protected System.Web.UI.WebControls.Label Label10;
    protected Valraria.Web.UI.ImageLinkButton DeleteCSFieldYesButton;
    protected Valraria.Web.UI.ImageLinkButton DeleteCSFieldNoButton;
    protected System.Web.UI.WebControls.View DeleteCSFieldConfirmView;
    protected System.Web.UI.WebControls.MultiView DeleteCSFieldMultiView;
    protected System.Web.UI.WebControls.TreeView CSFieldsTreeView;
    protected Valraria.Web.UI.ImageLinkButton DeleteCSFieldButton2;
    protected System.Web.UI.WebControls.Label DeleteCSNoItemSelected2;
    protected System.Web.UI.WebControls.View DeleteCSFieldView2;
    protected System.Web.UI.WebControls.Label Label102;
    protected Valraria.Web.UI.ImageLinkButton DeleteCSFieldYesButton2;
    protected Valraria.Web.UI.ImageLinkButton DeleteCSFieldNoButton2;
    protected System.Web.UI.WebControls.View DeleteCSFieldConfirmView2;
    protected System.Web.UI.WebControls.MultiView DeleteCSFieldMultiView2;
    protected System.Web.UI.WebControls.Panel MainCSFieldsPanel;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.Label CSFieldFormLabel;
    protected System.Web.UI.WebControls.Label CSDupeWarningLabel;
    protected Valraria.Web.UI.ImageLinkButton SubmitCSFieldButton;
    protected Valraria.Web.UI.ImageLinkButton CancelCSFieldButton;
    protected System.Web.UI.WebControls.Label Label13;
    protected System.Web.UI.WebControls.TableCell TableCell55;
    protected System.Web.UI.WebControls.TextBox CSFieldValue;
    /// <summary>
    /// Like AbCategoryRequired, this validator rejects an empty or whitespace-only CSFieldValue,
    /// since the value is trimmed before the check.
    /// </summary>
    protected System.Web.UI.WebControls.RequiredFieldValidator CSFieldRequired;
    protected System.Web.UI.WebControls.TableCell TableCell56;
    protected System.Web.UI.WebControls.TableRow TableRow17;
    protected System.Web.UI.WebControls.TableCell TableCell61;
    /// <summary>
    /// A CheckBoxList allows any number of its items to be checked, so status availability is a set
    /// of values rather than one; each item's Selected flag has to be read in turn.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBoxList CSFieldStatusAvailability;
    protected System.Web.UI.WebControls.TableCell TableRowStatusCell;
    /// <summary>
    /// TableRowStatus and TableRowStatusCell are declared as fields, so code can set Visible on the
    /// whole row; a row that is not visible renders none of its contents.
    /// </summary>
    protected System.Web.UI.WebControls.TableRow TableRowStatus;
    protected System.Web.UI.WebControls.Label Label14;
    protected System.Web.UI.WebControls.TableCell TableCell57;
    protected System.Web.UI.WebControls.DropDownList CSFieldCreator;
    protected System.Web.UI.WebControls.TableCell TableCell58;
    protected System.Web.UI.WebControls.TableRow TableRow18;
    protected System.Web.UI.WebControls.Label Label15;
    protected System.Web.UI.WebControls.TableCell TableCell59;
    protected System.Web.UI.WebControls.DropDownList CSFieldRequestedBy;
    protected System.Web.UI.WebControls.TableCell TableCell60;
    protected System.Web.UI.WebControls.TableRow TableRow19;
    protected System.Web.UI.WebControls.ValidationSummary CSFormValidator;
    protected System.Web.UI.WebControls.Table Table8;
    protected System.Web.UI.WebControls.Panel CSFieldFormPanel;
    protected System.Web.UI.UpdatePanel UpdatePanel2;
    protected System.Web.UI.WebControls.View FieldsView;
    protected System.Web.UI.WebControls.Label lblViewOptions;
    protected Valraria.Web.UI.ImageLinkButton EditCSOptionsButton;
    protected Valraria.Web.UI.ImageLinkButton SubmitCSOptionsButton;
    protected Valraria.Web.UI.ImageLinkButton CancelCSOptionsButton;
    protected System.Web.UI.WebControls.Label Label11_1;
    protected System.Web.UI.WebControls.Label CaseResponseTimeLabel;
    /// <summary>
    /// CaseResponseTimeComparer is a RangeValidator, which treats an empty box as valid, so
    /// CaseResponseTimeRequired is what rejects a blank entry; together they accept only non-empty
    /// text inside the range and type set on the range validator.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox CaseResponseTimeText;
    protected System.Web.UI.WebControls.DropDownList CaseResponseTimeDropDownList;
    protected System.Web.UI.WebControls.RangeValidator CaseResponseTimeComparer;
    protected System.Web.UI.WebControls.RequiredFieldValidator CaseResponseTimeRequired;
    protected System.Web.UI.WebControls.Label CaseStatusLabel;
    protected System.Web.UI.WebControls.TableCell TableCell48;
    protected System.Web.UI.WebControls.DropDownList CaseStatusDropDownList;
    protected System.Web.UI.WebControls.TableCell TableCell49;
    protected System.Web.UI.WebControls.TableRow TableRow13;
    protected System.Web.UI.WebControls.TableCell TableCell50;
    protected System.Web.UI.WebControls.TableRow TableRow14;
    protected System.Web.UI.WebControls.Label Label11;
    protected System.Web.UI.WebControls.TableCell TableCell51;
    protected System.Web.UI.WebControls.TableRow TableRow15;
    /// <summary>
    /// CaseActionsOptionsList is a CheckBoxList, so any combination of its options can be on at
    /// once.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBoxList CaseActionsOptionsList;
    protected System.Web.UI.WebControls.TableCell TableCell34;
    protected System.Web.UI.WebControls.TableRow TableRow21;
    protected System.Web.UI.WebControls.TableCell TableCell35;
    protected System.Web.UI.WebControls.TableRow TableRow22;
    protected System.Web.UI.WebControls.ValidationSummary CaseOptionsValidationSummary;
    protected System.Web.UI.WebControls.Table CSOptionsTable;
    protected System.Web.UI.UpdatePanel CSOptionsUpdatePanel;
    protected System.Web.UI.WebControls.View OptionsView;
    protected System.Web.UI.WebControls.Label lblSelUserForCaseMonitor;
    protected Valraria.Web.UI.ImageLinkButton SwitchToEditModeButton;
    protected System.Web.UI.WebControls.View MonitoringActionsViewModeView;
    protected Valraria.Web.UI.ImageLinkButton MonitoringSaveButton;
    protected Valraria.Web.UI.ImageLinkButton MonitoringCancelButton;
    protected System.Web.UI.WebControls.View MonitoringActionsEditModeView;
    protected System.Web.UI.WebControls.Label CandidateConfirmMessageLabel;
    protected Valraria.Web.UI.ImageLinkButton MonitoringCandidateYesButton;
    protected Valraria.Web.UI.ImageLinkButton MonitoringCandidateNoButton;
    protected System.Web.UI.WebControls.View MonitoringActionsCandidateModeView;
    /// <summary>
    /// MonitoringActionsMultiView has three Views (view mode, edit mode and candidate mode) and
    /// renders only the active one, so buttons in the other two produce no markup and cannot raise
    /// events until their View becomes active.
    /// </summary>
    protected System.Web.UI.WebControls.MultiView MonitoringActionsMultiView;
    protected System.Web.UI.WebControls.Label Label1;
    protected Valraria.Web.UI.ImageLinkButton SelectAllMonitButton;
    protected Valraria.Web.UI.ImageLinkButton DeselectAllMonitButton;
    /// <summary>
    /// MonitoringTreeView is a RenvaZa.PBCBTreeView rather than the stock TreeView used for the
    /// other trees on this page, so its behaviour comes from that class.
    /// </summary>
    protected RenvaZa.PBCBTreeView MonitoringTreeView;
    protected System.Web.UI.WebControls.TableCell MonitoringTreeViewCell;
    protected System.Web.UI.WebControls.Label lblSelUser;
    /// <summary>
    /// A ListBox in its default Single SelectionMode allows one selected item at a time; several
    /// need SelectionMode set to Multiple.
    /// </summary>
    protected System.Web.UI.WebControls.ListBox MonitoringListBox;
    protected System.Web.UI.WebControls.TableCell MonitoringListBoxCell;
    protected Valraria.Web.UI.ImageLinkButton SwitchToEditModeButton2;
    protected System.Web.UI.WebControls.View MonitoringActionsViewModeView2;
    protected Valraria.Web.UI.ImageLinkButton MonitoringSaveButton2;
    protected Valraria.Web.UI.ImageLinkButton MonitoringCancelButton2;
    protected System.Web.UI.WebControls.View MonitoringActionsEditModeView2;
    protected System.Web.UI.WebControls.View MonitoringActionsCandidateModeView2;
    /// <summary>
    /// The second monitoring action set has the same three modes, but its candidate-mode View has
    /// no fields declared for a confirmation label or Yes/No buttons, so the prompt fields exist
    /// only in the first set.
    /// </summary>
    protected System.Web.UI.WebControls.MultiView MonitoringActionsMultiView2;
    protected System.Web.UI.WebControls.Panel MonitoringPanel;
    protected System.Web.UI.UpdatePanel MonitoringMain;
    protected System.Web.UI.WebControls.View MonitoringView;
    /// <summary>
    /// CSMultiView picks which customer service View is displayed; FieldsView, OptionsView and
    /// MonitoringView are the View fields declared in this section.
    /// </summary>
    protected System.Web.UI.WebControls.MultiView CSMultiView;
    /// <summary>
    /// Wrapping CSMultiView in an UpdatePanel lets a partial postback change the active customer
    /// service View without reloading the whole page.
    /// </summary>
    protected System.Web.UI.UpdatePanel CSMultiViewPanel;
    protected System.Web.UI.WebControls.View CustomerServiceView;

    //Opportunity
    protected System.Web.UI.WebControls.Label lblFldWithCustomizableVal;
    /// <summary>
    /// Opportunity deletion follows the same two-View pattern but adds
    /// DeleteOppCategoryWarningLabel and DeleteOppCategorySystemStageWarningLabel beside the
    /// confirmation, so extra warnings can be shown or hidden before Yes is pressed.
    /// </summary>
    protected Valraria.Web.UI.ImageLinkButton DeleteOppCategoryButton;
    protected System.Web.UI.WebControls.Label DeleteOppNoItemSelected;
    protected System.Web.UI.WebControls.View DeleteOppCategoryView;
    protected System.Web.UI.WebControls.Label DeleteOppCategoryWarningLabel;
    protected System.Web.UI.WebControls.Label DeleteOppCategorySystemStageWarningLabel;
    protected System.Web.UI.WebControls.Label DeleteOppCategoryConfirmLabel;
    protected Valraria.Web.UI.ImageLinkButton DeleteOppCategoryYesButton;
    protected Valraria.Web.UI.ImageLinkButton DeleteOppCategoryNoButton;
    protected System.Web.UI.WebControls.View DeleteOppCategoryConfirmView;
    protected System.Web.UI.WebControls.MultiView DeleteOppCategoryMultiView;
    protected System.Web.UI.WebControls.Label OppStagesWarningLabel;
    protected System.Web.UI.WebControls.TreeView OppCategoriesTreeView;
    protected Valraria.Web.UI.ImageLinkButton DeleteOppCategoryButton2;
    protected System.Web.UI.WebControls.Label DeleteOppNoItemSelected2;
    protected System.Web.UI.WebControls.View DeleteOppCategoryView2;
    protected System.Web.UI.WebControls.Label DeleteOppCategoryWarningLabel2;
    protected System.Web.UI.WebControls.Label DeleteOppCategorySystemStageWarningLabel2;
    protected System.Web.UI.WebControls.Label DeleteOppCategoryConfirmLabel2;
    protected Valraria.Web.UI.ImageLinkButton DeleteOppCategoryYesButton2;
    protected Valraria.Web.UI.ImageLinkButton DeleteOppCategoryNoButton2;
    protected System.Web.UI.WebControls.View DeleteOppCategoryConfirmView2;
    protected System.Web.UI.WebControls.MultiView DeleteOppCategoryMultiView2;
    protected System.Web.UI.WebControls.Panel MainOpportunityPanel;
    protected System.Web.UI.UpdatePanel MainOpportunityForm;
    protected System.Web.UI.WebControls.Label OppCategoryFormLabel;
    protected System.Web.UI.WebControls.Label OppDupeWarningLabel;
    protected Valraria.Web.UI.ImageLinkButton OppCategorySubmitButton;
    protected Valraria.Web.UI.ImageLinkButton OppCategoryCancelButton;
    protected System.Web.UI.WebControls.Label OppCategoryValueLabel;
    protected System.Web.UI.WebControls.TableCell TableCell36;
    protected System.Web.UI.WebControls.TextBox OppCategoryValue;
    protected System.Web.UI.WebControls.RequiredFieldValidator OppCategoryRequired;
    protected System.Web.UI.WebControls.TableCell TableCell37;
    protected System.Web.UI.WebControls.TableRow TableRow12;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.TableCell TableCell38;
    protected System.Web.UI.WebControls.DropDownList OppCategoryCreator;
    protected System.Web.UI.WebControls.TableCell TableCell39;
    protected System.Web.UI.WebControls.TableRow TableRowCreator;
    protected System.Web.UI.WebControls.Label Label6;
    protected System.Web.UI.WebControls.TableCell TableCell40;
    protected System.Web.UI.WebControls.DropDownList OppCategoryRequestedBy;
    protected System.Web.UI.WebControls.TableCell TableCell41;
    protected System.Web.UI.WebControls.TableRow TableRowRequestedBy;
    protected System.Web.UI.WebControls.Label Label7;
    protected System.Web.UI.WebControls.TableCell TableCell42;
    /// <summary>
    /// OppCategoryStatusList is a RadioButtonList, so at most one status can be selected, unlike
    /// the check box list used for customer service fields.
    /// </summary>
    protected System.Web.UI.WebControls.RadioButtonList OppCategoryStatusList;
    protected System.Web.UI.WebControls.TableCell TableCell43;
    protected System.Web.UI.WebControls.TableRow TableRowStatuses;
    protected System.Web.UI.WebControls.Label Label8;
    protected System.Web.UI.WebControls.TableCell TableCell44;
    /// <summary>
    /// Each stage bound has both a RangeValidator and a RequiredFieldValidator because a
    /// RangeValidator passes an empty box; for example, with an Integer range, "12a" fails the
    /// range check while an empty box fails only the required one.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox StageRangeFromText;
    protected System.Web.UI.WebControls.RangeValidator OppCategoryFromValidator;
    protected System.Web.UI.WebControls.RequiredFieldValidator OppCategoryFromRequired;
    protected System.Web.UI.WebControls.TableCell TableCell45;
    /// <summary>
    /// Validators placed in a row whose Visible is false are not visible either, and ASP.NET counts
    /// a validator that is not visible as valid, so hiding TableRowStageRanges or
    /// TableRowStageRanges2 stops those bounds from being checked.
    /// </summary>
    protected System.Web.UI.WebControls.TableRow TableRowStageRanges;
    protected System.Web.UI.WebControls.Label Label9;
    protected System.Web.UI.WebControls.TableCell TableCell46;
    protected System.Web.UI.WebControls.TextBox StageRangeToText;
    protected System.Web.UI.WebControls.RangeValidator OppCategoryToValidator;
    protected System.Web.UI.WebControls.RequiredFieldValidator OppCategoryToRequired;
    /// <summary>
    /// A CompareValidator skips its check when its own box is empty and passes when the compared
    /// value cannot be converted to its type, so the required validators are what make both bounds
    /// mandatory; with From 30 and To 10 it fails only if its Operator demands From not exceed To.
    /// </summary>
    protected System.Web.UI.WebControls.CompareValidator FromToComparer;
    protected System.Web.UI.WebControls.TableCell TableCell47;
    protected System.Web.UI.WebControls.TableRow TableRowStageRanges2;
    protected System.Web.UI.WebControls.ValidationSummary OppFormValidator;
    protected System.Web.UI.WebControls.Table Table6;
    protected System.Web.UI.WebControls.Panel OppCategoryPanel;
    protected System.Web.UI.UpdatePanel OppCategoryForm;
    protected System.Web.UI.WebControls.View OpportunityView;
    //Key Fields
    protected System.Web.UI.UpdateProgress KeyFieldFormLoadingProgress;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblAvailKeyFldLst;
    /// <summary>
    /// Key field list actions follow the two-state MultiView pattern: KFActionsMultiView swaps
    /// DefaultKFActionsView (add and delete) for ConfirmDeleteKFActionsView (confirm and cancel),
    /// and KFActionsMultiView2 repeats it independently.
    /// </summary>
    protected Valraria.Web.UI.ImageLinkButton KeyFieldsAddButton;
    protected Valraria.Web.UI.ImageLinkButton KeyFieldsDeleteButton;
    protected System.Web.UI.WebControls.View DefaultKFActionsView;
    protected Valraria.Web.UI.ImageLinkButton KeyFieldsDeleteConfirmButton;
    protected Valraria.Web.UI.ImageLinkButton KeyFieldsDeleteCancelButton;
    protected System.Web.UI.WebControls.View ConfirmDeleteKFActionsView;
    protected System.Web.UI.WebControls.MultiView KFActionsMultiView;
    /// <summary>
    /// A GridView row index counts rows on the displayed page only, so if paging is on, a stored
    /// index is relative to that page rather than to the whole list.
    /// </summary>
    protected System.Web.UI.WebControls.GridView KeyFieldsGridView;
    protected Valraria.Web.UI.ImageLinkButton KeyFieldsAddButton2;
    protected Valraria.Web.UI.ImageLinkButton KeyFieldsDeleteButton2;
    protected System.Web.UI.WebControls.View DefaultKFActionsView2;
    protected Valraria.Web.UI.ImageLinkButton KeyFieldsDeleteConfirmButton2;
    protected Valraria.Web.UI.ImageLinkButton KeyFieldsDeleteCancelButton2;
    protected System.Web.UI.WebControls.View ConfirmDeleteKFActionsView2;
    protected System.Web.UI.WebControls.MultiView KFActionsMultiView2;
    protected System.Web.UI.WebControls.Panel MainKeyFieldsPanel;
    protected System.Web.UI.UpdatePanel MainKeyFieldsForm;
    protected System.Web.UI.WebControls.Label KeyFieldsFormHeaderTextLabel;
    /// <summary>
    /// A plain Label, not a validator, so no validator declared here checks for duplicate names;
    /// the label shows whatever text code sets.
    /// </summary>
    protected System.Web.UI.WebControls.Label KeyFieldsDupeErrorMessage;
    protected Valraria.Web.UI.ImageLinkButton KeyFieldsSaveButton;
    protected Valraria.Web.UI.ImageLinkButton KeyFieldsCancelButton;
    protected System.Web.UI.WebControls.ValidationSummary KFListValidationSummary;
    protected System.Web.UI.WebControls.Label ListNameLable;
    protected System.Web.UI.WebControls.TableCell LabelCell;
    /// <summary>
    /// ListNameTextValidator rejects an empty or whitespace-only list name, since
    /// RequiredFieldValidator trims the value first.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox ListNameText;
    protected System.Web.UI.WebControls.RequiredFieldValidator ListNameTextValidator;
    /// <summary>
    /// KFDetailsButton sits with the three DetailsRow fields; their shown or hidden state is what
    /// KFDetailsVisibleStateSessionId is named for, which lets it outlive a single request in
    /// Session.
    /// </summary>
    protected Valraria.Web.UI.ImageLinkButton KFDetailsButton;

    protected System.Web.UI.WebControls.TableCell TableCell13;
    protected System.Web.UI.WebControls.Label DescriptionLabel;
    protected System.Web.UI.WebControls.TableCell TableCell14;
    protected System.Web.UI.WebControls.TextBox DescriptionText;
    protected System.Web.UI.WebControls.TableCell TableCell15;
    protected System.Web.UI.WebControls.TableRow DetailsRow1;

    protected System.Web.UI.WebControls.Label CreatorLabel;
    protected System.Web.UI.WebControls.TableCell TableCell16;
    /// <summary>
    /// CreatorInfo and LastModifiedInfo are Labels, whose text comes back only through view state,
    /// while owner and requested-by are DropDownLists whose selections are posted with the form.
    /// </summary>
    protected System.Web.UI.WebControls.Label CreatorInfo;
    protected System.Web.UI.WebControls.TableCell TableCell17;
    protected System.Web.UI.WebControls.Label OwnerLabel;
    protected System.Web.UI.WebControls.TableCell TableCell18;
    protected System.Web.UI.WebControls.DropDownList OwnerDropDownList;
    protected System.Web.UI.WebControls.TableCell TableCell19;
    protected System.Web.UI.WebControls.TableRow DetailsRow2;

    protected System.Web.UI.WebControls.Label RequestedByLabel;
    protected System.Web.UI.WebControls.TableCell TableCell20;
    protected System.Web.UI.WebControls.DropDownList RequestedByDownList;
    protected System.Web.UI.WebControls.TableCell TableCell21;
    protected System.Web.UI.WebControls.Label LastModifiedLabel;
    protected System.Web.UI.WebControls.TableCell TableCell22;
    protected System.Web.UI.WebControls.Label LastModifiedInfo;
    protected System.Web.UI.WebControls.TableCell TableCell23;
    protected System.Web.UI.WebControls.TableRow DetailsRow3;

    protected System.Web.UI.WebControls.Table KeyFieldsTable;
    protected System.Web.UI.WebControls.TableCell tcAssignNum;
    protected System.Web.UI.WebControls.TableCell tcAssignedFld;
    protected System.Web.UI.WebControls.Label TooManyKeyFieldsAlert;
    /// <summary>
    /// Uses the same RenvaZa.PBCBTreeView type as MonitoringTreeView, not the stock TreeView.
    /// </summary>
    protected RenvaZa.PBCBTreeView KeyFieldsAvailableFieldsTreeView;
    protected System.Web.UI.WebControls.Label KeyFieldsAssignedFieldsLabel;
    /// <summary>
    /// A ListBox renders its Items in collection order, so that order is what the user sees; moving
    /// an assigned field means changing its index in Items, and the first item has none above it
    /// and the last none below.
    /// </summary>
    protected System.Web.UI.WebControls.ListBox KeyFieldsAssignedFieldsListBox;
    protected Valraria.Web.UI.ImageLinkButton MoveKFUp;
    protected Valraria.Web.UI.ImageLinkButton MoveKFDown;
    protected System.Web.UI.WebControls.Panel KeyFieldsPanel;
    /// <summary>
    /// KeyFieldFormLoadingProgress shows its content while an asynchronous postback is running;
    /// with no AssociatedUpdatePanelID set it responds to postbacks from any UpdatePanel.
    /// </summary>
    protected System.Web.UI.UpdatePanel KeyFieldsForm;
    protected System.Web.UI.WebControls.View KeyFieldsView;

    //Fields and Form lists
    protected System.Web.UI.WebControls.Label Label12;
    /// <summary>
    /// System field deletion repeats the two-View pattern: DeleteSysFieldMultiView swaps
    /// DeleteSysFieldView for DeleteSysFieldConfirmView, and the suffixed set does the same
    /// separately.
    /// </summary>
    protected Valraria.Web.UI.ImageLinkButton DeleteSysFieldButton;
    protected System.Web.UI.WebControls.Label DeleteSysFieldNoItemSelected;
    protected System.Web.UI.WebControls.View DeleteSysFieldView;
    protected System.Web.UI.WebControls.Label DeleteSysFieldConfirmLabel;
    protected Valraria.Web.UI.ImageLinkButton DeleteSysFieldYesButton;
    protected Valraria.Web.UI.ImageLinkButton DeleteSysFieldNoButton;
    protected System.Web.UI.WebControls.View DeleteSysFieldConfirmView;
    protected System.Web.UI.WebControls.MultiView DeleteSysFieldMultiView;
    /// <summary>
    /// Because the SystemFieldsStorage dictionary is keyed by a name localized in the current
    /// culture, the same field gets a different key after the culture changes, and two fields whose
    /// names localize identically would need one key, which a single dictionary cannot hold twice.
    /// </summary>
    protected System.Web.UI.WebControls.TreeView SystemFieldsTreeView;
    protected Valraria.Web.UI.ImageLinkButton DeleteSysFieldButton2;
    protected System.Web.UI.WebControls.Label DeleteSysFieldNoItemSelected2;
    protected System.Web.UI.WebControls.View DeleteSysFieldView2;
    protected System.Web.UI.WebControls.Label DeleteSysFieldConfirmLabel2;
    protected Valraria.Web.UI.ImageLinkButton DeleteSysFieldYesButton2;
    protected Valraria.Web.UI.ImageLinkButton DeleteSysFieldNoButton2;
    protected System.Web.UI.WebControls.View DeleteSysFieldConfirmView2;
    protected System.Web.UI.WebControls.MultiView DeleteSysFieldMultiView2;
    protected System.Web.UI.WebControls.Panel MainSystemFieldsPanel;
    protected System.Web.UI.UpdatePanel MainSystemFieldsForm;
    protected System.Web.UI.WebControls.Label SystemFieldFormLabel;
    protected System.Web.UI.WebControls.Label SystemFieldDupeErrorMessage;
    protected Valraria.Web.UI.ImageLinkButton SystemFieldSubmitButton;
    protected Valraria.Web.UI.ImageLinkButton SystemFieldCancelButton;
    protected System.Web.UI.WebControls.Label SystemFieldValueLabel;
    protected System.Web.UI.WebControls.TextBox SystemFieldValue;
    protected System.Web.UI.WebControls.RequiredFieldValidator SystemFieldValueRequired;
    protected System.Web.UI.WebControls.Label SystemFieldCreatorLabel;
    protected System.Web.UI.WebControls.DropDownList SystemFieldCreator;
    protected System.Web.UI.WebControls.Label SystemFieldRequestedByLabel;
    protected System.Web.UI.WebControls.DropDownList SystemFieldRequestedBy;
    protected System.Web.UI.WebControls.CheckBox SystemFieldHidden;
    protected System.Web.UI.WebControls.Label Label18;
    protected System.Web.UI.WebControls.Label SystemFieldFullAccessLabel;
    /// <summary>
    /// Full and read access are chosen from two separate DropDownLists, each holding exactly one
    /// selection whenever it has items.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList SystemFieldFullAccess;
    protected System.Web.UI.WebControls.Label SystemFieldReadAccessLabel;
    protected System.Web.UI.WebControls.DropDownList SystemFieldReadAccess;
    protected System.Web.UI.WebControls.Label lblAssociatedCategoryItems;
    protected System.Web.UI.WebControls.Table ProductCategoryTable;
    protected System.Web.UI.WebControls.ListBox ProductCategoryList;
    /// <summary>
    /// An HtmlInputHidden's Value is posted with the form as plain text, so client script can write
    /// to it and the server reads that string back on the postback.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden ProductCategoryKeyList;
    protected System.Web.UI.WebControls.Panel SystemFieldProductsServicesPanel;
    protected System.Web.UI.WebControls.Panel SystemFieldPanel;
    protected System.Web.UI.UpdatePanel SystemFieldForm;
    protected System.Web.UI.WebControls.View SystemFieldsView;
    protected System.Web.UI.WebControls.Label Label17;
    /// <summary>
    /// The locations and resources delete controls use Views named WizardStep1 and WizardStep2
    /// inside an ordinary MultiView, not a Wizard control, so moving between steps is done by
    /// changing the active View.
    /// </summary>
    protected Valraria.Web.UI.ImageLinkButton DeleteLocResButton;
    protected System.Web.UI.WebControls.Label DeleteLocResNoItemSelected;
    protected System.Web.UI.WebControls.View DeleteLocResWizardStep1;
    protected System.Web.UI.WebControls.Label DeleteLocResConfirmLabel;
    protected Valraria.Web.UI.ImageLinkButton DeleteLocResYesButton;
    protected Valraria.Web.UI.ImageLinkButton DeleteLocResNoButton;
    protected System.Web.UI.WebControls.View DeleteLocResWizardStep2;
    protected System.Web.UI.WebControls.MultiView DeleteLocResMultiView;
    protected System.Web.UI.WebControls.TreeView LocationsResourcesTreeView;
    protected Valraria.Web.UI.ImageLinkButton DeleteLocResButton2;
    protected System.Web.UI.WebControls.Label DeleteLocResNoItemSelected2;
    protected System.Web.UI.WebControls.View DeleteLocResWizard2Step1;
    protected System.Web.UI.WebControls.Label DeleteLocResConfirmLabel2;
    protected Valraria.Web.UI.ImageLinkButton DeleteLocResYesButton2;
    protected Valraria.Web.UI.ImageLinkButton DeleteLocResNoButton2;
    protected System.Web.UI.WebControls.View DeleteLocResWizard2Step2;
    protected System.Web.UI.WebControls.MultiView DeleteLocResMultiView2;
    protected System.Web.UI.WebControls.Panel MainFormPanel;
    protected System.Web.UI.UpdatePanel MainForm;
    protected System.Web.UI.WebControls.Label ItemLabel;
    protected Valraria.Web.UI.ImageLinkButton SubmitLocationButton;
    protected Valraria.Web.UI.ImageLinkButton CancelLocationButton;
    protected System.Web.UI.WebControls.Label LocResLabel;
    protected System.Web.UI.WebControls.TextBox LocationText;
    protected System.Web.UI.WebControls.TableCell LocationTextCell;
    protected System.Web.UI.WebControls.TableRow TableRow1;
    protected System.Web.UI.WebControls.Table LocResFormTable;
    protected System.Web.UI.WebControls.Panel LocResPanel;
    protected System.Web.UI.UpdatePanel LocResForm;
    protected System.Web.UI.WebControls.View LocationsResourcesView;

    //Email Server and User Group options
    protected System.Web.UI.WebControls.Label EmailFormHeaderLabel;
    /// <summary>
    /// Email server settings have a display View with Labels and a modify View with TextBoxes and
    /// DropDownLists; EmailServerView, which is the MultiView, shows one of them at a time.
    /// </summary>
    protected Valraria.Web.UI.ImageLinkButton ModifyEmailServerButton;
    protected System.Web.UI.WebControls.Label IMAPHeader2;
    protected System.Web.UI.WebControls.Label IMAPServerLabel;
    protected System.Web.UI.WebControls.Label IMAPServer;
    protected System.Web.UI.WebControls.Label IMAPServerPortLabel;
    protected System.Web.UI.WebControls.Label IMAPServerPort;
    protected System.Web.UI.WebControls.Label IMAPEncryptionPromptLabel;
    protected System.Web.UI.WebControls.Label IMAPEncryptionLabel;
    protected System.Web.UI.WebControls.Label IMAPServerSentItemsFolderLabel;
    protected System.Web.UI.WebControls.Label IMAPServerSentItemsFolder;
    protected System.Web.UI.WebControls.Label IMAPServerDeletedItemsFolderLabel;
    protected System.Web.UI.WebControls.Label IMAPServerDeletedItemsFolder;
    protected System.Web.UI.WebControls.Label SMTPHeader2;
    protected System.Web.UI.WebControls.Label SMTPServerLabel;
    protected System.Web.UI.WebControls.Label SMTPServer;
    protected System.Web.UI.WebControls.Label ServerPortLabel;
    protected System.Web.UI.WebControls.Label ServerPort;
    protected System.Web.UI.WebControls.Label SMTPEncryptionPromptLabel;
    protected System.Web.UI.WebControls.Label SMTPEncryptionLabel;
    /// <summary>
    /// The display check boxes and their suffix-2 counterparts are separate controls, so a change
    /// in one is not seen in the other unless code copies the value across.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox AuthenticationRequiredCheckBox;
    protected System.Web.UI.WebControls.Label AuthenticationRequiredLabel;
    protected System.Web.UI.WebControls.CheckBox ImapSmtpCredentialsTheSameCheckBox;
    protected System.Web.UI.WebControls.Label ImapSmtpCredentialsTheSameLabel;
    protected System.Web.UI.WebControls.CheckBox ValidateRecipientAddressesCheckBox;
    protected System.Web.UI.WebControls.Label ValidateRecipientAddressesLabel;
    protected System.Web.UI.WebControls.Table EmailServerTable;
    protected System.Web.UI.WebControls.View DisplayEmailServerView;
    protected System.Web.UI.WebControls.Label Label23;
    protected Valraria.Web.UI.ImageLinkButton SubmitEmailServerButton;
    protected Valraria.Web.UI.ImageLinkButton CancelEmailServerButton;
    protected System.Web.UI.WebControls.Label IMAPHeader;
    protected System.Web.UI.WebControls.Label IMAPServerLabel2;
    protected System.Web.UI.WebControls.TextBox IMAPServerTextBox;
    protected System.Web.UI.WebControls.Label IMAPServerPortLabel2;
    /// <summary>
    /// Ports are entered as free text, and TextBox.Text is always a string; int.TryParse returns
    /// false for text such as "99999999999" that overflows Int32, where int.Parse would throw.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox IMAPServerPortTextBox;
    protected System.Web.UI.WebControls.Label IMAPEncryptionPromptLabel2;
    protected System.Web.UI.WebControls.DropDownList IMAPEncryption;
    protected System.Web.UI.WebControls.Label IMAPServerSentItemsFolderLabel2;
    protected System.Web.UI.WebControls.TextBox IMAPServerSentItemsFolderTextBox;
    protected System.Web.UI.WebControls.Label IMAPServerDeletedItemsFolderLabel2;
    protected System.Web.UI.WebControls.TextBox IMAPServerDeletedItemsFolderTextBox;
    protected System.Web.UI.WebControls.Label SMTPHeader;
    protected System.Web.UI.WebControls.Label SMTPServerLabel2;
    protected System.Web.UI.WebControls.TextBox SMTPServerTextBox;
    protected System.Web.UI.WebControls.Label ServerPortLabel2;
    protected System.Web.UI.WebControls.TextBox ServerPortTextBox;
    protected System.Web.UI.WebControls.Label SMTPEncryptionPromptLabel2;
    protected System.Web.UI.WebControls.DropDownList SMTPEncryption;
    protected System.Web.UI.WebControls.CheckBox AuthenticationRequiredCheckBox2;
    protected System.Web.UI.WebControls.CheckBox ImapSmtpCredentialsTheSameCheckBox2;
    protected System.Web.UI.WebControls.CheckBox ValidateRecipientAddressesCheckBox2;
    /// <summary>
    /// ServerPortValidator is declared as a Label, not a validator control, so it takes no part in
    /// Page.Validate or Page.IsValid; it only shows text that code assigns.
    /// </summary>
    protected System.Web.UI.WebControls.Label ServerPortValidator;
    protected System.Web.UI.WebControls.Table Table1;
    protected System.Web.UI.WebControls.View ModifyEmailServerView;
    protected System.Web.UI.WebControls.MultiView EmailServerView;
    protected System.Web.UI.WebControls.Panel EmailFormPanel;
    protected System.Web.UI.UpdatePanel EmailForm;
    protected System.Web.UI.WebControls.View EmailServerSettingsView;
    /// <summary>
    /// User group options repeat the display/modify split: DisplayUserGroupOptionsView and
    /// ModifyUserGroupOptionsView are switched by UserGroupOptionsView, with the modify-side
    /// controls suffixed 2 or _EV.
    /// </summary>
    protected System.Web.UI.WebControls.Label UserGroupOptionsFormHeaderLabel;
    protected Valraria.Web.UI.ImageLinkButton ModifyUserGroupOptionsButton;
    protected System.Web.UI.WebControls.CheckBox ShowOnlyMemberUsersCheckBox;
    protected System.Web.UI.WebControls.Label ShowOnlyMemberUsersLabel;
    protected System.Web.UI.WebControls.Label lblTMOptions;
    protected System.Web.UI.WebControls.CheckBox ckUseDST;
    protected System.Web.UI.WebControls.Label lblUseDST;
    /// <summary>
    /// lnbApplyDST and lnbApplySDT are Labels in the display View, while their _EV counterparts are
    /// LinkButtons that can raise Click postbacks; the shared prefix alone does not tell which type
    /// a field is.
    /// </summary>
    protected System.Web.UI.WebControls.Label lnbApplyDST;
    protected System.Web.UI.WebControls.Label lblApplyDST;
    protected System.Web.UI.WebControls.Label lnbApplySDT;
    protected System.Web.UI.WebControls.Label lblApplySDT;
    protected System.Web.UI.WebControls.Panel panViewTM;
    protected System.Web.UI.WebControls.View DisplayUserGroupOptionsView;
    protected System.Web.UI.WebControls.Label ModifyUserGroupOptionsViewErrorLabel;
    protected Valraria.Web.UI.ImageLinkButton SubmitUserGroupOptionsButton;
    protected Valraria.Web.UI.ImageLinkButton CancelUserGroupOptionsButton;
    protected System.Web.UI.WebControls.CheckBox ShowOnlyMemberUsersCheckBox2;
    protected System.Web.UI.WebControls.Label lblTMOptions_EV;
    protected System.Web.UI.WebControls.CheckBox ckUseDST_EV;
    protected System.Web.UI.WebControls.Label lblUseDST_EV;
    protected System.Web.UI.WebControls.LinkButton lnbApplyDST_EV;
    protected System.Web.UI.WebControls.Label lblApplyDST_EV;
    protected System.Web.UI.WebControls.LinkButton lnbApplySDT_EV;
    protected System.Web.UI.WebControls.Label lblApplySDT_EV;
    /// <summary>
    /// panViewTM and panEditTM are Panels, so each group of time options can be shown or hidden as
    /// a unit through Visible.
    /// </summary>
    protected System.Web.UI.WebControls.Panel panEditTM;
    protected System.Web.UI.WebControls.View ModifyUserGroupOptionsView;
    protected System.Web.UI.WebControls.MultiView UserGroupOptionsView;
    protected System.Web.UI.WebControls.Panel UserGroupOptionsFormPanel;
    protected System.Web.UI.UpdatePanel UserGroupOptionsForm;
    protected System.Web.UI.WebControls.View UserGroupOptionsSettingsView;
    /// <summary>
    /// PreferencesMultiView is declared after all section Views; like every MultiView it renders
    /// only its active View, so controls in the other sections produce no markup while one section
    /// is shown.
    /// </summary>
    protected System.Web.UI.WebControls.MultiView PreferencesMultiView;
    /// <summary>
    /// Unlike every other control field here, this HiddenField is private; its Value is posted with
    /// the form, so text written to it on the client or server comes back on the next postback.
    /// </summary>
    private System.Web.UI.WebControls.HiddenField CurrentKeyFieldList;
    /// <summary>
    /// Has no initializer, so it is null until the class assigns it, and any member access before
    /// that throws NullReferenceException.
    /// </summary>
    private StrResourceMgr m_StrResMgr;



}
