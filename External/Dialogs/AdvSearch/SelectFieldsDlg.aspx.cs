/*
 * Dialog page for choosing fields for an advanced search. On first load it embeds an iframe that
 * lists the fields for the owner type taken from the query string. On postback it copies the
 * hidden dlgResult value into session under "advSearchFields" and emits a startup script that
 * calls doSubmit(). Client script on the OK button fills that hidden field before the form posts.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.External;
using Valraria.External.StaticClasses;

namespace Valraria.External.Dialogs.AdvSearch
{
	public class SelectFieldsDlg : System.Web.UI.Page, IRequiresSessionState
	{
		public string OwnerType = "ABENTRY";
		#region Controls
		protected System.Web.UI.HtmlControls.HtmlInputHidden dlgResult;
		protected System.Web.UI.WebControls.ListBox FieldsList;
		protected System.Web.UI.WebControls.PlaceHolder IFramePlaceHolder;
		protected System.Web.UI.WebControls.ListBox SelectedList;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion

		#region Session Objects

		protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

		#endregion
		protected void Page_Load(object sender, System.EventArgs e)
		{
			CancelButton.Attributes.Add("onclick","doCancel();");
			// Returning the script's result lets it stop the postback when it returns false.
			OkButton.Attributes.Add("onclick","return prepareResultString();");

			// The session entry is reset on every request, so a later load without a postback
			// leaves it empty rather than holding an earlier selection.
			Session.Add("advSearchFields","");
			
			try
			{
				
				Images.SetPortalFolderName( Session["PortalRootName"].ToString());
			}
			catch
			{
		
				// If the portal root session value is absent, ToString throws and the page
				// immediately runs doSubmit() in the browser.
				this.Page.RegisterStartupScript("SubmitScript",SessionVars.ScriptEnclose("doSubmit();"));
				
			}
			
			this.SetOwnerType();
			
			if (IsPostBack)
			{
				
				// On postback dlgResult holds the string that prepareResultString built in the
				// browser.
				Session.Add("advSearchFields",dlgResult.Value);
				this.Page.RegisterStartupScript("SubmitScript",SessionVars.ScriptEnclose("doSubmit();"));
			}
			else
			{
				this.IFramePlaceHolder.Controls.Add(new LiteralControl("<iframe src=\"ListOfFields.aspx?ownertype=" + HttpUtility.UrlEncode(this.OwnerType) + "\" width=\"100%\"" +
																	   " height=\"94%\"></iframe>"));
				
			}
			JavaScript.SetDefaultButton(this,OkButton.ID);
		}
		private void SetOwnerType()
		{
			// For example, "?ownertype=contact" becomes "CONTACT", and a missing parameter falls
			// back to ABENTRY.
			if(Request.QueryString["ownertype"] != null)
			{
				this.OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
			}
			else
			{
				this.OwnerType = "ABENTRY";
			}

		}
		#region Web Form Designer generated code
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
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
