// Control fields of Controls_AccessRightsCtrl (AccessRightsCtrl.ascx), which its code-behind uses but does not declare.
using System.Web.UI.WebControls;

public partial class Controls_AccessRightsCtrl
{
    protected Label lblPermission;
    protected GridView gdvPermission;
    protected Label Label1;
    protected GridView gdvPrivilege;
    protected Label Label2;
    protected GridView gdvUserRole;
    protected Label Label3;
    protected GridView gdvPrinting;
}
