/*
 * Runs a pop-up dialog in which the user builds an advanced search as an ordered list of ValueSet
 * rows and returns the finished query string to the opening window through window.returnValue.
 * Page_Load checks the login, reads the AddressBookMaster from session and fixes the owner type
 * (ABENTRY, CSCASE or OPPORTUNITY). It then restores the rows from view state and shares them with
 * the child dialogs through session. The Add and Change handlers take the ValueSets that a child
 * dialog leaves in Session["advSearchValues"]. The OK handler turns the entry-type checkboxes and
 * the field rows into one nested search expression and saves it, the rows and the settings under
 * session keys chosen by owner type, which Last Search can restore later.
 */
namespace Valraria.External.Dialogs 
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using Valraria.Data;
    using System.Web.SessionState;
    using Valraria.External.Dialogs.AdvSearch;
    using Valraria.External.StaticClasses;

    public class AdvSearchDlg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        public string OwnerType = "ABENTRY";
        public string OwnerTypeTitle = "Address Book";

		private const string vwsSearchRows = "AdvSearchRows";
        protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }

        protected HtmlInputHidden RowCount;
        protected HtmlInputHidden SearchString;
        protected HtmlInputHidden hidOwnerType;
        protected HtmlInputHidden addResult;
        protected ListBox SearchInputList;
        protected Button ActionAdd;
        protected Button ActionChange;
        protected Button ActionRemove;
        protected Button ActionExpression;
        protected TableCell Tablecell4;
        protected TableRow Tablerow4;
        protected Table SearchInputTable;
        protected TableCell Tablecell1;
        protected TableRow Tablerow1;
        protected RadioButtonList SearchConditions;
        protected CheckBoxList FindMatchingStatus1;
        protected CheckBoxList FindMatchingStatus2;
        protected PlaceHolder FindMatchingStatusPlaceHolder;
        protected TableCell Tablecell8;
        protected CheckBoxList FindMatching;
        protected PlaceHolder FindMatchingPlaceHolder;
        protected TableCell Tablecell5;
        protected RadioButtonList LeadConditions;
        protected PlaceHolder LeadsPlaceHolder;
        protected TableCell Tablecell7;
        protected Table OptionsTable;
        protected TableCell Tablecell2;
        protected TableRow Tablerow2;
        protected Button LastSearchButton;
        protected Button OkButton;
        protected Button CancelButton;
        protected Table ButtonsTable;
        protected TableCell Tablecell3;
        protected TableRow Tablerow3;
        protected Table MainTable;
        protected HtmlForm Form1;
        protected HtmlGenericControl ModifyListMode;
        protected HtmlGenericControl Tablecell6;

        /// <summary>
        /// Kept in the same order as SearchInputList.Items, so a list index also indexes this
        /// ArrayList; every handler that adds, replaces or removes a row changes both at the same
        /// position.
        /// </summary>
        private ArrayList arrSearchRows = null;
		private AddressBookMaster m_maxAb = null;
		private string LoginString;

		public AdvSearchDlg()
		{
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception from the login check or the session cast lands in the catch, which
				// tells the opener 'sessionexpired' and closes the dialog; the return skips all
				// the setup below.
				LoginString = UserAccess.CheckLogin(this);
				m_maxAb		= (AddressBookMaster) Session["maxAb"]; 
			}
			catch
			{
				Page.RegisterStartupScript("SessionExpired",SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return;
			}

            SetOwnerType();
			ConstructEntryTypeSearchString();

			// Null on the first request, since nothing has been saved to view state yet, so an
			// empty list is used.
			arrSearchRows	= (ArrayList) this.ViewState[vwsSearchRows];	
			if (arrSearchRows == null)
			{
                arrSearchRows = new ArrayList();
			}

			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

            // Stores this same ArrayList instance, not a copy, so row edits made later in this
            // request are also visible under that session key.
            Session.Add("advSearchValuesToChange", arrSearchRows);
            SetCallToFieldsDialog();
            
			// With rows present, the client click handler swaps the expression button image
			// depending on whether the selected item's text contains " =".
			if (SearchInputList.Items.Count > 0)
			{
				SearchInputList.Attributes.Add("onclick", "enableButtons(); if(SearchInputList.selectedIndex<0) " +
					"\treturn; document.getElementById(\"ActionExpression\").src =  " +
					"(SearchInputList.options[SearchInputList.selectedIndex].innerText.indexOf(' =')>0) ? '" 
					+ Images.AdvSearch.NotEqual + "' : '" + Images.AdvSearch.Equal + "' " );
			}
			else
			{
				SearchInputList.Attributes.Add("onclick", "enableButtons(); ");
			}
			JavaScript.SetDefaultButton(this, OkButton.ID);
		}

		protected void Page_Unload(object sender, System.EventArgs e)
		{
		
		}

        /// <summary>
        /// Takes the owner type from the query string (upper-cased to match the switch cases), else
        /// from the hidden field, else "ABENTRY". Writing it back to hidOwnerType lets a postback
        /// without the query value keep the same type.
        /// </summary>
        private void SetOwnerType()
        {
            if (Request.QueryString["ownertype"] != null)
                this.OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
            else if (hidOwnerType.Value == "")
                this.OwnerType = "ABENTRY";
            else
                this.OwnerType = hidOwnerType.Value;

            hidOwnerType.Value = this.OwnerType;

            if (this.OwnerType != "ABENTRY")
            {
                this.FindControl("Tablecell5").Visible = false;
                this.FindControl("Tablecell7").Visible = false;
            }
            if (this.OwnerType != "CSCASE")
                this.FindControl("Tablecell8").Visible = false;
            else
                this.OwnerTypeTitle = "Customer Service Case";

            // Statuses are loaded only on the first request; on postbacks the checkbox lists keep
            // their items through their own view state. m_maxAb must already be set, which
            // Page_Load does before calling this method.
            if ((this.OwnerType == "CSCASE") && (!IsPostBack))
            {
                CSCase csCase = new CSCase();
                OptionAccess optAccess = m_maxAb.CreateOptionAccess(LoginString);
                OptionList statusList = optAccess.ReadList(csCase.Status);

                int iCounter1 = 0;
                int iCounter2 = 0;
                int iCounter3 = 0;
                // Splits the statuses across two columns. With 5 statuses, Count/2 is 2, so
                // statuses 0 to 2 go to FindMatchingStatus1 and 3 to 4 go to FindMatchingStatus2.
                // iCounter2 and iCounter3 track each list's own next index, so the item just added
                // is the one marked selected, and every status starts checked.
                foreach (Option op in statusList)
                {
                    CheckBoxList checkBox;
                    int subCounter;
                    if (iCounter1 <= statusList.Count/2)
                    {
                        checkBox = this.FindMatchingStatus1;
                        subCounter = iCounter2;
                    }
                    else
                    {
                        checkBox = this.FindMatchingStatus2;
                        subCounter = iCounter3;
                    }
                    checkBox.Items.Add(new ListItem(op.DisplayValue,op.FieldValue));
                    checkBox.Items[subCounter].Selected = true;

                    if (iCounter1++ <= statusList.Count / 2)
                        iCounter2++;
                    else
                        iCounter3++;
                }
            }
        }

		/// <summary>
		/// Restores the rows saved for this owner type and rebuilds the list box from them. The
		/// rows are also put back into view state so later postbacks keep them, and the first item
		/// is then selected on the client.
		/// </summary>
		private void LastSearch()
		{
			if ( Session[LAST_SEARCH()]!= null )
			{
				SearchInputList.Items.Clear();
				arrSearchRows = (ArrayList)Session[LAST_SEARCH()];
				this.ViewState.Add(vwsSearchRows, arrSearchRows);
				for (int i = 0; i < arrSearchRows.Count; i++ )
				{
					ValueSet vs = (ValueSet)arrSearchRows[i];
					string strLI = vs.BuildListItem();
					SearchInputList.Items.Add(strLI);
				}

				if (SearchInputList.Items.Count > 0)
				{
					this.Page.RegisterStartupScript("setListBoxIdx", SessionVars.ScriptEnclose("\tsetListBoxIndex(0);"));
				}

				if(Session[LAST_SEARCH_SETTINGS()] != null)
				{
					SearchSettings ss = (SearchSettings)Session[LAST_SEARCH_SETTINGS()];
					
					int			 condition = 0;
					int	         i = 0;
					object[]	 findMatching = new object[3]{"","",""};
					object[]	 leadConds	  = new object[3]{"","",""};
					
					// The index value GetSettings returns through i is not used; i is reset and
					// reused as the position in each checkbox list.
					ss.GetSettings(ref condition, ref findMatching, ref i, ref leadConds);

					SearchConditions.SelectedIndex			 = condition;

					i = 0;
					foreach(ListItem li in FindMatching.Items)
					{
						li.Selected = (bool)findMatching[i++];
					}

					i = 0;
					foreach(ListItem li in LeadConditions.Items)
					{
						li.Selected = (bool)leadConds[i++];
					}

				}

				// Republishes the restored list so the change dialog sees the rows now on screen.
				Session.Add("advSearchValuesToChange", arrSearchRows);
			}
		}

		// 1.	Add button calls ValueSetsDlg with a new ValueSet
		// 2.	Return of ValueSet object storing user defined search tuple
		// 3.	Add ValueSet object to an arraylist of ValueSet objects
		// 4.	This arraylist is used to generate:
		//			i.) a string representation of the search (searchString)
		//			ii.) a string representation of each ValueSet which is displayed
		//           in the list on this dlg (displayString)
		private void ActionAdd_Click(object sender, System.EventArgs e)
		{
			// Acts only when the field dialog has left both session entries. Each returned
			// ValueSet is appended to the rows and to the list box, and the last-search entry is
			// updated at once.
			if ( Session["advSearchFields"] != null )
			{
				if ( Session["advSearchValues"] != null )
				{
					ArrayList valueSets = (ArrayList)Session["advSearchValues"];
					for (int i = 0; i < valueSets.Count; i++ )
					{
						ValueSet vs = (ValueSet)valueSets[i];
						arrSearchRows.Add(vs);
						this.ViewState.Add(vwsSearchRows, arrSearchRows);
						Session.Add(LAST_SEARCH(), arrSearchRows);
						string strLI = vs.BuildListItem();
						SearchInputList.Items.Add(strLI);
					}

					if (SearchInputList.Items.Count > 0)
					{
						// Selects the newest row on the client; with 3 items this emits
						// setListBoxIndex(2).
						this.Page.RegisterStartupScript("setListBoxIdx", SessionVars.ScriptEnclose("\tsetListBoxIndex(" + 
							(SearchInputList.Items.Count-1)
							+ ");"));
					}
                    ((ArrayList)Session["advSearchValues"]).Clear();
				}
			}
            SetCallToFieldsDialog();
		}

		/// <summary>
		/// Overwrites the row at the current list selection with each returned ValueSet, so if
		/// several come back the last one wins, and refreshes that item's text.
		/// </summary>
		private void ActionChange_Click(object sender, System.EventArgs e)
		{
			if(Session["advSearchValues"] != null)
			{
                ArrayList valueSets = (ArrayList)Session["advSearchValues"];
				for (int i = 0; i < valueSets.Count; i++ )
				{
					ValueSet vs = (ValueSet)valueSets[i];
					arrSearchRows[SearchInputList.SelectedIndex] = vs;
					this.ViewState.Add(vwsSearchRows, arrSearchRows);
                    SearchInputList.Items[SearchInputList.SelectedIndex].Text = vs.BuildListItem();
				}
                ((ArrayList)Session["advSearchValues"]).Clear();
			}
            SetCallToFieldsDialog();
		}

		/// <summary>
		/// Removes the row from both the ArrayList and the list box at the same index, then moves
		/// the selection back to a valid item. For example, with 3 items and index 2 removed, 2
		/// items remain and the selection clamps to 1. An emptied list gives -1, and no selection
		/// script is emitted.
		/// </summary>
		private void ActionRemove_Click(object sender, System.EventArgs e)
		{
			int selIdx = SearchInputList.SelectedIndex;
			if (SearchInputList.SelectedItem != null)
			{
				arrSearchRows.RemoveAt(selIdx);
				SearchInputList.Items.Remove(SearchInputList.SelectedItem);
                SetCallToFieldsDialog();
				if (selIdx > SearchInputList.Items.Count-1)
					selIdx = SearchInputList.Items.Count-1;
				if (selIdx > -1)
					this.Page.RegisterStartupScript("setListBoxIdx", "<script language=javascript>" +
						"\tsetListBoxIndex("
						+ selIdx + ");" +
						"</script>");
			}
		}

		/// <summary>
		/// Flips equal/not-equal on the selected row and redraws its text. The button caption is
		/// set to the opposite choice, which is what the next click would apply.
		/// </summary>
		private void ActionExpression_Click(object sender, System.EventArgs e)
		{
			if (SearchInputList.SelectedItem != null)
			{

				int selIdx = SearchInputList.SelectedIndex;
				ValueSet vs = (ValueSet)arrSearchRows[selIdx];

                vs.IsEqual = !vs.IsEqual;
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
				ActionExpression.Text = vs.IsEqual ? "Not Equal" : "Equal";
				string strLI = vs.BuildListItem();
				SearchInputList.Items[selIdx].Text = strLI;
				arrSearchRows[selIdx] = vs;
			}
		}

		private void SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Sets the client handlers that open the value-set dialogs for the current owner type; the
        /// owner type is escaped because it can come from the query string.
        /// </summary>
        private void SetCallToFieldsDialog()
        {
            ActionAdd.Attributes.Add("onclick", "callValueSetDlg('', '" + JsStringLiteral(this.OwnerType) + "');");
            ActionChange.Attributes.Add("onclick", "callValueSetChangeDlg('" + JsStringLiteral(this.OwnerType) + "');");
            CancelButton.Attributes.Add("onclick", "window.close();");
        }

        private static string JsStringLiteral(string value)
        {
            if (value == null)
                return "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c < 0x20 || c > 0x7e || c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&')
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Joins the entry-type filter and the field filter with AND when both exist, or uses
        /// whichever one is present. If both are empty it returns and leaves the dialog open. For
        /// example, EQ(AbEntryType, 'Company') and LIKE(City, "Bos%") become AND(EQ(AbEntryType,
        /// 'Company'), LIKE(City, "Bos%")).
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
		{
			string entryTypeSearchString = ConstructEntryTypeSearchString();
			string fieldsSearchString	 = ConstructFieldsSearchString();
			string searchString			 = "";

			if (entryTypeSearchString != "" && fieldsSearchString != "")
			{
				searchString = "AND(" + entryTypeSearchString + ", " + fieldsSearchString + ")";
			}
			else if (fieldsSearchString != "")
			{
				searchString = fieldsSearchString;
			}
			else if (entryTypeSearchString != "")
			{
				searchString = entryTypeSearchString;
			}
			else 
			{
				return;
			}
						
			// Every single quote in the whole expression, including the ones around RANGE dates
			// and entry types, becomes a double quote.
			searchString = searchString.Replace("'", "\"");
			
			// Reads FindMatching items 0 to 2 and LeadConditions items 0 to 3 whatever the owner
			// type, so these lists must hold at least that many items even when their cells are
			// hidden.
			SearchSettings ss = new SearchSettings();
			ss.SetSettings(SearchConditions.SelectedIndex,
				new object[3]{FindMatching.Items[0].Selected, 
								 FindMatching.Items[1].Selected, 
								 FindMatching.Items[2].Selected},
				0,
				new object[4]{LeadConditions.Items[0].Selected, 
								LeadConditions.Items[1].Selected, 
								LeadConditions.Items[2].Selected,
								LeadConditions.Items[3].Selected
							 });

			// Only these three owner types get a result key; the rows and settings are saved under
			// the keys from LAST_SEARCH and LAST_SEARCH_SETTINGS.
			if (OwnerType == "ABENTRY")
				Session.Add("_ab_searchstring", searchString);
			if (OwnerType == "CSCASE")
				Session.Add("_cs_searchstring", searchString);
            if (OwnerType == "OPPORTUNITY")
                Session.Add("_opp_searchstring", searchString);
			Session.Add(LAST_SEARCH(), arrSearchRows);
			Session.Add(LAST_SEARCH_SETTINGS(), ss);
            this.Page.RegisterStartupScript("SearchStringSet", SessionVars.ScriptEnclose("window.returnValue='" + JsStringLiteral(searchString) + "'; window.close();"));
		}

		/// <summary>
		/// ABENTRY ORs one EQ(AbEntryType, 'value') per checked FindMatching item, then ANDs the
		/// result with the lead filter built from LeadConditions for the logged-in user. Two
		/// checked values A and B give OR(EQ(AbEntryType, 'A'), EQ(AbEntryType, 'B')). CSCASE does
		/// the same over both status columns, with unquoted values. Any other owner type returns
		/// "".
		/// </summary>
		private string ConstructEntryTypeSearchString()
		{
			int cnt = 0;
			string ets = "";
			int idx;
			switch (OwnerType) // the string MUST be in CAPs
			{
				case "ABENTRY":
					for (idx = 0; idx < FindMatching.Items.Count; idx++)
					{
						if (FindMatching.Items[idx].Selected)
						{
							if (cnt > 0) 
								ets += ", ";
							ets += "EQ(AbEntryType, '" + FindMatching.Items[idx].Value + "')";
							cnt++;
						}
					}

					if (cnt == 0)
						return Search.LIKE("LeadStatus", 99999);   // nothing selected

					string entrySearchString = (cnt > 1) ? "OR(" + ets + ")" : ets;
					// Requires Session["loggedInUser"] to hold a User; this runs on every
					// Page_Load through the call there.
					string userID =  ((User)Session["loggedInUser"]).UserId.Value; 
					string leadSearchString = Search.GetLeadsSearchString(LeadConditions, userID);
					
					return (entrySearchString != "" && leadSearchString != "") ? 
						"AND(" + entrySearchString + ", " + leadSearchString + ")" : 
						entrySearchString + leadSearchString;
				case "CSCASE":
					for (idx = 0; idx < FindMatchingStatus1.Items.Count; idx++)
					{
						if (FindMatchingStatus1.Items[idx].Selected)
						{
							if (cnt > 0) 
								ets += ", ";
							ets += "EQ(Status, " + FindMatchingStatus1.Items[idx].Value + ")";
							cnt++;
						}
					}
					for (idx = 0; idx < FindMatchingStatus2.Items.Count; idx++)
					{
						if (FindMatchingStatus2.Items[idx].Selected)
						{
							if (cnt > 0) 
								ets += ", ";
							ets += "EQ(Status, " + FindMatchingStatus2.Items[idx].Value + ")";
							cnt++;
						}
					}

					if (cnt == 0)
						return Search.LIKE("LeadStatus", 99999);   // nothing selected
					return (cnt > 1) ? "OR(" + ets + ")" : ets;
			}
			return "";
		}

		/// <summary>
		/// Joins the rows with ", " and wraps them in AND when the selected condition value equals
		/// "True" in any letter case, otherwise in OR. One row is left unwrapped and no rows give
		/// "". For example, two rows with "True" give AND(row1, row2).
		/// </summary>
		private string ConstructFieldsSearchString()
		{
			string cumulString = "";
			int i=0;
			bool AND2OR = (SearchConditions.SelectedValue.ToUpper() == bool.TrueString.ToUpper());

			for (i=0; i < arrSearchRows.Count; i++)
			{
				if (i > 0)
					cumulString += ", ";
				ValueSet vs = (ValueSet)arrSearchRows[i];
				cumulString += ProcessSearchString(vs);
			}

			return ConditionWrap(AND2OR, cumulString, i);
											
		}

		/// <summary>
		/// A row with several values is wrapped by its own Conditions flag, so each row's values
		/// can combine differently from the rows themselves.
		/// </summary>
		private string ProcessSearchString(ValueSet vs)
		{
			string cumulSearchString = vs.IsTable 
									 ? ProcessTableValueSet(vs) 
									 : ProcessSimpleValueSet(vs);
		
			return ConditionWrapValueSet(vs, cumulSearchString, vs.Count);
		}

		/// <summary>
		/// Uses LIKE or NLIKE with a trailing % unless NoLike asks for exact EQ or NEQ. A "*" in
		/// the value becomes %, and fields whose code starts with "Phone" get a leading % instead
		/// of a trailing one. For example, City with "Bos*ton" gives LIKE(City, "Bos%ton%").
		/// </summary>
		private string ProcessSimpleValueSet(ValueSet vs)
		{
			string searchString = "";
			string retVal		= vs.IsEqual ? "LIKE" : "NLIKE";
			// NoLike set to true switches to exact EQ/NEQ with no trailing wildcard. Otherwise
			// LIKE/NLIKE is used with a trailing %.
			if(vs.NoLike)
				retVal = vs.IsEqual ? "EQ" : "NEQ";

			for (int i=0; i < vs.Count; i++)
			{
				if (i > 0)	searchString += ", ";			// multiple vals (like 2 phone numbers)  create an OR clause
								
				if( vs.IsDate )
				{
					searchString += RangeIt(vs, i);
				}
				else if( vs.FieldCode.ToLower().CompareTo("companyindividual") == 0 || vs.FieldCode.ToLower().CompareTo("contactkey") == 0 )
				{
					searchString +=  GetAbEntryKeys(vs, i, ((vs.FieldCode.ToLower().CompareTo("contactkey") == 0))? true : false);
				}
				else
				{
					string v	= ((ValuesRange)vs.Values[i]).NonQuotedFrom.ToString().Replace("*", "%");
					string pre	= "";
					string post	= "%";
					if(vs.NoLike)
					{
						post = "";
					}
					if(vs.FieldCode.StartsWith("Phone"))
					{
						post	= "";
						pre		= "%";
					}

					searchString += string.Format("{0}({1}, \"{2}\")", retVal, vs.FieldCode,pre+v+post);			// call search method EQ, LIKE, etc. as needed
				}
			}

			// Reached only when the row has no values; the field is then matched with the value
			// "%".
			if (searchString == "")
			{
                searchString += string.Format("{0}({1}, \"{2}\")", retVal, vs.FieldCode,"%");			// call search method EQ, LIKE, etc. as needed
			}
			return searchString;
		}

		/// <summary>
		/// Runs an address-book read for entries whose name starts with the typed value.
		/// Company/individual mode matches companies by CompanyName or individuals by LastName, and
		/// contact mode matches contacts by LastName. The matching keys are then chained as
		/// OR(OR(first, second), third) and so on.
		/// </summary>
		private string GetAbEntryKeys(ValueSet vs, int valueIndex, bool forContacts)
		{
			AbEntryAccess abAccess = m_maxAb.CreateAbEntryAccess(LoginString);
			string fieldId = ((ValuesRange)vs.Values[valueIndex]).NonQuotedFrom.ToString().Replace("*", "%") + "%";
			string conditionalString = "";

			if (!forContacts)
			{
				conditionalString  = Search.AND(Search.LIKE("CompanyName", fieldId), Search.EQ("AbEntryType", "Company"));
				conditionalString  = Search.OR(conditionalString, Search.AND(Search.LIKE("LastName", fieldId), Search.EQ("AbEntryType", "Individual")) );
			}
			else
			{
				conditionalString = Search.AND(Search.LIKE("LastName", fieldId), Search.EQ("AbEntryType", "Contact"));
			}
			AbEntryList abList  = abAccess.ReadList(conditionalString);

			string abKeys = "";
			int counter=0;
			foreach(AbEntry abEntry in abList)
			{
				string stringForKey = "";
				if (!forContacts)
					stringForKey = Search.KEY(abEntry.Key);
				else
					stringForKey = Search.EQ("ContactKey", abEntry.Key);
					
				if( counter > 0 )
				{
					abKeys = Search.OR(abKeys, stringForKey );
				}
				else
				{
					abKeys = stringForKey ;
				}
				counter++;
			}
			if( abKeys == "" )
			{

				abKeys += Search.EQ( new CSCase().Status.FieldName, "98789" );//fake string to search an impossible not null record, so that nothing will be returned

			}
			return abKeys;
        }

        /// <summary>
        /// Table fields are always compared exactly, with EQ or NEQ, one clause per value, and the
        /// clauses are joined with ", " for the caller's wrapper.
        /// </summary>
        private string ProcessTableValueSet(ValueSet vs)
        {
            string searchString = "";
            for (int i=0; i < vs.Count; i++)
            {
                if (i > 0)
                    searchString += ", ";			// multiple vals  (eq, range, etc.) create an OR clause
                searchString += EqualIt(vs, i);
            }
            return searchString ;
        }

        /// <summary>
        /// Both range ends are converted with MaxData.ParseStringToMxDate; their single quotes are
        /// turned into double quotes later by OkButton_Click.
        /// </summary>
        private string RangeIt(ValueSet vs, int valueIndex)
        {
            ValuesRange vr = (ValuesRange)vs.Values[valueIndex];
            return
                string.Format("{0}({1}, '{2}','{3}')", 
                "RANGE", vs.FieldCode, MaxData.ParseStringToMxDate(vr.NonQuotedFrom.ToString()),MaxData.ParseStringToMxDate(vr.NonQuotedTo.ToString()));
        }

		private string EqualIt(ValueSet vs, int valueIndex)
		{
			ValuesRange vr = (ValuesRange)vs.Values[valueIndex];	
            // Uses the range's To value, not its From value, as the compared value.
            return string.Format("{0}({1},\"{2}\")", vs.IsEqual ? "EQ" : "NEQ", vs.FieldCode, vr.NonQuotedTo.ToString());
		}

		private string ConditionWrapValueSet(ValueSet vs, string searchString, int count)
		{
			return ConditionWrap(vs.Conditions, searchString, count);
		}

		/// <summary>
		/// Wraps only when there are two or more clauses, because AND or OR around a single clause
		/// adds nothing; a count of 1 returns the string unchanged.
		/// </summary>
		private string ConditionWrap(bool condition, string searchString, int count)
		{
			if (count > 1)
			{
                return condition ? "AND(" + searchString + ")" : "OR(" + searchString + ")";
			}
			return searchString;
        }

        private void LastSearchButton_Click(object sender, System.EventArgs e)
        {
            LastSearch();
        }
		
		/// <summary>
		/// Separate keys per owner type keep an address-book search, a case search and an
		/// opportunity search from overwriting one another's saved rows.
		/// </summary>
		private string LAST_SEARCH()
		{
			if(OwnerType == "ABENTRY")
			{
				return "__lastABSearch__";
			}
			if(OwnerType == "CSCASE")
			{
				return "__lastCSSearch__";
			}
			if(OwnerType == "OPPORTUNITY")
			{
				return "__lastOppSearch__";
			}
			
			return "__lastABSearch__";//THIS SHOULD NEVER HAPPEN... BUT JUST IN CASE YOU ADD A NEW ENTRY TYPE AND SEARCH LIKE THIS AND FORGET TO ADD THIS SESSION KEY.
		}
		
		/// <summary>
		/// Paired with LAST_SEARCH, so rows and settings saved by OkButton_Click are always read
		/// back for the same owner type.
		/// </summary>
		private string LAST_SEARCH_SETTINGS()
        {
			if(OwnerType == "ABENTRY")
			{
				return "__lastABSearchSettings__";
			}
			if(OwnerType == "CSCASE")
			{
				return "__lastCSSearchSettings__";
			}
			if(OwnerType == "OPPORTUNITY")
			{
				return "__lastOppSearchSettings__";
			}
			return "__lastABSearchSettings__";//THIS SHOULD NEVER HAPPEN... BUT JUST IN CASE YOU ADD A NEW ENTRY TYPE AND SEARCH LIKE THIS AND FORGET TO ADD THIS SESSION KEY.
		}

        /// <summary>
        /// The button and list handlers are attached here, before base.OnInit, so they are in place
        /// before postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
			InitializeComponent();
			ActionAdd.Click += new System.EventHandler(this.ActionAdd_Click);
			ActionChange.Click += new System.EventHandler(this.ActionChange_Click);
			ActionRemove.Click += new System.EventHandler(this.ActionRemove_Click);
			ActionExpression.Click += new System.EventHandler(this.ActionExpression_Click);
			OkButton.Click += new System.EventHandler(this.OkButton_Click);
			SearchInputList.SelectedIndexChanged +=	new System.EventHandler(this.SelectedIndexChanged);
			LastSearchButton.Click += new System.EventHandler(this.LastSearchButton_Click);
            this.Unload += new System.EventHandler(this.Page_Unload);
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }

}
