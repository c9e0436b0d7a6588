/*
 * A read-only dialog page that shows when a campaign was created and last modified, and by whom.
 * During OnInit it takes the string resource manager from session, fills the title strings and the
 * Close caption, and wires the Close handler. On the first request Page_Load reads the campaign
 * named by the "key" request value. It then fills six label/text-box pairs with resource captions
 * and values taken from that record. Page_Load relies on m_StrResMgr having been set during
 * OnInit.
 */
using System;
using System.Data;
using Valraria;
using Valraria.Web;
using Valraria.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.SessionState;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
	public class CampaignProperties : MaxData, IRequiresSessionState
	{
		protected Label labelCreationTitle;
		protected Label labelDateCreated;
		protected TextBox fieldDateCreated;
		protected Label labelTimeCreated;
		protected TextBox fieldTimeCreated;
		protected Label labelCreator;
		protected TextBox fieldCreator;
		protected Label labelLastModificationTitle;
		protected Label labelDateModified;
		protected TextBox fieldDateModified;
		protected Label labelTimeModified;
		protected TextBox fieldTimeModified;
		protected Label labelModifiedBy;
		protected TextBox fieldModifiedBy;
		protected Button btnClose;
		protected HtmlForm Form1;

		/// <summary>
		/// Set by SetInterfaceStrings during OnInit and used again in Page_Load for the field
		/// captions.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Empty until SetInterfaceStrings runs; protected so the page markup can read them.
		/// </summary>
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringCreationDetails = "";
		protected string interfaceStringLastModifyDetails = "";

		private void SetInterfaceStrings()
		{
			//get interface text
			m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_CAMP_PROP_DIALOG_TITLE");
			interfaceStringCreationDetails = m_StrResMgr.GetString(-1, "GEN_CAMP_PROP_CREATION_DETAILS");
			interfaceStringLastModifyDetails = m_StrResMgr.GetString(-1, "GEN_CAMP_PROP_LAST_MODIFICATION_DETAILS");
			btnClose.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
			// DataBind runs after all strings are assigned, so bound expressions see the loaded
			// values.
			this.DataBind();
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			
			SetInterfaceStrings();
			// Strings load before the handler is wired and before base.OnInit, so they are ready
			// by Page_Load.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
		}
		#endregion

		#region UniversalProfile Property

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}

		#endregion UniversalProfile

		#region Global.asax Property

		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		#endregion ApplicationInstance

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Fields are filled only on the first request; on a postback such as Close, the text
			// boxes keep their values through view state.
			if (!Page.IsPostBack)
			{

				// Without a key nothing is read, and the page renders with only the resource
				// strings.
				if (Request["key"] == null)
				{	
					//we can't show anything. There is no id
					return;
				}

				// If the database cannot be opened, the dialog stays blank and shows no error.
				try
				{
					OpenDB();
				}
				catch
				{
					return;
				}

				var CampaignAccess = Master.CreateCampaignAccess(LoginString);
				// Only the first item of the result list is used.
				Valraria.Data.Campaign campaign = (Valraria.Data.Campaign) CampaignAccess.ReadList
					(Search.KEY(Request["key"]), SortType.Ascending).Item(0);
				
				//label field is getting from resource,
				//txtBox gets its value from DB
				LoadAPair(labelDateCreated,
					fieldDateCreated,
					m_StrResMgr.GetString(-1, "FLD_CAMP_PROP_DATE_CREATED"),
					ParseMxDateToLongDate(campaign.CreationDate));
				// The time text passes through TrimThousands, so "14:05:33.000" becomes
				// "14:05:33".
				LoadAPair(labelTimeCreated,
					fieldTimeCreated,
					m_StrResMgr.GetString(-1, "FLD_CAMP_PROP_TIME_CREATED"),
					TrimThousands(campaign.CreationDate.TimeValue));
				// The creator key is turned into a display name through a user access object built
				// from the same login string.
				LoadAPair(labelCreator,
					fieldCreator,
					m_StrResMgr.GetString(-1, "FLD_CAMP_PROP_CREATOR"),
					MaxData.GetUserDisplayNameByKey(this,
					Master.CreateUserAccess(LoginString),
					campaign.Creator.Value));
				LoadAPair(labelDateModified,
					fieldDateModified,
					m_StrResMgr.GetString(-1, "FLD_CAMP_PROP_DATE_MODIFIED"),
					ParseMxDateToLongDate(campaign.LastUpdateDate));
				LoadAPair(labelTimeModified,
					fieldTimeModified,
					m_StrResMgr.GetString(-1, "FLD_CAMP_PROP_TIME_MODIFIED"),
					TrimThousands(campaign.LastUpdateDate.TimeValue));
				LoadAPair(labelModifiedBy,
					fieldModifiedBy,
					m_StrResMgr.GetString(-1, "FLD_CAMP_PROP_MODIFIED_BY"),
					MaxData.GetUserDisplayNameByKey(this,
					Master.CreateUserAccess(LoginString),
					campaign.ModifiedBy.Value));

			}
		}

		private void LoadAPair(Label label, TextBox tbox, string labelValue, string txtValue)
		{
			label.Text = labelValue;
			tbox.Text = txtValue;
			// Every value box gets the same fixed 160 pixel width.
			tbox.Width = Unit.Pixel(160); //we need a predictable size for these (avg fld_value may be 5)
		}

		private string TrimThousands(string timeString)
		{
			//we need to cut off the .000, so it fits in text box
			int index;
			// Cuts at the first dot; a string without a dot is returned unchanged, and a null
			// string throws.
			if ((index = timeString.IndexOf(".")) > -1)
			{
				return timeString.Substring(0,index);
			}
			return timeString;
		}
		
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Writes a script into the response so the browser closes the dialog window.
			Response.Write("<script>window.close();</script>");
		}

		public CampaignProperties()
		{
		}

	}
}
