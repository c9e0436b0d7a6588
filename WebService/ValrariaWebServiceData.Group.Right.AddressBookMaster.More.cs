/*
 * Exposes address-book operations as SOAP web methods that share one pattern: get the address book
 * master, create an access object for the caller's login string, set PopulateFieldLabels to false,
 * make one data-layer call, and copy any result into this service's own types. Each method returns
 * true on success. When the data layer throws MxException, the method returns false and errMsg
 * carries that exception's detail and message. Other exception types are not caught and reach the
 * caller. Results go back through ref parameters, which keep the caller's values if the failure
 * comes before they are assigned.
 */
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Converts a group's permission rights into web-service rights, choosing the target type by an
    /// exact runtime type match. Because GetType() == typeof does not match subclasses, a subclass
    /// of any of the four known types falls to the final branch and becomes a plain Right with only
    /// Key set. Null entries stay null, so each index matches the data-layer list.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool GroupAccessGetGroupPermissionRights(string sLoginString, string groupKey, ref Right[] ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.GroupAccess groupAccess = addressBookMaster.CreateGroupAccess(sLoginString);
            // Each method here sets this flag to false before its data-layer call, and none sets
            // it to true.
            groupAccess.PopulateFieldLabels = false;
            Valraria.Data.RightList rights = groupAccess.GetGroupPermissionRights(groupKey);
            // The array is sized from Count, so an empty rights list yields a zero-length array,
            // not null.
            ReturnValue = new Right[rights.Count];
            for (int i = 0; i < rights.Count; i++) {
                object item = rights[i];
                if (item == null) {
                    ReturnValue[i] = null;
                }
                else if (item.GetType() == typeof(Valraria.Data.SecurityPermissions)) {
                    Valraria.Data.SecurityPermissions source = (Valraria.Data.SecurityPermissions)item;
                    SecurityPermissions target = new SecurityPermissions();
                    target.Delete = source.Delete;
                    target.Modify = source.Modify;
                    target.Insert = source.Insert;
                    target.Read = source.Read;
                    target.RightCode = source.RightCode;
                    target.Key = source.Key;
                    ReturnValue[i] = target;
                }
                else if (item.GetType() == typeof(Valraria.Data.SecurityPrinting)) {
                    Valraria.Data.SecurityPrinting source = (Valraria.Data.SecurityPrinting)item;
                    SecurityPrinting target = new SecurityPrinting();
                    target.Access = source.Access;
                    target.RightCode = source.RightCode;
                    target.Key = source.Key;
                    ReturnValue[i] = target;
                }
                else if (item.GetType() == typeof(Valraria.Data.SecurityRole)) {
                    Valraria.Data.SecurityRole source = (Valraria.Data.SecurityRole)item;
                    SecurityRole target = new SecurityRole();
                    target.Access = source.Access;
                    target.RightCode = source.RightCode;
                    target.Key = source.Key;
                    ReturnValue[i] = target;
                }
                else if (item.GetType() == typeof(Valraria.Data.SecurityPrivilege)) {
                    Valraria.Data.SecurityPrivilege source = (Valraria.Data.SecurityPrivilege)item;
                    SecurityPrivilege target = new SecurityPrivilege();
                    target.Access = source.Access;
                    target.RightCode = source.RightCode;
                    target.Key = source.Key;
                    ReturnValue[i] = target;
                }
                else {
                    // Any other type must be castable to MxObject. If not, the cast throws
                    // InvalidCastException, which the MxException handler below does not catch.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].Key = ((Valraria.Data.MxObject)item).Key;
                }
            }
        }
        catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Fetches the privilege for one owner and right code and returns its Access, RightCode and Key
    /// as a web-service SecurityPrivilege.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool RightAccessGetRightPrivilege(string sLoginString, string ownerKey, ref RightCodePrivileges rightCode, ref SecurityPrivilege ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.RightAccess rightAccess = addressBookMaster.CreateRightAccess(sLoginString);
            rightAccess.PopulateFieldLabels = false;
            // The ref parameter is copied into a data-layer local. This compiles only if the two
            // types are the same or an implicit conversion exists between them.
            Valraria.Data.RightCodePrivileges code = rightCode;
            Valraria.Data.SecurityPrivilege privilege = rightAccess.GetRightPrivilege(ownerKey, code);
            // code is passed to GetRightPrivilege without ref, so that call cannot reassign the
            // local. The value written back to the caller is the one converted above.
            rightCode = code;
            // A null privilege from the data layer would throw NullReferenceException here, and
            // that exception is not caught.
            ReturnValue = new SecurityPrivilege();
            ReturnValue.Access = privilege.Access;
            ReturnValue.RightCode = privilege.RightCode;
            ReturnValue.Key = privilege.Key;
        }
        catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Calls a static data-layer method directly with the database name. No login string or access
    /// object is involved.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool AddressBookMasterRemoveAddressBookAuth(string dbName, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            // On success nothing is returned besides true. errMsg stays null.
            Valraria.Data.AddressBookMaster.RemoveAddressBookAuth(dbName);
        }
        catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the detail-field tree-view setting for the logged-in caller.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool DetailFieldAccessGetShowTreeViewSetting(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only when the call completes. On failure the caller's
            // original value stays.
            ReturnValue = detailFieldAccess.GetShowTreeViewSetting();
        }
        catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the groups for the logged-in user as web-service Group objects, copying the field
    /// objects InternalGroupId, Name and Id one property at a time.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool FavoriteListAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.FavoriteListAccess favoriteListAccess = addressBookMaster.CreateFavoriteListAccess(sLoginString);
            favoriteListAccess.PopulateFieldLabels = false;
            // The same login string is used twice: once to create the access object and again as
            // the argument naming the user.
            Valraria.Data.GroupList groups = favoriteListAccess.GetGroupListForLoggedInUser(sLoginString);
            ReturnValue = new Group[groups.Count];
            for (int i = 0; i < groups.Count; i++) {
                var source = groups[i];
                Group target = new Group();
                // The array slot is filled before the copying below. Because Group is referenced,
                // later writes to target are visible through ReturnValue[i].
                ReturnValue[i] = target;

                // This assigns into target.InternalGroupId without creating it, so it relies on
                // new Group() having already created the InternalGroupId, Name and Id objects.
                // Otherwise a NullReferenceException would follow.
                target.InternalGroupId.MustBeUserOrGroupKey = source.InternalGroupId.MustBeUserOrGroupKey;
                target.InternalGroupId.MustBeUserKey = source.InternalGroupId.MustBeUserKey;
                target.InternalGroupId.MaximumCharacters = source.InternalGroupId.MaximumCharacters;
                target.InternalGroupId.MinimumCharacters = source.InternalGroupId.MinimumCharacters;
                target.InternalGroupId.Value = source.InternalGroupId.Value;
                target.InternalGroupId.Key = source.InternalGroupId.Key;
                target.InternalGroupId.OptionListDefined = source.InternalGroupId.OptionListDefined;
                target.InternalGroupId.OptionListExclusive = source.InternalGroupId.OptionListExclusive;
                target.InternalGroupId.Mandatory = source.InternalGroupId.Mandatory;
                target.InternalGroupId.OptionListId = source.InternalGroupId.OptionListId;
                target.InternalGroupId.ResourceId = source.InternalGroupId.ResourceId;
                target.InternalGroupId.Modifiable = source.InternalGroupId.Modifiable;
                target.InternalGroupId.FieldLabel = source.InternalGroupId.FieldLabel;
                target.InternalGroupId.FieldName = source.InternalGroupId.FieldName;
                target.InternalGroupId.Tag = source.InternalGroupId.Tag;

                // The Name field is copied with the same fifteen properties as InternalGroupId,
                // including Value and the length and option-list constraints.
                target.Name.MustBeUserOrGroupKey = source.Name.MustBeUserOrGroupKey;
                target.Name.MustBeUserKey = source.Name.MustBeUserKey;
                target.Name.MaximumCharacters = source.Name.MaximumCharacters;
                target.Name.MinimumCharacters = source.Name.MinimumCharacters;
                target.Name.Value = source.Name.Value;
                target.Name.Key = source.Name.Key;
                target.Name.OptionListDefined = source.Name.OptionListDefined;
                target.Name.OptionListExclusive = source.Name.OptionListExclusive;
                target.Name.Mandatory = source.Name.Mandatory;
                target.Name.OptionListId = source.Name.OptionListId;
                target.Name.ResourceId = source.Name.ResourceId;
                target.Name.Modifiable = source.Name.Modifiable;
                target.Name.FieldLabel = source.Name.FieldLabel;
                target.Name.FieldName = source.Name.FieldName;
                target.Name.Tag = source.Name.Tag;

                // The Id field gets the same fifteen-property copy. A property added to the field
                // type would need a line in each of the three blocks.
                target.Id.MustBeUserOrGroupKey = source.Id.MustBeUserOrGroupKey;
                target.Id.MustBeUserKey = source.Id.MustBeUserKey;
                target.Id.MaximumCharacters = source.Id.MaximumCharacters;
                target.Id.MinimumCharacters = source.Id.MinimumCharacters;
                target.Id.Value = source.Id.Value;
                target.Id.Key = source.Id.Key;
                target.Id.OptionListDefined = source.Id.OptionListDefined;
                target.Id.OptionListExclusive = source.Id.OptionListExclusive;
                target.Id.Mandatory = source.Id.Mandatory;
                target.Id.OptionListId = source.Id.OptionListId;
                target.Id.ResourceId = source.Id.ResourceId;
                target.Id.Modifiable = source.Id.Modifiable;
                target.Id.FieldLabel = source.Id.FieldLabel;
                target.Id.FieldName = source.Id.FieldName;
                target.Id.Tag = source.Id.Tag;

                // Key is read through an MxObject cast, so every element of the group list must be
                // an MxObject or the cast throws.
                target.Key = ((Valraria.Data.MxObject)source).Key;
            }
        }
        catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Saves key-field settings identified by the given key list for the logged-in caller.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool CampaignAccessSaveKeyFieldSettings(string sLoginString, string sKeyFieldListKey, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.CampaignAccess campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            campaignAccess.PopulateFieldLabels = false;
            // SaveKeyFieldSettings returns nothing used here. Success means only that no
            // MxException was thrown.
            campaignAccess.SaveKeyFieldSettings(sKeyFieldListKey);
        }
        catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
}
