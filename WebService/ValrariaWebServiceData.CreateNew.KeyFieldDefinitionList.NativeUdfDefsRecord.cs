/*
 * Exposes two SOAP web methods that each build a default object from Valraria.Data and copy it,
 * member by member, into this service's own type of the same name, so the caller gets the
 * library's defaults without referencing the library. Both methods follow the same pattern: clear
 * the out parameters, construct the library object, construct the service object, copy each value
 * across, and report the outcome through a Boolean return plus an ErrorMessage. Only
 * Valraria.Data.MxException is turned into a false result with a filled errMsg. Any other
 * exception leaves the method uncaught. The methods share no state and can be called in any order.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Returns a new key-field definition list holding the defaults of a freshly built
    /// Valraria.Data.KeyFieldDefinitionList, copied one property at a time into this service's own
    /// KeyFieldDefinitionList type. Returns true on success. On an MxException it returns false and
    /// fills errMsg.
    /// </summary>
    [WebMethod]
    public Boolean CreateNewKeyFieldDefinitionList(out KeyFieldDefinitionList NewKeyFieldDefinitionList, out ErrorMessage errMsg) {
        // Starts as true and is only set to false by the MxException handler, so the return value
        // reflects only that one kind of failure.
        Boolean soapSuccess = true;
        // Both out parameters must be definitely assigned on every path, including the catch path,
        // so they are cleared first; a caller that gets false and no list object sees null here.
        NewKeyFieldDefinitionList = null;
        errMsg = null;
        // If an MxException is raised after the service list is created, the out parameter already
        // points at a partly copied object, so callers should test the Boolean result rather than
        // whether the list is null.
        try {
            // The library object is built only to read its default values; nothing else is done
            // with it after the copy.
            Valraria.Data.KeyFieldDefinitionList x = new Valraria.Data.KeyFieldDefinitionList();
            // The copies below write straight into the Owner, Name, Creator and the other
            // sub-objects, so this constructor must already have created them; a
            // NullReferenceException there would not be caught by the MxException handler.
            NewKeyFieldDefinitionList = new KeyFieldDefinitionList();
            // Owner, Name, Creator, RequestedBy and LastModifiedBy are copied with the same
            // fifteen members each, from the user-or-group and user-key flags through FieldName
            // and Tag, so a member added to that field type must be added in all five groups.
            NewKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey = x.Owner.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.Owner.MustBeUserKey = x.Owner.MustBeUserKey;
            NewKeyFieldDefinitionList.Owner.MaximumCharacters = x.Owner.MaximumCharacters;
            NewKeyFieldDefinitionList.Owner.MinimumCharacters = x.Owner.MinimumCharacters;
            NewKeyFieldDefinitionList.Owner.Value = x.Owner.Value;
            NewKeyFieldDefinitionList.Owner.Key = x.Owner.Key;
            NewKeyFieldDefinitionList.Owner.OptionListDefined = x.Owner.OptionListDefined;
            NewKeyFieldDefinitionList.Owner.OptionListExclusive = x.Owner.OptionListExclusive;
            NewKeyFieldDefinitionList.Owner.Mandatory = x.Owner.Mandatory;
            NewKeyFieldDefinitionList.Owner.OptionListId = x.Owner.OptionListId;
            NewKeyFieldDefinitionList.Owner.ResourceId = x.Owner.ResourceId;
            NewKeyFieldDefinitionList.Owner.Modifiable = x.Owner.Modifiable;
            NewKeyFieldDefinitionList.Owner.FieldLabel = x.Owner.FieldLabel;
            NewKeyFieldDefinitionList.Owner.FieldName = x.Owner.FieldName;
            NewKeyFieldDefinitionList.Owner.Tag = x.Owner.Tag;
            // Same fifteen-member copy as Owner, applied to the Name field.
            NewKeyFieldDefinitionList.Name.MustBeUserOrGroupKey = x.Name.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.Name.MustBeUserKey = x.Name.MustBeUserKey;
            NewKeyFieldDefinitionList.Name.MaximumCharacters = x.Name.MaximumCharacters;
            NewKeyFieldDefinitionList.Name.MinimumCharacters = x.Name.MinimumCharacters;
            NewKeyFieldDefinitionList.Name.Value = x.Name.Value;
            NewKeyFieldDefinitionList.Name.Key = x.Name.Key;
            NewKeyFieldDefinitionList.Name.OptionListDefined = x.Name.OptionListDefined;
            NewKeyFieldDefinitionList.Name.OptionListExclusive = x.Name.OptionListExclusive;
            NewKeyFieldDefinitionList.Name.Mandatory = x.Name.Mandatory;
            NewKeyFieldDefinitionList.Name.OptionListId = x.Name.OptionListId;
            NewKeyFieldDefinitionList.Name.ResourceId = x.Name.ResourceId;
            NewKeyFieldDefinitionList.Name.Modifiable = x.Name.Modifiable;
            NewKeyFieldDefinitionList.Name.FieldLabel = x.Name.FieldLabel;
            NewKeyFieldDefinitionList.Name.FieldName = x.Name.FieldName;
            NewKeyFieldDefinitionList.Name.Tag = x.Name.Tag;
            // Same copy for Creator; only the source and target sub-object change.
            NewKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey = x.Creator.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.Creator.MustBeUserKey = x.Creator.MustBeUserKey;
            NewKeyFieldDefinitionList.Creator.MaximumCharacters = x.Creator.MaximumCharacters;
            NewKeyFieldDefinitionList.Creator.MinimumCharacters = x.Creator.MinimumCharacters;
            NewKeyFieldDefinitionList.Creator.Value = x.Creator.Value;
            NewKeyFieldDefinitionList.Creator.Key = x.Creator.Key;
            NewKeyFieldDefinitionList.Creator.OptionListDefined = x.Creator.OptionListDefined;
            NewKeyFieldDefinitionList.Creator.OptionListExclusive = x.Creator.OptionListExclusive;
            NewKeyFieldDefinitionList.Creator.Mandatory = x.Creator.Mandatory;
            NewKeyFieldDefinitionList.Creator.OptionListId = x.Creator.OptionListId;
            NewKeyFieldDefinitionList.Creator.ResourceId = x.Creator.ResourceId;
            NewKeyFieldDefinitionList.Creator.Modifiable = x.Creator.Modifiable;
            NewKeyFieldDefinitionList.Creator.FieldLabel = x.Creator.FieldLabel;
            NewKeyFieldDefinitionList.Creator.FieldName = x.Creator.FieldName;
            NewKeyFieldDefinitionList.Creator.Tag = x.Creator.Tag;
            // Same copy for RequestedBy.
            NewKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey = x.RequestedBy.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.RequestedBy.MustBeUserKey = x.RequestedBy.MustBeUserKey;
            NewKeyFieldDefinitionList.RequestedBy.MaximumCharacters = x.RequestedBy.MaximumCharacters;
            NewKeyFieldDefinitionList.RequestedBy.MinimumCharacters = x.RequestedBy.MinimumCharacters;
            NewKeyFieldDefinitionList.RequestedBy.Value = x.RequestedBy.Value;
            NewKeyFieldDefinitionList.RequestedBy.Key = x.RequestedBy.Key;
            NewKeyFieldDefinitionList.RequestedBy.OptionListDefined = x.RequestedBy.OptionListDefined;
            NewKeyFieldDefinitionList.RequestedBy.OptionListExclusive = x.RequestedBy.OptionListExclusive;
            NewKeyFieldDefinitionList.RequestedBy.Mandatory = x.RequestedBy.Mandatory;
            NewKeyFieldDefinitionList.RequestedBy.OptionListId = x.RequestedBy.OptionListId;
            NewKeyFieldDefinitionList.RequestedBy.ResourceId = x.RequestedBy.ResourceId;
            NewKeyFieldDefinitionList.RequestedBy.Modifiable = x.RequestedBy.Modifiable;
            NewKeyFieldDefinitionList.RequestedBy.FieldLabel = x.RequestedBy.FieldLabel;
            NewKeyFieldDefinitionList.RequestedBy.FieldName = x.RequestedBy.FieldName;
            NewKeyFieldDefinitionList.RequestedBy.Tag = x.RequestedBy.Tag;
            // The date fields copy a different set: NullPossible, TimeValue, DateValue and Value
            // take the place of the user-key flags and character limits, and the shared
            // option-list and label members follow.
            NewKeyFieldDefinitionList.CreationDate.NullPossible = x.CreationDate.NullPossible;
            NewKeyFieldDefinitionList.CreationDate.TimeValue = x.CreationDate.TimeValue;
            NewKeyFieldDefinitionList.CreationDate.DateValue = x.CreationDate.DateValue;
            NewKeyFieldDefinitionList.CreationDate.Value = x.CreationDate.Value;
            // The pattern is read from the static Valraria.Data.MxDateTime.MxDateTimePattern, not
            // from x.CreationDate, so both date fields get the same class-level pattern whatever
            // the instance holds.
            NewKeyFieldDefinitionList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewKeyFieldDefinitionList.CreationDate.Key = x.CreationDate.Key;
            NewKeyFieldDefinitionList.CreationDate.OptionListDefined = x.CreationDate.OptionListDefined;
            NewKeyFieldDefinitionList.CreationDate.OptionListExclusive = x.CreationDate.OptionListExclusive;
            NewKeyFieldDefinitionList.CreationDate.Mandatory = x.CreationDate.Mandatory;
            NewKeyFieldDefinitionList.CreationDate.OptionListId = x.CreationDate.OptionListId;
            NewKeyFieldDefinitionList.CreationDate.ResourceId = x.CreationDate.ResourceId;
            NewKeyFieldDefinitionList.CreationDate.Modifiable = x.CreationDate.Modifiable;
            NewKeyFieldDefinitionList.CreationDate.FieldLabel = x.CreationDate.FieldLabel;
            NewKeyFieldDefinitionList.CreationDate.FieldName = x.CreationDate.FieldName;
            NewKeyFieldDefinitionList.CreationDate.Tag = x.CreationDate.Tag;
            // LastModifiedDate repeats the CreationDate member set in the same order.
            NewKeyFieldDefinitionList.LastModifiedDate.NullPossible = x.LastModifiedDate.NullPossible;
            NewKeyFieldDefinitionList.LastModifiedDate.TimeValue = x.LastModifiedDate.TimeValue;
            NewKeyFieldDefinitionList.LastModifiedDate.DateValue = x.LastModifiedDate.DateValue;
            NewKeyFieldDefinitionList.LastModifiedDate.Value = x.LastModifiedDate.Value;
            // As with CreationDate, the pattern comes from the static MxDateTime value rather than
            // from the instance.
            NewKeyFieldDefinitionList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewKeyFieldDefinitionList.LastModifiedDate.Key = x.LastModifiedDate.Key;
            NewKeyFieldDefinitionList.LastModifiedDate.OptionListDefined = x.LastModifiedDate.OptionListDefined;
            NewKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive = x.LastModifiedDate.OptionListExclusive;
            NewKeyFieldDefinitionList.LastModifiedDate.Mandatory = x.LastModifiedDate.Mandatory;
            NewKeyFieldDefinitionList.LastModifiedDate.OptionListId = x.LastModifiedDate.OptionListId;
            NewKeyFieldDefinitionList.LastModifiedDate.ResourceId = x.LastModifiedDate.ResourceId;
            NewKeyFieldDefinitionList.LastModifiedDate.Modifiable = x.LastModifiedDate.Modifiable;
            NewKeyFieldDefinitionList.LastModifiedDate.FieldLabel = x.LastModifiedDate.FieldLabel;
            NewKeyFieldDefinitionList.LastModifiedDate.FieldName = x.LastModifiedDate.FieldName;
            NewKeyFieldDefinitionList.LastModifiedDate.Tag = x.LastModifiedDate.Tag;
            // LastModifiedBy returns to the fifteen-member user-field copy used for Owner.
            NewKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey = x.LastModifiedBy.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey = x.LastModifiedBy.MustBeUserKey;
            NewKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters = x.LastModifiedBy.MaximumCharacters;
            NewKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters = x.LastModifiedBy.MinimumCharacters;
            NewKeyFieldDefinitionList.LastModifiedBy.Value = x.LastModifiedBy.Value;
            NewKeyFieldDefinitionList.LastModifiedBy.Key = x.LastModifiedBy.Key;
            NewKeyFieldDefinitionList.LastModifiedBy.OptionListDefined = x.LastModifiedBy.OptionListDefined;
            NewKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive = x.LastModifiedBy.OptionListExclusive;
            NewKeyFieldDefinitionList.LastModifiedBy.Mandatory = x.LastModifiedBy.Mandatory;
            NewKeyFieldDefinitionList.LastModifiedBy.OptionListId = x.LastModifiedBy.OptionListId;
            NewKeyFieldDefinitionList.LastModifiedBy.ResourceId = x.LastModifiedBy.ResourceId;
            NewKeyFieldDefinitionList.LastModifiedBy.Modifiable = x.LastModifiedBy.Modifiable;
            NewKeyFieldDefinitionList.LastModifiedBy.FieldLabel = x.LastModifiedBy.FieldLabel;
            NewKeyFieldDefinitionList.LastModifiedBy.FieldName = x.LastModifiedBy.FieldName;
            NewKeyFieldDefinitionList.LastModifiedBy.Tag = x.LastModifiedBy.Tag;
            // The two top-level values are copied after all the field groups; they are plain
            // members of the list itself rather than of a sub-object.
            NewKeyFieldDefinitionList.DisplayName = x.DisplayName;
            NewKeyFieldDefinitionList.Key = x.Key;
        } catch (Valraria.Data.MxException exc) {
            // Marks failure; the list out parameter is not reset here, so it keeps whatever the
            // try block had already assigned.
            soapSuccess = false;
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage from the exception are mapped to Detail and Message of
            // the serializable ErrorMessage returned to the SOAP caller.
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        // True on the normal path, false only when an MxException was caught.
        return soapSuccess;
    }

    /// <summary>
    /// Returns a new user-defined-field definition record holding the defaults of a fresh
    /// Valraria.Data.NativeUdfDefsRecord. Success and failure are reported the same way as for the
    /// key-field list.
    /// </summary>
    [WebMethod]
    public Boolean CreateNewNativeUdfDefsRecord(out NativeUdfDefsRecord NewNativeUdfDefsRecord, out ErrorMessage errMsg) {
        // Same success flag as the key-field method: only the MxException handler can clear it.
        Boolean soapSuccess = true;
        NewNativeUdfDefsRecord = null;
        errMsg = null;
        try {
            // Holds the library defaults that are copied into the service record below.
            Valraria.Data.NativeUdfDefsRecord x = new Valraria.Data.NativeUdfDefsRecord();
            // Unlike the key-field list, this record has no sub-objects, so each copy below is a
            // single member assignment with no dependence on nested objects existing.
            NewNativeUdfDefsRecord = new NativeUdfDefsRecord();
            // Fifteen members are copied here, from tableId down to inactive; a member added to
            // the library record is not returned to callers unless a line is added to this list.
            NewNativeUdfDefsRecord.tableId = x.tableId;
            NewNativeUdfDefsRecord.typeId = x.typeId;
            NewNativeUdfDefsRecord.codeId = x.codeId;
            NewNativeUdfDefsRecord.styleId = x.styleId;
            NewNativeUdfDefsRecord.hotlist = x.hotlist;
            NewNativeUdfDefsRecord.clientType = x.clientType;
            // The member names are copied exactly as the library record names them, keeping the
            // lowercase spelling.
            NewNativeUdfDefsRecord.priv = x.priv;
            NewNativeUdfDefsRecord.ownerId = x.ownerId;
            NewNativeUdfDefsRecord.readPriv = x.readPriv;
            NewNativeUdfDefsRecord.readAccessId = x.readAccessId;
            NewNativeUdfDefsRecord.mandatory = x.mandatory;
            NewNativeUdfDefsRecord.requestorId = x.requestorId;
            NewNativeUdfDefsRecord.description = x.description;
            NewNativeUdfDefsRecord.customSort = x.customSort;
            // Last copied member; if an MxException occurs before this point, the out record stays
            // partly filled, just as in the key-field method.
            NewNativeUdfDefsRecord.inactive = x.inactive;
        } catch (Valraria.Data.MxException exc) {
            // Failure reporting matches the key-field method: false result, new ErrorMessage,
            // record left as it was when the exception occurred.
            soapSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        // The caller decides success from this value, with errMsg non-null only when it is false.
        return soapSuccess;
    }
}
