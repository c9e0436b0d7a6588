public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Resolves the groups for the user identified by sLoginString and returns them through
    /// ReturnValue as service-side Group objects. On success it returns true with errMsg null. An
    /// MxException yields false with errMsg filled. Any other exception type propagates out of the
    /// web method.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool NewsItemAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
        bool retVal = true;
        // errMsg stays null unless the MxException handler below replaces it, so callers can test
        // either the return value or errMsg.
        errMsg = null; // assume success for now
        try {
            Valraria.Data.AddressBookMaster addrBookMaster = GetAddressBookMaster();
            // The login string is used twice: once to create the access object and again as the
            // argument of the group query.
            Valraria.Data.NewsItemAccess newsItemAccess = addrBookMaster.CreateNewsItemAccess(sLoginString);
            // Set before the query is issued, so the setting is already in place when
            // GetGroupListForLoggedInUser runs on this access object.
            newsItemAccess.PopulateFieldLabels = false;
            Valraria.Data.GroupList retValServiceList = newsItemAccess.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized from the list count, so an empty group list produces a
            // zero-length array rather than null. If the query throws, this line is never reached
            // and ReturnValue keeps whatever the caller passed in.
            ReturnValue = new Group[retValServiceList.Count];
            for (int i = 0; i < retValServiceList.Count; i++) {
                // The assignments that follow write straight into InternalGroupId, Name and Id of
                // this new Group, so a freshly constructed Group must already hold non-null
                // instances of those three members.
                ReturnValue[i] = new Group();
                // The same fifteen properties are copied, in the same order, for InternalGroupId,
                // Name and Id. A property added to the data-layer field type has to be copied in
                // all three blocks, or the web client receives its default value.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = retValServiceList[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = retValServiceList[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = retValServiceList[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = retValServiceList[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = retValServiceList[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = retValServiceList[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = retValServiceList[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = retValServiceList[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = retValServiceList[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = retValServiceList[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = retValServiceList[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = retValServiceList[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = retValServiceList[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = retValServiceList[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = retValServiceList[i].InternalGroupId.Tag;
                ReturnValue[i].Name.MustBeUserOrGroupKey = retValServiceList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = retValServiceList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = retValServiceList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = retValServiceList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = retValServiceList[i].Name.Value;
                ReturnValue[i].Name.Key = retValServiceList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = retValServiceList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = retValServiceList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = retValServiceList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = retValServiceList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = retValServiceList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = retValServiceList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = retValServiceList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = retValServiceList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = retValServiceList[i].Name.Tag;
                ReturnValue[i].Id.MustBeUserOrGroupKey = retValServiceList[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = retValServiceList[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = retValServiceList[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = retValServiceList[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = retValServiceList[i].Id.Value;
                ReturnValue[i].Id.Key = retValServiceList[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = retValServiceList[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = retValServiceList[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = retValServiceList[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = retValServiceList[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = retValServiceList[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = retValServiceList[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = retValServiceList[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = retValServiceList[i].Id.FieldName;
                ReturnValue[i].Id.Tag = retValServiceList[i].Id.Tag;
                // This is the Group's own Key, separate from the Key properties copied inside each
                // of the three nested fields above.
                ReturnValue[i].Key = retValServiceList[i].Key;
            }
        }
        catch (Valraria.Data.MxException mxE) {
            // Failures from the data layer become a false result plus an ErrorMessage carrying the
            // exception's message and detail, instead of an exception reaching the caller.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxE.ErrorDetail;
            errMsg.Message = mxE.ErrorMessage;
        }
        return retVal;
    }

    /// <summary>
    /// Follows the same pattern as the group query, but creates an AppointmentAccess and returns a
    /// single key string through ReturnValue.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool AppointmentAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool retVal = true;
        errMsg = null; // assume success for now
        try {
            Valraria.Data.AddressBookMaster addrBookMaster = GetAddressBookMaster();
            // Here the login string is used only to create the access object; GetLoggedInUserKey
            // takes no argument and works from that object.
            Valraria.Data.AppointmentAccess appointmentAccess = addrBookMaster.CreateAppointmentAccess(sLoginString);
            appointmentAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only when the call completes. If an MxException is thrown,
            // the caller's original string is left unchanged and the method returns false.
            ReturnValue = appointmentAccess.GetLoggedInUserKey();
        }
        catch (Valraria.Data.MxException mxE) {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxE.ErrorDetail;
            errMsg.Message = mxE.ErrorMessage;
        }
        return retVal;
    }
}
