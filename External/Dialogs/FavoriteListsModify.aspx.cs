/*
 * Lets the user pick one of their favorite lists and an entry scope ("SELECTED", "CURRENT" or
 * "ALL") for adding to or removing from that list. On each load, DoGeneralSettingsOnLoad builds
 * the list and entry access objects from the login string and address book master held in session.
 * If that succeeds, Page_Load fills the sorted list box on the first request only, reads the
 * "mode" and "emp" query parameters to set the captions and the scope choices, and shows the entry
 * count and description of the selected list. OkButton_Click stores the chosen key and scope in
 * session and closes the window.
 */
namespace Valraria.External.Dialogs
{
   using System;
   using System.Collections;
   using Valraria.Data;
   using System.Web.UI.WebControls;
   using Valraria.External.StaticClasses;

   /// <summary>
   /// Add to or remove from favorite list.
   /// Query string params:
   /// *mode=ADD or REM - ADD by default
   /// *emp - 1 if the SELECTED option is not to be made available. Available by default.
   /// </summary>
   public class FavoriteListsModify : System.Web.UI.Page
   {
      protected System.Web.Profile.DefaultProfile Profile
      {
         get { return (System.Web.Profile.DefaultProfile)(Context.Profile); }
      }
      protected ASP.global_asax ApplicationInstance
      {
         get { return (ASP.global_asax)(Context.ApplicationInstance); }
      }

      protected System.Web.UI.HtmlControls.HtmlGenericControl PageCaption;
      protected System.Web.UI.WebControls.Label lbTopCaption;
      protected System.Web.UI.WebControls.RadioButtonList rdClientList;
      protected System.Web.UI.WebControls.Table Table1;
      protected System.Web.UI.WebControls.Table Table5;
      protected System.Web.UI.WebControls.Label Label1;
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
      protected System.Web.UI.WebControls.Table Table9;
      protected System.Web.UI.WebControls.Button OkButton;
      protected System.Web.UI.WebControls.Button CancelButton;
      protected System.Web.UI.WebControls.Table Table2;
      protected System.Web.UI.HtmlControls.HtmlForm FavListsForm;

    
      /// <summary>
      /// Set on every request by DoGeneralSettingsOnLoad from the "maxAb" session value, and used
      /// there to create the two access objects below.
      /// </summary>
      private Valraria.Data.AddressBookMaster addressBookMaster;
      private FavoriteListAccess oFavoriteListAccess;
      private AbEntryAccess oAbEntryAccess; 

      /// <summary>
      /// Defaults to true, and is false only when the "mode" query parameter is exactly "REM"; it
      /// selects the caption text.
      /// </summary>
      private  bool m_bIsAdd;
      /// <summary>
      /// Defaults to true, and is false only when "emp" is exactly "1"; it then preselects
      /// "CURRENT" and disables the "SELECTED" radio button on the client.
      /// </summary>
      private bool m_bIsOkToShowSelectedOption;

      /// <summary>
      /// Returns false when any session lookup or access object creation throws, after closing the
      /// window with "sessionexpired" for UnauthorizedAccessException and "exception" for anything
      /// else. A missing session key fails in ToString with a NullReferenceException and so takes
      /// the "exception" path.
      /// </summary>
      private bool DoGeneralSettingsOnLoad()
      {
         // Do very general page setup stuff.
         try
         {
            string loginString = Session["loginString"].ToString();
            addressBookMaster = (AddressBookMaster)Session["maxAb"];
            oFavoriteListAccess = this.addressBookMaster.CreateFavoriteListAccess(loginString);
            oAbEntryAccess = this.addressBookMaster.CreateAbEntryAccess(loginString);
            Images.SetPortalFolderName(Session["PortalRootName"].ToString());
         }
         catch (System.UnauthorizedAccessException)
         {
            JavaScript.CloseWindow(this, "sessionexpired");
            return false;
         }
         catch ( Exception )
         {
            JavaScript.CloseWindow(this, "exception");
            return false;
         }
         return true;
      }

      private void PopulateList()
      {
         // On postbacks the list box items and selection come back from view state, so rebinding
         // here would reset the user's choice.
         if ( IsPostBack )
            return;

         // Populate List Control
         FavoriteListList list = oFavoriteListAccess.ReadList();
         FavoriteListBox.DataSource = SortFavoriteListList(list);
         FavoriteListBox.DataTextField = "DisplayName";
         FavoriteListBox.DataValueField = "Key";
         FavoriteListBox.DataBind();

         // Sentinel: only an item whose text compares greater than this run of Z's (for example, a
         // longer run of Z's) replaces it.
         string maxString = "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";

         foreach (ListItem itm in FavoriteListBox.Items)
         {
            itm.Selected = false;
            // Each step keeps the greater of the two texts, so after the loop maxString holds the
            // greatest text above the sentinel. If no text is above it, maxString still equals the
            // sentinel.
            if (0 < itm.Text.CompareTo(maxString))
            {
               maxString = itm.Text;
            }
         }

         // Names such as "Clients" all sort below the sentinel, so this branch is skipped and the
         // first (sorted) item is selected instead. FindByText takes the first match when texts
         // repeat.
         if (0 != maxString.CompareTo("ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ"))
         {
            FavoriteListBox.Items.FindByText(maxString).Selected = true;
         }
         else if (0 < FavoriteListBox.Items.Count)
         {
            FavoriteListBox.Items[0].Selected = true;
         }
      }

      protected void Page_Load(object sender, System.EventArgs e)
      {
         // Do dumb stuff if anything goes wrong.
         if (DoGeneralSettingsOnLoad())
         {
            // Do ultra-smart page setup stuff.
            PopulateList();

            m_bIsAdd = true;
            m_bIsOkToShowSelectedOption = true;
            try
            {
               // A missing parameter makes ToString throw on null; the empty catch then keeps the
               // default of true.
               m_bIsAdd = !(0 == Request.QueryString["mode"].ToString().CompareTo("REM"));
            }
            catch (Exception) {}
            try
            {
               m_bIsOkToShowSelectedOption = !(0 == Request.QueryString["emp"].ToString().CompareTo("1"));
            }
            catch (Exception) {}
            if (m_bIsAdd)
            {
               this.lbTopCaption.Text = "Add to Favorite List";
               this.PageCaption.InnerText = "Add to Favorite List";
            }
            else
            {
               this.lbTopCaption.Text = "Remove from Favorite List";
               this.PageCaption.InnerText = "Remove from Favorite List";
            }

            // These initial additions will only get executed ONCE PER PAGING SESSION.
            if (0 == this.rdClientList.Items.Count)
            {
               this.rdClientList.Items.Add(new ListItem("Selected entries", "SELECTED"));
               this.rdClientList.Items.Add(new ListItem("Current entry", "CURRENT"));
               this.rdClientList.Items.Add(new ListItem("All entries", "ALL"));

               if (m_bIsOkToShowSelectedOption)
               {
                  rdClientList.SelectedValue ="SELECTED";
               }
               else
               {
                  rdClientList.SelectedValue = "CURRENT";
                  // Disables the first radio button ("SELECTED") in the browser by its generated
                  // client ID.
                  string myJavaScript = "var blah = document.getElementById('rdClientList_0'); if (blah) blah.disabled = true; else alert('cannot get blah!');";
                  this.Controls.Add(new System.Web.UI.LiteralControl(string.Format("<script>{0}</script>", myJavaScript)));
               }
            }

            // This runs on every load. On a postback that changes the selection, the
            // SelectedIndexChanged handler runs after Page_Load and refreshes the details again.
            SetDetailsForSelectedFavoriteList();
            EnableAndDisableButtons();
         }

         // Close the window if the user gives up.
         CancelButton.Attributes.Add("onclick","window.close();");
         JavaScript.SetDefaultButton(this,this.OkButton.ID);
      }

      private void EnableAndDisableButtons()
      {
         // Do zero-brain-activity Enable/Disable Button logic.

         bool isEmpty = (0 == FavoriteListBox.Items.Count);
         // OK is disabled when the user has no favorite lists, so OkButton_Click has nothing to
         // return.
         OkButton.Enabled = !isEmpty;
      }

      #region Web Form Designer generated code
      override protected void OnInit(System.EventArgs e)
      {
         //
         // CODEGEN: This call is required by the ASP.NET Web Form Designer.
         //
         InitializeComponent();
         // Handlers are attached before base.OnInit, so they are in place before postback events
         // are raised.
         OkButton.Click += new System.EventHandler(this.OkButton_Click);
         FavoriteListBox.SelectedIndexChanged += new System.EventHandler(this.FavoriteListBox_SelectedIndexChanged);
         base.OnInit(e);
      }
		
      /// <summary>
      ///		Required method for Designer support - do not modify
      ///		the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
      }
      #endregion

      private void OkButton_Click(object sender, System.EventArgs e)
      {
         // Return the Favorite List selected.
         if (-1 < FavoriteListBox.SelectedIndex)
         {
            string keyString = FavoriteListBox.SelectedValue.ToString();
            string mode = rdClientList.SelectedValue.ToString();
            // These session keys carry the chosen list key and scope ("SELECTED", "CURRENT" or
            // "ALL") to whatever code runs after the dialog closes.
            Session["favoriteListModifyListKey"] = keyString;
            Session["favoriteListModifyKeyMode"] = mode;
            JavaScript.CloseWindow(this, FavoriteListBox.SelectedValue);
         }
      }

      private FavoriteListList SortFavoriteListList(FavoriteListList fList)
      {
         // Copied into an ArrayList so it can be sorted with the non-generic IComparer, then
         // rebuilt as a FavoriteListList for data binding.
         ArrayList arrayList = new ArrayList(fList);
         IComparer comparer = (IComparer)new Valraria.External.Dialogs.FavoriteListComparer();
         arrayList.Sort(comparer);
         FavoriteListList sortedList = new FavoriteListList();
         for (int i=0; i<arrayList.Count; i++)
         {
            sortedList.Add((FavoriteList)arrayList[i]);
         }
         return sortedList;
      }

      private void FavoriteListBox_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         SetDetailsForSelectedFavoriteList();
      }

      private void SetDetailsForSelectedFavoriteList()
      {
         // Set all contents to default (Unknown) values.
         string nEntries = "Unknown";
         string desc = "";

         if (-1 < FavoriteListBox.SelectedIndex)
         {
            string favoriteListKey = FavoriteListBox.SelectedValue.ToString();
            // Populate any of these if you can, otherwise use the default values.
            try
            {
               nEntries = oFavoriteListAccess.GetNumberOfVisibleEntries(favoriteListKey).ToString();
            }
            catch (Exception) {}
            try
            {
               desc = oFavoriteListAccess.GetDescription(favoriteListKey);
            }
            catch (Exception) {}
         }

         // Display the newly obtained data on the output.
         txtEntries.Text = nEntries;
         txtDescription.Text = desc;
      }
   }
}
