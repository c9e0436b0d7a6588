namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using Valraria.Web.UI;
	using RenvaZa;
	using Valraria.Data;

	/// <summary>
	/// Rules tab of the bulk-edit dialog: custom field, product/service and category rules, plus
	/// which records the edit applies to.
	/// </summary>
	public class GlobalEditRules : MaxGlobalEditContentControl
	{
		#region fields
		#region web server controls
        protected System.Web.UI.HtmlControls.HtmlGenericControl header1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl header2;
		protected System.Web.UI.WebControls.RadioButtonList UdfRules;
		protected System.Web.UI.WebControls.RadioButtonList UpdateOptions;
		protected String interfaceStringUDF = "";
		protected String interfaceStringUpdateOption = "";
        protected HtmlGenericControl header3;
        protected Label lblPSRules;
        protected RadioButtonList rblPSCRules;
        protected Label lblCategories;
        protected RadioButtonList rblCategoryRules;
        protected Label lblApplyTo;	
		#endregion
		
		#region other members
		private StrResourceMgr m_StrResMgr;
		#endregion
		#endregion
		#region properties
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{	
				return (System.Web.Profile.DefaultProfile) Context.Profile;
			}
		}		
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}
		#endregion
		
		#region methods
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];			
			MxKey entryKey = new MxKey(TabDialog.CurrentEntryKey);
			
			// get the text for the table name
            String tableName = "";
            if (entryKey.IsForObject("Opportunity"))
                tableName = this.m_StrResMgr.GetString(-1, "GEN_Opportunities");
            else if (entryKey.IsForObject("CSCase"))
                tableName = this.m_StrResMgr.GetString(-1, "GEN_Cases");

            // set interface text
            this.header1.InnerText = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_UDF");
            this.header2.InnerText = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_UPDATE_OPTIONS");
            this.header3.InnerText = m_StrResMgr.GetString(-1, "GEN_EDIT_RULE_PSC");
            this.lblPSRules.Text = m_StrResMgr.GetString(-1, "GEN_PRODUCTS_SERVICES");
            this.lblCategories.Text = m_StrResMgr.GetString(-1, "FLD_APPT_CATEGORY");

            // set radio buttons text
			UdfRules.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_ADD_TBL_FLD_VAL");
			UdfRules.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_REPLACE_TBL_FLD_VAL");
			// The resource string is expected to hold a {0} placeholder for the table name;
			// tableName stays empty for anything other than opportunities or cases.
			UpdateOptions.Items[0].Text = string.Format(m_StrResMgr.GetString(-1, "GEN_ONLY_SEL_ITEMS"), tableName);
			UpdateOptions.Items[1].Text = string.Format(m_StrResMgr.GetString(-1, "GEN_ALL_ITEMS_IN_LIST"), tableName);
            // Both three-item lists share the same add/replace/remove texts by index, so each
            // needs at least three items in markup or this throws.
            this.rblCategoryRules.Items[0].Text = this.rblPSCRules.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_ADD_TBL_FLD_VAL");
            this.rblCategoryRules.Items[1].Text = this.rblPSCRules.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_REPLACE_TBL_FLD_VAL");
            this.rblCategoryRules.Items[2].Text = this.rblPSCRules.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_REMOVE_TBL_FLD_VAL");
            this.lblApplyTo.Text = m_StrResMgr.GetString(-1, "GEN_EDIT_APPLY_TO");
        }
		#endregion


		#region events
		protected void Page_Load(object sender, System.EventArgs e)
		{		
			// Every time the dialog is switched to, it reloads the appropriate control with the data contained in
			// in the dialog's DataStorage member variable
			if (TabDialog.IsWindowSwitch)
			{
				// Restores choices only when the user switches back to this tab, so a normal
				// postback keeps the values just posted.
				this.LoadDialogData();
			}
						
			// hook up events. IMPORTANT!
			Response.Write(SessionVars.ClientIDDeclaration(this.UpdateOptions));
			AddScript("GBI(UpdateOptions+\"_0\").onclick = function() {setUSO(true);}");
			AddScript("GBI(UpdateOptions+\"_1\").onclick = function() {setUSO(false);}");
			try
			{
				// An empty selection leaves only the all-items choice: index 1 is forced and the
				// list disabled so the user cannot pick the selected-records option. Any exception
				// here is swallowed, so the tab still loads.
				if(TabDialog.hidSelectedValues.Value == "")
				{
					this.UpdateOptions.SelectedIndex = 1;
					this.UpdateOptions.Enabled = false;
					AddScript("setUSO(false);");
				}
			}
			catch(Exception)
			{			
			}
		}

		private void AddScript(string script)
		{
			// Each script is wrapped in try/catch so a failing hookup shows an alert with the
			// URL-encoded script instead of stopping later scripts.
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(
				"try {" + script + "} catch (e) { alert(\"error in script: " + Server.UrlEncode(script) + "\");}")));
		}

		private void LoadDialogData()
		{
			// restore all the control with the dialog's data storage object
			base.RestoreCtrlValue(UdfRules);
			base.RestoreCtrlValue(UpdateOptions);
            base.RestoreCtrlValue(this.rblPSCRules);
            base.RestoreCtrlValue(this.rblCategoryRules);
        }

		// Override this member.  This is called when the dialog window is about to close.  
		// All the data must be saved to the dialog box's DataStorage member variable at this point
		public override bool SaveData()
		{					
			base.SaveData();

			Hashtable hashtable = TabDialog.MainContentDataStorage;

			// The custom field, update-option, product/service and category choices go into
			// MainContentDataStorage here.
			SaveControlData(UdfRules.UniqueID, UdfRules.SelectedValue, hashtable);
			SaveControlData(UpdateOptions.UniqueID, UpdateOptions.SelectedValue, hashtable);
			SaveControlData(rblPSCRules.UniqueID, rblPSCRules.SelectedValue, hashtable);
			SaveControlData(rblCategoryRules.UniqueID, rblCategoryRules.SelectedValue, hashtable);
			
			return true;
		}
		#endregion
		
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{							
			// Runs before base.OnInit, so the session string manager and the TabDialog entry key
			// must already be available at init.
			this.SetInterfaceStrings();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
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
	}
}
