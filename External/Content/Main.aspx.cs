/*
 * Code-behind for an external page whose section title comes from the session's string resource
 * manager. OnInit loads that manager before Page_Load, which uses it to register a hidden
 * status-line label beside today's date and sets the events and news frames' visibility from
 * session flags.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Valraria.Web.UI;
using RenvaZa;
using Valraria;
using Valraria.External;

namespace Valraria.External.Content.MyWorkDay {
	public partial class MyWorkDay : MaxPageExternal ,System.Web.SessionState.IRequiresSessionState{
		
		protected System.Web.Profile.DefaultProfile Profile 
		{
          get{ return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
		
		protected ASP.global_asax ApplicationInstance 
		{
          get{ return (ASP.global_asax)Context.ApplicationInstance; }
        }

		public MyWorkDay(){}
		protected void Page_Load(object sender, System.EventArgs e){

			RegisterHiddenField("StatusLineLabel", m_StrMgr.GetString(-1, "GEN_HEADER_DATE"));
			// ToLongDateString formats the date by the current thread culture.
			RegisterHiddenField("StatusLineText", System.DateTime.Today.ToLongDateString());
	
			// Each frame reads its own session flag, with true passed as the third argument.
			phEventsFrame.Visible = ExternalSessionManagement.GetSessionVariableBool (this.Page, "eventsVisible", true);
			phNewsFrame.Visible = ExternalSessionManagement.GetSessionVariableBool (this.Page, "newsVisible", true);
		}

		protected override void OnInit(EventArgs e){
			// This must come before Page_Load's GetString call, which relies on m_StrMgr being
			// set.
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
			pageSectionName = m_StrMgr.GetString(-1, "GEN_SHORTCUT_TITLE_MWD");
			InitializeComponent();
			base.OnInit(e);
		}

		#region Web Form Designer generated code
		
		private void InitializeComponent(){

		}
		#endregion
	}

}
