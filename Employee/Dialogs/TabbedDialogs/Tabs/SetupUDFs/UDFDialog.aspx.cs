/*
 * Drives a dialog page that creates or edits a user-defined field setup (folder, alphanumeric,
 * numeric, date or table field), or one item of a table field, for a module chosen by query
 * string. Every request first rebuilds the target object from the query string (ReadQueryString,
 * SetCurrentType, SetNewUdfSetup) and works out the user's rights. Only the first request fills
 * the controls from that object, and it must do so in a fixed order because the display step
 * indexes check-box lists built earlier. The save button runs ValidateInput, SaveData and
 * WriteData in turn, stops at the first failure and shows ErrorMessage. The session carries the
 * string resource manager, a cached user list, the module code and the setup a new record is
 * sorted against.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Profile;
using RenvaZa;
using Valraria.Data;
using Valraria.Web;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.SetupUDFs
{
	/// <summary>
	/// The private fields below are rebuilt on every request by Page_Load. Only control values,
	/// kept by ASP.NET view state, carry over to the save postback.
	/// </summary>
	public class UDFDialog : MaxData, IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Label HeaderTitleLabel;
		protected Valraria.Web.UI.ImageLinkButton imgLinkSave;
		protected Valraria.Web.UI.ImageLinkButton imgLinkCancel;
		protected System.Web.UI.WebControls.Label FieldPropertiesGroupHeaderLabel;
		protected System.Web.UI.WebControls.Label FolderNameLabel;
		protected System.Web.UI.WebControls.TextBox FolderName;
        protected System.Web.UI.WebControls.TableRow FolderNameRow;
		protected System.Web.UI.WebControls.Label NameLabel;
		protected System.Web.UI.WebControls.TextBox Name;
		protected System.Web.UI.WebControls.Label AbTypesLabel;
		protected System.Web.UI.WebControls.CheckBoxList AbTypesChecks;
        protected System.Web.UI.WebControls.TableRow AbTypesRow;
		protected System.Web.UI.WebControls.Table FieldPropertiesTable;
		protected System.Web.UI.WebControls.Label AttributesLabel;
		protected System.Web.UI.WebControls.TableFooterRow AttributeRow;
		protected System.Web.UI.WebControls.CheckBoxList AttributesCheckBoxList;
		protected System.Web.UI.WebControls.Label NumberOfDecimalPlacesLabel;
		protected System.Web.UI.WebControls.TableCell TableCell1;
		protected System.Web.UI.WebControls.TextBox NumberOfDecimalPlacesText;
		protected System.Web.UI.WebControls.TableCell TableCell2;
		protected System.Web.UI.WebControls.TableRow NumberOfDecimalPlacesRow;
		protected System.Web.UI.WebControls.Label MaximumFieldLengthRowLabel;
		protected System.Web.UI.WebControls.TableCell TableCell3;
		protected System.Web.UI.WebControls.TextBox MaximumFieldLengthRowText;
		protected System.Web.UI.WebControls.TableCell TableCell4;
		protected System.Web.UI.WebControls.TableRow MaximumFieldLengthRow;
		protected System.Web.UI.WebControls.Table AttributesTable;
		protected System.Web.UI.WebControls.Label AccessRightsLabel;
		protected System.Web.UI.WebControls.Label FullAccessLabel;
		protected System.Web.UI.WebControls.DropDownList FullAccessList;
		protected System.Web.UI.WebControls.Label ReadAccessLabel;
		protected System.Web.UI.WebControls.DropDownList ReadAccessList;
		protected System.Web.UI.WebControls.Table AccessRightsTable;
		protected System.Web.UI.WebControls.Label CreationDetailsLabel;
		protected System.Web.UI.WebControls.Label CreatorLabel;
		protected System.Web.UI.WebControls.DropDownList CreatorList;
		protected System.Web.UI.WebControls.Label RequestedByLabel;
		protected System.Web.UI.WebControls.DropDownList RequestedByList;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.TextBox DescriptionText;
        protected System.Web.UI.WebControls.TableRow DescriptionRow;
		protected System.Web.UI.WebControls.Table CreationDetailsTable;
		protected System.Web.UI.HtmlControls.HtmlForm UdfDialogForm;

		/// <summary>
		/// Copied from the current user's setup-modify and setup-insert rights in Page_Load.
		/// IsEnabled picks one of them according to Mode.
		/// </summary>
		private bool IsModifiable = false;
		private bool IsInsertable = false;
		/// <summary>
		/// Set by CheckFullAccess. Together with IsEnabled it decides whether the save button is
		/// enabled and whether SaveChanges does anything.
		/// </summary>
		private bool HasFullAccess;

		private StrResourceMgr m_StrResMgr = null;

		/// <summary>
		/// Created anew in each Page_Load. The read and write helpers below use them and assume
		/// they already exist.
		/// </summary>
		private UdfAccess udfAccess;
		private OptionAccess optAccess;
		private UserAccess userAccess;

		/// <summary>
		/// CurrentUdfSetup is the setup being edited or created. In table-item mode it refers to
		/// the parent table (CurrentTableUdf), and CurrentTableItem holds the item itself.
		/// CurrentFolder is the folder a new setup is filed under.
		/// </summary>
		private UdfSetupFolder CurrentFolder;
		private UdfSetupFor CurrentUdfSetupFor;
		private UdfSetup CurrentUdfSetup;
		private UdfSetupTable CurrentTableUdf;
		private UdfSetupTableItem CurrentTableItem;

        private enum DialogMode { New, Edit };
		/// <summary>
		/// Starts as New and is set by ReadQueryString before anything reads it.
		/// </summary>
		private DialogMode Mode = DialogMode.New;

		/// <summary>
		/// Holds a setup class name that is compared against the UdfType constants.
		/// m_CurTypeDispName is set only from the "ut" code, so it stays null in Edit mode and in
		/// the master and table paths.
		/// </summary>
		private string CurrentType = null;
		private string m_CurTypeDispName = null;

		/// <summary>
		/// Each constant equals the name of a setup class, so a value from GetType().Name or
		/// typeof(...).Name compares equal to it with a plain string Equals.
		/// </summary>
		static private class UdfType
		{
			public const string Alphanumeric = "UdfSetupAlphanumeric";
			public const string Numeric = "UdfSetupNumeric";
			public const string Date = "UdfSetupDate";
			public const string Table = "UdfSetupTable";
			public const string Folder = "UdfSetupFolder";
			public const string TableItem = "UdfSetupTableItem";
		}

		/// <summary>
		/// Edit mode needs the modify right and New mode needs the insert right. Most input
		/// controls and the save button follow this value.
		/// </summary>
		private bool IsEnabled
		{
			get
			{
				if(Mode == DialogMode.Edit)
				{
					return IsModifiable;
				}
				else
				{
					return IsInsertable;
				}
			}
		}

        /// <summary>
        /// Runs on every load, postbacks included. On the first load DisplayTitleText then replaces
        /// the header text set here.
        /// </summary>
        private void SetInterfaceStrings()
        {
            this.HeaderTitleLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_ADD_ALPHANUM_FLD");
            this.FieldPropertiesGroupHeaderLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_FLD_PROP");

            this.FolderNameLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_FOLDER_NAME");

            this.imgLinkSave.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_DIALOG_SAVE");
            this.imgLinkCancel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_DIALOG_CANCEL");
            this.NameLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_NAME");
            this.AbTypesLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_FLD_ADDED_TO");

            this.AttributesLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_ARRIBUTES");
            this.NumberOfDecimalPlacesLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_NUMBER_DECIMAL_PLACES");
            this.MaximumFieldLengthRowLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_MAX_FLD_LEN");

            this.AccessRightsLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_ACCESS_RIGHTS");
            this.FullAccessLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_FULL_ACCESS");
            this.ReadAccessLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_READ_ACCESS");

            this.CreationDetailsLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_CREATION_DETAILS");
            this.CreatorLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_CREATOR");
            this.RequestedByLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_REQUESTED_BY");

            this.DescriptionLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_DESCRIPTION");
        }

        protected override void OnInit(EventArgs e)
		{
			// Every later step, including the exceptions thrown from SetCurrentType, builds its
			// messages through this session-held resource manager.
			m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];
            base.OnInit(e);
            OpenDB();
        }

		/// <summary>
		/// Reset on each load. SetNewUdfSetup sets it when the new setup is a copy, and
		/// DisplayUdfProperties then shows the current user as creator.
		/// </summary>
		private bool clone = false;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			clone = false;

            SetInterfaceStrings();

			udfAccess = Master.CreateUdfAccess(LoginString);
			userAccess = Master.CreateUserAccess(LoginString);
			optAccess = CreateOptionAccess();

			// Restores the cached sorted user list from the session into the option accessor, then
			// stores the list back so later requests reuse it.
			optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();
			IsModifiable = CurrentUser.Rights.SetupUdfModify.Value;
			IsInsertable = CurrentUser.Rights.SetupUdfInsert.Value;

			// Lets the Enter key in the form post back through the save button.
			this.UdfDialogForm.DefaultButton = this.imgLinkSave.ClientID;

			// Must run before CheckFullAccess, which reads CurrentUdfSetup.Owner. It also runs on
			// postbacks, so SaveChanges works on a freshly read or freshly built object.
			ReadQueryString();
			CheckFullAccess();
			// The order matters. SetListItems and ListAttributes create the check-box items that
			// DisplayUdfProperties indexes. PrepareDropdownLists binds the lists before
			// DisplayUdfProperties selects stored values in them.
			if(!IsPostBack)
			{
				SetListItems();
				DisplayTitleText();
				ListAttributes();
				DisplayAuxAttribute();
				PrepareDropdownLists();
				DisplayUdfProperties();

				imgLinkSave.Enabled = IsEnabled && HasFullAccess;
			}
		}

		/// <summary>
		/// The presence of "key" or "item" means an existing record is edited. Otherwise a new
		/// setup is prepared, and SetCurrentType must run first because SetNewUdfSetup branches on
		/// CurrentType.
		/// </summary>
		private void ReadQueryString()
		{
			string key = Request.QueryString["key"];
            string table = Request.QueryString["table"];
            string item = Request.QueryString["item"];

			if (key != null || item != null)
			{
				Mode = DialogMode.Edit;
                // With "table" present the edited object is an item. The table is read by its key,
                // the item is looked up in its Items, and CurrentUdfSetup is pointed at the table
                // so the shared code has a setup to read.
                if (table != null)
				{
                    CurrentTableUdf = (UdfSetupTable)ReadUdfSetup(table);
                    GetTableItem(item);
                    CurrentUdfSetup = CurrentTableUdf;
				}
				else
				{
					CurrentUdfSetup = ReadUdfSetup(key);
				}
				SetCurrentType();
			}
			else
			{
				Mode = DialogMode.New;
				SetCurrentType();
				SetNewUdfSetup();
			}
		}

		/// <summary>
		/// In Edit mode the type comes from the object read by ReadQueryString. In New mode it
		/// comes from the "ut", "master" and "table" query values, checked in that order.
		/// </summary>
		private void SetCurrentType()
		{
			if (Mode == DialogMode.Edit)
			{
				// A table read from "table" always means the dialog works on a table item,
				// whatever the setup class is.
				if (CurrentTableUdf != null)
				{
					CurrentType = UdfType.TableItem;
					return;
				}
				else if (CurrentUdfSetup != null)
				{
					CurrentType = CurrentUdfSetup.GetType().Name;
					return;
				}
			}
			else
			{
				string ut = Request.QueryString["ut"];
                string master = Request.QueryString["master"];
                string table = Request.QueryString["table"];

				// Without "ut", "master" names an existing setup to copy. Without that too,
				// "table" names the table to add an item to. With none of the three, an exception
				// is thrown.
				if (ut == null)
				{
					if (master == null)
					{
						if (table == null)
						{
							throw new Exception(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_EXP_UDF_PARAM_MISSING"));
						}
                        else
                        {
                            // This path returns before the module check below, so adding a table
                            // item does not need a "module" value.
                            CurrentTableUdf = (UdfSetupTable)ReadUdfSetup(table);
                            CurrentUdfSetup = CurrentTableUdf;
                            CurrentType = UdfType.TableItem;
                            return;
                        }
					}

					// The key is the second part of a value split on '@'. For example "x@k" gives
					// "k", and "a@b@c" gives "b". A value without '@' leaves masterKey empty and
					// throws.
					string masterKey = string.Empty;
					if(master.Contains("@"))
					{
						string[] temp;
						temp = master.Split('@');
						masterKey = temp[1];
					}

					if(masterKey == string.Empty)
					{
						throw new Exception(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_EXP_UDF_MASTER_KEY_MISSING"));
					}

					// The master setup is read a second time so that a separate instance is kept
					// in the session. WriteData later uses it to position the copy next to it.
					CurrentUdfSetup = ReadUdfSetup(masterKey);
					CurrentType = CurrentUdfSetup.GetType().Name;

					//Fill the CurrentUdfSetup so that we can keep track of
					//how it affect sorting.
					UdfSetup selectedUdfSetup = ReadUdfSetup(masterKey);
					PutSelectedUdfSetupInSession(selectedUdfSetup);
				}
				else
				{
					// Maps the two-letter type code to a display name and a class name. An
					// unrecognised code leaves both unset.
					switch (ut.ToUpper())
					{
						case "FO":
							m_CurTypeDispName = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDFTYPE_FOLDER");
							CurrentType = typeof(UdfSetupFolder).Name;
							break;
						case "AN":
							m_CurTypeDispName = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDFTYPE_ALPH");
							CurrentType = typeof(UdfSetupAlphanumeric).Name;
							break;
						case "NU":
							m_CurTypeDispName = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDFTYPE_NUMERIC");
							CurrentType = typeof(UdfSetupNumeric).Name;
							break;
						case "DA":
							m_CurTypeDispName = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDFTYPE_DATE");
							CurrentType = typeof(UdfSetupDate).Name;
							break;
						case "TA":
							m_CurTypeDispName = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDFTYPE_TABLE");
							CurrentType = typeof(UdfSetupTable).Name;
							break;
					}
				}

				// Only New mode with "master" or "ut" reaches this check. A missing module throws,
				// and an unrecognised module keeps the AbEntry default set below.
				string module = Request.QueryString["module"];
				if (module == null)
				{
					throw new Exception(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_EXP_UDF_MODULE_MISSING"));
				}

				CurrentUdfSetupFor = UdfSetupFor.AbEntry;
				switch (module.ToUpper())
				{
					case "AB":
						CurrentUdfSetupFor = UdfSetupFor.AbEntry;
						break;

					case "OPP":
						CurrentUdfSetupFor = UdfSetupFor.Opportunity;
						break;

					case "CS":
						CurrentUdfSetupFor = UdfSetupFor.CSCase;
						break;

					case "CAM":
						CurrentUdfSetupFor = UdfSetupFor.Campaign;
						break;

					case "USER":
						CurrentUdfSetupFor = UdfSetupFor.User;
						break;
				}
			}
		}

		/// <summary>
		/// Finds the folder the new setup belongs to and stores the sort anchor in the session. It
		/// then builds the object: a renamed copy if SetCurrentType loaded a master setup, or a
		/// fresh instance of the class in CurrentType.
		/// </summary>
		private void SetNewUdfSetup()
		{
			UdfSetup currentFolder = null;
			CurrentFolder = null;

			string parentFolderKey = Request.QueryString["s"];
			string folderKey = string.Empty;

			// "s" carries a key after '@', read the same way as "master". An empty "s" means no
			// folder. A null "s", or one without '@', falls to the else branch.
			if (parentFolderKey != null && parentFolderKey.Contains("@"))
			{
				string[] temp;
				temp = parentFolderKey.Split('@');
				folderKey = temp[1];
			}
			else if (parentFolderKey == string.Empty)
			{
				folderKey = string.Empty;
			}
			else
			{
				// With neither a usable "s" nor a master, only an empty table item is created. The
				// method returns without building a setup or setting a folder.
				string master = Request.QueryString["master"];
				if (master == null)
				{
					CurrentTableItem = new UdfSetupTableItem();
					return;
				}
			}

			if (folderKey != string.Empty)
			{
				currentFolder = ReadUdfSetup(folderKey);
				if (currentFolder != null)
				{
					// If the selected setup is a folder, the new setup goes into it. If it is a
					// field, the new setup goes into that field's parent folder, if it has one.
					if (currentFolder.GetType().Name == UdfType.Folder)
					{
						CurrentFolder = (UdfSetupFolder)currentFolder;
					}
					else if (currentFolder.ParentFolder.Value != string.Empty)
					{
						CurrentFolder = (UdfSetupFolder)ReadUdfSetup(currentFolder.ParentFolder.Value);
					}

					//Fill the CurrentUdfSetup so that we can keep track of
					//how it affect sorting.
					UdfSetup selectedUdfSetup = null;
					Master.CreateUdfAccess(LoginString);
					// The selected setup is stored in the session as the sort anchor for
					// MoveUpNewUDFSetup. If reading it throws ArgumentOutOfRangeException, the
					// method returns before the object is built or given a folder.
					try
					{
						selectedUdfSetup = ReadUdfSetup(folderKey);
						PutSelectedUdfSetupInSession(selectedUdfSetup);
					}
					catch (System.ArgumentOutOfRangeException)
					{
						return;
					}
				}
			}

			// CurrentUdfSetup is non-null here only when it was loaded from "master" or "table".
			// In each branch CurrentUdfSetup ends up referring to that loaded instance, which is
			// renamed below and flagged as a clone.
			if (CurrentUdfSetup != null)
			{
				// For example, a master named "Phone" yields "Copy of Phone". The prefix is fixed
				// text, not a localised resource string.
				string nameClone = string.Format("Copy of {0}", CurrentUdfSetup.Name.Value);

				if (CurrentType.Equals(typeof(UdfSetupFolder).Name))
				{
					UdfSetup newUdfSetup = new UdfSetupFolder();
					newUdfSetup = CurrentUdfSetup;
					CurrentUdfSetup = newUdfSetup;
					clone = true;
				}
				else if (CurrentType.Equals(typeof(UdfSetupAlphanumeric).Name))
				{
					UdfSetup newUdfSetup = new UdfSetupAlphanumeric();
					newUdfSetup = CurrentUdfSetup;
					CurrentUdfSetup = newUdfSetup;
					clone = true;
				}
				else if (CurrentType.Equals(typeof(UdfSetupNumeric).Name))
				{
					UdfSetup newUdfSetup = new UdfSetupNumeric();
					newUdfSetup = CurrentUdfSetup;
					CurrentUdfSetup = newUdfSetup;
					clone = true;
				}
				else if (CurrentType.Equals(typeof(UdfSetupDate).Name))
				{
					UdfSetup newUdfSetup = new UdfSetupDate();
					newUdfSetup = CurrentUdfSetup;
					CurrentUdfSetup = newUdfSetup;
					clone = true;
				}
				else if (CurrentType.Equals(typeof(UdfSetupTable).Name))
				{
					UdfSetupTable newUdfSetup = new UdfSetupTable();
					newUdfSetup = ((UdfSetupTable)CurrentUdfSetup);
					CurrentUdfSetup = newUdfSetup;
					clone = true;
				}

				CurrentUdfSetup.Name.Value = nameClone;
			}
			else
			{
				// Each fresh setup is built for the module chosen in SetCurrentType. If
				// CurrentType matches no branch, CurrentUdfSetup stays null.
				if (CurrentType.Equals(typeof(UdfSetupFolder).Name))
				{
					CurrentUdfSetup = new UdfSetupFolder(CurrentUdfSetupFor);
				}
				else if (CurrentType.Equals(typeof(UdfSetupAlphanumeric).Name))
				{
					CurrentUdfSetup = new UdfSetupAlphanumeric(CurrentUdfSetupFor);
				}
				else if (CurrentType.Equals(typeof(UdfSetupNumeric).Name))
				{
					CurrentUdfSetup = new UdfSetupNumeric(CurrentUdfSetupFor);
				}
				else if (CurrentType.Equals(typeof(UdfSetupDate).Name))
				{
					CurrentUdfSetup = new UdfSetupDate(CurrentUdfSetupFor);
				}
				else if (CurrentType.Equals(typeof(UdfSetupTable).Name))
				{
					CurrentUdfSetup = new UdfSetupTable(CurrentUdfSetupFor);
				}
			}

			// Files the new setup under the folder found above by storing that folder's key as its
			// parent.
			if (CurrentFolder != null)
                CurrentUdfSetup.ParentFolder.Value = CurrentFolder.Key;
		}

		/// <summary>
		/// Full access is granted if the user may modify other users' private entries, if the owner
		/// is empty (public), or if the owner key equals the user's key or the key of any group the
		/// user belongs to.
		/// </summary>
		private void CheckFullAccess()
		{
			ArrayList keyArray = new ArrayList();

			// Add users' key -------------------------------------------
			keyArray.Add(CurrentUser.Key);

			// Add group keys -------------------------------------------
			GroupList groups = userAccess.ReadGroupList(CurrentUser);
			foreach (Group group in groups)
			{
				keyArray.Add(group.Key);
			}

			// Owner and/or RequestedBy matched with User key -----------
			if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value ||
				keyArray.Contains(CurrentUdfSetup.Owner.Value) ||
				CurrentUdfSetup.Owner.Value == "" /* public */)
			{
				HasFullAccess = true;
			}
			else
			{
				HasFullAccess = false;
			}
		}

		/// <summary>
		/// For a new table item CurrentUdfSetup can be null, so the parent table supplies the
		/// owner, read-access, creator and requested-by fields the lists bind to.
		/// </summary>
		private void PrepareDropdownLists()
		{
			UdfSetup currentUdfSetup = CurrentUdfSetup;
			if (CurrentUdfSetup == null && CurrentTableItem != null)
			{
				currentUdfSetup = CurrentTableUdf;
			}

			BindDropDownToOwnerTypeField(FullAccessList, currentUdfSetup.Owner, false);
			BindDropDownToOwnerTypeField(ReadAccessList, currentUdfSetup.ReadAccess, false);
			BindDropDownToUserField(CreatorList, currentUdfSetup.Creator, false);
			// The creator list is always read-only. The creator and requested-by lists start on
			// the current user, and DisplayUdfProperties replaces that selection for records that
			// already exist.
			CreatorList.Enabled = false;
			SelectDropdownValue(CreatorList, CurrentUser.Key, true);
			BindDropDownToUserField(RequestedByList, currentUdfSetup.RequestedBy, true);
			SelectDropdownValue(RequestedByList, CurrentUser.Key, true);

			// The same script runs when the full-access choice changes and once at page load, so
			// read access is enabled or disabled to match the owner.
			SetupAccessRightsEnableEvents(
				FullAccessList,
				ReadAccessList,
				string.Format("controlUdfReadAccess('{0}','{1}');", FullAccessList.ClientID, ReadAccessList.ClientID));
		}

		/// <summary>
		/// Items are added so that the last is always "settohidden" and, when there are two or
		/// more, the one before it is "mandatory". DisplayUdfProperties and SaveData depend on
		/// those positions. For example, an address-book date field has five items: hidden at 4 and
		/// mandatory at 3.
		/// </summary>
		private void ListAttributes()
		{
			AttributesCheckBoxList.Items.Clear();

			if (CurrentType.Equals(UdfType.Alphanumeric))
			{
				AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_ENCRYPTED"), "encrypted"));
				AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_MANDATORY"), "mandatory"));
				AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_SET_TO_HIDDEN"), "settohidden"));
			}
			else if (CurrentType.Equals(UdfType.Numeric))
			{
				AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_MANDATORY"), "mandatory"));
				AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_SET_TO_HIDDEN"), "settohidden"));
			}
			else if (CurrentType.Equals(UdfType.Date))
			{
				if(CurrentUdfSetup.ForAbEntry)
				{
					AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_INCLUDE_IN_HOTLIST"), "includeinhotlist"));
					AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_ANNUALLY_RECURRING_EVT"), "recurring"));
					AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_RETAIN_YR"), "retainyear"));
				}
				AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_MANDATORY"), "mandatory"));
				AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_SET_TO_HIDDEN"), "settohidden"));
			}
			else if (CurrentType.Equals(UdfType.Table))
			{
				AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_SINGLE_VAL_ONLY"), "singlevalue"));
				AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_MANDATORY"), "mandatory"));
				AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_SET_TO_HIDDEN"), "settohidden"));
			}
			else if (CurrentType.Equals(UdfType.Folder) || CurrentType.Equals(UdfType.TableItem))
			{
				AttributesCheckBoxList.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MNU_UDF_SET_TO_HIDDEN"), "settohidden"));
			}

			AttributesCheckBoxList.Enabled = IsEnabled;
		}

		/// <summary>
		/// The three address-book entry types must stay at indexes 0, 1 and 2.
		/// DisplayUdfProperties, ValidateInput and SaveData read them by those positions.
		/// </summary>
		private void SetListItems()
		{
			AbTypesChecks.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_SETUP_UDF_CO"), "COMPANY"));
			AbTypesChecks.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_SETUP_UDF_IND"), "INDIVIDUAL"));
			AbTypesChecks.Items.Add(new ListItem(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_SETUP_UDF_CONTACT"), "CONTACT"));
			foreach (ListItem item in AbTypesChecks.Items)
			{
				item.Selected = true;
			}
		}

		/// <summary>
		/// The title combines the mode verb, the type display name and a field word. For a folder
		/// or a table item the field word is dropped, and for a folder the attribute row is hidden.
		/// </summary>
		private void DisplayTitleText()
		{
			string mode = string.Empty;
			if (Mode == DialogMode.New)
			{
				mode = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_DIALOG_ADD");
			}
			else if (Mode == DialogMode.Edit)
			{
				mode = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_MAIL_ADDR_MODIFY");
			}

			string field = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_EDIT_FLD");
			string type = m_CurTypeDispName;
			if (CurrentType.Equals(UdfType.Folder))
			{
				FolderNameLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_PARENT_FOLDER") + ":";
				AttributeRow.Visible = false;
				field = string.Empty;
			}
			else if (CurrentType.Equals(UdfType.TableItem))
			{
				type = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "GEN_UDF_TBL_ITEM");
				field = string.Empty;
			}

			// A null type name formats as an empty string, so in Edit mode the title is the mode
			// verb and the field word separated by spaces.
			string titleText = string.Format(
				"{0} {1} {2}",
				mode,
				type,
				field);

			Page.Title = titleText;
			HeaderTitleLabel.Text = titleText;
		}

		/// <summary>
		/// Copies the loaded or new object into the controls. It returns early only when there is
		/// neither a setup nor a table item, and it relies on the check-box items and dropdown
		/// lists being built first.
		/// </summary>
		private void DisplayUdfProperties()
		{
			if (CurrentUdfSetup == null && CurrentTableItem == null)
			{
				return;
			}

			// The folder path row is shown for everything except table items. A table item instead
			// gets the group header text and has its attribute row hidden.
			FolderNameRow.Visible = !(CurrentType == UdfType.TableItem);

			if (FolderNameRow.Visible)
			{
				FolderName.Text = udfAccess.ReadUdfSetupParentFolderPath(CurrentUdfSetup, true);
			}
			else
			{
				FieldPropertiesGroupHeaderLabel.Text = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "FLD_UDF_GROUP_HEADER");
				AttributeRow.Visible = false;
			}
			FolderName.Enabled = IsEnabled;

			if (CurrentTableItem != null)
                Name.Text = CurrentTableItem.Name.Value;
			else
				Name.Text = CurrentUdfSetup.Name.Value;
			Name.Enabled = IsEnabled;

			// The address-book type row is shown only for address-book fields that are neither a
			// folder nor a table item.
			AbTypesRow.Visible = (CurrentUdfSetup.ForAbEntry) && (!CurrentType.Equals(UdfType.Folder) && !CurrentType.Equals(UdfType.TableItem));
            AbTypesRow.Enabled = IsEnabled;

			if(CurrentUdfSetup.ForAbEntry)
			{
				// If a setup has none of the three entry types set, all three boxes are checked,
				// so a new field applies to every type by default.
				if (!CurrentUdfSetup.ToCompany && !CurrentUdfSetup.ToIndividual && !CurrentUdfSetup.ToContact)
				{
					AbTypesChecks.Items[0].Selected = true;
					AbTypesChecks.Items[1].Selected = true;
					AbTypesChecks.Items[2].Selected = true;
				}
				else
				{
					AbTypesChecks.Items[0].Selected = CurrentUdfSetup.ToCompany;
					AbTypesChecks.Items[1].Selected = CurrentUdfSetup.ToIndividual;
					AbTypesChecks.Items[2].Selected = CurrentUdfSetup.ToContact;
				}
			}
			AbTypesChecks.Enabled = IsEnabled;

			// idx is the "settohidden" box, which shows Inactive. For a table item, the item's own
			// IsInactive value overrides the table's.
			if (AttributesCheckBoxList.Items.Count > 0)
			{
				int idx = AttributesCheckBoxList.Items.Count - 1;
				AttributesCheckBoxList.Items[idx].Selected = CurrentUdfSetup.Inactive.Value;
				if (CurrentTableItem != null)
                    AttributesCheckBoxList.Items[idx].Selected = CurrentTableItem.IsInactive.Value;

				// Javascript events -----------------------------------------
				//Mandatory <-> SetHidden
				// ----------------------------------------
				if (AttributesCheckBoxList.Items.Count > 1)
				{
					int mandatory = idx - 1;
					AttributesCheckBoxList.Items[mandatory].Selected = CurrentUdfSetup.Mandatory.Value;

					bool isTable = false;
					// isTable is fixed at false, so the third argument of InactiveCheck is always
					// 0 here.
					string isDynaMenu = isTable ? "1" : "0";

					// The client-side handlers link the mandatory and hidden boxes. They address
					// the boxes by ids of the form AttributesCheckBoxList_<index>.
					AttributesCheckBoxList.Items[mandatory].Attributes.Add(
						"onclick",
						"InactiveCheck('AttributesCheckBoxList_" + (mandatory).ToString() + "','AttributesCheckBoxList_" + (idx).ToString() + "'," + isDynaMenu + ")");
					AttributesCheckBoxList.Items[idx].Attributes.Add(
						"onclick",
						"MandatoryCheck('AttributesCheckBoxList_" + (mandatory).ToString() + "','AttributesCheckBoxList_" + (idx).ToString() + "')");

					// The encryption choice can be changed only while creating an alphanumeric
					// field, and the decimal places only while creating a numeric field.
					if (CurrentType.Equals(UdfType.Alphanumeric.ToString()))
					{
						AttributesCheckBoxList.Items[0].Selected = ((UdfSetupAlphanumeric)CurrentUdfSetup).Encrypted.Value;
						AttributesCheckBoxList.Items[0].Enabled = Mode == DialogMode.New;
					}
					else if (CurrentType.Equals(UdfType.Numeric.ToString()))
					{
						NumberOfDecimalPlacesText.Enabled = Mode == DialogMode.New;
					}
					else if (CurrentType.Equals(UdfType.Date.ToString()))
					{
						if(CurrentUdfSetup.ForAbEntry)
						{
							// These indexes follow the order ListAttributes uses for address-book
							// date fields: hotlist, recurring, retain year.
							AttributesCheckBoxList.Items[0/*IncludeInHotlist*/].Selected = ((UdfSetupDate)CurrentUdfSetup).IncludeInHotlist.Value;
							AttributesCheckBoxList.Items[1/*Recurring*/].Selected = ((UdfSetupDate)CurrentUdfSetup).AnnuallyRecurringEvent.Value;
							AttributesCheckBoxList.Items[2/*RetainYear*/].Selected = ((UdfSetupDate)CurrentUdfSetup).AnnuallyRecurringEventWithYear.Value;
							SetupRetainYearEvents(AttributesCheckBoxList, 1, 2);
						}
					}
					else if (CurrentType.Equals(UdfType.Table.ToString()))
					{
						AttributesCheckBoxList.Items[0].Selected = ((UdfSetupTable)CurrentUdfSetup).SingleSelection.Value;
					}
				}
			}

			AccessRightsTable.Visible = !CurrentType.Equals(UdfType.Folder) && !CurrentType.Equals(UdfType.TableItem);
			AccessRightsTable.Enabled = IsEnabled;
			string owner = string.Empty;
			if (CurrentUdfSetup.Owner.Value != "")
			{
				owner = GetDisplayValue(CurrentUdfSetup.Owner.Value);
			}

			// The stored owner is selected if public entries are allowed or the owner has a
			// display name. SelectDropdownValue adds it to the list if it is missing.
			if (CurrentUser.Rights.AllowPublicEntries.Value || owner != string.Empty)
			{
				SelectDropdownValue(FullAccessList, CurrentUdfSetup.Owner.Value, owner, true);
			}

			string readAccess = string.Empty;
			if (CurrentUdfSetup.ReadAccess.Value != "")
			{
				readAccess = GetDisplayValue(CurrentUdfSetup.ReadAccess.Value);
			}

			if (CurrentUser.Rights.AllowPublicEntries.Value || readAccess != string.Empty)
			{
				SelectDropdownValue(ReadAccessList, CurrentUdfSetup.ReadAccess.Value, readAccess, true);
			}

			CreationDetailsTable.Visible = !CurrentType.Equals(UdfType.Folder);
			CreationDetailsTable.Enabled = IsEnabled;
            // A non-empty creation date marks a record that already exists. Only then are the
            // creator and requested-by selections replaced by the stored values, or by the current
            // user for a copy.
            if (CurrentTableItem == null)
            {
                if (CurrentUdfSetup.CreationDate.Value.Length > 0)
                {
                    if (clone)
                    {
                        SelectDropdownValue(CreatorList, CurrentUser.Key, true);
                    }
                    else
                    {
                        string creator = string.Empty;
                        if (CurrentUdfSetup.Creator.Value != "")
                        {
                            creator = GetDisplayValue(CurrentUdfSetup.Creator.Value);
                        }

                        SelectDropdownValue(CreatorList, CurrentUdfSetup.Creator.Value, creator, true);
                    }

                    string requestedByName = string.Empty;
                    if (CurrentUdfSetup.RequestedBy.Value != "")
                    {
                        requestedByName = GetDisplayValue(CurrentUdfSetup.RequestedBy.Value);
                    }

                    SelectDropdownValue(RequestedByList, CurrentUdfSetup.RequestedBy.Value, requestedByName, true);
                }
            }
            else
            {
                if (CurrentTableItem.CreationDate.Value.Length > 0)
                {
                    if (clone)
                    {
                        SelectDropdownValue(CreatorList, CurrentUser.Key, true);
                    }
                    else
                    {
                        SelectDropdownValue(CreatorList, CurrentTableItem.Creator.Value, true);
                    }

                    SelectDropdownValue(RequestedByList, CurrentTableItem.RequestedBy.Value, true);
                }
            }

			// The description row is shown only for fields, not for folders or table items. Its
			// text is loaded from storage by the setup key.
			DescriptionRow.Visible = !CurrentType.Equals(UdfType.Folder) && !CurrentType.Equals(UdfType.TableItem);
			DescriptionRow.Enabled = IsEnabled;
			if (DescriptionRow.Visible)
			{
				DescriptionText.Text = udfAccess.GetUdfSetupDescription(CurrentUdfSetup.Key);
			}
		}

		/// <summary>
		/// The input limits of 3 and 2 characters match the ranges ValidateInput enforces: 1 to 255
		/// characters and 0 to 10 decimal places.
		/// </summary>
		private void DisplayAuxAttribute()
		{
			this.MaximumFieldLengthRow.Visible = false;
			this.NumberOfDecimalPlacesRow.Visible = false;

			if (CurrentType.Equals(UdfType.Alphanumeric))
			{
				this.MaximumFieldLengthRow.Visible = true;
				this.MaximumFieldLengthRowText.Text = ((UdfSetupAlphanumeric)CurrentUdfSetup).MaximumCharacters.Value.ToString();
				this.MaximumFieldLengthRowText.MaxLength = 3;
				this.MaximumFieldLengthRowText.Enabled = IsEnabled;
			}
			else if (CurrentType.Equals(UdfType.Numeric))
			{
				this.NumberOfDecimalPlacesRow.Visible = true;
                this.NumberOfDecimalPlacesText.Text = ((UdfSetupNumeric)CurrentUdfSetup).DecimalPlaces.Value.ToString();
				this.NumberOfDecimalPlacesText.MaxLength = 2;
                this.NumberOfDecimalPlacesText.Enabled = IsEnabled;
			}
		}

		/// <summary>
		/// Checks run in order and the first failure sets ErrorMessage and returns false. They
		/// cover the name, the address-book type selection, the description length, the numeric
		/// limits, and, in New mode only, duplicate names.
		/// </summary>
		private bool ValidateInput()
		{
			ErrorMessage = string.Empty;

			if (Name.Text == string.Empty)
			{
				ErrorMessage = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_NAME_REQUIRED");
				return false;
			}
            else if (Name.Text.Length > 79)
			{
				ErrorMessage = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_NAME_TOO_LONG");
				return false;
			}
			else if (Name.Text.Contains("\\") || Name.Text.Contains("/"))
			{
				if (CurrentTableItem == null)
				{
                    ErrorMessage = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_NAME_CONTAINS_INVALID_CHAR");
					return false;
				}
			}

            // At least one entry type must be checked for an address-book field. This check is
            // skipped when the dialog works on a table or its items.
            if (CurrentUdfSetup.ForAbEntry && CurrentTableUdf == null)
            {
                if (!AbTypesChecks.Items[0].Selected && !AbTypesChecks.Items[1].Selected && !AbTypesChecks.Items[2].Selected)
                {
                    ErrorMessage = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_NAME_SEL_TYPE");
                    return false;
                }
            }

            if (DescriptionText.Text.Length > 1024 && DescriptionRow.Visible)
			{
                ErrorMessage = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_DESCRIPTION_LENGTH");
				return false;
			}

            if (CurrentType.Equals(UdfType.Alphanumeric))
            {
                try
                {
                    // For example, "300" is rejected as out of range and "abc" fails with a
                    // FormatException. Both cases set a message and return false.
                    int num = Int32.Parse(MaximumFieldLengthRowText.Text);
                    if (num < 1 || num > 255)
                    {
                        ErrorMessage = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_FLD_LENGTH");
                        return false;
                    }
                }
                catch (FormatException)
                {
                    ErrorMessage = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_FLD_NUMBER_LENGTH");
                    return false;
                }
            }
            else if (CurrentType.Equals(UdfType.Numeric))
            {
                try
                {
                    int num = Int32.Parse(NumberOfDecimalPlacesText.Text);
                    if (num < 0 || num > 10)
                    {
                        ErrorMessage = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_DECIMAL_VAL_NUM");
                        return false;
                    }
                }
                catch (FormatException)
                {
                    ErrorMessage = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_DECIMAL_PLACES_VAL_NUM");
                    return false;
                }
            }

            if (Mode == DialogMode.New)
            {
                 if (CurrentTableItem != null)
				{
                    string trimmedName = Name.Text.Trim();
                    // The name is trimmed before it is compared with each existing item name of
                    // the same table. An exact CompareTo match rejects it.
                    foreach (UdfSetupTableItem item in CurrentTableUdf.Items)
					{
                        if(item.Name.Value.CompareTo(trimmedName) == 0)
                        {
                            ErrorMessage = string.Format(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_ITEM_NAME_EXISTS"), trimmedName);
						    return false;
						}
					}
				}
                 else if (CurrentUdfSetup != null)
                 {
                     string folderKey = "";
                     if (CurrentFolder != null)
                     {
                         folderKey = CurrentFolder.Key;
                     }

                     // The search uses the target folder ("" for no folder) and excludes the
                     // setup's own key.
                     bool alreadyExists = CheckForDuplicateUdfNameInFolder(folderKey, Name.Text, CurrentUdfSetup.Key);

                     if (alreadyExists)
                     {
                         // Double quotes in the localised message are turned into single quotes
                         // before the name is inserted.
                         ErrorMessage = String.Format(m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_NAME_EXISTS").Replace("\"", "'"), Name.Text);
                         return false;
                     }

                }
            }

			return true;
		}

		/// <summary>
		/// The module code held in Session["UdfClient"] picks which module's name check runs. For
		/// an unrecognised code, false is returned.
		/// </summary>
		private bool CheckForDuplicateUdfNameInFolder(string folderKey, string name, string ignoreKey)
		{
			bool exists = false;
			if (Session["UdfClient"].ToString().CompareTo("AB") == 0)
			{
				exists = udfAccess.IsAbEntryUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
			}
			else if (Session["UdfClient"].ToString().CompareTo("OPP") == 0)
			{
				exists = udfAccess.IsOpportunityUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
			}
			else if (Session["UdfClient"].ToString().CompareTo("CS") == 0)
			{
				exists = udfAccess.IsCSCaseUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
			}
			else if (Session["UdfClient"].ToString().CompareTo("CAM") == 0)
			{
				exists = udfAccess.IsCampaignUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
			}
			else if (Session["UdfClient"].ToString().CompareTo("USER") == 0)
			{
				exists = udfAccess.IsUserUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
			}

			return exists;
		}

		/// <summary>
		/// Copies control values into the object. Any exception becomes ErrorMessage and the method
		/// returns false. Folders stop after the name and attributes, and table items stop after
		/// requested-by, so owner and read access are written only for fields.
		/// </summary>
		private bool SaveData()
		{
			try
			{
                if (CurrentTableItem != null)
				{
					CurrentTableItem.Name.Value = Name.Text;
				}
				else
				{
					CurrentUdfSetup.Name.Value = Name.Text;
				}

                // The three entry-type flags are written only for address-book setups that are not
                // tables or table items.
                if (CurrentUdfSetup.ForAbEntry && CurrentTableUdf == null)
                {
                    CurrentUdfSetup.ToCompany = AbTypesChecks.Items[0].Selected;
                    CurrentUdfSetup.ToIndividual = AbTypesChecks.Items[1].Selected;
                    CurrentUdfSetup.ToContact = AbTypesChecks.Items[2].Selected;
                }

				// AttributesCheckBoxList -----------------------------
				//
				// AttributesCheckBoxList.Items[idx - 1]
				//		Alphanumeric :	Mandatory
				//		Numeric :		Mandatory
				//		Date :			Mandatory
				//		Table :			Mandatory
				//		Folder :		N/A
				//
				// AttributesCheckBoxList.Items[idx]
				//		Alphanumeric :	Set To Hidden
				//		Numeric :		Set To Hidden
				//		Date :			Set To Hidden
				//		Table :			Set To Hidden
				//		Folder :		Set To Hidden

				if (AttributesCheckBoxList.Items.Count > 0)
				{
					// Uses the same positions as DisplayUdfProperties: the last box is hidden and
					// the one before it is mandatory.
					int idx = AttributesCheckBoxList.Items.Count - 1;
					CurrentUdfSetup.Inactive.Value = AttributesCheckBoxList.Items[idx].Selected;
					if (CurrentTableItem != null)
					{
						CurrentTableItem.IsInactive.Value = AttributesCheckBoxList.Items[idx].Selected;
					}

					if (AttributesCheckBoxList.Items.Count > 1)
					{
						int mandatory = idx-1;
						CurrentUdfSetup.Mandatory.Value = AttributesCheckBoxList.Items[mandatory].Selected;

						if (CurrentType.Equals(UdfType.Alphanumeric))
						{
							((UdfSetupAlphanumeric)CurrentUdfSetup).Encrypted.Value = AttributesCheckBoxList.Items[0].Selected;
						}
						else if (CurrentType.Equals(UdfType.Numeric))
						{
						}
						else if (CurrentType.Equals(UdfType.Date))
						{
							if(CurrentUdfSetup.ForAbEntry)
							{
								((UdfSetupDate)CurrentUdfSetup).IncludeInHotlist.Value = AttributesCheckBoxList.Items[0].Selected;
								((UdfSetupDate)CurrentUdfSetup).AnnuallyRecurringEvent.Value = AttributesCheckBoxList.Items[1].Selected;
								((UdfSetupDate)CurrentUdfSetup).AnnuallyRecurringEventWithYear.Value = AttributesCheckBoxList.Items[1].Selected && AttributesCheckBoxList.Items[2].Selected;
							}
						}
                        else if (CurrentType.Equals(UdfType.Table))
                        {
                            ((UdfSetupTable)CurrentUdfSetup).SingleSelection.Value = AttributesCheckBoxList.Items[0].Selected;
                        }
					}
				}

				if (CurrentType.Equals(UdfType.Alphanumeric))
				{
					((UdfSetupAlphanumeric)CurrentUdfSetup).MaximumCharacters.Value = Int32.Parse(MaximumFieldLengthRowText.Text);
				}
				else if (CurrentType.Equals(UdfType.Numeric))
				{
					((UdfSetupNumeric)CurrentUdfSetup).DecimalPlaces.Value = Int32.Parse(NumberOfDecimalPlacesText.Text);
				}

				if (CurrentType.Equals(UdfType.Folder))
				{
					return true; // We don't set anything from here...
				}

                if (CurrentTableItem != null)
				{
                    CurrentTableItem.RequestedBy.Value = this.RequestedByList.SelectedValue;
				}
				else
				{
					CurrentUdfSetup.RequestedBy.Value = this.RequestedByList.SelectedValue;
				}

				if (CurrentType.Equals(UdfType.TableItem))
				{
					return true; // We don't set anything from here...
				}

				// Read access is written only when an owner is chosen. With the empty (public)
				// owner, the stored read access is left unchanged.
				CurrentUdfSetup.Owner.Value = this.FullAccessList.SelectedValue;
				if (this.FullAccessList.SelectedValue != string.Empty)
				{
					CurrentUdfSetup.ReadAccess.Value = this.ReadAccessList.SelectedValue;
				}

			}
			catch (Exception exp)
			{
				ErrorMessage = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_UNABLE_SAVE_CHANGE") + exp.Message;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Does nothing without both the mode right and full access. Otherwise the three steps
		/// short-circuit, and an alert with ErrorMessage is shown only when one of them fails.
		/// </summary>
		protected void SaveChanges(object sender, System.EventArgs e)
		{
			if (!(IsEnabled && HasFullAccess))
				return;

			if(ValidateInput() && SaveData() && WriteData())
				return;

			SessionVars.AlertDefer(this, ErrorMessage);
		}

		/// <summary>
		/// Filled by whichever step fails, with a localised message plus any exception text, and
		/// shown by SaveChanges.
		/// </summary>
		private string ErrorMessage = null;
		/// <summary>
		/// Inserts or updates the item or setup, then closes the dialog window with "1". Any
		/// failure becomes ErrorMessage and the window stays open.
		/// </summary>
		private bool WriteData()
		{
			try
			{
                if (CurrentTableItem != null)
				{
					if (Mode == DialogMode.Edit)
					{
						// Items are written by reference, so the data layer may update the item
						// object it is given.
						udfAccess.UdfSetupTableItemUpdate(CurrentTableUdf.Key, ref CurrentTableItem);
                    }
                    else if (Mode == DialogMode.New)
					{
						udfAccess.UdfSetupTableItemInsert(CurrentTableUdf.Key, ref CurrentTableItem);
                    }
				}
				else
				{
                    if (Mode == DialogMode.Edit)
					{
						udfAccess.UdfSetupUpdate(CurrentUdfSetup);
                    }
                    else if (Mode == DialogMode.New)
					{
						udfAccess.UdfSetupInsert(CurrentUdfSetup);
						// Runs after the insert so the new setup has a key and sort value. It is
						// moved next to the setup stored in the session by SetCurrentType or
						// SetNewUdfSetup.
						MoveUpNewUDFSetup(udfAccess, CurrentUdfSetup, GetSelectedUdfSetupFromSession());

                        // A new table, for example one copied from a master, has each of its items
                        // inserted under the new table's key.
                        if(CurrentType == typeof(UdfSetupTable).Name)
                        {
                            foreach(UdfSetupTableItem item in ((UdfSetupTable)CurrentUdfSetup).Items)
                            {
                                UdfSetupTableItem tempItem = item;
                                udfAccess.UdfSetupTableItemInsert(CurrentUdfSetup.Key, ref tempItem);
                            }
                        }
					}

					udfAccess.SetUdfSetupDescription(CurrentUdfSetup.Key, DescriptionText.Text);

					// Lets other pages find the setup just written by reading this session key.
					Session["NewlyInsertedUDFKey"] = CurrentUdfSetup.Key;
				}

                StaticClasses.JavaScript.CloseWindow(this, "1");
			}
			catch (Exception exp)
			{
				ErrorMessage = m_StrResMgr.GetString(StrResourceMgr.NA_ID, "MSG_UDF_UNABLE_WRITE_TO_DB") + exp.Message;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Matches the signature shared by the five module list readers used in ReadUdfSetup.
		/// </summary>
		private delegate UdfSetupList ReadSomeUdfSetupList(string searchString, bool readItems);
		/// <summary>
		/// Searches each module's setups by key in turn and stops at the first non-empty result. It
		/// returns that list's first entry, or null when every module returns an empty list.
		/// </summary>
		private UdfSetup ReadUdfSetup(string UdfSetupKey)
		{
			ReadSomeUdfSetupList[] readUdfSetupLists =
			{
				udfAccess.ReadAbEntryUdfSetupList,
				udfAccess.ReadCSCaseUdfSetupList,
				udfAccess.ReadOpportunityUdfSetupList,
				udfAccess.ReadCampaignUdfSetupList,
				udfAccess.ReadUserUdfSetupList
			};

			UdfSetupList udfSetupList = null;
			int i = 0;
			// The loop body is empty. The condition both reads the next list and tests its count,
			// and i advances inside the index expression.
			while(i < readUdfSetupLists.Length && 
				(udfSetupList = readUdfSetupLists[i++](String.Format(Search.KEY(UdfSetupKey))
				,true)).Count == 0);

			if(udfSetupList.Count > 0)
			{
				return udfSetupList.Item(0);
			}
			return null;
		}

		/// <summary>
		/// Fills a list with user options read through OptionListCache and selects the field's
		/// value. If that assignment throws, it falls back to the empty value.
		/// </summary>
		private void BindDropDownToUserField(DropDownList ddl, MxString userField, bool includeEmptyItem)
		{
			ddl.Enabled = IsEnabled;
			ddl.Items.Clear();

			if (includeEmptyItem)
			{
				ddl.Items.Add(new ListItem("", ""));
			}

			OptionList optList = global::OptionListCache.ReadList(Page, optAccess, userField);
			foreach (Option opt in optList)
			{
				ddl.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue));
			}

			try
			{
				ddl.SelectedValue = userField.Value;
			}
			catch (Exception)
			{
				ddl.SelectedValue = "";
			}
		}

		/// <summary>
		/// User keys give the user's display name. Group keys give the group name in brackets, or a
		/// deleted-user style name if the group is gone. Any other key gives "".
		/// </summary>
		private string GetDisplayValue(string key)
		{
			string sDisplayValue = "";

			MxKey cKey = new MxKey(key);
			if (cKey.IsForObject("User"))
			{
				sDisplayValue = GetUserDisplayNameByKey(Page, userAccess, key);
			}
			else if (cKey.IsForObject("Group"))
			{
				GroupAccess groupAccess = Master.CreateGroupAccess(LoginString);
				Group group = groupAccess.GetGroup(key);

				if (group != null)
				{
					sDisplayValue = "[" + groupAccess.GetGroup(key).Name.Value + "]";
				}
				else
				{
					sDisplayValue = Valraria.Data.User.ComposeDeletedUserDisplayName(key);
				}
			}

			return sDisplayValue;
		}

		/// <summary>
		/// Fills a list with users and groups. If the setup's current owner or read access is not
		/// in the list, it is appended with its display name so the stored value can still be
		/// selected.
		/// </summary>
		private void BindDropDownToOwnerTypeField(DropDownList ddl, MxString userField, bool includeEmptyItem)
		{
			ddl.Enabled = IsEnabled;
			ddl.Items.Clear();

			if (includeEmptyItem)
			{
				ddl.Items.Add(new ListItem("", ""));
			}

			OptionList list = optAccess.ReadAllUsersAndGroups(userField, Mode == DialogMode.New);
			foreach (Option opt in list)
			{
				ddl.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue));
			}

			if (userField.FieldName.Equals("Owner") && (CurrentUdfSetup.Owner.Value != "" && (ddl.Items.FindByValue(CurrentUdfSetup.Owner.Value) == null)))
			{
				ddl.Items.Add(new ListItem(GetDisplayValue(CurrentUdfSetup.Owner.Value), CurrentUdfSetup.Owner.Value));
			}

			if (userField.FieldName.Equals("ReadAccess") && (CurrentUdfSetup.ReadAccess.Value != "" && (ddl.Items.FindByValue(CurrentUdfSetup.ReadAccess.Value) == null)))
			{
				ddl.Items.Add(new ListItem(GetDisplayValue(CurrentUdfSetup.ReadAccess.Value), CurrentUdfSetup.ReadAccess.Value));
			}

			// In Edit mode the stored value is selected when the condition holds, and otherwise
			// the current user's key is chosen. A value the list rejects falls back to "".
			try
			{
				if((Mode == DialogMode.Edit) && (ddl.Items.Contains(new ListItem("Public", "")) || !userField.Equals("")))
				{
					ddl.SelectedValue = userField.Value;
				}
				else
				{
					ddl.SelectedValue = CurrentUser.Key;
				}
			}
			catch (Exception)
			{
				ddl.SelectedValue = "";
			}
		}

		/// <summary>
		/// With the first full-access entry selected, read access is reset to its first entry and
		/// disabled on the server too, matching what the script does in the browser.
		/// </summary>
		private void SetupAccessRightsEnableEvents(DropDownList ddlOwner, DropDownList ddlReadAccess, string controlScript)
		{
			ddlOwner.Attributes.Add("onchange", controlScript);
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(controlScript)));

			if (ddlOwner.SelectedIndex == 0)
			{
				ddlReadAccess.SelectedIndex = 0;
				ddlReadAccess.Enabled = false;
			}

		}

		/// <summary>
		/// The click handler is set on the whole list. When recurring is clear, retain year is
		/// shown as checked and disabled, and SaveData then ignores it.
		/// </summary>
		private void SetupRetainYearEvents(CheckBoxList AttributesCheckBoxList, int ckAnnualIndex, int ckRetainIndex)
		{
			string event2Select = "controlRetainYear('AttributesCheckBoxList_" + ckAnnualIndex.ToString() + "','AttributesCheckBoxList_" + ckRetainIndex.ToString() + "');";
			AttributesCheckBoxList.Attributes.Add("onclick", event2Select);

			if (AttributesCheckBoxList.Items[ckAnnualIndex].Selected == false)
			{
				AttributesCheckBoxList.Items[ckRetainIndex].Selected = true;
				AttributesCheckBoxList.Items[ckRetainIndex].Attributes.Add("disabled", "disabled");
			}
			else
			{
				AttributesCheckBoxList.Items[ckRetainIndex].Attributes.Remove("disabled");
			}

		}

		/// <summary>
		/// Creates an option accessor and round-trips the cached sorted user list through the
		/// session, the same way Page_Load does.
		/// </summary>
		private OptionAccess CreateOptionAccess()
		{
			OptionAccess access = Master.CreateOptionAccess(LoginString);
			access.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = access.GetSortedUserList();
			return access;
		}

		/// <summary>
		/// Selects the item with the given value after clearing the current selection. If there is
		/// none and AddIfMissing is set, it inserts the value as both text and value at the top and
		/// selects it.
		/// </summary>
		private static void SelectDropdownValue(DropDownList DropdownCtrl, string sValue, bool AddIfMissing)
		{
			ListItem li = DropdownCtrl.Items.FindByValue(sValue);
			if (li != null)
			{
				DropdownCtrl.SelectedIndex = -1;
				li.Selected = true;
			}
			else if(AddIfMissing)
			{
				li = new ListItem(sValue, sValue);
				li.Selected = true;
				DropdownCtrl.Items.Insert(0, li);
				DropdownCtrl.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Works like the overload above, except that a missing item is inserted with the given
		/// display text instead of the raw value.
		/// </summary>
		private static void SelectDropdownValue(DropDownList DropdownCtrl, string sValue, string sText, bool AddIfMissing)
		{
			ListItem li = DropdownCtrl.Items.FindByValue(sValue);
			if (li != null)
			{
				DropdownCtrl.SelectedIndex = -1;
				li.Selected = true;
			}
			else if(AddIfMissing)
			{
				li = new ListItem(sText, sValue);
				li.Selected = true;
				DropdownCtrl.Items.Insert(0, li);
				DropdownCtrl.SelectedIndex = 0;
			}
		}

        /// <summary>
        /// A linear search of the table's items by key. If nothing matches, CurrentTableItem keeps
        /// its previous value.
        /// </summary>
        private void GetTableItem(string itemKey)
        {
            foreach (UdfSetupTableItem item in CurrentTableUdf.Items)
            {
                if (item.Key == itemKey)
                {
                    CurrentTableItem = item;
                    break;
                }
            }
        }

		/// <summary>
		/// The stored setup survives into the save postback, where WriteData reads it back as the
		/// sort anchor.
		/// </summary>
		private void PutSelectedUdfSetupInSession(UdfSetup setup)
		{
			this.Session["SelectedUdfSetup"] = setup;
		}

		private UdfSetup GetSelectedUdfSetupFromSession()
		{
			return (UdfSetup)(this.Session["SelectedUdfSetup"]);
		}

        /// <summary>
        /// Nothing happens unless both setups have a non-empty alternate sort value. A new setup in
        /// a selected folder is moved up once for each setup in the same folder. Otherwise it is
        /// moved up until its value is no longer greater than the selected setup's, then moved down
        /// once.
        /// </summary>
        private void MoveUpNewUDFSetup(UdfAccess udfAccess, UdfSetup newSetup, UdfSetup selectedSetup)
        {
            if (newSetup != null)
            {
                if (newSetup.AlternateSortValue.Value != "")
                {
                    if (selectedSetup != null)
                    {
                        if (selectedSetup.AlternateSortValue.Value != "")
                        {
                            long newSetupAlternateSortValue = System.Convert.ToInt64(newSetup.AlternateSortValue.Value);
                            long selectedSetupAlternateSortValue = System.Convert.ToInt64(selectedSetup.AlternateSortValue.Value);
                            if (selectedSetup.GetType().Equals(typeof(UdfSetupFolder)))
                            {
                                int numberOfUdfSetupInTheSameFolder = udfAccess.GetNumberOfUdfSetupInTheSameFolder(newSetup);

                                for (int i = 0; i < numberOfUdfSetupInTheSameFolder; i++)
                                {
                                    udfAccess.UdfSetupMoveUp(newSetup.Key);
                                }
                            }
                            else
                            {
                                // The sort value is read again from storage after every move,
                                // because the loop stops on the stored value rather than on a
                                // counter.
                                while (newSetupAlternateSortValue > selectedSetupAlternateSortValue)
                                {
                                    udfAccess.UdfSetupMoveUp(newSetup.Key);

                                    //Update the sort value
                                    UdfSetup tempSetup = new UdfSetup();
                                    tempSetup = ReadUdfSetup(newSetup.Key);
                                    newSetupAlternateSortValue = System.Convert.ToInt64(tempSetup.AlternateSortValue.Value);
                                }

                                //Reset it.
                                udfAccess.UdfSetupMoveDown(newSetup.Key);
                            }

                        }
                    }

                }
            }

        }
	}
}
