// Control fields of Content_TeamDetails (TeamDetails.aspx), which its code-behind uses but does not declare.
using System.Web.UI.WebControls;

public partial class Content_TeamDetails
{
    protected Label SectionTitle;
    protected Label SectionSubTitle;
    protected Label lblErrMsg;
    protected MultiView mtvRoot;
    protected View vueTeamInfo;
    protected Controls_PageTabs pgtTabs;
    protected MultiView mtvTeamInfo;
    protected View vueGeneral;
    protected Panel panViewGeneral;
    protected Label lblName;
    protected TextBox txtTeamName;
    protected RequiredFieldValidator rfvTeamName;
    protected Label lblType;
    protected DropDownList ddlTeamType;
    protected Button btnViewInfoSave;
    protected Button btnViewInfoCancel;
    protected View vueMembers;
    protected Panel panViewMember;
    protected Label lblUsers;
    protected Controls_UserTreeCtrl utvUsers;
    protected Button btnAdd;
    protected Button btnAddAll;
    protected Button btnRemove;
    protected Button btnRemoveAll;
    protected Button btnAddFrom;
    protected Button btnRemoveFrom;
    protected Label lblMembers;
    protected GridView gdvMembers;
    protected CustomValidator vcmMember;
    protected Button btnViewMemSave;
    protected Button btnViewMemCancel;
    protected View vueGroupTeamList;
    protected Controls_GroupTeamListCtrl ucGroupTeamList;
    protected Button btnListOK;
    protected Button btnListCancel;
    protected HiddenField hdfOprCommand;
    protected HiddenField hdfTeamKey;
}
