namespace RenvaZa
{
    public partial class DBMgrEx
    {
        protected global::System.Web.UI.HtmlControls.HtmlTitle pageTitle;
        protected global::System.Web.UI.WebControls.Image logoImage;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Valraria.Web.UI.ImageLinkButton btnDBMNewSave;
        protected global::Valraria.Web.UI.ImageLinkButton btnDBMNewCancel;
        protected global::System.Web.UI.WebControls.Label lblDBNewHeading;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtDBMNewName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vrfDBMNewABName;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.TextBox txtDBMNewDbName;
        protected global::System.Web.UI.WebControls.DropDownList ddlDBMNewAddrBook;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vrfDBMNewDbName;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revDBMNewDbName;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.DropDownList ddlDBMNewDbCollations;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vrfDBMNewCol;
        protected global::System.Web.UI.WebControls.RadioButton rdDBMNewCreate;
        protected global::System.Web.UI.WebControls.RadioButton rdDBMNewEmploy;
        protected global::System.Web.UI.WebControls.ValidationSummary vsmDBMNew;
        protected global::System.Web.UI.WebControls.CustomValidator vcmDBMNewExtra;
        protected global::System.Web.UI.WebControls.View vueNewAB;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Valraria.Web.UI.ImageLinkButton btnDBMLoginABOK;
        protected global::Valraria.Web.UI.ImageLinkButton btnDBMLoginABCancel;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.TextBox txtDBMLoginABName;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.TextBox txtDBMLoginABUserID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vrfLoginABId;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.TextBox txtDBMLoginABPwd;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vrfLoginABPwd;
        protected global::System.Web.UI.WebControls.ValidationSummary vsmLoginAB;
        protected global::System.Web.UI.WebControls.CustomValidator vcmDBMLoginABExtra;
        protected global::System.Web.UI.WebControls.View vueLoginAB;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Valraria.Web.UI.ImageLinkButton btnDBMMsgOK;
        protected global::Valraria.Web.UI.ImageLinkButton btnDBMMsgCancel;
        protected global::System.Web.UI.WebControls.Label lblDBMMsg;
        protected global::System.Web.UI.WebControls.HiddenField hdfDBMMsgType;
        protected global::System.Web.UI.WebControls.HiddenField hdfDBMMsgCallerID;
        protected global::System.Web.UI.WebControls.HiddenField hdfDBMMsgTaskID;
        protected global::System.Web.UI.WebControls.HiddenField hdfCmdArg01;
        protected global::System.Web.UI.WebControls.HiddenField hdfCmdArg02;
        protected global::System.Web.UI.WebControls.HiddenField hdfCmdArg03;
        protected global::System.Web.UI.WebControls.HiddenField hdfCmdArg04;
        protected global::System.Web.UI.WebControls.View vueMessage;
        protected global::System.Web.UI.WebControls.MultiView mtvDBMgr;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
