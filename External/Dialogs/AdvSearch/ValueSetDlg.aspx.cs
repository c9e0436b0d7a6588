/*
 * Lets the user build a set of search values for one field of an advanced search, then stores the
 * resulting ValueSet in session and closes the popup window. Page_Load reads the session's address
 * book and logged-in user, picks a field catalogue from the "ownertype" query value, and resolves
 * the field from "fc" for a new entry or from "i", an index into the session list
 * "advSearchValuesToChange", for editing. Add, Change and Remove edit a list box whose item values
 * hold the encoded ranges. OkButton turns every item back into a from/to pair and appends the set
 * to the session list "advSearchValues".
 */
namespace Valraria.External.Dialogs.AdvSearch
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;
	using System.Collections;
	using Valraria.External;
    
	public class ValueSetDlg : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label FieldName;
        protected System.Web.UI.WebControls.Label LabelFrom;
        protected System.Web.UI.WebControls.TextBox TextValueFrom;
        protected System.Web.UI.WebControls.PlaceHolder phCalBtnFrom;
        protected System.Web.UI.WebControls.Label LabelTo;
        protected System.Web.UI.WebControls.TextBox TextValueTo;
        protected System.Web.UI.WebControls.PlaceHolder phCalBtnTo;
        protected System.Web.UI.WebControls.RadioButtonList SearchConditions;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button ActionAdd;
		protected System.Web.UI.WebControls.Button ActionChange;
		protected System.Web.UI.WebControls.Button ActionRemove;
        protected System.Web.UI.WebControls.ListBox ValuesList;
        protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// Set only when the "i" query value is present and non-empty; OkButton reads it only when
        /// CurrentField is null.
        /// </summary>
        int index;
        ValueSet vsToChange;
        Valraria.Data.AddressBookMaster m_maxAb=null;
        string OwnerType = "ABENTRY";
        
		private MaxFields Fields;
		private MaxField CurrentField;
		private string LoginString;
		private User oUser;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }
                
        protected ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            string strCurField;
            int iCurrentField;
            int i;

            // Must run before SetOwnerType, which passes m_maxAb and LoginString to the field
            // catalogue; with no address book in session the window is closed and nothing else
            // runs.
            if (Session["maxAb"] != null)
            {
                   LoginString = Valraria.External.UserAccess.CheckLogin(this);
                   m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
            }
            else
            {
                StaticClasses.JavaScript.CloseWindow(this, "sessionexpired");
                return;
            }
			
			// Read before SetOwnerType because that method uses oUser.Rights.
			oUser = (User)Session["loggedInUser"];
            Panel1.Enabled = ((ValuesList.Items.Count >= 1));

			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

            SetOwnerType();

			if( Fields == null )
			{
				SessionVars.Alert( this, "OwnerType is unknown!" );
			}
			else
			{
				if (Request.QueryString["fc"] != null)
				{
					strCurField = Request.QueryString["fc"].ToString();
                    // The first character of "fc" is skipped, so "x12" selects field index 12; a
                    // non-numeric remainder makes int.Parse throw.
                    iCurrentField = (int.Parse(strCurField.Substring(1)));
                    if ((CurrentField = Fields.GetFieldByIndex(iCurrentField)) == null)
					{
                        SessionVars.Alert(this, "Can't get the current field from the list of fields! (maxIndex=" + iCurrentField + ")");
						return;
					}
					FieldName.Text = CurrentField.Label;
                    // Table-type fields leave this page for ValueSetTableDlg.aspx;
                    // Response.Redirect ends the request, so the rest of this method does not run
                    // for them.
                    RedirectIfTable();
				}
                
				// Edit mode: the stored ValueSet at this index supplies the field through its
				// MaxFieldID, replacing any field found from "fc".
				if (Request.QueryString["i"] != null)
				{
					if( Request.QueryString["i"].ToString() != "" )
					{
						index = int.Parse(Request.QueryString["i"].ToString());
						ArrayList	advSearchValuesToChange = (ArrayList)Session["advSearchValuesToChange"];
						vsToChange = (ValueSet)advSearchValuesToChange[index];
						CurrentField = Fields.GetFieldByIndex( vsToChange.MaxFieldID );

						// Filling only on the first request matters because the list box keeps its
						// items across postbacks; refilling would duplicate them.
						if( IsPostBack == false )
						{
                            RedirectIfTable();
							FieldName.Text = CurrentField.Label;

							// Conditions true selects the first radio item and false the second.
							SearchConditions.SelectedIndex = (vsToChange.Conditions ? 0 : 1);

							for(i = 0; i < vsToChange.Count; i++)
							{
								// Each item shows DisplayString as its text and keeps ValueString
								// as its value, so OkButton can rebuild the range with
								// ResolveValue.
								ValuesRange	value = (ValuesRange)vsToChange.Values[i];
								ListItem li = new ListItem( value.DisplayString(), value.ValueString() );
								ValuesList.Items.Add( li );
							}
							if( ValuesList.Items.Count > 0 )
							{
								ValuesList.Items[0].Selected = true;
							}
                            
							Panel1.Enabled = ValuesList.Items.Count >= 2;
						}
					}
				}
				if (CurrentField != null)
				{
                    phCalBtnFrom.Visible = CurrentField.IsDate;
                    phCalBtnTo.Visible = CurrentField.IsDate;
                    // Non-date fields use only the single "from" box as a plain value; the "to"
                    // controls are hidden and ValidateDateInput does not check them.
                    if (!CurrentField.IsDate)
                    {
                        LabelFrom.Text = "Value:";
                        TextValueTo.Visible = false;
                        phCalBtnTo.Visible = false;
                        LabelTo.Visible = false;
                    }
                }				
                // Pressing Enter in the form triggers Add.
                StaticClasses.JavaScript.SetDefaultButton(this, ActionAdd.ID);
			}
        }

        private void SetOwnerType()
        {
            // check if there is a querystring ownertype, if not set to abentry by default
            if (Request.QueryString["ownertype"] != null)
            {
                // Upper-casing lets "cscase" and "CSCASE" match the same case.
                OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
            }
            else
            {
                OwnerType = "ABENTRY";
            }

            // Any other owner type leaves Fields null, which Page_Load reports with an alert.
            switch (OwnerType)
            {
                case "ABENTRY":
                    Fields = new AbEntryFields(m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
                    break;
                case "CSCASE":
                    Fields = new CSCaseFields(m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
                    break;
            }
        }

        private void RedirectIfTable()
        {
            // A UDF counts as a table only when its definition has the table data type; a UDF
            // without a definition falls to the else branch, which cannot match because its type
            // is UDF.
            if (CurrentField.Type == MaxFieldType.UDF && CurrentField.Definition != null)
            {
                if (CurrentField.Definition.DataType == UdfDefinition.dtTABLE)
                {
                    Response.Redirect("ValueSetTableDlg.aspx?" + Request.QueryString.ToString());
                }
            }
            else
            {
                if (CurrentField.Type == MaxFieldType.SimpleTable)
                {
                    Response.Redirect("ValueSetTableDlg.aspx?" + Request.QueryString.ToString());
                }
            }
        }

		protected override void OnInit(EventArgs e)
		{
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
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.ActionAdd.Click += new System.EventHandler(this.ActionAdd_Click);
			this.ActionChange.Click += new System.EventHandler(this.ActionChange_Click);
			this.ActionRemove.Click += new System.EventHandler(this.ActionRemove_Click);

		}

		private void ActionChange_Click(object sender, System.EventArgs e)
		{
			// An empty "from" value or no selection does nothing; otherwise the selected item's
			// text and value are both rebuilt from the same HTML-encoded pair.
			if( TextValueFrom.Text != "" )
			{
                if (ValuesList.SelectedItem != null)
                    if (ValidateDateInput())
					{
                        ValuesList.Items[ValuesList.SelectedIndex].Text = new ValuesRange(Server.HtmlEncode(TextValueFrom.Text), Server.HtmlEncode(TextValueTo.Text)).DisplayString();
                        ValuesList.Items[ValuesList.SelectedIndex].Value = new ValuesRange(Server.HtmlEncode(TextValueFrom.Text), Server.HtmlEncode(TextValueTo.Text)).ValueString();
					}
			}
		}

		private void ActionRemove_Click(object sender, System.EventArgs e)
		{
			if( ValuesList.SelectedItem != null )
			{
				ValuesList.Items.Remove( ValuesList.SelectedItem );

				// Panel1 is enabled only while two or more values remain.
				Panel1.Enabled = ValuesList.Items.Count >= 2;
			}
		}

		private void AddValueToTheList()
		{
            // Empty input is ignored silently; HTML-encoded text and value are built from one
            // encoded from/to pair.
            if (TextValueFrom.Text == "") return;
			if( ValidateDateInput() )
			{
				ValuesList.Items.Add(new ListItem(new ValuesRange(Server.HtmlEncode(TextValueFrom.Text), Server.HtmlEncode(TextValueTo.Text)).DisplayString(), new ValuesRange(Server.HtmlEncode(TextValueFrom.Text), Server.HtmlEncode(TextValueTo.Text)).ValueString()));
				Panel1.Enabled = ValuesList.Items.Count >= 2;
			}
		}

		private bool ValidateDateInput()
		{
			// Non-date fields always pass.
			if( CurrentField.IsDate )
			{
				try
				{
                    // An empty "to" date is copied from "from", making a one-day range; the copy
                    // is written into the text box, so the user sees it after the postback.
                    if (TextValueTo.Text == "")
                    {
                        TextValueTo.Text = TextValueFrom.Text;
                    }
                    // A positive tick difference means "from" is later; for example "from" one day
                    // after "to" is rejected, while equal dates pass.
                    if (System.DateTime.Parse(TextValueFrom.Text).Ticks - System.DateTime.Parse(TextValueTo.Text).Ticks > 0)
                    {
                        SessionVars.Alert(this, "From date cannot be later than To date.");
                        return false;
                    }

				}
				catch( Exception ) 
				{ 
                    // Any parse failure lands here; the hint shows the current culture's short
                    // date pattern upper-cased, so "M/d/yyyy" appears as "M/D/YYYY".
                    SessionVars.Alert(this,String.Format("Invalid date format. Please use {0} format.", System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern.ToUpper()));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Closes without touching session, so nothing entered here is kept.
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
            //just close the window.
            Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
		}

		private void ValuesList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// With an empty list, the text box content is added first, so typing one value and
			// pressing OK works without pressing Add.
			if( 0 == ValuesList.Items.Count )
			{
				AddValueToTheList();
			}

            ValueSet advSearchValue;
            if (CurrentField != null)
			{
				advSearchValue = new ValueSet(CurrentField);
			}
			else
			{
				// Edit mode with no resolvable field: the stored set at index is reused and its
				// old values cleared before the list is written back.
				ArrayList	advSearchValuesToChange = (ArrayList)Session["advSearchValuesToChange"];
				advSearchValue = (ValueSet)advSearchValuesToChange[index];

				//remove all values
				if( advSearchValue.Count > 0 )
				{
					advSearchValue.Values.Clear();
				}
			}
			// The selected radio item's value "true" turns conditions on; any other value turns
			// them off.
			advSearchValue.SetConditions(SearchConditions.SelectedItem.Value.ToString() == "true");

			for(int i = 0; i < ValuesList.Items.Count; i++)
			{
				ValuesRange	values = new ValuesRange("", "");
				// ResolveValue parses the string stored by ValueString back into From and To.
				values.ResolveValue(ValuesList.Items[i].Value);

				advSearchValue.Add(values.From, values.To);
			}

            // The list is created on first use; the set is appended, so each OK adds one more
            // entry to the session list.
            ArrayList ArrValueSets = (Session["advSearchValues"] == null) ? new ArrayList() : (ArrayList)Session["advSearchValues"];
            ArrValueSets.Add(advSearchValue);
            Session.Remove("advSearchValues");
            Session.Add("advSearchValues", ArrValueSets);

            // The window closes only after the session has been updated.
            Page.RegisterStartupScript("", "<script language=javascript> window.close(); </script>");
		}

		private void ActionAdd_Click(object sender, System.EventArgs e)
		{
			AddValueToTheList();
		}
	}
}
