using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Web.UI
{
    /// <summary>
    /// A link button shown as an image (with a second image under the mouse) and its text; a click
    /// posts back and raises Click and Command as a LinkButton does.
    /// </summary>
    public partial class ImageLinkButton : LinkButton
    {
        /// <summary>The value client scripts pass to say the button was clicked.</summary>
        public const string BTN_CLICKED = "BTN_CLICKED";

        public string ImageUrl
        {
            get { return (string)ViewState["ImageUrl"] ?? ""; }
            set { ViewState["ImageUrl"] = value; }
        }

        public string ImageOverUrl
        {
            get { return (string)ViewState["ImageOverUrl"] ?? ""; }
            set { ViewState["ImageOverUrl"] = value; }
        }

        public string AltText
        {
            get { return (string)ViewState["AltText"] ?? ""; }
            set { ViewState["AltText"] = value; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (ImageUrl.Length > 0)
            {
                string url = ResolveClientUrl(ImageUrl);
                writer.AddAttribute(HtmlTextWriterAttribute.Src, url);
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, AltText);
                writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
                if (ImageOverUrl.Length > 0)
                {
                    writer.AddAttribute("onmouseover", "this.src='" + ResolveClientUrl(ImageOverUrl) + "'");
                    writer.AddAttribute("onmouseout", "this.src='" + url + "'");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            base.RenderContents(writer);
        }
    }

    /// <summary>
    /// A combo box: a text box whose value may be typed or picked from its items (an option list).
    /// Value is the text posted.
    /// </summary>
    public partial class MaxComboBox : ListControl, IPostBackDataHandler
    {
        public string Value
        {
            get { return (string)ViewState["Value"] ?? ""; }
            set { ViewState["Value"] = value ?? ""; }
        }

        public override string Text
        {
            get { return Value; }
            set { Value = value; }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Input; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Value);
            writer.AddAttribute("list", ClientID + "_items");
            base.AddAttributesToRender(writer);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_items");
            writer.RenderBeginTag("datalist");
            foreach (ListItem item in Items)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, item.Text);
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
                Page.RegisterRequiresPostBack(this);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == Value)
                return false;
            Value = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
            OnSelectedIndexChanged(EventArgs.Empty);
        }
    }

    /// <summary>A menu of the page header: its caption and icon; the header shows the enabled ones.</summary>
    public partial class TopMenu
    {
        public TopMenu(string text, string iconSrc)
        {
            Text = text;
            this.iconSrc = iconSrc;
            Enabled = true;
        }

        public string Text;
        public string iconSrc;
        public bool Enabled;
    }

    /// <summary>A record that can no longer be read (deleted, or out of reach).</summary>
    public partial class UnavailableEntryException : Exception
    {
        public UnavailableEntryException() : base("The record is not available.") { }
    }

    /// <summary>
    /// Shows the progress of a long operation while the page is still being written: a line of
    /// text and a percentage, sent to the browser at once.
    /// </summary>
    public partial class Progress
    {
        private readonly Page m_Page;
        private bool m_Started;

        public Progress(Page page)
        {
            m_Page = page;
        }

        public void InitShowProgress()
        {
            HttpResponse response = m_Page.Response;
            response.Write("<div id=\"__progress\" class=\"progress\"><span id=\"__progressText\"></span> <span id=\"__progressDetail\"></span> <span id=\"__progressPercent\"></span></div>");
            response.Flush();
            m_Started = true;
        }

        public void ShowProgress(string text)
        {
            ShowProgress(text, string.Empty, -1);
        }

        public void ShowProgress(string text, string detail, int percent)
        {
            if (!m_Started)
                InitShowProgress();
            HttpResponse response = m_Page.Response;
            response.Write("<script type=\"text/javascript\">"
                + "document.getElementById('__progressText').innerHTML = '" + Js(HttpUtility.HtmlEncode(text)) + "';"
                + "document.getElementById('__progressDetail').innerHTML = '" + Js(HttpUtility.HtmlEncode(detail)) + "';"
                + "document.getElementById('__progressPercent').innerHTML = '" + (percent >= 0 ? percent + "%" : "") + "';"
                + "</script>");
            response.Flush();
        }

        private static string Js(string s)
        {
            return (s ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n");
        }
    }

    /// <summary>The areas of the portal whose current record the key manager keeps.</summary>
    public enum MaxPageArea
    {
        UNKNOWN = 0,
        ADDRESSBOOK = 1,
        CASE = 2,
        OPPORTUNITY = 3,
        KNOWLEDGEBASE = 4,
        CAMPAIGN = 5,
        COMPANYLIBRARY = 6,
        EMAIL = 7,
        APPOINTMENT = 8,
        TASK = 9
    }

    /// <summary>
    /// Keeps, for the session, the current record of each area of the portal (the address book's
    /// current entry is area 1) and the key set last.
    /// </summary>
    public partial class KeyManager
    {
        public enum KeyType
        {
            Unknown = MaxPageArea.UNKNOWN,
            AddressBook = MaxPageArea.ADDRESSBOOK,
            CSCase = MaxPageArea.CASE,
            Opportunity = MaxPageArea.OPPORTUNITY,
            KnowledgeBaseEntry = MaxPageArea.KNOWLEDGEBASE,
            Campaign = MaxPageArea.CAMPAIGN,
            CompanyLibrary = MaxPageArea.COMPANYLIBRARY,
            Email = MaxPageArea.EMAIL,
            Appointment = MaxPageArea.APPOINTMENT,
            Task = MaxPageArea.TASK
        }

        /// <summary>The area that sets a key.</summary>
        public enum Sender
        {
            AddressBook = MaxPageArea.ADDRESSBOOK,
            CSCase = MaxPageArea.CASE,
            Opportunity = MaxPageArea.OPPORTUNITY,
            KnowledgeBase = MaxPageArea.KNOWLEDGEBASE,
            Campaign = MaxPageArea.CAMPAIGN,
            CompanyLibrary = MaxPageArea.COMPANYLIBRARY,
            Email = MaxPageArea.EMAIL,
            Hotlist = MaxPageArea.TASK
        }

        private const string KeysSessionName = "__MaxPageKeys";
        private const string LastKeySessionName = "__MaxPageLastKey";
        private readonly System.Web.SessionState.HttpSessionState m_Session;

        public KeyManager(Page page)
        {
            m_Session = page.Session;
        }

        private Hashtable Keys
        {
            get
            {
                Hashtable keys = m_Session[KeysSessionName] as Hashtable;
                if (keys == null)
                {
                    keys = new Hashtable();
                    m_Session[KeysSessionName] = keys;
                }
                return keys;
            }
        }

        /// <summary>The current record of the area, or "" when it has none.</summary>
        public string GetKey(int area)
        {
            return (string)Keys[area] ?? "";
        }

        public string GetKey(Enum area)
        {
            return GetKey(Convert.ToInt32(area));
        }

        /// <summary>Makes the key the area's current record ("" for none).</summary>
        public void Update(int area, string key)
        {
            Keys[area] = key ?? "";
            if (!string.IsNullOrEmpty(key))
                m_Session[LastKeySessionName] = key;
        }

        public void Update(Enum area, string key)
        {
            Update(Convert.ToInt32(area), key);
        }

        /// <summary>The key set last in any area.</summary>
        public string GetLastKey()
        {
            return (string)m_Session[LastKeySessionName] ?? "";
        }
    }

    /// <summary>The key manager of a page.</summary>
    public partial class MaxPageKeyManager : KeyManager
    {
        public MaxPageKeyManager(Page page) : base(page) { }
    }

    /// <summary>
    /// The request parameters of the appointment dialog: the appointment's key (key), the record
    /// it is made for (linkKey), whose calendar (calUser, else the logged-in user), the e-mail it is
    /// made from (emailId), a date (sParam), and where it was opened (s: Content, Company, …).
    /// </summary>
    public partial class DialogParameters
    {
        private string m_CalendarUserID;

        public DialogParameters(string loggedInUserID, Page page, Valraria.Data.UserAccess userAccess)
        {
            HttpRequest request = page.Request;
            CurrentEntryKey = request.QueryString["key"] ?? "";
            ParentKey = request.QueryString["linkKey"] ?? "";
            VarParameter = request.QueryString["sParam"] ?? "";
            CurrentEmailId = request.QueryString["emailId"] ?? "";
            IsForActivities = request.QueryString["forActivities"] == "1";
            IsActivityTemplateAppointment = request.QueryString["template"] == "1";
            m_CalendarUserID = request.QueryString["calUser"] ?? loggedInUserID ?? "";
            Source = MaxTabbedAppointmentDialog.AppointmentDialogCallSource.Content;
            string source = request.QueryString["s"];
            if (!string.IsNullOrEmpty(source))
                foreach (MaxTabbedAppointmentDialog.AppointmentDialogCallSource s in Enum.GetValues(typeof(MaxTabbedAppointmentDialog.AppointmentDialogCallSource)))
                    if (string.Compare(s.ToString(), source, true) == 0)
                        Source = s;
        }

        public string CurrentEntryKey { get; private set; }
        public string ParentKey { get; private set; }
        public string VarParameter { get; private set; }
        public string CurrentEmailId { get; private set; }
        public bool IsForActivities { get; private set; }
        public bool IsActivityTemplateAppointment { get; private set; }
        public MaxTabbedAppointmentDialog.AppointmentDialogCallSource Source { get; private set; }

        public string CalendarUserID
        {
            get { return m_CalendarUserID; }
        }

        public void SetCalendarUserID(string userID)
        {
            m_CalendarUserID = userID ?? "";
        }
    }
}
