/*
 * Admin dialog that purges old news items for the current portal context. On first load it offers
 * importance levels 0–5, all checked, and a default age of 90 days. On postback Page_Load reads
 * the age, the operation and the checked levels and passes them to Purge, then closes the window
 * by startup script. Purge builds a filter from the levels and the context, reads matching items
 * through an access object made from the session values "maxAb" and "loginString", and deletes or
 * demotes each item older than the age.
 */
namespace Valraria.External.Admin
{
	/// <summary>
	/// Summary description for NewsPurge.
	/// </summary>	
	public class NewsPurge : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtDays;
		protected System.Web.UI.WebControls.CheckBoxList ckblImportanceValues;
		protected System.Web.UI.WebControls.RadioButtonList rbOperation;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator4;
		protected System.Web.UI.WebControls.ImageButton btnSave;
		protected System.Web.UI.WebControls.ImageButton btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator2;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currMode;
	
		/// <summary>
		/// Profile
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{ 
			get { return (System.Web.Profile.DefaultProfile)Context.Profile;} 
		}	
		/// <summary>
		/// ApplicationInstance
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		/// <summary>
		/// GetImportanceListItem
		/// </summary>
		private System.Web.UI.WebControls.ListItem GetImportanceListItem(int i)
		{
			// Level 0 shows the text "Hidden"; level n shows n star images, so 3 gives three
			// stars. The value is the level as a string, and each item starts selected.
			string sText = "";
			if(0 == i)
			{
				sText = "<span style=\"font-family:Verdana;font-size:8pt;\">Hidden</span>";
			}
			else
			{
				for(int j = 0; j < i; j++)
				{
					sText += "<img src=\"../Images/Star.gif\" border=\"0\"></img>";
				}
			}
			System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem(sText, i.ToString());
			li.Selected = true;
			return li;
		}
 
		/// <summary>
		/// Page_Load
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			string Result = ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");
			// If the client-side PresaveConfirm returns false, the click does not post back.
			btnSave.Attributes.Add("onclick", "return PresaveConfirm();");
			btnCancel.Attributes.Add("onclick", "window.close();");
			if(!IsPostBack)
			{
				ckblImportanceValues.Items.Clear();
				ckblImportanceValues.Items.Add(GetImportanceListItem(0));
				ckblImportanceValues.Items.Add(GetImportanceListItem(1));
				ckblImportanceValues.Items.Add(GetImportanceListItem(2));
				ckblImportanceValues.Items.Add(GetImportanceListItem(3));
				ckblImportanceValues.Items.Add(GetImportanceListItem(4));
				ckblImportanceValues.Items.Add(GetImportanceListItem(5));
				txtDays.Text = "90";
			}
			else
			{
				int i = -378;
				try
				{
					// If the text does not parse, for example "abc" or empty, the handler returns
					// before Purge and before the close script, so the dialog stays open.
					i = System.Int32.Parse(txtDays.Text);
				}
				catch(System.Exception)
				{			
					return;
				}			
				// Delete is chosen only when the selected operation value is exactly "1"; any
				// other value resets importance instead.
				Purge(
					(0 == rbOperation.SelectedValue.CompareTo("1")), //bDelete
					i,												//iDays
					IsChecked(0),				//b0
					IsChecked(1),				//b1
					IsChecked(2),				//b2
					IsChecked(3),				//b3
					IsChecked(4),				//b4
					IsChecked(5));				//b5					
				// The window closes once the purge has run.
				this.Page.RegisterStartupScript("closeme", "<script language=javascript>window.close();</script>");
			}
		}
		/// <summary>
		/// IsChecked
		/// </summary>
		private bool IsChecked(int i)
		{
			bool b = false;
			foreach(System.Web.UI.WebControls.ListItem li in ckblImportanceValues.Items)
			{
				// If several items match, the last one's selection wins; if none match, the result
				// is false.
				if(0 == i.ToString().CompareTo(li.Value))
				{
					b = li.Selected;
				}
			}
			return b;
		}
		/// <summary>
		/// Purge
		/// </summary>
		private void Purge(bool bDelete, int iDays, bool b0, bool b1, bool b2, bool b3, bool b4, bool b5)
		{
			// Without this guard the importance clause would end up as ",OR)" with no terms.
			if(!b0 && !b1 && !b2 && !b3 && !b4 && !b5)
			{
				return;
			}
			Valraria.Data.NewsItemAccess access = 
				((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateNewsItemAccess(Session["loginString"].ToString());
	
			string sClause = "AND(EQ(UserContext,\"<xxxcontext>\")<xxximportance>)";
			sClause = sClause.Replace("<xxxcontext>", ExternalSessionManagement.GetPortalExtendedContext(this));

			// The leading comma joins this clause to the UserContext term inside AND. With levels
			// 1 and 3 checked it becomes ",OR(EQ(Importance,1),EQ(Importance,3))" once the
			// trailing comma is trimmed.
			string sImportanceClause = ",OR(";
			if(b0) {sImportanceClause += "EQ(Importance,0),";}
			if(b1) {sImportanceClause += "EQ(Importance,1),";}
			if(b2) {sImportanceClause += "EQ(Importance,2),";}
			if(b3) {sImportanceClause += "EQ(Importance,3),";}
			if(b4) {sImportanceClause += "EQ(Importance,4),";}
			if(b5) {sImportanceClause += "EQ(Importance,5),";}
			sImportanceClause = sImportanceClause.TrimEnd(",".ToCharArray()) + ")";

			sClause = sClause.Replace("<xxximportance>", sImportanceClause);
			Valraria.Data.NewsItemList newsItemList = access.ReadList(sClause, 0);
			foreach(Valraria.Data.NewsItem ni in newsItemList)
			{
				// The cast truncates, so an item released 90.9 days ago counts as 90 and is kept
				// when the limit is 90.
				int iAgeInDays = (int)System.DateTime.Now.Subtract(System.DateTime.Parse(ni.ReleaseDate.Value)).TotalDays;
				if( iAgeInDays > iDays)
				{
					if(bDelete)
					{
						access.Delete(ni);
					}
					else
					{
						// Level 0 is the one the checklist labels "Hidden".
						ni.Importance.Value = 0;
						access.Update(ni);
					}
				}
			}
		}
		/// <summary>
		/// OnInit
		/// </summary>
		protected override void OnInit(System.EventArgs e)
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
	}
}
