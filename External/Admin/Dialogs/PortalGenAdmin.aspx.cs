/*
 * Loads and saves four portal settings: a user class name, a portal name, an On/Off flag for
 * logging logins to notes, and a chosen date user-defined field. They are stored as config setting
 * records filtered by the portal's extended context and the task code "Portal". On the first
 * request, Page_Load fills the date dropdown through FillSelectionLists and then copies the stored
 * records into the controls, falling back to localized defaults when the names are empty.
 * btnOK_Click reads the same records again, updates the ones whose value changed, inserts the
 * missing ones and then closes the window; cancel closes it without saving. The session must hold
 * "StringResourceManager", "maxAb" and "loginString".
 */
using System;
using Valraria.Data;

namespace Valraria.External.AdminDialogs
{
    /// <summary>
    /// Dialog page whose handlers rely on Page_Load having run first in the same request, because
    /// btnOK_Click uses the string manager it sets.
    /// </summary>
    public class PortalGenAdmin : System.Web.UI.Page
    {
        /// <summary>
        /// Localized labels, refilled on every request; being protected, they can be read by the
        /// page markup.
        /// </summary>
        protected string interfaceStringInnerTitle = "";
        protected string interfaceStringInstruction = "";
        protected string interfaceStringPortalName = "";
        protected string interfaceStringUserPref = "";
        protected string interfaceStringLog = "";
        protected string interfaceStringDateUDF = "";

        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.WebControls.Table Table2;
        protected System.Web.UI.WebControls.TextBox txtPortalName;
        protected System.Web.UI.WebControls.TextBox txtUserClassName;
        protected System.Web.UI.WebControls.CheckBox chkNoteLogging;
        protected System.Web.UI.WebControls.DropDownList cbDateUDF;
        protected System.Web.UI.WebControls.Table Table3;
        protected System.Web.UI.WebControls.Table Table4;
        protected System.Web.UI.WebControls.ImageButton btnOK;
        protected System.Web.UI.WebControls.ImageButton btnCancel;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Set from the portal name on every load.
        /// </summary>
        public string PageCaption;
        public string ErrorLine;
        /// <summary>
        /// Taken from the session in Page_Load, which runs before the click handlers, so
        /// btnOK_Click can use it for default names.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrMgr;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // If the session has no manager, this cast yields null and the next line throws a
            // NullReferenceException.
            m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
            // Only the inner title is HTML-decoded; the other strings are used as returned.
            interfaceStringInnerTitle = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_INNER_TITLE"));
            interfaceStringInstruction = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_INSTRUCTION");
            interfaceStringPortalName = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_PORTAL_NAME");
            interfaceStringUserPref = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_USER_PREF");
            interfaceStringLog = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_LOG");
            interfaceStringDateUDF = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_DATE_UDF");
            pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_DIALOG_TITLE");
            chkNoteLogging.Text = m_StrMgr.GetString(-1, "GEN_ADMIN_GEN_SETTING_LOGIN_NOTE");

            //login check and set internal error message
            string script = ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");

            ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

            // setup button JavaScript
            btnCancel.Attributes.Add("onclick", "window.close();");

            // constant for page title bar
            PageCaption = ExternalSessionManagement.GetPortalName(this);

            // On a postback the controls keep their posted values, so records are read only on the
            // first request; reading them again would overwrite the user's edits before
            // btnOK_Click sees them.
            if (!IsPostBack)
            {
                // The dropdown must be filled before the loop below, because setting SelectedValue
                // to a value not in its items throws.
                FillSelectionLists();
                chkNoteLogging.Checked = false;

                ConfigSettingAccess configSettingAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
                // This filter must match the one in btnOK_Click and the codes written on insert,
                // or saved records would not be found again.
                ConfigSettingList configSettingList = configSettingAccess.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"), EQ(TaskCode,Portal))", 0);
                System.Collections.IEnumerator list = configSettingList.GetEnumerator();
                bool fFoundName = false;
                while (list.MoveNext())
                {
                    ConfigSetting cSetting = (ConfigSetting)list.Current;
                    // Keys must match exactly; if several records share a key, the last one read
                    // decides the control's value.
                    if (0 == cSetting.KeyCode.Value.CompareTo("UserClassName"))
                    {
                        txtUserClassName.Text = cSetting.StringValue.Value;
                    }
                    if (0 == cSetting.KeyCode.Value.CompareTo("PortalName"))
                    {
                        txtPortalName.Text = cSetting.StringValue.Value;
                        fFoundName = true;
                    }
                    if (0 == cSetting.KeyCode.Value.CompareTo("LogLoginsToNotes"))
                    {
                        // Only the exact value "On" checks the box; "Off" or anything else leaves
                        // it unchecked.
                        chkNoteLogging.Checked = (0 == cSetting.StringValue.Value.CompareTo("On"));
                    }
                    if (0 == cSetting.KeyCode.Value.CompareTo("DateUdfTimeStamp"))
                    {
                        try
                        {
                            // A stored id that is no longer in the list throws, and the catch
                            // selects the blank "0" item instead; for example, a stored 42 with no
                            // matching field shows blank.
                            cbDateUDF.SelectedValue = cSetting.IntegerValue.Value.ToString();
                        }
                        catch (System.Exception)
                        {
                            cbDateUDF.SelectedValue = "0";
                        }
                    }
                }
                // With no PortalName record, the class name is copied, even if it is empty; the
                // checks below then give both fields a default.
                if (!fFoundName)
                {
                    txtPortalName.Text = txtUserClassName.Text;
                }
                if (0 == txtUserClassName.Text.Length)
                {
                    // The context "MA_PARTNER" selects the partner default, and any other context
                    // selects the customer default.
                    txtUserClassName.Text = ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER") == 0 ? 
                        m_StrMgr.GetString(-1, "GEN_DefaultNamePartner") : m_StrMgr.GetString(-1, "GEN_DefaultNameCustomer");
                }
                if (0 == txtPortalName.Text.Length)
                {
                    txtPortalName.Text = ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER") == 0 ? 
                        m_StrMgr.GetString(-1, "GEN_DefaultNamePartner") : m_StrMgr.GetString(-1, "GEN_DefaultNameCustomer");
                }
            }
        }

        // Fill user preferences date udf
        private void FillSelectionLists()
        {
            // Clearing first keeps repeated calls from adding the items twice.
            cbDateUDF.Items.Clear();
            UdfAccess udfAccess = ((AddressBookMaster)Session["maxAb"]).CreateUdfAccess(Session["loginString"].ToString());
            // The key of a newly constructed AbEntry selects which definitions are read.
            AbEntry abEntry = new AbEntry();
            UdfDefinitionList udfList = udfAccess.ReadUdfDefinitionList(abEntry.Key);
            // Build dictionary to remove duplicates
            System.Collections.SortedList hash = new System.Collections.SortedList();
            foreach (UdfDefinition def in udfList)
            {
                // Only plain date fields qualify; annually recurring dates, with or without a
                // year, are left out.
                if ((UdfDefinition.dtDATE == def.DataType)
                    && !def.AnnuallyRecurringNoYear
                    && !def.AnnuallyRecurringWithYear)
                {
                    // Presence is checked before Modifiable, so a non-modifiable definition does
                    // not block a later modifiable one with the same name. The first modifiable
                    // definition with a given name wins.
                    if (!hash.Contains(def.FieldName))
                    {
                        if (def.Modifiable)
                        {
                            hash.Add(def.FieldName, def);
                        }
                    }
                }
            }
            // The blank "0" item means no field is chosen and serves as the fallback selection
            // when loading and saving.
            cbDateUDF.Items.Add(new System.Web.UI.WebControls.ListItem("", "0"));
            // list all nonduplicated dates
            foreach (UdfDefinition def in hash.Values)
            {
                // The item value is the TypeId, which btnOK_Click parses and stores as the integer
                // value of DateUdfTimeStamp.
                cbDateUDF.Items.Add(new System.Web.UI.WebControls.ListItem(def.FieldName, def.TypeId.ToString()));
            }
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Handlers are wired before base.OnInit runs the rest of initialization.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
        private void InitializeComponent()
        {
            this.btnOK.Click += new System.Web.UI.ImageClickEventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
        }
        #endregion

        /// <summary>
        /// Saves the four Portal settings. Existing records are updated only when their value
        /// differs, and missing ones are inserted. An error is shown in an alert and the dialog
        /// stays open.
        /// </summary>
        private void btnOK_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                string portalName = txtPortalName.Text;
                string portalUserClass = txtUserClassName.Text;
                string noteSetting = chkNoteLogging.Checked ? "On" : "Off";
                int nDateUDF = 0;
                try
                {
                    // An empty or non-numeric selection, such as "" from a list with no items,
                    // fails to parse and is saved as 0.
                    nDateUDF = int.Parse(cbDateUDF.SelectedValue.ToString());
                }
                catch (System.Exception)
                {
                    nDateUDF = 0;
                }

                // These are the same defaults Page_Load shows, so a blank field is never saved as
                // an empty name.
                if (0 == portalUserClass.Length)
                {
                    portalUserClass = ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER") == 0 ? 
                        m_StrMgr.GetString(-1, "GEN_DefaultNamePartner") : m_StrMgr.GetString(-1, "GEN_DefaultNameCustomer");
                }
                if (0 == portalName.Length)
                {
                    portalName = ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER") == 0 ? 
                        m_StrMgr.GetString(-1, "GEN_DefaultNamePartner") : m_StrMgr.GetString(-1, "GEN_DefaultNameCustomer");
                }

                // Each flag starts true and is cleared when a record with its key is found; any
                // flag still true after the loop causes an insert.
                bool fUpdateClassName = true;
                bool fUpdatePortalName = true;
                bool fUpdateLogSetting = true;
                bool fUpdateDateUDF = true;
                // The records are read again here instead of reusing the ones from the first load,
                // so inserts follow what is stored now.
                ConfigSettingAccess configSettingAccess = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
                ConfigSettingList configSettingList = configSettingAccess.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"), EQ(TaskCode,Portal))", 0);
                System.Collections.IEnumerator list = configSettingList.GetEnumerator();
                while (list.MoveNext())
                {
                    ConfigSetting cSetting = (ConfigSetting)list.Current;
                    if (0 == cSetting.KeyCode.Value.CompareTo("UserClassName"))
                    {
                        // A write happens only when the value differs, so clicking OK with
                        // unchanged fields updates nothing.
                        if (0 != portalUserClass.CompareTo(cSetting.StringValue.Value))
                        {
                            cSetting.StringValue.Value = portalUserClass;
                            configSettingAccess.Update(cSetting);
                        }
                        fUpdateClassName = false;
                    }
                    if (0 == cSetting.KeyCode.Value.CompareTo("PortalName"))
                    {
                        if (0 != portalName.CompareTo(cSetting.StringValue.Value))
                        {
                            cSetting.StringValue.Value = portalName;
                            configSettingAccess.Update(cSetting);
                        }
                        fUpdatePortalName = false;
                    }
                    if (0 == cSetting.KeyCode.Value.CompareTo("LogLoginsToNotes"))
                    {
                        if (0 != noteSetting.CompareTo(cSetting.StringValue.Value))
                        {
                            cSetting.StringValue.Value = noteSetting;
                            configSettingAccess.Update(cSetting);
                        }
                        fUpdateLogSetting = false;
                    }
                    if (0 == cSetting.KeyCode.Value.CompareTo("DateUdfTimeStamp"))
                    {
                        // The date field is compared as an integer, because it is stored in
                        // IntegerValue rather than StringValue.
                        if (cSetting.IntegerValue.Value != nDateUDF)
                        {
                            cSetting.IntegerValue.Value = nDateUDF;
                            configSettingAccess.Update(cSetting);
                        }
                        fUpdateDateUDF = false;
                    }
                }
                if (fUpdateClassName)
                {
                    // New records use the same ApplicationCode and TaskCode as the read filter,
                    // with an empty SubKeyCode, so the next load finds them.
                    ConfigSetting cSetting = new ConfigSetting();
                    cSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                    cSetting.TaskCode.Value = "Portal";
                    cSetting.KeyCode.Value = "UserClassName";
                    cSetting.SubKeyCode.Value = "";
                    cSetting.StringValue.Value = portalUserClass;
                    configSettingAccess.Insert(cSetting);
                }
                if (fUpdatePortalName)
                {
                    ConfigSetting cSetting = new ConfigSetting();
                    cSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                    cSetting.TaskCode.Value = "Portal";
                    cSetting.KeyCode.Value = "PortalName";
                    cSetting.SubKeyCode.Value = "";
                    cSetting.StringValue.Value = portalName;
                    configSettingAccess.Insert(cSetting);
                }
                if (fUpdateLogSetting)
                {
                    ConfigSetting cSetting = new ConfigSetting();
                    cSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                    cSetting.TaskCode.Value = "Portal";
                    cSetting.KeyCode.Value = "LogLoginsToNotes";
                    cSetting.SubKeyCode.Value = "";
                    cSetting.StringValue.Value = noteSetting;
                    configSettingAccess.Insert(cSetting);
                }
                if (fUpdateDateUDF)
                {
                    ConfigSetting cSetting = new ConfigSetting();
                    cSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                    cSetting.TaskCode.Value = "Portal";
                    cSetting.KeyCode.Value = "DateUdfTimeStamp";
                    cSetting.SubKeyCode.Value = "";
                    cSetting.IntegerValue.Value = nDateUDF;
                    configSettingAccess.Insert(cSetting);
                }
            }
            catch (System.Exception ex)
            {
                // The exception message is shown, and the return skips the close script below.
                SessionVars.Alert(this, ex.Message);
                return;
            }

            // The close script is registered only after a save without error; a failed save is
            // shown in an alert and the dialog stays open. Any updates already made are not
            // rolled back.
            RegisterStartupScript("close", "<script language=javascript>window.close();</script>");

        }

        private void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Closes the window the same way a successful save does, without reading or writing
            // any settings.
            RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
        }
}
}
