/*
 * Serves a popup dialog for choosing which of a field definition's options are selected. OnInit
 * takes a string manager from session, then Page_Load checks the login and finds the definition
 * whose key matches the defkey query value. On the first request it renders one checkbox row per
 * option, plus the current selection. The selection travels between browser and server as a
 * pipe-joined hidden value. On OK, SaveData rebuilds the field's items from that value, writes
 * them to storage at once for dlgcontext 5 or 7, and the page returns the field's string form to
 * the opener and closes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using RenvaZa;
using Valraria.Data;
using Valraria.External;

namespace Valraria.External.Dialogs
{
	public class EditExternalPortalSystemField : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected string interfaceStringFld = "";
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.WebControls.TextBox udfName;
		protected System.Web.UI.WebControls.TableCell Tablecell3;
		protected System.Web.UI.WebControls.TableCell Tablecell5;
		protected System.Web.UI.WebControls.TableCell Tablecell6;
		protected System.Web.UI.WebControls.Table AvailableValues;
		protected System.Web.UI.WebControls.TableCell Tablecell7;
		protected System.Web.UI.WebControls.ListBox SelectedValues;
		protected System.Web.UI.WebControls.TableCell Tablecell8;
		protected System.Web.UI.WebControls.Table ValueTable;
		protected System.Web.UI.WebControls.TableCell Tablecell1;
		protected System.Web.UI.WebControls.TableRow Tablerow1;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table ButtonsTable;
		protected System.Web.UI.WebControls.TableCell Tablecell2;
		protected System.Web.UI.WebControls.TableRow Tablerow2;
		protected System.Web.UI.WebControls.Table MainTable;
		protected System.Web.UI.HtmlControls.HtmlForm TableUDFForm;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
		/// <summary>
		/// Joins the selected field values in the hidden input and splits them again in SaveData,
		/// so both sides must use the same character.
		/// </summary>
		const string ValueSeparator = "|";
		string _defkey;
        string LoginString;
		bool _bInstantUpdate;
		/// <summary>
		/// Set only by SaveData when the immediate write fails; OkButton_Click checks it to keep
		/// the dialog open.
		/// </summary>
		bool _bSaveFailed;
		/// <summary>
		/// Holds the definition found by GetUDFDefinition; every later method reads and changes it.
		/// </summary>
		private UdfDefinition udfDef;
		private StrResourceMgr m_StrMgr;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The string manager is available here because OnInit loaded it from session before
			// this handler runs.
			pageTitle.InnerText			= m_StrMgr.GetString(-1, "GEN_UDF_EDITTABLE_DIALOG_TITLE");
			interfaceStringFld			= m_StrMgr.GetString(-1, "GEN_UDF_EDIT_FLD") + " " ; 
			Tablecell5.Text				= m_StrMgr.GetString(-1, "GEN_UDF_AVAILABLE_VAL");
			Tablecell6.Text				= m_StrMgr.GetString(-1, "GEN_UDF_SEL_VAL");
			OkButton.Text				= m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text			= m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			CancelButton.Attributes.Add("onclick", "window.close();");
			try 
            {
                LoginString = ExternalSessionManagement.CheckMainLogin(this, "");
                Images.SetPortalFolderName(ExternalSessionManagement.GetFullPageUrl(this, ""));
                _defkey				= Request.QueryString["defkey"];
				// A missing dlgcontext compares as unequal, because String.CompareTo(null) returns
				// a positive number, so only "5" or "7" turns immediate saving on.
				_bInstantUpdate		= (0 == "7".CompareTo(Request.QueryString["dlgcontext"])) || (0 == "5".CompareTo(Request.QueryString["dlgcontext"]));

				if (GetUDFDefinition())
				{
					// On postback the selection comes back through the hidden input, so the form
					// is built only on the first request.
					if (!IsPostBack)
					{
						if ( _bInstantUpdate ) 
						{ 
							if ( 0 == "5".CompareTo(Request.QueryString["dlgcontext"]) ) 
							{ 
								udfName.Text			= "Interests";
							}
							else if ( 0 == "7".CompareTo(Request.QueryString["dlgcontext"]) ) 
							{ 
								udfName.Text			= "Do Not Solicit By";
							}
							else 
							{ 
								udfName.Text			= udfDef.FieldName; 
							}
						} 
						else 
						{ 
							udfName.Text				= udfDef.FieldName; 
						}
						FillForm();
					}
					// Reached only after the definition was found; every other path, including any
					// exception swallowed below, falls through and closes the window.
					return;
				}
			}
			catch 
			{
			}

			Page.RegisterStartupScript( "", "<script language=javascript>window.close();</script>" );
		}

		/// <summary>
		/// Scans the session's definition list and returns true on the first entry whose Key equals
		/// defkey. It returns false when the list is missing or no key matches.
		/// </summary>
		private bool GetUDFDefinition()
		{
			UdfDefinitionList cTranslator;

			cTranslator = (UdfDefinitionList)(Session["UDF_DEF_LIST"]);
			if (null == cTranslator) return false;
			foreach(UdfDefinition udf in cTranslator)
			{
				// Assigned on every pass, so a match leaves udfDef on the matching definition.
				udfDef = udf;
				if ( udf.Key == _defkey ) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Treats an option as checked when the field's current items hold one with the same
		/// FieldValue. A field that doesn't exist yet checks nothing.
		/// </summary>
		private bool OptionChecked(Option item)
		{
			if ( null == udfDef.Field ) return false;

			MxTable tcTable = (MxTable)udfDef.Field;
			for ( int m = 0; m < tcTable.Items.Count; m++ ) {
				if (tcTable.Items[m].FieldValue == item.FieldValue) return true;
			}
			return false;
		}

		private void FillForm()
		{
			string htmlcode;

			for (int n = 0; n < udfDef.Items.Count; n++)
			{
				Option item = udfDef.Items[n];
				// The value sits inside a JavaScript string inside an HTML attribute, so it is
				// JavaScript-encoded first and then attribute-encoded.
				string scriptFieldValue = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(item.FieldValue));
				string scriptDisplayValue = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(item.DisplayValue));

				// The checkbox span passes false and the label span passes true as the first
				// argument to SelectOption; both pass the same id, value and display text.
				htmlcode = "<span onclick=\"SelectOption(false,'Item" + scriptFieldValue + "','" + scriptFieldValue + "','" + scriptDisplayValue + "');\">";
				htmlcode += "<input type=checkbox id=\"Item" + HttpUtility.HtmlAttributeEncode(item.FieldValue) + "\"";
				if ( OptionChecked(item) )
					htmlcode += " checked";
				htmlcode += ">";
				htmlcode += "</span>";
				htmlcode += "<span onclick=\"SelectOption(true,'Item" + scriptFieldValue + "','" + scriptFieldValue + "','" + scriptDisplayValue + "');\">";
				htmlcode += @"<label>" + HttpUtility.HtmlEncode(item.DisplayValue) + @"</label>";
				htmlcode += "</span>";
				// The new row is always the last one, so Count-1 addresses it.
				AvailableValues.Rows.Add(new TableRow());
				int newlyAddedRow = AvailableValues.Rows.Count-1;
				AvailableValues.Rows[newlyAddedRow].Cells.Add( new TableCell() );
				AvailableValues.Rows[newlyAddedRow].Cells[0].CssClass = "toolbar_text";
				AvailableValues.Rows[newlyAddedRow].Cells[0].Text = htmlcode;
			}

			FillSelectedValues();
		}

		/// <summary>
		/// Binds the list box to the field's current items and mirrors their values into the hidden
		/// input. For example, items A, B, C give "A|B|C".
		/// </summary>
		private void FillSelectedValues()
		{
			if ( null != udfDef.Field )
			{
				MxTable tcTable = (MxTable)udfDef.Field;
				SelectedValues.DataSource = tcTable.Items;
				SelectedValues.DataTextField = "DisplayValue";
				SelectedValues.DataValueField = "FieldValue";
				SelectedValues.DataBind();
				hidSelectedValues.Value = "";
				for (int loop = 0; loop < SelectedValues.Items.Count; loop++)
				{
					if (loop > 0) hidSelectedValues.Value += ValueSeparator;
					hidSelectedValues.Value += SelectedValues.Items[loop].Value;
				}
			}
		}

		private string SaveData()
		{
			// An empty hidden value splits into one empty string, which matches only an option
			// whose FieldValue is empty.
			string[] csSelVals				= hidSelectedValues.Value.Split(ValueSeparator.ToCharArray());

			if ( null == udfDef.Field )
			{
				udfDef.NewEmptyField(true);
				// Flags are ORed in, so earlier flags on UserInt are kept.
				udfDef.UserInt				|= (int)UdfAccess.UDFAccess_DialogFlag.DIALOG_CREATED;
			}
			else
			{
				udfDef.UserInt				|= (int)UdfAccess.UDFAccess_DialogFlag.DIALOG_MODIFIED;
			}

			MxTable tcTable					= (MxTable)udfDef.Field;
			tcTable.Items.Clear();

			// Items are added in the definition's option order, not the order of the hidden value.
			// For example, options X, Y, Z with "Z|X" give X, Z. A value repeated in the hidden
			// input adds its option once per repeat.
			for (int n = 0; n < udfDef.Items.Count; n++)
			{
				Option item					= udfDef.Items[n];

				for (int p = 0; p < csSelVals.Length; p++)
				{
					if (csSelVals[p] == item.FieldValue)
					{
						tcTable.Items.Add(item);
					}
				}
			}

			if ( _bInstantUpdate )
			{
				try
				{
					UdfAccess			oAccess;

					oAccess				= ((AddressBookMaster)Session["maxAb"]).CreateUdfAccess(LoginString);
					try
					{
						// An update is tried first, and an insert follows only if the update
						// throws. If both fail, the save is marked as failed.
						oAccess.Update(tcTable, Session["visitorKey"].ToString());
					}
					catch(Exception) 
					{
						try
						{
							oAccess.Insert(tcTable, Session["visitorKey"].ToString());
						}
						catch (Exception)
						{
							_bSaveFailed	= true;
						}
					}
				}
				catch (Exception)
				{
					_bSaveFailed		= true;
				}
			}

			// This string becomes the dialog's return value in OkButton_Click.
			return tcTable.ToString();
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			string sScript;
            // LoginString was set in Page_Load, which runs before click handlers; null stops any
            // save.
            if (LoginString == null) return;
			sScript							= "";
			if ( _bInstantUpdate )
			{
				// Forces the window passed as dialog argument to reload, so it shows data that was
				// just written.
				sScript						= @"window.dialogArguments.location.reload(true); ";
			}

			string sResult					= SaveData();
			// When the instant save fails, the dialog stays open and the opener is not reloaded.
			if (_bSaveFailed) return;
			// The result is escaped because it is placed inside a single-quoted script string.
			Page.RegisterStartupScript( "", @"<script language=javascript>window.returnValue='" + HttpUtility.JavaScriptStringEncode(sResult) + @"'; " + sScript + @"window.close();</script>" );
		}

		protected override void OnInit(EventArgs e)
		{
			// Must run before Page_Load, which reads m_StrMgr for every caption.
			m_StrMgr			= (StrResourceMgr)Session["StringResourceManager"];

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
		}
		#endregion
	}
}
