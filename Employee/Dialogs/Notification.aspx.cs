/*
 * Renders a notification dialog page with response options and appointment details, with its
 * labels localized. Page_Load first runs Initialize, which checks the login and pulls the address
 * book master, string resource manager and logged-in user from session. If that fails, a client
 * script closes the window and m_SessionExpired stays true, so the Open and OK handlers return
 * early. On the first request only, the localized texts are loaded and the current user's key is
 * put in a hidden field. Private helpers format text, dates, times and address book names, and
 * Open and Cancel reply with a script that closes the window.
 */
using System;
using System.Web;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.SessionState;
using RenvaZa;
using Valraria.Function;
using Valraria.Data;


using Valraria.Employee.StaticClasses;
using Valraria.Employee.Content;
using Valraria.Employee.Function;
using Valraria.Employee.Dialogs;


namespace Valraria.Employee.Dialogs
{
    public partial class Dialogs_Notification : System.Web.UI.Page, IRequiresSessionState
    {
        private AddressBookMaster m_AbMaster;   // Address Book master class
        private string m_LoginString;           // Address Book database login string
        private StrResourceMgr m_StrResMgr;
        private ParentListManager plManager;
        /// <summary>
        /// Set at the start of every Page_Load. Page_Load runs before button click events in the
        /// page lifecycle, so the handlers below always see the value for the current request.
        /// </summary>
        private bool m_SessionExpired = false;
        /// <summary>
        /// added to make website compilable in VS2010
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected override void OnInitComplete(EventArgs e)
        {
            base.OnInitComplete(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Initialize returns true on success, so its negation marks the session as expired.
            m_SessionExpired = !this.Initialize();
            if (m_SessionExpired)
                return;

            // Labels and the hidden field keep their values across postbacks, so they are only
            // filled on the first request.
            if(!IsPostBack)
            {
                this.LoadGuiStrings();
                User loggedInUser = (User)Session["loggedInUser"];
                hdfCurrentUserKey.Value = loggedInUser.Key;
            }
        }

        private bool Initialize()
        {
            string msg, jsString;
            try
            {
                // CheckLogin throwing UnauthorizedAccessException takes the first catch. Any other
                // failure in these four steps takes the generic catch.
                m_LoginString = UserAccess.CheckLogin(this);
                m_AbMaster = (AddressBookMaster)Session["maxAb"];
                m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
                plManager = new ParentListManager(m_AbMaster, m_LoginString, (User)Session["loggedInUser"]);
            }
            catch (UnauthorizedAccessException) {
                // Closes the window with "2", while the generic path below sets window.returnValue
                // to '0'.
                Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this, "2");
                return false;   // session expired
            }
            catch(Exception){
                // The resource manager is read again from session rather than from m_StrResMgr,
                // because the exception may have been thrown before that field was assigned.
                msg = ((StrResourceMgr)Session["StringResourceManager"]).GetString(-1, "MSG_SESSION_EXPIRED");
                jsString = "alert('Exception: " + msg + "');" +
                           "window.returnValue = '0';" +
                           "window.close();";
                // Uses an empty script key, so only one startup script can be registered under it
                // for this page type.
                ClientScript.RegisterStartupScript(this.GetType(), "", Valraria.Employee.SessionVars.ScriptEnclose(jsString));
                return false;   // session expired
            }
            return true;
        }

        private void LoadGuiStrings()
        {
            lblResponseTitle.Text = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_Response");
            lblSelectResp.Text = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_SelResponse");
            rdoRespNone.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_None");
            rdoRespDecline.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_Decline");
            rdoRespAccept.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_Accept");
            rdoRespTentative.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_Tentative");
            lblDetailsTitle.Text = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_Details");
            lblSubject.Text = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_Subject");
            lblScheduledFromTitle.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ScheduledFrom");
            lblScheduledOnTitle.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ScheduledOn");
            lblApptWithTitle.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptWith");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_Cancel");
            btnOK.Text = m_StrResMgr.GetString(-1, "GEN_OK");
            btnOpen.Text = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_OpenAppt");
            this.Title = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_Title");
        }

        /// <summary>
        /// Method that trims strings with long text and carriage for display
        /// </summary>
        private string TrimText(string text, int length)
        {
            // Starting at 0 makes the loop run at least once. It strips leading CRLF pairs one by
            // one until the text no longer starts with one. Empty text gives -1 and stops the
            // loop.
            int index = 0;

            while (index == 0)
            {
                index = text.IndexOf("\r\n");
                if (index == 0)
                    text = text.Remove(0, 2);
            }

            // Truncation happens before the line cut. A long first line therefore ends up cut at
            // length plus "...".
            if (text.Length > length)
                text = text.Substring(0, length) + "...";

            // Keeps only the first line. For example, "\r\nHi\r\nthere" becomes "Hi\r\nthere":
            // index 2 and totalIndex 8 give "Hi" and then "Hi...".
            index = text.IndexOf("\r\n");
            if (index > 0)
            {
                int totalIndex = text.Length - 1;
                text = text.Substring(0, index);
                if (index < totalIndex)
                    text += "...";

            }
            
            return text;
        }

        /// <summary>
        /// Method returning the appropriate date value
        /// </summary>
        private string GetDateString(string dateValue)
        {
            // Parses and formats with the current thread culture.
            return Convert.ToDateTime(dateValue).ToLongDateString();
        }

        /// <summary>
        /// Method returning the appropriate time value
        /// </summary>
        private string GetTimeString(string timeValue)
        {
            DateTime time = Convert.ToDateTime(timeValue);

            // A time of exactly midnight is treated as having no time and shows the localized
            // timeless text. "14:30" shows as a short time instead.
            if (time.Hour == 0 && time.Minute == 0)
                return m_StrResMgr.GetString(-1, "MSG_ALARM_Timeless");
            else
                return time.ToShortTimeString();
        }
        /// <summary>
        /// Method returning the abentry name built from first and last name
        /// </summary>
        private string GetAbEntryName(string firstName,string lastName)
        {
            // For example, "Ann" and "Smith" give "Smith, Ann", while an empty or null first name
            // gives just "Smith".
            if (!string.IsNullOrEmpty(firstName))
                return lastName + ", " + firstName;
            else
                return lastName;
        }

        /// <summary>
        /// Method returning the appropriate abentry name given the key
        /// </summary>
        private string GetAbEntryName(string abKey)
        {
            // Looks up the entry by key and uses only the first result. It returns "" when nothing
            // is found or the type matches none of the branches.
            AbEntryAccess access = m_AbMaster.CreateAbEntryAccess(m_LoginString);
            AbEntryList abEntries = access.ReadList(MxSearchString.MakeKEY(abKey));
            if (abEntries != null && abEntries.Count > 0)
            {
                AbEntry abEntry = abEntries[0];
                // This is an exact type comparison, so a subclass of Company, Individual or
                // Contact falls through to the empty string.
                if (abEntry.GetType() == typeof(Company))
                {
                    Company company = (Company)abEntry;
                    return company.CompanyName.Value;
                }
                else if (abEntry.GetType() == typeof(Individual))
                {
                    Individual individual = (Individual)abEntries[0];

                    // A company name is appended after a dash, for example "Smith, Ann - Example
                    // Co". Without one, only the person's name is returned.
                    if (string.IsNullOrEmpty(individual.CompanyName.Value))
                        return GetAbEntryName(individual.FirstName.Value, individual.LastName.Value);
                    else
                        return GetAbEntryName(individual.FirstName.Value, individual.LastName.Value) + " - " + individual.CompanyName.Value;
                }
                else if (abEntry.GetType() == typeof(Contact))
                {
                    Contact contact = (Contact)abEntries[0];

                    if (string.IsNullOrEmpty(contact.CompanyName.Value))
                        return GetAbEntryName(contact.FirstName.Value, contact.LastName.Value);
                    else
                        return GetAbEntryName(contact.FirstName.Value, contact.LastName.Value) + " - " + contact.CompanyName.Value;
                }
            }

            return "";
        }

        private string GetWindowCloseScript()
        {
            // The script tag is written directly into the response by Response.Write, ahead of the
            // page's own markup.
            StringBuilder sb = new StringBuilder("");
            sb.Append("<script type=\"text/javascript\">");
            sb.Append("window.close()");
            sb.Append("</script>");
            return sb.ToString();
        }
        #region -- Methods for Buttons and Others --

        protected void btnOpen_Click(object sender, EventArgs e)
        {
           
            // Unlike Cancel, Open writes no close script when the session has expired. In that
            // case Initialize has already registered its own close script.
            if (m_SessionExpired)
                return;

           
            Response.Write(this.GetWindowCloseScript());
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            if (m_SessionExpired)
                return;
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel does not check m_SessionExpired, so it writes the close script whatever the
            // session state.
            Response.Write(this.GetWindowCloseScript());
        }

        #endregion --  Methods for Buttons and Others  --

    }
}
