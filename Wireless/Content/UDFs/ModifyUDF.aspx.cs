using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Globalization;
using System.Collections.Specialized;
using System.Web.UI.MobileControls;
using System.Web.Profile;
using RenvaZa;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput;

namespace Valraria.Wireless.Content.UDFs
{
	/// <summary>
	/// Displays the details for a UDF and allows the user to modify/delete the UDF.
	/// </summary>

	public
	class ModifyUDF : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
		protected string interfaceStringOk = "";
		protected string interfaceStringCancel = "";

        private const string INVALID_NUMERIC_UDF_ERR_MSG = "<font color=red>Input error: Invalid data for Numeric UDF.</font>";
        private const string INVALID_DATE_UDF_ERR_MSG = "<font color=red>Input error: Invalid date.</font>";
        private const string NO_UDF_DELETE_RIGHTS = "<font color=red>Error: You do not have rights to delete User-Defined Fields.</font>";

		#region private variables
		string CurrentAction = "-none-";
		
		private Encodable CurrentKey;
		private Encodable ParentKey;
		private Encodable NewCase;	// checks if category and/or product are required
		private UdfDefinition CurrentUdf;

		private UdfAccess udfAccess;
		private DetailFieldAccess dfAccess;
		private OptionAccess optAccess;
		private CSCaseAccess caseAccess;

		private DetailsOutputAssistant detOutput = null;

		private string LoginString;
		private RenvaZa.StrResourceMgr m_StrMgr;
		#endregion

		/// <summary>
		/// Applies the resource strings to the local variables used in this class.
		/// </summary>
		private 
		void SetInterfaceStrings()
		{
			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
			interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
			interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
			DataBind();
		}
		
		#region Page Load.
		
		/// <summary>
		/// Initializes this instance of the ModifyUDF class.
		/// It grabs and sets all contextual dependencies, links, and detailed navigation locations.
		/// It then calls ManageActions to handle the users request.
		/// If no error, it then calls DisplayUdfDetails to display the page.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>

		private void Page_Load(object sender, EventArgs e)
		{
			Trace.Write("Page_Load start...");

			// check if the user is still logged in. If not, redirect to the login page.
			SessionManagement.CheckAccess(this);
			SetInterfaceStrings();

			BackLinkManagement.SetSubst(this);

			AddressBookMaster master = SessionManagement.ABMaster(this);
			LoginString = SessionManagement.LoginString(this);
			Trace.Write("Master book obtained.");

			detOutput = new DetailsOutputAssistant(detailsPanel, m_StrMgr);
			Trace.Write("DetailsOutputAssistant done.");

			CurrentKey = new Encodable(this, "key");
			ParentKey = new Encodable(this, "parentKey");
			// Without a newCase query value the page behaves as editing an existing record, using
			// "false" as the default.
			if (Request.QueryString["newCase"]!=null)
				NewCase = new Encodable(this, "newCase");
			else
				NewCase = new Encodable(this, "newCase", false, "false");

			udfAccess = master.CreateUdfAccess(LoginString);
			dfAccess = master.CreateDetailFieldAccess(LoginString);
			optAccess = master.CreateOptionAccess(LoginString);
			caseAccess = master.CreateCSCaseAccess(LoginString);
			Trace.Write("Access created.");

			// Must run before the rights checks, because it sets isProductsOrCategories. It throws
			// if the key matches no field on the parent.
			this.GetCurrentUdf();			
			Trace.Write("The UDF has been found.");

			// General setup...
			if (isProductsOrCategories)
			{
				MxKey key = new MxKey(ParentKey.Value);
                if (NewCase.Value == "true")
                {
                    if (key.IsForObject("CSCase")
                        && !SessionManagement.CurrentUser(this).Rights.CustomerServiceInsert.Value)
                    {
                        UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_CSCASES_CREATE"));
                        return;
                    }
                }
                else
                {
                    if (key.IsForObject("CSCase")
                        && !SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value)
                    {
                        UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_CSCASES_MODIFY"));
                        return;
                    }
                }
			}
			else
			{
				if (!SessionManagement.CurrentUser(this).Rights.UdfModify.Value)
				{
					UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_UDF_MODIFY"));
					return;
				}
			}

			this.SetActions();
			Trace.Write("Actions set.");

			// Details are built only on the first request. On a postback only the title is
			// redrawn, so the user's pending selections are not overwritten.
			if (this.ManageActions() == false)
			{
				Trace.Write("Actions managed.");
				if (!IsPostBack)
					this.DisplayUdfDetails();
				else
					DisplayTitle();			
			}
		}


		/// <summary>
		/// Allows the user to delete the current UDF, back to the UDF list page
		/// </summary>

        private
        void SetActions()
        {
            // Delete is offered only when the user holds the delete right and the field already
            // has a value.
            if (detOutput == null) return;

            ActionItem[] actions = 
			{
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")), 
				new ActionItem(), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DEL"), "DELETE") 
			};

            // prevent deleting UDFs if users do not have access for deleting those UDFs
            if ( SessionManagement.CurrentUser(this).Rights.UdfDelete.Value && (CurrentUdf.Field != null)) detOutput.SetActions(actions);
        }

		/// <summary>
		/// Grabs the UDF for the key specified in the request.
		/// If not found, displays an error.
		/// </summary>

		private 
		void GetCurrentUdf()
		{
			UdfDefinitionList list = udfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);
			foreach (UdfDefinition def in list) 
			{
				if (def.Key == CurrentKey.Value) 
				{
					CurrentUdf = def;
					break;
				}
			}

			// do special handling for products and categories
			if (CurrentUdf == null)
			{
				list = dfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);
				foreach (UdfDefinition def in list) 
				{
					if (def.Key == CurrentKey.Value) 
					{
						CurrentUdf = def;
						break;
					}
				}
				isProductsOrCategories = true;
			}

			if (CurrentUdf == null)
				throw new Exception(m_StrMgr.GetString(-1, "MSG_UDF_CANNOT_FIND_BY_KEY"));
		}


		/// <summary>
		/// Looks for the controls associated with the each field type on
		/// the mobile content page.
		/// </summary>

		private 
		void GrabFields()
		{
			// Grab control objects
			singleSelectTable = (SelectionList)fieldsPanel.Content.FindControl("singleSelectTable");
			multiSelectTable = (SelectionList)fieldsPanel.Content.FindControl("multiSelectTable");
			alphaNumeric = (TextBox)fieldsPanel.Content.FindControl("alphaNumeric");
			lblYear = (Label)fieldsPanel.Content.FindControl("lblYear");
			lblMonth = (Label)fieldsPanel.Content.FindControl("lblMonth");
			lblDay = (Label)fieldsPanel.Content.FindControl("lblDay");
			ddlYear = (SelectionList)fieldsPanel.Content.FindControl("ddlYear");
			ddlMonth = (SelectionList)fieldsPanel.Content.FindControl("ddlMonth");
			ddlDay = (SelectionList)fieldsPanel.Content.FindControl("ddlDay");
		}

		private 
		void DisplayUdfDetails()
		{
			DisplayTitle();

			switch (CurrentUdf.DataType)
			{
				case UdfDefinition.dtTABLE:
					this.ShowAsTable();
					break;

				case UdfDefinition.dtDATE:
					this.ShowAsDate();
					break;

				case UdfDefinition.dtDOUBLE:
					this.ShowAsText(true);
					break;

				case UdfDefinition.dtSTRING:
					this.ShowAsText(false);
					break;
			}
		}


		/// <summary>
		/// Sets up the detail output
		/// </summary>

		private 
		void DisplayTitle()
		{
			this.GrabFields();
			Trace.Write("Fields grabbed.");
			string title;

			if (!CurrentUdf.Modifiable)
			{
				btnOk.Visible = false;
				btnCancel.Text = m_StrMgr.GetString(-1, "GEN_UDF_CLOSE");
			}

			title = CurrentUdf.FieldName;
			// check if new case creation - change message
			if (NewCase.Value == "true")
			{
				lblNote.Visible = true;
				lblNote.Text = string.Format(m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_FIELD_NOTE"), title);
				btnOk.Text = m_StrMgr.GetString(-1, "GEN_TXT_NEXT") + " >>";
			}

			// Fixed English names are swapped for localized captions; the comparison ignores case.
			if (title.ToUpper() == "CATEGORIES")
				title = m_StrMgr.GetString(-1, "FLD_CAL_CATEGORIES");
			if (title.ToUpper() == "PRODUCTS/SERVICES")
				title = m_StrMgr.GetString(-1, "FLD_CSCASES_PROD_SERV");

			// Product and category fields get a "select values for" title and no action menu, so
			// they cannot be deleted from this page.
			if (CurrentUdf.TypeId == UdfDefinition.tidPROD_UDF || CurrentUdf.TypeId == UdfDefinition.tidCATEGORY_UDF)
                // add "for" before FieldName
				detOutput.DisplayTitle(m_StrMgr.GetString(-1, "GEN_TXT_SELECT_VALUES_FOR") + " " + title);
			else
			{
				detOutput.DisplayActions();
				detOutput.DisplayTitle(CurrentUdf.FieldName);
			}
			detOutput.DisplayHorizontalRule();
			// Wraps up the detail output
			detOutput.DisplayEnd();
		}

		// sets page for Table type UDFs
		private 
		void ShowAsTable()
		{
			bool defaultSelected = false;
			hashUnavailableItems = new Hashtable();

			MxTable fieldValue = (MxTable)CurrentUdf.Field;
			OptionList list = null;

            if (CurrentUdf.TypeId == UdfDefinition.tidPROD_UDF)
			{
				list = this.GetProductItems(CurrentUdf);
			}
			else
			{
				list = SortUdfTableItems(CurrentUdf);
			}
			Trace.Write("UDF items retrieved.");

			SelectionList myList = new SelectionList();

			myList = (CurrentUdf.SingleSelect) ? singleSelectTable : multiSelectTable;

			myList.Visible = true;
			myList.Items.Clear();

			// Take item dependencies into consideration...
			// if the new case has a category/product already selected, automatically
			// filter the rest of the UDFs (category/product)
			Hashtable hshDependencies = null;
			StringCollection defaultItems = new StringCollection();
			bool bFirstItem = true;
			UdfDefinition iProdUdf = null;

			// For a category field, the options offered depend on the products chosen.
			// defaultItems collects every value that appears as a dependent of any product.
			if (CurrentUdf.TypeId == UdfDefinition.tidCATEGORY_UDF)
			{
				// Get the product UDF
				UdfDefinitionList Udfs = dfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);
				Trace.Write("Parent UDFs retrieved.");
				foreach (UdfDefinition udf in Udfs)
				{
                    if (udf.TypeId == UdfDefinition.tidPROD_UDF)
					{
						iProdUdf = udf;
					}
				}

				// Found the product UDF - extract item dependencies
				if (iProdUdf != null)
					hshDependencies = dfAccess.GetDependencies(iProdUdf.Key, CurrentUdf.Key);
				// extract only the default items
				if (hshDependencies != null)
				foreach (OptionList lstDeps in hshDependencies.Values)
				{
					foreach (Option opt in lstDeps)
					{
						if (defaultItems.Contains(opt.FieldValue) == false)
							defaultItems.Add(opt.FieldValue);
					}
				}
				Trace.Write("Dependencies retrieved.");
			}

			for (int i=0; i < list.Count; i++)
			{
                // Take item dependencies into consideration...
                // if the dependency list is not empty, show only the items that are dependent with the defaults
				// check if item is dependent
				if (hshDependencies != null)
				{
					bool itemExists = false;

					// take the currently selected product item, iterate thru the hashtable 
                    // to check if this item is a dependent from the selected product
					MxTable products = (MxTable)iProdUdf.Field;
					// During case creation the product chosen earlier is held in the session, not
					// on the record. If that session entry is absent, the "no product selected"
					// branch below applies.
					if (NewCase.Value == "true")
					{
						products = (MxTable)this.Session["__new_case_product"];
					}
					if ((products != null) && (products.Items.Count > 0))
					{
						// If there are multiple products selected, need to see if this product has any dependency
						foreach (Option opt in products.Items)
						{
							// Dependency keys are looked up as ints, so the product option value
							// must be a numeric string; a non-numeric value throws here.
							OptionList productDefaults = (OptionList)hshDependencies[Convert.ToInt32(opt.FieldValue)];
							if (productDefaults != null)
							{
								foreach (Option def in productDefaults)
								{
									if (string.Compare(def.FieldValue, list[i].FieldValue, true) == 0)
									{
										itemExists = true;
										break;
									}
								}
								if (itemExists) break;
							}
						}
						// If item is not included in item dependecy of any of the products, check if 
						// it is one of the default items
						if (itemExists == false)
						{
							// Once bFirstItem is false every item passes, but nothing in this loop
							// ever clears it. As the code stands, only dependents of the selected
							// products or default items are shown.
							if (defaultItems.Contains(list[i].FieldValue) || bFirstItem == false)
							{
								itemExists = true;
							}
						}
					}
					else
					{
						// Current case has no product selected - display only the available default items
						if (defaultItems.Contains(list[i].FieldValue) || bFirstItem == false)
							itemExists = true;
					}
					// If item applies to current situation, include it in the list
					if (itemExists == false) continue;
				}

				// set display value for the item
				string displayValue = list[i].DisplayValue;
				// A [*] prefix marks stored products that this user may not see. The save handler
				// re-appends them whatever the selection is.
				if ( hashUnavailableItems != null && hashUnavailableItems.ContainsKey(list[i].FieldValue) )
				{	
					displayValue = "[*]" + displayValue;
				}

				// fill the list
				MobileListItem item = new MobileListItem(displayValue, list[i].FieldValue);
				myList.Items.Add(item);
			}
			Trace.Write("List has been filled.");

			// if not a new case creation, show the items that are currently stored in the field as selected
			if (NewCase.Value != "true")
			{
				if (fieldValue != null)
				{
					foreach (MobileListItem item in myList.Items)
					{
						foreach (Option opt in fieldValue.Items)
						{
							if (item.Value == opt.FieldValue)
							{
								item.Selected = true;
								break;
							}
						}
					}
					Trace.Write("Items selected.");
				}
			}
			// Notify about changes for the items marked with [*] will be ignored
			if (hashUnavailableItems != null && hashUnavailableItems.Count > 0)
			{
				string notificationMessage = "";
				notificationMessage = "Changes for items marked with [*] will be ignored.";
				ProductItemsMessage.Visible = true;
				ProductItemsMessage.Text = notificationMessage;
			}
		}

        private OptionList GetProductItems(UdfDefinition CurrentUdf)
        {
            OptionList list = MaxData.SortUdfTableItems(CurrentUdf);
            Trace.Write("Items sorted.");

            User user = SessionManagement.CurrentUser(this);

            if (user.Rights.AllowModifyOtherUsersPrivateEntries.Value)
            {
                return list;
            }

            // Users without the right to modify others' private entries see only the products
            // whose setup owner is empty, themselves, or a group they belong to (object type 6).
            UdfSetupTable tbl = udfAccess.ReadCSCaseProductUdfSetup();
            Trace.Write("UdfSetupTable retrieved.");
            UdfSetupTableItemList item_list = tbl.Items;

            GroupList grpList = MaxData.GetGroupListForLoggedInUser(this, optAccess, LoginString);
            Hashtable grpHash = new Hashtable();
            foreach (Group gr in grpList)
            {
                grpHash.Add(gr.Key, true);
            }
            Trace.Write("GroupListForLoggedInUser retrieved.");

            OptionList result_list = new OptionList();

            string loginKey = user.Key;

            foreach (Option item in list)
            {
                foreach (UdfSetupTableItem setup_item in item_list)
                {
                    if (setup_item.CompareWithOption(item))
                    {
                        string owner = setup_item.Owner.Value;
   
                        if (owner.CompareTo(string.Empty) == 0 || owner.CompareTo(loginKey) == 0)
                        {
                            result_list.Add(item);
                            break;
                        }
                        else if (ObjectType.GetObjectType(owner) == ObjectType.Group)
                        {
                            if (grpHash.ContainsKey(owner))
                            {
                                result_list.Add(item);
                                break;
                            }
                        }
                    }
                }
            }
            Trace.Write("Items added.");

            // Products already stored on the field but hidden from this user are put back at the
            // front of the list and recorded in hashUnavailableItems. This lets them be shown with
            // a [*] mark and kept on save. hashUnavailableItems must be created before this method
            // is called.
            if (CurrentUdf.Field == null)
                return result_list;

            OptionList curr_list = ((MxTable)CurrentUdf.Field).Items;
            foreach (Option item in curr_list)
            {
                bool present = false;
                foreach (Option item2 in result_list)
                {
                    if (item.FieldValue == item2.FieldValue)
                    {
                        present = true;
                        break;
                    }
                }
                if (present == false)
                {
                    // Guarding the Add keeps a duplicate stored value from throwing on the
                    // Hashtable's unique-key rule.
                    if (hashUnavailableItems.ContainsKey(item.FieldValue) == false)
                    {
                        hashUnavailableItems.Add(item.FieldValue, item);
                    }
                    result_list.Insert(0, item);
                }
            }
            Trace.Write("Selections set.");

            return result_list;
        }


        /// <summary>
        /// Display as a calander date.
        /// </summary>

		private 
		void ShowAsDate()
		{
            string[] monthName = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames;

			if (!CurrentUdf.AnnuallyRecurringNoYear)
			{
				lblYear.Visible = true;
				lblYear.Text = m_StrMgr.GetString(-1, "GEN_UDF_YEAR");
				ddlYear.Visible = true;
			}

			lblMonth.Visible = true;
			lblMonth.Text = m_StrMgr.GetString(-1, "GEN_UDF_MONTH");
			ddlMonth.Visible = true;

			lblDay.Visible = true;
			lblDay.Text = m_StrMgr.GetString(-1, "GEN_UDF_DAY");
			ddlDay.Visible = true;

			ddlYear.SelectType = ListSelectType.DropDown;
			ddlMonth.SelectType = ListSelectType.DropDown;
			ddlDay.SelectType = ListSelectType.DropDown;

			// Offers the ten years before the current one through the nine after it; for example,
			// in 2024 that is 2014..2033. A stored year outside this range is left unselected.
			for (int i=DateTime.Now.Year - 10;i < DateTime.Now.Year + 10;i++)
				ddlYear.Items.Add(new MobileListItem(i.ToString(), i.ToString()));

			for (int i=1;i < 13;i++)
				ddlMonth.Items.Add(new MobileListItem(monthName[i-1], i.ToString()));

			// Days 1..31 are offered for every month; impossible dates such as 31 February are
			// rejected only on save.
			for (int i=1;i < 32;i++)
				ddlDay.Items.Add(new MobileListItem(i.ToString("00"), i.ToString()));
				
			if (CurrentUdf.Field != null)
			{
				MxDateTime date = (MxDateTime)CurrentUdf.Field;
				// The stored DateValue must parse with DateTime.Parse. A year-less "MM-dd" value
				// parses against the current year, so a stored 02-29 fails in non-leap years.
				DateTime dt = DateTime.Parse(date.DateValue);

				if (!CurrentUdf.AnnuallyRecurringNoYear)
				{
					SelectDropdown(ddlYear, dt.Year);
				}

				SelectDropdown(ddlMonth, dt.Month);
				SelectDropdown(ddlDay, dt.Day);
			}
			else
			{
				DateTime dt = DateTime.Now;

				if (!CurrentUdf.AnnuallyRecurringNoYear)
				{
					SelectDropdown(ddlYear, dt.Year);
				}

				SelectDropdown(ddlMonth, dt.Month);
				SelectDropdown(ddlDay, dt.Day);
			}
		}
		
		
		/// <summary>
		/// Show a string or numeric type.
		/// </summary>
		/// <param name="IsNumeric">Indicates whether its numeric or not. If not, its a string.</param>

		private 
		void ShowAsText(bool IsNumeric)
		{
			alphaNumeric.Visible = true;
			alphaNumeric.MaxLength = CurrentUdf.MaximumCharacters;

			if (CurrentUdf.Field != null)
			{
				alphaNumeric.Text = CurrentUdf.Field.ToString();
			}
		}


		private 
		void SelectDropdown(SelectionList ddl, int iValue)
		{
			foreach (MobileListItem item in ddl.Items)
			{
				if (item.Value == iValue.ToString())
				{
					item.Selected=true;
					break;
				}
			}
		}

		/// <summary>
		/// It will sort the Option items by SortIndex
		/// </summary>
		/// <param name="udfDef"></param>
		/// <returns></returns>
		private OptionList SortUdfTableItems(UdfDefinition udfDef)
		{
			if (udfDef == null)
				return null;

			OptionList sorted = new OptionList();
			ArrayList sortedList = new ArrayList(udfDef.Items);
			sortedList.Sort(new RenvaZa.Comparers.UDFItemComparerBySortIndex());

			for (int i = 0; i < sortedList.Count; i++)
			{
				sorted.Add((Option)sortedList[i]);
			}
			return sorted;
		}

		#endregion


		/// <summary>
		/// Displays the delete page.
		/// </summary>
		/// <returns>True if an action is managed (and redirected to a delete page), otherwise false.</returns>

		private
        bool ManageActions()
        {
            // The assignment inside the condition stores the action for the switch below.
            // Returning true tells Page_Load that the request was handled and rendering must be
            // skipped.
            if ((CurrentAction = detOutput.GetAction(this)) == "-none-")
                return false;

            switch (CurrentAction)
            {
                case "DELETE":
                    BackLinkManagement.Clear(this, "blUDFsDeletePage");
                    RedirectToMobilePage(UrlManagement.UDFsDeleteUrl(CurrentKey, ParentKey));
                    break;
            }//end switch (CurrentAction)
            return true;
		}


		/// <summary>
		/// Checks to see if a slavetem exists in the hashtable in relation to the corresponding masters.
		/// </summary>
		/// <param name="Dependencies">The hashtable containing the associated dependencies</param>
		/// <param name="MasterUdf">The master UDF</param>
		/// <param name="SlaveItem">The slave item</param>
		/// <returns></returns>

		private 
		bool CheckDependencies(Hashtable Dependencies, UdfDefinition MasterUdf, Option SlaveItem)
		{
			bool NoDeps = (0 == Dependencies.Count);

			foreach (object o in Dependencies.Keys) 
			{
				int masterValue = int.Parse(o.ToString());
				OptionList slaveItems = (OptionList)Dependencies[o];
				foreach (Option s in slaveItems) 
				{
					if (s.FieldValue == SlaveItem.FieldValue) 
					{
						NoDeps = false;
						MxTable mt = (MxTable)MasterUdf.Field;						
						if (mt != null) 
						{
							foreach (Option m in mt.Items) 
							{
								if (m.FieldValue == masterValue.ToString()) 
								{
									NoDeps = true;
									return NoDeps;
								}
							}
						}
					}
				}
			}
			return NoDeps;
		}


		/// <summary>
		/// This function will clean up the Category selection to remove any item(s) that
		/// are not dependent with the item(s) selected/
		/// </summary>

		private
		string DoCategoriesCleanup()
		{
			// Get the category UDF and their items
			UdfDefinitionList Udfs = dfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);
			UdfDefinition iProdUdf = null;

			foreach (UdfDefinition udf in Udfs)
			{
                if (udf.TypeId == UdfDefinition.tidCATEGORY_UDF)
				{
					iProdUdf = udf;
				}
			}

			Hashtable hshDependencies = null;
			// The dependency table is read before the field null check. If no category field
			// exists, there is nothing to clean up.
			if (iProdUdf == null)
				return string.Empty;
			hshDependencies = udfAccess.GetDependencies(CurrentUdf.Key, iProdUdf.Key);

			if (iProdUdf.Field == null || CurrentUdf.Field == null)
			{
				return string.Empty;
			}
			// Get the item list
			OptionList lstUnOrdered = ((MxTable)iProdUdf.Field).Items;
			OptionList lstOrdered = ((MxTable)CurrentUdf.Field).Items;
			// instantiate the new list
			ArrayList lstTempOrder = new ArrayList();
			// iterate thru the category item list
			foreach (Option item in lstUnOrdered)
			{
				// check if the current item is dependent to any product
				if (IsDependentToOthers(hshDependencies, lstOrdered, item) == false)
				{
					// if the selection is not dependent to any, add to the temp list first
					lstTempOrder.Add(item);
				}
			}
			// reorder the item list - only if something has changed
			if (lstTempOrder.Count != lstUnOrdered.Count)
			{
				((MxTable)iProdUdf.Field).Items.Clear();
				foreach (Option item in lstTempOrder)
					((MxTable)iProdUdf.Field).Items.Add(item);
				udfAccess.Update(iProdUdf.Field, ParentKey.Value);
			}
			return ((MxTable)iProdUdf.Field).ToString();
		}

		// returns true if the itemBaseOn - dependent items are marked for removal, 
		// returns false if items will remain unmarked
		private
		bool IsDependentToOthers(Hashtable deps, OptionList prodList, Option Item)
		{
			bool bRetVal = false;

			foreach (object o in deps.Keys) 
			{
				int masterValue = Convert.ToInt32(o.ToString());
				bool itemExists = false;
				foreach (Option p in prodList) 
				{
					if (p.FieldValue == masterValue.ToString()) 
					{
						itemExists = true;
						foreach (Option s in (OptionList)deps[masterValue]) 
						{
							if (s.FieldValue == Item.FieldValue) 
							{
								return false;
							}
						}
						break;
					}
				}
				
				if (itemExists)
					continue;
				else
				{
					if (bRetVal == false)
					{
						foreach (Option d in (OptionList)deps[masterValue]) 
						{
							if (d.FieldValue == Item.FieldValue) 
							{
								bRetVal = true;
							}
						}
					}
				}
			}

			return bRetVal;
		}
		#region " Web Form Designer Generated Code "

		//This call is required by the Web Form Designer.
		override protected 
		void OnInit(EventArgs e)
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
		private 
		void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Mobile Controls
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.Label lblNote;

		protected System.Web.UI.MobileControls.Label pageTitle;
		protected System.Web.UI.MobileControls.DeviceSpecific Devicespecific2;
		protected System.Web.UI.MobileControls.Panel detailsPanel;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel fieldsPanel;

		// The category/product change alert is a separate label control.
		// This in order to overcome some devices replacing the <BR> news line characters to
		// blank (mostly HTML 3.2 devices/micro browsers)
		protected System.Web.UI.MobileControls.Label ProductItemsMessage;

		protected System.Web.UI.MobileControls.Command btnOk;
		protected System.Web.UI.MobileControls.Command btnCancel;
		protected System.Web.UI.MobileControls.Label errorLabel;
		protected System.Web.UI.MobileControls.Form Form1;
		protected System.Web.UI.MobileControls.Image mainLink;
		protected System.Web.UI.MobileControls.Image backLink;
		protected System.Web.UI.MobileControls.SelectionList singleSelectTable;
		protected System.Web.UI.MobileControls.SelectionList multiSelectTable;
		protected System.Web.UI.MobileControls.TextBox alphaNumeric;
		protected System.Web.UI.MobileControls.Label lblYear;
		protected System.Web.UI.MobileControls.Label lblMonth;
		protected System.Web.UI.MobileControls.Label lblDay;
		protected System.Web.UI.MobileControls.SelectionList ddlYear;
		protected System.Web.UI.MobileControls.SelectionList ddlMonth;
		protected System.Web.UI.MobileControls.SelectionList ddlDay;
		#endregion

        private Hashtable hashUnavailableItems = null;
		private bool isProductsOrCategories = false;

		#region Cached Variables
		new protected System.Web.Profile.DefaultProfile Profile
		{
			get {
				return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}

		protected ASP.global_asax ApplicationInstance 
		{
			get { 
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}
		#endregion

		/// <summary>
		/// Handles Ok click event by doing the following.
		/// While also grabbing the appropriate UDF and its type.
		/// 1) Retrieve the appropriate data (user input) according to the type.
		/// 2) Update the UDF.
		/// 3) Redirect to the list page.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>

		protected 
		void btnOk_OnClick(object sender, EventArgs e)
		{
			bool doDelete = false;
			SessionManagement.CheckAccess(this);
			BackLinkManagement.SetSubst(this);

			AddressBookMaster master = SessionManagement.ABMaster(this);
			string loginString = SessionManagement.LoginString(this);
            udfAccess = master.CreateUdfAccess(loginString);

			CurrentKey = new Encodable(this, "key");
			ParentKey = new Encodable(this, "parentKey");

			GetCurrentUdf();
			GrabFields();

			bool isNewField = false;
			if (CurrentUdf.Field == null)
			{
				isNewField = true;
				CurrentUdf.NewEmptyField(true);
			}

			switch (CurrentUdf.DataType)
			{
				case UdfDefinition.dtTABLE:
					SelectionList myList;
					myList = (CurrentUdf.SingleSelect) ? singleSelectTable : multiSelectTable;

					// The stuff in GetProductItems runs before the selection
					// update loop to allow removal of 'hashUnavailableItems' items attribute prefixes
					// each time they are re-selected

					if (CurrentUdf.TypeId == UdfDefinition.tidPROD_UDF)
					{
						hashUnavailableItems = new Hashtable();
						OptionList unableChangeOptionlist = GetProductItems(CurrentUdf);
					}

					// Clears the existing list
					((MxTable)CurrentUdf.Field).Items.Clear();
					
                    // then, the loops finds selected items and adds.
					for (int i=0; i < CurrentUdf.Items.Count; i++)
					{
						Option opt = CurrentUdf.Items[i];
						foreach (MobileListItem item in myList.Items)
						{
							if (item.Selected)	// If mobile list item is selected, do the following
							{
								    // This loop checks MobileListItem items against the Options found in CurrentUdf
								    if (opt.FieldValue == item.Value)
							{	// If the values match then do the following
									// prods/cats that have been selected
									// must not have the ignored items attributes in their display name
									if (hashUnavailableItems != null && hashUnavailableItems.ContainsKey(opt.FieldValue))
                    {
										hashUnavailableItems.Remove(opt.FieldValue);
									}
									((MxTable)CurrentUdf.Field).Items.Add(opt);
								}
							}
							
						}
					}

					// Options with attributes go to the bottom of the list
					if ( hashUnavailableItems != null && hashUnavailableItems.Count > 0 )
					{
						//  For each item from hashUnavailableItems which was defined in GetProductItems()
						//  we will add item to the CurrentUdf.Field.Items
						foreach (Option opt in hashUnavailableItems.Values)
						{
							((MxTable)CurrentUdf.Field).Items.Add(opt);
						}
					}
					break;
				case UdfDefinition.dtSTRING:
					// An empty text or number box means delete the value, and that needs the
					// delete right.
					if (alphaNumeric.Text.Length==0)
					{
						doDelete=true;
						break;
					}
					else
					{
						MxString fieldValue3;
						fieldValue3 = (MxString)CurrentUdf.Field;
						fieldValue3.Value = alphaNumeric.Text;
					}
					break;
				case UdfDefinition.dtDOUBLE:
					if (alphaNumeric.Text.Length==0)
					{
						doDelete=true;
						break;
					}
					else
					{
						MxDouble fieldValue2;
						fieldValue2 = (MxDouble)CurrentUdf.Field;

						try
						{
							fieldValue2.Value = Convert.ToDouble(alphaNumeric.Text);
						}
						catch
						{
							Response.Write(m_StrMgr.GetString(-1, "MSG_INVALID_NUMERIC_UDF_ERR_MSG"));
							return;
						}
					}
					break;
				case UdfDefinition.dtDATE:
					// For year-less fields the current year only serves to validate the date; it
					// is not stored, so 02-29 is rejected in non-leap years.
					int year = DateTime.Today.Year;

					if (!CurrentUdf.AnnuallyRecurringNoYear)
						year = Convert.ToInt32(ddlYear.Selection.Value);

					int month = Convert.ToInt32(ddlMonth.Selection.Value);
					int day = Convert.ToInt32(ddlDay.Selection.Value);

					DateTime date;
					try
					{
						date = new DateTime(year, month, day);
					}
					catch
					{
						Response.Write(m_StrMgr.GetString(-1, "MSG_INVALID_DATE_UDF_ERR_MSG"));
						return;
					}

					MxDateTime fieldValue1;
					fieldValue1 = (MxDateTime)CurrentUdf.Field;

					if (!CurrentUdf.AnnuallyRecurringNoYear)
					{
						fieldValue1.DateValue = year.ToString("0000") + "-" + month.ToString("00") + "-" + day.ToString("00");
					}
					else
					{
						fieldValue1.DateValue = month.ToString("00") + "-" + day.ToString("00");
					}
					break;
			}

			if (doDelete)
			{
                // if user has no rights to delete user-defined fields, don't delete the selected fields
				if ( ! SessionManagement.CurrentUser(this).Rights.UdfDelete.Value )
				{
					Response.Write(m_StrMgr.GetString(-1, "MSG_NO_UDF_DELETE_RIGHTS"));
					DisplayUdfDetails();
				}
				else
				{
					try
					{
						udfAccess.Delete(CurrentUdf.Field, ParentKey.Value);
					}
					catch
					{
						DisplayUdfDetails();
						return;
					}
					BackLinkManagement.ClearSubst(this);
					RedirectToMobilePage(UrlManagement.UDFsListUrl(ParentKey.Encoded));
				}
			}
			else
			{
				// The field did not exist yet: check mandatory fields, then insert it
				if (isNewField == true && NewCase.Value != "true")
				{
					if (CSCaseMandatoryFieldEmpty())
					{
						return;
					}
					else
					{
						udfAccess.Insert(CurrentUdf.Field, ParentKey.Value);
					}
				}
				else if (NewCase.Value == "true")
				{
					// NewCase values for categories and products are saved in the session
					// to be read when actual case is inserted

					// Check first if there are available values selected
                    if (CurrentUdf.Field.ToString() != "")	// there are selected items
					{
                        if (CurrentUdf.TypeId == UdfDefinition.tidPROD_UDF)
						{
							Session["__new_case_product"] = CurrentUdf.Field;
						}
                        else if (CurrentUdf.TypeId == UdfDefinition.tidCATEGORY_UDF)
						{
							Session["__new_case_category"] = CurrentUdf.Field;
						}
					}
					else
					{
						if (CurrentUdf.FieldName.ToUpper() == "PRODUCTS/SERVICES")
						{
							errorLabel.Visible = true;
							errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_PRODUCT_ERROR");
							return;
						}
							// check mandatory category
						else if (CurrentUdf.FieldName.ToUpper() == "CATEGORIES")
						{
							errorLabel.Visible = true;
							errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_CATEGORY_ERROR");
							return;
						}
					}
				}
				else
				{
					if (CSCaseMandatoryFieldEmpty())
					{
						return;
					}
					udfAccess.Update(CurrentUdf.Field, ParentKey.Value);
				}

				BackLinkManagement.ClearSubst(this);

				// if product was changed, suppress hinder categories
				if (CurrentUdf.TypeId == UdfDefinition.tidPROD_UDF)
				{
					DoCategoriesCleanup();
				}
				// Handle products/categories differently
				if (isProductsOrCategories)
				{
					if (NewCase.Value == "true")
					{
						// If product has been modified, check if Category field is required,
						// and if so, go to the Category field
						UdfDefinitionList desktopUdfs = dfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);
						UdfDefinition categoriesUdf = UdfManager.GetUdfDefByID(desktopUdfs, UdfDefinition.tidCATEGORY_UDF);

						CSCase newCase = new CSCase();
						caseAccess.RefreshMandatoryFieldProperty(newCase);
						// During case creation a mandatory category follows the product step;
						// otherwise the flow returns to the new-case page using keys saved in the
						// session.
						if (CurrentUdf.TypeId == UdfDefinition.tidPROD_UDF &&
							newCase.Category.Mandatory == true)
						{
							string encodedKey = Server.UrlEncode(categoriesUdf.Key);
							RedirectToMobilePage(UrlManagement.EditProductsUrl(encodedKey, ParentKey.Value, true));
						}

						// redirect to CSCases - New
						else
						{
							// Assumes the case-creation flow stored the parent key in the session;
							// if it is missing, this line throws.
							string strParentKey = this.Session["__new_case_parent_key"].ToString();

							if (this.Session["__new_case_contact_key"] != null)
							{
								string strContactKey = this.Session["__new_case_contact_key"].ToString();
								RedirectToMobilePage(UrlManagement.CSCaseAddUrl(new Encodable(this, "parentkey", true, strParentKey)
									, new Encodable(this, "contactkey", true, strContactKey)));
							}
							else
							{
								RedirectToMobilePage(UrlManagement.CSCaseAddUrl(new Encodable(this, "parentkey", true, strParentKey)));
							}
						}
					}
					else
					{
						MxKey key2 = new MxKey(ParentKey.Value);
						if (key2.IsForObject("Appointment"))
						{
							RedirectToMobilePage(UrlManagement.AppointmentDetailsUrl(ParentKey.Encoded));
						}
						else if (key2.IsForObject("CSCase"))
						{
							RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(ParentKey));
						}
					}
				}
				else
				{
					RedirectToMobilePage(UrlManagement.UDFsListUrl(ParentKey.Encoded));
				}
			}
		}

		/// <summary>
		/// Returns true after showing an error when the parent is a service case whose product or
		/// category is mandatory and the field being saved is that one and is empty. The field name
		/// is compared case-insensitively against "PRODUCTS/SERVICES" and "CATEGORIES", so a
		/// renamed field skips this check.
		/// </summary>
		private bool CSCaseMandatoryFieldEmpty()
		{
			// Checks mandatory items for CSCases for UDF entry
			if (ParentKey != null)
			{
				MxKey key = new MxKey(ParentKey.Value);
				if (key.IsForObject("CSCase"))
				{
					// Reget the case
					CSCase c = MaxData.getCSCaseByKey(caseAccess, ParentKey.Value);
					if (c == null) c = new CSCase();

					caseAccess.RefreshMandatoryFieldProperty(c);
					Boolean bProduct = c.Product.Mandatory;
					Boolean bCategory = c.Category.Mandatory;

					// Check if currently selected item is the product/category (and is mandatory) and empty
					// If so, prompt user and bail out wiht empty save
					if (bProduct == true && CurrentUdf.FieldName.ToUpper() == "PRODUCTS/SERVICES"
						&& CurrentUdf.Field.ToString() == "")
					{
						errorLabel.Visible = true;
						errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_PRODUCT_ERROR");
						return true;
					}
					if (bCategory == true && CurrentUdf.FieldName.ToUpper() == "CATEGORIES"
						&& CurrentUdf.Field.ToString() == "")
					{
						errorLabel.Visible = true;
						errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_CATEGORY_ERROR");
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Redirects user to list page
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>

		protected 
		void btnCancel_OnClick(object sender, EventArgs e)
		{
			BackLinkManagement.ClearSubst(this);

			// isProductsOrCategories is set only by GetCurrentUdf, which this handler never calls,
			// and NewCase is also unset here. As written, cancel always goes to the field list.
			if (isProductsOrCategories)
			{
				if (NewCase.Value == "true")
				{
					if (this.Session["__current_case_key"] != null)
					{
						string sCurrentCaseKey = this.Session["__current_case_key"].ToString();
						this.Session.Remove("__current_case_key");

						RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(new Encodable(this, "parentkey", false, sCurrentCaseKey)));
					}
					else if (this.Session["__current_abentry_key"] != null)
					{
						string sCurrentAbEntryKey = this.Session["__current_abentry_key"].ToString();
						this.Session.Remove("__current_abentry_key");

						RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(sCurrentAbEntryKey));
					}
				}
				else
				{
					MxKey key = new MxKey(ParentKey.Value);
					if (key.IsForObject("Appointment"))
					{
						RedirectToMobilePage(UrlManagement.AppointmentDetailsUrl(ParentKey.Encoded));
					}
					else if (key.IsForObject("CSCase"))
					{
						RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(ParentKey));
					}
				}
			}
			else
			{
				RedirectToMobilePage(UrlManagement.UDFsListUrl(ParentKey.Encoded));
			}
		}
	}
}
