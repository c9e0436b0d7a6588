/*
 * Error page that shows the message stored in session under "lastErrorException" and offers a link
 * back to the login page. Page_Load reads the string resource manager and the last error from
 * session, then picks the wording of the public LoginPage fragment from that message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using RenvaZa;
using System.Web.SessionState;

namespace Valraria.External
{
    public class Error : Page, IRequiresSessionState
    {
        protected HtmlForm MxError;
        protected Label lblMessage;
        private StrResourceMgr m_StrMgr;
        #region Code Behind Properties
        new protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
        new protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion

        #region Web 表單設計工具產生的程式碼
        /// <summary>
        /// HTML fragment built in Page_Load around the URL from
        /// ExternalSessionManagement.GetErrorLoginPage; empty before then.
        /// </summary>
        public string LoginPage = "";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Session must already hold a StrResourceMgr under this key, since the comparison
            // below calls it without a null check.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            try
            {
                // A missing session entry makes ToString throw NullReferenceException, which the
                // handler below turns into a fixed fallback text.
                lblMessage.Text = Session["lastErrorException"].ToString();
            }
            catch (NullReferenceException)
            {
                lblMessage.Text = "Unknown Error";
            }
            // Only these two resource messages, compared for equality with CompareTo returning 0,
            // get the "again later" wording; any other text, including the fallback, gets "again."
            if (lblMessage.Text.CompareTo(m_StrMgr.GetString(-1, "MSG_LoginErrorPortalNotEnabled")) == 0 || 0 == lblMessage.Text.CompareTo(m_StrMgr.GetString(-1, "MSG_LoginErrorBadContext")))
            {
                LoginPage = "Try to <a href=\"" + ExternalSessionManagement.GetErrorLoginPage(this) + "\">login</a> again later.";
            }
            else
            {
                LoginPage = "Try to <a href=" + ExternalSessionManagement.GetErrorLoginPage(this) + ">login</a> again.";
            }
        }

        /// <summary>
        /// 此為設計器支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 這個呼叫是 ASP.NET Web Form 設計工具所必須的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
