/*
 * Pushes a client's key field definition list through the address book's UDF access object and
 * hands the result back in the same parameter. The method builds a fresh server-side list and sets
 * its key when the client supplies one. It copies the client's value and tag into each of the
 * seven fields, but only where that fresh list marks the field modifiable. It then calls the
 * update and overwrites every property of the client's object with the server-side values.
 * Failures raised as MxException become a false return plus an ErrorMessage instead of an
 * exception.
 */
using System.Web.Services;
using System.ComponentModel;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web-exposed update. Because the list is passed by ref, the response carries the post-update
    /// state back to the caller, and errMsg stays null whenever the method returns true.
    /// </summary>
    [WebMethod]
    public bool UdfAccessUpdateKeyFieldDefinitionList(string sLoginString, ref KeyFieldDefinitionList KeyFieldDefList, out ErrorMessage errMsg)
    {
        // The method assumes success. Only the MxException handler below turns this to false.
        bool bMethodSucceeded = true;
        // An out parameter must be assigned on every path. Setting it here means the success path
        // returns null without touching it again.
        errMsg = null;

        try
        {
            // A new UDF access object is created from the login string on each call. Nothing is
            // cached between requests by this method.
            AddressBookMaster abmaster = this.GetAddressBookMaster();
        	UdfAccess udfaccess = abmaster.CreateUdfAccess(sLoginString);
            // This is set before any list is built or updated, so it is already in force when
            // UpdateKeyFieldDefinitionList runs.
            udfaccess.PopulateFieldLabels = false;
            // The update is built on a new server-side object rather than the client's instance.
            // This way only the fields copied below can reach the update.
            Valraria.Data.KeyFieldDefinitionList kflist = new Valraria.Data.KeyFieldDefinitionList();
            // The key is applied only when it is non-null and non-empty. For example, a Key of ""
            // skips ResetKey, and kflist keeps the key it was constructed with.
            if (KeyFieldDefList.Key != null && KeyFieldDefList.Key.Length > 0  )
    		    kflist.ResetKey(KeyFieldDefList.Key);
            // The Modifiable flag is read from the server-side kflist, not from the client's copy.
            // A client sending Modifiable = true cannot open a field this way. A null incoming
            // Value is skipped, so kflist's own value stays. The Tag, however, is copied even when
            // null.
            if ( kflist.Owner.Modifiable )
            {
                if ( KeyFieldDefList.Owner.Value != null )
                    kflist.Owner.Value = KeyFieldDefList.Owner.Value;
                kflist.Owner.Tag = KeyFieldDefList.Owner.Tag;
            }
            // The Name field follows the same rule as Owner: it is gated by server-side
            // modifiability, a null value leaves the existing one, and the tag is always taken.
            if ( kflist.Name.Modifiable )
            {
                if ( KeyFieldDefList.Name.Value != null )
                    kflist.Name.Value = KeyFieldDefList.Name.Value;
                kflist.Name.Tag = KeyFieldDefList.Name.Tag;
            }
            // The Creator field follows the same gate and null-skip rule.
            if ( kflist.Creator.Modifiable )
            {
                if ( KeyFieldDefList.Creator.Value != null )
                    kflist.Creator.Value = KeyFieldDefList.Creator.Value;
                kflist.Creator.Tag = KeyFieldDefList.Creator.Tag;
            }
            // The RequestedBy field follows the same gate and null-skip rule.
            if ( kflist.RequestedBy.Modifiable )
            {
                if ( KeyFieldDefList.RequestedBy.Value != null )
                    kflist.RequestedBy.Value = KeyFieldDefList.RequestedBy.Value;
                kflist.RequestedBy.Tag = KeyFieldDefList.RequestedBy.Tag;
            }
            // Date fields carry three value parts. Each is copied only when non-null, in the order
            // TimeValue, DateValue, Value, so Value is assigned last. Keep that order when
            // editing, since each assignment runs against whatever the earlier ones left in
            // kflist.
            if ( kflist.CreationDate.Modifiable )
            {
                if ( KeyFieldDefList.CreationDate.TimeValue != null )
                    kflist.CreationDate.TimeValue = KeyFieldDefList.CreationDate.TimeValue;
                if ( KeyFieldDefList.CreationDate.DateValue != null )
                    kflist.CreationDate.DateValue = KeyFieldDefList.CreationDate.DateValue;
                if ( KeyFieldDefList.CreationDate.Value != null )
                    kflist.CreationDate.Value = KeyFieldDefList.CreationDate.Value;
                kflist.CreationDate.Tag = KeyFieldDefList.CreationDate.Tag;
            }
            // The LastModifiedDate field uses the same three-part, null-skipping copy as
            // CreationDate, in the same order.
            if ( kflist.LastModifiedDate.Modifiable )
            {
                if ( KeyFieldDefList.LastModifiedDate.TimeValue != null )
                    kflist.LastModifiedDate.TimeValue = KeyFieldDefList.LastModifiedDate.TimeValue;
                if ( KeyFieldDefList.LastModifiedDate.DateValue != null )
                    kflist.LastModifiedDate.DateValue = KeyFieldDefList.LastModifiedDate.DateValue;
                if ( KeyFieldDefList.LastModifiedDate.Value != null )
                    kflist.LastModifiedDate.Value = KeyFieldDefList.LastModifiedDate.Value;
                kflist.LastModifiedDate.Tag = KeyFieldDefList.LastModifiedDate.Tag;
            }
            // The LastModifiedBy field uses the same gate and null-skip rule as the other text
            // fields.
            if ( kflist.LastModifiedBy.Modifiable )
            {
                if ( KeyFieldDefList.LastModifiedBy.Value != null )
                    kflist.LastModifiedBy.Value = KeyFieldDefList.LastModifiedBy.Value;
                kflist.LastModifiedBy.Tag = KeyFieldDefList.LastModifiedBy.Tag;
            }

			// If this throws MxException, none of the copy-back below runs, and the caller's ref
			// object keeps exactly what it sent.
			udfaccess.UpdateKeyFieldDefinitionList( kflist );
            // From here on, every descriptor property of the client's object is overwritten from
            // kflist. This includes properties the client could not change, such as limits, option
            // list settings and Modifiable, so the caller sees the server's view of each field.
            KeyFieldDefList.Owner.MustBeUserOrGroupKey = kflist.Owner.MustBeUserOrGroupKey;
            KeyFieldDefList.Owner.MustBeUserKey = kflist.Owner.MustBeUserKey;
            KeyFieldDefList.Owner.MaximumCharacters = kflist.Owner.MaximumCharacters;
            KeyFieldDefList.Owner.MinimumCharacters = kflist.Owner.MinimumCharacters;
            KeyFieldDefList.Owner.Value = kflist.Owner.Value;
            KeyFieldDefList.Owner.Key = kflist.Owner.Key;
            KeyFieldDefList.Owner.OptionListDefined = kflist.Owner.OptionListDefined;
            KeyFieldDefList.Owner.OptionListExclusive = kflist.Owner.OptionListExclusive;
            KeyFieldDefList.Owner.Mandatory = kflist.Owner.Mandatory;
            KeyFieldDefList.Owner.OptionListId = kflist.Owner.OptionListId;
            KeyFieldDefList.Owner.ResourceId = kflist.Owner.ResourceId;
            KeyFieldDefList.Owner.Modifiable = kflist.Owner.Modifiable;
            KeyFieldDefList.Owner.FieldLabel = kflist.Owner.FieldLabel;
            KeyFieldDefList.Owner.FieldName = kflist.Owner.FieldName;
            KeyFieldDefList.Owner.Tag = kflist.Owner.Tag;
            // The Name field gets the same full copy-back as Owner: key constraints, character
            // limits, value, key, option list settings, mandatory and modifiable flags, label,
            // name and tag.
            KeyFieldDefList.Name.MustBeUserOrGroupKey = kflist.Name.MustBeUserOrGroupKey;
            KeyFieldDefList.Name.MustBeUserKey = kflist.Name.MustBeUserKey;
            KeyFieldDefList.Name.MaximumCharacters = kflist.Name.MaximumCharacters;
            KeyFieldDefList.Name.MinimumCharacters = kflist.Name.MinimumCharacters;
            KeyFieldDefList.Name.Value = kflist.Name.Value;
            KeyFieldDefList.Name.Key = kflist.Name.Key;
            KeyFieldDefList.Name.OptionListDefined = kflist.Name.OptionListDefined;
            KeyFieldDefList.Name.OptionListExclusive = kflist.Name.OptionListExclusive;
            KeyFieldDefList.Name.Mandatory = kflist.Name.Mandatory;
            KeyFieldDefList.Name.OptionListId = kflist.Name.OptionListId;
            KeyFieldDefList.Name.ResourceId = kflist.Name.ResourceId;
            KeyFieldDefList.Name.Modifiable = kflist.Name.Modifiable;
            KeyFieldDefList.Name.FieldLabel = kflist.Name.FieldLabel;
            KeyFieldDefList.Name.FieldName = kflist.Name.FieldName;
            KeyFieldDefList.Name.Tag = kflist.Name.Tag;
            // The Creator field gets the same full copy-back.
            KeyFieldDefList.Creator.MustBeUserOrGroupKey = kflist.Creator.MustBeUserOrGroupKey;
            KeyFieldDefList.Creator.MustBeUserKey = kflist.Creator.MustBeUserKey;
            KeyFieldDefList.Creator.MaximumCharacters = kflist.Creator.MaximumCharacters;
            KeyFieldDefList.Creator.MinimumCharacters = kflist.Creator.MinimumCharacters;
            KeyFieldDefList.Creator.Value = kflist.Creator.Value;
            KeyFieldDefList.Creator.Key = kflist.Creator.Key;
            KeyFieldDefList.Creator.OptionListDefined = kflist.Creator.OptionListDefined;
            KeyFieldDefList.Creator.OptionListExclusive = kflist.Creator.OptionListExclusive;
            KeyFieldDefList.Creator.Mandatory = kflist.Creator.Mandatory;
            KeyFieldDefList.Creator.OptionListId = kflist.Creator.OptionListId;
            KeyFieldDefList.Creator.ResourceId = kflist.Creator.ResourceId;
            KeyFieldDefList.Creator.Modifiable = kflist.Creator.Modifiable;
            KeyFieldDefList.Creator.FieldLabel = kflist.Creator.FieldLabel;
            KeyFieldDefList.Creator.FieldName = kflist.Creator.FieldName;
            KeyFieldDefList.Creator.Tag = kflist.Creator.Tag;
            // The RequestedBy field gets the same full copy-back.
            KeyFieldDefList.RequestedBy.MustBeUserOrGroupKey = kflist.RequestedBy.MustBeUserOrGroupKey;
            KeyFieldDefList.RequestedBy.MustBeUserKey = kflist.RequestedBy.MustBeUserKey;
            KeyFieldDefList.RequestedBy.MaximumCharacters = kflist.RequestedBy.MaximumCharacters;
            KeyFieldDefList.RequestedBy.MinimumCharacters = kflist.RequestedBy.MinimumCharacters;
            KeyFieldDefList.RequestedBy.Value = kflist.RequestedBy.Value;
            KeyFieldDefList.RequestedBy.Key = kflist.RequestedBy.Key;
            KeyFieldDefList.RequestedBy.OptionListDefined = kflist.RequestedBy.OptionListDefined;
            KeyFieldDefList.RequestedBy.OptionListExclusive = kflist.RequestedBy.OptionListExclusive;
            KeyFieldDefList.RequestedBy.Mandatory = kflist.RequestedBy.Mandatory;
            KeyFieldDefList.RequestedBy.OptionListId = kflist.RequestedBy.OptionListId;
            KeyFieldDefList.RequestedBy.ResourceId = kflist.RequestedBy.ResourceId;
            KeyFieldDefList.RequestedBy.Modifiable = kflist.RequestedBy.Modifiable;
            KeyFieldDefList.RequestedBy.FieldLabel = kflist.RequestedBy.FieldLabel;
            KeyFieldDefList.RequestedBy.FieldName = kflist.RequestedBy.FieldName;
            KeyFieldDefList.RequestedBy.Tag = kflist.RequestedBy.Tag;
            // Date fields return NullPossible and the three value parts in place of the key
            // constraints and character limits that the text fields return.
            KeyFieldDefList.CreationDate.NullPossible = kflist.CreationDate.NullPossible;
            KeyFieldDefList.CreationDate.TimeValue = kflist.CreationDate.TimeValue;
            KeyFieldDefList.CreationDate.DateValue = kflist.CreationDate.DateValue;
            KeyFieldDefList.CreationDate.Value = kflist.CreationDate.Value;
            // The pattern comes from a static member of MxDateTime, not from kflist, so both date
            // fields receive the same pattern regardless of the list's contents.
            KeyFieldDefList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            KeyFieldDefList.CreationDate.Key = kflist.CreationDate.Key;
            KeyFieldDefList.CreationDate.OptionListDefined = kflist.CreationDate.OptionListDefined;
            KeyFieldDefList.CreationDate.OptionListExclusive = kflist.CreationDate.OptionListExclusive;
            KeyFieldDefList.CreationDate.Mandatory = kflist.CreationDate.Mandatory;
            KeyFieldDefList.CreationDate.OptionListId = kflist.CreationDate.OptionListId;
            KeyFieldDefList.CreationDate.ResourceId = kflist.CreationDate.ResourceId;
            KeyFieldDefList.CreationDate.Modifiable = kflist.CreationDate.Modifiable;
            KeyFieldDefList.CreationDate.FieldLabel = kflist.CreationDate.FieldLabel;
            KeyFieldDefList.CreationDate.FieldName = kflist.CreationDate.FieldName;
            KeyFieldDefList.CreationDate.Tag = kflist.CreationDate.Tag;
            // The LastModifiedDate field is copied back the same way as CreationDate, including
            // the static pattern.
            KeyFieldDefList.LastModifiedDate.NullPossible = kflist.LastModifiedDate.NullPossible;
            KeyFieldDefList.LastModifiedDate.TimeValue = kflist.LastModifiedDate.TimeValue;
            KeyFieldDefList.LastModifiedDate.DateValue = kflist.LastModifiedDate.DateValue;
            KeyFieldDefList.LastModifiedDate.Value = kflist.LastModifiedDate.Value;
            KeyFieldDefList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            KeyFieldDefList.LastModifiedDate.Key = kflist.LastModifiedDate.Key;
            KeyFieldDefList.LastModifiedDate.OptionListDefined = kflist.LastModifiedDate.OptionListDefined;
            KeyFieldDefList.LastModifiedDate.OptionListExclusive = kflist.LastModifiedDate.OptionListExclusive;
            KeyFieldDefList.LastModifiedDate.Mandatory = kflist.LastModifiedDate.Mandatory;
            KeyFieldDefList.LastModifiedDate.OptionListId = kflist.LastModifiedDate.OptionListId;
            KeyFieldDefList.LastModifiedDate.ResourceId = kflist.LastModifiedDate.ResourceId;
            KeyFieldDefList.LastModifiedDate.Modifiable = kflist.LastModifiedDate.Modifiable;
            KeyFieldDefList.LastModifiedDate.FieldLabel = kflist.LastModifiedDate.FieldLabel;
            KeyFieldDefList.LastModifiedDate.FieldName = kflist.LastModifiedDate.FieldName;
            KeyFieldDefList.LastModifiedDate.Tag = kflist.LastModifiedDate.Tag;
            // The LastModifiedBy field gets the full text-field copy-back.
            KeyFieldDefList.LastModifiedBy.MustBeUserOrGroupKey = kflist.LastModifiedBy.MustBeUserOrGroupKey;
            KeyFieldDefList.LastModifiedBy.MustBeUserKey = kflist.LastModifiedBy.MustBeUserKey;
            KeyFieldDefList.LastModifiedBy.MaximumCharacters = kflist.LastModifiedBy.MaximumCharacters;
            KeyFieldDefList.LastModifiedBy.MinimumCharacters = kflist.LastModifiedBy.MinimumCharacters;
            KeyFieldDefList.LastModifiedBy.Value = kflist.LastModifiedBy.Value;
            KeyFieldDefList.LastModifiedBy.Key = kflist.LastModifiedBy.Key;
            KeyFieldDefList.LastModifiedBy.OptionListDefined = kflist.LastModifiedBy.OptionListDefined;
            KeyFieldDefList.LastModifiedBy.OptionListExclusive = kflist.LastModifiedBy.OptionListExclusive;
            KeyFieldDefList.LastModifiedBy.Mandatory = kflist.LastModifiedBy.Mandatory;
            KeyFieldDefList.LastModifiedBy.OptionListId = kflist.LastModifiedBy.OptionListId;
            KeyFieldDefList.LastModifiedBy.ResourceId = kflist.LastModifiedBy.ResourceId;
            KeyFieldDefList.LastModifiedBy.Modifiable = kflist.LastModifiedBy.Modifiable;
            KeyFieldDefList.LastModifiedBy.FieldLabel = kflist.LastModifiedBy.FieldLabel;
            KeyFieldDefList.LastModifiedBy.FieldName = kflist.LastModifiedBy.FieldName;
            KeyFieldDefList.LastModifiedBy.Tag = kflist.LastModifiedBy.Tag;
            // The list-level properties come last. The key is overwritten too, so the caller
            // receives whatever key kflist holds after the update, even if it sent none.
            KeyFieldDefList.DisplayName = kflist.DisplayName;
            KeyFieldDefList.Key = kflist.Key;

      	}
    	catch (MxException e)
    	{
			// Only MxException is handled. Any other exception type propagates out of the method
			// without an ErrorMessage.
			bMethodSucceeded = false;
    		// The error detail and message are taken from the exception's own properties. The ref
    		// list is left as the client sent it, or as far as the copy-back had progressed when
    		// the exception was raised.
    		errMsg = new ErrorMessage();
    		errMsg.Detail = e.ErrorDetail;
    		errMsg.Message = e.ErrorMessage;
    	}

        // The result is true when no MxException occurred. In that case errMsg is null and
        // KeyFieldDefList holds the server-side state.
        return bMethodSucceeded;
    }
}
