using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Employee;
using RenvaZa;
using Valraria.Data;
using Valraria.Employee.StaticClasses;

/// <summary>
/// Dialog that asks for an email subject; the opener reads window.returnValue, '1' for OK and '0'
/// for Cancel.
/// </summary>
public class Dialogs_Email_CustomFilter : Page
{
    /// <summary>
    /// Typed properties, Profile and Application used to typed cast their respective
    /// objects without casting every time we need them.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;
    protected System.Web.UI.WebControls.Label lblPromptSubject;
    protected System.Web.UI.WebControls.TextBox txtSubject;
    protected System.Web.UI.WebControls.Button btnOk;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.WebControls.Panel ButtonPanel;
    protected HtmlForm form1;

    private RenvaZa.StrResourceMgr m_StrResMgr = null;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            UserAccess.CheckLogin(this); 
            // The cast sits inside the try so a missing or wrong-typed address book entry is
            // treated like an expired session and closes the dialog.
            AddressBookMaster abMaster = (AddressBookMaster) Session["maxAb"];	
        }
        catch
        {
            // Page_Load returns right after this, so no caption or input setup runs for a closed
            // dialog.
            JavaScript.CloseWindow(this, "sessionexpired");
            return;
        }

        //Set string resources to localized text
        pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_CUSTOM_HEADER");
        btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
        btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        lblPromptSubject.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_CUSTOM_PROMPT_SUBJECT");

        //Setup input boxes
        txtSubject.MaxLength = 30;
        txtSubject.TextMode = System.Web.UI.WebControls.TextBoxMode.SingleLine;
        txtSubject.Focus();
        
        // The form's DefaultButton and the JavaScript helper both target btnOk, so pressing Enter
        // in the subject box submits as OK rather than Cancel.
        this.form1.DefaultButton = btnOk.ClientID;
        JavaScript.SetDefaultButton(this, btnOk.ID);

    }

    protected override void OnInit(EventArgs e)
    {
        // The resource manager is read here, before Page_Load, because Page_Load sets every
        // caption through it; a session without this entry leaves it null.
        m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
        this.btnOk.Click += new EventHandler(this.btnOk_Click);
        this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
        base.OnInit(e);
    }

    void btnCancel_Click(object sender, EventArgs e)
    {
        //Return Cancel code to parent window.
        const string script = "window.returnValue = '0';" +
                              "window.close();";
        RegisterClientScriptBlock("", SessionVars.ScriptEnclose(script));
    }

    /// <summary>
    /// The subject goes to the session before the close script, since the opener reads it from
    /// there after this dialog closes.
    /// </summary>
    void btnOk_Click(object sender, EventArgs e)
    {
        //Due to the hacky nature of a custom folder sample, just store the return value in a session var to grab when the parent form's body loads.
        Session["_email_filter_subject"] = txtSubject.Text;

        //Return OK code to parent window.
        const string script = "window.returnValue = '1';" +
                              "window.close();";
        RegisterClientScriptBlock("", SessionVars.ScriptEnclose(script));
    }

}
