// Stand-in for System.Web.Mobile (ASP.NET mobile controls): MobilePage, the page that shows one Form at a time.
using System.Web.Mobile;

namespace System.Web.UI.MobileControls
{
    /// <summary>
    /// A page of mobile Forms: only the active form renders, as plain HTML. The page's view state travels in the
    /// active form's hidden field; the posting form names itself in __ACTIVEFORM, so a postback returns to it.
    /// </summary>
    public class MobilePage : Page
    {
        internal const string ActiveFormKey = "__ACTIVEFORM";
        private Form activeForm;
        private string clientViewState = "";
        private MobileCapabilities device;
        private PageStatePersister persister;
        private bool endRequested;

        /// <summary>The form that renders: the one set, else the one that posted, else the first.</summary>
        public Form ActiveForm
        {
            get
            {
                if (activeForm == null)
                {
                    string posted = IsPostBack ? Request.Form[ActiveFormKey] : null;
                    if (!string.IsNullOrEmpty(posted))
                        activeForm = FindControl(posted) as Form;
                    if (activeForm == null)
                        activeForm = FirstForm(this);
                }
                return activeForm;
            }
            set { activeForm = value; }
        }

        /// <summary>The requesting browser's capabilities, as <see cref="MobileCapabilities"/>.</summary>
        public MobileCapabilities Device
        {
            get
            {
                if (device == null)
                {
                    device = Request.Browser as MobileCapabilities;
                    if (device == null)
                    {
                        device = new MobileCapabilities(Request.Browser);
                        Request.Browser = device;
                    }
                }
                return device;
            }
        }

        protected override void OnPreInit(EventArgs e)
        {
            // Request.Browser is a MobileCapabilities on a mobile page, as the pages cast it.
            MobileCapabilities caps = Device;
            // The forms carry the page's view state, as a page's HtmlForm would.
            RegisterViewStateHandler();
            base.OnPreInit(e);
        }

        /// <summary>Redirects and ends the response.</summary>
        public void RedirectToMobilePage(string url)
        {
            RedirectToMobilePage(url, true);
        }

        public virtual void RedirectToMobilePage(string url, bool endResponse)
        {
            endRequested = endResponse;
            Response.Redirect(url, endResponse);
        }

        /// <summary>The page's state travels in the active form's __VIEWSTATE field.</summary>
        protected override PageStatePersister PageStatePersister
        {
            get { return persister ?? (persister = new FormStatePersister(this)); }
        }

        private sealed class FormStatePersister : PageStatePersister
        {
            public FormStatePersister(MobilePage page) : base(page)
            {
            }

            public override void Load()
            {
                string posted = Page.Request.Form["__VIEWSTATE"];
                if (string.IsNullOrEmpty(posted))
                    return;
                Pair state = (Pair)new ObjectStateFormatter().Deserialize(posted);
                ViewState = state.First;
                ControlState = state.Second;
            }

            public override void Save()
            {
                ((MobilePage)Page).clientViewState = ViewState == null && ControlState == null
                    ? "" : new ObjectStateFormatter().Serialize(new Pair(ViewState, ControlState));
            }
        }

        internal string ClientViewState
        {
            get { return clientViewState; }
        }

        /// <summary>The URL a form posts back to: this page with its query string.</summary>
        internal string PostBackUrl
        {
            get { return Request.RawUrl; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // A page that caught the end of its redirect (a catch (Exception) around RedirectToMobilePage) runs on
            // under Mono with that abort still pending, to fire in a later request on this thread: end it here.
            if (endRequested && (System.Threading.Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) != 0)
            {
                System.Threading.Thread.ResetAbort();
                Response.End();
            }
            Form form = ActiveForm;
            writer.Write("<!DOCTYPE html>\n<html><head><meta name=\"viewport\" content=\"width=device-width\" />");
            writer.Write("<title>");
            writer.WriteEncodedText(form != null ? form.Title : "");
            writer.Write("</title></head>\n<body>\n");
            if (form != null)
                form.RenderControl(writer);
            writer.Write("\n</body></html>\n");
        }

        private static Form FirstForm(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Form)
                    return (Form)c;
                Form f = FirstForm(c);
                if (f != null)
                    return f;
            }
            return null;
        }
    }
}
