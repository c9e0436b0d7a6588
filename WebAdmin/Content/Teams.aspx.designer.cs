// Control fields of Content_Teams (Teams.aspx), which its code-behind uses but does not declare.
using System.Web.UI.WebControls;

public partial class Content_Teams
{
    protected Label SectionTitle;
    protected Label lblSubTitle;
    protected Label lblErrMsg;
    protected Panel panHeader_Action;
    protected Button btnAdd_Header;
    protected Button btnDel_Header;
    protected Panel panHeader_Message;
    protected Label lblDelMsg;
    protected Button btnDelMsgYes;
    protected Button btnDelMsgNo;
    protected GridView gdvTeams;
}
