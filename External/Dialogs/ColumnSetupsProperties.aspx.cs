/*
 * Runs a modal dialog page that creates a column setup, or edits an existing setup's name,
 * description, owner and ordered list of columns. Page_Load reads the session objects and query
 * values on every request. On the first request it also fills the form and puts a working
 * ColumnList into session under "currentColumnListForEdit". Every later button postback edits that
 * session copy rather than the stored setup. The text boxes are saved back into the selected
 * column before each rebuild of the list, and the preview tab binds a grid to the same unsaved
 * list. Only the OK button writes the setup and its columns through ColumnSetupAccess, then closes
 * the window and passes back the setup's key.
 */
namespace Valraria.External.Dialogs
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Valraria.Data;
	using Valraria.Web;
	using Valraria.External.StaticClasses;

	/// <summary>
	/// Dialog for adding a column setup or editing its properties and columns.
	/// </summary>
	public class ColumnSetupProperties : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		#region Private Members
		/// <summary>
		/// Header given to each column created by AddNewColumn; the list box shows headers, so a
		/// fresh column appears under this text until it is renamed.
		/// </summary>
		private const string		NewColumnHeader				= "* New Column";

		private AddressBookMaster	addressBookMaster			= null;
		/// <summary>
		/// Filled on the client by copySelectedValues from the element of the same id in the window
		/// that opened this dialog, just before the OK postback.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList ddlOwner;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table9;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Button btnTabEdit;
		protected System.Web.UI.WebControls.Button btnTabPreview;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.ImageButton MoveUpButton;
		protected System.Web.UI.WebControls.ImageButton MoveDownButton;
		protected System.Web.UI.WebControls.Table Table11;
		protected System.Web.UI.WebControls.ListBox cbColumnList;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Button MergeButton;
		protected System.Web.UI.WebControls.TextBox txtTemplate;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox txtHeader;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox txtWidth;
		protected System.Web.UI.WebControls.Table Table8;
		protected System.Web.UI.WebControls.Table Table7;
		protected System.Web.UI.WebControls.Panel panelEdit;
		protected Valraria.Web.UI.MaxGridBase previewGrid;
		protected System.Web.UI.HtmlControls.HtmlGenericControl gridframe;
		protected System.Web.UI.WebControls.Panel panelPreview;
		protected System.Web.UI.WebControls.Panel panelMain;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.Table Table5;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.HtmlControls.HtmlForm ColumnSetupsProperties;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile) Context.Profile; }
		}

		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) this.Context.ApplicationInstance; }
		}

		private ColumnSetupAccess	oColumnSetupAccess			= null;
		private OptionAccess		oOptionAccess				= null;

		/// <summary>
		/// Query values read by DoGeneralSettingsOnLoad on every request. Mode is "ADD" or "PROP"
		/// and key names the setup. Window mode picks the entity whose merge fields and preview
		/// apply; it stays 0 when "wm" is missing or not a number.
		/// </summary>
		private string				m_sMode						= null;
		private string				m_sKey						= "";
		private int					m_iWindowMode				= 0;
		/// <summary>
		/// False when reading the session or query values failed; RaisePostBackEvent then drops
		/// every button event and PopulateForm is skipped.
		/// </summary>
		private bool				m_bIsSetupDone				= false;

		/// <summary>
		/// UDF merge fields for the current window mode, used after the static merge list when
		/// converting column templates between bracketed and braced forms.
		/// </summary>
		private OptionList			oUdfMergeFieldList			= null;
		#endregion

		#region Event Handlers
		/// <summary>
		/// Setup runs on postbacks too, because the access objects and query values live only in
		/// fields of this page instance. The form and the session column list are filled only on
		/// the first request, so postbacks keep the user's edits.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{			
			m_bIsSetupDone = DoGeneralSettingsOnLoad();
			if (m_bIsSetupDone && ! IsPostBack)
			{
				PopulateForm();
			}
		}

		/// <summary>
		/// Page_Load runs before postback events are raised, so m_bIsSetupDone is already known
		/// here.
		/// </summary>
		protected override void RaisePostBackEvent(IPostBackEventHandler sourceControl, string eventArgument)
		{
			// Button events need the session objects and query values read on load.
			if (m_bIsSetupDone)
			{
				base.RaisePostBackEvent(sourceControl, eventArgument);
			}
		}

		#region Private Methods

		/// <summary>
		/// Populate the form with data
		/// </summary>
		private void PopulateForm()
		{
			// With a mode that is neither "ADD" nor "PROP", nothing is loaded and only the edit
			// tab is selected.
			if (0 == m_sMode.CompareTo("ADD"))
			{
				JavaScript.DialogCaption(this, "Add Column Setup");

				// Populate Add view
				txtName.Text = "";
				txtDescription.Text = "";
				// A key in ADD mode copies an existing setup: its owner and columns are loaded,
				// but name and description stay blank, so OK inserts a new setup holding the
				// copied columns.
				if (0 < m_sKey.Length)
				{
					// Populate edit view (possible scenario) new popup window was used to copy an already existing column setup

					ColumnSetupList	oList = oColumnSetupAccess.ReadList();
					ColumnSetup		oColumnSetup = null;

					// Setups are found by scanning the whole list for a key that compares equal;
					// the loop stops at the first match.
					foreach (ColumnSetup oColumnSetupInList in oList)
					{
						if (0 == oColumnSetupInList.Key.CompareTo(m_sKey))
						{
							oColumnSetup = oColumnSetupInList;

							// ddlOwner:

							OptionList oOptionList = oOptionAccess.ReadList(oColumnSetup.Owner);
							ddlOwner.DataSource = oOptionList;
							ddlOwner.DataTextField = "DisplayValue";
							ddlOwner.DataValueField = "FieldValue";
							// The selected value is set before DataBind; the list control applies
							// it once the bound items exist.
							ddlOwner.SelectedValue = oColumnSetup.Owner.ToString();
							ddlOwner.DataBind();

							txtName.MaxLength = oColumnSetup.Name.MaximumCharacters;
							txtDescription.MaxLength = 2047; //limited only in the UI

							ColumnList oColumnList = oColumnSetupAccess.ReadColumnList(m_sKey);
							Session["currentColumnListForEdit"] = oColumnList;

							break;
						}
					}

					// Clearing the key only affects the rest of this request; on postbacks
					// DoGeneralSettingsOnLoad reads it again from the query string.
					m_sKey = "";
				}
				else
				{
					ColumnSetup oColumnSetup = new ColumnSetup();

					// ddlOwner:

					OptionList oOptionList = oOptionAccess.ReadList(oColumnSetup.Owner);
					ddlOwner.DataSource = oOptionList;
					ddlOwner.DataTextField = "DisplayValue";
					ddlOwner.DataValueField = "FieldValue";
					// An empty value selects no particular owner; the new ColumnSetup only
					// supplies the owner used to read the option list.
					ddlOwner.SelectedValue = "";
					ddlOwner.DataBind();

					txtName.MaxLength = oColumnSetup.Name.MaximumCharacters;
					txtDescription.MaxLength = 2047; //limited only in the UI

					// A new setup starts with an empty working list, which makes
					// DisplayValuesForSelectedColumn disable the column controls until a column is
					// added.
					ColumnList oColumnList = new ColumnList(); 
					Session["currentColumnListForEdit"] = oColumnList;
				}
			}
			else if (0 == m_sMode.CompareTo("PROP"))
			{
				JavaScript.DialogCaption(this, "Column Setup Properties");

				// Populate Properties view

				ColumnSetupList	oList = oColumnSetupAccess.ReadList();
				ColumnSetup		oColumnSetup = null;

				foreach (ColumnSetup oColumnSetupInList in oList)
				{
					if (0 == oColumnSetupInList.Key.CompareTo(m_sKey))
					{
						oColumnSetup = oColumnSetupInList;

						txtName.Text = oColumnSetup.Name.ToString();
						txtDescription.Text = oColumnSetup.Description.Value;

						// ddlOwner:

						OptionList oOptionList = oOptionAccess.ReadList(oColumnSetup.Owner);
						ddlOwner.DataSource = oOptionList;
						ddlOwner.DataTextField = "DisplayValue";
						ddlOwner.DataValueField = "FieldValue";
						ddlOwner.SelectedValue = oColumnSetup.Owner.ToString();
						ddlOwner.DataBind();

						txtName.MaxLength = oColumnSetup.Name.MaximumCharacters;
						txtDescription.MaxLength = 2047; //limited only in the UI

						// The columns go into session as the working copy. OkButton_Click writes
						// this copy back, so leaving without OK discards every column edit.
						ColumnList oColumnList = oColumnSetupAccess.ReadColumnList(m_sKey);
						Session["currentColumnListForEdit"] = oColumnList;

						break;
					}
				}
			}

			if (! IsPostBack)
			{
				// The edit tab is shown without saving first, since its text boxes hold nothing
				// yet.
				SelectTab(0, false);
			}
		}

		/// <summary>
		/// Add new column
		/// </summary>
		private void AddNewColumn()
		{
			ColumnList oColumnList = (ColumnList) Session["currentColumnListForEdit"];

			Column oColumn = new Column();
			oColumn.ColumnSetupId.Value		= 999; 
			oColumn.Header.Value			= ColumnSetupProperties.NewColumnHeader; 
			// Width 15 is also the value SaveEditTabToSession stores when the width text cannot be
			// parsed.
			oColumn.Width.Value				= 15; 

			//finally, compose the key
			oColumn.ColumnId.Value = oColumnList.Values.Count + 1;
			oColumn.ComposeKey();

			oColumnList.Add(GetColumnKey(oColumn.ColumnId.Value), oColumn);
			Session["currentColumnListForEdit"] = oColumnList;
		}

		/// <summary>
		/// Get literal key
		/// </summary>
		/// <param name="iColumnId"></param>
		/// <returns></returns>
		private string GetColumnKey(int iColumnId)
		{
			// ColumnList entries are stored under eight-digit zero-padded ids, e.g. 12 becomes
			// "00000012". The list box uses Column.Key instead, and GetValrariaDataKey maps an id
			// to that key.
			return Convert.ToString(iColumnId).PadLeft(8, '0');
		}

		/// <summary>
		/// Get column id from a literal key
		/// </summary>
		/// <param name="sColumnKey"></param>
		/// <returns></returns>
		private int GetColumnId(string sColumnKey)
		{
			// Reverses GetColumnKey: "00000012" gives 12, and any text that is not a whole number
			// gives 0.
			int iColumnId = 0;
			try
			{
				iColumnId = int.Parse(sColumnKey);
			}
			catch (Exception)
			{
				iColumnId = 0;
			}

			return iColumnId;
		}

		/// <summary>
		/// GetCurrentColumnId
		/// </summary>
		/// <returns></returns>
		private int GetCurrentColumnId()
		{
			// Maps the list box selection to a column id by matching Column.Key. Returns 0 when
			// nothing is selected or no column matches, and callers treat 0 as no selection.
			int iColumnId = 0;

			string sKey = "";
			try
			{
				sKey = cbColumnList.SelectedValue;
			}
			catch (Exception)
			{
				sKey = "";
			}

			if (0 < sKey.Length)
			{
				ColumnList oColumnList	= (ColumnList) Session["currentColumnListForEdit"];
				foreach (Column oColumn in oColumnList.Values)
				{
					if (0 == oColumn.Key.CompareTo(sKey))
					{
						iColumnId = oColumn.ColumnId.Value;
						break;
					}
				}
			}

			return iColumnId;
		}

		/// <summary>
		/// Move up
		/// </summary>
		/// <param name="iColumnId"></param>
		private void MoveUp(ref int iColumnId)
		{
			// Swaps the column with id n and the one with id n - 1. An id of 1 or less, or a
			// missing neighbour, leaves the list and the ref value unchanged.
			if (1 < iColumnId)
			{
				int iUpperColumnId = iColumnId;
				int iLowerColumnId = iUpperColumnId - 1;

				string sUpperColumnKey	= GetColumnKey(iUpperColumnId); 
				string sLowerColumnKey	= GetColumnKey(iLowerColumnId); 
				ColumnList oColumnList	= (ColumnList) Session["currentColumnListForEdit"];

				if (oColumnList.ContainsKey(sUpperColumnKey) && oColumnList.ContainsKey(sLowerColumnKey))
				{
					Column oUpperColumn = null;
					Column oLowerColumn = null;

					foreach (Column oColumn in oColumnList.Values)
					{
						if (iUpperColumnId == oColumn.ColumnId.Value)
						{
							oUpperColumn = oColumn;
						}

						if (iLowerColumnId == oColumn.ColumnId.Value)
						{
							oLowerColumn = oColumn;
						}
					}

					if (null != oUpperColumn && null != oLowerColumn)
					{
						// Ids are swapped and keys recomposed, then both entries are re-added
						// under the padded key of their new id. Both removals must come before
						// either Add, because each target key is occupied until then. Example:
						// moving id 3 up puts that column under "00000002" and the former id 2
						// under "00000003", and sets iColumnId to 2.
						oUpperColumn.ColumnId.Value = iLowerColumnId;
						oLowerColumn.ColumnId.Value = iUpperColumnId;

						oUpperColumn.ComposeKey();
						oLowerColumn.ComposeKey();

						// Set updated values

						oColumnList.Remove(sUpperColumnKey);
						oColumnList.Remove(sLowerColumnKey);

						oColumnList.Add(sLowerColumnKey, oUpperColumn);
						oColumnList.Add(sUpperColumnKey, oLowerColumn);

						iColumnId = iLowerColumnId;
						Session["currentColumnListForEdit"] = oColumnList;
					}
				}
			}
		}

		/// <summary>
		/// GetValrariaDataKey
		/// </summary>
		/// <param name="iColumnId"></param>
		/// <returns></returns>
		private string GetValrariaDataKey(int iColumnId)
		{
			// Returns the Column.Key for an id, or an empty string when no column has that id;
			// Redraw treats the empty string as "keep the current selection".
			string sKey = "";
			ColumnList oColumnList	= (ColumnList) Session["currentColumnListForEdit"];
			foreach (Column oColumn in oColumnList.Values)
			{
				if (oColumn.ColumnId.Value == iColumnId)
				{
					sKey = oColumn.Key;
				}
			}

			return sKey;
		}

		/// <summary>
		/// Reload the column list and select the given key
		/// </summary>
		private void Redraw(string sCurrentKey)
		{
			// The current selection is read before LoadEditTabFromSession clears and refills the
			// list box, which would otherwise lose it.
			string sKey = sCurrentKey;
			if (0 == sKey.Length)
			{
				sKey = cbColumnList.SelectedValue;
			}

			LoadEditTabFromSession();
			foreach (ListItem oItem in cbColumnList.Items)
			{
				oItem.Selected = false;
			}
			// When the key is not among the rebuilt items, the first item is selected instead.
			try
			{
				cbColumnList.SelectedValue = sKey;
			}
			catch (Exception)
			{
				cbColumnList.SelectedIndex = 0;
			}

			DisplayValuesForSelectedColumn();
		}

		/// <summary>
		/// Do initial settings on load
		/// </summary>
		private bool DoGeneralSettingsOnLoad()
		{
			// Any failure here closes the window and returns false. UnauthorizedAccessException
			// reports an expired session, and all other exceptions report a generic error. A
			// missing loginString, maxAb or PortalRootName session value fails through ToString or
			// through the null access object.
			try
			{
				string sLoginString	= Session["loginString"].ToString();
				addressBookMaster	= (AddressBookMaster) Session["maxAb"];

				//loginString and maxAb are a minimum requirement for this Modal Dialog window

				oColumnSetupAccess	= addressBookMaster.CreateColumnSetupAccess(sLoginString);
				oOptionAccess		= addressBookMaster.CreateOptionAccess(sLoginString);

				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				//
				// Attributes for OnClientClick
				//
				string script =			@"<script>
					function allowPostback(v) {
						if (!v && document.all)
							event.returnValue = false;
						return v;
					}
					</script>";

				// allowPostback cancels the click by clearing event.returnValue where document.all
				// exists, and passes its argument through unchanged.
				this.RegisterStartupScript("allowPostback", script);

				// copySelectedValues reaches the opening window through dialogArguments, so it
				// only works when the page is opened as a modal dialog with that window as the
				// argument.
				string script2 =		@"<script>
					function copySelectedValues() {
						var callee = dialogArguments;
						var myhidden = callee.document.getElementById('hidSelectedValues').value;
						document.getElementById('hidSelectedValues').value = myhidden;
					}
					</script>";

				this.RegisterStartupScript("selectedValues", script2);

				RegisterStartupScript("checkForMandatoryName", @"<script>function checkForMandatoryName(){bOk = false; if ('' == document.getElementById('txtName').value){alert('The Name field is mandatory for a Column Setup.');} else {bOk = true;} return bOk;}</script>");

				RegisterStartupScript("checkForDescriptionCharacterCount", @"<script>function checkForDescriptionCharacterCount(){bOk = false; if (2047 < document.getElementById('txtDescription').value.length){alert('The Description field cannot have a length greater than 2047 characters.');} else {bOk = true;} return bOk;}</script>");

				// OK first copies the hidden value, then requires a non-empty name and a
				// description of at most 2047 characters, the same limit as
				// txtDescription.MaxLength. The && stops at the first failed check, so a missing
				// name is reported alone.
				RegisterStartupScript("onOkButton", "<script>function onOkButton(){bOk = false; copySelectedValues(); if (checkForMandatoryName() && checkForDescriptionCharacterCount()){bOk = true;} return allowPostback(bOk);}</script>");

				string sOnOkClientClick = @"onOkButton();";
				string sOnCancelClientClick = @"window.close();";

				OkButton.Attributes.Add("onclick", sOnOkClientClick);
				CancelButton.Attributes.Add("onclick", sOnCancelClientClick);

				//
				//Query string parameters
				//
				//There are 3 expected query string parameters
				//
				//1.)
				//key		- key of this ColumnSetup
				//
				//2.)
				//mode		- mode			possible value: {PROP, ADD} //edit properties or add new
				//
				//3.)
				//wm		- window mode
				//

				//read the window mode query string value
				m_sMode					= "";
				m_sKey					= "";
				m_iWindowMode			= 0;

				try
				{
					m_sMode				= Request.QueryString["mode"].ToString();
				}
				catch (Exception){}

				//read the column setup key query string value
				try
				{
					// "&plus;" is turned back into '+' after URL-decoding, since a bare '+' in a
					// query value would decode to a space.
					m_sKey				= Server.UrlDecode(Request.QueryString["key"].ToString()).Replace("&plus;","+");
				}
				catch (Exception){}

				//read the column setup mode query string value
				try
				{
					m_iWindowMode		= int.Parse(Request.QueryString["wm"].ToString());
				}
				catch (Exception){}

				MergeButton.Attributes.Add("onclick", @"callMergeFieldDlg('" + Convert.ToString(m_iWindowMode) + @"');");

				// Window mode 1 is AbEntry, 2 Opportunity, 3 CSCase and 4 Campaign; any other
				// value gives an empty UDF list. The same numbering picks the static merge lists
				// and the preview data.
				switch (m_iWindowMode)
				{
					case 1:
						oUdfMergeFieldList	= oColumnSetupAccess.ReadAbEntryUdfColumnSetupMergeFields(); 
						break;
					case 2:
						oUdfMergeFieldList	= oColumnSetupAccess.ReadOpportunityUdfColumnSetupMergeFields(); 
						break;
					case 3:
						oUdfMergeFieldList	= oColumnSetupAccess.ReadCSCaseUdfColumnSetupMergeFields(); 
						break;
					case 4:
						oUdfMergeFieldList	= oColumnSetupAccess.ReadCampaignUdfColumnSetupMergeFields(); 
						break;
					default:
						oUdfMergeFieldList	= new OptionList();
						break;
				}
			}
			catch(System.UnauthorizedAccessException)
			{
				JavaScript.CloseWindow(this, "sessionexpired");
				return false;
			}
			catch(Exception)
			{
				JavaScript.CloseWindow(this, "exception");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Compose ColumnList
		/// </summary>
		/// <returns></returns>
		private ColumnList ComposeColumnList()
		{
			// Returns the session working copy itself, so the edits saved by SaveEditTabToSession
			// are exactly what OK persists.
			ColumnList oColumnList = (ColumnList) Session["currentColumnListForEdit"];
			return oColumnList;
		}

		#endregion

		#region Web Form Designer generated code

		/// <summary>
		/// OnInit
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			//Event handlers
			OkButton.Click		+= new System.EventHandler(this.OkButton_Click);
			CancelButton.Click	+= new System.EventHandler(this.CancelButton_Click);

			btnTabEdit.Click	+= new EventHandler(this.btnTabEdit_Click);
			btnTabPreview.Click	+= new EventHandler(this.btnTabPreview_Click);
			
 			cbColumnList.SelectedIndexChanged += new System.EventHandler(this.cbColumnList_SelectedIndexChanged);

			DeleteButton.Click			+= new EventHandler(this.DeleteButton_Click);
			AddButton.Click				+= new EventHandler(this.AddButton_Click);
			MoveUpButton.Click			+= new ImageClickEventHandler(this.MoveUpButton_Click);
			MoveDownButton.Click		+= new ImageClickEventHandler(this.MoveDownButton_Click); 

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

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// The text boxes still hold the selected column's edits, which would be lost if they
			// were not saved into the session list before it is persisted.
			SaveEditTabToSession();

			if (0 == m_sMode.CompareTo("ADD"))
			{
				// Populate Add view
				if (0 < txtName.Text.Length)
				{
					ColumnSetup oColumnSetup = new ColumnSetup();

					oColumnSetup.Name.Value			= txtName.Text; 
					oColumnSetup.Description.Value	= txtDescription.Text; 
					oColumnSetup.Owner.Value		= ddlOwner.SelectedValue.ToString(); 

					oColumnSetupAccess.Insert(oColumnSetup);

					// Update columns
					ColumnList oColumnList = ComposeColumnList();
					// The columns are written after Insert, under oColumnSetup.Key as it stands
					// once the setup has been inserted.
					oColumnSetupAccess.UpdateColumnList(oColumnSetup.Key, oColumnList);

					JavaScript.CloseWindow(this, oColumnSetup.Key);
				}
			}
			else
			{
				// Populate Properties view
				ColumnSetupList	oList = oColumnSetupAccess.ReadList();
				ColumnSetup		oColumnSetup = null;

				foreach (ColumnSetup oColumnSetupInList in oList)
				{
					if (0 == oColumnSetupInList.Key.CompareTo(m_sKey))
					{
						oColumnSetup = oColumnSetupInList;

						// An empty name keeps the stored name, while description and owner are
						// overwritten on every OK.
						if (0 < txtName.Text.Length)
						{
							oColumnSetup.Name.Value			= txtName.Text;
						}

						oColumnSetup.Description.Value	= txtDescription.Text; 
						oColumnSetup.Owner.Value		= ddlOwner.SelectedValue.ToString(); 

						oColumnSetupAccess.Update(oColumnSetup);

						// Update columns
						ColumnList oColumnList = ComposeColumnList();
						oColumnSetupAccess.UpdateColumnList(oColumnSetup.Key, oColumnList);

						JavaScript.CloseWindow(this, oColumnSetup.Key);

						break;
					}
				}
			}
		}

		/// <summary>
		/// Turns the user's template into stored form. Each [DisplayValue] from the window mode's
		/// static merge list, then from the UDF list, becomes {FieldValue}; for an option with
		/// DisplayValue D and FieldValue F, "Name: [D]" becomes "Name: {F}". "[Entry Type Icon]" is
		/// removed wherever it appears and reported through bIsIconDefined. Without a known window
		/// mode the text is returned unchanged with the flag false.
		/// </summary>
		private string ConvertTextToValrariaDataMerge(string s, ref bool bIsIconDefined)
		{
			string sRet = s;
			bIsIconDefined = false;

			OptionList oStaticMerge = null;
			switch (m_iWindowMode)
			{
				case 1:
					oStaticMerge = Column.GetAbEntryMergeFieldList(); 
					break;
				case 2:
					oStaticMerge = Column.GetOpportunityMergeFieldList(); 
					break;
				case 3:
					oStaticMerge = Column.GetCSCaseMergeFieldList(); 
					break;
				case 4:
					oStaticMerge = Column.GetCampaignMergeFieldList(); 
					break;
				default:
					return sRet;
			}

			foreach (Option oOption in oStaticMerge)
			{
				sRet = sRet.Replace("[" + oOption.DisplayValue + "]", "{" + oOption.FieldValue + "}");
			}

			foreach (Option oOption in oUdfMergeFieldList)
			{
				sRet = sRet.Replace("[" + oOption.DisplayValue + "]", "{" + oOption.FieldValue + "}");
			}

			if (-1 < sRet.IndexOf("[Entry Type Icon]"))
			{
				sRet = sRet.Replace("[Entry Type Icon]", "");
				bIsIconDefined = true;
			}

			return sRet;
		}

		/// <summary>
		/// Reverses ConvertTextToValrariaDataMerge for display, but the icon token is put back at
		/// the start. "Name: [Entry Type Icon]" is saved as "Name: " with the icon flag set, and
		/// reloads as "[Entry Type Icon]Name: ".
		/// </summary>
		private string ConvertTextFromValrariaDataMerge(string s, bool bIsIconDefined)
		{
			string sRet = s;

			OptionList oStaticMerge = null;
			switch (m_iWindowMode)
			{
				case 1:
					oStaticMerge = Column.GetAbEntryMergeFieldList(); 
					break;
				case 2:
					oStaticMerge = Column.GetOpportunityMergeFieldList(); 
					break;
				case 3:
					oStaticMerge = Column.GetCSCaseMergeFieldList(); 
					break;
				case 4:
					oStaticMerge = Column.GetCampaignMergeFieldList(); 
					break;
				default:
					return sRet;
			}

			foreach (Option oOption in oStaticMerge)
			{
				sRet = sRet.Replace("{" + oOption.FieldValue + "}", "[" + oOption.DisplayValue + "]");
			}

			foreach (Option oOption in oUdfMergeFieldList)
			{
				sRet = sRet.Replace("{" + oOption.FieldValue + "}", "[" + oOption.DisplayValue + "]");
			}

			if (bIsIconDefined)
			{
				sRet = "[Entry Type Icon]" + sRet;
			}

			return sRet;
		}

		/// <summary>
		/// DisplayValuesForSelectedColumn
		/// </summary>
		private void DisplayValuesForSelectedColumn()
		{
			// Fields are cleared first so they stay empty when no column matches the selection or
			// the session list is missing.
			txtTemplate.Text = "";
			txtHeader.Text = "";
			txtWidth.Text = "";

			try
			{
				ColumnList oColumnList	= (ColumnList) Session["currentColumnListForEdit"];

				// An empty list disables editing, deleting, merging and moving. Otherwise the move
				// buttons follow the selected row's position: the first row cannot move up and the
				// last cannot move down.
				if (0 == oColumnList.Values.Count)
				{
					txtTemplate.Enabled = false;
					txtHeader.Enabled = false;
					txtWidth.Enabled = false;

					DeleteButton.Enabled = false;
					MergeButton.Enabled = false;
					cbColumnList.Enabled = false;
					MoveUpButton.Enabled = false;
					MoveDownButton.Enabled = false;
				}
				else
				{
					txtTemplate.Enabled = true;
					txtHeader.Enabled = true;
					txtWidth.Enabled = true;

					DeleteButton.Enabled = true;
					MergeButton.Enabled = true;
					cbColumnList.Enabled = true;
					MoveUpButton.Enabled = 0 < cbColumnList.SelectedIndex;
					MoveDownButton.Enabled = cbColumnList.SelectedIndex < (cbColumnList.Items.Count - 1);
				}


				string sKey = cbColumnList.SelectedValue;

				foreach (Column oColumn in oColumnList.Values)
				{
					if (0 == sKey.CompareTo(oColumn.Key))
					{
						txtTemplate.Text = ConvertTextFromValrariaDataMerge(oColumn.Text.Value, oColumn.IncludeIcon.Value);
						txtHeader.Text = oColumn.Header.Value; 
						txtWidth.Text = oColumn.Width.Value.ToString();

						// Records which column the text boxes now show; SaveEditTabToSession
						// writes back into this column, so it has to match what is displayed.
						Session["currentColumnKeyForEdit"] = sKey;
						break;
					}
				}
			}
			catch (Exception) 
			{
			}
		}

		/// <summary>
		/// LoadEditTabFromSession
		/// </summary>
		private void LoadEditTabFromSession()
		{
			// Rebuilds the list box from the session list and drops any unsaved text box values,
			// so callers save the edit tab before calling it.
			txtTemplate.Text = "";
			txtHeader.Text = "";
			txtWidth.Text = "";
			cbColumnList.Items.Clear();
			
			try
			{
				ColumnList oColumnList	= (ColumnList) Session["currentColumnListForEdit"];

				string sKey = "";
				try
				{
					sKey = Session["currentColumnKeyForEdit"].ToString();
				}
				catch (Exception)
				{
				}

				bool bIsAlreadySelected = false;
				foreach (Column oColumn in oColumnList.Values)
				{
					ListItem oListItem = new ListItem();
					oListItem.Text = oColumn.Header.Value;
					oListItem.Value = oColumn.Key;
					oListItem.Selected  = false;

					// Only the first item whose Column.Key equals the remembered key is selected;
					// if none matches, the first item is selected below.
					if (! bIsAlreadySelected  &&  0 == sKey.CompareTo(oColumn.Key))
					{
						oListItem.Selected = true;
						bIsAlreadySelected = true;
					}

					cbColumnList.Items.Add(oListItem);
				}

				if (! bIsAlreadySelected && 0 < cbColumnList.Items.Count)
				{
					cbColumnList.SelectedIndex = 0;
				}

				DisplayValuesForSelectedColumn();
			}
			catch (Exception) 
			{
			}
		}

		/// <summary>
		/// LoadPreviewTabFromSession
		/// </summary>
		private void LoadPreviewTabFromSession()
		{
			// The preview is shown only when the record key in session "columnSetupPreviewKey"
			// belongs to the window mode's entity. A missing key, a key MxKey rejects, or a key
			// for another object type leaves the grid unbound.
			bool bIsValid = false;
			string sPreviewObjectId = "";
			
			try
			{
				sPreviewObjectId = Session["columnSetupPreviewKey"].ToString();
			}
			catch (Exception) 
			{
				sPreviewObjectId = "";
			}

			try
			{
				MxKey oMxKey = new MxKey(sPreviewObjectId);

				switch (m_iWindowMode)
				{
					case 1:
						bIsValid = oMxKey.IsForObject("AbEntry") || oMxKey.IsForObject("Company") || oMxKey.IsForObject("Individual") || oMxKey.IsForObject("Contact");
						break;
					case 2:
						bIsValid = oMxKey.IsForObject("Opportunity");
						break;
					case 3:
						bIsValid = oMxKey.IsForObject("CSCase");
						break;
					case 4:
						bIsValid = oMxKey.IsForObject("Campaign");
						break;
					default:
						return;
				}
			}
			catch (Exception) 
			{
				bIsValid = false;
			}

			if (bIsValid)
			{
				System.Data.DataTable oDataViewForColumns			= null;

				string sSearchKey				= Search.KEY(sPreviewObjectId);

				switch (m_iWindowMode)
				{
					case 1:
						oDataViewForColumns	= oColumnSetupAccess.ReadAbEntryView(m_sKey, sSearchKey, 1, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess));
						previewGrid.ColumnSetupList		=  oColumnSetupAccess.ReadAbEntryColumnSetupList();
						break;
					case 2:
						oDataViewForColumns	= oColumnSetupAccess.ReadOpportunityView(m_sKey, sSearchKey, 1, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess));
						previewGrid.ColumnSetupList		=  oColumnSetupAccess.ReadOpportunityColumnSetupList();
						break;
					case 3:
						oDataViewForColumns	= oColumnSetupAccess.ReadCSCaseView(m_sKey, sSearchKey, 1, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess));
						previewGrid.ColumnSetupList		=  oColumnSetupAccess.ReadCSCaseColumnSetupList();
						break;
					case 4:
						oDataViewForColumns	= oColumnSetupAccess.ReadCampaignView(m_sKey, sSearchKey, 1, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess));
						previewGrid.ColumnSetupList		=  oColumnSetupAccess.ReadCampaignColumnSetupList();
						break;
					default:
						return;
				}

				// The grid renders the session column list, so the preview reflects edits that
				// have not yet been saved with OK.
				previewGrid.ColumnList			= (ColumnList)Session["currentColumnListForEdit"];
				previewGrid.DataSource			= oDataViewForColumns.DefaultView;
				previewGrid.EnableViewState		= true;
				previewGrid.MakeClickable		= false;
				previewGrid.DataBind();
			}
		}

		/// <summary>
		/// SaveEditTabToSession
		/// </summary>
		private void SaveEditTabToSession()
		{
			try
			{
				// Writes the text boxes into the column named by "currentColumnKeyForEdit"; with
				// no remembered key or no match, no column changes. Exceptions are swallowed.
				ColumnList oColumnList	= (ColumnList) Session["currentColumnListForEdit"];

				string sKey = "";
				try
				{
					sKey = Session["currentColumnKeyForEdit"].ToString();
				}
				catch (Exception)
				{
				}

				foreach (Column oColumn in oColumnList.Values)
				{
					if (0 == sKey.CompareTo(oColumn.Key))
					{
						bool bIsIconDefined = false;

						oColumn.Text.Value						= ConvertTextToValrariaDataMerge(txtTemplate.Text, ref bIsIconDefined);
						oColumn.IncludeIcon.Value				= bIsIconDefined; 

						oColumn.Header.Value					= txtHeader.Text; 

						try
						{
							// A width that is not a whole number, such as "abc" or an empty box,
							// is stored as 15.
							oColumn.Width.Value = int.Parse(txtWidth.Text);
						}
						catch (Exception)
						{
							oColumn.Width.Value = 15;
						}

						break;
					}
				}

				Session["currentColumnListForEdit"]	= oColumnList;
			}
			catch (Exception)
			{
			}
		}

		private void SelectTab(int iTabId, bool bSaveCurrentTab)
		{
			// Only the edit tab holds unsaved input, so saving happens only when it is the one
			// showing.
			if (bSaveCurrentTab)
			{
				if (panelEdit.Visible)
				{
					SaveEditTabToSessionAndRedraw();
				}
			}

			// Tab 0 is edit and 1 is preview; any other id loads nothing and hides both panels.
			LoadTabFromSession(iTabId);

			panelEdit.Visible						= 0 == iTabId;
			btnTabEdit.CssClass						= (0 == iTabId) ? "subTabSelected" : "subTab";

			panelPreview.Visible					= 1 == iTabId;
			btnTabPreview.CssClass					= (1 == iTabId) ? "subTabSelected" : "subTab";
		}

		private void LoadTabFromSession(int iTabId)
		{
			if (0 == iTabId)
			{
				LoadEditTabFromSession();
			}
			else
				if (1 == iTabId)
			{
				LoadPreviewTabFromSession();
			}
		}

		#region Cancel Button
		/// <summary>
		/// Does nothing on the server. Since only OK persists anything, the session edits are
		/// simply abandoned when the window closes.
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region Tab Buttons

		#region Note
		private void btnTabEdit_Click(object sender, EventArgs e)
		{
			SelectTab(0, true);
		}

		private void btnTabPreview_Click(object sender, EventArgs e)
		{
			SelectTab(1, true);
		}
		#endregion
		
		#region Column List

		private void cbColumnList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The text boxes still show the previously selected column, the one named by
			// currentColumnKeyForEdit, so they are saved into it before the redraw shows the newly
			// selected column.
			SaveEditTabToSessionAndRedraw();
		}
		#endregion

		#endregion

		private void SaveEditTabToSessionAndRedraw()
		{
			SaveEditTabToSession();
			// An empty key makes Redraw keep whatever the list box has selected after the
			// postback.
			Redraw("");
		}

		private void DeleteButton_Click(object sender, EventArgs e)
		{
			SaveEditTabToSession();

			// Deletion moves the selected column to the end by repeatedly moving its lower
			// neighbour up, then removes the last key, so the remaining ids stay 1..n-1. With 4
			// columns and id 2 selected, id 3 moves up, leaving the deleted column at 3. Then id 4
			// moves up, leaving it at 4, and "00000004" is removed.
			int iColumnId = GetCurrentColumnId();
			if (0 < iColumnId)
			{
				ColumnList oColumnList = (ColumnList) Session["currentColumnListForEdit"];
				int iColumnCount = oColumnList.Values.Count;

				while (iColumnId < iColumnCount)
				{
					iColumnId++;
					MoveUp(ref iColumnId);

					if (iColumnId < iColumnCount)
					{
						iColumnId++;
					}
				}

				oColumnList = (ColumnList) Session["currentColumnListForEdit"];
				// After the loop iColumnId equals the former column count, which is the deleted
				// column's final id; a last column skips the loop and is removed directly.
				oColumnList.Remove(GetColumnKey(iColumnId));

				Redraw("");
			}
		}

		private void MoveUpButton_Click(object sender, ImageClickEventArgs e)
		{
			SaveEditTabToSession();
			int iColumnId = GetCurrentColumnId();

			if (1 < iColumnId)
			{
				SaveEditTabToSession();

				MoveUp(ref iColumnId);

				// The moved column now has id n - 1, and its recomposed key is looked up so it
				// stays selected.
				Redraw(GetValrariaDataKey(iColumnId));
			}
		}

		private void MoveDownButton_Click(object sender, ImageClickEventArgs e)
		{
			SaveEditTabToSession();
			int iColumnId = GetCurrentColumnId();

			if (0 < iColumnId)
			{
				ColumnList oColumnList = (ColumnList) Session["currentColumnListForEdit"];
				int iColumnCount = oColumnList.Values.Count;

				// Moving down is done by moving the next column up. MoveUp sets iColumnId back to
				// the original id, so id + 1 is where the selected column now sits: id 2 of 4
				// swaps with 3 and the selection follows to 3. On the last column nothing moves,
				// and the lookup of id + 1 returns "", which keeps the current selection.
				if (iColumnId < iColumnCount)
				{
					iColumnId++;
					MoveUp(ref iColumnId);
				}
				
				//Redraw
				Redraw(GetValrariaDataKey(iColumnId + 1));
			}
		}

		#region Manage Columns

		private void AddButton_Click(object sender, EventArgs e)
		{
			// The current column's edits are saved before the new column is appended, because
			// Redraw reloads the text boxes from session.
			SaveEditTabToSession();
			AddNewColumn();

			ColumnList oColumnList	= (ColumnList) Session["currentColumnListForEdit"];
			string sKey = "";
			// The loop ends with the key of the last column enumerated from Values, which Redraw
			// then selects.
			foreach (Column oColumn in oColumnList.Values)
			{
				sKey = oColumn.Key;
			}

			Redraw(sKey);
		}

		#endregion

		#endregion
	}
}
