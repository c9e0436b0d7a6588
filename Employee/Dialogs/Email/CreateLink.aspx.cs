/*
 * Dialog page that builds an HTML anchor tag from a URL, an optional tooltip and optional link
 * text, and hands it back to the opening window through window.returnValue. OnInit loads localized
 * captions from a string resource manager kept in session and data-binds them. Page_Load checks a
 * session key; if it is missing, the page resubmits the opener's form, returns 'sessionexpired'
 * and closes. On OK, every user value is encoded before it goes into the tag.
 */
namespace Valraria.Employee.Dialogs.Email
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Employee.StaticClasses;
	using Valraria.Employee.PresentationLogic;
	using RenvaZa;

	/// <summary>
	/// Summary description for createlink.
	/// </summary>
	public class CreateLink : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}


		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		//---------------------------------------------------------------------------------------------
		private void SetInterfaceStrings()
		{
			// If no resource manager is in session, the captions keep their empty defaults and
			// DataBind is skipped.
			this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			if (this.m_StrResMgr == null)
			{
				return;
			}
	
			this.interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_DLG_TITLE");
			this.interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_INFO");
			this.interfaceStringType = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_TYPE");
			this.interfaceStringURL = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_URL");
			this.interfaceStringText = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_TEXT");
			this.interfaceStringTooltip = m_StrResMgr.GetString(-1, "GEN_CREATE_LINK_TOOLTIP");

			this.OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			this.CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			// Binding expressions on the page read the interfaceString fields, so DataBind must
			// run after they are assigned.
			Page.DataBind();
		}

		//---------------------------------------------------------------------------------------------
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Check if session still valid
			if (Session["maxAb"]==null)
			{
				this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose(
					"var callee = window.dialogArguments; callee.document.forms[0].submit();" + 
					"window.returnValue='sessionexpired'; window.close();"));
				// Returning here skips the button wiring and list setup, since the dialog is about
				// to close.
				return;
			}

			this.CancelButton.Attributes.Add("onclick", " window.close(); ");

			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);

			// List items persist across postbacks, so adding them on every request would duplicate
			// the two options.
			if (!IsPostBack)
			{
				this.ddlType.Items.Add(new ListItem("http://", "http://"));
				this.ddlType.Items.Add(new ListItem("Others","Others"));
			}

		}

		//---------------------------------------------------------------------------------------------
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			string sResult;

			sResult = "";
			// An empty URL leaves sResult empty, so the dialog returns an empty string.
			if (this.txtURL.Text != "") 
			{ 
				if (this.ddlType.SelectedValue == "http://" && !this.txtURL.Text.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !this.txtURL.Text.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{ 
					sResult = sResult + "<A href=\"http://" + HttpUtility.HtmlAttributeEncode(this.txtURL.Text) + "\""; 
				}
				else
				{ 
					sResult = sResult + "<A href=\"" + HttpUtility.HtmlAttributeEncode(this.txtURL.Text) + "\""; 
				} 
				
					
				
				// Tooltip 
				
				if (this.txtTooltip.Text != "") 
				{ 
					sResult += $" title=\"{HttpUtility.HtmlAttributeEncode(this.txtTooltip.Text)}\""; 
				} 
				
					
				
				// Without link text, the encoded URL as typed, without the added prefix, becomes
				// the visible text.
				if (this.txtText.Text != "") { sResult = sResult + ">" + HttpUtility.HtmlEncode(this.txtText.Text) + "</A>"; } 
				else { sResult = sResult + ">" + HttpUtility.HtmlEncode(this.txtURL.Text) + "</A>"; } 
				
			} 	
		

			// JavaScriptStringEncode escapes quotes so the markup can sit inside the single-quoted
			// script literal.
			RegisterStartupScript("close", SessionVars.ScriptEnclose("window.returnValue='" + HttpUtility.JavaScriptStringEncode(sResult) + "'; window.close();"));
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Empty defaults make the bound captions render blank when session resources are absent.
		/// </summary>
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringInnerTitle = "";
	
		protected string interfaceStringType = "";
		protected string interfaceStringURL = "";
		protected string interfaceStringText = "";
		protected string interfaceStringTooltip = "";

		protected System.Web.UI.WebControls.DropDownList ddlType;
		protected System.Web.UI.WebControls.TextBox txtURL;
		protected System.Web.UI.WebControls.TextBox txtText;
		protected System.Web.UI.WebControls.TextBox txtTooltip;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private StrResourceMgr m_StrResMgr;

		override protected void OnInit(System.EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			this.SetInterfaceStrings();

			// SetInterfaceStrings runs before base.OnInit, and the Click handler is attached here
			// so that OK postbacks reach OkButton_Click.
			InitializeComponent();
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
