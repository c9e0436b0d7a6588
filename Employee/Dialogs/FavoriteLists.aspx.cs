/*
 * Serves a modal dialog in which an employee lists, retrieves, saves, deletes and marks as startup
 * default the favorite lists holding either address book entries or CS cases, chosen by the usgctx
 * query value. OnInit loads interface strings and wires the handlers; Page_Load takes the data
 * access objects, the current user and that user's group keys from the session, registers the
 * client scripts, then fills the list box and the details fields. Each list item's value is the
 * list key behind a four-letter access tag (FULL, READ or NOAC), so each server-side call that
 * hands a selected key to the data layer first strips those four letters. Button handlers run
 * after Page_Load, and most end with PopulateList(true), which rebuilds the items and restores the
 * selection, falling back to NewKey.
 */
namespace Valraria.Employee.Dialogs
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;
	using System.Globalization;

	using Valraria.Employee.Comparers;

	public class FavoriteLists : System.Web.UI.Page
	{
		//data types for the usage context
		const int DATATYPE_ABENTRY = 0;
		/// <summary>
		/// The same numbers are written into the usgctx query value sent to
		/// FavoriteListsProperties.aspx, and a usgctx of "1" on this page selects DATATYPE_CSCASE.
		/// </summary>
		const int DATATYPE_CSCASE = 1;
		

		#region interface strings

		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringAvailableFavList = "";
		protected string interfaceStringFavListDetails = "";
		protected string interfaceStringNumVisibleEntries = "";
		protected string interfaceStringDescription = "";
		protected string interfaceStringWait = "";

		#endregion

		// properties and other convenient references
		protected new System.Web.Profile.DefaultProfile Profile {
			get {
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		} 

		protected new ASP.global_asax ApplicationInstance {
			get {
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		} 
		// end of properties and other convenient references

		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.ListBox FavoriteListBox;
		protected System.Web.UI.WebControls.CheckBox RetrieveCheckBox;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtEntries;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Table Table8;
		protected System.Web.UI.WebControls.Table Table7;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button SaveButton;
		protected System.Web.UI.WebControls.Button RetrieveButton;
		protected System.Web.UI.WebControls.Button PropertiesButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Table Table999;
		protected System.Web.UI.WebControls.Button DummyButton;
		protected System.Web.UI.HtmlControls.HtmlForm FavListsForm;
		/// <summary>
		/// Taken from the session in SetInterfaceStrings during OnInit and used again later by the
		/// JSStringBuilder script and by SetDetailsForSelectedFavoriteList.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrResMgr;

		private Valraria.Data.AddressBookMaster addressBookMaster;
		private AbEntryAccess abAccess;
		private FavoriteListAccess oFavoriteListAccess;
		private UserAccess pUserAccess;
		private Valraria.Data.User CurrentUser;

		/// <summary>
		/// Filled in DoGeneralSettingsOnLoad with the current user's key followed by the key of
		/// each group the user belongs to; PopulateList matches list owners and read access values
		/// against it.
		/// </summary>
		private ArrayList arrList;

		/// <summary>
		/// Only set by SaveButton_Click within the current request; PopulateList adds the matching
		/// list's access tag to it so it can serve as a list item value.
		/// </summary>
		private string NewKey;		// when creating a new fav list, this will 
													//	store the new av list's key.
		// Determines the type of object contained by the favourite list
		private int m_iDataType;

		private void SetInterfaceStrings()
		{
			// Runs in OnInit, so the resource manager must already be in the session before the
			// page initializes.
			m_StrResMgr = (RenvaZa.StrResourceMgr) Session["StringResourceManager"];
			interfaceStringDialogTitle = m_StrResMgr.GetString (-1, "GEN_FAV_LIST_DIALOG_TITLE");
			interfaceStringAvailableFavList = m_StrResMgr.GetString (-1, "GEN_FAV_LIST_AVAILABLE");
			interfaceStringFavListDetails = m_StrResMgr.GetString (-1, "GEN_FAV_LIST_DETAILS");
			interfaceStringNumVisibleEntries = m_StrResMgr.GetString (-1, "FLD_FAV_LIST_NUMBER");
			interfaceStringDescription = m_StrResMgr.GetString (-1, "FLD_FAV_LIST_DESCRIPTION");
			interfaceStringWait = m_StrResMgr.GetString (-1, "GEN_FAV_LIST_WAIT");

			AddButton.Text = m_StrResMgr.GetString (-1, "GEN_FAV_LIST_ADD_DOT");
			SaveButton.Text = m_StrResMgr.GetString (-1, "GEN_FAV_LIST_SAVE");
			RetrieveButton.Text = m_StrResMgr.GetString (-1, "GEN_FAV_LIST_RETRIEVE");
			PropertiesButton.Text = m_StrResMgr.GetString (-1, "GEN_FAV_LIST_PROPERTY");
			DeleteButton.Text = m_StrResMgr.GetString (-1, "GEN_DIALOG_DEL");
			CloseButton.Text = m_StrResMgr.GetString (-1, "GEN_DIALOG_CLOSE");
			RetrieveCheckBox.Text = m_StrResMgr.GetString (-1, "MSG_RETRIEVE_THIS_LIST");

			// DataBind evaluates the page's binding expressions, so the interfaceString fields
			// must be filled before this call.
			DataBind();
		}

		/// <summary>
		/// Returns true if everything succeeds
		/// </summary>
		private bool DoGeneralSettingsOnLoad()
		{
			// Any exception in this setup closes the dialog with "sessionexpired" or "exception"
			// and returns false, so Page_Load skips filling the list; a missing session value
			// throws a NullReferenceException and takes the "exception" path.
			try
			{
				string loginString = Session["loginString"].ToString();
				addressBookMaster = (Valraria.Data.AddressBookMaster) Session["maxAb"];
				abAccess = addressBookMaster.CreateAbEntryAccess (loginString);
				oFavoriteListAccess = addressBookMaster.CreateFavoriteListAccess (loginString);
				pUserAccess = addressBookMaster.CreateUserAccess (loginString);
				CurrentUser = (Valraria.Data.User) Session["loggedInUser"];

				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
				
				// Reset on every request so that only a list found by this request's PopulateList
				// can be treated as the startup default.
				defaultFavoriteListIndex = -1;

				arrList = new ArrayList();
				arrList.Add (CurrentUser.Key);
				GroupList oGroups = pUserAccess.ReadGroupList (CurrentUser);
				foreach (Group oGroup in oGroups)
				{
					arrList.Add (oGroup.Key);
				}

				string PopUpScript= 
					"<script language=\"JavaScript\">\r\n" + 
					"\t\t\t\t\tfunction allowPostback(v) {\r\n" + 
					"\t\t\t\t\t\tif (!v && document.all)\r\n" + 
					"\t\t\t\t\t\t\tevent.returnValue = false;\r\n" + 
					"\t\t\t\t\t\treturn v;\r\n" + 
					"\t\t\t\t\t}\r\n" + 
					"\t\t\t\t\t</script>";
				// allowPostback returns its argument; when it is false and document.all exists, it
				// also sets event.returnValue to false so the button click does not post back.
				RegisterStartupScript("allowPostback", PopUpScript);

				// copySelectedValues asks the opener passed as dialogArguments for its selected
				// keys and stores them in hidSelectedValues, which SaveButton_Click reads on the
				// server.
				string passSelectedValueScript =
					"<script language=\"JavaScript\">\r\n" + 
					"\t\t\t\t\tfunction copySelectedValues() {\r\n" + 
					"\t\t\t\t\t\tdocument.getElementById('hidSelectedValues').value = dialogArguments.GetSelectedKeys();\r\n" +
					"\t\t\t\t\t}\r\n" + 
					"\t\t\t\t\t</script>";
				RegisterStartupScript("selectedValues", passSelectedValueScript);

				m_iDataType = DATATYPE_ABENTRY;
				try	
				{
					// A missing usgctx makes ToString throw, and the catch below falls back to
					// address book entries; "usgctx=1" gives CS cases, and any other value gives
					// address book entries.
					if(Request.QueryString["usgctx"].ToString().CompareTo("1") == 0)
					{
						m_iDataType = DATATYPE_CSCASE;
					}
					else
					{
						m_iDataType = DATATYPE_ABENTRY;
					}
				}
				catch(Exception)
				{
					m_iDataType = DATATYPE_ABENTRY;
				}


				// JavaScript's escape leaves '+' untouched, and a '+' in a query string decodes as
				// a space, so each '+' is first replaced by "&plus;", whose '&' and ';' escape
				// then percent-encodes; replace with a string pattern changes only the first
				// match, hence the loop.
				string encodeKeyForUrl =
					"<script language=\"JavaScript\">\r\n" +
					"\t\t\t\t\tfunction encodeKeyForUrl(key){\r\n" +
					"\t\t\t\t\t\tvar temp = key;\r\n" +
					"\t\t\t\t\t\tvar i = temp.indexOf('+');\r\n" +
					"\t\t\t\t\t\twhile(i > -1)\r\n" +
					"\t\t\t\t\t\t{\r\n" +
					"\t\t\t\t\t\t\ttemp = temp.replace('+', '&plus;');\r\n" +
					"\t\t\t\t\t\t\ti = temp.indexOf('+', i + 7);\r\n" +
					"\t\t\t\t\t\t}\r\n" +
					"\t\t\t\t\t\treturn escape(temp);\r\n" +
					"\t\t\t\t\t}\r\n" +
					"\t\t\t\t\t</script>";
				RegisterStartupScript("encodeKeyForUrl", encodeKeyForUrl);

				// The modal dialog's return value decides the postback: 'canceled' or undefined (a
				// window closed without a result) cancels the Add click, any other value lets
				// AddButton_Click run.
				string sFavoriteListAddDialog = 
					"<script language=\"JavaScript\">\r\n" + 
					"\t\t\t\t\tfunction showADDDialog() {\r\n" + 
					"\t\t\t\t\t\tcopySelectedValues();\r\n" + 
					"\t\t\t\t\t\tresult = window.showModalDialog('../Dialogs/FavoriteListsProperties.aspx?usgctx=*USGCTX*&mode=ADD', window, 'edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:400px; dialogHeight:290px; ');\t\t\r\n" + 
					"\t\t\t\t\t\treturn allowPostback(result != 'canceled' && result != undefined);\r\n" + 
					"\t\t\t\t\t}</script>";

				// The key read from the list box still carries its four-letter access prefix when
				// it is sent, because the stripping lines inside the script are commented out.
				string sFavoriteListPropertyDialog = 
					"<script language=\"JavaScript\">\r\n" + 
					"\t\t\t\t\tfunction showPROPDialog() {\r\n" + 
					"\t\t\t\t\t\tkey = document.getElementById('FavoriteListBox').value;\r\n" + 
					"                        //if ((key.indexOf('READ') == 0) || (key.indexOf('FULL') == 0) || (key.indexOf('NOAC') == 0))\r\n" + 
					"                            //key = key.substring(4);\r\n" + 
					"\t\t\t\t\t\tresult = window.showModalDialog('../Dialogs/FavoriteListsProperties.aspx?usgctx=*USGCTX*&mode=PROP&key=' + encodeKeyForUrl(key), window, 'edge: Raised;help:no;resizable:0; status:yes; scroll:no; dialogWidth:400px; dialogHeight:290px; ');\t\t\r\n" + 
					"\t\t\t\t\t\treturn allowPostback(result != 'canceled' && result != undefined);\r\n" + 
					"\t\t\t\t\t}</script>";

				// *USGCTX* becomes "0" or "1", so the properties dialog works on the same data
				// type as this page.
				RegisterStartupScript("showADDDialog", sFavoriteListAddDialog.Replace("*USGCTX*", m_iDataType.ToString()));
				RegisterStartupScript("showPROPDialog", sFavoriteListPropertyDialog.Replace("*USGCTX*", m_iDataType.ToString()));

				// Each pair names a script string and the resource key that fills it; the
				// generated block is built with m_StrResMgr and registered once per page under a
				// fixed key.
				JSStringBuilder jsb = new JSStringBuilder(new string [,] {	{"JSS_MsgDelConfirm", "MSG_CONFIRM_DEL_FAV_LIST" }, 
																									{ "JSS_MsgDelStatus", "GEN_STATUS_DEL_FAV_LIST" }, 
																									{ "JSS_MsgSaveConfirm", "MSG_CONFIRM_UPDATE_FAV_LIST" }, 
																									{ "JSS_MsgSaveStatus", "MSG_STATUS_SAVE_FAV_LIST" } });
				Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsb.GetGeneratedString(m_StrResMgr, true));

				string sDeleteConfirm = "javascript: return OnDeleteButtonClick();";
				string sUpdateConfirm = "return OnSaveButtonClick();";
				string sAddFavoriteListCall = "javascript: return showADDDialog();";
				string sPropFavoriteListCall = "javascript: return showPROPDialog();";
				
				// Each onclick returns its function's result, so a false result from a
				// confirmation or from a canceled dialog stops the postback.
				DeleteButton.Attributes.Add("onclick", sDeleteConfirm);
				SaveButton.Attributes.Add("onclick", sUpdateConfirm);
				AddButton.Attributes.Add("onclick", sAddFavoriteListCall);
				PropertiesButton.Attributes.Add("onclick", sPropFavoriteListCall);

				string sCallOnButtonReadEnable = "controlReadAccess();";
				FavoriteListBox.Attributes.Add("onchange", sCallOnButtonReadEnable);
				// controlReadAccess runs on every change of the list selection and once more when
				// the page loads, through this literal script.
				Controls.Add (new LiteralControl (SessionVars.ScriptEnclose(sCallOnButtonReadEnable)));
			}
			catch(System.UnauthorizedAccessException)
			{
				// Users session needs to refresh
				Valraria.Employee.StaticClasses.JavaScript.CloseWindow (this, "sessionexpired");
				return false;
			}
			catch(System.Exception)
			{
				// Something happened trying to fill in the selections.
				Valraria.Employee.StaticClasses.JavaScript.CloseWindow (this, "exception");
				return false;
			}

			return true;
		}

		private void PopulateList (bool bRefresh)
		{
			// remember which fav list selected
			string sSelectedKey = "";
			string sSelectedDefault = "";
			// Runs before the early return below, so even a refresh remembers the current
			// selection and syncs the startup checkbox with the stored default, comparing the key
			// without its four-letter tag.
			if (bRefresh) // this is a user initiated action
			{
				try
				{
					sSelectedKey = FavoriteListBox.SelectedValue;
				}
				catch (Exception)
				{
					// Reached when reading the selection fails; NewKey then stands in for the
					// selected key.
					sSelectedKey = NewKey;
				}

				if (sSelectedKey.IndexOf("READ") == 0 || sSelectedKey.IndexOf("FULL") == 0 || sSelectedKey.IndexOf("NOAC") == 0)
				{

					sSelectedDefault = abAccess.ReadDefaultStartupFavoriteList();

					if (sSelectedDefault.CompareTo(sSelectedKey.Substring(4, sSelectedKey.Length - 4)) == 0)
					{
						RetrieveCheckBox.Checked = true;
					}
					else
					{

						RetrieveCheckBox.Checked = false;
					}
				}
			}

			// On a postback that is not a refresh, the items kept in view state are left as they
			// are.
			if (IsPostBack && !bRefresh)
				return;

			// Note: it is possible to see another user's fav lists, but you will get a warning if you
			//  try to do anything to them, but it is allowed to add entries.
			string ofKey = "";
			// The search key is taken from a new AbEntry or CSCase, so only favorite lists of the
			// current data type are read; CS case lists hide the startup checkbox.
			if (m_iDataType == DATATYPE_ABENTRY)
			{
				ofKey = (new AbEntry()).Key;
			}
			else if(m_iDataType == DATATYPE_CSCASE)
			{				
				ofKey = (new CSCase()).Key; 
				RetrieveCheckBox.Visible = false;
			}

			int iIndex = 0;
			sSelectedDefault = abAccess.ReadDefaultStartupFavoriteList();
			// Lists are sorted by FavoriteListComparer before the items are built, so
			// defaultFavoriteListIndex counts positions in sorted order.
			FavoriteListList oFavoriteLists = oFavoriteListAccess.ReadList(Search.KEY(ofKey));
			oFavoriteLists = SortFavoriteListList(oFavoriteLists);
			FavoriteListBox.DataSource = oFavoriteLists;
			FavoriteListBox.Items.Clear();
			foreach (FavoriteList oFavoriteList in oFavoriteLists)
			{
				string sName = oFavoriteList.Key;
				// Compared before the access tag is added, since the stored default is a plain
				// key.
				if (sSelectedDefault.CompareTo(sName) == 0)
				{
					defaultFavoriteListIndex = iIndex;
				}

				// FULL when the user may modify other users' private entries, or the owner is the
				// user or one of the user's groups, or there is no owner; otherwise READ when read
				// access is empty or matches the user or a group; otherwise NOAC.
				if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value ||
					arrList.Contains(oFavoriteList.Owner.Value) ||
					(oFavoriteList.Owner.Value == ""))
				{
					// NewKey gets the same prefix as its item, so the fallback selection below can
					// match it as an item value.
					if (sName == NewKey)
					{
						NewKey = "FULL" + NewKey;
					}
					sName = "FULL" + sName;
				}
				else if (arrList.Contains(oFavoriteList.ReadAccess.Value) ||
					(oFavoriteList.ReadAccess.Value == ""))
				{
					if (sName == NewKey)
					{
						NewKey = "READ" + NewKey;
					}
					sName = "READ" + sName;
				}
				else
				{
					if (sName == NewKey)
					{
						NewKey = "NOAC" + NewKey;
					}
					sName = "NOAC" + sName;
				}

				ListItem oListItem = new ListItem (oFavoriteList.DisplayName, sName);
				FavoriteListBox.Items.Add (oListItem);
				iIndex++;
			}

			// Restoring the old value fails when that key is no longer among the items, as after a
			// save that replaced the list, and NewKey is selected instead.
			if (bRefresh && 0 < sSelectedKey.Length)
			{
				try
				{
					FavoriteListBox.SelectedValue = sSelectedKey;
				}
				catch 
				{
					FavoriteListBox.SelectedValue = NewKey;
				}
			}
			else
			{
				// The sentinel is a long run of "Z"; only an item whose display text compares
				// greater than it under the current culture is chosen, otherwise the first item is
				// selected. With display texts "Alpha" and "Beta", neither passes, so the first
				// item in sorted order is selected.
				string sLargest = "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";
				foreach (ListItem L in FavoriteListBox.Items)
				{
					L.Selected = false;
					if (0 < L.Text.CompareTo(sLargest))
					{
						sLargest = L.Text;
					}
				}

				if (sLargest.CompareTo("ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ") != 0)
				{
					FavoriteListBox.Items.FindByText(sLargest).Selected = true;
				}
				else if (0 < FavoriteListBox.Items.Count)
				{
					FavoriteListBox.Items[0].Selected = true;
				}
				// A list that matches the stored startup default overrides the choice above and
				// checks the checkbox.
				if (defaultFavoriteListIndex > -1)
				{
					FavoriteListBox.SelectedIndex = defaultFavoriteListIndex;
					RetrieveCheckBox.Checked = true;
				}
			}
		}

		/// <summary>
		/// Runs before the postback event handlers, so each handler finds the data access objects,
		/// arrList and m_iDataType already set; the default button is set even when setup fails.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (DoGeneralSettingsOnLoad())
			{
				PopulateList(false);
				SetDetailsForSelectedFavoriteList();
				EnableAndDisableButtons();
			}
			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, RetrieveButton.ID);
		}

		/// <summary>
		/// Interface strings are loaded before base.OnInit, and the handlers are wired here,
		/// including the checkbox handler through InitializeComponent.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			InitializeComponent();
			RetrieveButton.Click += new System.EventHandler(this.RetrieveButton_Click);
			CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			AddButton.Click += new System.EventHandler(this.AddButton_Click);
			SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			PropertiesButton.Click += new System.EventHandler(this.PropertiesButton_Click);
			DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			FavoriteListBox.SelectedIndexChanged += new System.EventHandler(this.FavoriteListBox_SelectedIndexChanged);

			base.OnInit(e);
		}
		
		/// <summary>
		/// With no items, only Add and Close stay usable, since the other buttons act on a selected
		/// list.
		/// </summary>
		private void EnableAndDisableButtons()
		{
			bool enabled = !(FavoriteListBox.Items.Count == 0);
			SaveButton.Enabled = enabled;
			RetrieveButton.Enabled = enabled;
			PropertiesButton.Enabled = enabled;
			DeleteButton.Enabled = enabled;
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.RetrieveCheckBox.CheckedChanged += new System.EventHandler(this.RetrieveCheckBox_CheckedChanged);
		}
		#endregion

		/// <summary>
		/// The key without its access tag is stored in the session as a search string of the form
		/// "FLIST(key)" together with a forced-read flag for the current data type, then the dialog
		/// closes and returns the key; "FULLabc" gives "FLIST(abc)".
		/// </summary>
		private void RetrieveButton_Click(object sender, System.EventArgs e)
		{
			if (-1 < FavoriteListBox.SelectedIndex)
			{
				string sFavoriteListKey = FavoriteListBox.SelectedValue;
				if (sFavoriteListKey.IndexOf("READ") == 0 || sFavoriteListKey.IndexOf("FULL") == 0 || sFavoriteListKey.IndexOf("NOAC") == 0)
				{
					sFavoriteListKey = sFavoriteListKey.Substring(4, sFavoriteListKey.Length - 4);
				}
				if (m_iDataType == DATATYPE_ABENTRY)
				{
					Session["ForceABRead"] = true;
					Session.Add("_ab_searchstring", string.Format(CultureInfo.InvariantCulture, "FLIST({0})", new object[] { sFavoriteListKey }));
					Valraria.Employee.StaticClasses.JavaScript.CloseWindow (this, sFavoriteListKey);
				}
				else if(m_iDataType == DATATYPE_CSCASE)
				{
					Session["ForceCSRead"] = true;
					Session.Add("_cs_searchstring", string.Format(CultureInfo.InvariantCulture, "FLIST({0})", new object[] { sFavoriteListKey }));
					Valraria.Employee.StaticClasses.JavaScript.CloseWindow (this, sFavoriteListKey);
				}
				else
				{
					Valraria.Employee.StaticClasses.JavaScript.CloseWindow (this, sFavoriteListKey);
				}
			}
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Valraria.Employee.StaticClasses.JavaScript.CloseWindow (this, "canceled");
		}

		/// <summary>
		/// The list is copied into an ArrayList, sorted with FavoriteListComparer, and copied in
		/// the new order into a new FavoriteListList; the input list is not reordered.
		/// </summary>
		private FavoriteListList SortFavoriteListList (FavoriteListList fList)
		{
			ArrayList arrFavList = new ArrayList (fList);
			arrFavList.Sort (new FavoriteListComparer());

			FavoriteListList newFavList = new FavoriteListList();
			for (int i=0; i < arrFavList.Count; i++ )
			{
				newFavList.Add ((FavoriteList)arrFavList[i]);
			}

			return newFavList;
		}

		/// <summary>
		/// The entry count starts as the "unknown" resource text and the description as empty; each
		/// data call has its own try block, so a failed count still lets the description load, and
		/// any failure just keeps the defaults.
		/// </summary>
		private void SetDetailsForSelectedFavoriteList()
		{
			string sEntries = m_StrResMgr.GetString (-1, "GEN_FAV_LIST_UNKNOWN");
			string sDescription = "";
			if (-1 < FavoriteListBox.SelectedIndex)
			{
				string sFavoriteListKey = FavoriteListBox.SelectedValue;
				if (sFavoriteListKey.IndexOf("READ") == 0 || sFavoriteListKey.IndexOf("FULL") == 0 || sFavoriteListKey.IndexOf("NOAC") == 0)
				{
					sFavoriteListKey = sFavoriteListKey.Substring(4, sFavoriteListKey.Length - 4);
				}
				try
				{	
					if (m_iDataType == DATATYPE_ABENTRY)
					{
						int iEntries =  oFavoriteListAccess.GetNumberOfVisibleAbEntries (sFavoriteListKey);
						sEntries = iEntries.ToString();
					}
					else if(m_iDataType == DATATYPE_CSCASE)
					{
						sEntries = oFavoriteListAccess.GetNumberOfVisibleCSCases(sFavoriteListKey).ToString();
					}
				}
				catch (System.Exception)
				{
					// do nothing
				}
			
				try
				{
					sDescription = oFavoriteListAccess.GetDescription (sFavoriteListKey);
				}
				catch (System.Exception)
				{
					// do nothing
				}
			}
			txtEntries.Text = sEntries;
			txtDescription.Text = sDescription;
		}

		/// <summary>
		/// Reached only when the client-side Add dialog returned a result other than canceled; the
		/// list is rebuilt and the newly created list is then selected if the session names it.
		/// </summary>
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			PopulateList(true);

			SelectNewlyAddedFavoriteList();
			SetDetailsForSelectedFavoriteList();

			EnableAndDisableButtons();
		}

		/// <summary>
		/// Applies only once: the session key is removed after use. Item values are compared
		/// without their access tag; if no item matches, the first item is selected.
		/// </summary>
		private void SelectNewlyAddedFavoriteList()
		{
			//this needs to wait until the session is returned to
			if(Session["favoriteListNewListKey"] != null)
			{
				FavoriteListBox.SelectedIndex = -1;
				string sArryItemKey = "";
				int iArryIndex = 0;
				int iToSelect = -1;
				foreach(ListItem l in FavoriteListBox.Items)
				{
					sArryItemKey = l.Value;
					if (sArryItemKey.IndexOf("READ") == 0 || sArryItemKey.IndexOf("FULL") == 0 || sArryItemKey.IndexOf("NOAC") == 0)
					{
						sArryItemKey = sArryItemKey.Substring(4, sArryItemKey.Length - 4);
					}
					if(sArryItemKey == (Session["favoriteListNewListKey"] as string))
					{
						iToSelect = iArryIndex;
					}
					iArryIndex ++;
				}

				if(iToSelect > -1)
				{
					FavoriteListBox.Items[iToSelect].Selected = true;
				}
				else if(FavoriteListBox.Items.Count > 0)
				{
					FavoriteListBox.SelectedIndex = 0;
				}

				Session.Remove("favoriteListNewListKey");
			}
		}

		/// <summary>
		/// Saving replaces the selected list: its name, owner, read access and description are
		/// read, the list is deleted, a new list with those values is inserted, and the chosen
		/// entries are added to it.
		/// </summary>
		private void SaveButton_Click(object sender, System.EventArgs e)
		{
			if (-1 < FavoriteListBox.SelectedIndex)
			{
				// get the info for this favorite list
				string sName = "";
				string sDescription = "";
				string sOwner = "";
				string sReadAccess = "";
				string defaultKey = "";

				if (m_iDataType == DATATYPE_ABENTRY)
				{
					defaultKey = (new AbEntry()).Key;
				}
				else if(m_iDataType == DATATYPE_CSCASE)
				{
					defaultKey = (new CSCase()).Key;
				}
				
				Valraria.Data.FavoriteListList favs = oFavoriteListAccess.ReadList (Search.KEY(defaultKey));

				string sWorkingKey = FavoriteListBox.SelectedValue;
				if (sWorkingKey.IndexOf("READ") == 0 || sWorkingKey.IndexOf("FULL") == 0 || sWorkingKey.IndexOf("NOAC") == 0)
				{
					sWorkingKey = sWorkingKey.Substring(4, sWorkingKey.Length - 4);
				}
				foreach (FavoriteList oFav in favs)
				{
					if (oFav.Key.CompareTo (sWorkingKey) == 0)
					{
						sName = oFav.Name.ToString();
						sOwner = oFav.Owner.ToString();
						sReadAccess = oFav.ReadAccess.ToString();
						sDescription = oFavoriteListAccess.GetDescription (oFav.Key);
						break;
					}
				}
			
				// delete and then save them
				oFavoriteListAccess.Delete (sWorkingKey);
			
				// The new list is built for the current data type, using the same default key that
				// selected the lists above.
				FavoriteList oFavoriteList = new FavoriteList (defaultKey);
				oFavoriteList.SetFieldLabels();
				oFavoriteList.Name.Value = sName;
				oFavoriteList.Owner.Value = sOwner;
				oFavoriteList.ReadAccess.Value = sReadAccess;
				
				oFavoriteListAccess.Insert (oFavoriteList);
				oFavoriteListAccess.SetDescription (oFavoriteList.Key, sDescription);
			
				ArrayList selectedKeys = new ArrayList();
			
				// The "|"-separated keys in hidSelectedValues take priority; when that field is
				// empty, the session's address book or CS case keys are used instead.
				if(hidSelectedValues.Value.Length != 0)
				{
					string[] arSelectedKeys = hidSelectedValues.Value.Split("|".ToCharArray());
					foreach(string sKey in arSelectedKeys)
					{
						selectedKeys.Add(sKey);
					}
				}
				else if (m_iDataType == DATATYPE_ABENTRY)
				{
					selectedKeys = SessionVars.GetArrayListOfAddressBookKeys(Session);
				}
				else if(m_iDataType == DATATYPE_CSCASE) 
				{
					selectedKeys = SessionVars.GetArrayListOfCSCaseKeys(Session);
				}
			
				oFavoriteListAccess.AddEntriesToFavoriteList (oFavoriteList.Key, selectedKeys);
				// Setting NewKey before the refresh lets PopulateList select the inserted list
				// when the old selection is no longer among the items.
				NewKey = oFavoriteList.Key;

				PopulateList (true);
				SetDetailsForSelectedFavoriteList();
			}
		}

		/// <summary>
		/// The properties themselves are edited in the client-side modal dialog; this postback only
		/// rebuilds the list so the changes show.
		/// </summary>
		private void PropertiesButton_Click(object sender, System.EventArgs e)
		{
			if (-1 < FavoriteListBox.SelectedIndex)
			{
				PopulateList (true);
			}
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			if (-1 < FavoriteListBox.SelectedIndex)
			{
				string sFavoriteListKey = FavoriteListBox.SelectedValue;
				if (sFavoriteListKey.IndexOf("READ") == 0 || sFavoriteListKey.IndexOf("FULL") == 0 || sFavoriteListKey.IndexOf("NOAC") == 0)
				{
					sFavoriteListKey = sFavoriteListKey.Substring(4, sFavoriteListKey.Length - 4);
				}
				oFavoriteListAccess.Delete (sFavoriteListKey);
				
				// Setting null clears the selection, so PopulateList(true) finds no selected key
				// and uses its default choice rather than the deleted list.
				FavoriteListBox.SelectedValue = null;
				
				PopulateList (true);
				SetDetailsForSelectedFavoriteList();
				
				EnableAndDisableButtons();
			}
		}

		protected void DummyButton_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Rebuilds the items and syncs the startup checkbox for the newly selected list.
		/// </summary>
		private void FavoriteListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PopulateList (true);
		}
		/// <summary>
		/// Index, in sorted order, of the list that matches the stored startup default, or -1 when
		/// none matched.
		/// </summary>
		int defaultFavoriteListIndex;

		/// <summary>
		/// Checked sets the selected list as the startup default; unchecked clears the default only
		/// when the selected list is the current default; unchecked on any other list changes
		/// nothing. PopulateList(true) then syncs the checkbox with the stored default.
		/// </summary>
		protected void RetrieveCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			string sSelectedDefault = abAccess.ReadDefaultStartupFavoriteList();
			
			string sWorkingKey = FavoriteListBox.SelectedItem.Value;
			if (sWorkingKey.IndexOf("READ") == 0 || sWorkingKey.IndexOf("FULL") == 0 || sWorkingKey.IndexOf("NOAC") == 0)
			{
				sWorkingKey = sWorkingKey.Substring(4, sWorkingKey.Length - 4);
			}

			if (RetrieveCheckBox.Checked || sSelectedDefault.CompareTo(sWorkingKey) == 0)
			{
				if(!RetrieveCheckBox.Checked && sSelectedDefault.CompareTo(sWorkingKey) == 0)
				{
					abAccess.ClearDefaultStartupFavoriteList();
				}
				else
				{
					abAccess.SetDefaultStartupFavoriteList(sWorkingKey);
					defaultFavoriteListIndex = FavoriteListBox.SelectedIndex;
					RetrieveCheckBox.Checked = true;
				}
			}

			PopulateList(true);
		}
	}
}
