/*
 * Exposes a handful of operations as ASMX web methods, each a thin wrapper over the Valraria.Data
 * layer. Every method but the search-string builder takes a login string, gets the address book
 * master, asks it for an access object created from that login, turns off field-label population
 * on it and makes one call. Where a method produces data it travels back through a ref ReturnValue
 * parameter. The bool return and the out ErrorMessage report the outcome: true with errMsg null on
 * success, false with errMsg filled from an MxException otherwise. List results are copied field
 * by field from the data layer's list types into this service's own array types.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Collections;
using System.Security.Principal;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Turns the user-and-group universe restriction on or off through the OptionAccess for the
    /// given login; doRestrict is passed straight through, and only the success flag and error
    /// message come back.
    /// </summary>
    [WebMethod]
    public bool OptionAccessSetUserAndGroupUniverseRestricted(string sLoginString, bool doRestrict, out ErrorMessage errMsg) {

        // Starts as true and is cleared only in the MxException handler, so any other exception
        // type escapes the method instead of producing false.
        bool retValue = true;

        // The out parameter must be assigned on every path; null here is what callers see whenever
        // the call succeeds.
        errMsg = null;

        try {
            // Each call asks GetAddressBookMaster for the master object that creates the access
            // objects used below.
            Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();

            Valraria.Data.OptionAccess myOptionAccess = addressBookMaster.CreateOptionAccess(sLoginString);

            // Switched off before the operation so that call runs with field-label population
            // disabled; every access object in this class gets the same setting.
            myOptionAccess.PopulateFieldLabels = false;

            myOptionAccess.SetUserAndGroupUniverseRestricted(doRestrict);
        }
        catch(Valraria.Data.MxException e) {
            // An MxException maps to false plus an ErrorMessage carrying the exception's
            // ErrorDetail and ErrorMessage; the same mapping is repeated in each method below.
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retValue;
    }

    /// <summary>
    /// Clears the default startup favorite list through the AbEntryAccess for the login; like the
    /// method above it returns no data, only success or the mapped error.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessClearDefaultStartupFavoriteList(string sLoginString, out ErrorMessage errMsg) {

        bool retValue = true;

        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();

            Valraria.Data.AbEntryAccess myAbEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);

            myAbEntryAccess.PopulateFieldLabels = false;

            myAbEntryAccess.ClearDefaultStartupFavoriteList();
        }
        catch(Valraria.Data.MxException e) {
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retValue;
    }

    /// <summary>
    /// Returns the key field settings as one string through ReturnValue; because ReturnValue is ref
    /// and is written only after the read returns, a failing call leaves whatever the caller passed
    /// in unchanged.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessReadKeyFieldSettings(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {

        bool retValue = true;

        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();

            Valraria.Data.CSCaseAccess myCSCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);

            myCSCaseAccess.PopulateFieldLabels = false;

            ReturnValue = myCSCaseAccess.ReadKeyFieldSettings();
        }
        catch(Valraria.Data.MxException e) {
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retValue;
    }

    /// <summary>
    /// Same shape as the key-field read: the CSCaseAccess produces the deadline date as a string,
    /// and its format is whatever the data layer returns.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessGenerateDeadlineDateByResponseTimePreference(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {

        bool retValue = true;

        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();

            Valraria.Data.CSCaseAccess myCSCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);

            myCSCaseAccess.PopulateFieldLabels = false;

            ReturnValue = myCSCaseAccess.GenerateDeadlineDateByResponseTimePreference();
        }
        catch(Valraria.Data.MxException e) {
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retValue;
    }

    /// <summary>
    /// Passes appointmentKey and userIdToUseInKey to ReadLinkKeyListForRecurringSet and hands back
    /// the resulting ArrayList reference directly, with no element copying.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessReadLinkKeyListForRecurringSet(string sLoginString, string appointmentKey, string userIdToUseInKey, ref ArrayList ReturnValue, out ErrorMessage errMsg) {

        bool retValue = true;

        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();

            Valraria.Data.AppointmentAccess myAppointmentAccess = addressBookMaster.CreateAppointmentAccess(sLoginString);

            myAppointmentAccess.PopulateFieldLabels = false;

            ReturnValue = myAppointmentAccess.ReadLinkKeyListForRecurringSet(appointmentKey, userIdToUseInKey);
        }
        catch(Valraria.Data.MxException e) {
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retValue;
    }

    /// <summary>
    /// Fetches the groups for the logged-in user and converts them into this service's Group array.
    /// The login string is used twice: once to create the AppointmentAccess and again as the
    /// argument to GetGroupListForLoggedInUser.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {

        bool retValue = true;

        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();

            Valraria.Data.AppointmentAccess myAppointmentAccess = addressBookMaster.CreateAppointmentAccess(sLoginString);

            myAppointmentAccess.PopulateFieldLabels = false;

            Valraria.Data.GroupList GroupList = myAppointmentAccess.GetGroupListForLoggedInUser(sLoginString);

            // Sized from GroupList.Count so each source entry maps to the same index; an empty
            // list yields a zero-length array, not null. The array is assigned before the loop, so
            // an MxException raised while copying leaves ReturnValue holding this partly filled
            // array.
            ReturnValue = new Group[GroupList.Count];

            for(int ReturnValue_idx = 0; ReturnValue_idx < GroupList.Count; ReturnValue_idx++) {
                // Each element starts as a new Group and then receives fifteen properties for each
                // of InternalGroupId, Name and Id plus its own Key, so 3 × 15 + 1 = 46 assignments
                // per group.
                ReturnValue[ReturnValue_idx] = new Group();
                ReturnValue[ReturnValue_idx].InternalGroupId.MustBeUserOrGroupKey = GroupList[ReturnValue_idx].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[ReturnValue_idx].InternalGroupId.MustBeUserKey = GroupList[ReturnValue_idx].InternalGroupId.MustBeUserKey;
                ReturnValue[ReturnValue_idx].InternalGroupId.MaximumCharacters = GroupList[ReturnValue_idx].InternalGroupId.MaximumCharacters;
                ReturnValue[ReturnValue_idx].InternalGroupId.MinimumCharacters = GroupList[ReturnValue_idx].InternalGroupId.MinimumCharacters;
                ReturnValue[ReturnValue_idx].InternalGroupId.Value = GroupList[ReturnValue_idx].InternalGroupId.Value;
                ReturnValue[ReturnValue_idx].InternalGroupId.Key = GroupList[ReturnValue_idx].InternalGroupId.Key;
                ReturnValue[ReturnValue_idx].InternalGroupId.OptionListDefined = GroupList[ReturnValue_idx].InternalGroupId.OptionListDefined;
                ReturnValue[ReturnValue_idx].InternalGroupId.OptionListExclusive = GroupList[ReturnValue_idx].InternalGroupId.OptionListExclusive;
                ReturnValue[ReturnValue_idx].InternalGroupId.Mandatory = GroupList[ReturnValue_idx].InternalGroupId.Mandatory;
                ReturnValue[ReturnValue_idx].InternalGroupId.OptionListId = GroupList[ReturnValue_idx].InternalGroupId.OptionListId;
                ReturnValue[ReturnValue_idx].InternalGroupId.ResourceId = GroupList[ReturnValue_idx].InternalGroupId.ResourceId;
                ReturnValue[ReturnValue_idx].InternalGroupId.Modifiable = GroupList[ReturnValue_idx].InternalGroupId.Modifiable;
                ReturnValue[ReturnValue_idx].InternalGroupId.FieldLabel = GroupList[ReturnValue_idx].InternalGroupId.FieldLabel;
                ReturnValue[ReturnValue_idx].InternalGroupId.FieldName = GroupList[ReturnValue_idx].InternalGroupId.FieldName;
                ReturnValue[ReturnValue_idx].InternalGroupId.Tag = GroupList[ReturnValue_idx].InternalGroupId.Tag;
                // Name receives the same fifteen properties, in the same order, as InternalGroupId
                // above.
                ReturnValue[ReturnValue_idx].Name.MustBeUserOrGroupKey = GroupList[ReturnValue_idx].Name.MustBeUserOrGroupKey;
                ReturnValue[ReturnValue_idx].Name.MustBeUserKey = GroupList[ReturnValue_idx].Name.MustBeUserKey;
                ReturnValue[ReturnValue_idx].Name.MaximumCharacters = GroupList[ReturnValue_idx].Name.MaximumCharacters;
                ReturnValue[ReturnValue_idx].Name.MinimumCharacters = GroupList[ReturnValue_idx].Name.MinimumCharacters;
                ReturnValue[ReturnValue_idx].Name.Value = GroupList[ReturnValue_idx].Name.Value;
                ReturnValue[ReturnValue_idx].Name.Key = GroupList[ReturnValue_idx].Name.Key;
                ReturnValue[ReturnValue_idx].Name.OptionListDefined = GroupList[ReturnValue_idx].Name.OptionListDefined;
                ReturnValue[ReturnValue_idx].Name.OptionListExclusive = GroupList[ReturnValue_idx].Name.OptionListExclusive;
                ReturnValue[ReturnValue_idx].Name.Mandatory = GroupList[ReturnValue_idx].Name.Mandatory;
                ReturnValue[ReturnValue_idx].Name.OptionListId = GroupList[ReturnValue_idx].Name.OptionListId;
                ReturnValue[ReturnValue_idx].Name.ResourceId = GroupList[ReturnValue_idx].Name.ResourceId;
                ReturnValue[ReturnValue_idx].Name.Modifiable = GroupList[ReturnValue_idx].Name.Modifiable;
                ReturnValue[ReturnValue_idx].Name.FieldLabel = GroupList[ReturnValue_idx].Name.FieldLabel;
                ReturnValue[ReturnValue_idx].Name.FieldName = GroupList[ReturnValue_idx].Name.FieldName;
                ReturnValue[ReturnValue_idx].Name.Tag = GroupList[ReturnValue_idx].Name.Tag;
                // Id follows the identical fifteen-property sequence.
                ReturnValue[ReturnValue_idx].Id.MustBeUserOrGroupKey = GroupList[ReturnValue_idx].Id.MustBeUserOrGroupKey;
                ReturnValue[ReturnValue_idx].Id.MustBeUserKey = GroupList[ReturnValue_idx].Id.MustBeUserKey;
                ReturnValue[ReturnValue_idx].Id.MaximumCharacters = GroupList[ReturnValue_idx].Id.MaximumCharacters;
                ReturnValue[ReturnValue_idx].Id.MinimumCharacters = GroupList[ReturnValue_idx].Id.MinimumCharacters;
                ReturnValue[ReturnValue_idx].Id.Value = GroupList[ReturnValue_idx].Id.Value;
                ReturnValue[ReturnValue_idx].Id.Key = GroupList[ReturnValue_idx].Id.Key;
                ReturnValue[ReturnValue_idx].Id.OptionListDefined = GroupList[ReturnValue_idx].Id.OptionListDefined;
                ReturnValue[ReturnValue_idx].Id.OptionListExclusive = GroupList[ReturnValue_idx].Id.OptionListExclusive;
                ReturnValue[ReturnValue_idx].Id.Mandatory = GroupList[ReturnValue_idx].Id.Mandatory;
                ReturnValue[ReturnValue_idx].Id.OptionListId = GroupList[ReturnValue_idx].Id.OptionListId;
                ReturnValue[ReturnValue_idx].Id.ResourceId = GroupList[ReturnValue_idx].Id.ResourceId;
                ReturnValue[ReturnValue_idx].Id.Modifiable = GroupList[ReturnValue_idx].Id.Modifiable;
                ReturnValue[ReturnValue_idx].Id.FieldLabel = GroupList[ReturnValue_idx].Id.FieldLabel;
                ReturnValue[ReturnValue_idx].Id.FieldName = GroupList[ReturnValue_idx].Id.FieldName;
                ReturnValue[ReturnValue_idx].Id.Tag = GroupList[ReturnValue_idx].Id.Tag;
                // Key sits on the group itself and not on one of its field objects, so it is
                // copied last and on its own.
                ReturnValue[ReturnValue_idx].Key = GroupList[ReturnValue_idx].Key;
            }
        }
        catch(Valraria.Data.MxException e) {
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retValue;
    }

    /// <summary>
    /// Lists the users the data layer returns for the logged-in user's hotlist and converts them
    /// into this service's Option array; bModify is passed through unchanged to pick which list is
    /// returned.
    /// </summary>
    [WebMethod]
    public bool OptionAccessGetUsersWhoCanSeeOrModifyHotlistOfLoggedInUser(string sLoginString, bool bModify, ref Option[] ReturnValue, out ErrorMessage errMsg) {

        bool retValue = true;

        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();

            Valraria.Data.OptionAccess myOptionAccess = addressBookMaster.CreateOptionAccess(sLoginString);

            myOptionAccess.PopulateFieldLabels = false;

            Valraria.Data.OptionList OptionList = myOptionAccess.GetUsersWhoCanSeeOrModifyHotlistOfLoggedInUser(bModify);

            // One Option per entry at the same index; a zero count gives an empty array, and, as
            // with the group copy, the array is already assigned if an MxException interrupts the
            // loop.
            ReturnValue = new Option[OptionList.Count];

            for(int ReturnValue_idx = 0; ReturnValue_idx < OptionList.Count; ReturnValue_idx++) {
                // Seven properties are copied per option, ending with Key.
                ReturnValue[ReturnValue_idx] = new Option();
                ReturnValue[ReturnValue_idx].Inactive = OptionList[ReturnValue_idx].Inactive;
                ReturnValue[ReturnValue_idx].AlternateSortValue = OptionList[ReturnValue_idx].AlternateSortValue;
                ReturnValue[ReturnValue_idx].FieldValue = OptionList[ReturnValue_idx].FieldValue;
                ReturnValue[ReturnValue_idx].DisplayValue = OptionList[ReturnValue_idx].DisplayValue;
                ReturnValue[ReturnValue_idx].InternalOptionListId = OptionList[ReturnValue_idx].InternalOptionListId;
                ReturnValue[ReturnValue_idx].OptionListId = OptionList[ReturnValue_idx].OptionListId;
                ReturnValue[ReturnValue_idx].Key = OptionList[ReturnValue_idx].Key;
            }
        }
        catch(Valraria.Data.MxException e) {
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retValue;
    }

    /// <summary>
    /// Builds a search string from document text, a date range, types, creator and owner. It calls
    /// the static MakeWDOC directly, so unlike the other methods it needs no login string and never
    /// touches the address book master; the date arguments stay plain strings and are passed on
    /// unparsed.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringMakeWDOC(string sDocText, string sStartDate, string sEndDate, string sTypes, string sCreator, string sOwner, ref string ReturnValue, out ErrorMessage errMsg) {

        bool retValue = true;

        errMsg = null;

        try {
            // Only an MxException from MakeWDOC becomes false; on success the built string is
            // handed back as returned.
            ReturnValue = Valraria.Data.MxSearchString.MakeWDOC(sDocText, sStartDate, sEndDate, sTypes, sCreator, sOwner);
        }
        catch(Valraria.Data.MxException e) {
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return retValue;
    }

}
