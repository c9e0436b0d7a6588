/*
 * Four web methods share one pattern. Each gets an AddressBookMaster, creates an access object for
 * the caller's login string, and sets PopulateFieldLabels to false before making a single library
 * call. An MxException becomes a false return with an ErrorMessage out value; any other exception
 * type is not caught and leaves the method. The key field definition list method differs from the
 * rest: it copies the caller's web-side list into a new Valraria.Data list, passes that list to
 * the library, and then writes every field of the library list back into the caller's ref
 * argument.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
    
public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Passes the key, filename and byte array unchanged to DocumentAccess.SetData. Returns true
    /// with errMsg null when no MxException is thrown, and returns no data.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessSetData (string sLoginString, string sKey, string sFilename, byte[] pArray, out ErrorMessage errMsg)
    {
        // Starts as true so that only the MxException handler turns it false; a clean run never
        // touches it again.
        bool bSuccess = true;
        // An out parameter must be assigned on every path before return, so it is set to null
        // here; null tells the client there was no error.
        errMsg = null;

        try
        {
            // A fresh access object is created on each call from the login string, so no access
            // object is shared between requests in this class.
            AddressBookMaster addressBookMaster = GetAddressBookMaster() ;
            Valraria.Data.DocumentAccess documentAccess = addressBookMaster.CreateDocumentAccess(sLoginString) ;

            // Set before the operation, as in every method here, so the call runs with field label
            // population turned off.
            documentAccess.PopulateFieldLabels    = false ;
            documentAccess.SetData(sKey, sFilename, pArray) ;
        }
        catch (MxException mxException)
        {
            // Reached only for MxException. The client sees false and an ErrorMessage instead of a
            // SOAP fault.
            bSuccess = false ;

            // ErrorMessage carries only the exception's detail and message text back to the
            // client, not the exception object itself.
            errMsg = new ErrorMessage () ;
            errMsg.Detail = mxException.ErrorDetail ;
            errMsg.Message = mxException.ErrorMessage ;
        }

        return bSuccess;
    }
    
    /// <summary>
    /// Round-trips a key field definition list through the library. Inbound values are copied into
    /// a library-side list, the description is set on it, and the resulting list state is written
    /// back into the ref argument for the client to receive. The ref argument and each of its field
    /// objects must be non-null, because their members are read without checks, and a
    /// NullReferenceException is not caught here.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessSetKeyFieldDefinitionListDescription (string sLoginString, ref KeyFieldDefinitionList sKeyFieldDefinitionList, string sDescription, out ErrorMessage errMsg)
    {
        // Same success flag as the other methods: only the MxException handler below sets it to
        // false.
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster() ;
            Valraria.Data.DetailFieldAccess detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString) ;

            // Like the other methods, label population is off for the detail field access before
            // the description call.
            detailFieldAccess.PopulateFieldLabels    = false ;
            // A new library-side list is built instead of using the caller's object, because the
            // web-service type and the Valraria.Data type are distinct and must be copied field
            // by field.
            Valraria.Data.KeyFieldDefinitionList pKeyFieldDefinitionList = new Valraria.Data.KeyFieldDefinitionList() ;
            // The key is applied only when it is non-null and has at least one character. For
            // example, Key = "" skips ResetKey and the new list keeps the key it was constructed
            // with.
            if (sKeyFieldDefinitionList.Key != null && sKeyFieldDefinitionList.Key.Length > 0)
                pKeyFieldDefinitionList.ResetKey (sKeyFieldDefinitionList.Key) ;
            // global fields
            if (pKeyFieldDefinitionList.Owner.Modifiable)
            {
                // The Modifiable check reads the newly constructed library list, not the caller's
                // list, so the library's default decides which fields accept input. Inside the
                // block a null Value never overwrites the library value, but Tag is copied even
                // when it is null.
                if (sKeyFieldDefinitionList.Owner.Value != null)
                    pKeyFieldDefinitionList.Owner.Value = sKeyFieldDefinitionList.Owner.Value;
                pKeyFieldDefinitionList.Owner.Tag = sKeyFieldDefinitionList.Owner.Tag;
            }
            // Same rule for Name: the copy happens only if the library list marks it modifiable,
            // Value is copied only when non-null, and Tag is always copied.
            if (pKeyFieldDefinitionList.Name.Modifiable)
            {
                if (sKeyFieldDefinitionList.Name.Value != null)
                    pKeyFieldDefinitionList.Name.Value = sKeyFieldDefinitionList.Name.Value;
                pKeyFieldDefinitionList.Name.Tag = sKeyFieldDefinitionList.Name.Tag;
            }
            // Creator follows the same modifiable-gated, null-skipping copy.
            if (pKeyFieldDefinitionList.Creator.Modifiable)
            {
                if (sKeyFieldDefinitionList.Creator.Value != null)
                    pKeyFieldDefinitionList.Creator.Value = sKeyFieldDefinitionList.Creator.Value;
                pKeyFieldDefinitionList.Creator.Tag = sKeyFieldDefinitionList.Creator.Tag;
            }
            // RequestedBy follows the same modifiable-gated, null-skipping copy.
            if (pKeyFieldDefinitionList.RequestedBy.Modifiable)
            {
                if (sKeyFieldDefinitionList.RequestedBy.Value != null)
                    pKeyFieldDefinitionList.RequestedBy.Value = sKeyFieldDefinitionList.RequestedBy.Value;
                pKeyFieldDefinitionList.RequestedBy.Tag = sKeyFieldDefinitionList.RequestedBy.Tag;
            }
            // Date fields carry three separate values: TimeValue, DateValue and Value. Each is
            // copied on its own, only when non-null and in this order, so a client can supply any
            // subset; Tag is again copied unconditionally.
            if (pKeyFieldDefinitionList.CreationDate.Modifiable)
            {
                if (sKeyFieldDefinitionList.CreationDate.TimeValue != null)
                    pKeyFieldDefinitionList.CreationDate.TimeValue = sKeyFieldDefinitionList.CreationDate.TimeValue;
                if (sKeyFieldDefinitionList.CreationDate.DateValue != null)
                    pKeyFieldDefinitionList.CreationDate.DateValue = sKeyFieldDefinitionList.CreationDate.DateValue;
                if (sKeyFieldDefinitionList.CreationDate.Value != null)
                    pKeyFieldDefinitionList.CreationDate.Value = sKeyFieldDefinitionList.CreationDate.Value;
                pKeyFieldDefinitionList.CreationDate.Tag = sKeyFieldDefinitionList.CreationDate.Tag;
            }
            // LastModifiedDate is copied exactly like CreationDate: three independently
            // null-checked values, then Tag.
            if (pKeyFieldDefinitionList.LastModifiedDate.Modifiable)
            {
                if (sKeyFieldDefinitionList.LastModifiedDate.TimeValue != null)
                    pKeyFieldDefinitionList.LastModifiedDate.TimeValue = sKeyFieldDefinitionList.LastModifiedDate.TimeValue;
                if (sKeyFieldDefinitionList.LastModifiedDate.DateValue != null)
                    pKeyFieldDefinitionList.LastModifiedDate.DateValue = sKeyFieldDefinitionList.LastModifiedDate.DateValue;
                if (sKeyFieldDefinitionList.LastModifiedDate.Value != null)
                    pKeyFieldDefinitionList.LastModifiedDate.Value = sKeyFieldDefinitionList.LastModifiedDate.Value;
                pKeyFieldDefinitionList.LastModifiedDate.Tag = sKeyFieldDefinitionList.LastModifiedDate.Tag;
            }
            // LastModifiedBy uses the same single-value pattern as the other user-style fields.
            if (pKeyFieldDefinitionList.LastModifiedBy.Modifiable)
            {
                if (sKeyFieldDefinitionList.LastModifiedBy.Value != null)
                    pKeyFieldDefinitionList.LastModifiedBy.Value = sKeyFieldDefinitionList.LastModifiedBy.Value;
                pKeyFieldDefinitionList.LastModifiedBy.Tag = sKeyFieldDefinitionList.LastModifiedBy.Tag;
            }
            // The only library call in this method. Everything after it copies the library list's
            // state back to the caller, and that step runs only if this call returns without
            // throwing.
            detailFieldAccess.SetKeyFieldDefinitionListDescription(pKeyFieldDefinitionList, sDescription) ;
            // global fields
            sKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey = pKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey ;
            // The write-back is unconditional, unlike the inbound copy. Null values from the
            // library overwrite the caller's values, and metadata the client never sent flows
            // back: key rules, length limits, option list settings, Mandatory, Modifiable,
            // ResourceId, label and name.
            sKeyFieldDefinitionList.Owner.MustBeUserKey = pKeyFieldDefinitionList.Owner.MustBeUserKey ;
            sKeyFieldDefinitionList.Owner.MaximumCharacters = pKeyFieldDefinitionList.Owner.MaximumCharacters ;
            sKeyFieldDefinitionList.Owner.MinimumCharacters = pKeyFieldDefinitionList.Owner.MinimumCharacters ;
            sKeyFieldDefinitionList.Owner.Value = pKeyFieldDefinitionList.Owner.Value ;
            sKeyFieldDefinitionList.Owner.Key = pKeyFieldDefinitionList.Owner.Key ;
            sKeyFieldDefinitionList.Owner.OptionListDefined = pKeyFieldDefinitionList.Owner.OptionListDefined ;
            sKeyFieldDefinitionList.Owner.OptionListExclusive = pKeyFieldDefinitionList.Owner.OptionListExclusive ;
            sKeyFieldDefinitionList.Owner.Mandatory = pKeyFieldDefinitionList.Owner.Mandatory ;
            sKeyFieldDefinitionList.Owner.OptionListId = pKeyFieldDefinitionList.Owner.OptionListId ;
            sKeyFieldDefinitionList.Owner.ResourceId = pKeyFieldDefinitionList.Owner.ResourceId ;
            sKeyFieldDefinitionList.Owner.Modifiable = pKeyFieldDefinitionList.Owner.Modifiable ;
            sKeyFieldDefinitionList.Owner.FieldLabel = pKeyFieldDefinitionList.Owner.FieldLabel ;
            sKeyFieldDefinitionList.Owner.FieldName = pKeyFieldDefinitionList.Owner.FieldName ;
            sKeyFieldDefinitionList.Owner.Tag = pKeyFieldDefinitionList.Owner.Tag ;
            // Name gets the same full set of properties copied back as Owner.
            sKeyFieldDefinitionList.Name.MustBeUserOrGroupKey = pKeyFieldDefinitionList.Name.MustBeUserOrGroupKey ;
            sKeyFieldDefinitionList.Name.MustBeUserKey = pKeyFieldDefinitionList.Name.MustBeUserKey ;
            sKeyFieldDefinitionList.Name.MaximumCharacters = pKeyFieldDefinitionList.Name.MaximumCharacters ;
            sKeyFieldDefinitionList.Name.MinimumCharacters = pKeyFieldDefinitionList.Name.MinimumCharacters ;
            sKeyFieldDefinitionList.Name.Value = pKeyFieldDefinitionList.Name.Value ;
            sKeyFieldDefinitionList.Name.Key = pKeyFieldDefinitionList.Name.Key ;
            sKeyFieldDefinitionList.Name.OptionListDefined = pKeyFieldDefinitionList.Name.OptionListDefined ;
            sKeyFieldDefinitionList.Name.OptionListExclusive = pKeyFieldDefinitionList.Name.OptionListExclusive ;
            sKeyFieldDefinitionList.Name.Mandatory = pKeyFieldDefinitionList.Name.Mandatory ;
            sKeyFieldDefinitionList.Name.OptionListId = pKeyFieldDefinitionList.Name.OptionListId ;
            sKeyFieldDefinitionList.Name.ResourceId = pKeyFieldDefinitionList.Name.ResourceId ;
            sKeyFieldDefinitionList.Name.Modifiable = pKeyFieldDefinitionList.Name.Modifiable ;
            sKeyFieldDefinitionList.Name.FieldLabel = pKeyFieldDefinitionList.Name.FieldLabel ;
            sKeyFieldDefinitionList.Name.FieldName = pKeyFieldDefinitionList.Name.FieldName ;
            sKeyFieldDefinitionList.Name.Tag = pKeyFieldDefinitionList.Name.Tag ;
            // Creator gets the same full set of properties copied back.
            sKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey = pKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey ;
            sKeyFieldDefinitionList.Creator.MustBeUserKey = pKeyFieldDefinitionList.Creator.MustBeUserKey ;
            sKeyFieldDefinitionList.Creator.MaximumCharacters = pKeyFieldDefinitionList.Creator.MaximumCharacters ;
            sKeyFieldDefinitionList.Creator.MinimumCharacters = pKeyFieldDefinitionList.Creator.MinimumCharacters ;
            sKeyFieldDefinitionList.Creator.Value = pKeyFieldDefinitionList.Creator.Value ;
            sKeyFieldDefinitionList.Creator.Key = pKeyFieldDefinitionList.Creator.Key ;
            sKeyFieldDefinitionList.Creator.OptionListDefined = pKeyFieldDefinitionList.Creator.OptionListDefined ;
            sKeyFieldDefinitionList.Creator.OptionListExclusive = pKeyFieldDefinitionList.Creator.OptionListExclusive ;
            sKeyFieldDefinitionList.Creator.Mandatory = pKeyFieldDefinitionList.Creator.Mandatory ;
            sKeyFieldDefinitionList.Creator.OptionListId = pKeyFieldDefinitionList.Creator.OptionListId ;
            sKeyFieldDefinitionList.Creator.ResourceId = pKeyFieldDefinitionList.Creator.ResourceId ;
            sKeyFieldDefinitionList.Creator.Modifiable = pKeyFieldDefinitionList.Creator.Modifiable ;
            sKeyFieldDefinitionList.Creator.FieldLabel = pKeyFieldDefinitionList.Creator.FieldLabel ;
            sKeyFieldDefinitionList.Creator.FieldName = pKeyFieldDefinitionList.Creator.FieldName ;
            sKeyFieldDefinitionList.Creator.Tag = pKeyFieldDefinitionList.Creator.Tag ;
            // RequestedBy gets the same full set of properties copied back.
            sKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey = pKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey ;
            sKeyFieldDefinitionList.RequestedBy.MustBeUserKey = pKeyFieldDefinitionList.RequestedBy.MustBeUserKey ;
            sKeyFieldDefinitionList.RequestedBy.MaximumCharacters = pKeyFieldDefinitionList.RequestedBy.MaximumCharacters ;
            sKeyFieldDefinitionList.RequestedBy.MinimumCharacters = pKeyFieldDefinitionList.RequestedBy.MinimumCharacters ;
            sKeyFieldDefinitionList.RequestedBy.Value = pKeyFieldDefinitionList.RequestedBy.Value ;
            sKeyFieldDefinitionList.RequestedBy.Key = pKeyFieldDefinitionList.RequestedBy.Key ;
            sKeyFieldDefinitionList.RequestedBy.OptionListDefined = pKeyFieldDefinitionList.RequestedBy.OptionListDefined ;
            sKeyFieldDefinitionList.RequestedBy.OptionListExclusive = pKeyFieldDefinitionList.RequestedBy.OptionListExclusive ;
            sKeyFieldDefinitionList.RequestedBy.Mandatory = pKeyFieldDefinitionList.RequestedBy.Mandatory ;
            sKeyFieldDefinitionList.RequestedBy.OptionListId = pKeyFieldDefinitionList.RequestedBy.OptionListId ;
            sKeyFieldDefinitionList.RequestedBy.ResourceId = pKeyFieldDefinitionList.RequestedBy.ResourceId ;
            sKeyFieldDefinitionList.RequestedBy.Modifiable = pKeyFieldDefinitionList.RequestedBy.Modifiable ;
            sKeyFieldDefinitionList.RequestedBy.FieldLabel = pKeyFieldDefinitionList.RequestedBy.FieldLabel ;
            sKeyFieldDefinitionList.RequestedBy.FieldName = pKeyFieldDefinitionList.RequestedBy.FieldName ;
            sKeyFieldDefinitionList.RequestedBy.Tag = pKeyFieldDefinitionList.RequestedBy.Tag ;
            // Date fields expose NullPossible and the three date values instead of the user-key
            // and character-limit properties of the text-style fields.
            sKeyFieldDefinitionList.CreationDate.NullPossible = pKeyFieldDefinitionList.CreationDate.NullPossible ;
            sKeyFieldDefinitionList.CreationDate.TimeValue = pKeyFieldDefinitionList.CreationDate.TimeValue ;
            sKeyFieldDefinitionList.CreationDate.DateValue = pKeyFieldDefinitionList.CreationDate.DateValue ;
            sKeyFieldDefinitionList.CreationDate.Value = pKeyFieldDefinitionList.CreationDate.Value ;
            // The pattern is read from the static MxDateTime.MxDateTimePattern, not from the
            // list's field, so both date fields always report the same pattern value.
            sKeyFieldDefinitionList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern ;
            sKeyFieldDefinitionList.CreationDate.Key = pKeyFieldDefinitionList.CreationDate.Key ;
            sKeyFieldDefinitionList.CreationDate.OptionListDefined = pKeyFieldDefinitionList.CreationDate.OptionListDefined ;
            sKeyFieldDefinitionList.CreationDate.OptionListExclusive = pKeyFieldDefinitionList.CreationDate.OptionListExclusive ;
            sKeyFieldDefinitionList.CreationDate.Mandatory = pKeyFieldDefinitionList.CreationDate.Mandatory ;
            sKeyFieldDefinitionList.CreationDate.OptionListId = pKeyFieldDefinitionList.CreationDate.OptionListId ;
            sKeyFieldDefinitionList.CreationDate.ResourceId = pKeyFieldDefinitionList.CreationDate.ResourceId ;
            sKeyFieldDefinitionList.CreationDate.Modifiable = pKeyFieldDefinitionList.CreationDate.Modifiable ;
            sKeyFieldDefinitionList.CreationDate.FieldLabel = pKeyFieldDefinitionList.CreationDate.FieldLabel ;
            sKeyFieldDefinitionList.CreationDate.FieldName = pKeyFieldDefinitionList.CreationDate.FieldName ;
            sKeyFieldDefinitionList.CreationDate.Tag = pKeyFieldDefinitionList.CreationDate.Tag ;
            // LastModifiedDate is written back with the same property set as CreationDate.
            sKeyFieldDefinitionList.LastModifiedDate.NullPossible = pKeyFieldDefinitionList.LastModifiedDate.NullPossible ;
            sKeyFieldDefinitionList.LastModifiedDate.TimeValue = pKeyFieldDefinitionList.LastModifiedDate.TimeValue ;
            sKeyFieldDefinitionList.LastModifiedDate.DateValue = pKeyFieldDefinitionList.LastModifiedDate.DateValue ;
            sKeyFieldDefinitionList.LastModifiedDate.Value = pKeyFieldDefinitionList.LastModifiedDate.Value ;
            // As for CreationDate, the pattern comes from the static MxDateTime value rather than
            // the field.
            sKeyFieldDefinitionList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern ;
            sKeyFieldDefinitionList.LastModifiedDate.Key = pKeyFieldDefinitionList.LastModifiedDate.Key ;
            sKeyFieldDefinitionList.LastModifiedDate.OptionListDefined = pKeyFieldDefinitionList.LastModifiedDate.OptionListDefined ;
            sKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive = pKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive ;
            sKeyFieldDefinitionList.LastModifiedDate.Mandatory = pKeyFieldDefinitionList.LastModifiedDate.Mandatory ;
            sKeyFieldDefinitionList.LastModifiedDate.OptionListId = pKeyFieldDefinitionList.LastModifiedDate.OptionListId ;
            sKeyFieldDefinitionList.LastModifiedDate.ResourceId = pKeyFieldDefinitionList.LastModifiedDate.ResourceId ;
            sKeyFieldDefinitionList.LastModifiedDate.Modifiable = pKeyFieldDefinitionList.LastModifiedDate.Modifiable ;
            sKeyFieldDefinitionList.LastModifiedDate.FieldLabel = pKeyFieldDefinitionList.LastModifiedDate.FieldLabel ;
            sKeyFieldDefinitionList.LastModifiedDate.FieldName = pKeyFieldDefinitionList.LastModifiedDate.FieldName ;
            sKeyFieldDefinitionList.LastModifiedDate.Tag = pKeyFieldDefinitionList.LastModifiedDate.Tag ;
            // LastModifiedBy is the last field written back, using the text-style property set.
            sKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey = pKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey ;
            sKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey = pKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey ;
            sKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters = pKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters ;
            sKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters = pKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters ;
            sKeyFieldDefinitionList.LastModifiedBy.Value = pKeyFieldDefinitionList.LastModifiedBy.Value ;
            sKeyFieldDefinitionList.LastModifiedBy.Key = pKeyFieldDefinitionList.LastModifiedBy.Key ;
            sKeyFieldDefinitionList.LastModifiedBy.OptionListDefined = pKeyFieldDefinitionList.LastModifiedBy.OptionListDefined ;
            sKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive = pKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive ;
            sKeyFieldDefinitionList.LastModifiedBy.Mandatory = pKeyFieldDefinitionList.LastModifiedBy.Mandatory ;
            sKeyFieldDefinitionList.LastModifiedBy.OptionListId = pKeyFieldDefinitionList.LastModifiedBy.OptionListId ;
            sKeyFieldDefinitionList.LastModifiedBy.ResourceId = pKeyFieldDefinitionList.LastModifiedBy.ResourceId ;
            sKeyFieldDefinitionList.LastModifiedBy.Modifiable = pKeyFieldDefinitionList.LastModifiedBy.Modifiable ;
            sKeyFieldDefinitionList.LastModifiedBy.FieldLabel = pKeyFieldDefinitionList.LastModifiedBy.FieldLabel ;
            sKeyFieldDefinitionList.LastModifiedBy.FieldName = pKeyFieldDefinitionList.LastModifiedBy.FieldName ;
            sKeyFieldDefinitionList.LastModifiedBy.Tag = pKeyFieldDefinitionList.LastModifiedBy.Tag ;
            // DisplayName and Key are copied last. A client that sent an empty Key, which skipped
            // ResetKey on the way in, gets back whatever key the library list holds after the
            // call.
            sKeyFieldDefinitionList.DisplayName = pKeyFieldDefinitionList.DisplayName ;
            sKeyFieldDefinitionList.Key = pKeyFieldDefinitionList.Key ;
        }
        catch (MxException mxException)
        {
            // If the library call or any copy throws an MxException, the write-back stops at that
            // point. The client then gets false along with whatever state the ref list had
            // reached.
            bSuccess = false ;

            // Same error mapping as the other methods: detail and message text only.
            errMsg = new ErrorMessage () ;
            errMsg.Detail = mxException.ErrorDetail ;
            errMsg.Message = mxException.ErrorMessage ;
        }

        return bSuccess;
    }
    
    /// <summary>
    /// Passes the given setup key to UdfAccess.UdfSetupMoveUp and reports only success or the
    /// error; no data is returned.
    /// </summary>
    [WebMethod]
    public bool UdfAccessUdfSetupMoveUp (string sLoginString, string udfSetupKey, out ErrorMessage errMsg)
    {
        // Same success flag pattern: only the MxException handler clears it.
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster() ;
            // The access object is built from the login string for this call alone.
            Valraria.Data.UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString) ;

            // Label population is turned off here too before the move call.
            udfAccess.PopulateFieldLabels    = false ;
            // The key is passed through as given; null or empty keys are left for the library to
            // handle.
            udfAccess.UdfSetupMoveUp (udfSetupKey) ;
        }
        catch (MxException mxException)
        {
            // A failed move is reported to the client as false plus an ErrorMessage.
            bSuccess = false ;

            errMsg = new ErrorMessage () ;
            errMsg.Detail = mxException.ErrorDetail ;
            errMsg.Message = mxException.ErrorMessage ;
        }

        return bSuccess;
    }
    
    /// <summary>
    /// Returns the library's GetLoggedInDbServer result through the ref string, while the bool
    /// reports success.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessGetLoggedInDbServer (string sLoginString, ref string ReturnValue , out ErrorMessage errMsg)
    {
        // Same success flag pattern as the other three methods.
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster() ;
            // A detail field access object is created per request from the login string.
            Valraria.Data.DetailFieldAccess detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString) ;

            detailFieldAccess.PopulateFieldLabels    = false ;
            // ReturnValue is assigned only after the call returns. On an MxException it keeps the
            // value the client sent in.
            ReturnValue = detailFieldAccess.GetLoggedInDbServer () ;
        }
        catch (MxException mxException)
        {
            // On failure the client gets false and the ErrorMessage, and ReturnValue keeps its
            // inbound value as noted above.
            bSuccess = false ;

            errMsg = new ErrorMessage () ;
            errMsg.Detail = mxException.ErrorDetail ;
            errMsg.Message = mxException.ErrorMessage ;
        }

        return bSuccess;
    }
};
