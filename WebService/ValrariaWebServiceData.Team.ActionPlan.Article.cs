/*
 * Exposes three SOAP web methods on a partial web service class, each wrapping one call into the
 * Valraria.Data layer. Every method follows the same path: fetch an address book master with
 * GetAddressBookMaster, create an access object bound to the caller's login string, set
 * PopulateFieldLabels to false, then run a single operation. Results come back through a ref
 * parameter, and the bool return plus the out ErrorMessage report failure. Only MxException is
 * turned into an ErrorMessage; any other exception leaves the method and, as usual for ASMX
 * services, reaches the client as a SOAP fault. ArticleAccessReadList also copies every data-layer
 * article, field by field and including each field's metadata, into the serializable Article type.
 */
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

using MxBus = Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Team Access

    #region TeamAccessSetTeamLeader
    /// <summary>
    /// Makes userKey the leader of the team identified by teamKey, acting as the user in
    /// sLoginString. Returns true with errMsg null when SetTeamLeader completes, and false with
    /// errMsg filled when the data layer throws an MxException.
    /// </summary>
    [WebMethod]
    public bool TeamAccessSetTeamLeader(
        string sLoginString,
        string teamKey,
        string userKey,
        out ErrorMessage errMsg)
    {
        // Starts optimistic; only the catch block below sets it to false, so a true result means
        // no MxException was raised.
        bool success = true;
        // An out parameter must be assigned on every path before returning, and null is the value
        // that tells the client no error occurred.
        errMsg = null;

        try
        {
            // A fresh access object is built from the login string on each call, so this method
            // keeps no state between requests.
            MxBus.AddressBookMaster abMstr = this.GetAddressBookMaster();
            MxBus.TeamAccess teamAccess = abMstr.CreateTeamAccess(sLoginString);
            // Set before the operation runs; all three methods in this class section do the same
            // before touching the data layer.
            teamAccess.PopulateFieldLabels = false;

            // SetTeamLeader returns nothing here, so the method's result depends only on whether
            // it throws.
            teamAccess.SetTeamLeader(teamKey, userKey);

        }
        catch (MxBus.MxException mxEx)
        {
            // Only MxException is handled; other exception types are not caught and leave the
            // method without a bool result.
            success = false;
            // The exception's detail and message are copied into a plain ErrorMessage so the
            // client receives them as ordinary serialized data rather than as a fault.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        // Returns true after a successful SetTeamLeader and false after a caught MxException.
        return success;
    } // TeamAccessSetTeamLeader

    #endregion // TeamAccessSetTeamLeader

    #endregion // Team Access	

    #region ActionPlan

    /// <summary>
    /// Returns the key of the user tied to sLoginString through the ref parameter ReturnValue.
    /// Because ReturnValue is ref and not out, it keeps whatever the caller passed in when an
    /// MxException occurs before the assignment below.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessGetLoggedInUserKey(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        // Same result convention as TeamAccessSetTeamLeader: true unless the catch block runs.
        bool success = true;
        // Assigned up front so every return path, including the successful one, satisfies the out
        // rule and reports no error.
        errMsg = null;

        try
        {
            // Each request builds its own ActionPlanAccess from the login string, so the key
            // returned belongs to whoever sLoginString identifies.
            MxBus.AddressBookMaster abMstr = this.GetAddressBookMaster();
            MxBus.ActionPlanAccess actionPlanAccess = abMstr.CreateActionPlanAccess(sLoginString);
            // Set before GetLoggedInUserKey is called, following the same order as the other
            // methods here.
            actionPlanAccess.PopulateFieldLabels = false;

            // The only write to ReturnValue; if GetLoggedInUserKey throws, this assignment never
            // happens and the caller's original string is left in place.
            ReturnValue = actionPlanAccess.GetLoggedInUserKey();

        }
        catch (MxBus.MxException mxEx)
        {
            // Marks failure; the client should check the bool before trusting ReturnValue.
            success = false;
            // Copies both fields of the MxException so the client sees the same detail and message
            // the data layer produced.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        // Returns true when the key was read and false when an MxException was caught.
        return success;
    } // ActionPlanAccessGetLoggedInUserKey

    #endregion // ActionPlan

    #region ArticleAccess 
    #region ReadList

    /// <summary>
    /// Searches articles with sSearchString, asks for at most iMaxRecords, and returns them as an
    /// array of serializable Article objects through the ref parameter. Each field of each result
    /// is copied along with its metadata, so the client receives values together with their
    /// constraints and labels.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessReadList(
        string sLoginString,
        string sSearchString,
        int iMaxRecords,
        ref Article[] ReturnValue,
        out ErrorMessage errMsg)
    {
        // Stays true unless an MxException is caught, including one raised partway through the
        // copy loop.
        bool success = true;
        // Null here means no error; it is replaced only in the catch block.
        errMsg = null;

        try
        {
            // A new access object is created for this request from the login string, so the search
            // runs as that user.
            MxBus.AddressBookMaster abMstr = this.GetAddressBookMaster();
            MxBus.ArticleAccess articleAccess = abMstr.CreateArticleAccess(sLoginString);
            // Set before ReadList so the list is read under this setting.
            articleAccess.PopulateFieldLabels = false;
            // The search string and record limit are passed through unchanged; how they filter and
            // cap the result is decided by ReadList.
            MxBus.ArticleList artList = articleAccess.ReadList(sSearchString, iMaxRecords);
            // The array is sized to the list count, so an empty result yields a zero-length array
            // rather than null; for example, a Count of 3 gives slots 0 to 2, each filled in one
            // pass of the loop.
            ReturnValue = new Article[artList.Count];
            // Walks every article in list order, so ReturnValue keeps the ordering that ReadList
            // produced.
            for (int i = 0; i < artList.Count; i++)
            {

                #region Assign Field Values

                // The copy lines below write into sub-objects such as RecordId and Creator without
                // creating them, so the Article constructor must have created each of them first.
                ReturnValue[i] = new Article();

                // RecordId
                ReturnValue[i].RecordId.Value = artList[i].RecordId.Value;
                // RecordId carries a numeric range: MaximumValue and MinimumValue are copied next
                // to Value, followed by the metadata block that every field in this loop repeats.
                ReturnValue[i].RecordId.MaximumValue = artList[i].RecordId.MaximumValue;
                ReturnValue[i].RecordId.MinimumValue = artList[i].RecordId.MinimumValue;
                ReturnValue[i].RecordId.Key = artList[i].RecordId.Key;
                ReturnValue[i].RecordId.OptionListDefined = artList[i].RecordId.OptionListDefined;
                ReturnValue[i].RecordId.OptionListExclusive = artList[i].RecordId.OptionListExclusive;
                ReturnValue[i].RecordId.Mandatory = artList[i].RecordId.Mandatory;
                ReturnValue[i].RecordId.OptionListId = artList[i].RecordId.OptionListId;
                ReturnValue[i].RecordId.ResourceId = artList[i].RecordId.ResourceId;
                ReturnValue[i].RecordId.Modifiable = artList[i].RecordId.Modifiable;
                ReturnValue[i].RecordId.FieldLabel = artList[i].RecordId.FieldLabel;
                ReturnValue[i].RecordId.FieldName = artList[i].RecordId.FieldName;
                ReturnValue[i].RecordId.Tag = artList[i].RecordId.Tag;

                // Creator
                ReturnValue[i].Creator.MustBeUserOrGroupKey = artList[i].Creator.MustBeUserOrGroupKey;
                // Text fields such as Creator carry key constraints (user key, or user or group
                // key) and character limits instead of a numeric range.
                ReturnValue[i].Creator.MustBeUserKey = artList[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = artList[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = artList[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = artList[i].Creator.Value;
                ReturnValue[i].Creator.Key = artList[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = artList[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = artList[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = artList[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = artList[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = artList[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = artList[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = artList[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = artList[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = artList[i].Creator.Tag;

                // CreationDate
                ReturnValue[i].CreationDate.NullPossible = artList[i].CreationDate.NullPossible;
                // Date fields copy the time part, the date part and the combined Value separately,
                // plus NullPossible, which none of the other field kinds have.
                ReturnValue[i].CreationDate.TimeValue = artList[i].CreationDate.TimeValue;
                ReturnValue[i].CreationDate.DateValue = artList[i].CreationDate.DateValue;
                ReturnValue[i].CreationDate.Value = artList[i].CreationDate.Value;
                // The pattern is read from the static MxBus.MxDateTime member rather than from the
                // source field, so every date field of every returned article gets the same
                // pattern.
                ReturnValue[i].CreationDate.MxDateTimePattern = MxBus.MxDateTime.MxDateTimePattern;
                ReturnValue[i].CreationDate.Key = artList[i].CreationDate.Key;
                ReturnValue[i].CreationDate.OptionListDefined = artList[i].CreationDate.OptionListDefined;
                ReturnValue[i].CreationDate.OptionListExclusive = artList[i].CreationDate.OptionListExclusive;
                ReturnValue[i].CreationDate.Mandatory = artList[i].CreationDate.Mandatory;
                ReturnValue[i].CreationDate.OptionListId = artList[i].CreationDate.OptionListId;
                ReturnValue[i].CreationDate.ResourceId = artList[i].CreationDate.ResourceId;
                ReturnValue[i].CreationDate.Modifiable = artList[i].CreationDate.Modifiable;
                ReturnValue[i].CreationDate.FieldLabel = artList[i].CreationDate.FieldLabel;
                ReturnValue[i].CreationDate.FieldName = artList[i].CreationDate.FieldName;
                ReturnValue[i].CreationDate.Tag = artList[i].CreationDate.Tag;

                // LastModifyDate
                ReturnValue[i].LastModifyDate.NullPossible = artList[i].LastModifyDate.NullPossible;
                // LastModifyDate follows exactly the same copy order as CreationDate, including
                // the shared static date pattern.
                ReturnValue[i].LastModifyDate.TimeValue = artList[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = artList[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = artList[i].LastModifyDate.Value;
                // As with CreationDate, this value is taken from the static member, not from
                // artList[i].
                ReturnValue[i].LastModifyDate.MxDateTimePattern = MxBus.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = artList[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = artList[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = artList[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = artList[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = artList[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = artList[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = artList[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = artList[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = artList[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = artList[i].LastModifyDate.Tag;

                // Owner
                ReturnValue[i].Owner.MustBeUserOrGroupKey = artList[i].Owner.MustBeUserOrGroupKey;
                // Owner is copied as a text field with the same user and group key constraints as
                // Creator.
                ReturnValue[i].Owner.MustBeUserKey = artList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = artList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = artList[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = artList[i].Owner.Value;
                ReturnValue[i].Owner.Key = artList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = artList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = artList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = artList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = artList[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = artList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = artList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = artList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = artList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = artList[i].Owner.Tag;

                // Flag
                ReturnValue[i].Flag.Value = artList[i].Flag.Value;
                // Flag uses the same numeric copy pattern as RecordId, with Value bounded by
                // MaximumValue and MinimumValue.
                ReturnValue[i].Flag.MaximumValue = artList[i].Flag.MaximumValue;
                ReturnValue[i].Flag.MinimumValue = artList[i].Flag.MinimumValue;
                ReturnValue[i].Flag.Key = artList[i].Flag.Key;
                ReturnValue[i].Flag.OptionListDefined = artList[i].Flag.OptionListDefined;
                ReturnValue[i].Flag.OptionListExclusive = artList[i].Flag.OptionListExclusive;
                ReturnValue[i].Flag.Mandatory = artList[i].Flag.Mandatory;
                ReturnValue[i].Flag.OptionListId = artList[i].Flag.OptionListId;
                ReturnValue[i].Flag.ResourceId = artList[i].Flag.ResourceId;
                ReturnValue[i].Flag.Modifiable = artList[i].Flag.Modifiable;
                ReturnValue[i].Flag.FieldLabel = artList[i].Flag.FieldLabel;
                ReturnValue[i].Flag.FieldName = artList[i].Flag.FieldName;
                ReturnValue[i].Flag.Tag = artList[i].Flag.Tag;

                // Status
                ReturnValue[i].Status.Value = artList[i].Status.Value;
                // Status is also numeric and is copied like Flag and RecordId.
                ReturnValue[i].Status.MaximumValue = artList[i].Status.MaximumValue;
                ReturnValue[i].Status.MinimumValue = artList[i].Status.MinimumValue;
                ReturnValue[i].Status.Key = artList[i].Status.Key;
                ReturnValue[i].Status.OptionListDefined = artList[i].Status.OptionListDefined;
                ReturnValue[i].Status.OptionListExclusive = artList[i].Status.OptionListExclusive;
                ReturnValue[i].Status.Mandatory = artList[i].Status.Mandatory;
                ReturnValue[i].Status.OptionListId = artList[i].Status.OptionListId;
                ReturnValue[i].Status.ResourceId = artList[i].Status.ResourceId;
                ReturnValue[i].Status.Modifiable = artList[i].Status.Modifiable;
                ReturnValue[i].Status.FieldLabel = artList[i].Status.FieldLabel;
                ReturnValue[i].Status.FieldName = artList[i].Status.FieldName;
                ReturnValue[i].Status.Tag = artList[i].Status.Tag;

                // Name
                ReturnValue[i].Name.MustBeUserOrGroupKey = artList[i].Name.MustBeUserOrGroupKey;
                // Name, Extension, Description, KeyWords, ArticleNumber and Data below all use the
                // text field pattern: key constraints, character limits, value and metadata.
                ReturnValue[i].Name.MustBeUserKey = artList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = artList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = artList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = artList[i].Name.Value;
                ReturnValue[i].Name.Key = artList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = artList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = artList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = artList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = artList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = artList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = artList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = artList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = artList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = artList[i].Name.Tag;

                // Extension
                ReturnValue[i].Extension.MustBeUserOrGroupKey = artList[i].Extension.MustBeUserOrGroupKey;
                ReturnValue[i].Extension.MustBeUserKey = artList[i].Extension.MustBeUserKey;
                ReturnValue[i].Extension.MaximumCharacters = artList[i].Extension.MaximumCharacters;
                ReturnValue[i].Extension.MinimumCharacters = artList[i].Extension.MinimumCharacters;
                ReturnValue[i].Extension.Value = artList[i].Extension.Value;
                ReturnValue[i].Extension.Key = artList[i].Extension.Key;
                ReturnValue[i].Extension.OptionListDefined = artList[i].Extension.OptionListDefined;
                ReturnValue[i].Extension.OptionListExclusive = artList[i].Extension.OptionListExclusive;
                ReturnValue[i].Extension.Mandatory = artList[i].Extension.Mandatory;
                ReturnValue[i].Extension.OptionListId = artList[i].Extension.OptionListId;
                ReturnValue[i].Extension.ResourceId = artList[i].Extension.ResourceId;
                ReturnValue[i].Extension.Modifiable = artList[i].Extension.Modifiable;
                ReturnValue[i].Extension.FieldLabel = artList[i].Extension.FieldLabel;
                ReturnValue[i].Extension.FieldName = artList[i].Extension.FieldName;
                ReturnValue[i].Extension.Tag = artList[i].Extension.Tag;

                // Description
                ReturnValue[i].Description.MustBeUserOrGroupKey = artList[i].Description.MustBeUserOrGroupKey;
                ReturnValue[i].Description.MustBeUserKey = artList[i].Description.MustBeUserKey;
                ReturnValue[i].Description.MaximumCharacters = artList[i].Description.MaximumCharacters;
                ReturnValue[i].Description.MinimumCharacters = artList[i].Description.MinimumCharacters;
                ReturnValue[i].Description.Value = artList[i].Description.Value;
                ReturnValue[i].Description.Key = artList[i].Description.Key;
                ReturnValue[i].Description.OptionListDefined = artList[i].Description.OptionListDefined;
                ReturnValue[i].Description.OptionListExclusive = artList[i].Description.OptionListExclusive;
                ReturnValue[i].Description.Mandatory = artList[i].Description.Mandatory;
                ReturnValue[i].Description.OptionListId = artList[i].Description.OptionListId;
                ReturnValue[i].Description.ResourceId = artList[i].Description.ResourceId;
                ReturnValue[i].Description.Modifiable = artList[i].Description.Modifiable;
                ReturnValue[i].Description.FieldLabel = artList[i].Description.FieldLabel;
                ReturnValue[i].Description.FieldName = artList[i].Description.FieldName;
                ReturnValue[i].Description.Tag = artList[i].Description.Tag;

                // KeyWords
                ReturnValue[i].KeyWords.MustBeUserOrGroupKey = artList[i].KeyWords.MustBeUserOrGroupKey;
                ReturnValue[i].KeyWords.MustBeUserKey = artList[i].KeyWords.MustBeUserKey;
                ReturnValue[i].KeyWords.MaximumCharacters = artList[i].KeyWords.MaximumCharacters;
                ReturnValue[i].KeyWords.MinimumCharacters = artList[i].KeyWords.MinimumCharacters;
                ReturnValue[i].KeyWords.Value = artList[i].KeyWords.Value;
                ReturnValue[i].KeyWords.Key = artList[i].KeyWords.Key;
                ReturnValue[i].KeyWords.OptionListDefined = artList[i].KeyWords.OptionListDefined;
                ReturnValue[i].KeyWords.OptionListExclusive = artList[i].KeyWords.OptionListExclusive;
                ReturnValue[i].KeyWords.Mandatory = artList[i].KeyWords.Mandatory;
                ReturnValue[i].KeyWords.OptionListId = artList[i].KeyWords.OptionListId;
                ReturnValue[i].KeyWords.ResourceId = artList[i].KeyWords.ResourceId;
                ReturnValue[i].KeyWords.Modifiable = artList[i].KeyWords.Modifiable;
                ReturnValue[i].KeyWords.FieldLabel = artList[i].KeyWords.FieldLabel;
                ReturnValue[i].KeyWords.FieldName = artList[i].KeyWords.FieldName;
                ReturnValue[i].KeyWords.Tag = artList[i].KeyWords.Tag;

                // ArticleNumber
                ReturnValue[i].ArticleNumber.MustBeUserOrGroupKey = artList[i].ArticleNumber.MustBeUserOrGroupKey;
                ReturnValue[i].ArticleNumber.MustBeUserKey = artList[i].ArticleNumber.MustBeUserKey;
                ReturnValue[i].ArticleNumber.MaximumCharacters = artList[i].ArticleNumber.MaximumCharacters;
                ReturnValue[i].ArticleNumber.MinimumCharacters = artList[i].ArticleNumber.MinimumCharacters;
                ReturnValue[i].ArticleNumber.Value = artList[i].ArticleNumber.Value;
                ReturnValue[i].ArticleNumber.Key = artList[i].ArticleNumber.Key;
                ReturnValue[i].ArticleNumber.OptionListDefined = artList[i].ArticleNumber.OptionListDefined;
                ReturnValue[i].ArticleNumber.OptionListExclusive = artList[i].ArticleNumber.OptionListExclusive;
                ReturnValue[i].ArticleNumber.Mandatory = artList[i].ArticleNumber.Mandatory;
                ReturnValue[i].ArticleNumber.OptionListId = artList[i].ArticleNumber.OptionListId;
                ReturnValue[i].ArticleNumber.ResourceId = artList[i].ArticleNumber.ResourceId;
                ReturnValue[i].ArticleNumber.Modifiable = artList[i].ArticleNumber.Modifiable;
                ReturnValue[i].ArticleNumber.FieldLabel = artList[i].ArticleNumber.FieldLabel;
                ReturnValue[i].ArticleNumber.FieldName = artList[i].ArticleNumber.FieldName;
                ReturnValue[i].ArticleNumber.Tag = artList[i].ArticleNumber.Tag;

                // Data
                ReturnValue[i].Data.MustBeUserOrGroupKey = artList[i].Data.MustBeUserOrGroupKey;
                ReturnValue[i].Data.MustBeUserKey = artList[i].Data.MustBeUserKey;
                ReturnValue[i].Data.MaximumCharacters = artList[i].Data.MaximumCharacters;
                ReturnValue[i].Data.MinimumCharacters = artList[i].Data.MinimumCharacters;
                // Data's Value is copied directly onto the outgoing Article, so the client
                // receives it inline with the rest of the record.
                ReturnValue[i].Data.Value = artList[i].Data.Value;
                ReturnValue[i].Data.Key = artList[i].Data.Key;
                ReturnValue[i].Data.OptionListDefined = artList[i].Data.OptionListDefined;
                ReturnValue[i].Data.OptionListExclusive = artList[i].Data.OptionListExclusive;
                ReturnValue[i].Data.Mandatory = artList[i].Data.Mandatory;
                ReturnValue[i].Data.OptionListId = artList[i].Data.OptionListId;
                ReturnValue[i].Data.ResourceId = artList[i].Data.ResourceId;
                ReturnValue[i].Data.Modifiable = artList[i].Data.Modifiable;
                ReturnValue[i].Data.FieldLabel = artList[i].Data.FieldLabel;
                ReturnValue[i].Data.FieldName = artList[i].Data.FieldName;
                // Last field copy; the article's own Key is copied next, separately from the
                // per-field Key values above.
                ReturnValue[i].Data.Tag = artList[i].Data.Tag;

                // Indentifiers
                ReturnValue[i].Key = artList[i].Key;

                #endregion // "Assign Field Values"
            }
        }
        catch (MxBus.MxException mxEx)
        {
            // If the exception is thrown after the array has been created, ReturnValue already
            // points to the new array, and entries not yet reached in the loop stay null.
            success = false;
            // Same conversion as in the other two methods, so clients handle errors the same way
            // for every call.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        // Returns true only when ReadList and the copy of every article both finished without an
        // MxException.
        return success;
    } // ArticleAccessReadList
    #endregion // ReadList
    #endregion // ArticleAccess
}
