/*
 * These web methods wrap calls to an AddressBookMaster obtained from GetAddressBookMaster and
 * report the outcome as a bool plus an ErrorMessage out parameter. Most of them build an access
 * object from the caller's login string, switch off field label population on it, and invoke one
 * operation. Only an MxException is turned into a false result with error text; any other
 * exception leaves the method. The document list method also copies every property of each
 * returned document, field by field, into a Document array handed back through a ref parameter.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Remove the specified user from the specified group.
    /// </summary>
    /// <param name="sLoginString">Login string to use. Either this or a SessionKey.</param>
    /// <param name="groupKey">Key of the group to be modified.</param>
    /// <param name="userKey">Key of the user to be removed from the group.</param>
    /// <param name="errMsg">Error message to return.</param>
    /// <returns>True if update successful, false otherwise.</returns>
    [WebMethod]
    public bool GroupAccessRemoveGroupMember(string sLoginString, string groupKey, string userKey,
        out ErrorMessage errMsg)
    {
        // The result starts as true and is cleared only in the catch block, so any return without
        // an MxException counts as success.
        bool success = true;
        // errMsg is an out parameter and must be assigned on every path; null tells the caller
        // there was no error.
        errMsg = null;

        // Only MxException is handled below; any other exception type propagates to the web
        // service runtime instead of producing a false result.
        try
        {
            // The master is fetched at the start of each call rather than kept in a field in this
            // class.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The group access object is built from the login string, so the removal is attempted
            // under those credentials.
            GroupAccess groupAccess = addressBookMaster.CreateGroupAccess(sLoginString);
            // This is set on the access object before RemoveGroupMember is called, so it is
            // already in effect for that call.
            groupAccess.PopulateFieldLabels = false;
            // Both keys are passed through unchanged; whether they exist or match is left to
            // RemoveGroupMember, whose failures arrive as MxException.
            groupAccess.RemoveGroupMember(groupKey, userKey);
        }
        catch (MxException errEx)
        {
            // From here on the exception's detail and message are copied into a new ErrorMessage
            // so the client receives the text instead of a raw exception.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = errEx.ErrorDetail;
            errMsg.Message = errEx.ErrorMessage;
        }
        // True when no MxException was raised; false otherwise, with errMsg filled in.
        return success;
    }

    #region AddressBookMaster

    /// <summary>
    /// Email addressbook credentials that match the given criteria to the addressbook email address.
    /// </summary>
    /// <param name="sContext">Identifies the person for is requesting their forgotten credentials.</param>
    /// <param name="sSubContext">Determines the kind of email to send back to the user</param>
    /// <param name="sAlternateRequiredCategory">Indication of an optional alternate required category.</param>
    /// <param name="sAddressBookKey">Indentifies which addressbook entry the request is associated with.</param>
    /// <param name="sLastName">Required last name, used to confirm matching addressbook entry.</param>
    /// <param name="sLoginId">Indicates that the addressbook entry must have the given login id.</param>
    /// <param name="sEmailAddress">Indicates that the addressbook entry must have the given email address.</param>
    /// <param name="errMsg">Error message to return.</param>
    /// <returns>True if update successful, false otherwise.</returns>
    [WebMethod]
    public bool AddressBookMasterEmailForgottenCredentials(string sContext, string sSubContext,
        string sAlternateRequiredCategory, string sAddressBookKey,
        string sLastName, string sLoginId, string sEmailAddress, out ErrorMessage errMsg)
    {
        // Same success and error pattern as the other methods, but no login string is taken.
        bool success = true;
        errMsg = null;

        // Only MxException is caught; other failures propagate to the caller of the web method.
        try
        {
            // No access object is created here; the request goes straight to the master.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // All seven criteria are forwarded in their declared order. Matching the entry and
            // composing the email happen inside EmailForgottenCredentials, not in this method.
            addressBookMaster.EmailForgottenCredentials(sContext, sSubContext, sAlternateRequiredCategory,
                sAddressBookKey, sLastName, sLoginId, sEmailAddress);
        }
        catch (MxException errEx)
        {
            // Failure copies the exception's detail and message into the returned ErrorMessage.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = errEx.ErrorDetail;
            errMsg.Message = errEx.ErrorMessage;
        }
        // A true result means only that EmailForgottenCredentials returned without an MxException.
        return success;
    }

    #endregion AddressBookMaster


    #region AbEntryAccess


    /// <summary>
    /// Read the list of documents
    /// </summary>
    /// <param name="sLoginString">Login string to use. Either this or a SessionKey.</param>
    /// <param name="sAbEntryKey">Key of the organization.</param>
    /// <param name="ReturnValue">The list of documents.</param>
    /// <param name="errMsg">Error message to return.</param>
    /// <returns>True if update successful, false otherwise.</returns>
    [WebMethod]
    public bool AbEntryAccessReadDocumentList(string sLoginString, string sAbEntryKey, ref
        Document[] ReturnValue, out ErrorMessage errMsg)
    {
        // Because ReturnValue is passed by ref, the caller's array is kept unchanged if an
        // exception occurs before the new array is assigned.
        bool success = true;
        errMsg = null;

        // An MxException thrown inside the copy loop leaves ReturnValue pointing at the new,
        // partly filled array while the method returns false.
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The access object is created from the login string, so the read runs under those
            // credentials.
            AbEntryAccess abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            // The list is read once; the loop below only indexes into it and re-reads Count on
            // each pass.
            DocumentList documentList = abEntryAccess.ReadDocumentList(sAbEntryKey);
            // now populate the return value
            ReturnValue = new Document[documentList.Count];
            // The array was sized to documentList.Count, so an empty list yields a zero-length
            // array and the loop body never runs. With three documents, indices 0, 1 and 2 are
            // filled.
            for (int i = 0; i < documentList.Count; i++)
            {
                // A fresh Document is created for each slot, and the lines below write into its
                // member objects rather than assigning new ones.
                ReturnValue[i] = new Document();
                // RecordId is copied as a numeric-style field: its value, minimum and maximum,
                // key, option list settings, flags, resource id, label, name and tag.
                ReturnValue[i].RecordId.Value = documentList[i].RecordId.Value;
                ReturnValue[i].RecordId.MaximumValue = documentList[i].RecordId.MaximumValue;
                ReturnValue[i].RecordId.MinimumValue = documentList[i].RecordId.MinimumValue;
                ReturnValue[i].RecordId.Key = documentList[i].RecordId.Key;
                ReturnValue[i].RecordId.OptionListDefined = documentList[i].RecordId.OptionListDefined;
                ReturnValue[i].RecordId.OptionListExclusive = documentList[i].RecordId.OptionListExclusive;
                ReturnValue[i].RecordId.Mandatory = documentList[i].RecordId.Mandatory;
                ReturnValue[i].RecordId.OptionListId = documentList[i].RecordId.OptionListId;
                ReturnValue[i].RecordId.ResourceId = documentList[i].RecordId.ResourceId;
                ReturnValue[i].RecordId.Modifiable = documentList[i].RecordId.Modifiable;
                // FieldLabel is copied as the source holds it, even though PopulateFieldLabels was
                // switched off on the access object.
                ReturnValue[i].RecordId.FieldLabel = documentList[i].RecordId.FieldLabel;
                ReturnValue[i].RecordId.FieldName = documentList[i].RecordId.FieldName;
                ReturnValue[i].RecordId.Tag = documentList[i].RecordId.Tag;
                // Owner is a text-style field: it carries user or group key constraints and
                // character limits instead of a value range, and the rest of its settings are
                // copied the same way.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = documentList[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = documentList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = documentList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = documentList[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = documentList[i].Owner.Value;
                ReturnValue[i].Owner.Key = documentList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = documentList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = documentList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = documentList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = documentList[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = documentList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = documentList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = documentList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = documentList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = documentList[i].Owner.Tag;
                // Description has the same text-style shape as Owner and is copied property for
                // property.
                ReturnValue[i].Description.MustBeUserOrGroupKey = documentList[i].Description.MustBeUserOrGroupKey;
                ReturnValue[i].Description.MustBeUserKey = documentList[i].Description.MustBeUserKey;
                ReturnValue[i].Description.MaximumCharacters = documentList[i].Description.MaximumCharacters;
                ReturnValue[i].Description.MinimumCharacters = documentList[i].Description.MinimumCharacters;
                ReturnValue[i].Description.Value = documentList[i].Description.Value;
                ReturnValue[i].Description.Key = documentList[i].Description.Key;
                ReturnValue[i].Description.OptionListDefined = documentList[i].Description.OptionListDefined;
                ReturnValue[i].Description.OptionListExclusive = documentList[i].Description.OptionListExclusive;
                ReturnValue[i].Description.Mandatory = documentList[i].Description.Mandatory;
                ReturnValue[i].Description.OptionListId = documentList[i].Description.OptionListId;
                ReturnValue[i].Description.ResourceId = documentList[i].Description.ResourceId;
                ReturnValue[i].Description.Modifiable = documentList[i].Description.Modifiable;
                ReturnValue[i].Description.FieldLabel = documentList[i].Description.FieldLabel;
                ReturnValue[i].Description.FieldName = documentList[i].Description.FieldName;
                ReturnValue[i].Description.Tag = documentList[i].Description.Tag;
                // DateTime keeps separate date and time values and a null-allowed flag alongside
                // its combined Value.
                ReturnValue[i].DateTime.NullPossible = documentList[i].DateTime.NullPossible;
                ReturnValue[i].DateTime.TimeValue = documentList[i].DateTime.TimeValue;
                ReturnValue[i].DateTime.DateValue = documentList[i].DateTime.DateValue;
                ReturnValue[i].DateTime.Value = documentList[i].DateTime.Value;
                // The pattern is taken from the static MxDateTime.MxDateTimePattern rather than
                // from the source document, so every returned item gets the same pattern.
                ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // The remaining DateTime settings are copied from the source in the same order
                // used for the other fields.
                ReturnValue[i].DateTime.Key = documentList[i].DateTime.Key;
                ReturnValue[i].DateTime.OptionListDefined = documentList[i].DateTime.OptionListDefined;
                ReturnValue[i].DateTime.OptionListExclusive = documentList[i].DateTime.OptionListExclusive;
                ReturnValue[i].DateTime.Mandatory = documentList[i].DateTime.Mandatory;
                ReturnValue[i].DateTime.OptionListId = documentList[i].DateTime.OptionListId;
                ReturnValue[i].DateTime.ResourceId = documentList[i].DateTime.ResourceId;
                ReturnValue[i].DateTime.Modifiable = documentList[i].DateTime.Modifiable;
                ReturnValue[i].DateTime.FieldLabel = documentList[i].DateTime.FieldLabel;
                ReturnValue[i].DateTime.FieldName = documentList[i].DateTime.FieldName;
                ReturnValue[i].DateTime.Tag = documentList[i].DateTime.Tag;
                // Creator is another text-style field, copied exactly like Owner.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = documentList[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = documentList[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = documentList[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = documentList[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = documentList[i].Creator.Value;
                ReturnValue[i].Creator.Key = documentList[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = documentList[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = documentList[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = documentList[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = documentList[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = documentList[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = documentList[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = documentList[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = documentList[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = documentList[i].Creator.Tag;
                // IsANote uses the numeric-style shape, so its minimum and maximum values are
                // copied as for RecordId.
                ReturnValue[i].IsANote.Value = documentList[i].IsANote.Value;
                ReturnValue[i].IsANote.MaximumValue = documentList[i].IsANote.MaximumValue;
                ReturnValue[i].IsANote.MinimumValue = documentList[i].IsANote.MinimumValue;
                ReturnValue[i].IsANote.Key = documentList[i].IsANote.Key;
                ReturnValue[i].IsANote.OptionListDefined = documentList[i].IsANote.OptionListDefined;
                ReturnValue[i].IsANote.OptionListExclusive = documentList[i].IsANote.OptionListExclusive;
                ReturnValue[i].IsANote.Mandatory = documentList[i].IsANote.Mandatory;
                ReturnValue[i].IsANote.OptionListId = documentList[i].IsANote.OptionListId;
                ReturnValue[i].IsANote.ResourceId = documentList[i].IsANote.ResourceId;
                ReturnValue[i].IsANote.Modifiable = documentList[i].IsANote.Modifiable;
                ReturnValue[i].IsANote.FieldLabel = documentList[i].IsANote.FieldLabel;
                ReturnValue[i].IsANote.FieldName = documentList[i].IsANote.FieldName;
                ReturnValue[i].IsANote.Tag = documentList[i].IsANote.Tag;
                // NoteText follows the text-style shape, including its character limits.
                ReturnValue[i].NoteText.MustBeUserOrGroupKey = documentList[i].NoteText.MustBeUserOrGroupKey;
                ReturnValue[i].NoteText.MustBeUserKey = documentList[i].NoteText.MustBeUserKey;
                ReturnValue[i].NoteText.MaximumCharacters = documentList[i].NoteText.MaximumCharacters;
                ReturnValue[i].NoteText.MinimumCharacters = documentList[i].NoteText.MinimumCharacters;
                ReturnValue[i].NoteText.Value = documentList[i].NoteText.Value;
                ReturnValue[i].NoteText.Key = documentList[i].NoteText.Key;
                ReturnValue[i].NoteText.OptionListDefined = documentList[i].NoteText.OptionListDefined;
                ReturnValue[i].NoteText.OptionListExclusive = documentList[i].NoteText.OptionListExclusive;
                ReturnValue[i].NoteText.Mandatory = documentList[i].NoteText.Mandatory;
                ReturnValue[i].NoteText.OptionListId = documentList[i].NoteText.OptionListId;
                ReturnValue[i].NoteText.ResourceId = documentList[i].NoteText.ResourceId;
                ReturnValue[i].NoteText.Modifiable = documentList[i].NoteText.Modifiable;
                ReturnValue[i].NoteText.FieldLabel = documentList[i].NoteText.FieldLabel;
                ReturnValue[i].NoteText.FieldName = documentList[i].NoteText.FieldName;
                ReturnValue[i].NoteText.Tag = documentList[i].NoteText.Tag;
                // LongDescription is copied with the same text-style property set as Description.
                ReturnValue[i].LongDescription.MustBeUserOrGroupKey = documentList[i].LongDescription.MustBeUserOrGroupKey;
                ReturnValue[i].LongDescription.MustBeUserKey = documentList[i].LongDescription.MustBeUserKey;
                ReturnValue[i].LongDescription.MaximumCharacters = documentList[i].LongDescription.MaximumCharacters;
                ReturnValue[i].LongDescription.MinimumCharacters = documentList[i].LongDescription.MinimumCharacters;
                ReturnValue[i].LongDescription.Value = documentList[i].LongDescription.Value;
                ReturnValue[i].LongDescription.Key = documentList[i].LongDescription.Key;
                ReturnValue[i].LongDescription.OptionListDefined = documentList[i].LongDescription.OptionListDefined;
                ReturnValue[i].LongDescription.OptionListExclusive = documentList[i].LongDescription.OptionListExclusive;
                ReturnValue[i].LongDescription.Mandatory = documentList[i].LongDescription.Mandatory;
                ReturnValue[i].LongDescription.OptionListId = documentList[i].LongDescription.OptionListId;
                ReturnValue[i].LongDescription.ResourceId = documentList[i].LongDescription.ResourceId;
                ReturnValue[i].LongDescription.Modifiable = documentList[i].LongDescription.Modifiable;
                ReturnValue[i].LongDescription.FieldLabel = documentList[i].LongDescription.FieldLabel;
                ReturnValue[i].LongDescription.FieldName = documentList[i].LongDescription.FieldName;
                ReturnValue[i].LongDescription.Tag = documentList[i].LongDescription.Tag;
                // DocumentBytes uses the numeric-style set of value, minimum and maximum, followed
                // by the common settings.
                ReturnValue[i].DocumentBytes.Value = documentList[i].DocumentBytes.Value;
                ReturnValue[i].DocumentBytes.MaximumValue = documentList[i].DocumentBytes.MaximumValue;
                ReturnValue[i].DocumentBytes.MinimumValue = documentList[i].DocumentBytes.MinimumValue;
                ReturnValue[i].DocumentBytes.Key = documentList[i].DocumentBytes.Key;
                ReturnValue[i].DocumentBytes.OptionListDefined = documentList[i].DocumentBytes.OptionListDefined;
                ReturnValue[i].DocumentBytes.OptionListExclusive = documentList[i].DocumentBytes.OptionListExclusive;
                ReturnValue[i].DocumentBytes.Mandatory = documentList[i].DocumentBytes.Mandatory;
                ReturnValue[i].DocumentBytes.OptionListId = documentList[i].DocumentBytes.OptionListId;
                ReturnValue[i].DocumentBytes.ResourceId = documentList[i].DocumentBytes.ResourceId;
                ReturnValue[i].DocumentBytes.Modifiable = documentList[i].DocumentBytes.Modifiable;
                ReturnValue[i].DocumentBytes.FieldLabel = documentList[i].DocumentBytes.FieldLabel;
                ReturnValue[i].DocumentBytes.FieldName = documentList[i].DocumentBytes.FieldName;
                ReturnValue[i].DocumentBytes.Tag = documentList[i].DocumentBytes.Tag;
                // Category is a text-style field, copied like Owner.
                ReturnValue[i].Category.MustBeUserOrGroupKey = documentList[i].Category.MustBeUserOrGroupKey;
                ReturnValue[i].Category.MustBeUserKey = documentList[i].Category.MustBeUserKey;
                ReturnValue[i].Category.MaximumCharacters = documentList[i].Category.MaximumCharacters;
                ReturnValue[i].Category.MinimumCharacters = documentList[i].Category.MinimumCharacters;
                ReturnValue[i].Category.Value = documentList[i].Category.Value;
                ReturnValue[i].Category.Key = documentList[i].Category.Key;
                ReturnValue[i].Category.OptionListDefined = documentList[i].Category.OptionListDefined;
                ReturnValue[i].Category.OptionListExclusive = documentList[i].Category.OptionListExclusive;
                ReturnValue[i].Category.Mandatory = documentList[i].Category.Mandatory;
                ReturnValue[i].Category.OptionListId = documentList[i].Category.OptionListId;
                ReturnValue[i].Category.ResourceId = documentList[i].Category.ResourceId;
                ReturnValue[i].Category.Modifiable = documentList[i].Category.Modifiable;
                ReturnValue[i].Category.FieldLabel = documentList[i].Category.FieldLabel;
                ReturnValue[i].Category.FieldName = documentList[i].Category.FieldName;
                ReturnValue[i].Category.Tag = documentList[i].Category.Tag;
                // Type is a numeric-style field, copied like RecordId.
                ReturnValue[i].Type.Value = documentList[i].Type.Value;
                ReturnValue[i].Type.MaximumValue = documentList[i].Type.MaximumValue;
                ReturnValue[i].Type.MinimumValue = documentList[i].Type.MinimumValue;
                ReturnValue[i].Type.Key = documentList[i].Type.Key;
                ReturnValue[i].Type.OptionListDefined = documentList[i].Type.OptionListDefined;
                ReturnValue[i].Type.OptionListExclusive = documentList[i].Type.OptionListExclusive;
                ReturnValue[i].Type.Mandatory = documentList[i].Type.Mandatory;
                ReturnValue[i].Type.OptionListId = documentList[i].Type.OptionListId;
                ReturnValue[i].Type.ResourceId = documentList[i].Type.ResourceId;
                ReturnValue[i].Type.Modifiable = documentList[i].Type.Modifiable;
                ReturnValue[i].Type.FieldLabel = documentList[i].Type.FieldLabel;
                ReturnValue[i].Type.FieldName = documentList[i].Type.FieldName;
                ReturnValue[i].Type.Tag = documentList[i].Type.Tag;
                // The document's own key is copied last. It is a plain property, not a field
                // object, and completes the eleven fields plus key that each entry receives.
                ReturnValue[i].Key = documentList[i].Key;
            }
        }
        catch (MxException errEx)
        {
            // Failure copies the exception's detail and message into the returned ErrorMessage.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = errEx.ErrorDetail;
            errMsg.Message = errEx.ErrorMessage;
        }
        // True only when reading and copying every document finished without an MxException.
        return success;
    }

    /// <summary>
    /// Update the opportunities to point to a different target.
    /// </summary>
    /// <param name="sLoginString">Login string to use. Either this or a SessionKey.</param>
    /// <param name="sourceKey">Key of the source to change.</param>
    /// <param name="targetKey">Key of the target.</param>
    /// <param name="errMsg">Error message to return.</param>
    /// <returns>True if update successful, false otherwise.</returns>
    [WebMethod]
    public bool AbEntryAccessUpdateOpportunities(string sLoginString, string sourceKey, string targetKey,
        out ErrorMessage errMsg)
    {
        // Follows the same success and error pattern as the other methods.
        bool success = true;
        errMsg = null;

        // Only MxException is turned into a false result; other exceptions propagate.
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The access object is created from the login string, so the update runs under those
            // credentials.
            AbEntryAccess abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
            // Set before UpdateOpportunities so it applies to that call.
            abEntryAccess.PopulateFieldLabels = false;
            // Both keys are passed through unchanged. This method does not check whether they
            // exist or whether they are equal.
            abEntryAccess.UpdateOpportunities(sourceKey, targetKey);
        }
        catch (MxException errEx)
        {
            // Failure copies the exception's detail and message into the returned ErrorMessage.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = errEx.ErrorDetail;
            errMsg.Message = errEx.ErrorMessage;
        }
        // True when UpdateOpportunities returned without an MxException.
        return success;
    }

    #endregion AbEntryAccess


    #region NewsItemAccess

    /// <summary>
    /// Delete a news item from the database
    /// </summary>
    /// <param name="sLoginString">Login string to use. Either this or a SessionKey.</param>
    /// <param name="sKey">Key of the news item</param>
    /// <param name="errMsg">Error message to return.</param>
    /// <returns>True if delete successful, false otherwise.</returns>
    [WebMethod]
    public bool NewsItemAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
    {
        // Same success and error pattern as the other methods.
        bool success = true;
        errMsg = null;

        // Only MxException is caught; any other exception escapes the web method.
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The news item access object is created from the login string, so the delete runs
            // under those credentials.
            NewsItemAccess newsItemAccess = addressBookMaster.CreateNewsItemAccess(sLoginString);
            newsItemAccess.PopulateFieldLabels = false;
            // The key goes straight to Delete; whether it must exist is decided there, and its
            // failures arrive as MxException.
            newsItemAccess.Delete(sKey);
        }
        catch (MxException errEx)
        {
            // Failure copies the exception's detail and message into the returned ErrorMessage.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = errEx.ErrorDetail;
            errMsg.Message = errEx.ErrorMessage;
        }
        // True when Delete returned without an MxException.
        return success;
    }

    #endregion NewsItemAccess

    #region RightAccess

    /// <summary>
    /// Set the object culture to the ones in the culture string.
    /// </summary>
    /// <param name="sLoginString">Login string to use. Either this or a SessionKey.</param>
    /// <param name="sCultureString">The string of cultures. The format of this string is "culture:uiCulture,culture:uiCulture".</param>
    /// <param name="errMsg">Error message to return.</param>
    /// <returns>True if update successful, false otherwise.</returns>
    [WebMethod]
    public bool RightAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        // Same success and error pattern as the other methods.
        bool success = true;
        errMsg = null;

        // Only MxException is turned into a false result here.
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The right access object is created from the login string, so the culture is set
            // under those credentials.
            RightAccess rightAccess = addressBookMaster.CreateRightAccess(sLoginString);
            rightAccess.PopulateFieldLabels = false;
            // The culture string is not parsed or validated here. A malformed string yields a
            // false result only if SetObjectCulture throws an MxException for it.
            rightAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException errEx)
        {
            // Failure copies the exception's detail and message into the returned ErrorMessage.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = errEx.ErrorDetail;
            errMsg.Message = errEx.ErrorMessage;
        }
        // True when SetObjectCulture returned without an MxException.
        return success;
    }

    #endregion RightAccess
}
