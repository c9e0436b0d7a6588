/*
 * Exposes four SOAP web methods on the partial ValrariaWebServiceData service, and each follows
 * the same path: get the address book master, create a per-call access object from the caller's
 * login string, switch off PopulateFieldLabels, then run one operation. One method moves a
 * territory up and returns no data. The other three read lists (column setups, users available to
 * a group, a user's groups) and copy each item, property by property, into a new array returned
 * through a ref parameter. Every method reports success through its bool result; when an
 * MxException is caught it returns false and fills the out ErrorMessage, and other exception types
 * are not caught here.
 */
using System.Xml.Serialization;
using System.Web.Services;
using Valraria.Data;
using System;

// Version 10.5.1905.961.
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// The attribute publishes the method as an operation of the web service; the reply is the bool
    /// result plus the out ErrorMessage.
    /// </summary>
    [System.Web.Services.WebMethodAttribute()]
    public bool TerritoryAccessMoveUp(string sLoginString, string sTerritoryKey, out ErrorMessage errMsg) {
        // Starts as success. Only the MxException handler below changes it, so a caller sees false
        // only when that exception type was thrown during the call.
        bool ret = true;
        // An out parameter must be assigned on every path; on success it stays null, so a caller
        // can check either it or the bool.
        errMsg = null;
        try {
            // The master is fetched on every request and not kept in a local field of this method
            // between calls.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The access object is created from the caller's login string for this one request and
            // dropped when the method returns.
            TerritoryAccess territoryAccess = addressBookMaster.CreateTerritoryAccess(sLoginString);
            // Set on the access object before MoveUp runs, so the setting is in force for that
            // operation.
            territoryAccess.PopulateFieldLabels = false;
            // The territory key is passed straight through with no checks here; an empty or
            // unknown key is left to MoveUp, and any MxException it raises lands in the handler
            // below.
            territoryAccess.MoveUp(sTerritoryKey);
        }
        catch (MxException mxException) {
            // Turns the exception into the reply: false, plus an ErrorMessage carrying the
            // exception's ErrorMessage and ErrorDetail. Exceptions of any other type leave the web
            // method instead of producing this reply.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        // True unless the catch block ran.
        return ret;
    }
    
    /// <summary>
    /// Reads column setups matching sSearchString, limited by iMaxRecords, and hands them back
    /// through ReturnValue; whatever array the caller passed in is replaced, not filled in place.
    /// </summary>
    [System.Web.Services.WebMethodAttribute()]
    public bool ColumnSetupAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref ColumnSetup[] ReturnValue, out ErrorMessage errMsg) {
        bool ret = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ColumnSetupAccess columnSetupAccess = addressBookMaster.CreateColumnSetupAccess(sLoginString);
            // Set before ReadList so the setting applies to the read that follows.
            columnSetupAccess.PopulateFieldLabels = false;
            // Search string and record limit go straight to ReadList; how they filter or cap the
            // result is decided there, not in this method.
            ColumnSetupList columnSetupList = columnSetupAccess.ReadList(sSearchString, iMaxRecords);
            // Array length equals the list count, so an empty result gives a zero-length array
            // with ret still true. Because ReturnValue is a ref parameter, the caller sees this
            // new array as soon as it is assigned: an MxException during the copy loop returns
            // false with a partly filled array, while one raised earlier leaves the caller's
            // original array as it was.
            ReturnValue = new ColumnSetup[columnSetupList.Count];
            for (int i = 0; i < columnSetupList.Count; i++) {
                // A new ColumnSetup is built for each item and its properties are copied one at a
                // time, so the returned objects are separate instances from the list's items.
                ReturnValue[i] = new ColumnSetup();
                // Text-style fields such as Name carry character limits and the user/group key
                // flags on top of the common metadata: value, key, option list settings,
                // mandatory, resource id, modifiable, label, field name and tag.
                ReturnValue[i].Name.MustBeUserOrGroupKey = columnSetupList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = columnSetupList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = columnSetupList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = columnSetupList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = columnSetupList[i].Name.Value;
                ReturnValue[i].Name.Key = columnSetupList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = columnSetupList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = columnSetupList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = columnSetupList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = columnSetupList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = columnSetupList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = columnSetupList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = columnSetupList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = columnSetupList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = columnSetupList[i].Name.Tag;
                // Numeric-style fields such as ObjectType carry MaximumValue and MinimumValue
                // instead of character limits and key flags.
                ReturnValue[i].ObjectType.Value = columnSetupList[i].ObjectType.Value;
                ReturnValue[i].ObjectType.MaximumValue = columnSetupList[i].ObjectType.MaximumValue;
                ReturnValue[i].ObjectType.MinimumValue = columnSetupList[i].ObjectType.MinimumValue;
                ReturnValue[i].ObjectType.Key = columnSetupList[i].ObjectType.Key;
                ReturnValue[i].ObjectType.OptionListDefined = columnSetupList[i].ObjectType.OptionListDefined;
                ReturnValue[i].ObjectType.OptionListExclusive = columnSetupList[i].ObjectType.OptionListExclusive;
                ReturnValue[i].ObjectType.Mandatory = columnSetupList[i].ObjectType.Mandatory;
                ReturnValue[i].ObjectType.OptionListId = columnSetupList[i].ObjectType.OptionListId;
                ReturnValue[i].ObjectType.ResourceId = columnSetupList[i].ObjectType.ResourceId;
                ReturnValue[i].ObjectType.Modifiable = columnSetupList[i].ObjectType.Modifiable;
                ReturnValue[i].ObjectType.FieldLabel = columnSetupList[i].ObjectType.FieldLabel;
                ReturnValue[i].ObjectType.FieldName = columnSetupList[i].ObjectType.FieldName;
                ReturnValue[i].ObjectType.Tag = columnSetupList[i].ObjectType.Tag;
                // Date-style fields carry NullPossible and separate TimeValue and DateValue
                // alongside Value.
                ReturnValue[i].LastModifyDate.NullPossible = columnSetupList[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = columnSetupList[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = columnSetupList[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = columnSetupList[i].LastModifyDate.Value;
                // Unlike every other property, the pattern is not taken from the list item but
                // read from the static MxDateTime.MxDateTimePattern, so each returned item gets
                // that shared value as it stands at copy time.
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = columnSetupList[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = columnSetupList[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = columnSetupList[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = columnSetupList[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = columnSetupList[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = columnSetupList[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = columnSetupList[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = columnSetupList[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = columnSetupList[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = columnSetupList[i].LastModifyDate.Tag;
                // Owner and ReadAccess are copied with the same fifteen text-style properties as
                // Name.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = columnSetupList[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = columnSetupList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = columnSetupList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = columnSetupList[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = columnSetupList[i].Owner.Value;
                ReturnValue[i].Owner.Key = columnSetupList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = columnSetupList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = columnSetupList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = columnSetupList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = columnSetupList[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = columnSetupList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = columnSetupList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = columnSetupList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = columnSetupList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = columnSetupList[i].Owner.Tag;
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = columnSetupList[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = columnSetupList[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = columnSetupList[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = columnSetupList[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = columnSetupList[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = columnSetupList[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = columnSetupList[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = columnSetupList[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = columnSetupList[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = columnSetupList[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = columnSetupList[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = columnSetupList[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = columnSetupList[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = columnSetupList[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = columnSetupList[i].ReadAccess.Tag;
                // ColumnSetupId is copied with the numeric-style set, like ObjectType.
                ReturnValue[i].ColumnSetupId.Value = columnSetupList[i].ColumnSetupId.Value;
                ReturnValue[i].ColumnSetupId.MaximumValue = columnSetupList[i].ColumnSetupId.MaximumValue;
                ReturnValue[i].ColumnSetupId.MinimumValue = columnSetupList[i].ColumnSetupId.MinimumValue;
                ReturnValue[i].ColumnSetupId.Key = columnSetupList[i].ColumnSetupId.Key;
                ReturnValue[i].ColumnSetupId.OptionListDefined = columnSetupList[i].ColumnSetupId.OptionListDefined;
                ReturnValue[i].ColumnSetupId.OptionListExclusive = columnSetupList[i].ColumnSetupId.OptionListExclusive;
                ReturnValue[i].ColumnSetupId.Mandatory = columnSetupList[i].ColumnSetupId.Mandatory;
                ReturnValue[i].ColumnSetupId.OptionListId = columnSetupList[i].ColumnSetupId.OptionListId;
                ReturnValue[i].ColumnSetupId.ResourceId = columnSetupList[i].ColumnSetupId.ResourceId;
                ReturnValue[i].ColumnSetupId.Modifiable = columnSetupList[i].ColumnSetupId.Modifiable;
                ReturnValue[i].ColumnSetupId.FieldLabel = columnSetupList[i].ColumnSetupId.FieldLabel;
                ReturnValue[i].ColumnSetupId.FieldName = columnSetupList[i].ColumnSetupId.FieldName;
                ReturnValue[i].ColumnSetupId.Tag = columnSetupList[i].ColumnSetupId.Tag;
                // Top-level DisplayValue and Key are copied last. A property added to the type
                // needs a matching line in this loop, or the client receives whatever new
                // ColumnSetup() gave it.
                ReturnValue[i].DisplayValue = columnSetupList[i].DisplayValue;
                ReturnValue[i].Key = columnSetupList[i].Key;
            }
        }
        catch (MxException mxException) {
            // Same error conversion as in TerritoryAccessMoveUp; ReturnValue is not reset here.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return ret;
    }
    
    /// <summary>
    /// Returns the resources GetGroupAvailableUserList yields for groupKey, each reduced to Name,
    /// Type and Key.
    /// </summary>
    [System.Web.Services.WebMethodAttribute()]
    public bool GroupAccessGetGroupAvailableUserList(string sLoginString, string groupKey, ref Resource[] ReturnValue, out ErrorMessage errMsg) {
        bool ret = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            GroupAccess groupAccess = addressBookMaster.CreateGroupAccess(sLoginString);
            // Set before the list is read, so it applies to that read.
            groupAccess.PopulateFieldLabels = false;
            // groupKey is passed through unchecked; an empty or unknown key is handled by
            // GetGroupAvailableUserList.
            ResourceList resourceList = groupAccess.GetGroupAvailableUserList(groupKey);
            // One slot per resource; an empty list gives a zero-length array and a true result,
            // and the ref assignment reaches the caller at once, as in ColumnSetupAccessReadList.
            ReturnValue = new Resource[resourceList.Count];
            for (int i = 0; i < resourceList.Count; i++) {
                // A fresh Resource per item, filled by copying rather than by reusing the list
                // entry.
                ReturnValue[i] = new Resource();
                ReturnValue[i].Name.MustBeUserOrGroupKey = resourceList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = resourceList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = resourceList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = resourceList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = resourceList[i].Name.Value;
                ReturnValue[i].Name.Key = resourceList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = resourceList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = resourceList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = resourceList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = resourceList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = resourceList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = resourceList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = resourceList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = resourceList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = resourceList[i].Name.Tag;
                // Type is copied as a single value, not as a field object with the metadata set
                // used for Name.
                ReturnValue[i].Type = resourceList[i].Type;
                ReturnValue[i].Key = resourceList[i].Key;
            }
        }
        catch (MxException mxException) {
            // Same error conversion as the other methods; a partly filled ReturnValue can remain
            // if the copy loop was interrupted.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return ret;
    }
    
    /// <summary>
    /// Reads the groups returned by ReadGroupList for sUserKey and returns each as a new Group
    /// through ReturnValue.
    /// </summary>
    [System.Web.Services.WebMethodAttribute()]
    public bool UserAccessReadGroupList(string sLoginString, string sUserKey, ref Group[] ReturnValue, out ErrorMessage errMsg) {
        bool ret = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            UserAccess userAccess = addressBookMaster.CreateUserAccess(sLoginString);
            // Set before ReadGroupList so it is in force for that read.
            userAccess.PopulateFieldLabels = false;
            // sUserKey is passed through unchecked; its validation, if any, happens inside
            // ReadGroupList.
            GroupList groupList = userAccess.ReadGroupList(sUserKey);
            // Sized to the list count, so a user with no groups yields a zero-length array and a
            // true result.
            ReturnValue = new Group[groupList.Count];
            for (int i = 0; i < groupList.Count; i++) {
                ReturnValue[i] = new Group();
                // All three Group fields (InternalGroupId, Name, Id) are copied with the same
                // fifteen text-style properties, followed by the top-level Key.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = groupList[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = groupList[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = groupList[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = groupList[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = groupList[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = groupList[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = groupList[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = groupList[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = groupList[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = groupList[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = groupList[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = groupList[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = groupList[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = groupList[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = groupList[i].InternalGroupId.Tag;
                ReturnValue[i].Name.MustBeUserOrGroupKey = groupList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = groupList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = groupList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = groupList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = groupList[i].Name.Value;
                ReturnValue[i].Name.Key = groupList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = groupList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = groupList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = groupList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = groupList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = groupList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = groupList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = groupList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = groupList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = groupList[i].Name.Tag;
                ReturnValue[i].Id.MustBeUserOrGroupKey = groupList[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = groupList[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = groupList[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = groupList[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = groupList[i].Id.Value;
                ReturnValue[i].Id.Key = groupList[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = groupList[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = groupList[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = groupList[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = groupList[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = groupList[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = groupList[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = groupList[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = groupList[i].Id.FieldName;
                ReturnValue[i].Id.Tag = groupList[i].Id.Tag;
                // Key is the last property copied; the Group gets no DisplayValue here, unlike
                // ColumnSetup.
                ReturnValue[i].Key = groupList[i].Key;
            }
        }
        catch (MxException mxException) {
            // Same error conversion as the other methods; other exception types propagate out of
            // the web method.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        // True unless an MxException was caught, in which case errMsg is set.
        return ret;
    }
}
