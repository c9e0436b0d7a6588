/*
 * Renders a read-only, printable view of one address-book entry, chosen by the "key" request
 * value, as HTML strings placed in labels. Page_Load sets the localized strings, then on a first
 * request with a key calls LoadForm. LoadForm reads the entry and its two field-definition lists,
 * fills the key-field dropdown, and runs four view builders that rely on the fields it set.
 * Picking another key-field list stores the choice in session and reruns LoadForm, which restores
 * that choice after refilling the dropdown. The row helpers HTML-encode values, and the rows for
 * user-defined fields get ids numbered by a counter shared across the page.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Data;

using Valraria;
using Valraria.Web;
using Valraria.Web.UI;
using RenvaZa;
using Valraria.External.Dialogs.TabbedDialogs.Tabs;


namespace Valraria.External.Dialogs.TabbedDialogs
{
	/// <summary>
	/// The page needs session state because it reads the string resource manager and the last
	/// chosen key-field list from the session.
	/// </summary>
	public class ABPrintView: Valraria.Web.MaxData, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Label lblNameAndAddress;
		protected System.Web.UI.WebControls.Label lblPhones;
		protected System.Web.UI.WebControls.Label lblEmails;
		protected System.Web.UI.WebControls.Label lblKeyFieldsLabel;
		protected System.Web.UI.WebControls.DropDownList ddKeyFields;
		protected System.Web.UI.WebControls.Label lblKeyFields;
		protected System.Web.UI.WebControls.Label EntryDetailsSectionHeader;
		protected System.Web.UI.WebControls.Label lblContactDetails;
		
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringPrintHint = "";
		protected string interfaceStringNameAdddr = "";
		protected string interfaceStringContactInfo = "";
		protected string interfaceStringKeyFld ="";

		new protected System.Web.Profile.DefaultProfile Profile{ get{return (System.Web.Profile.DefaultProfile)Context.Profile;}}
		new protected ASP.global_asax ApplicationInstance{get {return (ASP.global_asax)Context.ApplicationInstance;}}

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private MyUdf Em1;
		private MyUdf Em2;
		private MyUdf Em3;
		private MyUdf webSite;
		private UdfDefinitionList udfDefList;
		private UdfDefinitionList sysUdfDefList;
		private Tabs.DBRead dbRead;
		private Valraria.Data.UserAccess userAccess;
		private UdfAccess eUdfAccess;
		private GroupAccess groupAccess;
		private AbEntryAccess abEntryAccess;
		private AbEntry CurrentEntry;
        /// <summary>
        /// This is set in OnInit from the session value "StringResourceManager". If that value is
        /// missing, the cast gives null and the first GetString call throws.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrMgr;
        /// <summary>
        /// ASP.NET creates a new page instance for each request, so numbering starts at 0 on every
        /// request.
        /// </summary>
        private int fieldIdCounter = 0;


		
		/// <summary>
		/// DataBind runs last so that binding expressions in the markup read the strings assigned
		/// just before it.
		/// </summary>
		private void SetInterfaceStrings()
		{
			pageTitle.InnerText = m_StrMgr.GetString(-1,	"GEN_ABOOK_PRINT_VIEW_DIALOG_TITLE");
			interfaceStringPrintHint = m_StrMgr.GetString(-1,	"GEN_ABOOK_PRINT_VIEW_PRINT");
			interfaceStringNameAdddr = m_StrMgr.GetString(-1,	"FLD_ABOOK_PRINT_VIEW_NAME_ADDR");
			interfaceStringContactInfo = m_StrMgr.GetString(-1,	"FLD_ABOOK_PRINT_VIEW_CONTACT_INFO");
			interfaceStringKeyFld = m_StrMgr.GetString(-1,	"GEN_ABOOK_PRINT_VIEW_KEY_FLD");
			this.DataBind();
		}
		
		/// <summary>
		/// The strings are set before the key check, so the title shows even without a key. On a
		/// postback LoadForm is skipped here, and content is rebuilt only by the dropdown handler.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();

			if(Request["key"]==null)
				return;
			
			if(!IsPostBack)
				LoadForm();


		}
		

		private void LoadForm()
		{
			OpenDB();

			/// ----------------------------
			// 1. read db
			abEntryAccess = Master.CreateAbEntryAccess(LoginString);
			// The entry is the first item of the key search. Every later step reads CurrentEntry.
			CurrentEntry = abEntryAccess.ReadList(Search.KEY(Request["key"])).Item(0);
			dbRead = new Tabs.DBRead(this, Master, LoginString, "AbUDFs");
			// Both definition lists carry the entry's field values. The key-field and details
			// views look values up in them, so they must be loaded before any view runs.
			udfDefList = dbRead.GetUdfDefList(CurrentEntry.Key, true, true);
			sysUdfDefList = dbRead.GetSysUdfDefList(CurrentEntry.Key, true, true);

			eUdfAccess = Master.CreateUdfAccess(LoginString);
			userAccess = Master.CreateUserAccess(LoginString);
			groupAccess = Master.CreateGroupAccess(LoginString);
			eUdfAccess = Master.CreateUdfAccess(LoginString);

			/// ----------------------------
			// 2. fill fields dropdown
			FillKeyFieldDropdown();
			
			/// 3. display stuff
			NameAndAddress_View();
			// FillKeyFieldDropdown has to run before KeyFields_View, which reads the dropdown's
			// selected value.
			OtherInfo_View();
			KeyFields_View();
			EntryDetails_View();
			
		}


		/// <summary>
		/// The option list depends on the exact runtime type of the entry and on whether LeadStatus
		/// equals 1. If the type is none of the three, ol stays null when it is bound.
		/// </summary>
		private void FillKeyFieldDropdown()
		{ 
			// fill list
			ddKeyFields.Items.Clear();
			OptionList ol = null;
			
			if(this.CurrentEntry.GetType().Equals(typeof(Company)))
			{
				ol = ExternalSessionManagement.GetKeyFieldListListForCompanies(this, (1 == CurrentEntry.LeadStatus.Value));
			}
			else if(this.CurrentEntry.GetType().Equals(typeof(Individual)))
			{
				ol = ExternalSessionManagement.GetKeyFieldListListForIndividuals(this, (1 == CurrentEntry.LeadStatus.Value));
			}
			else if(this.CurrentEntry.GetType().Equals(typeof(Contact)))
			{
				ol = ExternalSessionManagement.GetKeyFieldListListForContacts(this, (1 == CurrentEntry.LeadStatus.Value));
			}

			BindOptionList(ddKeyFields, ol);

			// set default
			if (this.Session["LastSelectedKeyFieldList"] != null)
			{
				// Assigning a value that is not in the list throws, and the catch leaves the
				// default selection as it is. An example is a list saved for another entry type.
				try
				{
					ddKeyFields.SelectedValue = this.Session["LastSelectedKeyFieldList"] as string;
				}
				catch{}
			}

            MaxContentControl.HideEmptyDropDownList(m_StrMgr.GetString(-1,	"FLD_ABOOK_PRINT_KEY_FLD") + " ",
                lblKeyFieldsLabel,
				ddKeyFields);
		}

	
		/// <summary>
		/// On an MxException the user gets an alert and the label still receives an empty table.
		/// The definitions only choose which fields appear and in what order. The values come from
		/// the entry's own lists.
		/// </summary>
		private void KeyFields_View()
		{
			StringBuilder sb = new StringBuilder ("");
			UdfDefinitionList udfDefL =null;
			UdfAccess udfAccess = Master.CreateUdfAccess(LoginString);
			
			try{
				udfDefL = udfAccess.ReadKeyFieldList(ddKeyFields.SelectedValue);
			}
			catch(MxException ex)
			{
				SessionVars.Alert(this.Page, "KeyFields_View() exception: "+ex.ToString());
			}

			sb = sb.Append("<table width=\"100%\">");
			if(udfDefL != null && udfDefL.Count>0)
			{
				foreach(UdfDefinition udfDef in udfDefL)
				{
					sb = sb.Append(KeyFieldLine(udfDef, GetUDFValueFromSession(udfDef)));
				}
			}
			sb = sb.Append("</table>");
			lblKeyFields.Text = sb.ToString();
		}

		/// <summary>
		/// The entry's user lists are searched first and the system list second, and the first key
		/// match wins. A match whose Field is null returns "" at once, even if the other list holds
		/// a value for that key. No match in either list also gives "".
		/// </summary>
		private string GetUDFValueFromSession(UdfDefinition udfDef)
		{
			foreach(UdfDefinition def in udfDefList)
			{
				if(def.Key == udfDef.Key)
				{
					if(def.Field != null)
					{
						return def.Field.ToFriendlyString(GetPortalCultureString(this));
					}
					else
					{
						return "";
					}
				}
			}

			foreach(UdfDefinition def in sysUdfDefList)
			{
				if(def.Key == udfDef.Key)
				{
					if(def.Field != null)
					{
						return def.Field.ToFriendlyString(GetPortalCultureString(this));
					}
					else
					{
						return "";
					}
				}
			}

			return "";
		
		}

		/// <summary>
		/// Every value is HTML-encoded before it is joined. Companies show a bold name. Individuals
		/// and contacts show name, position and a bold company, and for contacts the company comes
		/// from Parent. The address lines are added for every entry type.
		/// </summary>
		private void NameAndAddress_View()
		{
			String sb = "";
			
			if(IsCompany(CurrentEntry))
			{
				Company cmp = (Company)CurrentEntry;
				// row 1 full name
				sb = MakeBold(new Common().StringWithEnd(Server.HtmlEncode(cmp.FullName.Value),"<br>"));
			}
			else if(IsIndividual(CurrentEntry))
			{
				Individual indv =(Individual)CurrentEntry;
				// row 1 full name
				sb = new Common().StringWithEnd(Server.HtmlEncode(indv.FullName.Value),"<br>");
				// row 2 job position
				sb += new Common().StringWithEnd(Server.HtmlEncode(indv.Position.Value),"<br>");
				// row 3 company where they work
				sb += MakeBold(new Common().StringWithEnd(Server.HtmlEncode(indv.CompanyName.Value),"<br>"));
			}
			else if(IsContact(CurrentEntry))
			{
				Contact cnt = (Contact)CurrentEntry;
				// row 1 full name
				sb = new Common().StringWithEnd(Server.HtmlEncode(cnt.FullName.Value),"<br>");
				// row 2 job position
				sb += new Common().StringWithEnd(Server.HtmlEncode(cnt.Position.Value),"<br>");
				// row 3 company where they work
				sb += MakeBold(new Common().StringWithEnd(Server.HtmlEncode(cnt.Parent.Value),"<br>"));
			}

			// row 4 current address 
			sb+= new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.AddressLine1.Value),"<br>");
			sb+= new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.AddressLine2.Value),"<br>");
			sb+= new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.City.Value)," ");
			sb+= new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.StateProvince.Value)," ");
			sb+= new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.ZipCode.Value),"<br>");
			sb+= new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.Country.Value),"<br>");

			lblNameAndAddress.Text = sb;
		}



		/// <summary>
		/// The e-mail and website values are user-defined fields looked up by fixed ids in
		/// udfDefList. Their descriptions come from the entry itself. The first e-mail row is bold,
		/// and blank phone or e-mail rows are left out by the row helpers.
		/// </summary>
		private void OtherInfo_View()
		{
			String sb = "";

			Em1 = UdfManager.GetMyUdfByID(udfDefList, 58850);
			webSite = UdfManager.GetMyUdfByID(udfDefList, 58851);
			Em2 = UdfManager.GetMyUdfByID(udfDefList, 58852);
			Em3 = UdfManager.GetMyUdfByID(udfDefList, 58853);


			// Phones section
			sb = "<table width=\"100%\"><tr><td colspan=2> " + m_StrMgr.GetString(-1,	"GEN_ABOOK_PHONE_NUM") + " </td></tr>";
			// row per phone
			sb+= PhoneLine(CurrentEntry.Phone1Description.Value, CurrentEntry.Phone1.Value, CurrentEntry.Phone1Extension.Value);
			sb+= PhoneLine(CurrentEntry.Phone2Description.Value, CurrentEntry.Phone2.Value, CurrentEntry.Phone2Extension.Value);
			sb+= PhoneLine(CurrentEntry.Phone3Description.Value, CurrentEntry.Phone3.Value, CurrentEntry.Phone3Extension.Value);
			sb+= PhoneLine(CurrentEntry.Phone4Description.Value, CurrentEntry.Phone4.Value, CurrentEntry.Phone4Extension.Value);
			sb+= "</table>";

			lblPhones.Text = sb;

			// email section
			sb = "<table width=\"100%\"><tr><td colspan=2>" + m_StrMgr.GetString(-1,	"GEN_ABOOK_EMAIL_WEB") + "</td></tr>";
			sb+= EmailLineBold(CurrentEntry.EmailAddress1Description.Value, Em1.DisplayValue);
			sb+= EmailLine(CurrentEntry.EmailAddress2Description.Value, Em2.DisplayValue);
			sb+= EmailLine(CurrentEntry.EmailAddress3Description.Value, Em3.DisplayValue);
			sb+= WebsiteLine(webSite.DisplayValue);
			sb+= "</table>";

			lblEmails.Text = sb;


		}


		
		/// <summary>
		/// Rows are added in a fixed order: two system fields, then reports-to for contacts or
		/// account manager for other non-default entries, then owner, read access, partner and lead
		/// status. The division row and, for non-contacts, the scorecard row are added only when
		/// their field has a key.
		/// </summary>
		private void EntryDetails_View()
		{
			StringBuilder sb = new StringBuilder("");
			sb = sb.Append("<table width=\"100%\">");

			MyUdf cre = UdfManager.GetMyUdfByID(sysUdfDefList, 60031);
			sb = sb.Append (KeyFieldLine (cre.definition));
			MyUdf ci = UdfManager.GetMyUdfByID(sysUdfDefList, 60030);
			sb = sb.Append (KeyFieldLine (ci.definition));

			if (IsContact(CurrentEntry))
			{
				Contact cnt = (Contact)CurrentEntry;
				String ReportsToName = "";
				// The reports-to name is looked up only for a non-empty key. Otherwise the row
				// shows an empty value.
				if (cnt.ReportsTo.Value.CompareTo (String.Empty) != 0)
				{
					ReportsToName = getEntryName (getEntryByKey(this.abEntryAccess , cnt.ReportsTo.Value));
				}
				sb = sb.Append (KeyFieldLine (cnt.ReportsTo, ReportsToName));
			}
			else if (!IsDefaultEntry(CurrentEntry))
			{
				sb = sb.Append (KeyFieldLine (CurrentEntry.AccountManager, GetUserDisplayNameByKey(this, userAccess, CurrentEntry.AccountManager.Value)));
			}

			String OwnerDisplayName = GetUserDisplayName(CurrentEntry.Owner.Value);
			sb = sb.Append (KeyFieldLine (CurrentEntry.Owner, OwnerDisplayName));

			String ReadAccessDisplayName = GetUserDisplayName(CurrentEntry.ReadAccess.Value);
			sb = sb.Append (KeyFieldLine (CurrentEntry.ReadAccess, ReadAccessDisplayName));

			//Makes sure that the partner list is populated for the entry
			Hashtable queryList = new Hashtable();
			// ReadPartnerList fills queryList by reference. Only the first partner's name is
			// shown, and an empty list leaves the value blank.
			AbEntryList nameList = abEntryAccess.ReadPartnerList(CurrentEntry, ref queryList);

			String partnerName = "";
			String partnerLabel = m_StrMgr.GetString(-1,	"FLD_PARTNER")+":";

			if (nameList.Count > 0 && partnerName == "")
			{
				partnerName = getEntryName(nameList.Item(0));
			}

			sb = sb.Append (KeyFieldLine (partnerLabel, partnerName));

			// With viewMode true the lead status prints as a Yes/No span, not a checkbox.
			sb = sb.Append (KeyFieldLine (CurrentEntry.LeadStatus, LeadCheckBoxCode(CurrentEntry, true)));

			MyUdf divisionUdf = UdfManager.GetMyUdfByID(udfDefList, 57998);
			if(divisionUdf!=null && divisionUdf.FieldKey!=null)
				sb = sb.Append (KeyFieldLine (divisionUdf.definition));

			MyUdf scorecardUdf = UdfManager.GetMyUdfByID(sysUdfDefList,59900);
			if (!IsContact(CurrentEntry))
			{
				if(scorecardUdf!=null&&scorecardUdf.FieldKey != null)
				{
					sb = sb.Append (KeyFieldLine (scorecardUdf.definition));
				}
			}



			sb = sb.Append("</table>");

			
			// The entry type string is followed by a fixed English suffix that is not localized.
			EntryDetailsSectionHeader.Text = GetEntryTypeString(CurrentEntry) + " details";

			lblContactDetails.Text = sb.ToString();

		}


		/// <summary>
		/// An empty key means the entry is public. Otherwise the object type read from the key
		/// chooses between user and group lookup. Any other type throws, which stops the whole page
		/// from building.
		/// </summary>
		private string GetUserDisplayName(string aKey)
		{
			string returnVal;

			if (aKey.Length == 0) // public
			{
				returnVal = "Public";
			}
			else
			{
				switch (ObjectType.GetObjectType(aKey))
				{
					case 5: // it's a user
						returnVal = GetUserDisplayNameByKey(this.Page, userAccess, aKey);
						break;

					case 6: // it's a group
						returnVal = GetGroupDisplayNameByKey(groupAccess, aKey);
						break;

					default:
						throw new Exception("GetUserDisplayName(): Unable to identify the object by a key. ");
				}
			}

			return returnVal;
		}


		/// <summary>
		/// In view mode only the span is returned: "Yes" when LeadStatus is 1, "No" for any other
		/// value. In edit mode the checkbox takes the field name as its name and id and is checked
		/// when the value is 1.
		/// </summary>
		private HtmlTag LeadCheckBoxCode (AbEntry entry, bool viewMode)
		{
			HtmlTag tag = new HtmlTag("input");
			tag.AddAttribute("type" , "checkbox" );

			if (viewMode)
			{	
				HtmlTag tag2 = new HtmlTag("span");
				if (entry.LeadStatus.Value == 1)
					tag2.SetText("Yes");
				else
					tag2.SetText("No");

				return tag2;
			}
			else
			{tag.AddAttribute("name" , entry.LeadStatus.FieldName );
				tag.AddAttribute("id" , entry.LeadStatus.FieldName );
				if (entry.LeadStatus.Value == 1)
					tag.AddAttribute("checked" , "checked" );
			}
			return tag;
		}



		/// <summary>
		/// The field's friendly string is formatted with the portal culture and then encoded by the
		/// string overload.
		/// </summary>
		private string KeyFieldLine(MxField field)
		{
			return KeyFieldLine(field, field.ToFriendlyString(GetPortalCultureString(this)));
		}

		/// <summary>
		/// The tag's markup is inserted without encoding because it is HTML already. The label is
		/// encoded, and mandatory fields get a red asterisk before the colon.
		/// </summary>
		private string KeyFieldLine(MxField field, HtmlTag tag)
		{
			if(field == null)
				return "";

			string FieldLabel = Server.HtmlEncode(field.FieldLabel);
			if(field.Mandatory)
				FieldLabel+="<sup><font color=red>*</font></sup>";

			FieldLabel+=":";

			// eliminate ="checked", since justification is uncertain
			string replaced = tag.Code.Replace("checked=\"checked\"","checked");
			
			return "<tr><td class=fieldLabel style=\"overflow:hidden\">"+FieldLabel+"</td><td class=fieldValue style=\"overflow:hidden\">"+replaced+"</td></tr>";
		}

		/// <summary>
		/// Both label and value are encoded here. Unlike the HtmlTag overload, this one adds no
		/// mandatory marker.
		/// </summary>
		private string KeyFieldLine(MxField field, string valueToDisplay)
		{
			if(field == null)
				return "";

			string FieldLabel = Server.HtmlEncode(field.FieldLabel) + ":";
			string formattedValue =  Server.HtmlEncode(valueToDisplay);

			return "<tr><td class=fieldLabel>"+FieldLabel+"</td><td class=fieldValue>"+formattedValue+"</td></tr>";
		}

		/// <summary>
		/// No colon is added to the label, so callers include it, as the partner label does.
		/// </summary>
		private string KeyFieldLine(string fieldLabel, string valueToDisplay)
		{
			string FieldLabel = Server.HtmlEncode(fieldLabel);
			string formattedValue =  Server.HtmlEncode(valueToDisplay);

			return "<tr><td class=fieldLabel>"+FieldLabel+"</td><td class=fieldValue>"+formattedValue+"</td></tr>";
		}

		/// <summary>
		/// A definition without a Field gets an empty value cell. Spaces in the id become
		/// underscores before it is attribute-encoded. For example, field "Home City" with the
		/// counter at 3 gives kudfviewFldHome_City3.
		/// </summary>
		private string KeyFieldLine(UdfDefinition def)
		{
			string formattedValue = "";
			string spanID = "";
			string FieldLabel = "";

			if(def == null)
				return "";
			
			FieldLabel = Server.HtmlEncode(def.FieldName)+":";
			MxField field = def.Field;
			
			if(field!=null)
				formattedValue = Server.HtmlEncode(field.ToFriendlyString(GetPortalCultureString(this)));
			// fieldIdCounter grows on every call, so two rows for the same field name still get distinct
			// ids, e.g. kudfviewFldCity0 and kudfviewFldCity1.
			spanID = string.Format("kudfviewFld{0}{1}", def.FieldName, fieldIdCounter++);
			spanID = spanID.Replace(" ","_");
			return string.Format("<tr><td class=fieldLabel>{0}</td><td class=fieldValue id=\"{1}\">{2}</td></tr>", FieldLabel, HttpUtility.HtmlAttributeEncode(spanID), formattedValue);
		}

		/// <summary>
		/// This works like the single-argument overload, but the caller supplies the displayed
		/// value, which is encoded here.
		/// </summary>
		private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
		{
			string spanID = "";
			string FieldLabel = "";

			if(def == null)
				return "";
			
			FieldLabel = string.Format("{0}:", Server.HtmlEncode(def.FieldName));
			MxField field = def.Field;

			spanID = string.Format("kudfviewFld{0}{1}", def.FieldName, fieldIdCounter++);
			spanID = spanID.Replace(" ","_");
			return string.Format("<tr><td class=fieldLabel>{0}</td><td class=fieldValue id=\"{1}\">{2}</td></tr>", FieldLabel, HttpUtility.HtmlAttributeEncode(spanID), Server.HtmlEncode(valueToDisplay));
		}
	

		/// <summary>
		/// The text is not encoded here, so callers pass text that is already encoded.
		/// </summary>
		private String MakeBold(String str)
		{
			return  string.Format("<b>{0}</b>",str);
		}

		/// <summary>
		/// The blank check runs before encoding, and the colon and " ext " are added after it. For
		/// example, "Work", "555", "12" gives a row with "Work:" and "555 ext 12", while three
		/// empty strings give no row.
		/// </summary>
		private String PhoneLine(String desc,String phone,String ext)
		{
			// check for blank entry
			if(desc==""&&phone==""&&ext=="")
				return "";

			desc = Server.HtmlEncode(desc);
			phone = Server.HtmlEncode(phone);
			ext = Server.HtmlEncode(ext);

			// do the ":" and "ext " tags to strings if it will add more than 2 chars to the string.
			if(desc!=""){desc+=":";}
			if(ext!=""){ext= " ext "+ext;}

			return "<tr><td>"+desc+"</td><td>"+phone+ext+"</td></tr>";
		}

		/// <summary>
		/// The colon is added before encoding and ends up inside the encoded description. The row
		/// is left out only when both parts are empty.
		/// </summary>
		private String EmailLine(String desc,String email)
		{
			if(desc==""&&email=="")
				return "";

			if(desc!=""){desc+=":";}

			return string.Format("<tr><td>{0}</td><td>{1}</td></tr>",
				Server.HtmlEncode(desc),
				Server.HtmlEncode(email));
		}

		private String EmailLineBold(String desc,String email)
		{
			if(desc==""&&email=="")
				return "";

			if(desc!=""){desc+=":";}

			return string.Format("<tr><td><b>{0}</b></td><td>{1}</td></tr>",
				Server.HtmlEncode(desc),
				Server.HtmlEncode(email));
		}
		/// <summary>
		/// The localized label is inserted into the format string without encoding, and only the
		/// URL is encoded. An empty URL gives no row.
		/// </summary>
		private String WebsiteLine(String webUrl)
		{
			if(webUrl=="")
				return "";

			return string.Format("<tr><td>" + m_StrMgr.GetString(-1,	"FLD_AB_WEBSITE") + ":</td><td>{0}</td></tr>",Server.HtmlEncode(webUrl));
		}
	
		
		#region Web Form Designer generated code
		/// <summary>
		/// The string manager is read before base.OnInit, so it is ready before Page_Load calls
		/// SetInterfaceStrings.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
            m_StrMgr = (RenvaZa.StrResourceMgr)this.Session["StringResourceManager"];

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// This connects the dropdown's change event, the only path that rebuilds the view on a
		/// postback.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);

		}
		#endregion




		
		/// <summary>
		/// The value is saved before LoadForm because LoadForm clears the dropdown and sets its
		/// selection again from this session value.
		/// </summary>
		private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// save the selected value.
			this.Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;
			
			LoadForm();
		}

	}
}
