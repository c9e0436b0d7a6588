/*
 * Exposes data-layer operations as web methods that all follow one shape. Each call takes a login
 * string, gets an AddressBookMaster, creates an access object for one area (team, territory,
 * article, email, right or search catalog), sets PopulateFieldLabels to false, makes a single data
 * call and copies the result into the ref parameter. The bool result is true on success; only
 * MxException is caught, and it becomes false plus an ErrorMessage holding the exception's detail
 * and message. The email insert copies caller fields into a new Valraria.Data.Email and copies the
 * stored state back afterwards. The rights lookup maps each list item to a reply object chosen by
 * its runtime type.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Hosting;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region TeamAccess Methods

    /// <summary>
    /// Returns, in ReturnValue, the user key that GetLoggedInUserKey reports for the access object
    /// created from sLoginString. On success errMsg is null and the result is true. On MxException
    /// the result is false, errMsg is filled, and ReturnValue keeps whatever the caller passed in,
    /// because it is assigned only after the data call returns.
    /// </summary>
    [WebMethod]
    public bool TeamAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Success is assumed up front, and only the MxException handler below sets this to false.
        // Any other exception type is not caught, so it leaves the method instead of producing a
        // false result.
        bool bool_ReturnValue = true;
        // The out parameter must be assigned on every path, and null here is what a caller sees
        // whenever the call succeeds.
        errMsg = null;
        try
        {
            // The access object is built from the login string on each call, and this method keeps
            // no reference to it after returning.
            AddressBookMaster pAddressBook = GetAddressBookMaster();
            TeamAccess pTeamAccess = pAddressBook.CreateTeamAccess(sLoginString);
            // PopulateFieldLabels is set before the data call. Every method in this class sets it
            // to false in this same position.
            pTeamAccess.PopulateFieldLabels = false;
            ReturnValue = pTeamAccess.GetLoggedInUserKey();
        }
        catch (MxException exc)
        {
            // Failure is reported only through this false result and errMsg. The exception is not
            // rethrown, so callers must check the bool before using ReturnValue.
            bool_ReturnValue = false;
            errMsg = new ErrorMessage();
            // Only ErrorDetail and ErrorMessage are carried over from the exception. Nothing else
            // about it reaches the caller.
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        return bool_ReturnValue;
    }


    /// <summary>
    /// Calls RemoveMembersInGroup with the team and group keys and returns the TeamMember list it
    /// produces, rebuilt as a new array. Error handling matches the other methods: on MxException,
    /// ReturnValue is left as the caller sent it.
    /// </summary>
    [WebMethod]
    public bool TeamAccessRemoveMembersInGroup(string sLoginString, string teamKey, string groupKey, ref TeamMember[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bool_ReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster pAddressBook = GetAddressBookMaster();
            TeamAccess pTeamAccess = pAddressBook.CreateTeamAccess(sLoginString);
            pTeamAccess.PopulateFieldLabels = false;
            // The list is obtained before the array is allocated. A failure here therefore leaves
            // ReturnValue untouched rather than half filled.
            TeamMemberList teamMemberList = pTeamAccess.RemoveMembersInGroup(teamKey, groupKey);
            // The array is sized to the list count. An empty list gives a zero-length array rather
            // than null; for example, a count of 0 skips the loop and returns an empty TeamMember
            // array.
            ReturnValue = new TeamMember[teamMemberList.Count];
            for (int i = 0; i < teamMemberList.Count; i++)
            {
                // Each entry is a new TeamMember, and exactly six properties are copied from the
                // list item. A property added to the list items reaches the caller only if a
                // matching assignment is added here.
                ReturnValue[i] = new TeamMember();
                ReturnValue[i].MemberRight = teamMemberList[i].MemberRight;
                ReturnValue[i].MemberRole = teamMemberList[i].MemberRole;
                ReturnValue[i].UserName = teamMemberList[i].UserName;
                ReturnValue[i].User = teamMemberList[i].User;
                ReturnValue[i].Team = teamMemberList[i].Team;
                ReturnValue[i].Key = teamMemberList[i].Key;
            }
        }
        catch (MxException exc)
        {
            bool_ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        return bool_ReturnValue;
    }

    #endregion TeamAccess Methods

    #region TerritoryAccess Methods

    /// <summary>
    /// Returns the text that GetDescription yields for territoryKey. It follows the same create,
    /// disable labels, call and catch sequence as the other methods.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessGetDescription(string sLoginString, string territoryKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bool_ReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster pAddressBook = GetAddressBookMaster();
            TerritoryAccess pTerritoryAccess = pAddressBook.CreateTerritoryAccess(sLoginString);
            pTerritoryAccess.PopulateFieldLabels = false;
            // ReturnValue is replaced only after GetDescription returns. On MxException the
            // caller's original string comes back unchanged, alongside a false result.
            ReturnValue = pTerritoryAccess.GetDescription(territoryKey);
        }
        catch (MxException exc)
        {
            // The false result plus errMsg is the only failure signal; no exception reaches the
            // caller for MxException.
            bool_ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        return bool_ReturnValue;
    }

    #endregion TerritoryAccess Methods

    /// <summary>This method is used to retrieve the database server full name that the 
    /// current ArticleAccess Class has logged in on. 
    /// Example: (local)\CS9 </summary>
    /// <returns>Return the database server full name</returns>
    ///  
    /// <remarks>None.</remarks>
    ///  
    /// <date>3/17/2005</date>
    /// 
    /// <revisionHistory>
    /// <revision date="3/17/2005">
    /// Initial creation.
    /// </revision>
    /// </revisionHistory>
    /// <version>1.01</version>
    [WebMethod]
    public bool ArticleAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bool_ReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster pAddressBook = GetAddressBookMaster();
            ArticleAccess pArticleAccess = pAddressBook.CreateArticleAccess(sLoginString);
            pArticleAccess.PopulateFieldLabels = false;
            // Assigned only after GetLoggedInDbServer returns. On MxException the caller's
            // original ReturnValue is returned with a false result.
            ReturnValue = pArticleAccess.GetLoggedInDbServer();
        }
        catch (MxException exc)
        {
            // The same MxException-to-ErrorMessage conversion as every other method here.
            bool_ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        return bool_ReturnValue;
    }

    #region EmailAccess

    /// <summary>
    /// Inserts a new Email object in the database. On return, the Email 
    /// object is updated with other server generated values such as 
    /// the Email Key, Email Number, and Id.
    /// </summary>
    /// <param name="pEmail">The Email object.</param>
    /// 
    /// <remarks>None.</remarks>
    /// 
    /// <date>3/22/2005</date>
    [WebMethod]
    public bool EmailAccessInsert(string sLoginString, ref Email pEmail, out ErrorMessage errMsg)
    {
        // Inserts an email through EmailAccess and then rewrites pEmail, passed by ref, with the
        // stored state of the inserted object. If Insert or any earlier step throws MxException,
        // none of the copy-back runs, so pEmail comes back exactly as the caller sent it.
        bool bool_ReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster pAddressBook = GetAddressBookMaster();
            EmailAccess pEmailAccess = pAddressBook.CreateEmailAccess(sLoginString);
            pEmailAccess.PopulateFieldLabels = false;

            // The insert is done on a fresh Valraria.Data.Email, not on pEmail. Only the fields
            // copied below reach Insert, and the Modifiable flags consulted are the new object's
            // own values, not anything the caller set on pEmail.
            Valraria.Data.Email local_pEmail = new Valraria.Data.Email();

            // A field is copied in only when the fresh object marks it Modifiable. For this text
            // field, a null or empty caller Value is skipped and the new object's own value stays,
            // but Tag is copied either way. Example: From.Value "" with From.Tag set keeps the
            // default From value yet takes the caller's tag.
            if (local_pEmail.From.Modifiable)
            {
                if (pEmail.From.Value != null && pEmail.From.Value != "")
                    local_pEmail.From.Value = pEmail.From.Value;
                local_pEmail.From.Tag = pEmail.From.Tag;
            }
            // Same rule as From: copied only if modifiable, empty or null value skipped, tag
            // always taken.
            if (local_pEmail.To.Modifiable)
            {
                if (pEmail.To.Value != null && pEmail.To.Value != "")
                    local_pEmail.To.Value = pEmail.To.Value;
                local_pEmail.To.Tag = pEmail.To.Tag;
            }
            if (local_pEmail.Cc.Modifiable)
            {
                if (pEmail.Cc.Value != null && pEmail.Cc.Value != "")
                    local_pEmail.Cc.Value = pEmail.Cc.Value;
                local_pEmail.Cc.Tag = pEmail.Cc.Tag;
            }
            if (local_pEmail.Bcc.Modifiable)
            {
                if (pEmail.Bcc.Value != null && pEmail.Bcc.Value != "")
                    local_pEmail.Bcc.Value = pEmail.Bcc.Value;
                local_pEmail.Bcc.Tag = pEmail.Bcc.Tag;
            }
            // Subject and Body use the same skip-empty rule, so an email cannot be inserted with a
            // blank subject or body through this path unless the fresh object's value is already
            // blank.
            if (local_pEmail.Subject.Modifiable)
            {
                if (pEmail.Subject.Value != null && pEmail.Subject.Value != "")
                    local_pEmail.Subject.Value = pEmail.Subject.Value;
                local_pEmail.Subject.Tag = pEmail.Subject.Tag;
            }
            if (local_pEmail.Body.Modifiable)
            {
                if (pEmail.Body.Value != null && pEmail.Body.Value != "")
                    local_pEmail.Body.Value = pEmail.Body.Value;
                local_pEmail.Body.Tag = pEmail.Body.Tag;
            }

            // Priority, ReferenceType, ReferenceNumber and Type are copied without the
            // null-or-empty test. Whenever the field is modifiable, the caller's Value always
            // replaces the fresh object's value.
            if (local_pEmail.Priority.Modifiable)
            {
                local_pEmail.Priority.Value = pEmail.Priority.Value;
                local_pEmail.Priority.Tag = pEmail.Priority.Tag;
            }
            if (local_pEmail.ReferenceType.Modifiable)
            {
                local_pEmail.ReferenceType.Value = pEmail.ReferenceType.Value;
                local_pEmail.ReferenceType.Tag = pEmail.ReferenceType.Tag;
            }

            // ReferenceId is treated like the address and text fields: an empty or null value
            // leaves the fresh object's value in place.
            if (local_pEmail.ReferenceId.Modifiable)
            {
                if (pEmail.ReferenceId.Value != null && pEmail.ReferenceId.Value != "")
                    local_pEmail.ReferenceId.Value = pEmail.ReferenceId.Value;
                local_pEmail.ReferenceId.Tag = pEmail.ReferenceId.Tag;
            }

            if (local_pEmail.ReferenceNumber.Modifiable)
            {
                local_pEmail.ReferenceNumber.Value = pEmail.ReferenceNumber.Value;
                local_pEmail.ReferenceNumber.Tag = pEmail.ReferenceNumber.Tag;
            }

            if (local_pEmail.Type.Modifiable)
            {
                local_pEmail.Type.Value = pEmail.Type.Value;
                local_pEmail.Type.Tag = pEmail.Type.Tag;
            }

            // Insert receives the local object. Whatever the data layer sets on it during the
            // insert is what the block below copies back into pEmail.
            pEmailAccess.Insert(local_pEmail);

            #region Properties set for different case - MUST BE UPDATED LIKE ABOVE CASE

            // Copy-back for text fields. Fifteen properties per field are assigned from
            // local_pEmail: the two MustBe flags, character limits, value, key, option list
            // settings, Mandatory, ResourceId, Modifiable, label, name and tag. The caller thus
            // receives field definitions along with values, and a new Email field needs both a
            // copy-in block above and a block here.
            pEmail.From.MustBeUserOrGroupKey = local_pEmail.From.MustBeUserOrGroupKey;
            pEmail.From.MustBeUserKey = local_pEmail.From.MustBeUserKey;
            pEmail.From.MaximumCharacters = local_pEmail.From.MaximumCharacters;
            pEmail.From.MinimumCharacters = local_pEmail.From.MinimumCharacters;
            // Value is taken from the inserted object, so a caller value skipped above as empty
            // comes back as the object's own value rather than the empty string sent.
            pEmail.From.Value = local_pEmail.From.Value;
            pEmail.From.Key = local_pEmail.From.Key;
            pEmail.From.OptionListDefined = local_pEmail.From.OptionListDefined;
            pEmail.From.OptionListExclusive = local_pEmail.From.OptionListExclusive;
            pEmail.From.Mandatory = local_pEmail.From.Mandatory;
            pEmail.From.OptionListId = local_pEmail.From.OptionListId;
            pEmail.From.ResourceId = local_pEmail.From.ResourceId;
            pEmail.From.Modifiable = local_pEmail.From.Modifiable;
            pEmail.From.FieldLabel = local_pEmail.From.FieldLabel;
            pEmail.From.FieldName = local_pEmail.From.FieldName;
            pEmail.From.Tag = local_pEmail.From.Tag;

            // To follows the same fifteen-property pattern as From.
            pEmail.To.MustBeUserOrGroupKey = local_pEmail.To.MustBeUserOrGroupKey;
            pEmail.To.MustBeUserKey = local_pEmail.To.MustBeUserKey;
            pEmail.To.MaximumCharacters = local_pEmail.To.MaximumCharacters;
            pEmail.To.MinimumCharacters = local_pEmail.To.MinimumCharacters;
            pEmail.To.Value = local_pEmail.To.Value;
            pEmail.To.Key = local_pEmail.To.Key;
            pEmail.To.OptionListDefined = local_pEmail.To.OptionListDefined;
            pEmail.To.OptionListExclusive = local_pEmail.To.OptionListExclusive;
            pEmail.To.Mandatory = local_pEmail.To.Mandatory;
            pEmail.To.OptionListId = local_pEmail.To.OptionListId;
            pEmail.To.ResourceId = local_pEmail.To.ResourceId;
            pEmail.To.Modifiable = local_pEmail.To.Modifiable;
            pEmail.To.FieldLabel = local_pEmail.To.FieldLabel;
            pEmail.To.FieldName = local_pEmail.To.FieldName;
            pEmail.To.Tag = local_pEmail.To.Tag;

            // Cc uses the same fifteen assignments.
            pEmail.Cc.MustBeUserOrGroupKey = local_pEmail.Cc.MustBeUserOrGroupKey;
            pEmail.Cc.MustBeUserKey = local_pEmail.Cc.MustBeUserKey;
            pEmail.Cc.MaximumCharacters = local_pEmail.Cc.MaximumCharacters;
            pEmail.Cc.MinimumCharacters = local_pEmail.Cc.MinimumCharacters;
            pEmail.Cc.Value = local_pEmail.Cc.Value;
            pEmail.Cc.Key = local_pEmail.Cc.Key;
            pEmail.Cc.OptionListDefined = local_pEmail.Cc.OptionListDefined;
            pEmail.Cc.OptionListExclusive = local_pEmail.Cc.OptionListExclusive;
            pEmail.Cc.Mandatory = local_pEmail.Cc.Mandatory;
            pEmail.Cc.OptionListId = local_pEmail.Cc.OptionListId;
            pEmail.Cc.ResourceId = local_pEmail.Cc.ResourceId;
            pEmail.Cc.Modifiable = local_pEmail.Cc.Modifiable;
            pEmail.Cc.FieldLabel = local_pEmail.Cc.FieldLabel;
            pEmail.Cc.FieldName = local_pEmail.Cc.FieldName;
            pEmail.Cc.Tag = local_pEmail.Cc.Tag;

            // Bcc uses the same fifteen assignments.
            pEmail.Bcc.MustBeUserOrGroupKey = local_pEmail.Bcc.MustBeUserOrGroupKey;
            pEmail.Bcc.MustBeUserKey = local_pEmail.Bcc.MustBeUserKey;
            pEmail.Bcc.MaximumCharacters = local_pEmail.Bcc.MaximumCharacters;
            pEmail.Bcc.MinimumCharacters = local_pEmail.Bcc.MinimumCharacters;
            pEmail.Bcc.Value = local_pEmail.Bcc.Value;
            pEmail.Bcc.Key = local_pEmail.Bcc.Key;
            pEmail.Bcc.OptionListDefined = local_pEmail.Bcc.OptionListDefined;
            pEmail.Bcc.OptionListExclusive = local_pEmail.Bcc.OptionListExclusive;
            pEmail.Bcc.Mandatory = local_pEmail.Bcc.Mandatory;
            pEmail.Bcc.OptionListId = local_pEmail.Bcc.OptionListId;
            pEmail.Bcc.ResourceId = local_pEmail.Bcc.ResourceId;
            pEmail.Bcc.Modifiable = local_pEmail.Bcc.Modifiable;
            pEmail.Bcc.FieldLabel = local_pEmail.Bcc.FieldLabel;
            pEmail.Bcc.FieldName = local_pEmail.Bcc.FieldName;
            pEmail.Bcc.Tag = local_pEmail.Bcc.Tag;

            // Subject uses the same fifteen assignments.
            pEmail.Subject.MustBeUserOrGroupKey = local_pEmail.Subject.MustBeUserOrGroupKey;
            pEmail.Subject.MustBeUserKey = local_pEmail.Subject.MustBeUserKey;
            pEmail.Subject.MaximumCharacters = local_pEmail.Subject.MaximumCharacters;
            pEmail.Subject.MinimumCharacters = local_pEmail.Subject.MinimumCharacters;
            pEmail.Subject.Value = local_pEmail.Subject.Value;
            pEmail.Subject.Key = local_pEmail.Subject.Key;
            pEmail.Subject.OptionListDefined = local_pEmail.Subject.OptionListDefined;
            pEmail.Subject.OptionListExclusive = local_pEmail.Subject.OptionListExclusive;
            pEmail.Subject.Mandatory = local_pEmail.Subject.Mandatory;
            pEmail.Subject.OptionListId = local_pEmail.Subject.OptionListId;
            pEmail.Subject.ResourceId = local_pEmail.Subject.ResourceId;
            pEmail.Subject.Modifiable = local_pEmail.Subject.Modifiable;
            pEmail.Subject.FieldLabel = local_pEmail.Subject.FieldLabel;
            pEmail.Subject.FieldName = local_pEmail.Subject.FieldName;
            pEmail.Subject.Tag = local_pEmail.Subject.Tag;

            // Body uses the same fifteen assignments.
            pEmail.Body.MustBeUserOrGroupKey = local_pEmail.Body.MustBeUserOrGroupKey;
            pEmail.Body.MustBeUserKey = local_pEmail.Body.MustBeUserKey;
            pEmail.Body.MaximumCharacters = local_pEmail.Body.MaximumCharacters;
            pEmail.Body.MinimumCharacters = local_pEmail.Body.MinimumCharacters;
            pEmail.Body.Value = local_pEmail.Body.Value;
            pEmail.Body.Key = local_pEmail.Body.Key;
            pEmail.Body.OptionListDefined = local_pEmail.Body.OptionListDefined;
            pEmail.Body.OptionListExclusive = local_pEmail.Body.OptionListExclusive;
            pEmail.Body.Mandatory = local_pEmail.Body.Mandatory;
            pEmail.Body.OptionListId = local_pEmail.Body.OptionListId;
            pEmail.Body.ResourceId = local_pEmail.Body.ResourceId;
            pEmail.Body.Modifiable = local_pEmail.Body.Modifiable;
            pEmail.Body.FieldLabel = local_pEmail.Body.FieldLabel;
            pEmail.Body.FieldName = local_pEmail.Body.FieldName;
            pEmail.Body.Tag = local_pEmail.Body.Tag;

            // For Priority, ReferenceType, ReferenceNumber and Type, the copy-back has thirteen
            // assignments. MaximumValue and MinimumValue take the place of the character limits,
            // and there are no MustBe flags.
            pEmail.Priority.Modifiable = local_pEmail.Priority.Modifiable;
            pEmail.Priority.Value = local_pEmail.Priority.Value;
            pEmail.Priority.MaximumValue = local_pEmail.Priority.MaximumValue;
            pEmail.Priority.MinimumValue = local_pEmail.Priority.MinimumValue;
            pEmail.Priority.Key = local_pEmail.Priority.Key;
            pEmail.Priority.OptionListDefined = local_pEmail.Priority.OptionListDefined;
            pEmail.Priority.OptionListExclusive = local_pEmail.Priority.OptionListExclusive;
            pEmail.Priority.Mandatory = local_pEmail.Priority.Mandatory;
            pEmail.Priority.OptionListId = local_pEmail.Priority.OptionListId;
            pEmail.Priority.ResourceId = local_pEmail.Priority.ResourceId;
            pEmail.Priority.FieldLabel = local_pEmail.Priority.FieldLabel;
            pEmail.Priority.FieldName = local_pEmail.Priority.FieldName;
            pEmail.Priority.Tag = local_pEmail.Priority.Tag;

            // ReferenceType follows the thirteen-property pattern used for Priority.
            pEmail.ReferenceType.Modifiable = local_pEmail.ReferenceType.Modifiable;
            pEmail.ReferenceType.Value = local_pEmail.ReferenceType.Value;
            pEmail.ReferenceType.MaximumValue = local_pEmail.ReferenceType.MaximumValue;
            pEmail.ReferenceType.MinimumValue = local_pEmail.ReferenceType.MinimumValue;
            pEmail.ReferenceType.Key = local_pEmail.ReferenceType.Key;
            pEmail.ReferenceType.OptionListDefined = local_pEmail.ReferenceType.OptionListDefined;
            pEmail.ReferenceType.OptionListExclusive = local_pEmail.ReferenceType.OptionListExclusive;
            pEmail.ReferenceType.Mandatory = local_pEmail.ReferenceType.Mandatory;
            pEmail.ReferenceType.OptionListId = local_pEmail.ReferenceType.OptionListId;
            pEmail.ReferenceType.ResourceId = local_pEmail.ReferenceType.ResourceId;
            pEmail.ReferenceType.FieldLabel = local_pEmail.ReferenceType.FieldLabel;
            pEmail.ReferenceType.FieldName = local_pEmail.ReferenceType.FieldName;
            pEmail.ReferenceType.Tag = local_pEmail.ReferenceType.Tag;

            // ReferenceId is copied back with the fifteen-property text-field pattern, matching
            // how it was copied in.
            pEmail.ReferenceId.MustBeUserOrGroupKey = local_pEmail.ReferenceId.MustBeUserOrGroupKey;
            pEmail.ReferenceId.MustBeUserKey = local_pEmail.ReferenceId.MustBeUserKey;
            pEmail.ReferenceId.MaximumCharacters = local_pEmail.ReferenceId.MaximumCharacters;
            pEmail.ReferenceId.MinimumCharacters = local_pEmail.ReferenceId.MinimumCharacters;
            pEmail.ReferenceId.Value = local_pEmail.ReferenceId.Value;
            pEmail.ReferenceId.Key = local_pEmail.ReferenceId.Key;
            pEmail.ReferenceId.OptionListDefined = local_pEmail.ReferenceId.OptionListDefined;
            pEmail.ReferenceId.OptionListExclusive = local_pEmail.ReferenceId.OptionListExclusive;
            pEmail.ReferenceId.Mandatory = local_pEmail.ReferenceId.Mandatory;
            pEmail.ReferenceId.OptionListId = local_pEmail.ReferenceId.OptionListId;
            pEmail.ReferenceId.ResourceId = local_pEmail.ReferenceId.ResourceId;
            pEmail.ReferenceId.Modifiable = local_pEmail.ReferenceId.Modifiable;
            pEmail.ReferenceId.FieldLabel = local_pEmail.ReferenceId.FieldLabel;
            pEmail.ReferenceId.FieldName = local_pEmail.ReferenceId.FieldName;
            pEmail.ReferenceId.Tag = local_pEmail.ReferenceId.Tag;

            // ReferenceNumber uses the thirteen-property pattern.
            pEmail.ReferenceNumber.Modifiable = local_pEmail.ReferenceNumber.Modifiable;
            pEmail.ReferenceNumber.Value = local_pEmail.ReferenceNumber.Value;
            pEmail.ReferenceNumber.MaximumValue = local_pEmail.ReferenceNumber.MaximumValue;
            pEmail.ReferenceNumber.MinimumValue = local_pEmail.ReferenceNumber.MinimumValue;
            pEmail.ReferenceNumber.Key = local_pEmail.ReferenceNumber.Key;
            pEmail.ReferenceNumber.OptionListDefined = local_pEmail.ReferenceNumber.OptionListDefined;
            pEmail.ReferenceNumber.OptionListExclusive = local_pEmail.ReferenceNumber.OptionListExclusive;
            pEmail.ReferenceNumber.Mandatory = local_pEmail.ReferenceNumber.Mandatory;
            pEmail.ReferenceNumber.OptionListId = local_pEmail.ReferenceNumber.OptionListId;
            pEmail.ReferenceNumber.ResourceId = local_pEmail.ReferenceNumber.ResourceId;
            pEmail.ReferenceNumber.FieldLabel = local_pEmail.ReferenceNumber.FieldLabel;
            pEmail.ReferenceNumber.FieldName = local_pEmail.ReferenceNumber.FieldName;
            pEmail.ReferenceNumber.Tag = local_pEmail.ReferenceNumber.Tag;

            // Type uses the thirteen-property pattern.
            pEmail.Type.Modifiable = local_pEmail.Type.Modifiable;
            pEmail.Type.Value = local_pEmail.Type.Value;
            pEmail.Type.MaximumValue = local_pEmail.Type.MaximumValue;
            pEmail.Type.MinimumValue = local_pEmail.Type.MinimumValue;
            pEmail.Type.Key = local_pEmail.Type.Key;
            pEmail.Type.OptionListDefined = local_pEmail.Type.OptionListDefined;
            pEmail.Type.OptionListExclusive = local_pEmail.Type.OptionListExclusive;
            pEmail.Type.Mandatory = local_pEmail.Type.Mandatory;
            pEmail.Type.OptionListId = local_pEmail.Type.OptionListId;
            pEmail.Type.ResourceId = local_pEmail.Type.ResourceId;
            pEmail.Type.FieldLabel = local_pEmail.Type.FieldLabel;
            pEmail.Type.FieldName = local_pEmail.Type.FieldName;
            pEmail.Type.Tag = local_pEmail.Type.Tag;

            // These come from static members of Valraria.Data.Email, not from the inserted object.
            // They are therefore the same on every call, whatever email was inserted.
            pEmail.PriorityHigh = Valraria.Data.Email.PriorityHigh;
            pEmail.PriorityMedium = Valraria.Data.Email.PriorityMedium;
            pEmail.PriorityLow = Valraria.Data.Email.PriorityLow;

            pEmail.TypeText = Valraria.Data.Email.TypeText;
            pEmail.TypeHtml = Valraria.Data.Email.TypeHtml;
            // Key is assigned last from local_pEmail. After a successful insert, pEmail.Key holds
            // the key the insert left on the local object.
            pEmail.Key = local_pEmail.Key;

            #endregion
        }
        catch (MxException exc)
        {
            // On MxException the copy-back above is skipped entirely, so pEmail keeps the caller's
            // values and only errMsg describes the failure.
            bool_ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        return bool_ReturnValue;
    }

    #endregion

    #region RightAccess class method

    #region GetSecurityPrintingListByOwner

    /// <summary>Retrieves a list of securities for printing. </summary>
    /// <param name="sLoginString">
    /// A semicolon-delimited string for logging into the database. For example: 
    ///     "UserName=Admin;Password=Admin;DatabaseName=sample;DatabaseServer=(local)\\MAX9" 
    /// </param>
    /// <param name="ownerKey">A string containing the user key.</param>
    /// 
    /// <returns>An object of type Valraria.Data.SecurityPrintRight</returns>
    /// 
    /// <remarks>None.</remarks>
    ///  
    /// <seealso cref="GetSecurityPrintingListByOwner(string ownerKey)"/>
    /// 
    /// <date>03/29/2005</date>
    /// 
    /// <revisionHistory>
    /// <revision date="03/29/2005">
    /// Initial creation.
    /// </revision>
    /// </revisionHistory>
    /// <version>1.01.15</version>
    [WebMethod]
    public bool RightAccessGetSecurityPrintingListByOwner(string sLoginString, string ownerKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        // Fetches the RightList for ownerKey and converts every item into a reply object chosen by
        // its exact runtime type. ReturnValue has the same length and order as the list.
        bool bool_ReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster pAddressBook = GetAddressBookMaster();

            Valraria.Data.RightAccess pRightAccess = pAddressBook.CreateRightAccess(sLoginString);
            pRightAccess.PopulateFieldLabels = false;

            // The list is fetched before ReturnValue is reallocated. On MxException here, the
            // caller's array comes back unchanged with a false result.
            RightList pRightList = pRightAccess.GetSecurityPrintingListByOwner(ownerKey);

            // A zero-count list yields an empty array, not null.
            ReturnValue = new Right[pRightList.Count];

            for (int i = 0; i < pRightList.Count; i++)
            {
                // A null item stays null at the same index, so positions in the reply keep
                // matching positions in the list.
                if (pRightList[i] == null)
                {
                    ReturnValue[i] = null;
                }
                else if (pRightList[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // Type matching uses GetType() equality, not is, so a subclass of
                    // SecurityPermissions does not match here. It falls through to the later tests
                    // and, failing those, to the plain Right branch. This branch copies Delete,
                    // Modify, Insert, Read, RightCode and Key.
                    ReturnValue[i] = new SecurityPermissions();
                    ((ReturnValue[i] as SecurityPermissions)).Delete = (pRightList[i] as Valraria.Data.SecurityPermissions).Delete;
                    ((ReturnValue[i] as SecurityPermissions)).Modify = (pRightList[i] as Valraria.Data.SecurityPermissions).Modify;
                    ((ReturnValue[i] as SecurityPermissions)).Insert = (pRightList[i] as Valraria.Data.SecurityPermissions).Insert;
                    ((ReturnValue[i] as SecurityPermissions)).Read = (pRightList[i] as Valraria.Data.SecurityPermissions).Read;
                    ((ReturnValue[i] as SecurityPermissions)).RightCode = (pRightList[i] as Valraria.Data.SecurityPermissions).RightCode;
                    ((ReturnValue[i] as SecurityPermissions)).Key = (pRightList[i] as Valraria.Data.SecurityPermissions).Key;
                }
                else if (pRightList[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // The printing, role and privilege branches each copy the same three
                    // properties: Access, RightCode and Key. Example: a list of [SecurityPrinting,
                    // null, SecurityRole] gives a three-element reply of a SecurityPrinting, a
                    // null and a SecurityRole, each with those three values.
                    ReturnValue[i] = new SecurityPrinting();
                    (ReturnValue[i] as SecurityPrinting).Access = (pRightList[i] as Valraria.Data.SecurityPrinting).Access;
                    (ReturnValue[i] as SecurityPrinting).RightCode = (pRightList[i] as Valraria.Data.SecurityPrinting).RightCode;
                    (ReturnValue[i] as SecurityPrinting).Key = (pRightList[i] as Valraria.Data.SecurityPrinting).Key;
                }
                else if (pRightList[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    // Same three-property copy as the printing branch, for SecurityRole.
                    ReturnValue[i] = new SecurityRole();
                    (ReturnValue[i] as SecurityRole).Access = (pRightList[i] as Valraria.Data.SecurityRole).Access;
                    (ReturnValue[i] as SecurityRole).RightCode = (pRightList[i] as Valraria.Data.SecurityRole).RightCode;
                    (ReturnValue[i] as SecurityRole).Key = (pRightList[i] as Valraria.Data.SecurityRole).Key;
                }
                else if (pRightList[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    // Same three-property copy, for SecurityPrivilege.
                    ReturnValue[i] = new SecurityPrivilege();
                    (ReturnValue[i] as SecurityPrivilege).Access = (pRightList[i] as Valraria.Data.SecurityPrivilege).Access;
                    (ReturnValue[i] as SecurityPrivilege).RightCode = (pRightList[i] as Valraria.Data.SecurityPrivilege).RightCode;
                    (ReturnValue[i] as SecurityPrivilege).Key = (pRightList[i] as Valraria.Data.SecurityPrivilege).Key;
                }
                else
                {
                    // Any other runtime type, including a plain Right, becomes a Right carrying
                    // only Key. Other properties of such an item do not reach the caller.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].Key = pRightList[i].Key;
                }
            }// end for

        }
        catch (MxException exc)
        {
            // An MxException from the fetch or the conversion loop ends the method with a false
            // result. If the loop was already running, ReturnValue may hold a partly filled array.
            bool_ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }

        return bool_ReturnValue;
    }

    #endregion

    #endregion RightAccess class method

    #region SearchCatalogAccess class method

    #region ReadCurrencyPrefix

    /// <summary>This method is review the currency prefix, the base currency being *. </summary>
    /// <param name="sCurrencyKey">The key of a currency Table.</param>
    /// 
    /// <returns>
    /// A string which is the currency symbol for the currency Ex. *, C$ and etc.
    /// </returns>
    /// 
    /// <seealso cref="ReadCurrencyPrefix(string sCurrencyKey)"/>
    /// 
    /// <date>1/03/2005</date>
    [WebMethod]
    public bool SearchCatalogAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Returns the prefix that ReadCurrencyPrefix gives for sCurrencyKey. It uses the same
        // pattern as the other methods: ReturnValue changes only on success, and MxException
        // becomes false plus errMsg.
        bool bool_ReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster pAddressBook = GetAddressBookMaster();
            SearchCatalogAccess pSearchCatalogAccess = pAddressBook.CreateSearchCatalogAccess(sLoginString);
            pSearchCatalogAccess.PopulateFieldLabels = false;
            // The data call is the last step in the try block, so a failure here leaves
            // ReturnValue as the caller sent it.
            ReturnValue = pSearchCatalogAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException exc)
        {
            // The same MxException handling as the other methods; exceptions of other types are
            // not caught here.
            bool_ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        return bool_ReturnValue;
    }

    #endregion ReadCurrencyPrefix

    #endregion SearchCatalogAccess class method

}
