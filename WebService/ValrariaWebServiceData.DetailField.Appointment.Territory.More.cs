/*
 * Exposes a set of data-layer operations as SOAP web methods, each built on the same steps. A
 * method gets the shared AddressBookMaster, asks it for an access object tied to the caller's
 * login string, sets PopulateFieldLabels to false, and makes one call on that object. Results come
 * back through a ref ReturnValue parameter, copied into the service's own Group or GroupMember
 * types where the data layer returns lists. A Valraria.Data.MxException becomes a false return
 * plus an ErrorMessage carrying the exception's Message and Detail. Any other exception type is
 * not caught here and leaves the method.
 */
#pragma warning disable 1591

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Deletes a user-defined field setup record by key through a DetailFieldAccess. There is no
    /// result value, so the bool return and errMsg are the caller's only sign of success or
    /// failure.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool DetailFieldAccessUdfSetupDelete(string sLoginString, string udfSetupKey, out ErrorMessage errMsg) {
        // success starts true and is cleared only in the catch block, so any call that returns
        // normally reports true.
        bool success = true;
        // An out parameter must be assigned on every path, so errMsg is set to null up front;
        // callers get null on success and a filled ErrorMessage only after an MxException.
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess access = master.CreateDetailFieldAccess(sLoginString);
            // Every method in this class turns PopulateFieldLabels off on its access object before
            // the single call it makes. New methods should do the same so they behave like the
            // rest.
            access.PopulateFieldLabels = false;
            access.UdfSetupDelete(udfSetupKey);
        } catch (Valraria.Data.MxException ex) {
            // Only the data layer's MxException is turned into a false result; ErrorDetail and
            // ErrorMessage are copied across unchanged.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the result of GetLoggedInDbServer for the session that the login string identifies.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool AppointmentAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.AppointmentAccess access = master.CreateAppointmentAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter and is assigned only once the call returns. If the
            // call throws MxException, the caller gets back the value it sent in, not null.
            ReturnValue = access.GetLoggedInDbServer();
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Reads the search string stored for one territory, chosen by territoryKey, and returns it
    /// through ReturnValue.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool TerritoryAccessReadSearchStringForTerritory(string sLoginString, string territoryKey, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.TerritoryAccess access = master.CreateTerritoryAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The data layer's string is passed back as is; no null or empty check is made here.
            ReturnValue = access.ReadSearchStringForTerritory(territoryKey);
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Gets the groups visible to the logged-in user through ColumnSetupAccess and rebuilds each
    /// one as a service-side Group. The same mapping appears in
    /// SearchCatalogAccessGetGroupListForLoggedInUser below.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool ColumnSetupAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.ColumnSetupAccess access = master.CreateColumnSetupAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The login string is passed a second time here, even though the access object was
            // already created from it.
            Valraria.Data.GroupList groups = access.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized from groups.Count before the copy loop. An empty list therefore
            // yields a zero-length array rather than null.
            ReturnValue = new Group[groups.Count];
            for (int i = 0; i < groups.Count; i++) {
                Group group = new Group();
                ReturnValue[i] = group;
                // source is the data-layer group at index i. The lines below write straight into
                // group.InternalGroupId, group.Name and group.Id without creating them, so a newly
                // constructed Group must already hold usable instances of those three members.
                var source = groups[i];

                // Each of the three fields gets the same fifteen properties copied one by one: key
                // rules, length limits, value, key, option-list settings, flags, label, name and
                // tag. A property added to the field type is not carried over unless it is added
                // to all three blocks here and in the matching method below.
                group.InternalGroupId.MustBeUserOrGroupKey = source.InternalGroupId.MustBeUserOrGroupKey;
                group.InternalGroupId.MustBeUserKey = source.InternalGroupId.MustBeUserKey;
                group.InternalGroupId.MaximumCharacters = source.InternalGroupId.MaximumCharacters;
                group.InternalGroupId.MinimumCharacters = source.InternalGroupId.MinimumCharacters;
                group.InternalGroupId.Value = source.InternalGroupId.Value;
                group.InternalGroupId.Key = source.InternalGroupId.Key;
                group.InternalGroupId.OptionListDefined = source.InternalGroupId.OptionListDefined;
                group.InternalGroupId.OptionListExclusive = source.InternalGroupId.OptionListExclusive;
                group.InternalGroupId.Mandatory = source.InternalGroupId.Mandatory;
                group.InternalGroupId.OptionListId = source.InternalGroupId.OptionListId;
                group.InternalGroupId.ResourceId = source.InternalGroupId.ResourceId;
                group.InternalGroupId.Modifiable = source.InternalGroupId.Modifiable;
                group.InternalGroupId.FieldLabel = source.InternalGroupId.FieldLabel;
                group.InternalGroupId.FieldName = source.InternalGroupId.FieldName;
                group.InternalGroupId.Tag = source.InternalGroupId.Tag;

                // The Name field is copied with the same fifteen properties, in the same order, as
                // InternalGroupId.
                group.Name.MustBeUserOrGroupKey = source.Name.MustBeUserOrGroupKey;
                group.Name.MustBeUserKey = source.Name.MustBeUserKey;
                group.Name.MaximumCharacters = source.Name.MaximumCharacters;
                group.Name.MinimumCharacters = source.Name.MinimumCharacters;
                group.Name.Value = source.Name.Value;
                group.Name.Key = source.Name.Key;
                group.Name.OptionListDefined = source.Name.OptionListDefined;
                group.Name.OptionListExclusive = source.Name.OptionListExclusive;
                group.Name.Mandatory = source.Name.Mandatory;
                group.Name.OptionListId = source.Name.OptionListId;
                group.Name.ResourceId = source.Name.ResourceId;
                group.Name.Modifiable = source.Name.Modifiable;
                group.Name.FieldLabel = source.Name.FieldLabel;
                group.Name.FieldName = source.Name.FieldName;
                group.Name.Tag = source.Name.Tag;

                // The Id field is copied the same way, keeping the three blocks identical.
                group.Id.MustBeUserOrGroupKey = source.Id.MustBeUserOrGroupKey;
                group.Id.MustBeUserKey = source.Id.MustBeUserKey;
                group.Id.MaximumCharacters = source.Id.MaximumCharacters;
                group.Id.MinimumCharacters = source.Id.MinimumCharacters;
                group.Id.Value = source.Id.Value;
                group.Id.Key = source.Id.Key;
                group.Id.OptionListDefined = source.Id.OptionListDefined;
                group.Id.OptionListExclusive = source.Id.OptionListExclusive;
                group.Id.Mandatory = source.Id.Mandatory;
                group.Id.OptionListId = source.Id.OptionListId;
                group.Id.ResourceId = source.Id.ResourceId;
                group.Id.Modifiable = source.Id.Modifiable;
                group.Id.FieldLabel = source.Id.FieldLabel;
                group.Id.FieldName = source.Id.FieldName;
                group.Id.Tag = source.Id.Tag;

                // The group's own Key is the only property copied directly from the group rather
                // than from one of its fields.
                group.Key = source.Key;
            }
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Same result shape and field-by-field copy as ColumnSetupAccessGetGroupListForLoggedInUser,
    /// but the group list comes from a SearchCatalogAccess. Any change to one copy loop should be
    /// made to the other so both endpoints return identical Group data.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool SearchCatalogAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.SearchCatalogAccess access = master.CreateSearchCatalogAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // As in the column-setup method, the login string goes both to the factory and to the
            // call.
            Valraria.Data.GroupList groups = access.GetGroupListForLoggedInUser(sLoginString);
            ReturnValue = new Group[groups.Count];
            for (int i = 0; i < groups.Count; i++) {
                Group group = new Group();
                ReturnValue[i] = group;
                var source = groups[i];

                group.InternalGroupId.MustBeUserOrGroupKey = source.InternalGroupId.MustBeUserOrGroupKey;
                group.InternalGroupId.MustBeUserKey = source.InternalGroupId.MustBeUserKey;
                group.InternalGroupId.MaximumCharacters = source.InternalGroupId.MaximumCharacters;
                group.InternalGroupId.MinimumCharacters = source.InternalGroupId.MinimumCharacters;
                group.InternalGroupId.Value = source.InternalGroupId.Value;
                group.InternalGroupId.Key = source.InternalGroupId.Key;
                group.InternalGroupId.OptionListDefined = source.InternalGroupId.OptionListDefined;
                group.InternalGroupId.OptionListExclusive = source.InternalGroupId.OptionListExclusive;
                group.InternalGroupId.Mandatory = source.InternalGroupId.Mandatory;
                group.InternalGroupId.OptionListId = source.InternalGroupId.OptionListId;
                group.InternalGroupId.ResourceId = source.InternalGroupId.ResourceId;
                group.InternalGroupId.Modifiable = source.InternalGroupId.Modifiable;
                group.InternalGroupId.FieldLabel = source.InternalGroupId.FieldLabel;
                group.InternalGroupId.FieldName = source.InternalGroupId.FieldName;
                group.InternalGroupId.Tag = source.InternalGroupId.Tag;

                group.Name.MustBeUserOrGroupKey = source.Name.MustBeUserOrGroupKey;
                group.Name.MustBeUserKey = source.Name.MustBeUserKey;
                group.Name.MaximumCharacters = source.Name.MaximumCharacters;
                group.Name.MinimumCharacters = source.Name.MinimumCharacters;
                group.Name.Value = source.Name.Value;
                group.Name.Key = source.Name.Key;
                group.Name.OptionListDefined = source.Name.OptionListDefined;
                group.Name.OptionListExclusive = source.Name.OptionListExclusive;
                group.Name.Mandatory = source.Name.Mandatory;
                group.Name.OptionListId = source.Name.OptionListId;
                group.Name.ResourceId = source.Name.ResourceId;
                group.Name.Modifiable = source.Name.Modifiable;
                group.Name.FieldLabel = source.Name.FieldLabel;
                group.Name.FieldName = source.Name.FieldName;
                group.Name.Tag = source.Name.Tag;

                group.Id.MustBeUserOrGroupKey = source.Id.MustBeUserOrGroupKey;
                group.Id.MustBeUserKey = source.Id.MustBeUserKey;
                group.Id.MaximumCharacters = source.Id.MaximumCharacters;
                group.Id.MinimumCharacters = source.Id.MinimumCharacters;
                group.Id.Value = source.Id.Value;
                group.Id.Key = source.Id.Key;
                group.Id.OptionListDefined = source.Id.OptionListDefined;
                group.Id.OptionListExclusive = source.Id.OptionListExclusive;
                group.Id.Mandatory = source.Id.Mandatory;
                group.Id.OptionListId = source.Id.OptionListId;
                group.Id.ResourceId = source.Id.ResourceId;
                group.Id.Modifiable = source.Id.Modifiable;
                group.Id.FieldLabel = source.Id.FieldLabel;
                group.Id.FieldName = source.Id.FieldName;
                group.Id.Tag = source.Id.Tag;

                group.Key = source.Key;
            }
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Passes a culture string to SetObjectCulture on an AddressAccess. That access object is
    /// created for this single call and dropped when the method returns.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool AddressAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.AddressAccess access = master.CreateAddressAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // No check is made on sCultureString here; the data layer decides what it accepts, and
            // an MxException from it comes back as false.
            access.SetObjectCulture(sCultureString);
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Calls RemoveMembersInGroup with groupKey and otherGroupKey and returns the member list that
    /// the data layer hands back.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool GroupAccessRemoveMembersInGroup(string sLoginString, string groupKey, string otherGroupKey, ref GroupMember[] ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.GroupAccess access = master.CreateGroupAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The order of the two keys is passed through unchanged, so callers must supply them
            // in the order the data layer expects.
            Valraria.Data.GroupMemberList members = access.RemoveMembersInGroup(groupKey, otherGroupKey);
            // Each returned member is copied into a new GroupMember using four properties:
            // GroupId, UserName, User and Group. An empty list gives an empty array.
            ReturnValue = new GroupMember[members.Count];
            for (int i = 0; i < members.Count; i++) {
                ReturnValue[i] = new GroupMember();
                ReturnValue[i].GroupId = members[i].GroupId;
                ReturnValue[i].UserName = members[i].UserName;
                ReturnValue[i].User = members[i].User;
                ReturnValue[i].Group = members[i].Group;
            }
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Mirror of GroupAccessRemoveMembersInGroup that calls AddMembersFromGroup instead. It takes
    /// the same two keys and returns the same GroupMember mapping.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool GroupAccessAddMembersFromGroup(string sLoginString, string groupKey, string otherGroupKey, ref GroupMember[] ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.GroupAccess access = master.CreateGroupAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // If the data layer throws, ReturnValue is never replaced, so on a false return the
            // caller's array comes back unchanged.
            Valraria.Data.GroupMemberList members = access.AddMembersFromGroup(groupKey, otherGroupKey);
            ReturnValue = new GroupMember[members.Count];
            for (int i = 0; i < members.Count; i++) {
                ReturnValue[i] = new GroupMember();
                ReturnValue[i].GroupId = members[i].GroupId;
                ReturnValue[i].UserName = members[i].UserName;
                ReturnValue[i].User = members[i].User;
                ReturnValue[i].Group = members[i].Group;
            }
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Reads the corporate currency key through a NoteAccess and returns it as a string in
    /// ReturnValue.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool NoteAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.NoteAccess access = master.CreateNoteAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The key is returned exactly as the data layer supplies it, with no lookup or
            // conversion in this method.
            ReturnValue = access.ReadCorporateCurrencyKey();
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
}

#pragma warning restore 1591
