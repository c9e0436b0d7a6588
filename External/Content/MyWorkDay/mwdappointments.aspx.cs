/*
 * Shows a printable list of the current user's appointments between two dates as a two-column grid
 * of icon and HTML text. OnInit fetches the string resource manager from session. Page_Load then
 * fills the localized labels, LoadSettings resolves the login, address book and date range, and
 * LoadAppointments reads, sorts and binds the appointments. The range is held in CurFromDate and
 * CurToDate between those two calls and copied into session so later requests reuse it. Grid item
 * binding turns the numeric icon column into an image.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.External;
using RenvaZa;
using Valraria.Data;

namespace Valraria.External.Content.MyWorkDay
{
    public class mwdAppointments : Page, IRequiresSessionState
    {
        #region Declarations

        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden appToComplete;
        protected System.Web.UI.HtmlControls.HtmlInputHidden forAllUsers;
        protected System.Web.UI.HtmlControls.HtmlInputHidden forAllOccurences;
        protected System.Web.UI.WebControls.Label lblEvent;
        protected System.Web.UI.WebControls.TextBox txtFrom;
        protected System.Web.UI.WebControls.TextBox txtTo;
        protected System.Web.UI.WebControls.ImageButton btnRefresh;
        protected System.Web.UI.WebControls.Label lblStatus;
        protected System.Web.UI.WebControls.DataGrid apptsGrid;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax) this.Context.ApplicationInstance; }
        }
        
        // Local fields
        string LoginString;
        /// <summary>
        /// Taken from session in LoadSettings. LoadAppointments uses it to create the appointment
        /// access object, so LoadSettings must run first.
        /// </summary>
        AddressBookMaster m_maxAb;
        RenvaZa.StrResourceMgr m_StrMgr;
        protected string interfaceStringFrom = "";
        protected string interfaceStringTo = "";

        /// <summary>
        /// Set by LoadSettings and read by LoadAppointments. Both are reduced to whole dates before
        /// querying because they pass through ToShortDateString.
        /// </summary>
        DateTime CurFromDate;
        DateTime CurToDate;

        #endregion

        #region "Page Event Handlers"
        protected void Page_Load(object sender, System.EventArgs e) 
        {
            // Get the String Resources for The Current Language
            lblEvent.Text = m_StrMgr.GetString(-1, "GEN_TITLE_EVENTS");
            pageTitle.InnerText = Resources.Internal.GEN_MAX_EXTERNAL_PORTAL + ": " +
                m_StrMgr.GetString(-1, "GEN_TITLE_APPT_PRINT");
            interfaceStringFrom = m_StrMgr.GetString(-1, "FLD_SEARCH_COMM_FROM");
            interfaceStringTo = m_StrMgr.GetString(-1, "FLD_SEARCH_COMM_TO");

            // Any exception escaping either call is swallowed here, so the page shows only what
            // the labels already hold.
            try 
            {
                LoadSettings();
                LoadAppointments();
            } 
            catch 
            {
            }
        }

        #endregion

        private void LoadSettings()
        {
            try
            {
                LoginString = UserAccess.CheckLogin(this);
                m_maxAb = (AddressBookMaster)Session["maxAb"];
            }
            catch
            {
                // If the login check or the session lookup throws, the page content is replaced
                // with a script that reloads the top-level window.
                this.Controls.Clear();
                this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("top.window.location.reload(true);")));
                return;
            }

            Images.SetPortalFolderName(Session["PortalRootName"].ToString());

            // Calculate the default dates that will be shown
            try
            {
                // Textbox values take priority over session values, so a range the user entered is
                // used on postback.
                CurFromDate = DateTime.Parse(txtFrom.Text);
                CurToDate = DateTime.Parse(txtTo.Text);
                // A year before 1900 in either bound sends the code down the fallback path, just
                // like an unparsable value.
                if (CurFromDate.Year < 1900 || CurToDate.Year < 1900)
                {
                    throw new Exception();
                }

            }
            catch (Exception)
            {
                try
                {
                    // On a first visit the session keys are absent and ToString on null throws, so
                    // the range falls back to today through one month later, e.g. 10 March to 10
                    // April.
                    CurFromDate = DateTime.Parse(Session["eventsFilterFrom"].ToString());
                    CurToDate = DateTime.Parse(Session["eventsFilterTo"].ToString());
                }
                catch (Exception)
                {
                    CurFromDate = DateTime.Now;
                    CurToDate = DateTime.Now.AddMonths(1);
                }
                // The textboxes are written back only on the fallback path, so the displayed range
                // always matches the one in use.
                txtFrom.Text = CurFromDate.ToShortDateString();
                txtTo.Text = CurToDate.ToShortDateString();
            }

            // Saved on every load so a later request without textbox values restores the same
            // range.
            Session["eventsFilterFrom"] = CurFromDate.ToShortDateString();
            Session["eventsFilterTo"] = CurToDate.ToShortDateString();
        }

        private string GetCalendarUserKey()
        {
            return ExternalSessionManagement.GetEventsCalendarUser(this);
        }

        private void LoadAppointments()
        {
            try
            {
                AppointmentAccess apptAccess = m_maxAb.CreateAppointmentAccess(LoginString);
                // Both bounds are passed as short date strings converted by MaxData, so any time
                // of day is dropped.
                AppointmentList apptList = apptAccess.ReadListSpecial("", GetCalendarUserKey(), "", 
                                                                      MaxData.ParseStringToMxDate(CurFromDate.ToShortDateString()), 
                                                                      MaxData.ParseStringToMxDate(CurToDate.ToShortDateString()), 
                                                                      false,
                                                                      0);
                if (apptList.Count == 0)
                {
                    lblStatus.Visible = true;
                    // An empty result where From is later than To gets the ordering message
                    // instead of the plain "no events" message, e.g. From 5 May and To 1 May.
                    if (CurFromDate.Ticks > CurToDate.Ticks)
                        lblStatus.Text = m_StrMgr.GetString(-1, "MSG_MWD_CHRO_ORDER");
                    else
                        lblStatus.Text = m_StrMgr.GetString(-1, "MSG_MWD_NO_EVENT_INRANGE");
                }
                else
                {
                    lblStatus.Visible = false;
                }

                apptsGrid.DataSource = CreateDataView(apptList);
                apptsGrid.DataBind();
            }
            catch (Exception ex)
            {
                // Failures are written straight into the response rather than rethrown, so
                // Page_Load's catch never sees them.
                Response.Write("LoadAppointments exception: " + ex.Message);
            }
        }

        private DataView CreateDataView(AppointmentList apptList)
        {
            // Rows are added in sorted order because the DataView is built without a sort
            // expression.
            apptList = SortAppointmentsByStartDate(apptList);

            DataTable datatable = new DataTable("Appointments");
            DataColumn[] dataColumns = { new DataColumn("Icon"), new DataColumn("Activity") };
            datatable.Columns.AddRange(dataColumns);

            foreach (Appointment appt in apptList)
            {
                // Icon holds the raw icon type value, which apptsGrid_ItemDataBound later reads
                // back as cell text.
                object[] dataRow = {   appt.IconType.Value, 
                                       AppointmentLink(appt)
                                   };
                datatable.Rows.Add(dataRow);
            }

            return new DataView(datatable);
        }

        private string AppointmentLink(Appointment appt)
        {
            string apptLink = "<div id=mwd_objHeader>";
            apptLink += appt.DateTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
            // The time is appended only when its short time form differs from "12:00 AM", so
            // midnight entries show the date alone.
            if( DateTime.Parse(appt.DateTime.Value).ToShortTimeString() != "12:00 AM" )
                apptLink += ", " + DateTime.Parse(appt.DateTime.Value).ToShortTimeString();
            apptLink += "</div>" + "<font face=wingdings>§</font> ";
            // Only the appointment text is HTML-encoded. The surrounding div and font markup is
            // emitted as is.
            apptLink += Server.HtmlEncode(appt.Text.Value);
            return apptLink;
        }

        private void apptsGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            ListItemType itemType = e.Item.ItemType;
            // Separator, footer and header rows carry no icon value, so they are left untouched.
            if (itemType == ListItemType.Separator ||
                itemType == ListItemType.Footer)
                {
                    return;
                }

                TableCell cel;
                string imageValue;
                Image checkBoxImage;

                if (itemType == ListItemType.Header)
                {
                    return;
                }

                // The first cell holds the Icon column text. "0" means no icon and the cell is
                // blanked. Any other value must parse as an integer, or int.Parse throws.
                cel = (TableCell)e.Item.Controls[0];
                imageValue = cel.Text.Trim();
                if (imageValue != "0")
                {
                    checkBoxImage = new Image();
                    checkBoxImage.ImageUrl = Images.ImageUrlOfTaskIcon( int.Parse(imageValue) );
                    cel.Controls.Add(checkBoxImage);
                }
                else
                {
                    cel.Text = "";
                }
        }
        
        #region Web Form Designer generated code
        /// <summary>
        /// m_StrMgr must be set here because Page_Load uses it before LoadSettings runs, and the
        /// ItemDataBound handler must be wired before LoadAppointments binds the grid.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];
            InitializeComponent(); 
            apptsGrid.ItemDataBound += new DataGridItemEventHandler(apptsGrid_ItemDataBound);
            base.OnInit(e);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        private AppointmentList SortAppointmentsByStartDate(AppointmentList apptList)
        {
            // Copies the list into an ArrayList so it can be sorted with ApptComparer, then builds
            // a new AppointmentList in that order.
            ArrayList array = new ArrayList(apptList);
            array.Sort(new ApptComparer());
            AppointmentList sortedList = new AppointmentList();
            for (int i = 0; i < array.Count; i++)
            {
                sortedList.Add((Appointment)array[i]);
            }
            return sortedList;
        }
   }
}
