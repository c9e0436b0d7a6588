/*
 * Server-side code for an ASP.NET admin dialog that edits the news settings: e-mail alerts on or
 * off, showing stars, the alert sender address, and the alert subject prefix, body prefix and body
 * suffix. Each setting is stored as a ConfigSetting row keyed by the portal's extended context,
 * the task code "News" and a key code. On the first request the page fills the controls from
 * string-resource defaults, then overwrites them with any stored values. OK validates the sender
 * address, updates stored rows whose value changed, inserts rows not yet stored, and closes the
 * window. It depends on the session entries "StringResourceManager", "maxAb" and "loginString"
 * being set.
 */
namespace Valraria.External.AdminDialogs
{
  using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
  using Valraria;
  using Valraria.Data;

	/// <summary>
	/// Fields are per request, since ASP.NET builds a new page instance for each request, so
	/// everything here is re-read or re-posted every time.
	/// </summary>
	public class NewsAdmin : System.Web.UI.Page
  {
    protected            System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
    protected System.Web.UI.WebControls.Table Table2;
    protected System.Web.UI.WebControls.CheckBox chkStars;
    protected System.Web.UI.WebControls.CheckBox chkAlerts;
    protected System.Web.UI.WebControls.TextBox txtAlertFrom;
    protected System.Web.UI.WebControls.Label txtFromWarning;
    protected System.Web.UI.WebControls.TextBox txtSubjectPrefix;
    protected System.Web.UI.WebControls.TextBox txtBodyPrefix;
    protected System.Web.UI.WebControls.TextBox txtBodySuffix;
    protected System.Web.UI.WebControls.Table Table3;
    protected System.Web.UI.WebControls.Table Table4;
    protected System.Web.UI.WebControls.ImageButton btnOK;
    protected System.Web.UI.WebControls.ImageButton btnCancel;
    protected System.Web.UI.WebControls.Table Table1;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// Taken from the session in Page_Load and used again by btnOK_Click for its error text, so
		/// the click handler relies on Page_Load having run first in the same request.
		/// </summary>
		private   RenvaZa.StrResourceMgr m_StrMgr;
    public string PageCaption;
    public string ErrorLine;

    /// <summary>
    /// Start empty and are reassigned on every request, postbacks included, from the session's
    /// string resource manager.
    /// </summary>
    protected string interfaceStringInnerTitle       = "";
    protected string interfaceStringInstruction      = "";
    protected string interfaceStringValidEmail       = "";
    protected string interfaceStringHeadline         = "";
    protected string interfaceStringHeadlineAbstract = "";
    protected string interfaceStringStars            = "";
    protected string interfaceStringTurnOnEmailAlert = "";
    protected string interfaceStringShowStarts       = "";
    protected string interfaceStringAlertTemp        = "";
    protected string interfaceStringNewsAlert        = "";
    protected string interfaceStringBodyEnd          = "";
    protected string interfaceStringAlert            = "";
    protected string interfaceStringBodyStart        = "";
    protected string interfaceStringBodySubj         = "";
    protected string interfaceStringFrom             = "";

		/// <summary>
		/// Interface text is loaded on every request; control values are seeded only on the first
		/// request, so values posted back by the user are not overwritten.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			#region -Load string table and setup interface strings-
			// Load string table and setup interface strings
			// -------------------------------------------------------
			m_StrMgr = (RenvaZa.StrResourceMgr) Session["StringResourceManager"];

			// Dialog Title
			pageTitle.InnerText			= Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_DIALOG_TITLE"));


			// Dialog elements
			// ---------------------------------------------------
			interfaceStringInnerTitle		   = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_INNER_TITLE");
			interfaceStringInstruction		 = m_StrMgr.GetString(-1, "MSG_ADMIN_NEWS_INSTRUCTION");																		  
      interfaceStringValidEmail	     = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_VALID_EMAIL_ADDR");
      interfaceStringHeadline		     = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_HEADLINE");
      interfaceStringHeadlineAbstract= m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_HEADLINE_ABSTRACT");
      interfaceStringStars	         = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_STARS");
      interfaceStringTurnOnEmailAlert= m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_TURN_ON_EMAIL_ALERT");
      interfaceStringShowStarts		   = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_SHOW_STARS");
      interfaceStringAlertTemp	     = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_ALERT_TEMPLATE");
      interfaceStringNewsAlert		   = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_ALERT");
      interfaceStringBodyEnd		     = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_BODY_END");
      // Reads the same key as interfaceStringNewsAlert, so both fields always hold the same text.
      interfaceStringAlert		       = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_ALERT");
      interfaceStringBodyStart	     = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_BODY_STARTS");
      interfaceStringBodySubj		     = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_SUBJ");
      interfaceStringFrom			       = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_FROM");			


      // The checkbox captions reuse the keys of interfaceStringShowStarts and
      // interfaceStringTurnOnEmailAlert.
      chkStars.Text	= m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_SHOW_STARS");
      chkAlerts.Text = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_TURN_ON_EMAIL_ALERT");
			#endregion

			string sessionTest = ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");

			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

			// Setup the javascript events for the buttons.
			btnCancel.Attributes.Add("onclick", "window.close();");

      // Get the portal name.
      PageCaption = ExternalSessionManagement.GetPortalName(this);

      // On postbacks the controls keep the values posted from the browser, so this seeding happens
      // once per dialog opening.
      if (!IsPostBack)
      {
        // Both boxes default to checked, and txtAlertFrom gets no default here; a stored setting
        // found below replaces each default.
        chkAlerts.Checked = true;
        chkStars.Checked  = true;
        txtSubjectPrefix.Text = m_StrMgr.GetString(-1, "MSG_NewsAlertsDefaultSubjectPrefix");
        txtBodyPrefix.Text    = m_StrMgr.GetString(-1, "MSG_NewsAlertsDefaultBodyPrefix");
        txtBodySuffix.Text    = m_StrMgr.GetString(-1, "MSG_NewsAlertsDefaultBodySuffix");

        // get settings from valraria
        ConfigSettingAccess settingAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
        // The filter string has the form EQ(ApplicationCode,"<context>"), so it returns this
        // portal's settings for every task; the loop then keeps only the "News" ones.
        ConfigSettingList settings = settingAccess.ReadList(
                                            "EQ(ApplicationCode,\"" +
                                            ExternalSessionManagement.GetPortalExtendedContext(this) + "\")",
                                            FetchStrategy.None
                                            );
        // If two rows share a key code, the later one in the list wins because each match simply
        // overwrites the control.
        foreach (ConfigSetting setting in settings)
        {
          // string.CompareTo is case-sensitive, so a task code of "news" would not match and its
          // row would be ignored.
          if (0 == setting.TaskCode.Value.CompareTo("News"))
          {
            if (0 == setting.KeyCode.Value.CompareTo("EmailAlerts"))
            {
              // Only the exact text "On" checks the box; "Off", "on" or an empty value leave it
              // unchecked.
              chkAlerts.Checked = (0 == setting.StringValue.Value.CompareTo("On"));
            }
            else
            if (0 == setting.KeyCode.Value.CompareTo("IncludeStars"))
            {
              chkStars.Checked = (0 == setting.StringValue.Value.CompareTo("On"));
            }
            else
            if (0 == setting.KeyCode.Value.CompareTo("EmailAlertsFrom"))
            {
              txtAlertFrom.Text = setting.StringValue.Value;
            }
            else
            if (0 == setting.KeyCode.Value.CompareTo("EmailAlertsSubjectPrefix"))
            {
              txtSubjectPrefix.Text = setting.StringValue.Value;
            }
            else
            if (0 == setting.KeyCode.Value.CompareTo("EmailAlertsBodyPrefix"))
            {
              txtBodyPrefix.Text = setting.StringValue.Value;
            }
            else
            if (0 == setting.KeyCode.Value.CompareTo("EmailAlertsBodySuffix"))
            {
              txtBodySuffix.Text = setting.StringValue.Value;
            }
          }
        }
      }
		}

    #region Web Form Designer generated code
		/// <summary>
		/// Event handlers are attached in InitializeComponent before base.OnInit, so they are in
		/// place before postback events are raised.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
      this.btnOK.Click += new System.Web.UI.ImageClickEventHandler(this.btnOK_Click);
      this.btnCancel.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
    }
		#endregion

    /// <summary>
    /// Saves the dialog's six values, then closes the window only if every read, update and insert
    /// succeeded.
    /// </summary>
    private void btnOK_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      // The sender address is checked only while alerts are on; an empty box short-circuits before
      // IsValidEmailAddress. With alerts off, any text in the box is saved as typed.
      if (chkAlerts.Checked && 
         (txtAlertFrom.Text.Length == 0 ||
         !Email.IsValidEmailAddress(txtAlertFrom.Text)))
      {
        // Nothing is saved on this path and no close script is registered, so the dialog stays
        // open for correction.
        RegisterStartupScript("error", "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_NewsAlertFromFieldMandatory") + "');</script>");
        // Focuses the box by the id "txtAlertFrom", which requires the rendered client id to equal
        // the server id.
        Controls.Add(new LiteralControl("<script language=javascript>document.getElementById(\"txtAlertFrom\").focus();</script>"));
      }
      else
      {
        // Any exception during the read, update or insert is shown in an alert and the window
        // stays open. A save that fails partway leaves earlier updates in place.
        try
        {
          // One flag per key code: each starts true and is cleared when a stored row with that key
          // is seen, so any flag still true after the loop marks a setting that must be inserted.
          bool isInsertingAlerts			     = true;
          bool isInsertingStars			       = true;
          bool isInsertingAlertsFrom		   = true;
          bool isInsertingSubjectPrefix	   = true;
          bool isInsertingBodyPrefix		   = true;
          bool isInsertingBodySuffix		   = true;


          // see if exists..
          ConfigSettingAccess settingAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
          // The settings are read again here instead of reusing what Page_Load read, because that
          // list was not kept between requests.
          ConfigSettingList	  settings = settingAccess.ReadList(
                                            "EQ(ApplicationCode,\"" +
                                            ExternalSessionManagement.GetPortalExtendedContext(this) + "\")",
                                            FetchStrategy.None
                                            );

          // Matching mirrors Page_Load: the task code must be exactly "News" and the key code one
          // of the six names below.
          foreach (ConfigSetting setting in settings)
          {
            if (0 == setting.TaskCode.Value.CompareTo("News"))
            {
              if (0 == setting.KeyCode.Value.CompareTo("EmailAlerts"))
              {
                // The checkbox is stored as the text "On" or "Off", the same form Page_Load reads
                // back.
                string newValue = (chkAlerts.Checked ? "On" : "Off");
                // Update is called only when the value differs; for example, stored "On" with the
                // box still checked makes no call, but the flag is cleared either way so no
                // duplicate is inserted.
                if (0 != newValue.CompareTo(setting.StringValue.Value))
                {
                  setting.StringValue.Value = newValue;
                  settingAccess.Update(setting);
                }
                // Clearing the flag when the row exists, changed or not, prevents the insert block
                // below from adding a second row.
                isInsertingAlerts = false;
              }
              else
              if (0 == setting.KeyCode.Value.CompareTo("IncludeStars"))
              {
                string newValue = (chkStars.Checked ? "On" : "Off");
                if (0 != newValue.CompareTo(setting.StringValue.Value))
                {
                  setting.StringValue.Value = newValue;
                  settingAccess.Update(setting);
                }
                isInsertingStars = false;
              }
              else
              if (0 == setting.KeyCode.Value.CompareTo("EmailAlertsFrom"))
              {
                // Exact, case-sensitive comparison: changing only the letter case of the address
                // still counts as a change and triggers an Update.
                if (0 != txtAlertFrom.Text.CompareTo(setting.StringValue.Value))
                {
                  setting.StringValue.Value = txtAlertFrom.Text;
                  settingAccess.Update(setting);
                }
                isInsertingAlertsFrom = false;
              }
              else
              if (0 == setting.KeyCode.Value.CompareTo("EmailAlertsSubjectPrefix"))
              {
                // An empty text box is compared and stored like any other value, so clearing the
                // box saves an empty prefix rather than removing the row.
                if (0 != txtSubjectPrefix.Text.CompareTo(setting.StringValue.Value))
                {
                  setting.StringValue.Value = txtSubjectPrefix.Text;
                  settingAccess.Update(setting);
                }
                isInsertingSubjectPrefix = false;
              }
              else
              if (0 == setting.KeyCode.Value.CompareTo("EmailAlertsBodyPrefix"))
              {
                if (0 != txtBodyPrefix.Text.CompareTo(setting.StringValue.Value))
                {
                  setting.StringValue.Value = txtBodyPrefix.Text;
                  settingAccess.Update(setting);
                }
                isInsertingBodyPrefix = false;
              }
              else
              if (0 == setting.KeyCode.Value.CompareTo("EmailAlertsBodySuffix"))
              {
                if (0 != txtBodySuffix.Text.CompareTo(setting.StringValue.Value))
                {
                  setting.StringValue.Value = txtBodySuffix.Text;
                  settingAccess.Update(setting);
                }
                isInsertingBodySuffix = false;
              }
            }
          }

          // need to add setting...
          if (isInsertingAlerts)
          {
            ConfigSetting cs = new ConfigSetting();
            // The portal context is fetched again for each new row rather than cached in a local
            // variable.
            cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
            cs.TaskCode.Value        = "News";
            cs.KeyCode.Value         = "EmailAlerts";
            cs.SubKeyCode.Value      = "";
            cs.StringValue.Value     = (chkAlerts.Checked ? "On" : "Off");
            settingAccess.Insert(cs);
          }
          if (isInsertingStars)
          {
            ConfigSetting cs = new ConfigSetting();
            cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
            cs.TaskCode.Value        = "News";
            cs.KeyCode.Value         = "IncludeStars";
            cs.SubKeyCode.Value      = "";
            cs.StringValue.Value     = (chkStars.Checked ? "On" : "Off");
            settingAccess.Insert(cs);
          }
          if (isInsertingAlertsFrom)
          {
            ConfigSetting cs = new ConfigSetting();
            cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
            cs.TaskCode.Value        = "News";
            cs.KeyCode.Value         = "EmailAlertsFrom";
            cs.SubKeyCode.Value      = "";
            cs.StringValue.Value     = txtAlertFrom.Text;
            settingAccess.Insert(cs);
          }
          if (isInsertingSubjectPrefix)
          {
            ConfigSetting cs = new ConfigSetting();
            cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
            cs.TaskCode.Value        = "News";
            cs.KeyCode.Value         = "EmailAlertsSubjectPrefix";
            cs.SubKeyCode.Value      = "";
            cs.StringValue.Value     = txtSubjectPrefix.Text;
            settingAccess.Insert(cs);
          }
          if (isInsertingBodyPrefix)
          {
            ConfigSetting cs = new ConfigSetting();
            cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
            cs.TaskCode.Value        = "News";
            cs.KeyCode.Value         = "EmailAlertsBodyPrefix";
            cs.SubKeyCode.Value      = "";
            cs.StringValue.Value     = txtBodyPrefix.Text;
            settingAccess.Insert(cs);
          }
          if (isInsertingBodySuffix)
          {
            ConfigSetting cs = new ConfigSetting();
            cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
            cs.TaskCode.Value        = "News";
            cs.KeyCode.Value         = "EmailAlertsBodySuffix";
            cs.SubKeyCode.Value      = "";
            cs.StringValue.Value     = txtBodySuffix.Text;
            settingAccess.Insert(cs);
          }
        }
        catch (Exception ex)
        {
          // Any exception from the read, update or insert steps is shown to the user, and the
          // early return skips the close script so the dialog stays open.
          SessionVars.Alert(this, ex.Message);
          return;
        }

        // Reached only when validation passed and no exception was thrown.
        RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
      }
    }

    private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      // Closes the dialog without reading or writing any settings.
      RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
    }

    /// <summary>
    /// The constructor does nothing; controls are set up in OnInit and Page_Load.
    /// </summary>
    public NewsAdmin()
    {
    }
	}
}
