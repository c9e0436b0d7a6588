/*
 * Exposes a single ASMX web method, on the partial ValrariaWebServiceData service class, that
 * saves a description for a key field definition list on the caller's behalf. Control runs in one
 * pass: get the address book master, create a UdfAccess from the login string, build a fresh
 * library list from the client's key and its modifiable fields, call
 * SetKeyFieldDefinitionListDescription, then overwrite the client's ref object field by field from
 * the library list. The client object is both input and output, so after a successful call it
 * holds the library's state, not what was sent. Nothing is kept between calls; each call builds
 * its own objects.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web method that copies a client-side key field definition list into a Valraria.Data list,
    /// saves a new description for it and returns the refreshed list through the same ref
    /// parameter. Returns true with errMsg null on success; returns false with errMsg filled when
    /// the library raises MxException. Any other exception type is not caught here and reaches the
    /// ASMX pipeline, which reports it to the caller as a SOAP fault.
    /// </summary>
    [WebMethod]
    public  bool            UdfAccessSetKeyFieldDefinitionListDescription(         string sLoginString,
                                        ref KeyFieldDefinitionList sKeyFieldDefinitionList,
                                                                                string sDescription,
                                                          out ErrorMessage errMsg)
    {
        // Starts true and is cleared only in the MxException handler, so any run that reaches the
        // end of the try block, including the whole copy-back region, reports success.
        bool    bSuccess = true;
        // An out parameter must be assigned on every path before returning; this covers the
        // success path, and the catch block replaces it with a filled ErrorMessage.
        errMsg = null;

        // The try spans everything from getting the address book master to the last copy-back
        // assignment, so an MxException at any step skips the rest. A null
        // sKeyFieldDefinitionList, or a null sub-object such as Owner when it is dereferenced
        // below, raises NullReferenceException instead, which this handler does not catch.
        try
        {
            // The UdfAccess used for the save is created from this object, so it has to be
            // obtained first.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            
            // The login string is passed through unchanged; this method does not check it, so an
            // empty or unusable login is left to the library to reject.
            UdfAccess MyUdfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
            // Set before the save call so the setting is already in force when
            // SetKeyFieldDefinitionListDescription runs.
            MyUdfAccess.PopulateFieldLabels = false;
            
        // The list sent to the library is built here rather than taken from the client, and only
        // its key and the fields the library marks modifiable are filled in below.
        Valraria.Data.KeyFieldDefinitionList keyFieldDefinitionList = new Valraria.Data.KeyFieldDefinitionList();
        // A null or zero-length key skips ResetKey, leaving the new list with whatever key its
        // constructor gave it; for example, a client that sends Key as an empty string gets no
        // ResetKey call at all.
        if(sKeyFieldDefinitionList.Key != null && sKeyFieldDefinitionList.Key.Length >0)
        {
            keyFieldDefinitionList.ResetKey(sKeyFieldDefinitionList.Key);
        }


        // Modifiable is read from the library list, not from the client copy, so sending
        // Modifiable as true does not unlock a field. Inside each block a null Value from the
        // client is skipped so the library's current value stays, while Tag is copied even when it
        // is null.
        if (keyFieldDefinitionList.Owner.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.Owner.Value != null)
            keyFieldDefinitionList.Owner.Value = sKeyFieldDefinitionList.Owner.Value;
            
                keyFieldDefinitionList.Owner.Tag = sKeyFieldDefinitionList.Owner.Tag;
        }


        // Same rule as Owner: copied only when the library list allows it, Value only when
        // non-null, Tag always.
        if (keyFieldDefinitionList.Name.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.Name.Value != null)
            keyFieldDefinitionList.Name.Value = sKeyFieldDefinitionList.Name.Value;
            
                keyFieldDefinitionList.Name.Tag = sKeyFieldDefinitionList.Name.Tag;
        }


        // Same Modifiable, non-null Value and unconditional Tag rule as the fields above.
        if (keyFieldDefinitionList.Creator.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.Creator.Value != null)
            keyFieldDefinitionList.Creator.Value = sKeyFieldDefinitionList.Creator.Value;
            
                keyFieldDefinitionList.Creator.Tag = sKeyFieldDefinitionList.Creator.Tag;
        }


        // Same Modifiable, non-null Value and unconditional Tag rule as the fields above.
        if (keyFieldDefinitionList.RequestedBy.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.RequestedBy.Value != null)
            keyFieldDefinitionList.RequestedBy.Value = sKeyFieldDefinitionList.RequestedBy.Value;
            
                keyFieldDefinitionList.RequestedBy.Tag = sKeyFieldDefinitionList.RequestedBy.Tag;
        }


        // Date fields carry three values instead of one. Each of TimeValue, DateValue and Value is
        // copied only when the client's is non-null, in that order, so a client that sends all
        // three has Value assigned last; a client that sends only DateValue changes only that
        // part.
        if (keyFieldDefinitionList.CreationDate.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.CreationDate.TimeValue!= null)
            keyFieldDefinitionList.CreationDate.TimeValue = sKeyFieldDefinitionList.CreationDate.TimeValue;
            
            if (sKeyFieldDefinitionList.CreationDate.DateValue!= null)
            keyFieldDefinitionList.CreationDate.DateValue = sKeyFieldDefinitionList.CreationDate.DateValue;
            
            if (sKeyFieldDefinitionList.CreationDate.Value!= null)
            keyFieldDefinitionList.CreationDate.Value = sKeyFieldDefinitionList.CreationDate.Value;
            
                keyFieldDefinitionList.CreationDate.Tag = sKeyFieldDefinitionList.CreationDate.Tag;
        }


        // Same three-part, non-null-only copy as CreationDate, in the same order, followed by the
        // unconditional Tag.
        if (keyFieldDefinitionList.LastModifiedDate.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.LastModifiedDate.TimeValue!= null)
            keyFieldDefinitionList.LastModifiedDate.TimeValue = sKeyFieldDefinitionList.LastModifiedDate.TimeValue;
            
            if (sKeyFieldDefinitionList.LastModifiedDate.DateValue!= null)
            keyFieldDefinitionList.LastModifiedDate.DateValue = sKeyFieldDefinitionList.LastModifiedDate.DateValue;
            
            if (sKeyFieldDefinitionList.LastModifiedDate.Value!= null)
            keyFieldDefinitionList.LastModifiedDate.Value = sKeyFieldDefinitionList.LastModifiedDate.Value;
            
                keyFieldDefinitionList.LastModifiedDate.Tag = sKeyFieldDefinitionList.LastModifiedDate.Tag;
        }


        // Last field copied in; it follows the same pattern as Owner, after which the library list
        // is complete for the save.
        if (keyFieldDefinitionList.LastModifiedBy.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.LastModifiedBy.Value != null)
            keyFieldDefinitionList.LastModifiedBy.Value = sKeyFieldDefinitionList.LastModifiedBy.Value;
            
                keyFieldDefinitionList.LastModifiedBy.Tag = sKeyFieldDefinitionList.LastModifiedBy.Tag;
        }


            // The only call that persists anything. It receives the rebuilt list, not the client's
            // object, and sDescription is passed through unchecked. If it throws MxException, the
            // copy-back below never runs and the client's object is returned holding exactly what
            // the client sent.
            MyUdfAccess.SetKeyFieldDefinitionListDescription(keyFieldDefinitionList, sDescription);
            
        #region Return
        
                // From here every property of every field is overwritten from the library list
                // with no Modifiable or null check, so a null Value in the library list clears the
                // client's Value and non-modifiable fields are reported as the library holds them.
                // Rules such as MustBeUserOrGroupKey, MustBeUserKey, the character limits and
                // Mandatory only travel outward here; the copy-in above never reads them from the
                // client.
                sKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey = keyFieldDefinitionList.Owner.MustBeUserOrGroupKey;
                
                sKeyFieldDefinitionList.Owner.MustBeUserKey = keyFieldDefinitionList.Owner.MustBeUserKey;
                
                sKeyFieldDefinitionList.Owner.MaximumCharacters = keyFieldDefinitionList.Owner.MaximumCharacters;
                
                sKeyFieldDefinitionList.Owner.MinimumCharacters = keyFieldDefinitionList.Owner.MinimumCharacters;
                
                // Copied unconditionally, unlike on the way in; for example, if the client sent
                // Owner.Value but Owner was not modifiable, the client gets the library's
                // Owner.Value back in place of its own.
                sKeyFieldDefinitionList.Owner.Value = keyFieldDefinitionList.Owner.Value;
                
                sKeyFieldDefinitionList.Owner.Key = keyFieldDefinitionList.Owner.Key;
                
                sKeyFieldDefinitionList.Owner.OptionListDefined = keyFieldDefinitionList.Owner.OptionListDefined;
                
                sKeyFieldDefinitionList.Owner.OptionListExclusive = keyFieldDefinitionList.Owner.OptionListExclusive;
                
                sKeyFieldDefinitionList.Owner.Mandatory = keyFieldDefinitionList.Owner.Mandatory;
                
                sKeyFieldDefinitionList.Owner.OptionListId = keyFieldDefinitionList.Owner.OptionListId;
                
                sKeyFieldDefinitionList.Owner.ResourceId = keyFieldDefinitionList.Owner.ResourceId;
                
                // Reported back for information only; the copy-in above decides from the library
                // list, never from this client value.
                sKeyFieldDefinitionList.Owner.Modifiable = keyFieldDefinitionList.Owner.Modifiable;
                
                sKeyFieldDefinitionList.Owner.FieldLabel = keyFieldDefinitionList.Owner.FieldLabel;
                
                sKeyFieldDefinitionList.Owner.FieldName = keyFieldDefinitionList.Owner.FieldName;
                
                sKeyFieldDefinitionList.Owner.Tag = keyFieldDefinitionList.Owner.Tag;
                
        
                // Name, Creator, RequestedBy and LastModifiedBy get the same fifteen-property copy
                // as Owner, in the same order.
                sKeyFieldDefinitionList.Name.MustBeUserOrGroupKey = keyFieldDefinitionList.Name.MustBeUserOrGroupKey;
                
                sKeyFieldDefinitionList.Name.MustBeUserKey = keyFieldDefinitionList.Name.MustBeUserKey;
                
                sKeyFieldDefinitionList.Name.MaximumCharacters = keyFieldDefinitionList.Name.MaximumCharacters;
                
                sKeyFieldDefinitionList.Name.MinimumCharacters = keyFieldDefinitionList.Name.MinimumCharacters;
                
                sKeyFieldDefinitionList.Name.Value = keyFieldDefinitionList.Name.Value;
                
                sKeyFieldDefinitionList.Name.Key = keyFieldDefinitionList.Name.Key;
                
                sKeyFieldDefinitionList.Name.OptionListDefined = keyFieldDefinitionList.Name.OptionListDefined;
                
                sKeyFieldDefinitionList.Name.OptionListExclusive = keyFieldDefinitionList.Name.OptionListExclusive;
                
                sKeyFieldDefinitionList.Name.Mandatory = keyFieldDefinitionList.Name.Mandatory;
                
                sKeyFieldDefinitionList.Name.OptionListId = keyFieldDefinitionList.Name.OptionListId;
                
                sKeyFieldDefinitionList.Name.ResourceId = keyFieldDefinitionList.Name.ResourceId;
                
                sKeyFieldDefinitionList.Name.Modifiable = keyFieldDefinitionList.Name.Modifiable;
                
                sKeyFieldDefinitionList.Name.FieldLabel = keyFieldDefinitionList.Name.FieldLabel;
                
                sKeyFieldDefinitionList.Name.FieldName = keyFieldDefinitionList.Name.FieldName;
                
                sKeyFieldDefinitionList.Name.Tag = keyFieldDefinitionList.Name.Tag;
                
        
                // Same fifteen-property copy as Owner and Name.
                sKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey = keyFieldDefinitionList.Creator.MustBeUserOrGroupKey;
                
                sKeyFieldDefinitionList.Creator.MustBeUserKey = keyFieldDefinitionList.Creator.MustBeUserKey;
                
                sKeyFieldDefinitionList.Creator.MaximumCharacters = keyFieldDefinitionList.Creator.MaximumCharacters;
                
                sKeyFieldDefinitionList.Creator.MinimumCharacters = keyFieldDefinitionList.Creator.MinimumCharacters;
                
                sKeyFieldDefinitionList.Creator.Value = keyFieldDefinitionList.Creator.Value;
                
                sKeyFieldDefinitionList.Creator.Key = keyFieldDefinitionList.Creator.Key;
                
                sKeyFieldDefinitionList.Creator.OptionListDefined = keyFieldDefinitionList.Creator.OptionListDefined;
                
                sKeyFieldDefinitionList.Creator.OptionListExclusive = keyFieldDefinitionList.Creator.OptionListExclusive;
                
                sKeyFieldDefinitionList.Creator.Mandatory = keyFieldDefinitionList.Creator.Mandatory;
                
                sKeyFieldDefinitionList.Creator.OptionListId = keyFieldDefinitionList.Creator.OptionListId;
                
                sKeyFieldDefinitionList.Creator.ResourceId = keyFieldDefinitionList.Creator.ResourceId;
                
                sKeyFieldDefinitionList.Creator.Modifiable = keyFieldDefinitionList.Creator.Modifiable;
                
                sKeyFieldDefinitionList.Creator.FieldLabel = keyFieldDefinitionList.Creator.FieldLabel;
                
                sKeyFieldDefinitionList.Creator.FieldName = keyFieldDefinitionList.Creator.FieldName;
                
                sKeyFieldDefinitionList.Creator.Tag = keyFieldDefinitionList.Creator.Tag;
                
        
                // Same fifteen-property copy as the other key-style fields.
                sKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey = keyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey;
                
                sKeyFieldDefinitionList.RequestedBy.MustBeUserKey = keyFieldDefinitionList.RequestedBy.MustBeUserKey;
                
                sKeyFieldDefinitionList.RequestedBy.MaximumCharacters = keyFieldDefinitionList.RequestedBy.MaximumCharacters;
                
                sKeyFieldDefinitionList.RequestedBy.MinimumCharacters = keyFieldDefinitionList.RequestedBy.MinimumCharacters;
                
                sKeyFieldDefinitionList.RequestedBy.Value = keyFieldDefinitionList.RequestedBy.Value;
                
                sKeyFieldDefinitionList.RequestedBy.Key = keyFieldDefinitionList.RequestedBy.Key;
                
                sKeyFieldDefinitionList.RequestedBy.OptionListDefined = keyFieldDefinitionList.RequestedBy.OptionListDefined;
                
                sKeyFieldDefinitionList.RequestedBy.OptionListExclusive = keyFieldDefinitionList.RequestedBy.OptionListExclusive;
                
                sKeyFieldDefinitionList.RequestedBy.Mandatory = keyFieldDefinitionList.RequestedBy.Mandatory;
                
                sKeyFieldDefinitionList.RequestedBy.OptionListId = keyFieldDefinitionList.RequestedBy.OptionListId;
                
                sKeyFieldDefinitionList.RequestedBy.ResourceId = keyFieldDefinitionList.RequestedBy.ResourceId;
                
                sKeyFieldDefinitionList.RequestedBy.Modifiable = keyFieldDefinitionList.RequestedBy.Modifiable;
                
                sKeyFieldDefinitionList.RequestedBy.FieldLabel = keyFieldDefinitionList.RequestedBy.FieldLabel;
                
                sKeyFieldDefinitionList.RequestedBy.FieldName = keyFieldDefinitionList.RequestedBy.FieldName;
                
                sKeyFieldDefinitionList.RequestedBy.Tag = keyFieldDefinitionList.RequestedBy.Tag;
                
        
                // Date fields send NullPossible and the three time values in place of the key and
                // length rules that the other fields send.
                sKeyFieldDefinitionList.CreationDate.NullPossible = keyFieldDefinitionList.CreationDate.NullPossible;
                
                // TimeValue, DateValue and Value are copied back without null checks, so null
                // parts in the library field become null on the client too.
                sKeyFieldDefinitionList.CreationDate.TimeValue = keyFieldDefinitionList.CreationDate.TimeValue;
                
                sKeyFieldDefinitionList.CreationDate.DateValue = keyFieldDefinitionList.CreationDate.DateValue;
                
                sKeyFieldDefinitionList.CreationDate.Value = keyFieldDefinitionList.CreationDate.Value;
                
                // The pattern comes from the static MxDateTime.MxDateTimePattern, not from this
                // field, so both date fields always report the same pattern.
                sKeyFieldDefinitionList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

                sKeyFieldDefinitionList.CreationDate.Key = keyFieldDefinitionList.CreationDate.Key;
                
                sKeyFieldDefinitionList.CreationDate.OptionListDefined = keyFieldDefinitionList.CreationDate.OptionListDefined;
                
                sKeyFieldDefinitionList.CreationDate.OptionListExclusive = keyFieldDefinitionList.CreationDate.OptionListExclusive;
                
                sKeyFieldDefinitionList.CreationDate.Mandatory = keyFieldDefinitionList.CreationDate.Mandatory;
                
                sKeyFieldDefinitionList.CreationDate.OptionListId = keyFieldDefinitionList.CreationDate.OptionListId;
                
                sKeyFieldDefinitionList.CreationDate.ResourceId = keyFieldDefinitionList.CreationDate.ResourceId;
                
                sKeyFieldDefinitionList.CreationDate.Modifiable = keyFieldDefinitionList.CreationDate.Modifiable;
                
                sKeyFieldDefinitionList.CreationDate.FieldLabel = keyFieldDefinitionList.CreationDate.FieldLabel;
                
                sKeyFieldDefinitionList.CreationDate.FieldName = keyFieldDefinitionList.CreationDate.FieldName;
                
                sKeyFieldDefinitionList.CreationDate.Tag = keyFieldDefinitionList.CreationDate.Tag;
                
        
                // Same copy as CreationDate, including the three time values with no null checks.
                sKeyFieldDefinitionList.LastModifiedDate.NullPossible = keyFieldDefinitionList.LastModifiedDate.NullPossible;
                
                sKeyFieldDefinitionList.LastModifiedDate.TimeValue = keyFieldDefinitionList.LastModifiedDate.TimeValue;
                
                sKeyFieldDefinitionList.LastModifiedDate.DateValue = keyFieldDefinitionList.LastModifiedDate.DateValue;
                
                sKeyFieldDefinitionList.LastModifiedDate.Value = keyFieldDefinitionList.LastModifiedDate.Value;
                
                // Again the static pattern, so this always matches the value sent for
                // CreationDate.
                sKeyFieldDefinitionList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

                sKeyFieldDefinitionList.LastModifiedDate.Key = keyFieldDefinitionList.LastModifiedDate.Key;
                
                sKeyFieldDefinitionList.LastModifiedDate.OptionListDefined = keyFieldDefinitionList.LastModifiedDate.OptionListDefined;
                
                sKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive = keyFieldDefinitionList.LastModifiedDate.OptionListExclusive;
                
                sKeyFieldDefinitionList.LastModifiedDate.Mandatory = keyFieldDefinitionList.LastModifiedDate.Mandatory;
                
                sKeyFieldDefinitionList.LastModifiedDate.OptionListId = keyFieldDefinitionList.LastModifiedDate.OptionListId;
                
                sKeyFieldDefinitionList.LastModifiedDate.ResourceId = keyFieldDefinitionList.LastModifiedDate.ResourceId;
                
                sKeyFieldDefinitionList.LastModifiedDate.Modifiable = keyFieldDefinitionList.LastModifiedDate.Modifiable;
                
                sKeyFieldDefinitionList.LastModifiedDate.FieldLabel = keyFieldDefinitionList.LastModifiedDate.FieldLabel;
                
                sKeyFieldDefinitionList.LastModifiedDate.FieldName = keyFieldDefinitionList.LastModifiedDate.FieldName;
                
                sKeyFieldDefinitionList.LastModifiedDate.Tag = keyFieldDefinitionList.LastModifiedDate.Tag;
                
        
                // Last of the fifteen-property copies; after it only the list-level properties
                // remain.
                sKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey = keyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey;
                
                sKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey = keyFieldDefinitionList.LastModifiedBy.MustBeUserKey;
                
                sKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters = keyFieldDefinitionList.LastModifiedBy.MaximumCharacters;
                
                sKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters = keyFieldDefinitionList.LastModifiedBy.MinimumCharacters;
                
                sKeyFieldDefinitionList.LastModifiedBy.Value = keyFieldDefinitionList.LastModifiedBy.Value;
                
                sKeyFieldDefinitionList.LastModifiedBy.Key = keyFieldDefinitionList.LastModifiedBy.Key;
                
                sKeyFieldDefinitionList.LastModifiedBy.OptionListDefined = keyFieldDefinitionList.LastModifiedBy.OptionListDefined;
                
                sKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive = keyFieldDefinitionList.LastModifiedBy.OptionListExclusive;
                
                sKeyFieldDefinitionList.LastModifiedBy.Mandatory = keyFieldDefinitionList.LastModifiedBy.Mandatory;
                
                sKeyFieldDefinitionList.LastModifiedBy.OptionListId = keyFieldDefinitionList.LastModifiedBy.OptionListId;
                
                sKeyFieldDefinitionList.LastModifiedBy.ResourceId = keyFieldDefinitionList.LastModifiedBy.ResourceId;
                
                sKeyFieldDefinitionList.LastModifiedBy.Modifiable = keyFieldDefinitionList.LastModifiedBy.Modifiable;
                
                sKeyFieldDefinitionList.LastModifiedBy.FieldLabel = keyFieldDefinitionList.LastModifiedBy.FieldLabel;
                
                sKeyFieldDefinitionList.LastModifiedBy.FieldName = keyFieldDefinitionList.LastModifiedBy.FieldName;
                
                sKeyFieldDefinitionList.LastModifiedBy.Tag = keyFieldDefinitionList.LastModifiedBy.Tag;
                

                // DisplayName is only ever sent outward; the client's DisplayName is not read on
                // the way in.
                sKeyFieldDefinitionList.DisplayName = keyFieldDefinitionList.DisplayName;

                // Copied last. For a client that sent no key, this is whatever key the library
                // list holds after the save; sending it back on a later call makes that call use
                // ResetKey with it.
                sKeyFieldDefinitionList.Key = keyFieldDefinitionList.Key;
                
        #endregion
        }
        catch (MxException err)
        {
            // Only MxException reaches here; false tells the caller to read errMsg instead of
            // trusting the returned list.
            bSuccess = false;
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's ErrorDetail and ErrorMessage
            // properties, not from the standard Exception.Message.
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
            
        }


        // True unless the catch block ran.
        return bSuccess;
    }
}
