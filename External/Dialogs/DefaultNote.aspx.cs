namespace Valraria.External.Dialogs {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Valraria.Data;

    /// <summary>
    /// Dialog for editing the default note of the logged in user
    /// </summary>
    public class DefaultNoteDlg : System.Web.UI.Page, IRequiresSessionState {
    
        
        /// <summary>
        /// These field names are tied to the control IDs in the page markup, and ASP.NET only wires
        /// them up when the names match.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox noteText;
        protected System.Web.UI.WebControls.Button btnOk;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Label NotePropertiesLabel;
        protected System.Web.UI.WebControls.Label OwnerLabel;
        protected System.Web.UI.WebControls.DropDownList OwnerDropdown;
        protected System.Web.UI.WebControls.Label CategoryLabel;
        protected System.Web.UI.WebControls.DropDownList CategoryDropdown;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        #region Member Variables

        private ArrayList PossibleTypes;
        private string LoginString;
        private AddressBookMaster Master;        
        private NoteAccess noteAccess;
        private OptionAccess optAccess;
        private User CurrentUser;
        // create the variable to recognize note type
        private string NoteType = "abentry";

        #endregion
        #region Private Methods
 
        /// <summary>
        /// Event handler for the Page_Load event.
        /// This method initializes the dialog box webform
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">EventArgs that triggered the event</param>
        protected void Page_Load(object sender, System.EventArgs e) {
            // CheckLogin throws when the session is not valid. A missing "maxAb" object leaves
            // Master null, so the Create calls throw too. Both cases end in the catch below.
            try {
                // throws and exception if it fails to validate session
                LoginString = Valraria.External.UserAccess.CheckLogin(this);
                // attatch the database objects for default note usage     
                if (Session["maxAb"] != null) {
                    // Master is only assigned when the session holds it. Otherwise it stays null
                    // until the Create call below.
                    Master = (Valraria.Data.AddressBookMaster)Session["maxAb"];
                }
                // retrieve the logged in user object
                CurrentUser = Session["loggedInUser"] as Valraria.Data.User; 
                // create database accessor objects for default notes
                noteAccess = Master.CreateNoteAccess(LoginString);
                optAccess = Master.CreateOptionAccess(LoginString);
            }
            catch {

                // if user is not logged in, then close the
                // dialog and throw user back to login screen
                Valraria.External.Dialogs.TabbedDialogs.jscript.closeDialog(this, "sessionexpired");
                return;
            }

            // retrieve the note type from url
            GetNoteType();
            
            // If this is the first time through the page...
            if (!IsPostBack) FillForm();
        }

        /// <summary>
        /// Initialize the webform 
        /// </summary>
        private void FillForm() {
            
            // get default note based on the note type
            DefaultNote defNote = GetDefaultNote();
            // Stays 0 only if NoteType matches none of the cases. GetNoteType has already thrown
            // in that case, so FillForm never sees it.
            int entityType = 0;
     
            // set the entity type for focused in for opt lists
            switch (NoteType) {
                case "abentry":  entityType = 1; break;
                case "cscase":   entityType = 2; break;
                case "opportunity":     entityType = 3; break;
                case "campaign":  entityType = 4; break;
            }
   
            // retrieve the category list box  
            MxString cat = defNote.Category;
            // The category choices are narrowed to the entity type, so each note type gets its own
            // category list.
            OptionList catList = optAccess.ReadList(cat.OptionListId, cat.FieldName, cat.Value, entityType);
      

            // fill out the owner dropdown
            FillDropdown(optAccess.ReadList(defNote.Owner), OwnerDropdown, defNote.Owner.Value);

            // fill out the category dropdown
            FillDropdown(catList, CategoryDropdown, cat.Value);
      
            // format notetext with proper culture
            noteText.Text = defNote.Text.ToFriendlyString(MaxData.GetPortalCultureString(this));
        }

        /// <summary>
        /// Fill out the dropdowns
        /// </summary>
        /// <param name="optList">Option list object to be filled in dropdown</param>
        /// <param name="dropdown">Dropdown to be filled in with given option list data </param> 
        /// <param name="defValue">Default value to be selected in the dropdown </param> 
        private void FillDropdown(OptionList optList, DropDownList dropdown, string defValue) {

            // skip if no list was returned
            if (optList == null) return;

            // bind the databse data to the given dropdown list control
            dropdown.DataTextField = "DisplayValue";
            // The value saved back is FieldValue. DisplayValue is only what the user sees.
            dropdown.DataValueField = "FieldValue";
            dropdown.DataSource = optList;
            // DataBind replaces all items, so the blank entry must be inserted after it.
            dropdown.DataBind();

            // select the empty option as first index
            dropdown.Items.Insert(0, new ListItem("", ""));

            // select the given value as default item in the dropdown
            if (dropdown.Items.FindByValue(defValue) != null) {
                // Only one item may be marked Selected, which holds here because the dropdown was
                // just rebound.
                dropdown.Items.FindByValue(defValue).Selected = true;
            }
        }

        /// <summary>
        /// Get the default note based on the note type.
        /// </summary>
        private DefaultNote GetDefaultNote() {
           // The switch strings must match the entries in PossibleTypes exactly, in lower case.
           switch (NoteType) {
                case "abentry":  return noteAccess.ReadDefaultAbEntryNote(CurrentUser.Key);
                case "cscase":   return noteAccess.ReadDefaultCSCaseNote(CurrentUser.Key); 
                case "opportunity":     return noteAccess.ReadDefaultOpportunityNote(CurrentUser.Key);
                case "campaign":  return noteAccess.ReadDefaultCampaignNote(CurrentUser.Key);
            }
            // Reached only for a type outside the four. GetNoteType rejects those first, so
            // callers that run after it never get null.
            return null;
        }

        /// <summary>
        /// Set the default note based on the note type
        /// </summary>
        /// <param name="defNote">default note to be based on the note type</param>
        private void SetDefaultNote(DefaultNote defNote) {
            switch (NoteType) {
                case "abentry":  noteAccess.SetDefaultAbEntryNote(defNote, CurrentUser.Key); break;
                case "cscase":   noteAccess.SetDefaultCSCaseNote(defNote, CurrentUser.Key); break;
                case "opportunity":     noteAccess.SetDefaultOpportunityNote(defNote, CurrentUser.Key); break;
                case "campaign":  noteAccess.SetDefaultCampaignNote(defNote, CurrentUser.Key); break;
            }
        }

        /// <summary>
        /// Get the note type from the url
        /// </summary>
        private void GetNoteType() {
            // allocate space for the possible note types
            PossibleTypes = new ArrayList();
            // This order is also the order listed in the error message.
            PossibleTypes.Add("abentry");
            PossibleTypes.Add("cscase");
            PossibleTypes.Add("opportunity");
            PossibleTypes.Add("campaign");

            // retrieve the type from the url
            if (Request.QueryString["type"] != null)
                NoteType = Request.QueryString["type"].ToLower();

            // validate type by checking against defined possible type
            bool match = false;
            for (int i =0; i < PossibleTypes.Count; i++) {
                if (NoteType == PossibleTypes[i].ToString()) {
                    match = true;
                    break;
                }
            }

            // if no match is found alert the server
            // with a list of possible types expected
            if (!match) {
                // For example, the message reads "Allowed types:
                // abentry,cscase,opportunity,campaign". A comma goes between entries, with none
                // after the last.
                string types =  "Allowed types: ";
                for(int i =0; i < PossibleTypes.Count; i++) {
                    types += PossibleTypes[i];
                    if(i < PossibleTypes.Count - 1) types += ",";
                }
                // GetNoteType is called outside the try in Page_Load, so this exception leaves the
                // page instead of closing the dialog.
                throw new Exception("Invalid NoteType parameter. " + types);
            }
        }

        #endregion
        #region Web Form Designer Generated Code
        /// <summary>
        /// This méthod initializes the dialog box webform
        /// </summary>
        /// <param name="e">EventArgs that triggered teh event</param>
        protected override void OnInit(EventArgs e) {
            // Required for Designer support
            InitializeComponent();
            // Handlers are attached before base.OnInit so that they are in place before the
            // postback events are raised.
            base.OnInit(e);
        }
        
        /// <summary>
        /// Initialize the webcontrols
        /// </summary>
        private void InitializeComponent() {    
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// When cancel button is clicked close the dialog box.
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">EventArgs that triggered the event</param>
        private void btnCancel_Click(object sender, System.EventArgs e) {     
            // Nothing is saved. The dialog only closes.
            Valraria.External.Dialogs.TabbedDialogs.jscript.closeDialog(this);    
        }

        /// <summary>
        /// When ok button is clicked save the default note and close the dialog box.
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">EventArgs that triggered the event</param>
        private void btnOk_Click(object sender, System.EventArgs e) {
            try {
                // The note is read again from the database instead of being kept from the first
                // load. Only text, owner and category are overwritten, and any other stored
                // properties stay as they were.
                DefaultNote defNote = GetDefaultNote();
                // The raw textbox text is stored as typed. It is not converted back from the
                // culture formatting used by ToFriendlyString when loading.
                defNote.Text.Value = noteText.Text;
                // A blank selection gives "", which clears the owner.
                defNote.Owner.Value = OwnerDropdown.SelectedValue;
                defNote.Category.Value = CategoryDropdown.SelectedValue;
                SetDefaultNote(defNote);
            }
            catch (Exception ex) {
                // The exception text goes to the user in an alert.
                Valraria.External.Dialogs.TabbedDialogs.jscript.alert(this, "Exception while saving default note: " + ex.ToString());
                // Returning here keeps the dialog open, so the user's edits are not lost.
                return;
            }
            // The dialog closes only after a save with no exception.
            Valraria.External.Dialogs.TabbedDialogs.jscript.closeDialog(this); 
        }
        #endregion
    }
}
