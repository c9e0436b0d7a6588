/*
 * Runs a dialog page that lists users stored in Session for case monitoring. Every request first
 * resolves the login and user access from the session. On the first request the user panel is
 * hidden and the list box is filled. Choosing the radio option with value "2" sets a ViewState
 * flag that shows the panel, and LoadList rebuilds the list from Session each time. OK and Cancel
 * both just close the dialog.
 */
namespace Valraria.External.Dialogs.CSCases
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;
	using Valraria.External.Dialogs.TabbedDialogs;

	public class MonitorCase : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label labelTitle;
		protected System.Web.UI.WebControls.RadioButtonList rbListChoice;
		protected System.Web.UI.WebControls.Label labelListTitle;
		protected System.Web.UI.WebControls.ListBox selectedUsers;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnDelete;
		protected System.Web.UI.WebControls.Panel panelUsers;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private string LoginString;
		/// <summary>
		/// Kept in ViewState so the choice survives postbacks; a missing entry converts to false.
		/// </summary>
		private bool bShowList
		{
			get
			{
				return Convert.ToBoolean(ViewState["__showList"]);
			}
			set
			{
				ViewState["__showList"] = value;
			}
		}
		private AddressBookMaster abMaster;
		private UserAccess uAccess;

		// Load Page
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				LoginString = UserAccess.CheckLogin(this);
				abMaster = (AddressBookMaster)Session["maxAb"];
				uAccess = abMaster.CreateUserAccess(LoginString);
			}
			catch
			{
				// Any failure in the three steps above, such as a missing address book in Session,
				// sends 'sessionexpired' back to the opener and closes the window, skipping all
				// list loading.
				this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return;
			}
			if (!IsPostBack)
			{
				bShowList = false;
				LoadList();
			}
		}

		private void LoadList()
		{
			panelUsers.Visible = bShowList;
			selectedUsers.Items.Clear();
			// The list is cleared first, so a null or empty key string leaves it empty.
			if (Session["caseMonitoringUsers"] == null || Session["caseMonitoringUsers"] as string == "")
				return;

			// Keys are pipe-separated: "a|b" yields two items, each showing the user's display
			// name with the key as its value.
			foreach (string userKey in Session["caseMonitoringUsers"].ToString().Split('|'))
				selectedUsers.Items.Add(new ListItem(MaxData.GetUserDisplayNameByKey(this, uAccess, userKey), userKey));
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			rbListChoice.SelectedIndexChanged += new System.EventHandler(rbListChoice_SelectedIndexChanged);
			btnOK.Click += new System.EventHandler(btnOK_Click);
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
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

		private void rbListChoice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// show list only if user selects this option
			bShowList = rbListChoice.SelectedValue == "2";
			// Rebuilding here applies the new panel visibility at once.
			LoadList();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			jscript.closeDialog(this);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			jscript.closeDialog(this);
		}
	} // class
} // namespace
