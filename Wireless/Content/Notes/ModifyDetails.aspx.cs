using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.MobileControls;
using Valraria;
using Valraria.Data;

namespace Valraria.Wireless.Content.Notes
{

public class ModifyDetails : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
{
    public const bool DoNotShowEmptyRows = true;

    protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
    protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
    protected System.Web.UI.MobileControls.Panel modifyDetailsPanel;
    protected System.Web.UI.MobileControls.Command btnOk;
    protected System.Web.UI.MobileControls.Command btnCancel;
    protected System.Web.UI.MobileControls.Form Form1;
    private RenvaZa.StrResourceMgr m_StrMgr;

//string variables used for holding interface strings
    protected string interfaceStringDate = "";
    protected string interfaceStringTime = "";
    protected string interfaceStringCategory = "";
    protected string interfaceStringFullAccess = "";
    protected string interfaceStringReadAccess = "";
    protected string interfaceStringText = "";
    protected string interfaceStringOk = "";
    protected string interfaceStringCancel = "";

    protected System.Web.UI.MobileControls.Image backLink;
    private Valraria.Wireless.PanelControls.Notes.PanelControls pcs;

    //if you go to this page from another page, again the keys will be passed in querystring
    private Encodable CurrentKey;
    private Encodable ParentKey;

    //"CurrentEntry" contains the note to be modified/ created
    private Valraria.Data.Note CurrentEntry;


    protected System.Web.UI.MobileControls.Image mainLink;

    private Valraria.Data.NoteAccess eAccess;
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
    get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    private void SetInterfaceStrings()
    {
        // The string manager must already be in the session, or the page fails before the rights
        // check messages.
        m_StrMgr = (RenvaZa.StrResourceMgr)this.Session["StringResourceMgr"];
        interfaceStringDate = m_StrMgr.GetString(- 1, "GEN_NOTE_DATE");
        interfaceStringTime = m_StrMgr.GetString(- 1, "GEN_NOTE_TIME");
        interfaceStringCategory = m_StrMgr.GetString(- 1, "GEN_NOTE_CATEGORY");
        interfaceStringFullAccess = m_StrMgr.GetString(- 1, "GEN_NOTE_FULL_ACCESS");
        interfaceStringReadAccess = m_StrMgr.GetString(- 1, "GEN_NOTE_READ_ACCESS");
        interfaceStringText = m_StrMgr.GetString(- 1, "GEN_NOTE_TEXT");
        interfaceStringOk = m_StrMgr.GetString(- 1, "GEN_TXT_OK");
        interfaceStringCancel = m_StrMgr.GetString(- 1, "GEN_TXT_CANCEL");

        // DataBind pushes the interface strings into markup expressions.
        DataBind();
    }
    protected void Page_Load(Object Src, EventArgs E)
    {
        // Check this session has been validated.
        SessionManagement.CheckAccess(this);

        SetInterfaceStrings();

        // Get parentkey querystring
        ParentKey = null;
        CurrentKey = null;
        // A missing or unreadable query string key leaves the field null. A null CurrentKey means
        // "create" everywhere on this page.
        try {
            ParentKey = new Encodable(this, "parentkey");
        }
        catch(Exception) {
        }

        try {
            CurrentKey = new Encodable(this, "key");
        }
        catch(Exception) {
        }

        // Rights are checked on every load, postbacks included, so a user who loses a right is
        // stopped before saving.
        if (null != CurrentKey)
        {
            // modify existing note
            if( !SessionManagement.CurrentUser(this).Rights.NoteModify.Value ) {
                throw new NoRightsException(m_StrMgr.GetString( -1, "GEN_NOTE_MODIFY"));
            }
        }
        else
        {
            // create new note
            if( !SessionManagement.CurrentUser(this).Rights.NoteInsert.Value ) {
                throw new NoRightsException(m_StrMgr.GetString( -1, "GEN_NOTE_CREATE"));
            }
        }

        // Initialise panel generator
        pcs = new Valraria.Wireless.PanelControls.Notes.PanelControls(modifyDetailsPanel);

        // fix for iPhone and Safari browser on tablet wide textbox
        // we don't do this as a DeviceSpecific scenario, because we already know the user agent and therefore know that its "facilitating device identification"
        if (Convert.ToBoolean(Session["__IsSafari__"]) || Convert.ToBoolean(Session["__IsOpera__"]))
        {
            // MultiLineInput does not support Width property :(
            // so we have to reduce textbox width gradually
            MiveNex.MultiLineInput  text = (MiveNex.MultiLineInput)modifyDetailsPanel.Content.FindControl("txtText");
            text.Cols = 20;
        }

        if (! IsPostBack)
        {
            BackLinkManagement.SetSubst(this);

            // We've just come from a details page and can populate the form, otherwise assume we're queued from a previous modification attempt
            if(null != Request.QueryString["key"] || null != Request.QueryString["parentkey"])
            {
                DisplayTombstone();
            }
        }
    }

    //-*-*-*-*-*-*-* on click
    protected void btnOk_OnClick(object sender, System.EventArgs e)
    {
        //Get a new note access
        String strLogin = SessionManagement.LoginString(this);
        eAccess = SessionManagement.ABMaster(this).CreateNoteAccess(strLogin);

        // Find the error label
        System.Web.UI.MobileControls.Label errorLabel = (System.Web.UI.MobileControls.Label)this.modifyDetailsPanel.Content.FindControl("errorLabel");

        try
        {
            //Check the input validity
            if(pcs.Text.TextValue.CompareTo(string.Empty) == 0)
            {
                throw new InputDataException(m_StrMgr.GetString( -1, "MSG_NOTE_EMPTY"));
            }

            Valraria.Data.Note newNote = new Valraria.Data.Note();

            if (pcs.Text.TextValue.Length > newNote.Text.MaximumCharacters)
            {
                // The message is formatted with the maximum length first and the actual length
                // second.
                throw new InputDataException(String.Format(m_StrMgr.GetString( -1, "MSG_NOTE_LENGTH"), newNote.Text.MaximumCharacters, pcs.Text.TextValue.Length));
            }

            //Construct the new note date/time
            int iMonth = pcs.DateMonth.SelectedIndex + 1;
            String strAmPm;
            if(0 == pcs.TimeAmPm.SelectedIndex)
                strAmPm = m_StrMgr.GetString( -1, "GEN_TXT_AM");
            else
                strAmPm = m_StrMgr.GetString( -1, "GEN_TXT_PM");
            // The year list holds two-digit values, so "20" is prefixed to them; "24" becomes
            // 2024. The date is turned back into a string in the current culture's short format
            // before it is parsed together with the time.
            String strDate = new DateTime(int.Parse("20" + pcs.DateYear.Selection.Value), iMonth, int.Parse(pcs.DateDay.Selection.Value)).ToShortDateString();

            // This default only holds if the parse below fails. Either way the value uses the
            // "yyyy-MM-dd HH:mm:ss.000" pattern.
            String strDT = strDT = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.000");

            try
            {
                // The hour, minute and AM/PM text are joined with the date into one string, for
                // example "2024-03-05 3:07 PM" in some cultures. Any parse failure falls back to
                // the current time instead of rejecting the save.
                strDT = MaxData.ParseStringToMxDateTime(strDate + " " + pcs.TimeHour.Selection.Value + ":" + pcs.TimeMinute.Selection.Value + " " + strAmPm);
            }
            catch
            {
                strDT = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.000");
            }

        //Current user
        User theUser = SessionManagement.CurrentUser(this);

        //If the key is not null, the user is modifying an existing note, else a new note is created
        if(null != CurrentKey)
        {
            // The note is read again from storage on save, so the ownership check uses the stored
            // owner, not values posted by the form.
            CurrentEntry = MaxData.getNoteByKey(eAccess, CurrentKey.Value);

            //current user may only modify notes he is allowed to modify
            CheckNoteOwnership(theUser, strLogin);

            //modify exisiting note, if this note is not a notefollowup the category can also be changed
            if(Note.NoteType.NOTE == CurrentEntry.Type.Value)
            {
                // The category is cleared first and then set from the first selected item, so no
                // selection saves an empty category. This happens only for notes of the NOTE type;
                // the category of other types is left untouched.
                CurrentEntry.Category.Value = "";
                foreach(MobileListItem mli in pcs.Category.Items)
                {
                    if(mli.Selected)
                    {
                        CurrentEntry.Category.Value = mli.Text;
                        break;
                    }
                }
            }

            //Update owner and read access
            CurrentEntry.Owner.Value = "";
            foreach(MobileListItem mli in pcs.Owner.Items)
            {
                if(mli.Selected)
                {
                    CurrentEntry.Owner.Value = mli.Value;
                    break;
                }
            }

            CurrentEntry.ReadAccess.Value = "";
            foreach(MobileListItem mli in pcs.ReadAccess.Items)
            {
                if(mli.Selected)
                {
                    CurrentEntry.ReadAccess.Value = mli.Value;
                    break;
                }
            }

            //block making the note private if this user does not have the right
            if (!theUser.Rights.AllowPrivateEntries.Value)
            {
            // An owner equal to the user's own key is treated as a private note. Without the
            // private-entries right, this is rejected before any update is made.
            if (CurrentEntry.Owner.Value == theUser.Key)
            {
                   throw new InputDataException(m_StrMgr.GetString( -1, "MSG_NOTE_NOT_ALLOW_CREATE_PRIV"));
            }
            }


            CurrentEntry.DateTime.Value = strDT;
            CurrentEntry.Text.Value = pcs.Text.TextValue;

            // If the update throws, ClearSubst is skipped and the error label shows the message.
            eAccess.Update(CurrentEntry);

            //reset the labels only after saving the note
            BackLinkManagement.ClearSubst(this);
        }
        else
        {
            //there is no key, a new note is to be created ..

            //create a new note
            CurrentEntry = new Valraria.Data.Note(ParentKey.Value);

            CurrentEntry.Category.Value = "";
            foreach(MobileListItem mli in pcs.Category.Items)
            {
                if(mli.Selected)
                {
                    CurrentEntry.Category.Value = mli.Text;
                    break;
                }
            }
            //Set owner and read access
            CurrentEntry.Owner.Value = "";
            foreach(MobileListItem mli in pcs.Owner.Items)
            {
                if(mli.Selected)
                {
                    CurrentEntry.Owner.Value = mli.Value;
                    break;
                }
            }

            CurrentEntry.ReadAccess.Value = "";
            foreach(MobileListItem mli in pcs.ReadAccess.Items)
            {
                if(mli.Selected)
                {
                    CurrentEntry.ReadAccess.Value = mli.Value;
                    break;
                }
            }

            //block inserting a private note if this user does not have the right
            if (!theUser.Rights.AllowPrivateEntries.Value)
            {
            // This is the same private-note rule applied on insert, with a different message key.
            if (CurrentEntry.Owner.Value == theUser.Key)
            {
                    throw new InputDataException(m_StrMgr.GetString( -1, "MSG_NOTE_NOT_ALLOW_CREATE_PRIV_REASON"));
            }
            }

            CurrentEntry.DateTime.Value = strDT;
            CurrentEntry.Text.Value = pcs.Text.TextValue;

            eAccess.Insert(CurrentEntry);
        }

        // The new or updated note's key is encoded for the details URL.
        Encodable key = new Encodable(this, "key", true /*bEncoded*/, CurrentEntry.Key);

        // Save completed. Go to Details.aspx using saved key and parentkey.
        RedirectToMobilePage(UrlManagement.NoteDetailsUrl(key, ParentKey));
        }
        catch(InputDataException ex)
        {
            // Display error message
            errorLabel.Text = ex.Message;
        }
        catch(Exception ex)
        {
            // Display error message
            errorLabel.Text = m_StrMgr.GetString( -1, "MSG_NOTE_EXP_SAVING_NOTES") + ex.Message;
        }
    }

    //-*-*-*-*-*-*-* on click
    protected void btnCancel_OnClick(object sender, System.EventArgs e)
    {
        BackLinkManagement.ClearSubst(this);
        //if its a new note then goto the parent, if its an existing one then goto details page
        if(null == CurrentKey)
        {
            // Go to the parent using Parent key.
            RedirectToMobilePage(UrlManagement.NoteParentUrl(ParentKey));
        }
        else
        {
            // Go to Details.aspx using current key.
            RedirectToMobilePage(UrlManagement.NoteDetailsUrl(CurrentKey, ParentKey));
        }
    }
    //-*-*-*-*-*-*-* private
    private void DisplayTombstone()
    {
        AddressBookMaster ab = SessionManagement.ABMaster(this);
        String strLogin = SessionManagement.LoginString(this);
        eAccess = ab.CreateNoteAccess(strLogin);
        OptionAccess optAccess = ab.CreateOptionAccess(strLogin);

        //Get the current user
        Valraria.Data.User theUser = SessionManagement.CurrentUser(this);

        //If the key is not null, the user is modifying an existing note, else a new note is created
        if(null != CurrentKey)
        {
            CurrentEntry = MaxData.getNoteByKey(eAccess, CurrentKey.Value);
        }
        else//create a new note...
        {
            CurrentEntry = new Valraria.Data.Note(ParentKey.Value);
        }


        CheckNoteOwnership(theUser, strLogin);

        if ( !IsPostBack )
            pcs.PrefillLists(eAccess, optAccess, CurrentEntry, theUser, (CurrentKey == null)? true : false, m_StrMgr);

        DisplayNote();
    }

    private void CheckNoteOwnership(Valraria.Data.User theUser, String strLogin)
    {
        // New notes skip the ownership check entirely. Users with the right to modify other users'
        // notes may edit any note.
        if ((null == CurrentKey) || theUser.Rights.AllowModifyDeleteOtherUsersNotes.Value)
        {
            //do nothing, the current user is able to create a new note or modify or delete
            //other users notes...
        }
        else
        {
            //current user may only modify public notes, his own notes, or notes owned by one of his groups
            if ((CurrentEntry.Owner.Value != "Public") && (CurrentEntry.Owner.Value != "") && (CurrentEntry.Owner.Value != theUser.Key))
            {
                // Only an owner key of this object type is compared against the user's groups. Any
                // other owner type is refused outright.
                if (ObjectType.GetObjectType(CurrentEntry.Owner.Value) == MxObject.PhysPerson)
                {
                    UserAccess acc = SessionManagement.ABMaster(this).CreateUserAccess(strLogin);

                    //the owner could be one of the user's groups
                    Valraria.Data.GroupList groupList = acc.ReadGroupList(theUser);

                    bool bIsInGroup = false;
                    foreach(Valraria.Data.Group g in groupList)
                    {
                        if(g.Key == CurrentEntry.Owner.Value)
                        {
                            bIsInGroup = true;
                            break;
                        }
                    }

                    if (!bIsInGroup)
                    {
                        throw new NoRightsException(m_StrMgr.GetString( -1, "MSG_NOTE_MODIFY_DENIED"));
                    }
                }
                else
                {
                    throw new NoRightsException(m_StrMgr.GetString( -1, "MSG_NOTE_MODIFY_DENIED"));
                }
            }
        }
    }

    private void DisplayViewActionsCombos()
    {
    }

    private void DisplayNote()
    {
        Valraria.Data.MxKey mk = new Valraria.Data.MxKey(ParentKey.Value);
        Valraria.Data.Note  theNote = new Valraria.Data.Note();

        //The labels don't have their values set yet. however we know this is not a postback from Page_Load
        if (null != CurrentKey)
        {
            pcs.Header.Text = "Modify Note for " + SessionManagement.GetSessionString(this, "__note_parentname");
            theNote = CurrentEntry;
        }
        else
        {
            pcs.Header.Text = "New Note for "     + SessionManagement.GetSessionString(this, "__note_parentname");

            Valraria.Data.DefaultNote defNote = new Valraria.Data.DefaultNote();
            // If reading the defaults fails, the blank DefaultNote built above supplies the
            // values.
            try
            {
                if (mk.IsForObject("Opportunity"))
                {
                    //read opp defaults
                    defNote = eAccess.ReadDefaultOpportunityNote(SessionManagement.CurrentUser(this).Key);
                }
                else
                {
                    //else read address book entry defaults
                    defNote = eAccess.ReadDefaultAbEntryNote(SessionManagement.CurrentUser(this).Key);
                }
            }
            catch(Exception)
            {

            }

            // A new note defaults to the current time, in the same pattern used when saving.
            theNote.DateTime.Value  = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.000");
            theNote.Category.Value  = defNote.Category.Value;
            theNote.Owner.Value     = defNote.Owner.Value;
            theNote.ReadAccess.Value= defNote.ReadAccess.Value;
            theNote.Text.Value      = defNote.Text.Value;

        }

        //some notes don't have categories
        pcs.Category.Visible = (Note.NoteType.NOTE == theNote.Type.Value)? true : false;
        ((System.Web.UI.WebControls.PlaceHolder)modifyDetailsPanel.Content.FindControl("phCategoryHeader")).Visible = (Note.NoteType.NOTE == theNote.Type.Value)? true : false;

        //retrieve the date and time components from the note
        DateTime dateTimeNote = System.DateTime.Parse(theNote.DateTime.DateValue);
        DateTime time         = System.DateTime.Parse(theNote.DateTime.TimeValue);
        // Converts the stored 24-hour time to a 12-hour list. For 15:30, iPm is 1 and rHour is 3.
        // For 00:xx and 12:xx, rHour is 0.
        int iPm               = (time.Hour > 11) ? 1 : 0;                  //can be zero or one
        int rHour             = (iPm == 1) ? time.Hour - 12 : time.Hour;   //cut the 12 hour time in 2 times 12 hours

        //set the date ......
        if ( !(( 2000 <= dateTimeNote.Year) && (dateTimeNote.Year - 2000 < pcs.DateYear.Items.Count)))
        {
            //the note's year is not in the range of our list: add it to the list and select it
            pcs.DateYear.Items.Add((dateTimeNote.Year - 2000).ToString(m_StrMgr.GetString(-1, "GEN_STR_FROMAT_00")));
            pcs.DateYear.SelectedIndex = pcs.DateYear.Items.Count - 1;
        }
        else
        {
            //we use the index to select the year, it's format is shortdatestring so always Jan-1 - Dec-31
            pcs.DateYear.SelectedIndex = dateTimeNote.Year - 2000;
        }

        // Month and day lists are zero-based, so January and day 1 are both index 0.
        pcs.DateMonth.SelectedIndex = dateTimeNote.Month - 1;
        pcs.DateDay.SelectedIndex   = dateTimeNote.Day - 1;

        //set the time
        pcs.TimeHour.SelectedIndex      = (rHour == 0)? 11 : rHour - 1;
        // The minute index equals the minute, so the list is expected to hold 0 to 59 in order.
        pcs.TimeMinute.SelectedIndex    = time.Minute;
        pcs.TimeAmPm.SelectedIndex      = iPm;       //if its pm, the index = 1;

        //set the note body
        pcs.Text.TextValue = theNote.Text.Value;


        //select the note category in the list
        if (pcs.Category.Visible)
        {
            bool bCategorySelectedAlready = false;
            // Every item is deselected first, and each one whose text matches the note's category
            // is selected.
            foreach (MobileListItem mli in pcs.Category.Items)
            {
                mli.Selected = false;
                if (0==theNote.Category.Value.CompareTo(mli.Text))
                {
                    bCategorySelectedAlready = true;
                    mli.Selected = true;
                }
            }

            // A category missing from the list is added and selected so the save keeps it.
            if (! bCategorySelectedAlready)
            {
                //add the category of the note to the list and select it
                MobileListItem mliVal = new MobileListItem(theNote.Category.Value, theNote.Category.Value);
                mliVal.Selected = true;
                pcs.Category.Items.Add(mliVal);
            }
        }
    }


    // references the web-form-designer's generated code
    override protected void OnInit(EventArgs e)
    {
        // Components are set up before the base init so that events are wired.
        InitializeComponent();
        base.OnInit(e);
    }

    private void InitializeComponent()
    {
    }
}

}
