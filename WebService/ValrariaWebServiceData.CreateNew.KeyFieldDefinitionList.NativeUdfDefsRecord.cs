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
        Boolean soapSuccess = true;
        // Out parameters must be assigned on every path, including the failure path. If the
        // exception is thrown during the copy, the list is already created and goes back partly
        // filled. Callers should therefore check the return value rather than test the list for
        // null.
        NewKeyFieldDefinitionList = null;
        errMsg = null;
        try {
            // The library type needs its full name here. The unqualified KeyFieldDefinitionList
            // resolves to the service's own type first, ahead of the one brought in by the using
            // directive.
            Valraria.Data.KeyFieldDefinitionList keyFieldDefinitionList = new Valraria.Data.KeyFieldDefinitionList();
            NewKeyFieldDefinitionList = new KeyFieldDefinitionList();
            // Each nested field object (Owner, Name, Creator and so on) must already exist on the
            // new list. A null one throws a NullReferenceException, which the catch below does not
            // handle, so the call fails as a SOAP fault instead of returning false. Any property
            // the library type gains but is not copied here keeps the service type's own default.
            NewKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey = keyFieldDefinitionList.Owner.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.Owner.MustBeUserKey = keyFieldDefinitionList.Owner.MustBeUserKey;
            NewKeyFieldDefinitionList.Owner.MaximumCharacters = keyFieldDefinitionList.Owner.MaximumCharacters;
            NewKeyFieldDefinitionList.Owner.MinimumCharacters = keyFieldDefinitionList.Owner.MinimumCharacters;
            NewKeyFieldDefinitionList.Owner.Value = keyFieldDefinitionList.Owner.Value;
            NewKeyFieldDefinitionList.Owner.Key = keyFieldDefinitionList.Owner.Key;
            NewKeyFieldDefinitionList.Owner.OptionListDefined = keyFieldDefinitionList.Owner.OptionListDefined;
            NewKeyFieldDefinitionList.Owner.OptionListExclusive = keyFieldDefinitionList.Owner.OptionListExclusive;
            NewKeyFieldDefinitionList.Owner.Mandatory = keyFieldDefinitionList.Owner.Mandatory;
            NewKeyFieldDefinitionList.Owner.OptionListId = keyFieldDefinitionList.Owner.OptionListId;
            NewKeyFieldDefinitionList.Owner.ResourceId = keyFieldDefinitionList.Owner.ResourceId;
            NewKeyFieldDefinitionList.Owner.Modifiable = keyFieldDefinitionList.Owner.Modifiable;
            NewKeyFieldDefinitionList.Owner.FieldLabel = keyFieldDefinitionList.Owner.FieldLabel;
            NewKeyFieldDefinitionList.Owner.FieldName = keyFieldDefinitionList.Owner.FieldName;
            NewKeyFieldDefinitionList.Owner.Tag = keyFieldDefinitionList.Owner.Tag;
            // Name, Creator, RequestedBy and LastModifiedBy copy the same fifteen properties as
            // Owner, in the same order. A property added to one text field belongs in all five
            // blocks.
            NewKeyFieldDefinitionList.Name.MustBeUserOrGroupKey = keyFieldDefinitionList.Name.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.Name.MustBeUserKey = keyFieldDefinitionList.Name.MustBeUserKey;
            NewKeyFieldDefinitionList.Name.MaximumCharacters = keyFieldDefinitionList.Name.MaximumCharacters;
            NewKeyFieldDefinitionList.Name.MinimumCharacters = keyFieldDefinitionList.Name.MinimumCharacters;
            NewKeyFieldDefinitionList.Name.Value = keyFieldDefinitionList.Name.Value;
            NewKeyFieldDefinitionList.Name.Key = keyFieldDefinitionList.Name.Key;
            NewKeyFieldDefinitionList.Name.OptionListDefined = keyFieldDefinitionList.Name.OptionListDefined;
            NewKeyFieldDefinitionList.Name.OptionListExclusive = keyFieldDefinitionList.Name.OptionListExclusive;
            NewKeyFieldDefinitionList.Name.Mandatory = keyFieldDefinitionList.Name.Mandatory;
            NewKeyFieldDefinitionList.Name.OptionListId = keyFieldDefinitionList.Name.OptionListId;
            NewKeyFieldDefinitionList.Name.ResourceId = keyFieldDefinitionList.Name.ResourceId;
            NewKeyFieldDefinitionList.Name.Modifiable = keyFieldDefinitionList.Name.Modifiable;
            NewKeyFieldDefinitionList.Name.FieldLabel = keyFieldDefinitionList.Name.FieldLabel;
            NewKeyFieldDefinitionList.Name.FieldName = keyFieldDefinitionList.Name.FieldName;
            NewKeyFieldDefinitionList.Name.Tag = keyFieldDefinitionList.Name.Tag;
            NewKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey = keyFieldDefinitionList.Creator.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.Creator.MustBeUserKey = keyFieldDefinitionList.Creator.MustBeUserKey;
            NewKeyFieldDefinitionList.Creator.MaximumCharacters = keyFieldDefinitionList.Creator.MaximumCharacters;
            NewKeyFieldDefinitionList.Creator.MinimumCharacters = keyFieldDefinitionList.Creator.MinimumCharacters;
            NewKeyFieldDefinitionList.Creator.Value = keyFieldDefinitionList.Creator.Value;
            NewKeyFieldDefinitionList.Creator.Key = keyFieldDefinitionList.Creator.Key;
            NewKeyFieldDefinitionList.Creator.OptionListDefined = keyFieldDefinitionList.Creator.OptionListDefined;
            NewKeyFieldDefinitionList.Creator.OptionListExclusive = keyFieldDefinitionList.Creator.OptionListExclusive;
            NewKeyFieldDefinitionList.Creator.Mandatory = keyFieldDefinitionList.Creator.Mandatory;
            NewKeyFieldDefinitionList.Creator.OptionListId = keyFieldDefinitionList.Creator.OptionListId;
            NewKeyFieldDefinitionList.Creator.ResourceId = keyFieldDefinitionList.Creator.ResourceId;
            NewKeyFieldDefinitionList.Creator.Modifiable = keyFieldDefinitionList.Creator.Modifiable;
            NewKeyFieldDefinitionList.Creator.FieldLabel = keyFieldDefinitionList.Creator.FieldLabel;
            NewKeyFieldDefinitionList.Creator.FieldName = keyFieldDefinitionList.Creator.FieldName;
            NewKeyFieldDefinitionList.Creator.Tag = keyFieldDefinitionList.Creator.Tag;
            NewKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey = keyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.RequestedBy.MustBeUserKey = keyFieldDefinitionList.RequestedBy.MustBeUserKey;
            NewKeyFieldDefinitionList.RequestedBy.MaximumCharacters = keyFieldDefinitionList.RequestedBy.MaximumCharacters;
            NewKeyFieldDefinitionList.RequestedBy.MinimumCharacters = keyFieldDefinitionList.RequestedBy.MinimumCharacters;
            NewKeyFieldDefinitionList.RequestedBy.Value = keyFieldDefinitionList.RequestedBy.Value;
            NewKeyFieldDefinitionList.RequestedBy.Key = keyFieldDefinitionList.RequestedBy.Key;
            NewKeyFieldDefinitionList.RequestedBy.OptionListDefined = keyFieldDefinitionList.RequestedBy.OptionListDefined;
            NewKeyFieldDefinitionList.RequestedBy.OptionListExclusive = keyFieldDefinitionList.RequestedBy.OptionListExclusive;
            NewKeyFieldDefinitionList.RequestedBy.Mandatory = keyFieldDefinitionList.RequestedBy.Mandatory;
            NewKeyFieldDefinitionList.RequestedBy.OptionListId = keyFieldDefinitionList.RequestedBy.OptionListId;
            NewKeyFieldDefinitionList.RequestedBy.ResourceId = keyFieldDefinitionList.RequestedBy.ResourceId;
            NewKeyFieldDefinitionList.RequestedBy.Modifiable = keyFieldDefinitionList.RequestedBy.Modifiable;
            NewKeyFieldDefinitionList.RequestedBy.FieldLabel = keyFieldDefinitionList.RequestedBy.FieldLabel;
            NewKeyFieldDefinitionList.RequestedBy.FieldName = keyFieldDefinitionList.RequestedBy.FieldName;
            NewKeyFieldDefinitionList.RequestedBy.Tag = keyFieldDefinitionList.RequestedBy.Tag;
            // Date fields carry NullPossible, TimeValue and DateValue in place of the character
            // limits and user/group key rules.
            NewKeyFieldDefinitionList.CreationDate.NullPossible = keyFieldDefinitionList.CreationDate.NullPossible;
            NewKeyFieldDefinitionList.CreationDate.TimeValue = keyFieldDefinitionList.CreationDate.TimeValue;
            NewKeyFieldDefinitionList.CreationDate.DateValue = keyFieldDefinitionList.CreationDate.DateValue;
            NewKeyFieldDefinitionList.CreationDate.Value = keyFieldDefinitionList.CreationDate.Value;
            // The pattern comes from the static MxDateTime.MxDateTimePattern, not from
            // keyFieldDefinitionList. Both date fields therefore always get the same pattern,
            // whatever the instance holds.
            NewKeyFieldDefinitionList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewKeyFieldDefinitionList.CreationDate.Key = keyFieldDefinitionList.CreationDate.Key;
            NewKeyFieldDefinitionList.CreationDate.OptionListDefined = keyFieldDefinitionList.CreationDate.OptionListDefined;
            NewKeyFieldDefinitionList.CreationDate.OptionListExclusive = keyFieldDefinitionList.CreationDate.OptionListExclusive;
            NewKeyFieldDefinitionList.CreationDate.Mandatory = keyFieldDefinitionList.CreationDate.Mandatory;
            NewKeyFieldDefinitionList.CreationDate.OptionListId = keyFieldDefinitionList.CreationDate.OptionListId;
            NewKeyFieldDefinitionList.CreationDate.ResourceId = keyFieldDefinitionList.CreationDate.ResourceId;
            NewKeyFieldDefinitionList.CreationDate.Modifiable = keyFieldDefinitionList.CreationDate.Modifiable;
            NewKeyFieldDefinitionList.CreationDate.FieldLabel = keyFieldDefinitionList.CreationDate.FieldLabel;
            NewKeyFieldDefinitionList.CreationDate.FieldName = keyFieldDefinitionList.CreationDate.FieldName;
            NewKeyFieldDefinitionList.CreationDate.Tag = keyFieldDefinitionList.CreationDate.Tag;
            NewKeyFieldDefinitionList.LastModifiedDate.NullPossible = keyFieldDefinitionList.LastModifiedDate.NullPossible;
            NewKeyFieldDefinitionList.LastModifiedDate.TimeValue = keyFieldDefinitionList.LastModifiedDate.TimeValue;
            NewKeyFieldDefinitionList.LastModifiedDate.DateValue = keyFieldDefinitionList.LastModifiedDate.DateValue;
            NewKeyFieldDefinitionList.LastModifiedDate.Value = keyFieldDefinitionList.LastModifiedDate.Value;
            NewKeyFieldDefinitionList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewKeyFieldDefinitionList.LastModifiedDate.Key = keyFieldDefinitionList.LastModifiedDate.Key;
            NewKeyFieldDefinitionList.LastModifiedDate.OptionListDefined = keyFieldDefinitionList.LastModifiedDate.OptionListDefined;
            NewKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive = keyFieldDefinitionList.LastModifiedDate.OptionListExclusive;
            NewKeyFieldDefinitionList.LastModifiedDate.Mandatory = keyFieldDefinitionList.LastModifiedDate.Mandatory;
            NewKeyFieldDefinitionList.LastModifiedDate.OptionListId = keyFieldDefinitionList.LastModifiedDate.OptionListId;
            NewKeyFieldDefinitionList.LastModifiedDate.ResourceId = keyFieldDefinitionList.LastModifiedDate.ResourceId;
            NewKeyFieldDefinitionList.LastModifiedDate.Modifiable = keyFieldDefinitionList.LastModifiedDate.Modifiable;
            NewKeyFieldDefinitionList.LastModifiedDate.FieldLabel = keyFieldDefinitionList.LastModifiedDate.FieldLabel;
            NewKeyFieldDefinitionList.LastModifiedDate.FieldName = keyFieldDefinitionList.LastModifiedDate.FieldName;
            NewKeyFieldDefinitionList.LastModifiedDate.Tag = keyFieldDefinitionList.LastModifiedDate.Tag;
            NewKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey = keyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey = keyFieldDefinitionList.LastModifiedBy.MustBeUserKey;
            NewKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters = keyFieldDefinitionList.LastModifiedBy.MaximumCharacters;
            NewKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters = keyFieldDefinitionList.LastModifiedBy.MinimumCharacters;
            NewKeyFieldDefinitionList.LastModifiedBy.Value = keyFieldDefinitionList.LastModifiedBy.Value;
            NewKeyFieldDefinitionList.LastModifiedBy.Key = keyFieldDefinitionList.LastModifiedBy.Key;
            NewKeyFieldDefinitionList.LastModifiedBy.OptionListDefined = keyFieldDefinitionList.LastModifiedBy.OptionListDefined;
            NewKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive = keyFieldDefinitionList.LastModifiedBy.OptionListExclusive;
            NewKeyFieldDefinitionList.LastModifiedBy.Mandatory = keyFieldDefinitionList.LastModifiedBy.Mandatory;
            NewKeyFieldDefinitionList.LastModifiedBy.OptionListId = keyFieldDefinitionList.LastModifiedBy.OptionListId;
            NewKeyFieldDefinitionList.LastModifiedBy.ResourceId = keyFieldDefinitionList.LastModifiedBy.ResourceId;
            NewKeyFieldDefinitionList.LastModifiedBy.Modifiable = keyFieldDefinitionList.LastModifiedBy.Modifiable;
            NewKeyFieldDefinitionList.LastModifiedBy.FieldLabel = keyFieldDefinitionList.LastModifiedBy.FieldLabel;
            NewKeyFieldDefinitionList.LastModifiedBy.FieldName = keyFieldDefinitionList.LastModifiedBy.FieldName;
            NewKeyFieldDefinitionList.LastModifiedBy.Tag = keyFieldDefinitionList.LastModifiedBy.Tag;
            // List-level properties are copied after the per-field blocks.
            NewKeyFieldDefinitionList.DisplayName = keyFieldDefinitionList.DisplayName;
            NewKeyFieldDefinitionList.Key = keyFieldDefinitionList.Key;
        } catch (Valraria.Data.MxException exc) {
            soapSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        // errMsg is null whenever this is true.
        return soapSuccess;
    }

    /// <summary>
    /// Returns a new user-defined-field definition record holding the defaults of a fresh
    /// Valraria.Data.NativeUdfDefsRecord. Success and failure are reported the same way as for the
    /// key-field list.
    /// </summary>
    [WebMethod]
    public Boolean CreateNewNativeUdfDefsRecord(out NativeUdfDefsRecord NewNativeUdfDefsRecord, out ErrorMessage errMsg) {
        Boolean soapSuccess = true;
        NewNativeUdfDefsRecord = null;
        errMsg = null;
        try {
            // Fully qualified for the same reason as the key-field list: the unqualified name is
            // the service's own record type.
            Valraria.Data.NativeUdfDefsRecord nativeUdfDefsRecord = new Valraria.Data.NativeUdfDefsRecord();
            NewNativeUdfDefsRecord = new NativeUdfDefsRecord();
            // Fields are copied one-to-one under the same lower-case names. A field present only
            // on the library record keeps the service type's default.
            NewNativeUdfDefsRecord.tableId = nativeUdfDefsRecord.tableId;
            NewNativeUdfDefsRecord.typeId = nativeUdfDefsRecord.typeId;
            NewNativeUdfDefsRecord.codeId = nativeUdfDefsRecord.codeId;
            NewNativeUdfDefsRecord.styleId = nativeUdfDefsRecord.styleId;
            NewNativeUdfDefsRecord.hotlist = nativeUdfDefsRecord.hotlist;
            NewNativeUdfDefsRecord.clientType = nativeUdfDefsRecord.clientType;
            NewNativeUdfDefsRecord.priv = nativeUdfDefsRecord.priv;
            NewNativeUdfDefsRecord.ownerId = nativeUdfDefsRecord.ownerId;
            NewNativeUdfDefsRecord.readPriv = nativeUdfDefsRecord.readPriv;
            NewNativeUdfDefsRecord.readAccessId = nativeUdfDefsRecord.readAccessId;
            NewNativeUdfDefsRecord.mandatory = nativeUdfDefsRecord.mandatory;
            NewNativeUdfDefsRecord.requestorId = nativeUdfDefsRecord.requestorId;
            NewNativeUdfDefsRecord.description = nativeUdfDefsRecord.description;
            NewNativeUdfDefsRecord.customSort = nativeUdfDefsRecord.customSort;
            NewNativeUdfDefsRecord.inactive = nativeUdfDefsRecord.inactive;
        } catch (Valraria.Data.MxException exc) {
            soapSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        return soapSuccess;
    }
}
