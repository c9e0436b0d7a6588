/*
 * Shows one user-defined field value for an address-book entry in a popup dialog and saves the
 * value the user enters. Page_Load checks the login, gets a UDF access object from the session
 * address book, resolves the entry key and finds the field definition by its key in session-held
 * definition lists. On the first request it fills the input control that fits the field's data
 * type, and on every request it applies the edit rights. OkButton_Click validates the input by
 * type, then either writes it to the store at once ("VIEW" mode) or only updates the definition's
 * field and its UserInt flags (any other mode). On success it closes the window and passes back
 * Result, the display text of the value.
 */
namespace Valraria.External.Dialogs {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria;
	using Valraria.Data;
	using Valraria.External.Dialogs.UDF;
	using RenvaZa;
	using Valraria.External;
	using Valraria.External.StaticClasses;
	using SessionVars = Valraria.External.SessionVars;
	using UserAccess = Valraria.External.UserAccess;

	public class EditSimpleUDF : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{

    protected System.Web.UI.WebControls.TextBox udfName;
protected System.Web.UI.WebControls.TextBox dlgValue;
protected System.Web.UI.WebControls.DropDownList dlgTableValue;
protected System.Web.UI.WebControls.PlaceHolder CalendarPopup;
protected System.Web.UI.WebControls.Table ValueTable;
protected System.Web.UI.WebControls.TableCell Tablecell1;
protected System.Web.UI.WebControls.TableRow Tablerow1;
protected System.Web.UI.WebControls.Button OkButton;
protected System.Web.UI.WebControls.Button CancelButton;
protected System.Web.UI.WebControls.Table ButtonsTable;
protected System.Web.UI.WebControls.TableCell Tablecell2;
protected System.Web.UI.WebControls.TableRow Tablerow2;
protected System.Web.UI.WebControls.Table MainTable;
protected System.Web.UI.HtmlControls.HtmlForm Form1;

	#region protected member properties
	/// <summary>Code-behind equivalent for Profile</summary>
	protected System.Web.Profile.DefaultProfile Profile {
		get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
	}

	/// <summary>Code-behind equivalent for ApplicationInstance (global.asax)</summary>
	protected ASP.global_asax ApplicationInstance {
		get { return (ASP.global_asax) this.Context.ApplicationInstance; }
	}
#endregion


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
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
		        this.OkButton.Click += new System.EventHandler(this.OkButton_Click);

		}
		#endregion
		
		/// <summary>
		/// Raw entrykey query value; it also names the third definition list searched in
		/// GetUDFDefinition.
		/// </summary>
		string objectKey="";
		/// <summary>
		/// Entry key after the session fallback; used for the session list keys and for every
		/// Insert, Update and Delete call.
		/// </summary>
		string CurrentEntryKey = "";
		private string _defkey;
		private string LoginString;
		private UdfDefinition CurrentUdf;
		private AddressBookMaster abMaster;
		private UdfAccess eUdfAccess;
		private User CurrentUser;
		private string _mode;
		/// <summary>
		/// Display text handed to JavaScript.CloseWindow; it stays empty when the value was cleared
		/// or nothing was set.
		/// </summary>
		private string Result;
		private string defListSessionId;
		private string sysDefListSessionId;
		private StrResourceMgr m_StrMgr;

		/// <summary>
		/// Derives both session keys read by GetUDFDefinition, the list key and the same key plus
		/// "_sys": for example "k1" gives "k1" and "k1_sys".
		/// </summary>
		private string UDFDefListSessionID
		{
			set
			{
				defListSessionId = value;
				sysDefListSessionId = defListSessionId + "_sys";
			}
		}

		protected  void Page_Load(object sender, System.EventArgs e)
		{
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
			// Stops the browser from reusing a cached copy of the dialog.
			Response.Cache.SetCacheability(HttpCacheability.NoCache);
			// Cancel closes the window in the browser without a postback.
			CancelButton.Attributes.Add("onclick", "window.close();");

			try
			{				
				// The returned login string is what CreateUdfAccess needs on the next lines.
				LoginString = UserAccess.CheckLogin(this);
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
				
				abMaster = (AddressBookMaster)Session["maxAb"];
				eUdfAccess = abMaster.CreateUdfAccess(LoginString);
				eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
				
				CurrentUser =(User) Session["loggedInUser"];
				
				objectKey=Request.QueryString["entrykey"];
				_defkey = Request.QueryString["defkey"];
				_mode = Request.QueryString["mode"];
				
				// A missing or empty entrykey falls back to the entry key stored in session.
				if (!((objectKey != null)	&& (objectKey != "")))
					CurrentEntryKey = Session["currentEntryKey"] as string;
				else
					CurrentEntryKey = objectKey;

				// Must run before GetUDFDefinition, which reads the session keys set here.
				UDFDefListSessionID = UDFSessionID.DefineUDFSessionID(CurrentEntryKey);
				
				// If the definition is not found, the dialog closes itself and the load stops
				// before any control is filled or any rights are applied.
				if (!GetUDFDefinition())
				{
					this.Page.RegisterStartupScript("", "<script language=javascript> window.close(); </script>");
					return;
				}
				
				// Filling only on the first request keeps the posted control values, so the text
				// the user typed is what OkButton_Click validates.
				if (!IsPostBack)
				{
					udfName.Text = CurrentUdf.FieldName;
					FillForm();
				}

				CheckSecurity();
			}
			catch
			{
				// Any failure while loading closes the dialog, but the default-button setup below
				// still runs.
				this.Page.RegisterStartupScript("", "<script language=javascript> window.close(); </script>");
			}

			Valraria.External.StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);
		}

		/// <summary>
		/// Searches three session lists in order: the entry's definitions, the "_sys" list, then
		/// "__addUdfList" plus objectKey. The first definition whose Key equals defkey wins. Only
		/// the third list is checked for null; a missing first or second list throws, and
		/// Page_Load's catch closes the dialog.
		/// </summary>
		private bool GetUDFDefinition()
		{
			UdfDefinitionList LocUdfList = (UdfDefinitionList)Session[defListSessionId];
			foreach (UdfDefinition tempUdf in LocUdfList)
			{
				if (tempUdf.Key == _defkey)
				{
					CurrentUdf = tempUdf;
					return true;
				}
			}

			LocUdfList = (UdfDefinitionList)Session[sysDefListSessionId];
			foreach (UdfDefinition tempUdf in LocUdfList)
			{
				if (tempUdf.Key == _defkey)
				{
					CurrentUdf = tempUdf;
					return true;
				}
			}			

			// Built from the query-string key, not CurrentEntryKey, so with no entrykey a null
			// objectKey gives just "__addUdfList".
			string sTempUdfListName = "__addUdfList" + objectKey;
			if (Session[sTempUdfListName] == null)
				return false;
			
			LocUdfList = (Valraria.Data.UdfDefinitionList)Session[sTempUdfListName];
			foreach (UdfDefinition tempUdf in LocUdfList)
			{
				if (tempUdf.Key == _defkey)
				{
					CurrentUdf = tempUdf;
					return true;
				}
			}

			return false;
		}
		
		/// <summary>
		/// A definition with TypeId above 57000 leaves every control as it is. For any other
		/// definition, the OK button's visibility drives whether inputs are enabled and read-only,
		/// their CSS class and the Cancel caption.
		/// </summary>
		private void CheckSecurity()
		{
			if (CurrentUdf.TypeId > 57000)
			{
				return;
			}
				
			OkButton.Visible = IsEditAllowed();

			dlgTableValue.Enabled = OkButton.Visible;
			dlgValue.Enabled = OkButton.Visible;

			dlgValue.CssClass = dlgValue.Enabled ?
				"toolbar_entry_white" : "toolbar_entry_white_disabled";
						
			dlgValue.ReadOnly = !OkButton.Visible;
					
			if (!OkButton.Visible)
			{
                CancelButton.Text = "Close";
			}
			else
			{
                CancelButton.Text = "Cancel";
			}
		}

		/// <summary>
		/// No definition or no user means no editing. For TypeId above 57000 editing is always
		/// allowed. With no Field yet, the user needs the UdfInsert right, and with a Field the
		/// UdfModify right; both cases also need Modifiable. The check runs again in
		/// OkButton_Click, so a click is refused even if the button was posted.
		/// </summary>
		private bool IsEditAllowed()
		{
			if (CurrentUdf == null || CurrentUser == null)
				return false;
			if (CurrentUdf.TypeId > 57000)
				return true;
			if (CurrentUdf.Field == null)
				return CurrentUser.Rights.UdfInsert.Value && CurrentUdf.Modifiable;
			return CurrentUser.Rights.UdfModify.Value && CurrentUdf.Modifiable;
		}

		/// <summary>
		/// The first switch picks which control shows, and the second loads the current value into
		/// it.
		/// </summary>
		private void FillForm()
		{
			CalendarPopup.Visible = false;
			dlgTableValue.Visible = false;
			dlgValue.Visible = true;

			switch(CurrentUdf.DataType)
			{
				case UdfDefinition.DATATYPE_TABLE:
					dlgTableValue.Visible = true;
					dlgValue.Visible = false;
					break;
				case UdfDefinition.DATATYPE_DATE:
					CalendarPopup.Visible = true;
					break;
				default:
					break;
			}

			// This flag is set when a value was cleared. The input then shows blank, or today's
			// date for date fields, instead of the stored value.
			if ((CurrentUdf.UserInt & UdfDefinition.USER_INT_USE_EMPTY_STRING) > 0)
			{
				dlgValue.Text = "";
				if (CurrentUdf.DataType == UdfDefinition.DATATYPE_DATE)
				{
                    // Fields that recur each year without a year show only month and day, in the
                    // current culture's pattern.
                    if (!CurrentUdf.AnnuallyRecurringNoYear)
                        dlgValue.Text = DateTime.Now.ToShortDateString();
                    else
                        dlgValue.Text = DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern);
				}
			}
			else
			{
				switch (CurrentUdf.DataType)
				{
					case UdfDefinition.DATATYPE_TABLE:
						FillSingleTableValue();
						break;
					case UdfDefinition.DATATYPE_DATE:
						FillDateValue();
						break;					
					case UdfDefinition.DATATYPE_NUMERIC:
						FillOtherValue();
						break;
					default:
						FillOtherValue();
						break;
				}
			}
		}
				
		/// <summary>
		/// Binds the sorted items with FieldValue as value and DisplayValue as text. It then
		/// inserts a blank first entry so "no value" can be chosen.
		/// </summary>
		private void FillSingleTableValue()
		{
            dlgTableValue.DataSource = MaxData.SortUdfTableItems(CurrentUdf);
			dlgTableValue.DataValueField = "FieldValue";
			dlgTableValue.DataTextField = "DisplayValue";
			dlgTableValue.DataBind();
			// add an null value
			dlgTableValue.Items.Insert(0, new ListItem("", ""));

			if (CurrentUdf.Field != null)
			{
				// Matches the stored field by display text, not by value; with no match the
				// selection is left unchanged.
				ListItem itemFound = dlgTableValue.Items.FindByText(CurrentUdf.Field.ToString());
				if (itemFound != null) 
				{
					dlgTableValue.SelectedIndex = dlgTableValue.Items.IndexOf(itemFound);
				}
			}
		}

		private void FillDateValue()
		{
			// A stored non-empty date is parsed and shown in short or month-day form. Otherwise
			// today's date is shown.
			if (CurrentUdf.Field!=null && ((MxDateTime)CurrentUdf.Field).DateValue!="")
			{
				MxDateTime mdt = (MxDateTime)CurrentUdf.Field;
				if (!CurrentUdf.AnnuallyRecurringNoYear)
					dlgValue.Text = DateTime.Parse(mdt.DateValue).ToShortDateString();
				else
					dlgValue.Text = DateTime.Parse(mdt.DateValue).ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern);
			}
			else
			{
				MxDateTime mdt = new MxDateTime("", "", true, true);	
				mdt.DateValue = DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00");
                if (!CurrentUdf.AnnuallyRecurringNoYear)
                    dlgValue.Text = DateTime.Now.ToShortDateString();
                else
                    dlgValue.Text = DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern);
			}
		}

		private void FillOtherValue()
		{
			if (CurrentUdf!=null)
			{
				// Limits typed input to the definition's maximum character count.
				dlgValue.MaxLength = CurrentUdf.MaximumCharacters;

				if (CurrentUdf.Field!=null)
				{
					if ((CurrentUdf.UserInt & UdfDefinition.USER_INT_USE_EMPTY_STRING)>0)
						dlgValue.Text = "";
					else
						dlgValue.Text = CurrentUdf.Field.ToString();
				}

				// Adds a script that puts focus on the text box.
				this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("SetFocusTo('dlgValue');")));
			}
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// Nothing happens without edit rights or when no mode was given in the query string.
			if (!IsEditAllowed() || _mode == null)
				return;

			// Mode is compared without regard to case; anything other than "VIEW" takes the edit
			// path.
			if ( _mode.ToUpper() == "VIEW" )
			{
				if ( ! ValidateAndSave_ViewMode() )
					return;
			}
			else
			{
				if (!ValidateAndSave_EditMode())
					return;
			}
			JavaScript.CloseWindow(this, Result);
		}
		
		/// <summary>
		/// Writes to the store at once. An existing field is marked PERFORM_UPDATE. With no field,
		/// a new empty field is marked PERFORM_INSERT if there is text or DataType is 0 or less. No
		/// field and blank text is a success with nothing saved.
		/// </summary>
		private bool ValidateAndSave_ViewMode()
		{
			Result = "";

			MxField mField;
			if (CurrentUdf.Field != null)
			{
				mField = CurrentUdf.Field;
				CurrentUdf.UserInt |= UdfDefinition.USER_INT_PERFORM_UPDATE;
			}
			else
			{
				if (CurrentUdf.DataType <=0 || dlgValue.Text != "")
				{
					mField = CurrentUdf.NewEmptyField(true);// we don't need udfdefinition.fields[] list any more
					CurrentUdf.UserInt |= UdfDefinition.USER_INT_PERFORM_INSERT;
				}
				else
				{
					//nothing to set .. it is null already
					return true;
				}
			}


			// Blank text clears the value. Example: a field exists, so UPDATE is set and INSERT is
			// not. If EMPTY is not yet set, the stored value is deleted and EMPTY is set, and both
			// pending flags are then cleared.
			if (CurrentUdf.DataType > 0 && dlgValue.Text == "")
			{
				if ( ((CurrentUdf.UserInt & UdfDefinition.USER_INT_PERFORM_INSERT) == 0) 
					&&
					((CurrentUdf.UserInt & UdfDefinition.USER_INT_USE_EMPTY_STRING) == 0) )
				{
					CurrentUdf.UserInt |= UdfDefinition.USER_INT_USE_EMPTY_STRING;
					//Delete the UDF when the UDF value is set empty
					try
					{
						eUdfAccess.Delete(CurrentUdf.Field, CurrentEntryKey);
					}
					catch(Exception ex)
					{
						SessionVars.Alert(this, "Unable to clear the UDF: " + ex.Message);
						return false;
					}
				}

				CurrentUdf.UserInt &= ~(UdfDefinition.USER_INT_PERFORM_INSERT);
				CurrentUdf.UserInt &= ~(UdfDefinition.USER_INT_PERFORM_UPDATE);

				return true;
			}
			else if(ValidateInputByType(mField))
			{
				// Result and the store calls use CurrentUdf.Field, not mField. If Field is still
				// null here, the method returns false.
				if (CurrentUdf.Field!=null)
				{
					Result = CurrentUdf.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));

					// A value marked empty was deleted from the store earlier, so entering a value
					// again inserts it rather than updating it.
					if (((CurrentUdf.UserInt & UdfDefinition.USER_INT_PERFORM_INSERT) > 0) 
						||
						( ( CurrentUdf.UserInt & UdfDefinition.USER_INT_USE_EMPTY_STRING) > 0))
					{

						eUdfAccess.Insert(CurrentUdf.Field, CurrentEntryKey);
						CurrentUdf.UserInt &= ~(UdfDefinition.USER_INT_PERFORM_INSERT);
					}

					else if ((CurrentUdf.UserInt & UdfDefinition.USER_INT_PERFORM_UPDATE) > 0)
					{
						eUdfAccess.Update(CurrentUdf.Field, CurrentEntryKey);
						CurrentUdf.UserInt &= ~(UdfDefinition.USER_INT_PERFORM_UPDATE);
					}

					CurrentUdf.UserInt &= ~(UdfDefinition.USER_INT_USE_EMPTY_STRING);
					
					return true;
				}
			}

			return false;
		}


		/// <summary>
		/// Sets the same flags as view mode but makes no store calls; the flags and the field value
		/// are left for later code to act on. Clearing marks EMPTY only when the field was not just
		/// created for insert.
		/// </summary>
		private bool ValidateAndSave_EditMode()
		{
			Result = "";
			MxField mField;
			if (CurrentUdf.Field != null)
			{
				mField = CurrentUdf.Field;
				CurrentUdf.UserInt |= UdfDefinition.USER_INT_PERFORM_UPDATE;
			}
			else
			{
				if (CurrentUdf.DataType <=0 || dlgValue.Text != "")
				{
					mField = CurrentUdf.NewEmptyField(true);// we don't need udfdefinition.fields[] list any more
					CurrentUdf.UserInt |= UdfDefinition.USER_INT_PERFORM_INSERT;
				}
				else
				{
					//nothing to set .. it is null already
					return true;
				}
			}
			
			if (CurrentUdf.DataType > 0 && dlgValue.Text == "")
			{	
				if ( (CurrentUdf.UserInt & UdfDefinition.USER_INT_PERFORM_INSERT) == 0)
				{
					CurrentUdf.UserInt |= UdfDefinition.USER_INT_USE_EMPTY_STRING;
				}

				CurrentUdf.UserInt &= ~(UdfDefinition.USER_INT_PERFORM_INSERT);
				CurrentUdf.UserInt &= ~(UdfDefinition.USER_INT_PERFORM_UPDATE);

				return true;
			}
			else if(ValidateInputByType(mField))
			{
				if (CurrentUdf.Field!=null)
				{
					Result = CurrentUdf.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
					CurrentUdf.UserInt &= ~(UdfDefinition.USER_INT_USE_EMPTY_STRING);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Routes to the validator for the definition's data type; any type not listed is treated
		/// as a string.
		/// </summary>
		private bool ValidateInputByType(MxField field)
		{
			bool result = false;
			switch(CurrentUdf.DataType)
			{
				case UdfDefinition.DATATYPE_TABLE:
					result = ValidateAndSaveSingleTableValue(field);
					break;
				case UdfDefinition.DATATYPE_DATE:
					result = ValidateAndSaveDateValue(field, CurrentUdf.AnnuallyRecurringNoYear);
					break;
				case UdfDefinition.DATATYPE_NUMERIC:
					result = ValidateAndSaveNumericValue(field);
					break;
				default:
					result = ValidateAndSaveStringValue(field);
					break;
			}

			return result;
		}

		/// <summary>
		/// Replaces the table's items with the first definition item whose FieldValue equals the
		/// selected value. The blank entry ("") matches nothing unless an item has an empty
		/// FieldValue, and then the list stays empty. Any exception, such as a failed cast, returns
		/// false without an alert.
		/// </summary>
		private bool ValidateAndSaveSingleTableValue(MxField field)
		{
			try
			{
				MxTable mt = (MxTable)field;
				mt.Items.Clear();
				for (int i=0; i<CurrentUdf.Items.Count;++i)
				{
					if (CurrentUdf.Items[i].FieldValue == dlgTableValue.SelectedValue)
					{
						mt.Items.Add(CurrentUdf.Items[i]);
						break;
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool ValidateAndSaveDateValue(MxField field,bool bNoYear)
		{
			try
			{
				MxDateTime mdt = (MxDateTime)field;

				DateTime result = new DateTime(0);
                // Whitespace-only text is rejected with an alert, while truly empty text clears
                // DateValue.
                if (dlgValue.Text.Trim().CompareTo(String.Empty) == 0)
				{
                    if (dlgValue.Text.Length > 0)
                    {
                        SessionVars.Alert(this, m_StrMgr.GetString(-1, "MSG_InvalidDateValue"));
                        return false;
                    }
                    else
                        mdt.DateValue = "";

					return true;
				}

				// is date only
                // now accepts 7-2... so will parse that nicely as this year, otherwise, parse as given date
                try
                {
                    // Parses with the current culture. If that fails, the current year and a dash
                    // are put in front, so "7-2" becomes the current year followed by "-7-2".
                    result = DateTime.Parse(dlgValue.Text);
                }
                catch
                {
                    result = DateTime.Parse(DateTime.Today.Year.ToString("0000")
                        + "-" + dlgValue.Text);
                }
		
				// Stored as "yyyy-MM-dd", or "MM-dd" for yearly fields; for example, 2 July is
				// stored as the year followed by "-07-02", or as "07-02".
				if (!bNoYear)
					mdt.DateValue = result.Year.ToString("0000") + "-" + result.Month.ToString("00") + "-" + result.Day.ToString("00");
				else
					mdt.DateValue = result.Month.ToString("00") + "-" + result.Day.ToString("00");
			}
			catch(Exception e)
			{
				SessionVars.Alert(this, m_StrMgr.GetString(-1,".MSG_InvalidDateValue") +". "+e.Message);
				return false;
			}
			return true;
		}

		private bool ValidateAndSaveNumericValue(MxField field)
		{
			try
			{
				// A parse failure or a field that is not MxDouble ends in the generic
				// invalid-number alert.
				double result = double.Parse(dlgValue.Text);
                MxDouble dField = (MxDouble)field;

                // A value outside the range triggers an alert. It is not assigned, and the
                // method returns false.
                if (result < dField.MinimumValue || result > dField.MaximumValue)
                {
                    SessionVars.Alert(this, String.Format("The value cannot be less than {0} and greater than {1}.", dField.MinimumValue.ToString("N"), dField.MaximumValue.ToString("N")));
                    return false;
                }

				((MxDouble)field).Value = result;
			}
			catch
			{
				SessionVars.Alert(this, m_StrMgr.GetString(-1, "MSG_InvalidNumericValue"));
				return false;
			}

			return true;
		}

		/// <summary>
		/// A character-count failure shows the exception's own message, and any other failure shows
		/// the generic invalid-string message.
		/// </summary>
		private bool ValidateAndSaveStringValue(MxField field)
		{
			try
			{
				((MxString)field).Value = dlgValue.Text;
			}
			catch(MxStringCheckCharacterCountException eCC)
			{
				SessionVars.Alert(this, eCC.ErrorMessage);
				return false;
			}
			catch 
			{
				SessionVars.Alert(this, m_StrMgr.GetString(-1, "MSG_InvalidStringValue"));
				return false;
			}

			return true;
		}		


		
	}
}
