/*
 * Shows one news item in a pop-up dialog, found by the key in the query string, with its date, its
 * text and an optional link. Page_Load reads the string resource manager, the login string and the
 * address-book object from session state and checks the login. It then reads the item through a
 * news-item access object and fills the date label, the story text box and the attachment link
 * according to the item's link type. For knowledge-base links it also queries an article list and
 * makes the link open the article in a modal dialog. PageCaption starts as a localized window
 * caption and gains the headline when one exists.
 */
using System;

namespace Valraria.External.Dialogs.News
{
    public class NewsItem : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState 
    {
        protected System.Web.UI.WebControls.Label lblDate;
        protected System.Web.UI.WebControls.HyperLink hlnkAttachment;
        protected System.Web.UI.WebControls.TextBox txtStory;
        protected System.Web.UI.WebControls.ImageButton btnClose;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        //make profile property for designer at least
        protected System.Web.Profile.DefaultProfile Profile
        {
            // The context's profile is cast to the default profile type, so the getter throws if a
            // different profile class is in use.
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance 
        {
            get 
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Taken from session on each load, and every user-facing string on the page comes from it
        /// with -1 as its first argument.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrMgr;
        /// <summary>
        /// Holds the localized caption alone, or that caption followed by " -- " and the headline
        /// when the headline is not empty.
        /// </summary>
        public string PageCaption;

        //is for onload event of first page accessed
        protected void Page_Load(object sender, System.EventArgs e)
        {     
            m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
            
            //if not login, redirect to login
            String loginMessage = ExternalSessionManagement.CheckMainLogin(this, "../../PopupTimeOut.aspx");
            ExternalSessionManagement.SetupDialogKeypressEvents(this, "window.close();");

            // Hidden by default; only the weblink case and a kblink case with a found article make
            // it visible again.
            hlnkAttachment.Visible = false;
            //setup buttons
            btnClose.Attributes.Add("onclick", "window.close();");
        
            //get the key out
            String loggedIn = Session["loginString"].ToString();
            // Double quotes and backslashes are removed because the key is placed inside a quoted
            // KEY(...) filter below; for example a"b becomes ab.
            String itemKey = Request.QueryString["key"].ToString().Replace("\"", "").Replace("\\", "");
            Valraria.Data.AddressBookMaster addressBookMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
            Valraria.Data.NewsItemAccess newsAccess = addressBookMaster.CreateNewsItemAccess(loggedIn);
            Valraria.Data.NewsItemList newsItems = newsAccess.ReadList("KEY(\"" + itemKey + "\")", 0);

            PageCaption = m_StrMgr.GetString(-1, "GEN_NewsItemWindowCaption");

            // When nothing matches, such as for an unknown key, localized error texts replace the
            // item and the caption gets no headline.
            if (0 == newsItems.Count)
            {
                lblDate.Text = m_StrMgr.GetString(-1, "MSG_NewsItemErrorTitle");
                txtStory.Text = m_StrMgr.GetString(-1, "MSG_NewsItemErrorText");
            }
            else
            {
                Valraria.Data.NewsItem newsItem = newsItems.Item(0);
                // The release date is turned into a string and parsed back so that it can be shown
                // in the long date format of the current culture.
                lblDate.Text = System.DateTime.Parse(newsItem.ReleaseDate.DateValue.ToString()).ToLongDateString();

                hlnkAttachment.Target = "portalstoryattachment";
                // The LinkType value decides what the text box shows and whether the link appears.
                switch (newsItem.LinkType.Value)
                {
                    case (int) Valraria.Data.eNewsLinkType.message:
                        hlnkAttachment.Visible = false;
                        txtStory.Text = newsItem.StoryText.Value;
                        break;
                    // The text box gets the abstract, a blank line and a localized prompt, and the
                    // story text itself becomes the link URL.
                    case (int) Valraria.Data.eNewsLinkType.weblink:
                        hlnkAttachment.Visible = true;
                        //use the attachment url
                        txtStory.Text = newsItem.Abstract.Value;
                        txtStory.Text += "\r\n\r\n";
                        txtStory.Text += m_StrMgr.GetString(-1, "MSG_NewsItemAttachmentMessageUrl");
                        txtStory.Text += "\r\n";

                        //set attachment link
                        hlnkAttachment.NavigateUrl = newsItem.StoryText.Value;
                        break;
                    // Attached files show the full story text with no link, the same as plain
                    // messages.
                    case (int) Valraria.Data.eNewsLinkType.attachedfile:
                        hlnkAttachment.Visible = false;
                        txtStory.Text = newsItem.StoryText.Value;
										
                        break;
                    // Here the story text holds an article number, which is looked up among
                    // articles whose Status equals 1.
                    case (int) Valraria.Data.eNewsLinkType.kblink:
                        //abstract
                        txtStory.Text = newsItem.Abstract.Value;
                        txtStory.Text += "\r\n\r\n";
                        //not sure if this will really happen
                        hlnkAttachment.Visible = false;
                        //get the KB article
                        Valraria.Data.ArticleAccess articleAccess = addressBookMaster.CreateArticleAccess(loggedIn);
                        Valraria.Data.ArticleList articles = articleAccess.ReadList("AND(EQ(Status," + 
                            "1" + 
                            "),EQ(ArticleNumber,\"" + 
                            newsItem.StoryText.Value + "\"))", 0);
                        if (0 < articles.Count)
                        {
                            // The link gets an onclick that opens Article.aspx in a modal dialog
                            // and an empty NavigateUrl, so it acts as a button.
                            hlnkAttachment.Visible = true;
                            // Each + in the article key is replaced with a marker string before
                            // URL-encoding, so the key passed to Article.aspx contains no +.
                            String articleKey = Server.UrlEncode(((Valraria.Data.MxObject)articles.Item(0)).Key.Replace("+","SDpLuSs"));
                            //fake button
                            hlnkAttachment.Attributes.Add("onclick", "window.showModalDialog('../../Dialogs/News/Article.aspx?key=" + 
                                articleKey + "', window, " +
                                "'edge: Raised;help:no;resizable:no; status:yes; scroll:auto; dialogWidth:620px; dialogHeight:610px;');");
                            //no link
                            hlnkAttachment.NavigateUrl = "";
                            txtStory.Text += m_StrMgr.GetString(-1, "MSG_NewsItemAttachmentMessageKb");
                        }
                        else
                        {
                            txtStory.Text += m_StrMgr.GetString(-1, "MSG_NewsItemAttachmentMessageKbError");
                        }
                        txtStory.Text += "\r\n";
                        break;
                    // Any other link type shows a localized error instead of the story.
                    default:
                        hlnkAttachment.Visible = false;
                        txtStory.Text = m_StrMgr.GetString(-1, "MSG_NewsItemStoryTypeError");
                        break;
                }
                if( 0 < newsItem.Headline.ToString().Length )
                {
                    PageCaption = PageCaption + " -- " + newsItem.Headline.ToString();
                }
            }
        }

        /// <summary>
        /// InitializeComponent has an empty body, so in effect only the base initialization runs.
        /// </summary>
        override protected void OnInit(System.EventArgs e)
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
        }

    }
}
