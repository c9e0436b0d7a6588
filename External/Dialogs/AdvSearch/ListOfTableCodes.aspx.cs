using Valraria.Data;
using Valraria.External;
using Valraria.External.StaticClasses;
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.External.Dialogs.AdvSearch
{
	/// <summary>
	/// TableCodes puts the data into html table and convert it into an array
	/// </summary>
    public partial class ListOfTableCodes : System.Web.UI.Page, IRequiresSessionState
	{
		private string CurrentUDFKey = "";
		private string OwnerType = "ABENTRY";
		private UdfAccess udfAccess; //to save resource we define here.
        private DetailFieldAccess dfAccess;
		private AddressBookMaster m_maxAb = null;
		private ValueSet vsToChange = null;
		private int index = -1;
        private string LoginString;
		private bool bNew;
		private MaxFields Fields;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (Session["maxAb"] == null)
				return;

            LoginString = UserAccess.CheckLogin(this);
            m_maxAb = (AddressBookMaster)Session["maxAb"];
            udfAccess = m_maxAb.CreateUdfAccess(LoginString);

			try
			{
                // The key arrives URL-decoded, and a literal "&plus;" is turned back into "+",
                // since a raw plus would decode to a space.
                this.CurrentUDFKey = Server.UrlDecode(Request.QueryString["udfkey"].ToString()).Replace("&plus;", "+");
				bNew = Request.QueryString["new"].ToString().ToLower() == "true";
				if (Request.QueryString["i"] != null)
				{
					index = int.Parse(Request.QueryString["i"].ToString());
				}
			}
			catch (Exception)
			{
				// Any missing "udfkey" or "new" parameter, or a non-numeric "i", ends the page
				// here with no list shown.
				Response.Write("Exception: UDF key has not set.");
				return;
			}
			// The owner type key is read first because it also builds Fields, which the field
			// lookups below depend on.
			string ownerTypeKey = this.GetCurrentOwnerTypeKey();
			//BUG FIX 2.20.2.27 Interface for table codes that are not UDFs, such as PhoneNumberType and AddressType, needs to allow the user to view currently selected entries.
			MaxField currentField = null;
			if (Request.QueryString["fc"] != null)
			{
				int currentControlIndexInAdvSearchPanel = int.Parse(Request.QueryString["fc"].ToString());
				
				if (currentControlIndexInAdvSearchPanel > -1)
				{
					currentField = this.Fields.GetFieldByIndex(currentControlIndexInAdvSearchPanel);
				}
			}
			// When editing an existing criterion, the field stored with that criterion wins over
			// any field picked by "fc", so the list always matches the values being pre-checked.
			if (!bNew && index >= 0)
			{
				ArrayList valuesToChange = (ArrayList)Session["advSearchValuesToChange"];
				this.vsToChange = (ValueSet)valuesToChange[index];
				currentField = this.Fields.GetFieldByIndex(this.vsToChange.MaxFieldID);
			}
			if (currentField != null)
			{
				if (currentField.Type == MaxFieldType.UDF)
				{
					this.DisplayUDFTableItems(ownerTypeKey);
				}
				else
				{
					MaxFieldUser fld = (MaxFieldUser)currentField;
					DisplaySimpleTableItems(fld);
				}
			}
		}

		private void DisplaySimpleTableItems(MaxFieldUser field)
		{
			OptionAccess optAccess = this.m_maxAb.CreateOptionAccess(this.LoginString);
			OptionList options = optAccess.ReadSearchList(field.mxField);
			this.DisplayItems(options);
		}

		private void DisplayUDFTableItems(string parentKey)
		{
			UdfDefinition udfDef;
			UdfDefinitionList udfDefs = this.udfAccess.ReadUdfDefinitionList(parentKey, this.CurrentUDFKey);

			// A key not found among user-defined fields is tried again as a detail field; only
			// when both lookups are empty is the key reported as unknown.
			if (udfDefs.Count == 0)
			{
				this.dfAccess = this.m_maxAb.CreateDetailFieldAccess(this.LoginString);
				udfDefs = this.dfAccess.ReadUdfDefinitionList(parentKey, this.CurrentUDFKey);
				if (udfDefs.Count == 0)
				{
					Response.Write("Exception: Cannot find UDF by the key (key=" + Server.HtmlEncode(this.CurrentUDFKey) + ").");
					return;
				}
				udfDef = udfDefs.Item(0);
			}
			else
			{
				udfDef = udfDefs.Item(0);
			}
			// Only a DataType of zero or less is listed as a table of codes; any positive type is
			// refused.
			if (udfDef.DataType > 0)
			{
				Response.Write("Exception: UDF's type is not a table.");
			}
			else
				this.DisplayItems(udfDef);
		}

		private void SetOwnerType()
		{
			if (Request.QueryString["ownertype"] != null)
			{
				OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
				User user = (User)Session["loggedInUser"];
				switch (OwnerType)
				{
					case "ABENTRY":
						this.Fields = new AbEntryFields(m_maxAb, this.LoginString, user.Rights.UdfRead.Value);
						break;
					case "CSCASE":
						this.Fields = new CSCaseFields(m_maxAb, this.LoginString, user.Rights.UdfRead.Value);
						break;
				}
			}
			else
			{
				OwnerType = "ABENTRY";
				this.Fields = new AbEntryFields(m_maxAb, this.LoginString, ((User)Session["loggedInUser"]).Rights.UdfRead.Value);
			}
		}
		/// <summary>
		/// Must run before the "fc" and "i" lookups in Page_Load: it calls SetOwnerType, the only
		/// place Fields is assigned, and only for "ABENTRY" (also when no owner type is given) or
		/// "CSCASE"; any other owner type leaves Fields null.
		/// </summary>
		private string GetCurrentOwnerTypeKey()
		{
			SetOwnerType();
			switch (OwnerType)
			{
				case "ABENTRY":
					return new AbEntry().Key;
				case "OPPORTUNITY":
					return new Opportunity().Key;
				case "CSCASE":
					return new CSCase().Key;
				default:
					return "";
			}
		}	

		#region to display data
		//To convert a table string value with semi-colon rule into array and display each item into a html table
		private void DisplayItems(UdfDefinition udfDef)
		{
			this.DisplayItems(MaxData.SortUdfTableItems(udfDef));
		}
		private void DisplayItems(OptionList items)
		{
			OptionList sortedList = this.SortOptionList(items);
			foreach (Option option in sortedList)
			{
				this.DisplayItem(option);
			}
		}

		private void DisplayItem(Option option)
		{
			// Options with a blank display text or blank code are skipped, so no empty checkbox or
			// bare "FV" ID is created.
			if (option.DisplayValue.Trim().CompareTo(string.Empty) == 0 ||
				option.FieldValue.Trim().CompareTo(string.Empty) == 0)
				return;

			CheckBox cb = new CheckBox();
			cb.Checked = this.CodeIsChecked(option);
			// The code is prefixed with "FV" so the control ID starts with letters; two options
			// with the same code would give duplicate IDs.
			cb.ID = "FV" + option.FieldValue;
			cb.Text = option.DisplayValue;
			// The display text is JavaScript-encoded because it is placed inside a quoted script
			// argument.
			cb.Attributes.Add("onclick", string.Format("__updateParent(this, '{0}'); ", HttpUtility.JavaScriptStringEncode(cb.Text)));

			TableCell cell = new TableCell();
			cell.CssClass = "toolbar_text_tahoma";
			cell.Controls.Add(cb);
			TableRow tr = new TableRow();
			tr.Cells.Add(cell);
			this.CodeList.Rows.Add(tr);
		}

		private bool CodeIsChecked(Option option)
		{
			// A new criterion has nothing selected yet, so every box starts unchecked.
			if (this.bNew || this.vsToChange == null)
			{
				return false;
			}
			for (int i = 0; i < vsToChange.Values.Count; i++)
			{
				// A box is checked when its code exactly and case-sensitively matches the unquoted
				// upper bound of any stored range.
				if (((ValuesRange)vsToChange.Values[i]).NonQuotedTo.ToString().CompareTo(option.FieldValue) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Copies the options into an ArrayList so they can be sorted with UserComparer, then
		/// rebuilds an OptionList in that order.
		/// </summary>
		private OptionList SortOptionList(OptionList optList)
		{
			ArrayList listToBeSorted = new ArrayList();
			foreach (Option option in optList)
			{
				listToBeSorted.Add(option);
			}
			listToBeSorted.Sort(new UserComparer());
			OptionList sortedList = new OptionList();
			for (int i = 0; i < listToBeSorted.Count; i++)
			{
				sortedList.Add((Option)listToBeSorted[i]);
			}
			return sortedList;
		}
		#endregion
		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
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
		#endregion

		protected Table CodeList;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
	}
}
