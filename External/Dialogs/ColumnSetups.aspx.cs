/*
 * A dialog page that lists saved column setups for one of four record kinds, chosen by the
 * windowmode query value, and lets the user pick, add, copy, edit or delete one. Every request
 * first runs DoGeneralSettingsOnLoad, which checks the mode, builds the data access object from
 * session state and wires client scripts that open the properties dialog and allow a postback only
 * when that dialog was not cancelled. Page_Load then binds the list on first load only, and the
 * button handlers, which run after Page_Load, rebind it with the prior selection kept. Retrieve
 * stores the chosen key in a mode-specific session entry and closes the window with that key as
 * its result.
 */
namespace Valraria.External.Dialogs {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.Profile;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    
    
    public class ColumnSetups : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// The four window modes each pick both a list reader in PopulateList and a session key in
        /// RetrieveButton_Click; any other value makes the page close itself.
        /// </summary>
        private const int WINDOWMODE_ABENTRY = 1;
        
        private const int WINDOWMODE_OPPORTUNITY = 2;
        
        private const int WINDOWMODE_CSCASE = 3;
        
        private const int WINDOWMODE_CAMPAIGN = 4;
        
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
        
        protected System.Web.UI.WebControls.Label Label1;
        
        protected System.Web.UI.WebControls.ListBox cbColumnSetups;
        
        protected System.Web.UI.WebControls.Table Table4;
        
        protected System.Web.UI.WebControls.Table Table3;
        
        protected System.Web.UI.WebControls.Button AddButton;
        
        protected System.Web.UI.WebControls.Button PropertiesButton;
        
        protected System.Web.UI.WebControls.Button SaveButton;
        
        protected System.Web.UI.WebControls.Button DeleteButton;
        
        protected System.Web.UI.WebControls.Button RetrieveButton;
        
        protected System.Web.UI.WebControls.Button CloseButton;
        
        protected System.Web.UI.WebControls.Table Table2;
        
        protected System.Web.UI.WebControls.Table Table999;
        
        protected System.Web.UI.HtmlControls.HtmlForm FavListsForm;

        private Valraria.Data.AddressBookMaster addressBookMaster;
        /// <summary>
        /// Left null when DoGeneralSettingsOnLoad fails before creating it, which is why
        /// PopulateList and DeleteButton_Click test it.
        /// </summary>
        private Valraria.Data.ColumnSetupAccess oColumnSetupAccess;
        private int iWindowMode;
        
        protected DefaultProfile Profile
        {
          get{ return (DefaultProfile) this.Context.Profile;}
        }
        
        protected ASP.global_asax ApplicationInstance
        {
          get{ return (ASP.global_asax)this.Context.ApplicationInstance;}
        }
        
        /// <summary>
        /// Returns false after closing the window whenever setup fails, so Page_Load then skips
        /// binding the list.
        /// </summary>
        private bool DoGeneralSettingsOnLoad() {
            try {
                iWindowMode = 0;
                // A missing or non-numeric value makes Parse throw; it falls back to 0, which the
                // check below rejects.
                try {iWindowMode = Int32.Parse(Request.QueryString["windowmode"]);}
                catch (Exception) {iWindowMode = 0;}
                if (!(WINDOWMODE_ABENTRY == iWindowMode || WINDOWMODE_OPPORTUNITY == iWindowMode || 
                    WINDOWMODE_CSCASE == iWindowMode || WINDOWMODE_CAMPAIGN == iWindowMode)) {
                    Valraria.External.StaticClasses.JavaScript.CloseWindow(this, "exception");
                    return false;
                }
                string sColumnSetupPreviewKey = "";
                // A missing parameter yields null rather than an exception, so the session entry
                // can hold null.
                try {sColumnSetupPreviewKey = Request.QueryString["colsetpreviewkey"];}    
                catch (Exception) {sColumnSetupPreviewKey = "";}
                Session["columnSetupPreviewKey"] = sColumnSetupPreviewKey;


        
                // A missing session entry raises NullReferenceException here, which the general
                // catch turns into an "exception" close.
                string sLoginString = Session["loginString"].ToString();
                this.addressBookMaster = (Valraria.Data.AddressBookMaster) Session["maxAb"];
                this.oColumnSetupAccess = this.addressBookMaster.CreateColumnSetupAccess(sLoginString);
                Valraria.External.Images.SetPortalFolderName(Session["PortalRootName"].ToString());
            
                // When v is false, setting event.returnValue cancels the button's default action
                // in browsers that expose document.all, so no postback happens.
                string sSpecialLinkScript = @"<script>
					function allowPostback(v) {
						if (!v && document.all)
							event.returnValue = false;
						return v;
					}
					</script>";
                this.RegisterStartupScript("allowPostback", sSpecialLinkScript);
        
                // JavaScript escape() leaves '+' unencoded, and the server would read it as a
                // space, so each '+' is first turned into an entity. The search resumes at i + 7,
                // past the 6-character '&plus;', so a replaced sign is never matched again.
                string sEncodeScript = @"<script>
					function encodeKeyForUrl(key){
						var temp = key;
						var i = temp.indexOf('+');
						while(i > -1)
						{
							temp = temp.replace('+', '&plus;');
							i = temp.indexOf('+', i + 7);
						}
						return escape(temp);
					}
					</script>";
                this.RegisterStartupScript("encodeKeyForUrl", sEncodeScript);
        
                string sAddButtonScript = @"<script>
					function showADDDialog() {
						result = window.showModalDialog('../Dialogs/ColumnSetupsProperties.aspx?mode=ADD&wm=" + Convert.ToString(iWindowMode) + @"', window, 'edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:540px; dialogHeight:580px; ');		
						return allowPostback(result != 'canceled' && result != undefined);
					}</script>";
                // Opens the properties dialog in ADD mode like the Add button, but also passes the
                // key of the current list selection.
                string sSaveButtonScript = @"<script>
					function showSAVEDialog() {
						key = document.getElementById('cbColumnSetups').value;
						result = window.showModalDialog('../Dialogs/ColumnSetupsProperties.aspx?mode=ADD&wm=" + Convert.ToString(iWindowMode) + @"&key=' + encodeKeyForUrl(key), window, 'edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:540px; dialogHeight:580px; ');		
						return allowPostback(result != 'canceled' && result != undefined);
					}</script>";
                string sPropButtonScript = @"<script>
					function showPROPDialog() {
						key = document.getElementById('cbColumnSetups').value;
						result = window.showModalDialog('../Dialogs/ColumnSetupsProperties.aspx?mode=PROP&wm=" + Convert.ToString(iWindowMode) + @"&key=' + encodeKeyForUrl(key), window, 'edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:540px; dialogHeight:580px; ');		
						return allowPostback(result != 'canceled' && result != undefined);
					}</script>";
        
                this.RegisterStartupScript("showADDDialog", sAddButtonScript);
                this.RegisterStartupScript("showSAVEDialog", sSaveButtonScript);
                this.RegisterStartupScript("showPROPDialog", sPropButtonScript);
        
		        string sOnClickDelete =  "javascript: return allowPostback(confirm('Are you sure you want to delete the selected Column Setup?'));";
                string sOnClickSave   =  "javascript: return showSAVEDialog();";
                string sOnClickAdd    =  "javascript: return showADDDialog();";
                string sOnClickProp   =  "javascript: return showPROPDialog();";
        	
		        // Each onclick returns false to stop the postback, so the server Click handler
		        // runs only after a confirmed delete or a dialog result that is neither 'canceled'
		        // nor undefined.
		        DeleteButton.Attributes.Add("onclick", sOnClickDelete);
		        SaveButton.Attributes.Add("onclick", sOnClickSave);
		        AddButton.Attributes.Add("onclick", sOnClickAdd);
		        PropertiesButton.Attributes.Add("onclick", sOnClickProp);
		
            }
            catch (System.UnauthorizedAccessException) {
                Valraria.External.StaticClasses.JavaScript.CloseWindow(this, "sessionexpired");
                return false;
            }
            catch (System.Exception) {
                Valraria.External.StaticClasses.JavaScript.CloseWindow(this, "exception");
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// With bRefresh false it binds only on the first request and leaves postbacks to view
        /// state; with bRefresh true it always reloads from the data layer and tries to restore the
        /// earlier selection.
        /// </summary>
        private void PopulateList(bool bRefresh) {
            if (null == this.oColumnSetupAccess) {
                return;
            }
            string strSelectedValue = "";
            if (bRefresh) {
                // Read before DataBind, because rebinding replaces the items and loses the
                // selection.
                try {strSelectedValue = cbColumnSetups.SelectedValue;}
                catch (Exception) {}
            } 
            if ((IsPostBack && !bRefresh)) {                  
                return;
            }
            
            Valraria.Data.ColumnSetupList colTempList = new Valraria.Data.ColumnSetupList();
            switch (this.iWindowMode) {
                case WINDOWMODE_ABENTRY:
                    colTempList = this.oColumnSetupAccess.ReadAbEntryColumnSetupList();
                    break;
                case WINDOWMODE_OPPORTUNITY:
                    colTempList = this.oColumnSetupAccess.ReadOpportunityColumnSetupList();
                    break;
                case WINDOWMODE_CSCASE:
                    colTempList = this.oColumnSetupAccess.ReadCSCaseColumnSetupList();
                    break;
                case WINDOWMODE_CAMPAIGN:
                    colTempList = this.oColumnSetupAccess.ReadCampaignColumnSetupList();
                    break;
            }
            // Text comes from each setup's DisplayValue and the value from its Key, so
            // SelectedValue is the key used for retrieve and delete.
            cbColumnSetups.DataSource = (this.SortColumnSetupList(colTempList));
            cbColumnSetups.DataTextField = "DisplayValue";
	        cbColumnSetups.DataValueField = "Key";
            cbColumnSetups.DataBind();
            // The old value is restored only if it was non-empty; after a delete it is empty, so
            // the default selection below applies.
            if (bRefresh && 0 < strSelectedValue.Length){
                cbColumnSetups.SelectedValue = strSelectedValue;
                return;
            }
            string strMinString = "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ"; 
            // An item replaces the tracked string only when its text sorts after it, using
            // culture-sensitive CompareTo; for example, items "Alpha" and "Beta" both sort before
            // the run of Z's, so nothing changes and the first item is selected.
            foreach (ListItem li in cbColumnSetups.Items) {
                li.Selected = false;
                if (0 < li.Text.CompareTo(strMinString)) {
                    strMinString = li.Text;
                }
            }
            if (0 != strMinString.CompareTo("ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ")) {
                // FindByText selects the first item whose text matches, should two setups share a
                // display name.
                cbColumnSetups.Items.FindByText(strMinString).Selected = true;
            }
            else if (0 < cbColumnSetups.Items.Count) {
                cbColumnSetups.Items[0].Selected = true;
            }
        }

		/// <summary>
		/// On a postback this runs before the Click handlers, so it rebuilds oColumnSetupAccess for
		/// them while PopulateList(false) returns without rebinding.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e) {
            if (this.DoGeneralSettingsOnLoad()) {
                this.PopulateList(false);
                this.EnableAndDisableButtons();
            }
            // Runs even when setup failed and the page is closing.
            Valraria.External.StaticClasses.JavaScript.SetDefaultButton(this, PropertiesButton.ID);
        }

        /// <summary>
        /// Add stays enabled so a first setup can be created from an empty list.
        /// </summary>
        private void EnableAndDisableButtons() {
            bool bNoneAvailable = (0 == cbColumnSetups.Items.Count);
            SaveButton.Enabled = (! bNoneAvailable);
            RetrieveButton.Enabled = (! bNoneAvailable);
            PropertiesButton.Enabled = (! bNoneAvailable);
            DeleteButton.Enabled = (! bNoneAvailable);
        }
    
		#region Web 表單設計工具產生的程式碼
		/// <summary>
		/// Handlers are attached before base.OnInit, so they are in place before postback events
		/// are raised.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
            this.RetrieveButton.Click += new System.EventHandler(this.RetrieveButton_Click);
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            this.PropertiesButton.Click += new System.EventHandler(this.PropertiesButton_Click);
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            this.cbColumnSetups.SelectedIndexChanged += new System.EventHandler(this.cbColumnSetups_SelectedIndexChanged);
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
        }
		#endregion

        /// <summary>
        /// Does nothing without a selection; otherwise the key goes into the session entry for the
        /// current mode and is also passed to CloseWindow as the window result.
        /// </summary>
        private void RetrieveButton_Click(object sender, System.EventArgs e) {
            if (0 <= cbColumnSetups.SelectedIndex) {
                switch (this.iWindowMode) {
                    case WINDOWMODE_ABENTRY:
                        // Session.Add replaces any value already stored under the same name.
                        Session.Add("filterSelectionAbEntryColumnSetup", this.cbColumnSetups.SelectedValue);
                        break;
                    case WINDOWMODE_OPPORTUNITY:
                        Session.Add("filterSelectionOpportunityColumnSetup", this.cbColumnSetups.SelectedValue);
                        break;
                    case WINDOWMODE_CSCASE:
                        Session.Add("filterSelectionCSCaseColumnSetup", this.cbColumnSetups.SelectedValue);
                        break;
                    case WINDOWMODE_CAMPAIGN:
                        Session.Add("filterSelectionCampaignColumnSetup", this.cbColumnSetups.SelectedValue);
                        break;
                }
                Valraria.External.StaticClasses.JavaScript.CloseWindow(this, cbColumnSetups.SelectedValue);
            }
        }

        private void CloseButton_Click(object sender, System.EventArgs e) {
            // Passes the same "canceled" result that this page's own dialog scripts test for.
            Valraria.External.StaticClasses.JavaScript.CloseWindow(this, "canceled");
        }

        /// <summary>
        /// Copies the list into an ArrayList to use its Sort with ColumnSetupComparer, then copies
        /// the result back in order; ArrayList.Sort is not stable, so setups the comparer treats as
        /// equal may come out in any order.
        /// </summary>
        private Valraria.Data.ColumnSetupList SortColumnSetupList(Valraria.Data.ColumnSetupList fList) {
		    System.Collections.ArrayList oSortedList = new System.Collections.ArrayList(fList);
		    oSortedList.Sort(new ColumnSetupComparer());
            Valraria.Data.ColumnSetupList oReturnList = new Valraria.Data.ColumnSetupList();
            for (int i = 0; i < oSortedList.Count; i++) {
    		    oReturnList.Add((Valraria.Data.ColumnSetup) oSortedList[i]);
            }
		    return oReturnList;
        }

        private void cbColumnSetups_SelectedIndexChanged(object sender, System.EventArgs e) {
		
        }

        /// <summary>
        /// Reached only after the ADD dialog returned a result, so reloading shows the new setup
        /// while keeping the prior selection.
        /// </summary>
        private void AddButton_Click(object sender, System.EventArgs e) {
		    this.PopulateList(true);
		    this.EnableAndDisableButtons();
        }

        private void SaveButton_Click(object sender, System.EventArgs e) {
            this.PopulateList(true);
		    this.EnableAndDisableButtons();
		}

        /// <summary>
        /// Reloads to show edited names but leaves button states as they are, since the item count
        /// is unchanged.
        /// </summary>
        private void PropertiesButton_Click(object sender, System.EventArgs e) {
            if (0 <= this.cbColumnSetups.SelectedIndex) {
                this.PopulateList(true);
            }
        }

        private void DeleteButton_Click(object sender, System.EventArgs e) {
            if (null != this.oColumnSetupAccess && 0 <= this.cbColumnSetups.SelectedIndex) {
                this.oColumnSetupAccess.Delete(this.cbColumnSetups.SelectedValue);
                // Setting null clears the selection, so the refresh below finds no saved value and
                // applies its default selection.
                this.cbColumnSetups.SelectedValue = null;
                this.PopulateList(true);
                this.EnableAndDisableButtons();
            }
        }
    }
}
