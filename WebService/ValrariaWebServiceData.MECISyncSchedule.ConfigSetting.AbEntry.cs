/*
 * Exposes address-book operations as SOAP web methods, and each one follows the same pattern: get
 * the master object from GetAddressBookMaster, ask it for an access object bound to the caller's
 * login string, clear that object's PopulateFieldLabels flag, then make one call on it. The two
 * list methods copy every entry of the returned list, property by property, into a new array of
 * objects sent back to the caller. The other three return a single string or nothing. Each method
 * returns true when no MxException occurs, and false when one is caught, in which case errMsg
 * carries that exception's ErrorDetail and ErrorMessage; other exception types are not caught
 * here. The methods share no fields in this class, and each call builds its own access object.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;


/// <summary>
/// Wrapper for AddressBookMaster functions.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns, through ReturnValue, the groups that the access object lists for the login string,
    /// and reports failure through the bool result and errMsg rather than by throwing. The login
    /// string is used twice: once to create the access object and again as the argument of
    /// GetGroupListForLoggedInUser. On an MxException, ReturnValue keeps whatever the caller passed
    /// in if the failure comes before the array is allocated, or holds a partly filled array if it
    /// comes inside the copy loop, so callers should ignore ReturnValue whenever the result is
    /// false.
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        // Assumed successful until the catch block says otherwise; nothing in the try block
        // changes it.
        bool bSuccess = true;
        // errMsg is an out parameter, so it must be assigned on every path; null here means no
        // error, and only the catch block replaces it.
        errMsg = null ;

        // The try block covers creating the access object as well as reading and copying, so an
        // MxException from any of those steps is reported the same way.
        try
        {
            // The master is fetched on each call, and the access object below is created per
            // request and not stored anywhere in this class.
            AddressBookMaster abMaster = GetAddressBookMaster() ;
            // Any MxException thrown while creating the access object ends up in the same catch
            // block as one thrown by the read.
            MECISyncScheduleAccess shMECISyncScheduleAccess = abMaster.CreateMECISyncScheduleAccess(sLoginString) ;
            
            // The flag is set before the read so that the read call sees it; the FieldLabel
            // properties are still copied below, whatever this flag leaves in them.
            shMECISyncScheduleAccess.PopulateFieldLabels = false ;
            // The list is indexed by position and its Count is read again on each loop test, so
            // the copy assumes the list does not change while it is being walked.
            GroupList lstGroup = shMECISyncScheduleAccess.GetGroupListForLoggedInUser(sLoginString) ;

            // The result array is sized exactly to the list, so an empty list gives a zero-length
            // array and a true result, not null. For example, three groups give a three-element
            // array filled at indexes 0, 1 and 2.
            ReturnValue = new Group[lstGroup.Count] ;
            for (int iIndex = 0; iIndex < lstGroup.Count ; iIndex++)
            {
              // A new Group is built for each entry instead of placing the list entry itself in
              // the array. The lines below fill its three field objects property by property, so
              // InternalGroupId, Name and Id must already exist after construction; assigning
              // through a null reference would throw.
              ReturnValue[iIndex] = new Group () ;
              // InternalGroupId is copied first: the two key-kind flags, the length limits, value
              // and key, option-list settings, mandatory flag, resource id, modifiable flag,
              // label, name and tag. A property added to the field type would have to be added
              // here and in the matching blocks below, or it would not reach the caller.
              ReturnValue[iIndex].InternalGroupId.MustBeUserOrGroupKey = lstGroup[iIndex].InternalGroupId.MustBeUserOrGroupKey;
              ReturnValue[iIndex].InternalGroupId.MustBeUserKey = lstGroup[iIndex].InternalGroupId.MustBeUserKey;
              ReturnValue[iIndex].InternalGroupId.MaximumCharacters = lstGroup[iIndex].InternalGroupId.MaximumCharacters;
              ReturnValue[iIndex].InternalGroupId.MinimumCharacters = lstGroup[iIndex].InternalGroupId.MinimumCharacters;
              ReturnValue[iIndex].InternalGroupId.Value = lstGroup[iIndex].InternalGroupId.Value;
              ReturnValue[iIndex].InternalGroupId.Key = lstGroup[iIndex].InternalGroupId.Key;
              ReturnValue[iIndex].InternalGroupId.OptionListDefined = lstGroup[iIndex].InternalGroupId.OptionListDefined;
              ReturnValue[iIndex].InternalGroupId.OptionListExclusive = lstGroup[iIndex].InternalGroupId.OptionListExclusive;
              ReturnValue[iIndex].InternalGroupId.Mandatory = lstGroup[iIndex].InternalGroupId.Mandatory;
              ReturnValue[iIndex].InternalGroupId.OptionListId = lstGroup[iIndex].InternalGroupId.OptionListId;
              ReturnValue[iIndex].InternalGroupId.ResourceId = lstGroup[iIndex].InternalGroupId.ResourceId;
              ReturnValue[iIndex].InternalGroupId.Modifiable = lstGroup[iIndex].InternalGroupId.Modifiable;
              ReturnValue[iIndex].InternalGroupId.FieldLabel = lstGroup[iIndex].InternalGroupId.FieldLabel;
              ReturnValue[iIndex].InternalGroupId.FieldName = lstGroup[iIndex].InternalGroupId.FieldName;
              ReturnValue[iIndex].InternalGroupId.Tag = lstGroup[iIndex].InternalGroupId.Tag;
              // Name takes the same fifteen properties in the same order as InternalGroupId.
              ReturnValue[iIndex].Name.MustBeUserOrGroupKey = lstGroup[iIndex].Name.MustBeUserOrGroupKey;
              ReturnValue[iIndex].Name.MustBeUserKey = lstGroup[iIndex].Name.MustBeUserKey;
              ReturnValue[iIndex].Name.MaximumCharacters = lstGroup[iIndex].Name.MaximumCharacters;
              ReturnValue[iIndex].Name.MinimumCharacters = lstGroup[iIndex].Name.MinimumCharacters;
              ReturnValue[iIndex].Name.Value = lstGroup[iIndex].Name.Value;
              ReturnValue[iIndex].Name.Key = lstGroup[iIndex].Name.Key;
              ReturnValue[iIndex].Name.OptionListDefined = lstGroup[iIndex].Name.OptionListDefined;
              ReturnValue[iIndex].Name.OptionListExclusive = lstGroup[iIndex].Name.OptionListExclusive;
              ReturnValue[iIndex].Name.Mandatory = lstGroup[iIndex].Name.Mandatory;
              ReturnValue[iIndex].Name.OptionListId = lstGroup[iIndex].Name.OptionListId;
              ReturnValue[iIndex].Name.ResourceId = lstGroup[iIndex].Name.ResourceId;
              ReturnValue[iIndex].Name.Modifiable = lstGroup[iIndex].Name.Modifiable;
              ReturnValue[iIndex].Name.FieldLabel = lstGroup[iIndex].Name.FieldLabel;
              ReturnValue[iIndex].Name.FieldName = lstGroup[iIndex].Name.FieldName;
              ReturnValue[iIndex].Name.Tag = lstGroup[iIndex].Name.Tag;
              // Id again takes the same fifteen properties, giving 45 field assignments per group
              // before the top-level key.
              ReturnValue[iIndex].Id.MustBeUserOrGroupKey = lstGroup[iIndex].Id.MustBeUserOrGroupKey;
              ReturnValue[iIndex].Id.MustBeUserKey = lstGroup[iIndex].Id.MustBeUserKey;
              ReturnValue[iIndex].Id.MaximumCharacters = lstGroup[iIndex].Id.MaximumCharacters;
              ReturnValue[iIndex].Id.MinimumCharacters = lstGroup[iIndex].Id.MinimumCharacters;
              ReturnValue[iIndex].Id.Value = lstGroup[iIndex].Id.Value;
              ReturnValue[iIndex].Id.Key = lstGroup[iIndex].Id.Key;
              ReturnValue[iIndex].Id.OptionListDefined = lstGroup[iIndex].Id.OptionListDefined;
              ReturnValue[iIndex].Id.OptionListExclusive = lstGroup[iIndex].Id.OptionListExclusive;
              ReturnValue[iIndex].Id.Mandatory = lstGroup[iIndex].Id.Mandatory;
              ReturnValue[iIndex].Id.OptionListId = lstGroup[iIndex].Id.OptionListId;
              ReturnValue[iIndex].Id.ResourceId = lstGroup[iIndex].Id.ResourceId;
              ReturnValue[iIndex].Id.Modifiable = lstGroup[iIndex].Id.Modifiable;
              ReturnValue[iIndex].Id.FieldLabel = lstGroup[iIndex].Id.FieldLabel;
              ReturnValue[iIndex].Id.FieldName = lstGroup[iIndex].Id.FieldName;
              ReturnValue[iIndex].Id.Tag = lstGroup[iIndex].Id.Tag;
              // The group's own Key sits on the Group itself, separate from the Key property of
              // each of its three fields, and is copied last.
              ReturnValue[iIndex].Key = lstGroup[iIndex].Key ;
            }        
        }
        catch (MxException ex)
        {
            // Only MxException is turned into a false result; any other exception type leaves the
            // method and is handled by the web service runtime.
            bSuccess=false;
            errMsg = new ErrorMessage();
            // The ErrorMessage is filled only from the exception's two text properties; the
            // exception object itself is not passed back.
            errMsg.Detail = ex.ErrorDetail ;
            errMsg.Message = ex.ErrorMessage ;
        }
        // True means the try block finished without an MxException, which for this method also
        // means the whole list was copied.
        return bSuccess;
    }

    /// <summary>
    /// Searches configuration settings with sSearchString, passes iMaxRecords unchanged to
    /// ReadList, and returns the results through ReturnValue in the list's order. The error
    /// handling, and the rule that ReturnValue should be ignored on a false result, are the same as
    /// for the group list method above.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref ConfigSetting[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null ;

        try
        {
            // As in the group method, the master and a fresh access object are obtained on each
            // call, here for configuration settings.
            AddressBookMaster abMaster = GetAddressBookMaster() ;
            ConfigSettingAccess shConfigSettingAccess = abMaster.CreateConfigSettingAccess(sLoginString) ;
            
            shConfigSettingAccess.PopulateFieldLabels = false ;
            // Both search arguments go straight to ReadList with no checks here, so null, empty or
            // negative values are handled, or rejected with an MxException, only by ReadList.
            ConfigSettingList lstConfigSetting = shConfigSettingAccess.ReadList(sSearchString,iMaxRecords) ;

            // As with groups, zero matches give an empty array with a true result. With
            // iMaxRecords of 10 and four matches returned, the array has four elements, because
            // its size comes from the list Count and not from iMaxRecords.
            ReturnValue = new ConfigSetting[lstConfigSetting.Count] ;
            for (int iIndex = 0; iIndex < lstConfigSetting.Count ; iIndex++)
            {
              // The blocks below copy twelve field objects plus a Key into each new ConfigSetting.
              // The fields fall into three shapes (numeric, text and date), and each block copies
              // exactly the properties of its shape.
              ReturnValue[iIndex] = new ConfigSetting () ;
              // RecordId has the numeric shape: Value with MaximumValue and MinimumValue bounds
              // instead of character limits and key-kind flags, followed by the ten properties
              // common to every field, from Key through Tag.
              ReturnValue[iIndex].RecordId.Value = lstConfigSetting[iIndex].RecordId.Value;
              ReturnValue[iIndex].RecordId.MaximumValue = lstConfigSetting[iIndex].RecordId.MaximumValue;
              ReturnValue[iIndex].RecordId.MinimumValue = lstConfigSetting[iIndex].RecordId.MinimumValue;
              ReturnValue[iIndex].RecordId.Key = lstConfigSetting[iIndex].RecordId.Key;
              ReturnValue[iIndex].RecordId.OptionListDefined = lstConfigSetting[iIndex].RecordId.OptionListDefined;
              ReturnValue[iIndex].RecordId.OptionListExclusive = lstConfigSetting[iIndex].RecordId.OptionListExclusive;
              ReturnValue[iIndex].RecordId.Mandatory = lstConfigSetting[iIndex].RecordId.Mandatory;
              ReturnValue[iIndex].RecordId.OptionListId = lstConfigSetting[iIndex].RecordId.OptionListId;
              ReturnValue[iIndex].RecordId.ResourceId = lstConfigSetting[iIndex].RecordId.ResourceId;
              ReturnValue[iIndex].RecordId.Modifiable = lstConfigSetting[iIndex].RecordId.Modifiable;
              ReturnValue[iIndex].RecordId.FieldLabel = lstConfigSetting[iIndex].RecordId.FieldLabel;
              ReturnValue[iIndex].RecordId.FieldName = lstConfigSetting[iIndex].RecordId.FieldName;
              ReturnValue[iIndex].RecordId.Tag = lstConfigSetting[iIndex].RecordId.Tag;
              // ApplicationCode starts a run of text-shaped fields, each copied with the same
              // fifteen properties used for the group fields: ApplicationCode, TaskCode, KeyCode,
              // SubKeyCode, KeyName and KeyDescription, in that order.
              ReturnValue[iIndex].ApplicationCode.MustBeUserOrGroupKey = lstConfigSetting[iIndex].ApplicationCode.MustBeUserOrGroupKey;
              ReturnValue[iIndex].ApplicationCode.MustBeUserKey = lstConfigSetting[iIndex].ApplicationCode.MustBeUserKey;
              ReturnValue[iIndex].ApplicationCode.MaximumCharacters = lstConfigSetting[iIndex].ApplicationCode.MaximumCharacters;
              ReturnValue[iIndex].ApplicationCode.MinimumCharacters = lstConfigSetting[iIndex].ApplicationCode.MinimumCharacters;
              ReturnValue[iIndex].ApplicationCode.Value = lstConfigSetting[iIndex].ApplicationCode.Value;
              ReturnValue[iIndex].ApplicationCode.Key = lstConfigSetting[iIndex].ApplicationCode.Key;
              ReturnValue[iIndex].ApplicationCode.OptionListDefined = lstConfigSetting[iIndex].ApplicationCode.OptionListDefined;
              ReturnValue[iIndex].ApplicationCode.OptionListExclusive = lstConfigSetting[iIndex].ApplicationCode.OptionListExclusive;
              ReturnValue[iIndex].ApplicationCode.Mandatory = lstConfigSetting[iIndex].ApplicationCode.Mandatory;
              ReturnValue[iIndex].ApplicationCode.OptionListId = lstConfigSetting[iIndex].ApplicationCode.OptionListId;
              ReturnValue[iIndex].ApplicationCode.ResourceId = lstConfigSetting[iIndex].ApplicationCode.ResourceId;
              ReturnValue[iIndex].ApplicationCode.Modifiable = lstConfigSetting[iIndex].ApplicationCode.Modifiable;
              ReturnValue[iIndex].ApplicationCode.FieldLabel = lstConfigSetting[iIndex].ApplicationCode.FieldLabel;
              ReturnValue[iIndex].ApplicationCode.FieldName = lstConfigSetting[iIndex].ApplicationCode.FieldName;
              ReturnValue[iIndex].ApplicationCode.Tag = lstConfigSetting[iIndex].ApplicationCode.Tag;
              ReturnValue[iIndex].TaskCode.MustBeUserOrGroupKey = lstConfigSetting[iIndex].TaskCode.MustBeUserOrGroupKey;
              ReturnValue[iIndex].TaskCode.MustBeUserKey = lstConfigSetting[iIndex].TaskCode.MustBeUserKey;
              ReturnValue[iIndex].TaskCode.MaximumCharacters = lstConfigSetting[iIndex].TaskCode.MaximumCharacters;
              ReturnValue[iIndex].TaskCode.MinimumCharacters = lstConfigSetting[iIndex].TaskCode.MinimumCharacters;
              ReturnValue[iIndex].TaskCode.Value = lstConfigSetting[iIndex].TaskCode.Value;
              ReturnValue[iIndex].TaskCode.Key = lstConfigSetting[iIndex].TaskCode.Key;
              ReturnValue[iIndex].TaskCode.OptionListDefined = lstConfigSetting[iIndex].TaskCode.OptionListDefined;
              ReturnValue[iIndex].TaskCode.OptionListExclusive = lstConfigSetting[iIndex].TaskCode.OptionListExclusive;
              ReturnValue[iIndex].TaskCode.Mandatory = lstConfigSetting[iIndex].TaskCode.Mandatory;
              ReturnValue[iIndex].TaskCode.OptionListId = lstConfigSetting[iIndex].TaskCode.OptionListId;
              ReturnValue[iIndex].TaskCode.ResourceId = lstConfigSetting[iIndex].TaskCode.ResourceId;
              ReturnValue[iIndex].TaskCode.Modifiable = lstConfigSetting[iIndex].TaskCode.Modifiable;
              ReturnValue[iIndex].TaskCode.FieldLabel = lstConfigSetting[iIndex].TaskCode.FieldLabel;
              ReturnValue[iIndex].TaskCode.FieldName = lstConfigSetting[iIndex].TaskCode.FieldName;
              ReturnValue[iIndex].TaskCode.Tag = lstConfigSetting[iIndex].TaskCode.Tag;
              ReturnValue[iIndex].KeyCode.MustBeUserOrGroupKey = lstConfigSetting[iIndex].KeyCode.MustBeUserOrGroupKey;
              ReturnValue[iIndex].KeyCode.MustBeUserKey = lstConfigSetting[iIndex].KeyCode.MustBeUserKey;
              ReturnValue[iIndex].KeyCode.MaximumCharacters = lstConfigSetting[iIndex].KeyCode.MaximumCharacters;
              ReturnValue[iIndex].KeyCode.MinimumCharacters = lstConfigSetting[iIndex].KeyCode.MinimumCharacters;
              ReturnValue[iIndex].KeyCode.Value = lstConfigSetting[iIndex].KeyCode.Value;
              ReturnValue[iIndex].KeyCode.Key = lstConfigSetting[iIndex].KeyCode.Key;
              ReturnValue[iIndex].KeyCode.OptionListDefined = lstConfigSetting[iIndex].KeyCode.OptionListDefined;
              ReturnValue[iIndex].KeyCode.OptionListExclusive = lstConfigSetting[iIndex].KeyCode.OptionListExclusive;
              ReturnValue[iIndex].KeyCode.Mandatory = lstConfigSetting[iIndex].KeyCode.Mandatory;
              ReturnValue[iIndex].KeyCode.OptionListId = lstConfigSetting[iIndex].KeyCode.OptionListId;
              ReturnValue[iIndex].KeyCode.ResourceId = lstConfigSetting[iIndex].KeyCode.ResourceId;
              ReturnValue[iIndex].KeyCode.Modifiable = lstConfigSetting[iIndex].KeyCode.Modifiable;
              ReturnValue[iIndex].KeyCode.FieldLabel = lstConfigSetting[iIndex].KeyCode.FieldLabel;
              ReturnValue[iIndex].KeyCode.FieldName = lstConfigSetting[iIndex].KeyCode.FieldName;
              ReturnValue[iIndex].KeyCode.Tag = lstConfigSetting[iIndex].KeyCode.Tag;
              ReturnValue[iIndex].SubKeyCode.MustBeUserOrGroupKey = lstConfigSetting[iIndex].SubKeyCode.MustBeUserOrGroupKey;
              ReturnValue[iIndex].SubKeyCode.MustBeUserKey = lstConfigSetting[iIndex].SubKeyCode.MustBeUserKey;
              ReturnValue[iIndex].SubKeyCode.MaximumCharacters = lstConfigSetting[iIndex].SubKeyCode.MaximumCharacters;
              ReturnValue[iIndex].SubKeyCode.MinimumCharacters = lstConfigSetting[iIndex].SubKeyCode.MinimumCharacters;
              ReturnValue[iIndex].SubKeyCode.Value = lstConfigSetting[iIndex].SubKeyCode.Value;
              ReturnValue[iIndex].SubKeyCode.Key = lstConfigSetting[iIndex].SubKeyCode.Key;
              ReturnValue[iIndex].SubKeyCode.OptionListDefined = lstConfigSetting[iIndex].SubKeyCode.OptionListDefined;
              ReturnValue[iIndex].SubKeyCode.OptionListExclusive = lstConfigSetting[iIndex].SubKeyCode.OptionListExclusive;
              ReturnValue[iIndex].SubKeyCode.Mandatory = lstConfigSetting[iIndex].SubKeyCode.Mandatory;
              ReturnValue[iIndex].SubKeyCode.OptionListId = lstConfigSetting[iIndex].SubKeyCode.OptionListId;
              ReturnValue[iIndex].SubKeyCode.ResourceId = lstConfigSetting[iIndex].SubKeyCode.ResourceId;
              ReturnValue[iIndex].SubKeyCode.Modifiable = lstConfigSetting[iIndex].SubKeyCode.Modifiable;
              ReturnValue[iIndex].SubKeyCode.FieldLabel = lstConfigSetting[iIndex].SubKeyCode.FieldLabel;
              ReturnValue[iIndex].SubKeyCode.FieldName = lstConfigSetting[iIndex].SubKeyCode.FieldName;
              ReturnValue[iIndex].SubKeyCode.Tag = lstConfigSetting[iIndex].SubKeyCode.Tag;
              ReturnValue[iIndex].KeyName.MustBeUserOrGroupKey = lstConfigSetting[iIndex].KeyName.MustBeUserOrGroupKey;
              ReturnValue[iIndex].KeyName.MustBeUserKey = lstConfigSetting[iIndex].KeyName.MustBeUserKey;
              ReturnValue[iIndex].KeyName.MaximumCharacters = lstConfigSetting[iIndex].KeyName.MaximumCharacters;
              ReturnValue[iIndex].KeyName.MinimumCharacters = lstConfigSetting[iIndex].KeyName.MinimumCharacters;
              ReturnValue[iIndex].KeyName.Value = lstConfigSetting[iIndex].KeyName.Value;
              ReturnValue[iIndex].KeyName.Key = lstConfigSetting[iIndex].KeyName.Key;
              ReturnValue[iIndex].KeyName.OptionListDefined = lstConfigSetting[iIndex].KeyName.OptionListDefined;
              ReturnValue[iIndex].KeyName.OptionListExclusive = lstConfigSetting[iIndex].KeyName.OptionListExclusive;
              ReturnValue[iIndex].KeyName.Mandatory = lstConfigSetting[iIndex].KeyName.Mandatory;
              ReturnValue[iIndex].KeyName.OptionListId = lstConfigSetting[iIndex].KeyName.OptionListId;
              ReturnValue[iIndex].KeyName.ResourceId = lstConfigSetting[iIndex].KeyName.ResourceId;
              ReturnValue[iIndex].KeyName.Modifiable = lstConfigSetting[iIndex].KeyName.Modifiable;
              ReturnValue[iIndex].KeyName.FieldLabel = lstConfigSetting[iIndex].KeyName.FieldLabel;
              ReturnValue[iIndex].KeyName.FieldName = lstConfigSetting[iIndex].KeyName.FieldName;
              ReturnValue[iIndex].KeyName.Tag = lstConfigSetting[iIndex].KeyName.Tag;
              ReturnValue[iIndex].KeyDescription.MustBeUserOrGroupKey = lstConfigSetting[iIndex].KeyDescription.MustBeUserOrGroupKey;
              ReturnValue[iIndex].KeyDescription.MustBeUserKey = lstConfigSetting[iIndex].KeyDescription.MustBeUserKey;
              ReturnValue[iIndex].KeyDescription.MaximumCharacters = lstConfigSetting[iIndex].KeyDescription.MaximumCharacters;
              ReturnValue[iIndex].KeyDescription.MinimumCharacters = lstConfigSetting[iIndex].KeyDescription.MinimumCharacters;
              ReturnValue[iIndex].KeyDescription.Value = lstConfigSetting[iIndex].KeyDescription.Value;
              ReturnValue[iIndex].KeyDescription.Key = lstConfigSetting[iIndex].KeyDescription.Key;
              ReturnValue[iIndex].KeyDescription.OptionListDefined = lstConfigSetting[iIndex].KeyDescription.OptionListDefined;
              ReturnValue[iIndex].KeyDescription.OptionListExclusive = lstConfigSetting[iIndex].KeyDescription.OptionListExclusive;
              ReturnValue[iIndex].KeyDescription.Mandatory = lstConfigSetting[iIndex].KeyDescription.Mandatory;
              ReturnValue[iIndex].KeyDescription.OptionListId = lstConfigSetting[iIndex].KeyDescription.OptionListId;
              ReturnValue[iIndex].KeyDescription.ResourceId = lstConfigSetting[iIndex].KeyDescription.ResourceId;
              ReturnValue[iIndex].KeyDescription.Modifiable = lstConfigSetting[iIndex].KeyDescription.Modifiable;
              ReturnValue[iIndex].KeyDescription.FieldLabel = lstConfigSetting[iIndex].KeyDescription.FieldLabel;
              ReturnValue[iIndex].KeyDescription.FieldName = lstConfigSetting[iIndex].KeyDescription.FieldName;
              ReturnValue[iIndex].KeyDescription.Tag = lstConfigSetting[iIndex].KeyDescription.Tag;
              // Flag is copied with the numeric shape, like RecordId, so its bounds travel with
              // its value.
              ReturnValue[iIndex].Flag.Value = lstConfigSetting[iIndex].Flag.Value;
              ReturnValue[iIndex].Flag.MaximumValue = lstConfigSetting[iIndex].Flag.MaximumValue;
              ReturnValue[iIndex].Flag.MinimumValue = lstConfigSetting[iIndex].Flag.MinimumValue;
              ReturnValue[iIndex].Flag.Key = lstConfigSetting[iIndex].Flag.Key;
              ReturnValue[iIndex].Flag.OptionListDefined = lstConfigSetting[iIndex].Flag.OptionListDefined;
              ReturnValue[iIndex].Flag.OptionListExclusive = lstConfigSetting[iIndex].Flag.OptionListExclusive;
              ReturnValue[iIndex].Flag.Mandatory = lstConfigSetting[iIndex].Flag.Mandatory;
              ReturnValue[iIndex].Flag.OptionListId = lstConfigSetting[iIndex].Flag.OptionListId;
              ReturnValue[iIndex].Flag.ResourceId = lstConfigSetting[iIndex].Flag.ResourceId;
              ReturnValue[iIndex].Flag.Modifiable = lstConfigSetting[iIndex].Flag.Modifiable;
              ReturnValue[iIndex].Flag.FieldLabel = lstConfigSetting[iIndex].Flag.FieldLabel;
              ReturnValue[iIndex].Flag.FieldName = lstConfigSetting[iIndex].Flag.FieldName;
              ReturnValue[iIndex].Flag.Tag = lstConfigSetting[iIndex].Flag.Tag;
              // CreationDate has the date shape: NullPossible, separate TimeValue and DateValue,
              // the combined Value and a pattern, followed by the ten common properties.
              ReturnValue[iIndex].CreationDate.NullPossible = lstConfigSetting[iIndex].CreationDate.NullPossible;
              ReturnValue[iIndex].CreationDate.TimeValue = lstConfigSetting[iIndex].CreationDate.TimeValue;
              ReturnValue[iIndex].CreationDate.DateValue = lstConfigSetting[iIndex].CreationDate.DateValue;
              ReturnValue[iIndex].CreationDate.Value = lstConfigSetting[iIndex].CreationDate.Value;
              // The pattern comes from the static MxDateTime.MxDateTimePattern, not from the list
              // entry, so every returned date field carries the same pattern whatever the source
              // field held.
              ReturnValue[iIndex].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
              ReturnValue[iIndex].CreationDate.Key = lstConfigSetting[iIndex].CreationDate.Key;
              ReturnValue[iIndex].CreationDate.OptionListDefined = lstConfigSetting[iIndex].CreationDate.OptionListDefined;
              ReturnValue[iIndex].CreationDate.OptionListExclusive = lstConfigSetting[iIndex].CreationDate.OptionListExclusive;
              ReturnValue[iIndex].CreationDate.Mandatory = lstConfigSetting[iIndex].CreationDate.Mandatory;
              ReturnValue[iIndex].CreationDate.OptionListId = lstConfigSetting[iIndex].CreationDate.OptionListId;
              ReturnValue[iIndex].CreationDate.ResourceId = lstConfigSetting[iIndex].CreationDate.ResourceId;
              ReturnValue[iIndex].CreationDate.Modifiable = lstConfigSetting[iIndex].CreationDate.Modifiable;
              ReturnValue[iIndex].CreationDate.FieldLabel = lstConfigSetting[iIndex].CreationDate.FieldLabel;
              ReturnValue[iIndex].CreationDate.FieldName = lstConfigSetting[iIndex].CreationDate.FieldName;
              ReturnValue[iIndex].CreationDate.Tag = lstConfigSetting[iIndex].CreationDate.Tag;
              ReturnValue[iIndex].LastModifyDate.NullPossible = lstConfigSetting[iIndex].LastModifyDate.NullPossible;
              ReturnValue[iIndex].LastModifyDate.TimeValue = lstConfigSetting[iIndex].LastModifyDate.TimeValue;
              ReturnValue[iIndex].LastModifyDate.DateValue = lstConfigSetting[iIndex].LastModifyDate.DateValue;
              ReturnValue[iIndex].LastModifyDate.Value = lstConfigSetting[iIndex].LastModifyDate.Value;
              // LastModifyDate is filled the same way, again with the shared static pattern rather
              // than the entry's own.
              ReturnValue[iIndex].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
              ReturnValue[iIndex].LastModifyDate.Key = lstConfigSetting[iIndex].LastModifyDate.Key;
              ReturnValue[iIndex].LastModifyDate.OptionListDefined = lstConfigSetting[iIndex].LastModifyDate.OptionListDefined;
              ReturnValue[iIndex].LastModifyDate.OptionListExclusive = lstConfigSetting[iIndex].LastModifyDate.OptionListExclusive;
              ReturnValue[iIndex].LastModifyDate.Mandatory = lstConfigSetting[iIndex].LastModifyDate.Mandatory;
              ReturnValue[iIndex].LastModifyDate.OptionListId = lstConfigSetting[iIndex].LastModifyDate.OptionListId;
              ReturnValue[iIndex].LastModifyDate.ResourceId = lstConfigSetting[iIndex].LastModifyDate.ResourceId;
              ReturnValue[iIndex].LastModifyDate.Modifiable = lstConfigSetting[iIndex].LastModifyDate.Modifiable;
              ReturnValue[iIndex].LastModifyDate.FieldLabel = lstConfigSetting[iIndex].LastModifyDate.FieldLabel;
              ReturnValue[iIndex].LastModifyDate.FieldName = lstConfigSetting[iIndex].LastModifyDate.FieldName;
              ReturnValue[iIndex].LastModifyDate.Tag = lstConfigSetting[iIndex].LastModifyDate.Tag;
              // IntegerValue is numeric-shaped like RecordId and Flag, so it takes thirteen
              // properties.
              ReturnValue[iIndex].IntegerValue.Value = lstConfigSetting[iIndex].IntegerValue.Value;
              ReturnValue[iIndex].IntegerValue.MaximumValue = lstConfigSetting[iIndex].IntegerValue.MaximumValue;
              ReturnValue[iIndex].IntegerValue.MinimumValue = lstConfigSetting[iIndex].IntegerValue.MinimumValue;
              ReturnValue[iIndex].IntegerValue.Key = lstConfigSetting[iIndex].IntegerValue.Key;
              ReturnValue[iIndex].IntegerValue.OptionListDefined = lstConfigSetting[iIndex].IntegerValue.OptionListDefined;
              ReturnValue[iIndex].IntegerValue.OptionListExclusive = lstConfigSetting[iIndex].IntegerValue.OptionListExclusive;
              ReturnValue[iIndex].IntegerValue.Mandatory = lstConfigSetting[iIndex].IntegerValue.Mandatory;
              ReturnValue[iIndex].IntegerValue.OptionListId = lstConfigSetting[iIndex].IntegerValue.OptionListId;
              ReturnValue[iIndex].IntegerValue.ResourceId = lstConfigSetting[iIndex].IntegerValue.ResourceId;
              ReturnValue[iIndex].IntegerValue.Modifiable = lstConfigSetting[iIndex].IntegerValue.Modifiable;
              ReturnValue[iIndex].IntegerValue.FieldLabel = lstConfigSetting[iIndex].IntegerValue.FieldLabel;
              ReturnValue[iIndex].IntegerValue.FieldName = lstConfigSetting[iIndex].IntegerValue.FieldName;
              ReturnValue[iIndex].IntegerValue.Tag = lstConfigSetting[iIndex].IntegerValue.Tag;
              // StringValue is the last text-shaped field and takes the same fifteen properties.
              ReturnValue[iIndex].StringValue.MustBeUserOrGroupKey = lstConfigSetting[iIndex].StringValue.MustBeUserOrGroupKey;
              ReturnValue[iIndex].StringValue.MustBeUserKey = lstConfigSetting[iIndex].StringValue.MustBeUserKey;
              ReturnValue[iIndex].StringValue.MaximumCharacters = lstConfigSetting[iIndex].StringValue.MaximumCharacters;
              ReturnValue[iIndex].StringValue.MinimumCharacters = lstConfigSetting[iIndex].StringValue.MinimumCharacters;
              ReturnValue[iIndex].StringValue.Value = lstConfigSetting[iIndex].StringValue.Value;
              ReturnValue[iIndex].StringValue.Key = lstConfigSetting[iIndex].StringValue.Key;
              ReturnValue[iIndex].StringValue.OptionListDefined = lstConfigSetting[iIndex].StringValue.OptionListDefined;
              ReturnValue[iIndex].StringValue.OptionListExclusive = lstConfigSetting[iIndex].StringValue.OptionListExclusive;
              ReturnValue[iIndex].StringValue.Mandatory = lstConfigSetting[iIndex].StringValue.Mandatory;
              ReturnValue[iIndex].StringValue.OptionListId = lstConfigSetting[iIndex].StringValue.OptionListId;
              ReturnValue[iIndex].StringValue.ResourceId = lstConfigSetting[iIndex].StringValue.ResourceId;
              ReturnValue[iIndex].StringValue.Modifiable = lstConfigSetting[iIndex].StringValue.Modifiable;
              ReturnValue[iIndex].StringValue.FieldLabel = lstConfigSetting[iIndex].StringValue.FieldLabel;
              ReturnValue[iIndex].StringValue.FieldName = lstConfigSetting[iIndex].StringValue.FieldName;
              ReturnValue[iIndex].StringValue.Tag = lstConfigSetting[iIndex].StringValue.Tag;
              // The setting's own Key is copied last, separate from each field's Key. In all, each
              // setting takes 175 assignments: 3 numeric fields of 13, 7 text fields of 15 and 2
              // date fields of 15, plus this one.
              ReturnValue[iIndex].Key = lstConfigSetting[iIndex].Key ;
            }        
        }
        catch (MxException ex)
        {
            // Same handling as the group method: only MxException becomes a false result with
            // errMsg filled.
            bSuccess=false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail ;
            errMsg.Message = ex.ErrorMessage ;
        }
        return bSuccess;
    }

    /// <summary>
    /// Returns through ReturnValue the string that ReadDefaultStartupSearchCatalog gives for this
    /// login, with no conversion. ReturnValue is assigned only when that call returns, so on a
    /// false result it still holds the value the caller sent.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessReadDefaultStartupSearchCatalog(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null ;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster() ;
            AbEntryAccess shAbEntryAccess = abMaster.CreateAbEntryAccess(sLoginString) ;
            
            // Cleared here, as in every method of this class, before the access object is used.
            shAbEntryAccess.PopulateFieldLabels = false ;
            // The call's result is passed back as it is; a null or empty string from it still
            // counts as success.
            ReturnValue = shAbEntryAccess.ReadDefaultStartupSearchCatalog();
        }
        catch (MxException ex)
        {
            bSuccess=false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail ;
            errMsg.Message = ex.ErrorMessage ;
        }
        return bSuccess;
    }

    /// <summary>
    /// Calls SetDefaultStartupViewEmptyList for the login and reports only success or failure.
    /// There is no ReturnValue parameter, so the bool and errMsg are the whole response.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessSetDefaultStartupViewEmptyList(string sLoginString, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null ;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster() ;
            AbEntryAccess shAbEntryAccess = abMaster.CreateAbEntryAccess(sLoginString) ;
            
            shAbEntryAccess.PopulateFieldLabels = false ;
            // The call takes no arguments, so the login string bound into the access object is the
            // only input that shapes it.
            shAbEntryAccess.SetDefaultStartupViewEmptyList();
        }
        catch (MxException ex)
        {
            bSuccess=false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail ;
            errMsg.Message = ex.ErrorMessage ;
        }
        // True only says that no MxException was thrown; the method reads nothing back to confirm
        // the change.
        return bSuccess;
    }

    /// <summary>
    /// Passes a parent key, a partner key, a replace flag and a description to AddPartnerLink for
    /// the login, and reports the outcome through the bool and errMsg. None of the four arguments
    /// is checked here, so empty or null keys, or a key naming no entry, are dealt with only by
    /// AddPartnerLink.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessAddPartnerLink(string sLoginString, string pParentKey, string sPartnerKey, bool bReplace, string sDescription, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null ;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster() ;
            AbEntryAccess shAbEntryAccess = abMaster.CreateAbEntryAccess(sLoginString) ;
            
            shAbEntryAccess.PopulateFieldLabels = false ;
            // The arguments are passed on in the order they arrive; what bReplace does when a link
            // already exists is decided by AddPartnerLink, not here.
            shAbEntryAccess.AddPartnerLink(pParentKey, sPartnerKey, bReplace, sDescription);
        }
        catch (MxException ex)
        {
            bSuccess=false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail ;
            errMsg.Message = ex.ErrorMessage ;
        }
        // A false result with errMsg set is the only failure signal; the caller cannot tell from
        // this method whether a link was added or replaced.
        return bSuccess;
    }

}
