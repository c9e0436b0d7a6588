namespace Valraria.External.Dialogs.AddressBook.FavoriteList
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Web;
	using Valraria.Data;

	/// <summary>
	///		Code Behind Class for the ViewLists Web Form.
	/// </summary>
	public class ViewLists : MaxData, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Label listTitle;
		protected System.Web.UI.WebControls.ListBox FavoriteListBox;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtEntries;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Table Table8;
		protected System.Web.UI.WebControls.Table Table7;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnRemove;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Table Table999;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile) Context.Profile; }
		}

		FavoriteListAccess oFavoriteListAccess;
		private string CurrentEntryKey;
		private string CurrentMode;
		private RenvaZa.StrResourceMgr m_StrMgr;

		protected ASP.global_asax ApplicationInstance
		{
			get{ return (ASP.global_asax) Context.ApplicationInstance;  }
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// If the database cannot be opened the page renders with nothing filled in and no
			// error shown.
			try
			{
				OpenDB();
			}
			catch
			{
				// Returning here also skips reading the key and mode, so the later handlers in
				// this request run with them unset.
				return;
			}

			// get the mode and entry key
			CurrentEntryKey = Request["key"];
			CurrentMode = Request["mode"];

			// Default to the View mode
			if (null == CurrentMode)
				CurrentMode = "view";

			// Lowercasing makes the mode check case-insensitive, so "Remove" and "REMOVE" both
			// select remove mode.
			CurrentMode = CurrentMode.ToLower();

			// If we're responding to the loading postback, this dialog
			// will simply fill up with the lists that this entry appears on,
			// and will allow the user to remove the entry from them.

			if (IsPostBack && "Loading" == Request["__EVENTARGUMENT"])
			{
				oFavoriteListAccess = Master.CreateFavoriteListAccess(this.LoginString);
				AbEntryAccess oAbEntryAccess = Master.CreateAbEntryAccess(this.LoginString);
				FavoriteListList listAll = oFavoriteListAccess.ReadList();

				// Clear out the listbox of all items
				FavoriteListBox.Items.Clear();

				// Any mode other than "view" or "remove" falls through to add mode.
				if (CurrentMode == "view" || CurrentMode == "remove")
				{
					listTitle.Text = m_StrMgr.GetString( -1, "FLD_FAVLIST_ASSIGNTO" );
					btnAdd.Visible = false;
					btnRemove.Visible = CurrentMode == "remove";

					// If we're removing, give special instructions.
					if (btnRemove.Visible)
					{
						pageTitle.InnerText = m_StrMgr.GetString( -1, "FLD_FAVLIST_REMOVEFROM" );
						CloseButton.Text = m_StrMgr.GetString( -1, "GEN_DIALOG_CANCEL" );
					}
					else
					{
                        pageTitle.InnerText = m_StrMgr.GetString( -1, "FLD_FAVLIST_VIEW" );
					}

					// loop through all lists
					foreach (FavoriteList oFavoriteList in listAll)
					{
						// One read per favourite list, so the cost grows with the number of lists
						// times their sizes.
						AbEntryList listEntries = oAbEntryAccess.ReadList("FLIST(" + oFavoriteList.Key + ")");

						foreach (AbEntry oAbEntry in listEntries)
						{
							// The key comparison is ordinal and case-sensitive; CurrentEntryKey
							// comes straight from the "key" query value.
							if (oAbEntry.Key == CurrentEntryKey)
							{
								// add this list to the listbox
								FavoriteListBox.Items.Add(new ListItem(oFavoriteList.Name.Value, oFavoriteList.Key));
								// Stop at the first match so a list is added at most once even if
								// the entry appears in it twice.
								break;
							}
						}
					}
				}
				else
				{
					// Not viewing -- so we're adding.  When adding, we only show lists to which the
					// item is _NOT_ already assigned.  Not much reason to reassign the item
					// to a list it is already on, right?

					// update labels
					listTitle.Text = "Available Favorite Lists";
					btnAdd.Visible = true;
					btnRemove.Visible = false;
					CloseButton.Text = "Cancel";
					pageTitle.InnerText = "Add to Favorite List";

					// loop through all lists
					foreach (FavoriteList oFavoriteList in listAll)
					{
						AbEntryList listEntries = oAbEntryAccess.ReadList("FLIST(" + oFavoriteList.Key + ")");
						bool found = false;

						foreach (AbEntry oAbEntry in listEntries)
						{
							if (oAbEntry.Key == CurrentEntryKey)
							{
								found = true;
								break;
							}
						}

						// If the item is already in the list, then we don't add it
						if (!found)
							FavoriteListBox.Items.Add(new ListItem(oFavoriteList.Name.Value, oFavoriteList.Key));
					}
				}
			}
			else if (!IsPostBack)
			{
				//update the dialog labels so the user knows what is going on
				listTitle.Text = "Loading...";
				pageTitle.InnerText = "Loading...";
				FavoriteListBox.Items.Add( new ListItem("[Please wait...]", "") );
				// The first GET only shows a placeholder and queues a client postback with
				// argument "Loading" after 500 ms; that postback fills the list, so the page
				// appears before the per-list reads run.
				RegisterClientScriptBlock("", "<script>setTimeout(\"" + GetPostBackEventReference(this, "Loading") + "\", 500);</script>");
			}
		}

		private void FavoriteListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// update the detail display for the currently selected favorite list
			SetDetailsForSelectedFavoriteList();
		}

		// Set the number and description of entries for the selected favorite list
		private void SetDetailsForSelectedFavoriteList()
		{
			// "Unknown" stays when nothing is selected or the count lookup throws.
			string number = "Unknown";
			string description = "";

			// If an item is selected
			if (-1 < FavoriteListBox.SelectedIndex)
			{
				string key = FavoriteListBox.SelectedValue.ToString();
				oFavoriteListAccess = Master.CreateFavoriteListAccess(this.LoginString);

				// The two lookups are guarded separately, so a failed count still lets the
				// description show, and the other way round.
				try
				{
					number = oFavoriteListAccess.GetNumberOfVisibleEntries(key).ToString();
				}
				catch (System.Exception) {}

				try
				{
					description = oFavoriteListAccess.GetDescription(key);
				}
				catch (System.Exception) {}
			}

			txtEntries.Text = number;
			txtDescription.Text = description;
		}
	
		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			// OnInit runs before Page_Load, so the string manager is in place before any label
			// lookup.
			m_StrMgr = (RenvaZa.StrResourceMgr) Session["StringResourceManager"];

			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			this.FavoriteListBox.SelectedIndexChanged += new System.EventHandler(this.FavoriteListBox_SelectedIndexChanged);
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
		}
		#endregion

		/// <summary>
		/// Handles the CloseButton click event to exit the dialog.
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Valraria.External.Dialogs.TabbedDialogs.jscript.closeDialog( this );
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Nothing happens when no list is selected; the dialog stays open.
			if (-1 < FavoriteListBox.SelectedIndex)
			{
				// update the selected fav list
				string key = FavoriteListBox.SelectedValue.ToString();
				oFavoriteListAccess = Master.CreateFavoriteListAccess(this.LoginString);

				System.Collections.ArrayList list = new System.Collections.ArrayList();
				// The access call takes a collection, so the single entry key is wrapped in a
				// one-item list.
				list.Add(CurrentEntryKey);

				try
				{
					oFavoriteListAccess.AddEntriesToFavoriteList(key, list);
				}
				catch (System.Exception ex)
				{
					// On failure the dialog stays open so the user can retry or cancel.
					Valraria.External.Dialogs.TabbedDialogs.jscript.alert( this, "Unable to add entry! Exception: " + ex.ToString() );
					return;
				}

				// finally close the dialog after doing some work
				Valraria.External.Dialogs.TabbedDialogs.jscript.closeDialog( this );
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (-1 < FavoriteListBox.SelectedIndex)
			{
				// update the selected fav list
				string key = FavoriteListBox.SelectedValue.ToString();
				oFavoriteListAccess = Master.CreateFavoriteListAccess(this.LoginString);

				System.Collections.ArrayList list = new System.Collections.ArrayList();
				// Same one-item wrapping as in btnAdd_Click.
				list.Add(CurrentEntryKey);

				try
				{
					oFavoriteListAccess.RemoveEntriesFromFavoriteList(key, list);
				}
				catch (System.Exception ex)
				{
					Valraria.External.Dialogs.TabbedDialogs.jscript.alert( this, "Unable to remove entry! Exception: " + ex.ToString() );
					return;
				}

				// finally close the dialog after doing some work
				Valraria.External.Dialogs.TabbedDialogs.jscript.closeDialog( this );
			}
		}
	}
}
