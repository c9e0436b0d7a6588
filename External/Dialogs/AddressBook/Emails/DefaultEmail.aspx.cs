/*
 * Shows a dialog where the user picks one of three email addresses as the default and saves the
 * choice in session state. On first load, each radio item is filled from the "descN" and "emailN"
 * request values. OK stores the selected item's value under "DefaultEmailIdx" and closes the
 * dialog, while Cancel closes it without storing anything.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Valraria.Web;

using Valraria.External.Dialogs.TabbedDialogs;

namespace Valraria.External.Dialogs.AddressBook.Emails
{
	public class DefaultEmail : Valraria.Web.MaxData, IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Label labelTitle;
		protected System.Web.UI.WebControls.RadioButtonList cblEmails;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				if (Request["key"] == null)
					return;

				// The list must already hold at least three items, or the indexing below throws.
				cblEmails.SelectedIndex = 0;
				cblEmails.Items[0].Value = "1";
				cblEmails.Items[1].Value = "2";
				cblEmails.Items[2].Value = "3";
				cblEmails.Items[0].Text = CreateItem(Request["desc1"], Request["email1"]);
				cblEmails.Items[1].Text = CreateItem(Request["desc2"], Request["email2"]);
				cblEmails.Items[2].Text = CreateItem(Request["desc3"], Request["email3"]);
			}
		}

		string CreateItem(string desc, string email)
		{
			if (desc == null)
				desc = "";

			if (email == null)
				email = "";

			if (desc != "")
				desc += ":";

			// The text closes one table cell and opens another, so the description and a read-only
			// email box sit side by side. For example, "Work" and "a@b" become
			// "Work:</td><td><input ... value="a@b" ...>", with both values HTML-encoded.
			return string.Format("{0}</td><td>" +
							"<input class=toolbar_entry_white_disabled type=text value=\"" +
							"{1}\" width='100%' readonly>", HttpUtility.HtmlEncode(desc), HttpUtility.HtmlEncode(email));
		}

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
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// The stored value is "1", "2" or "3", as set on first load.
			Session["DefaultEmailIdx"] = cblEmails.SelectedValue;
			jscript.closeDialog(this, "true");
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			jscript.closeDialog(this, "false");
		}
	}
}
