#region Using Directives

using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Struct;
using Valraria.Enums;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.Controls;
using Valraria.Database;
using Valraria.Data;

using Valraria.Exceptions;
using RenvaZa;
using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;
using Valraria.SQLAccess;
using Valraria.Employee.Dialogs.TabbedDialogs;

#endregion

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
	public class CampaignPrintView : MaxData
	{
		#region InterfaceStrings

		protected string interfaceStringDialogTitle = "";

		protected string interfaceStringPrint = "";

		protected string interfaceStringNameDescription = "";

		protected string interfaceStringExpectedRevenueBudget = "";

		protected string interfaceStringKeyFldFor = "";

		protected string interfaceStringStatus = "";

		protected string interfaceStringTemplate = "";

		#endregion

		#region Controls

		protected System.Web.UI.WebControls.Label labelName;
		protected System.Web.UI.WebControls.Label fieldName;
		protected System.Web.UI.WebControls.Label labelProduct;
		protected System.Web.UI.WebControls.Label fieldProduct;
		protected System.Web.UI.WebControls.Label labelCategory;
		protected System.Web.UI.WebControls.Label fieldCategory;
		protected System.Web.UI.WebControls.Label labelDescription;
		protected System.Web.UI.WebControls.Label fieldDescription;
		protected System.Web.UI.WebControls.Label labelRevenue;
		protected System.Web.UI.WebControls.Label fieldRevenue;
		protected System.Web.UI.WebControls.Label labelBudget;
		protected System.Web.UI.WebControls.Label fieldBudget;

		protected System.Web.UI.WebControls.Label lblKeyFields;
		protected System.Web.UI.WebControls.DropDownList ddKeyFields;
		protected System.Web.UI.WebControls.Label labelKeyFields;
		protected System.Web.UI.WebControls.Label labelCreateDate;
		protected System.Web.UI.WebControls.Label fieldCreateDate;
		protected System.Web.UI.WebControls.Label labelStartDate;
		protected System.Web.UI.WebControls.Label fieldStartDate;
		protected System.Web.UI.WebControls.Label labelCurrentStatus;
		protected System.Web.UI.WebControls.Label fieldCurrentStatus;

		protected System.Web.UI.WebControls.Label labelTemplateName;
		protected System.Web.UI.WebControls.Label fieldTemplateName;
		protected System.Web.UI.WebControls.Label labelTemplateDescription;
		protected System.Web.UI.WebControls.Label fieldTemplateDescription;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		#endregion

		#region Class Fields
		private StrResourceMgr m_StrResMgr;

		private string g_sUdfClientCode = "";

		private int randomX = 0;


		//business objects
		private Campaign CurrentCampaign = null;


		//retrieval and writing objects
		private CampaignAccess campAccess = null;

		private UdfDefinitionList udfDefList = null;
		private UdfDefinitionList sysUdfDefList = null;
		private DBRead dbRead = null;
		#endregion

		/// <summary>
		/// Gets the string that will be used for the dialog title
		/// </summary>
		private void SetInterfaceStrings()
		{
			// The session must already hold the resource manager; all later label text depends on
			// it, including the texts read in ShowBasicInfo and FillKeyFieldDropdown.
			m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];

			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_CAMP_PRINT_VIEW_DIALOG_TITLE");
			interfaceStringPrint = m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_VIEW_PRINT");
			interfaceStringNameDescription = m_StrResMgr.GetString(-1, "GEN_CAMP_NAME_DESCRIPTION");
			interfaceStringExpectedRevenueBudget = m_StrResMgr.GetString(-1, "GEN_CAMP_EXPECTED_REVENUE_BUDGET");
			interfaceStringKeyFldFor = m_StrResMgr.GetString(-1, "FLD_CAMP_KEY_FLD_FOR");
			interfaceStringStatus = m_StrResMgr.GetString(-1, "GEN_CAMP_STATUS");
			interfaceStringTemplate = m_StrResMgr.GetString(-1, "GEN_CAMP_TEMPLATE");

			// DataBind runs here so that the interface string fields are set before any markup
			// binding expressions are evaluated.
			this.DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			//disable caching for this page
			Response.Cache.SetCacheability(HttpCacheability.NoCache);

			// With no key in the request, the page stops here, so no database access happens and
			// the labels stay empty.
			if (Request["key"] == null)
			{
				return;
			}

			OpenDB();
			campAccess = Master.CreateCampaignAccess(LoginString);

			// Only the first match is used; a key that matches no campaign is not handled here.
			CurrentCampaign = campAccess.ReadList(Search.KEY(Request["key"])).Item(0);

			dbRead = new DBRead(this, Master, this.LoginString, "CampUDFs");

			if (!IsPostBack)
			{
				// The definition lists are loaded only on the first request; the postback path
				// reloads them in the dropdown change handler.
				udfDefList = dbRead.GetUdfDefList(CurrentCampaign.Key, true, true);
				sysUdfDefList = dbRead.GetSysUdfDefList(CurrentCampaign.Key, true, true);

				RefreshContent();
			}
		}
		
		private void RefreshContent()
		{
			FillKeyFieldDropdown();

			ShowBasicInfo();
		}

		private void SetLabel(Label label, string labelValue)
		{
			// A colon is appended to every label, so callers pass the label text without one.
			label.Text = labelValue + ":";
		}

		private void SetField(Label field, string fieldValue)
		{
			field.Text = fieldValue;
		}

		private void ShowBasicInfo()
		{
			SetLabel(labelName, CurrentCampaign.Name.FieldLabel);
			SetField(fieldName,  Server.HtmlEncode(CurrentCampaign.Name.Value));          

			// The product and the category are read from system UDFs found by fixed ids in the
			// system list.
			MyUdf myUdf1 = UdfManager.GetMyUdfByID(sysUdfDefList, 60028);

			SetLabel(labelProduct, m_StrResMgr.GetString(-1, "FLD_CAMP_PROD_SERV"));
			// The values are shortened by TrimLongString before encoding, so the encoding applies
			// to the shortened text.
			SetField(fieldProduct, Server.HtmlEncode(TrimLongString(myUdf1.DisplayValue)));

			MyUdf myUdf2 = UdfManager.GetMyUdfByID(sysUdfDefList, 60025);

			SetLabel(labelCategory, m_StrResMgr.GetString(-1, "FLD_CAMP_CATEGORIES"));
			SetField(fieldCategory, Server.HtmlEncode(TrimLongString(myUdf2.DisplayValue)));

			SetLabel(labelDescription, CurrentCampaign.Description.FieldLabel);
			SetField(fieldDescription, Server.HtmlEncode(CurrentCampaign.Description.Value));

			SetLabel(labelRevenue, CurrentCampaign.ForecastRevenue.FieldLabel);
			// The "C" format uses the currency of the current thread culture.
			SetField(fieldRevenue, CurrentCampaign.ForecastRevenue.Value.ToString("C"));

			SetLabel(labelBudget, CurrentCampaign.Budget.FieldLabel);
			SetField(fieldBudget, CurrentCampaign.Budget.Value.ToString("C"));

			SetLabel(labelTemplateName, CurrentCampaign.TemplateName.FieldLabel);
			SetField(fieldTemplateName, Server.HtmlEncode(CurrentCampaign.TemplateName.Value));

			SetLabel(labelTemplateDescription, CurrentCampaign.TemplateDescription.FieldLabel);
			SetField(fieldTemplateDescription, Server.HtmlEncode(CurrentCampaign.TemplateDescription.Value));


			SetLabel(labelCreateDate, CurrentCampaign.CreationDate.FieldLabel);
			SetField(fieldCreateDate, ParseMxDateToDateTime(CurrentCampaign.CreationDate));

			SetLabel(labelStartDate, CurrentCampaign.StartDate.FieldLabel);
			SetField(fieldStartDate, ParseMxDateToDateTime(CurrentCampaign.StartDate));

			SetLabel(labelCurrentStatus, CurrentCampaign.Status.FieldLabel);
			SetField(fieldCurrentStatus, Server.HtmlEncode(CurrentCampaign.StatusName.Value));

			KeyFields_View();
		}
		
		#region Key Field methods

		/// <summary>
		/// Fills the key field dropdown with the appropriate key field sets
		/// </summary>
		private void FillKeyFieldDropdown()
		{
			BindOptionList(ddKeyFields, campAccess.ReadKeyFieldListList(CurrentCampaign));

			if (this.Session["LastSelectedKeyFieldList"] != null)
			{
				try
				{
					// A stored value that is not among the bound options throws, and the catch
					// leaves the default selection in place. It must run after BindOptionList, or
					// there would be no options to match.
					ddKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as String;
				}
				catch { /*value not in set*/ }
			}

			User user = (User)Session["loggedInUser"];

			// The dropdown and its label are hidden when the list is empty or the user lacks UDF
			// read rights. KeyFields_View checks ddKeyFields.Visible, so this must run before it.
			MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString(-1, "FLD_CAMP_KEY_FLD_FOR"),
				lblKeyFields, ddKeyFields, !user.Rights.UdfRead.Value);
		}

		/// <summary>
		/// Retrieves the key fields for the chosen key field list, then displays them
		/// </summary>
		private void KeyFields_View()
		{
			// When the dropdown is hidden, the key field area is cleared instead of showing a
			// table for a set the user cannot pick.
			if (ddKeyFields.Visible == false)
			{
				labelKeyFields.Text = "";
				return;
			}

			String htmlStub = "";

			//get a list of key fields
			UdfDefinitionList kFieldList = null;
			UdfAccess udfAccess = Master.CreateUdfAccess(LoginString);
			udfAccess.SetObjectCulture(GetPortalCultureString(this));

			// Any failure while reading or rendering leaves the label unchanged, so no key field
			// table is shown and no error reaches the page.
			try
			{
				kFieldList = udfAccess.ReadKeyFieldList(ddKeyFields.SelectedValue);

				// If the set has no fields, the label is set to an empty string and no empty table
				// is rendered.
				if (kFieldList.Count > 0)
				{
					htmlStub = "<table width=\"100%\">";

					foreach (UdfDefinition def in kFieldList)
					{
						// Each row's value comes from the lists cached on this request, not from
						// the definition returned by ReadKeyFieldList, so that definition's own
						// field value is not used here.
						htmlStub+= KeyFieldLine(def, GetUDFValueFromSession(def));
					}
                    htmlStub += "</table>";
				}

				labelKeyFields.Text = htmlStub;
			}
			catch { }//no key fields = no worries
		}

		/// <summary>
		/// Fetch the value for the udf passed in from the Session's list of
		/// udf definition lists.
		/// </summary>
		/// <param name="udfDef">Definition to match</param>
		/// <returns>The value</returns>
		private String GetUDFValueFromSession(UdfDefinition udfDef)
		{
			//search the valraria cached udf definitions
			foreach (UdfDefinition currentUdfDef in udfDefList)
			{
				if (currentUdfDef.Key == udfDef.Key)
				{
					// A definition with no field shows an empty value rather than failing.
					return (currentUdfDef.Field != null ?
						currentUdfDef.Field.ToFriendlyString(GetPortalCultureString(this))
						: "");
				}
			}

			//search the valraria cached udf definitions
			foreach (UdfDefinition currentUdfDef in sysUdfDefList)
			{
				if (currentUdfDef.Key == udfDef.Key)
				{
					return (currentUdfDef.Field != null ?
						currentUdfDef.Field.ToFriendlyString(GetPortalCultureString(this))
						: "");
				}
			}
			return "";
		}

		/// <summary>
		/// Generate HTML for rendering a key field's label and then displaying
		/// its friendly string value
		/// </summary>
		/// <param name="field">The key field to display</param>
		/// <returns>HTML for displaying the key field values in a table</returns>
		private String KeyFieldLine(MxField field)
		{
			return KeyFieldLine(field, 
				field.ToFriendlyString(GetPortalCultureString(this)));
		}

		/// <summary>
		/// Generate HTML for rendering a key field's label and then displaying
		/// the values in the passed in HtmlTag.
		/// </summary>
		/// <param name="field">The key field to display</param>
		/// <param name="tag">A value in an HtmlTag to display. This parameter
		/// should be something like field.ToFriendlyString
		/// </param>
		/// <returns>HTML for displaying the key field values in a table</returns>
		private String KeyFieldLine(MxField field, HtmlTag tag)
		{
			if (field == null) return "";

			String cellLabel = Server.HtmlEncode(field.FieldLabel);
			// Mandatory fields get a red asterisk, which is added after encoding so that the
			// markup is not escaped.
			if (field.Mandatory) 
			{
				cellLabel = String.Format("{0}<sup><font color=red>*</font></sup>", cellLabel);
			}
			cellLabel = cellLabel + ":";

			// The tag code goes into the cell as it is, without HTML encoding. Only the attribute
			// form checked="checked" is shortened to a bare checked.
			String cellValue = tag.Code.Replace("checked=\"checked\"", "checked");

			return KeyFieldRowHTML(cellLabel, cellValue, "");
		}

		/// <summary>
		/// Generate HTML for rendering a key field's label and then displaying
		/// the value in the passed in string
		/// </summary>
		/// <param name="field">The key field to display</param>
		/// <param name="valueToDisplay">A string to display in the value cell of the
		/// edit key fields display</param>
		/// <returns>HTML for displaying the key field values in a table</returns>
		private String KeyFieldLine(MxField field, String valueToDisplay)
		{
			if (field == null) return "";

			String cellLabel = Server.HtmlEncode(field.FieldLabel);
			cellLabel = cellLabel + ":";

			String cellValue = Server.HtmlEncode(valueToDisplay);

			return KeyFieldRowHTML(cellLabel, cellValue, "");
		}

		/// <summary>
		/// Generate HTML for rendering a key field's label and then displaying
		/// a value in the passed in string
		/// </summary>
		/// <param name="fieldLabel">The label to display</param>
		/// <param name="valueToDisplay">A string to display in the value cell of the
		/// edit key fields display</param>
		/// <returns>HTML for displaying the key field values in a table</returns>
		private String KeyFieldLine(String fieldLabel, String valueToDisplay)
		{
			String cellLabel = Server.HtmlEncode(fieldLabel);

			String cellValue = Server.HtmlEncode(valueToDisplay);

			return KeyFieldRowHTML(cellLabel, cellValue, "");
		}

		/// <summary>
		/// Generate HTML for rendering a udf's label and then displaying
		/// its friendly string value.
		/// </summary>
		/// <param name="def">The udf definition to display</param>
		/// <returns>HTML for displaying the udf</returns>
		private String KeyFieldLine(UdfDefinition def)
		{
			String cellValue = "";
			String cellID = "";
			String cellLabel = "";

			if (def == null) return "";

			cellLabel = Server.HtmlEncode(def.FieldName) + ":";

			//we need to get a udf value
			MxField field = def.Field;
			if (field != null)
			{
				cellValue = Server.HtmlEncode(field.ToFriendlyString(GetPortalCultureString(this)));
			}

			// The running counter keeps ids unique when two definitions share a field name, for
			// example "Due Date" becoming kudfviewFldDue_Date0 and then kudfviewFldDue_Date1.
			// Every character but letters, digits and underscores is replaced, as the id goes into
			// markup and client script.
			cellID = "kudfviewFld" + def.FieldName + randomX++;
			cellID = Regex.Replace(cellID, "[^A-Za-z0-9_]", "_");

			//add this cell id to an array of ids to grab later with client code
			AddUdfClientCode(def.Key, cellID);
			
			return KeyFieldRowHTML(cellLabel, cellValue, cellID);
		}

		/// <summary>
		/// Generate HTML for rendering a udf's label and then displaying
		/// the value in the string passed in.
		/// </summary>
		/// <param name="def">The udf definition to display</param>
		/// <param name="valueToDisplay">A string to display in the
		/// value cell</param>
		/// <returns>HTML for displaying the udf</returns>
		private String KeyFieldLine(UdfDefinition def, String valueToDisplay)
		{
			String cellID = "";
			String cellLabel = "";

			if (def == null) return "";

			cellLabel = Server.HtmlEncode(def.FieldName) + ":";

			MxField field = def.Field;

			// The id is built the same way as in the overload above, so that the client code can
			// find the cell.
			cellID = "kudfviewFld" + def.FieldName + randomX++;
			cellID = Regex.Replace(cellID, "[^A-Za-z0-9_]", "_");

			//add this cell id to an array of ids to grab later with client code
			AddUdfClientCode(def.Key, cellID);

			// This overload ignores def.Field and always shows the value passed in, encoded.
			return KeyFieldRowHTML(cellLabel, Server.HtmlEncode(valueToDisplay), cellID);
		}

		/// <summary>
		/// Generates HTML for a row in the Key edit fields display table
		/// </summary>
		/// <param name="name">The name of the key field</param>
		/// <param name="cellValue">The value of the key field</param>
		/// <param name="id">The html id for the cell (value)</param>
		/// <returns>HTML for a row in the Key edit fields</returns>
		private String KeyFieldRowHTML(String name, String cellValue, String id)
		{
			// Placeholders 0 and 1 appear both as a title attribute and as text. The callers pass
			// encoded label and value strings, except the HtmlTag overload, whose value is passed
			// raw.
			return String.Format(
				"<tr><td class=keyfieldLabel nowrap><span title=\"{0}\">{0}</span></td><td class=keyFieldValueCellEditMode id=\"{2}\" nowrap><span title=\"{1}\">{1}</span></td></tr>" +
				"",
				name, //0
				cellValue, //1
				id
			);
		}

		/// <summary>
		/// Add a javascript line that we can then later access for updating
		/// udfs that is set for onSelect
		/// </summary>
		/// <param name="key">The udf key</param>
		/// <param name="id">The id of the html element that contains this udf (cell usually)</param>
		private void AddUdfClientCode(String key, String id)
		{
			// The key is HTML encoded but the id is not. Each call adds one _auc call to the
			// accumulated script string.
			g_sUdfClientCode += String.Format("_auc(\"{0}\",\"{1}\");",
				Server.HtmlEncode(key),
				id);
		}

		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);
		}
		#endregion

		private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;

			udfDefList = dbRead.GetUdfDefList(CurrentCampaign.Key, true, false);
			sysUdfDefList = dbRead.GetSysUdfDefList(CurrentCampaign.Key, true, false);

			// This builds the table from the new selection, and RefreshContent below binds the
			// dropdown again and then builds the table once more through ShowBasicInfo, so the
			// markup is built twice on each change.
			KeyFields_View();

			RefreshContent();
		}
	}
}
