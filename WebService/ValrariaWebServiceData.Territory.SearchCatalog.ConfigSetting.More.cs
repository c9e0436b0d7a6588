/*
 * Exposes web methods that each turn a login string into an access object for one kind of record
 * and make a single call on it. Every method follows the same path: get the AddressBookMaster,
 * create the access object for sLoginString, set PopulateFieldLabels to false, make the call, and
 * report success through the bool result. An MxException is caught and turned into false plus an
 * ErrorMessage holding the exception's detail and message; any other exception is not caught here.
 * Data that a call produces goes back through ref parameters, since the bool return only signals
 * success. TerritoryAccessInsert also maps a Territory field by field into a new data object,
 * inserts it, and copies the stored state back into the caller's object.
 */
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Inserts a new territory built from pTerritory and, on success, rewrites pTerritory with the
    /// values and field metadata of the inserted object, including its Key. On an MxException it
    /// returns false with errMsg set and leaves pTerritory as it came in, because all copy-back
    /// lines come after the Insert call.
    /// </summary>
    [WebMethod()]
    public bool TerritoryAccessInsert(string sLoginString, ref Territory pTerritory, out ErrorMessage errMsg)
    {
        // returnValue stays true unless the catch block runs. errMsg is an out parameter and must
        // be assigned before any return, so it starts as null and is only filled on failure.
        bool returnValue = true;
        errMsg = null;

        // The try covers the factory calls and the field mapping as well as Insert, so an
        // MxException from any of them is reported the same way.
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The access object is bound to sLoginString, so the login the insert runs under comes
            // from the caller, not from this service.
            TerritoryAccess dataAccess = addressBookMaster.CreateTerritoryAccess(sLoginString);
            dataAccess.PopulateFieldLabels = false;
            // The data object starts from its own defaults. The Modifiable checks below read those
            // defaults, not anything sent by the caller.
            Valraria.Data.Territory dataObject = new Valraria.Data.Territory();

            // Input is copied only into fields the new object marks Modifiable, so a caller cannot
            // set a non-modifiable field this way. Value is copied only when it is non-null and
            // non-empty: for example, Name.Value "" keeps the data object's default, while "North"
            // replaces it. Tag is copied whenever the field is modifiable, so a null Tag from the
            // caller overwrites the default.
            if (dataObject.Name.Modifiable == true)
            {
                if (pTerritory.Name.Value != null && pTerritory.Name.Value != "") dataObject.Name.Value = pTerritory.Name.Value;
                dataObject.Name.Tag = pTerritory.Name.Tag;
            }
            if (dataObject.AccountManager.Modifiable == true)
            {
                if (pTerritory.AccountManager.Value != null && pTerritory.AccountManager.Value != "") dataObject.AccountManager.Value = pTerritory.AccountManager.Value;
                dataObject.AccountManager.Tag = pTerritory.AccountManager.Tag;
            }
            if (dataObject.AlternateSortValue.Modifiable == true)
            {
                if (pTerritory.AlternateSortValue.Value != null && pTerritory.AlternateSortValue.Value != "") dataObject.AlternateSortValue.Value = pTerritory.AlternateSortValue.Value;
                dataObject.AlternateSortValue.Tag = pTerritory.AlternateSortValue.Tag;
            }
            if (dataObject.Creator.Modifiable == true)
            {
                if (pTerritory.Creator.Value != null && pTerritory.Creator.Value != "") dataObject.Creator.Value = pTerritory.Creator.Value;
                dataObject.Creator.Tag = pTerritory.Creator.Tag;
            }
            // Date fields carry three strings, and each is copied only when non-empty, in the
            // order TimeValue, DateValue, then Value. A caller may send only the date part, and
            // the other two keep their defaults.
            if (dataObject.CreationDate.Modifiable == true)
            {
                if (pTerritory.CreationDate.TimeValue != null && pTerritory.CreationDate.TimeValue != "") dataObject.CreationDate.TimeValue = pTerritory.CreationDate.TimeValue;
                if (pTerritory.CreationDate.DateValue != null && pTerritory.CreationDate.DateValue != "") dataObject.CreationDate.DateValue = pTerritory.CreationDate.DateValue;
                if (pTerritory.CreationDate.Value != null && pTerritory.CreationDate.Value != "") dataObject.CreationDate.Value = pTerritory.CreationDate.Value;
                dataObject.CreationDate.Tag = pTerritory.CreationDate.Tag;
            }
            if (dataObject.ModifiedBy.Modifiable == true)
            {
                if (pTerritory.ModifiedBy.Value != null && pTerritory.ModifiedBy.Value != "") dataObject.ModifiedBy.Value = pTerritory.ModifiedBy.Value;
                dataObject.ModifiedBy.Tag = pTerritory.ModifiedBy.Tag;
            }
            if (dataObject.LastModifyDate.Modifiable == true)
            {
                if (pTerritory.LastModifyDate.TimeValue != null && pTerritory.LastModifyDate.TimeValue != "") dataObject.LastModifyDate.TimeValue = pTerritory.LastModifyDate.TimeValue;
                if (pTerritory.LastModifyDate.DateValue != null && pTerritory.LastModifyDate.DateValue != "") dataObject.LastModifyDate.DateValue = pTerritory.LastModifyDate.DateValue;
                if (pTerritory.LastModifyDate.Value != null && pTerritory.LastModifyDate.Value != "") dataObject.LastModifyDate.Value = pTerritory.LastModifyDate.Value;
                dataObject.LastModifyDate.Tag = pTerritory.LastModifyDate.Tag;
            }
            if (dataObject.LastApplyDate.Modifiable == true)
            {
                if (pTerritory.LastApplyDate.TimeValue != null && pTerritory.LastApplyDate.TimeValue != "") dataObject.LastApplyDate.TimeValue = pTerritory.LastApplyDate.TimeValue;
                if (pTerritory.LastApplyDate.DateValue != null && pTerritory.LastApplyDate.DateValue != "") dataObject.LastApplyDate.DateValue = pTerritory.LastApplyDate.DateValue;
                if (pTerritory.LastApplyDate.Value != null && pTerritory.LastApplyDate.Value != "") dataObject.LastApplyDate.Value = pTerritory.LastApplyDate.Value;
                dataObject.LastApplyDate.Tag = pTerritory.LastApplyDate.Tag;
            }
            // Unlike the other fields, CatchAll.Value is copied without the empty check, so a null
            // or empty value from the caller replaces the default.
            if (dataObject.CatchAll.Modifiable == true)
            {
                dataObject.CatchAll.Value = pTerritory.CatchAll.Value;
                dataObject.CatchAll.Tag = pTerritory.CatchAll.Tag;
            }
            
            // If Insert throws an MxException, control jumps straight to the catch and none of the
            // copy-back below runs.
            dataAccess.Insert(dataObject);

            // Copy-back covers every field, whether or not it was Modifiable. The caller therefore
            // sees what the data object holds after Insert, including values it did not send and
            // field rules such as character limits, mandatory flags and option list settings.
            pTerritory.Name.Modifiable = dataObject.Name.Modifiable;
			pTerritory.Name.MustBeUserOrGroupKey = dataObject.Name.MustBeUserOrGroupKey;
			pTerritory.Name.MustBeUserKey = dataObject.Name.MustBeUserKey;
			pTerritory.Name.MaximumCharacters = dataObject.Name.MaximumCharacters;
            pTerritory.Name.MinimumCharacters = dataObject.Name.MinimumCharacters;
            pTerritory.Name.Value = dataObject.Name.Value;
            pTerritory.Name.Key = dataObject.Name.Key;
            pTerritory.Name.OptionListDefined = dataObject.Name.OptionListDefined;
            pTerritory.Name.OptionListExclusive = dataObject.Name.OptionListExclusive;
            pTerritory.Name.Mandatory = dataObject.Name.Mandatory;
            pTerritory.Name.OptionListId = dataObject.Name.OptionListId;
            pTerritory.Name.ResourceId = dataObject.Name.ResourceId;
            pTerritory.Name.FieldLabel = dataObject.Name.FieldLabel;
            pTerritory.Name.FieldName = dataObject.Name.FieldName;
            pTerritory.Name.Tag = dataObject.Name.Tag;
            // AccountManager, AlternateSortValue, Creator and ModifiedBy repeat the same fifteen
            // assignments as Name, so a property added to one string field has to be added to each
            // of these blocks.
            pTerritory.AccountManager.Modifiable = dataObject.AccountManager.Modifiable;
			pTerritory.AccountManager.MustBeUserOrGroupKey = dataObject.AccountManager.MustBeUserOrGroupKey;
			pTerritory.AccountManager.MustBeUserKey = dataObject.AccountManager.MustBeUserKey;
			pTerritory.AccountManager.MaximumCharacters = dataObject.AccountManager.MaximumCharacters;
            pTerritory.AccountManager.MinimumCharacters = dataObject.AccountManager.MinimumCharacters;
            pTerritory.AccountManager.Value = dataObject.AccountManager.Value;
            pTerritory.AccountManager.Key = dataObject.AccountManager.Key;
            pTerritory.AccountManager.OptionListDefined = dataObject.AccountManager.OptionListDefined;
            pTerritory.AccountManager.OptionListExclusive = dataObject.AccountManager.OptionListExclusive;
            pTerritory.AccountManager.Mandatory = dataObject.AccountManager.Mandatory;
            pTerritory.AccountManager.OptionListId = dataObject.AccountManager.OptionListId;
            pTerritory.AccountManager.ResourceId = dataObject.AccountManager.ResourceId;
            pTerritory.AccountManager.FieldLabel = dataObject.AccountManager.FieldLabel;
            pTerritory.AccountManager.FieldName = dataObject.AccountManager.FieldName;
            pTerritory.AccountManager.Tag = dataObject.AccountManager.Tag;
            pTerritory.AlternateSortValue.Modifiable = dataObject.AlternateSortValue.Modifiable;
			pTerritory.AlternateSortValue.MustBeUserOrGroupKey = dataObject.AlternateSortValue.MustBeUserOrGroupKey;
			pTerritory.AlternateSortValue.MustBeUserKey = dataObject.AlternateSortValue.MustBeUserKey;
			pTerritory.AlternateSortValue.MaximumCharacters = dataObject.AlternateSortValue.MaximumCharacters;
            pTerritory.AlternateSortValue.MinimumCharacters = dataObject.AlternateSortValue.MinimumCharacters;
            pTerritory.AlternateSortValue.Value = dataObject.AlternateSortValue.Value;
            pTerritory.AlternateSortValue.Key = dataObject.AlternateSortValue.Key;
            pTerritory.AlternateSortValue.OptionListDefined = dataObject.AlternateSortValue.OptionListDefined;
            pTerritory.AlternateSortValue.OptionListExclusive = dataObject.AlternateSortValue.OptionListExclusive;
            pTerritory.AlternateSortValue.Mandatory = dataObject.AlternateSortValue.Mandatory;
            pTerritory.AlternateSortValue.OptionListId = dataObject.AlternateSortValue.OptionListId;
            pTerritory.AlternateSortValue.ResourceId = dataObject.AlternateSortValue.ResourceId;
            pTerritory.AlternateSortValue.FieldLabel = dataObject.AlternateSortValue.FieldLabel;
            pTerritory.AlternateSortValue.FieldName = dataObject.AlternateSortValue.FieldName;
            pTerritory.AlternateSortValue.Tag = dataObject.AlternateSortValue.Tag;
            pTerritory.Creator.Modifiable = dataObject.Creator.Modifiable;
			pTerritory.Creator.MustBeUserOrGroupKey = dataObject.Creator.MustBeUserOrGroupKey;
			pTerritory.Creator.MustBeUserKey = dataObject.Creator.MustBeUserKey;
			pTerritory.Creator.MaximumCharacters = dataObject.Creator.MaximumCharacters;
            pTerritory.Creator.MinimumCharacters = dataObject.Creator.MinimumCharacters;
            pTerritory.Creator.Value = dataObject.Creator.Value;
            pTerritory.Creator.Key = dataObject.Creator.Key;
            pTerritory.Creator.OptionListDefined = dataObject.Creator.OptionListDefined;
            pTerritory.Creator.OptionListExclusive = dataObject.Creator.OptionListExclusive;
            pTerritory.Creator.Mandatory = dataObject.Creator.Mandatory;
            pTerritory.Creator.OptionListId = dataObject.Creator.OptionListId;
            pTerritory.Creator.ResourceId = dataObject.Creator.ResourceId;
            pTerritory.Creator.FieldLabel = dataObject.Creator.FieldLabel;
            pTerritory.Creator.FieldName = dataObject.Creator.FieldName;
            pTerritory.Creator.Tag = dataObject.Creator.Tag;
            // Date fields copy NullPossible instead of the character limits and user-key flags.
            // They take MxDateTimePattern from the shared Valraria.Data.MxDateTime setting rather
            // than from the field, so all three dates report the same pattern.
            pTerritory.CreationDate.NullPossible = dataObject.CreationDate.NullPossible;
			pTerritory.CreationDate.TimeValue = dataObject.CreationDate.TimeValue;
            pTerritory.CreationDate.DateValue = dataObject.CreationDate.DateValue;
            pTerritory.CreationDate.Value = dataObject.CreationDate.Value;
            pTerritory.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTerritory.CreationDate.Key = dataObject.CreationDate.Key;
            pTerritory.CreationDate.OptionListDefined = dataObject.CreationDate.OptionListDefined;
            pTerritory.CreationDate.OptionListExclusive = dataObject.CreationDate.OptionListExclusive;
            pTerritory.CreationDate.Mandatory = dataObject.CreationDate.Mandatory;
            pTerritory.CreationDate.OptionListId = dataObject.CreationDate.OptionListId;
            pTerritory.CreationDate.ResourceId = dataObject.CreationDate.ResourceId;
            pTerritory.CreationDate.Modifiable = dataObject.CreationDate.Modifiable;
            pTerritory.CreationDate.FieldLabel = dataObject.CreationDate.FieldLabel;
            pTerritory.CreationDate.FieldName = dataObject.CreationDate.FieldName;
            pTerritory.CreationDate.Tag = dataObject.CreationDate.Tag;
            pTerritory.ModifiedBy.Modifiable = dataObject.ModifiedBy.Modifiable;
			pTerritory.ModifiedBy.MustBeUserOrGroupKey = dataObject.ModifiedBy.MustBeUserOrGroupKey;
			pTerritory.ModifiedBy.MustBeUserKey = dataObject.ModifiedBy.MustBeUserKey;
			pTerritory.ModifiedBy.MaximumCharacters = dataObject.ModifiedBy.MaximumCharacters;
            pTerritory.ModifiedBy.MinimumCharacters = dataObject.ModifiedBy.MinimumCharacters;
            pTerritory.ModifiedBy.Value = dataObject.ModifiedBy.Value;
            pTerritory.ModifiedBy.Key = dataObject.ModifiedBy.Key;
            pTerritory.ModifiedBy.OptionListDefined = dataObject.ModifiedBy.OptionListDefined;
            pTerritory.ModifiedBy.OptionListExclusive = dataObject.ModifiedBy.OptionListExclusive;
            pTerritory.ModifiedBy.Mandatory = dataObject.ModifiedBy.Mandatory;
            pTerritory.ModifiedBy.OptionListId = dataObject.ModifiedBy.OptionListId;
            pTerritory.ModifiedBy.ResourceId = dataObject.ModifiedBy.ResourceId;
            pTerritory.ModifiedBy.FieldLabel = dataObject.ModifiedBy.FieldLabel;
            pTerritory.ModifiedBy.FieldName = dataObject.ModifiedBy.FieldName;
            pTerritory.ModifiedBy.Tag = dataObject.ModifiedBy.Tag;
            pTerritory.LastModifyDate.NullPossible = dataObject.LastModifyDate.NullPossible;
			pTerritory.LastModifyDate.TimeValue = dataObject.LastModifyDate.TimeValue;
            pTerritory.LastModifyDate.DateValue = dataObject.LastModifyDate.DateValue;
            pTerritory.LastModifyDate.Value = dataObject.LastModifyDate.Value;
            pTerritory.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTerritory.LastModifyDate.Key = dataObject.LastModifyDate.Key;
            pTerritory.LastModifyDate.OptionListDefined = dataObject.LastModifyDate.OptionListDefined;
            pTerritory.LastModifyDate.OptionListExclusive = dataObject.LastModifyDate.OptionListExclusive;
            pTerritory.LastModifyDate.Mandatory = dataObject.LastModifyDate.Mandatory;
            pTerritory.LastModifyDate.OptionListId = dataObject.LastModifyDate.OptionListId;
            pTerritory.LastModifyDate.ResourceId = dataObject.LastModifyDate.ResourceId;
            pTerritory.LastModifyDate.Modifiable = dataObject.LastModifyDate.Modifiable;
            pTerritory.LastModifyDate.FieldLabel = dataObject.LastModifyDate.FieldLabel;
            pTerritory.LastModifyDate.FieldName = dataObject.LastModifyDate.FieldName;
            pTerritory.LastModifyDate.Tag = dataObject.LastModifyDate.Tag;
            pTerritory.LastApplyDate.NullPossible = dataObject.LastApplyDate.NullPossible;
			pTerritory.LastApplyDate.TimeValue = dataObject.LastApplyDate.TimeValue;
            pTerritory.LastApplyDate.DateValue = dataObject.LastApplyDate.DateValue;
            pTerritory.LastApplyDate.Value = dataObject.LastApplyDate.Value;
            pTerritory.LastApplyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTerritory.LastApplyDate.Key = dataObject.LastApplyDate.Key;
            pTerritory.LastApplyDate.OptionListDefined = dataObject.LastApplyDate.OptionListDefined;
            pTerritory.LastApplyDate.OptionListExclusive = dataObject.LastApplyDate.OptionListExclusive;
            pTerritory.LastApplyDate.Mandatory = dataObject.LastApplyDate.Mandatory;
            pTerritory.LastApplyDate.OptionListId = dataObject.LastApplyDate.OptionListId;
            pTerritory.LastApplyDate.ResourceId = dataObject.LastApplyDate.ResourceId;
            pTerritory.LastApplyDate.Modifiable = dataObject.LastApplyDate.Modifiable;
            pTerritory.LastApplyDate.FieldLabel = dataObject.LastApplyDate.FieldLabel;
            pTerritory.LastApplyDate.FieldName = dataObject.LastApplyDate.FieldName;
            pTerritory.LastApplyDate.Tag = dataObject.LastApplyDate.Tag;
            // CatchAll copies back its value and common metadata, but this mapping gives it no
            // character limits, user-key flags or NullPossible.
            pTerritory.CatchAll.Value = dataObject.CatchAll.Value;
            pTerritory.CatchAll.Key = dataObject.CatchAll.Key;
            pTerritory.CatchAll.OptionListDefined = dataObject.CatchAll.OptionListDefined;
            pTerritory.CatchAll.OptionListExclusive = dataObject.CatchAll.OptionListExclusive;
            pTerritory.CatchAll.Mandatory = dataObject.CatchAll.Mandatory;
            pTerritory.CatchAll.OptionListId = dataObject.CatchAll.OptionListId;
            pTerritory.CatchAll.ResourceId = dataObject.CatchAll.ResourceId;
            pTerritory.CatchAll.Modifiable = dataObject.CatchAll.Modifiable;
            pTerritory.CatchAll.FieldLabel = dataObject.CatchAll.FieldLabel;
            pTerritory.CatchAll.FieldName = dataObject.CatchAll.FieldName;
            pTerritory.CatchAll.Tag = dataObject.CatchAll.Tag;
            // The territory's own Key is copied after its fields, giving the caller the key held
            // by the inserted object.
            pTerritory.Key = dataObject.Key;
        }
        catch (MxException ex)
        {
            // Only MxException becomes an error result, and its ErrorDetail and ErrorMessage are
            // passed through unchanged.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // true means Insert and the copy-back both finished; false means errMsg is set and
        // pTerritory was not rewritten.
        return returnValue;
    }


    /// <summary>
    /// Sets the description of the search catalog identified by sSearchCatalogKey. Both strings go
    /// to the access object unchanged, and an MxException inside it is reported as false with
    /// errMsg rather than being rethrown.
    /// </summary>
    [WebMethod()]
    public bool SearchCatalogAccessSetDescription(string sLoginString, string sSearchCatalogKey, string sDescription, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            SearchCatalogAccess dataAccess = addressBookMaster.CreateSearchCatalogAccess(sLoginString);
            // Field labels are switched off here, as in every method of this class, before the
            // call is made.
            dataAccess.PopulateFieldLabels = false;
            
            dataAccess.SetDescription(sSearchCatalogKey, sDescription);
        }
        catch (MxException ex)
        {
            // As in every method here, errMsg is built only in the catch, so on success the client
            // receives a null errMsg.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return returnValue;
    }


    /// <summary>
    /// Sets the start-up option for the user named by sUserKey, which is passed separately from the
    /// login in sLoginString. bOption is forwarded as received.
    /// </summary>
    [WebMethod()]
    public bool ConfigSettingAccessSetMyWorkDayForceStartup(string sLoginString, string sUserKey, bool bOption, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ConfigSettingAccess dataAccess = addressBookMaster.CreateConfigSettingAccess(sLoginString);
            dataAccess.PopulateFieldLabels = false;
            
            // The call returns nothing, so success is known only from the bool result.
            dataAccess.SetMyWorkDayForceStartup(sUserKey, bOption);
        }
        catch (MxException ex)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return returnValue;
    }


    /// <summary>
    /// Asks whether a customer notification template is defined for case creation. The answer is
    /// written to the ref parameter ReturnValue, which is distinct from the local returnValue that
    /// reports success.
    /// </summary>
    [WebMethod()]
    public bool CSCaseAccessIsCustomerNotificationTemplateDefinedForCSCaseCreate(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CSCaseAccess dataAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
            dataAccess.PopulateFieldLabels = false;
                                    
            // On an MxException this assignment does not happen, so ReturnValue keeps whatever the
            // caller sent. Callers should check the bool result before reading it.
            ReturnValue = dataAccess.IsCustomerNotificationTemplateDefinedForCSCaseCreate();
        }
        catch (MxException ex)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return returnValue;
    }


    /// <summary>
    /// Reads five counters from the territory access object into the caller's ref integers.
    /// </summary>
    [WebMethod()]
    public bool TerritoryAccessReadAlignStats(string sLoginString, ref int retrieved, ref int aligned, ref int unassigned, ref int skipped, ref int failed, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            // A new access object is created for each request from the login string.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            TerritoryAccess dataAccess = addressBookMaster.CreateTerritoryAccess(sLoginString);
            dataAccess.PopulateFieldLabels = false;
            
            // The counters are passed by ref, so any value the call assigns before an MxException
            // is thrown stays in them. After a false result they may hold a mix of new values and
            // the ones the caller sent.
            dataAccess.ReadAlignStats(ref retrieved, ref aligned, ref unassigned, ref skipped, ref failed);
        }
        catch (MxException ex)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return returnValue;
    }


    /// <summary>
    /// Creates an appointment from plain parameters in one call and returns, through ReturnValue,
    /// the string that QuickInsert gives back.
    /// </summary>
    [WebMethod()]
    public bool AppointmentAccessQuickInsert(string sLoginString, string dateTime, int durationMinutes, string subject, ArrayList userKeyList, ArrayList abEntryKeyList, string locationKeyOrString, ArrayList resourceKeyList, ArrayList productKeyList, ArrayList categoryKeyList, string description, bool isPrivate, bool isCompleted, string priority, int icon, int alarmLeadMinutes, int notificationLeadMinutes, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            AppointmentAccess dataAccess = addressBookMaster.CreateAppointmentAccess(sLoginString);
            dataAccess.PopulateFieldLabels = false;
                                    
            // The ArrayList arguments and all scalar values are forwarded in the same order with
            // no checks here, so null lists, zero durations or negative lead minutes reach
            // QuickInsert as sent. If QuickInsert throws, ReturnValue keeps the caller's value.
            ReturnValue = dataAccess.QuickInsert(dateTime, durationMinutes, subject, userKeyList, abEntryKeyList, locationKeyOrString, resourceKeyList, productKeyList, categoryKeyList, description, isPrivate, isCompleted, priority, icon, alarmLeadMinutes, notificationLeadMinutes);
        }
        catch (MxException ex)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return returnValue;
    }


    /// <summary>
    /// Forwards listOfKeys to the AbEntry access object, which saves it through
    /// SaveDefaultStartupViewListFromThisSession.
    /// </summary>
    [WebMethod()]
    public bool AbEntryAccessSaveDefaultStartupViewListFromThisSession(string sLoginString, ArrayList listOfKeys, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            AbEntryAccess dataAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
            dataAccess.PopulateFieldLabels = false;
            
            // The list is passed as received, with no check here for null or empty.
            dataAccess.SaveDefaultStartupViewListFromThisSession(listOfKeys);
        }
        catch (MxException ex)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return returnValue;
    }


    /// <summary>
    /// Same as the creation check above, but for case assignment. The answer comes back through
    /// ReturnValue and is set only when no MxException occurs.
    /// </summary>
    [WebMethod()]
    public bool CSCaseAccessIsCustomerNotificationTemplateDefinedForCSCaseAssign(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CSCaseAccess dataAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
            dataAccess.PopulateFieldLabels = false;
                                    
            // The two template checks differ only in this call, so a change to the error handling
            // has to be made in both.
            ReturnValue = dataAccess.IsCustomerNotificationTemplateDefinedForCSCaseAssign();
        }
        catch (MxException ex)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return returnValue;
    }


    /// <summary>
    /// Deletes the link between the record identified by pParentKey and the competitor identified
    /// by sCompetitorKey. Both keys are forwarded unchanged.
    /// </summary>
    [WebMethod()]
    public bool OpportunityAccessDeleteCompetitorLink(string sLoginString, string pParentKey, string sCompetitorKey, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            OpportunityAccess dataAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
            dataAccess.PopulateFieldLabels = false;
            
            // The method returns true whenever this call completes without an MxException, because
            // failure is signalled only through that path.
            dataAccess.DeleteCompetitorLink(pParentKey, sCompetitorKey);
        }
        catch (MxException ex)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return returnValue;
    }
}
