/*
 * Exposes back-end operations as SOAP web methods on a partial web service class, each wrapping
 * one call into the Valraria.Data layer. Every method except the search-string builder follows the
 * same steps: get the AddressBookMaster from GetAddressBookMaster, ask it for an access object for
 * the caller's login string, switch off field-label population on that object, then make a single
 * call. Results go back through ref parameters. List and rights results are copied member by
 * member into this service's own types of the same names. The bool result reports success: an
 * MxException becomes false plus an ErrorMessage holding its detail and message, and any other
 * exception is not caught here.
 */
using Valraria.Data;
using System.Web;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Sets the case status modifiable flag for the session named by sLoginString; there is no
    /// payload, so the bool result and errMsg are the only outputs.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessSetCSCaseStatusModifiable(string sLoginString, bool bStatusModifiable, out ErrorMessage errMsg)
    {
        // Starts as true and is cleared only in the MxException handler, so any call that returns
        // normally reports success.
        bool success = true;
        // errMsg is an out parameter and must be assigned on every path; null here tells the
        // caller there is no error to read.
        errMsg = null;

        try
        {
            // The access object is requested on every call from the login string, so each
            // operation runs for the session that string identifies.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CSCaseAccess  csCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);

            // Label population is switched off before the operation runs, because a setting made
            // after the call could not affect it.
            csCaseAccess.PopulateFieldLabels = false;

            // bStatusModifiable goes through unchanged; both true and false reach the back end.
            csCaseAccess.SetCSCaseStatusModifiable(bStatusModifiable);
        }
        catch (MxException ex)
        {
            // Only MxException is caught here: the flag goes false and a new ErrorMessage gets the
            // exception's ErrorDetail and ErrorMessage, so the caller reads both texts instead of
            // receiving a SOAP fault.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Looks up the description for one Udf setup key and hands it back through the ref string
    /// ReturnValue.
    /// </summary>
    [WebMethod]
    public bool UdfAccessGetUdfSetupDescription(string sLoginString, string udfSetupKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // The bool local returnValue and the ref parameter ReturnValue differ only in case, and C#
        // treats them as separate names: the first is the method's result and the second carries
        // the description.
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);

            udfAccess.PopulateFieldLabels = false;

            // ReturnValue is written only after GetUdfSetupDescription returns, so if that call
            // throws MxException the caller gets back the string it sent, unchanged.
            ReturnValue = udfAccess.GetUdfSetupDescription(udfSetupKey);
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
    /// Reads currencies matching sSearchString, up to iMaxRecords, and copies each one field by
    /// field into a new service-side Currency so the list can be returned through the web method.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref Currency[] ReturnValue, out ErrorMessage errMsg)
    {
        bool Result = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CurrencyAccess  currencyAccess = addressBookMaster.CreateCurrencyAccess(sLoginString);

            currencyAccess.PopulateFieldLabels = false;

            // Both search arguments go to ReadList as given; this method applies no rule of its
            // own to an empty search string or to a zero or negative record limit.
            CurrencyList list = currencyAccess.ReadList(sSearchString, iMaxRecords);

            // The array is sized from list.Count, so an empty list gives a zero-length array
            // rather than null, and indexes match one to one: with three currencies found,
            // list[0..2] end up in ReturnValue[0..2] in the same order.
            ReturnValue = new Currency[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                // The copies below write into ShortName, Name and the other members of the new
                // Currency without creating them, so the Currency constructor has to create those
                // member objects first.
                ReturnValue[i] = new Currency();
                              // Each text field here (ShortName, Name, Prefix, Creator,
                              // ModifiedBy, Requestor) copies the same fifteen members: the two
                              // user or group key rules, the minimum and maximum character counts,
                              // Value and Key, the option list settings, Mandatory, ResourceId,
                              // Modifiable, and the label, name and tag.
                              ReturnValue[i].ShortName.MustBeUserOrGroupKey = list[i].ShortName.MustBeUserOrGroupKey;
                ReturnValue[i].ShortName.MustBeUserKey = list[i].ShortName.MustBeUserKey;
                ReturnValue[i].ShortName.MaximumCharacters = list[i].ShortName.MaximumCharacters;
                ReturnValue[i].ShortName.MinimumCharacters = list[i].ShortName.MinimumCharacters;
                ReturnValue[i].ShortName.Value = list[i].ShortName.Value;
                ReturnValue[i].ShortName.Key = list[i].ShortName.Key;
                ReturnValue[i].ShortName.OptionListDefined = list[i].ShortName.OptionListDefined;
                ReturnValue[i].ShortName.OptionListExclusive = list[i].ShortName.OptionListExclusive;
                ReturnValue[i].ShortName.Mandatory = list[i].ShortName.Mandatory;
                ReturnValue[i].ShortName.OptionListId = list[i].ShortName.OptionListId;
                ReturnValue[i].ShortName.ResourceId = list[i].ShortName.ResourceId;
                ReturnValue[i].ShortName.Modifiable = list[i].ShortName.Modifiable;
                // FieldLabel is copied like the rest even though label population was switched off
                // above, so it holds whatever the access object left there.
                ReturnValue[i].ShortName.FieldLabel = list[i].ShortName.FieldLabel;
                ReturnValue[i].ShortName.FieldName = list[i].ShortName.FieldName;
                ReturnValue[i].ShortName.Tag = list[i].ShortName.Tag;
                                ReturnValue[i].Name.MustBeUserOrGroupKey = list[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = list[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = list[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = list[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = list[i].Name.Value;
                ReturnValue[i].Name.Key = list[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = list[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = list[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = list[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = list[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = list[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = list[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = list[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = list[i].Name.FieldName;
                ReturnValue[i].Name.Tag = list[i].Name.Tag;
                                ReturnValue[i].Prefix.MustBeUserOrGroupKey = list[i].Prefix.MustBeUserOrGroupKey;
                ReturnValue[i].Prefix.MustBeUserKey = list[i].Prefix.MustBeUserKey;
                ReturnValue[i].Prefix.MaximumCharacters = list[i].Prefix.MaximumCharacters;
                ReturnValue[i].Prefix.MinimumCharacters = list[i].Prefix.MinimumCharacters;
                ReturnValue[i].Prefix.Value = list[i].Prefix.Value;
                ReturnValue[i].Prefix.Key = list[i].Prefix.Key;
                ReturnValue[i].Prefix.OptionListDefined = list[i].Prefix.OptionListDefined;
                ReturnValue[i].Prefix.OptionListExclusive = list[i].Prefix.OptionListExclusive;
                ReturnValue[i].Prefix.Mandatory = list[i].Prefix.Mandatory;
                ReturnValue[i].Prefix.OptionListId = list[i].Prefix.OptionListId;
                ReturnValue[i].Prefix.ResourceId = list[i].Prefix.ResourceId;
                ReturnValue[i].Prefix.Modifiable = list[i].Prefix.Modifiable;
                ReturnValue[i].Prefix.FieldLabel = list[i].Prefix.FieldLabel;
                ReturnValue[i].Prefix.FieldName = list[i].Prefix.FieldName;
                ReturnValue[i].Prefix.Tag = list[i].Prefix.Tag;
                                // The three date fields (CreationDate, LastModifyDate,
                                // CurrentRateEffectiveDate) have no character limits; they copy
                                // NullPossible, TimeValue, DateValue and Value instead, plus the
                                // same key, option list, flag and label members as the text
                                // fields.
                                ReturnValue[i].CreationDate.NullPossible = list[i].CreationDate.NullPossible;
                ReturnValue[i].CreationDate.TimeValue = list[i].CreationDate.TimeValue;
                ReturnValue[i].CreationDate.DateValue = list[i].CreationDate.DateValue;
                ReturnValue[i].CreationDate.Value = list[i].CreationDate.Value;
                // The pattern is not read from list[i]: every date field gets the single static
                // pattern from Valraria.Data.MxDateTime, so all returned dates carry the same
                // format description.
                ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].CreationDate.Key = list[i].CreationDate.Key;
                ReturnValue[i].CreationDate.OptionListDefined = list[i].CreationDate.OptionListDefined;
                ReturnValue[i].CreationDate.OptionListExclusive = list[i].CreationDate.OptionListExclusive;
                ReturnValue[i].CreationDate.Mandatory = list[i].CreationDate.Mandatory;
                ReturnValue[i].CreationDate.OptionListId = list[i].CreationDate.OptionListId;
                ReturnValue[i].CreationDate.ResourceId = list[i].CreationDate.ResourceId;
                ReturnValue[i].CreationDate.Modifiable = list[i].CreationDate.Modifiable;
                ReturnValue[i].CreationDate.FieldLabel = list[i].CreationDate.FieldLabel;
                ReturnValue[i].CreationDate.FieldName = list[i].CreationDate.FieldName;
                ReturnValue[i].CreationDate.Tag = list[i].CreationDate.Tag;
                                ReturnValue[i].LastModifyDate.NullPossible = list[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = list[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = list[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = list[i].LastModifyDate.Value;
                // Same static pattern as CreationDate, not a value taken from the source field.
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = list[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = list[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = list[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = list[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = list[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = list[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = list[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = list[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = list[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = list[i].LastModifyDate.Tag;
                                ReturnValue[i].Creator.MustBeUserOrGroupKey = list[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = list[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = list[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = list[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = list[i].Creator.Value;
                ReturnValue[i].Creator.Key = list[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = list[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = list[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = list[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = list[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = list[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = list[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = list[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = list[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = list[i].Creator.Tag;
                                ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = list[i].ModifiedBy.MustBeUserOrGroupKey;
                ReturnValue[i].ModifiedBy.MustBeUserKey = list[i].ModifiedBy.MustBeUserKey;
                ReturnValue[i].ModifiedBy.MaximumCharacters = list[i].ModifiedBy.MaximumCharacters;
                ReturnValue[i].ModifiedBy.MinimumCharacters = list[i].ModifiedBy.MinimumCharacters;
                ReturnValue[i].ModifiedBy.Value = list[i].ModifiedBy.Value;
                ReturnValue[i].ModifiedBy.Key = list[i].ModifiedBy.Key;
                ReturnValue[i].ModifiedBy.OptionListDefined = list[i].ModifiedBy.OptionListDefined;
                ReturnValue[i].ModifiedBy.OptionListExclusive = list[i].ModifiedBy.OptionListExclusive;
                ReturnValue[i].ModifiedBy.Mandatory = list[i].ModifiedBy.Mandatory;
                ReturnValue[i].ModifiedBy.OptionListId = list[i].ModifiedBy.OptionListId;
                ReturnValue[i].ModifiedBy.ResourceId = list[i].ModifiedBy.ResourceId;
                ReturnValue[i].ModifiedBy.Modifiable = list[i].ModifiedBy.Modifiable;
                ReturnValue[i].ModifiedBy.FieldLabel = list[i].ModifiedBy.FieldLabel;
                ReturnValue[i].ModifiedBy.FieldName = list[i].ModifiedBy.FieldName;
                ReturnValue[i].ModifiedBy.Tag = list[i].ModifiedBy.Tag;
                                // CurrentRate is numeric, so in place of the text rules it copies
                                // DecimalPlaces and the MinimumValue to MaximumValue range; the
                                // remaining members match the other fields, fourteen in all.
                                ReturnValue[i].CurrentRate.Modifiable = list[i].CurrentRate.Modifiable;
                                ReturnValue[i].CurrentRate.DecimalPlaces = list[i].CurrentRate.DecimalPlaces;
                ReturnValue[i].CurrentRate.MaximumValue = list[i].CurrentRate.MaximumValue;
                ReturnValue[i].CurrentRate.MinimumValue = list[i].CurrentRate.MinimumValue;
                ReturnValue[i].CurrentRate.Value = list[i].CurrentRate.Value;
                ReturnValue[i].CurrentRate.Key = list[i].CurrentRate.Key;
                ReturnValue[i].CurrentRate.OptionListDefined = list[i].CurrentRate.OptionListDefined;
                ReturnValue[i].CurrentRate.OptionListExclusive = list[i].CurrentRate.OptionListExclusive;
                ReturnValue[i].CurrentRate.Mandatory = list[i].CurrentRate.Mandatory;
                ReturnValue[i].CurrentRate.OptionListId = list[i].CurrentRate.OptionListId;
                ReturnValue[i].CurrentRate.ResourceId = list[i].CurrentRate.ResourceId;
                                ReturnValue[i].CurrentRate.FieldLabel = list[i].CurrentRate.FieldLabel;
                ReturnValue[i].CurrentRate.FieldName = list[i].CurrentRate.FieldName;
                ReturnValue[i].CurrentRate.Tag = list[i].CurrentRate.Tag;
                                ReturnValue[i].CurrentRateEffectiveDate.NullPossible = list[i].CurrentRateEffectiveDate.NullPossible;
                ReturnValue[i].CurrentRateEffectiveDate.TimeValue = list[i].CurrentRateEffectiveDate.TimeValue;
                ReturnValue[i].CurrentRateEffectiveDate.DateValue = list[i].CurrentRateEffectiveDate.DateValue;
                ReturnValue[i].CurrentRateEffectiveDate.Value = list[i].CurrentRateEffectiveDate.Value;
                // Again the static library pattern, as for the other two date fields.
                ReturnValue[i].CurrentRateEffectiveDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].CurrentRateEffectiveDate.Key = list[i].CurrentRateEffectiveDate.Key;
                ReturnValue[i].CurrentRateEffectiveDate.OptionListDefined = list[i].CurrentRateEffectiveDate.OptionListDefined;
                ReturnValue[i].CurrentRateEffectiveDate.OptionListExclusive = list[i].CurrentRateEffectiveDate.OptionListExclusive;
                ReturnValue[i].CurrentRateEffectiveDate.Mandatory = list[i].CurrentRateEffectiveDate.Mandatory;
                ReturnValue[i].CurrentRateEffectiveDate.OptionListId = list[i].CurrentRateEffectiveDate.OptionListId;
                ReturnValue[i].CurrentRateEffectiveDate.ResourceId = list[i].CurrentRateEffectiveDate.ResourceId;
                ReturnValue[i].CurrentRateEffectiveDate.Modifiable = list[i].CurrentRateEffectiveDate.Modifiable;
                ReturnValue[i].CurrentRateEffectiveDate.FieldLabel = list[i].CurrentRateEffectiveDate.FieldLabel;
                ReturnValue[i].CurrentRateEffectiveDate.FieldName = list[i].CurrentRateEffectiveDate.FieldName;
                ReturnValue[i].CurrentRateEffectiveDate.Tag = list[i].CurrentRateEffectiveDate.Tag;
                                ReturnValue[i].Requestor.MustBeUserOrGroupKey = list[i].Requestor.MustBeUserOrGroupKey;
                ReturnValue[i].Requestor.MustBeUserKey = list[i].Requestor.MustBeUserKey;
                ReturnValue[i].Requestor.MaximumCharacters = list[i].Requestor.MaximumCharacters;
                ReturnValue[i].Requestor.MinimumCharacters = list[i].Requestor.MinimumCharacters;
                ReturnValue[i].Requestor.Value = list[i].Requestor.Value;
                ReturnValue[i].Requestor.Key = list[i].Requestor.Key;
                ReturnValue[i].Requestor.OptionListDefined = list[i].Requestor.OptionListDefined;
                ReturnValue[i].Requestor.OptionListExclusive = list[i].Requestor.OptionListExclusive;
                ReturnValue[i].Requestor.Mandatory = list[i].Requestor.Mandatory;
                ReturnValue[i].Requestor.OptionListId = list[i].Requestor.OptionListId;
                ReturnValue[i].Requestor.ResourceId = list[i].Requestor.ResourceId;
                ReturnValue[i].Requestor.Modifiable = list[i].Requestor.Modifiable;
                ReturnValue[i].Requestor.FieldLabel = list[i].Requestor.FieldLabel;
                ReturnValue[i].Requestor.FieldName = list[i].Requestor.FieldName;
                ReturnValue[i].Requestor.Tag = list[i].Requestor.Tag;
                                // IsCorporateCurrency and the record Key belong to the currency
                                // itself rather than to any field, and are copied last.
                                ReturnValue[i].IsCorporateCurrency = list[i].IsCorporateCurrency;
                ReturnValue[i].Key = list[i].Key;
            }
        }
        catch (MxException ex)
        {
            // If ReadList throws MxException, ReturnValue has not been assigned yet and the
            // caller's array comes back as it was sent.
            Result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Result;
    }

    /// <summary>
    /// Passes a sorted user list, typed only as object, straight to the appointment access object;
    /// nothing here checks or converts what it contains.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessSetSortedUserList(string sLoginString, object pSortedUserList, out ErrorMessage errMsg)
    {
        bool Result = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            AppointmentAccess  appointmentAccess = addressBookMaster.CreateAppointmentAccess(sLoginString);

            appointmentAccess.PopulateFieldLabels = false;

            // The value reaches SetSortedUserList exactly as the web method received it, so its
            // shape has to suit that method.
            appointmentAccess.SetSortedUserList(pSortedUserList);
        }
        catch (MxException ex)
        {
            Result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Result;
    }

    /// <summary>
    /// Builds a note search string through the static MxSearchString.MakeWNOTE; unlike the other
    /// methods it takes no login string and creates no access object.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringMakeWNOTE(string sNoteText, string sStartDate, string sEndDate, string sTypes, string sCreator, string sOwner, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            // All six criteria are strings, dates included, and pass through unparsed; any format
            // rules for the dates are applied by MakeWNOTE, not here.
            ReturnValue = MxSearchString.MakeWNOTE(sNoteText, sStartDate, sEndDate, sTypes, sCreator, sOwner);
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
    /// Links a competitor key to the record named by pParentKey; bReplace and sDescription go
    /// through unchanged, and only the success flag and errMsg come back.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessAddCompetitorLink(string sLoginString, string pParentKey, string sCompetitorKey, bool bReplace, string sDescription, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            OpportunityAccess  opportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);

            opportunityAccess.PopulateFieldLabels = false;

            // Nothing is read back after the link is added, so the caller cannot see the resulting
            // link from this method.
            opportunityAccess.AddCompetitorLink(pParentKey, sCompetitorKey, bReplace, sDescription);
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// This builds this service's right objects from the Valraria.Data rights, keeping the same
    /// count and order.
    /// </summary>
    [WebMethod]
    public bool GroupAccessGetGroupPrintingRights(string sLoginString, string groupKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        // The rights for groupKey come back as a mixed list, and each element is sorted into a
        // service type by its exact runtime type.
        bool Result = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            GroupAccess  groupAccess = addressBookMaster.CreateGroupAccess(sLoginString);

            groupAccess.PopulateFieldLabels = false;

            RightList list = groupAccess.GetGroupPrintingRights(groupKey);

            // Example: a source list of a SecurityRole, a null and a SecurityPermissions gives a
            // three-element array holding a service SecurityRole, a null and a service
            // SecurityPermissions, in that order.
            ReturnValue = new Right[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                // A null entry stays null in the same slot, so the indexes stay aligned with the
                // source list.
                if (list[i] == null)
                    ReturnValue[i] = null;
                else if (list[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // GetType() == typeof(...) matches the exact class only, so a subclass of
                    // SecurityPermissions skips this branch. Permissions carry four flags, Delete,
                    // Modify, Insert and Read, plus RightCode and Key.
                    ReturnValue[i] = new SecurityPermissions();
                    (ReturnValue[i] as SecurityPermissions).Delete = (list[i] as Valraria.Data.SecurityPermissions).Delete;
                    (ReturnValue[i] as SecurityPermissions).Modify = (list[i] as Valraria.Data.SecurityPermissions).Modify;
                    (ReturnValue[i] as SecurityPermissions).Insert = (list[i] as Valraria.Data.SecurityPermissions).Insert;
                    (ReturnValue[i] as SecurityPermissions).Read = (list[i] as Valraria.Data.SecurityPermissions).Read;
                    (ReturnValue[i] as SecurityPermissions).RightCode = (list[i] as Valraria.Data.SecurityPermissions).RightCode;
                    (ReturnValue[i] as SecurityPermissions).Key = (list[i] as Valraria.Data.SecurityPermissions).Key;
                }
                else if (list[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // Printing, role and privilege rights each carry one Access value with
                    // RightCode and Key; each branch creates the matching service type so the
                    // element keeps its kind for the caller.
                    ReturnValue[i] = new SecurityPrinting();
                    (ReturnValue[i] as SecurityPrinting).Access = (list[i] as Valraria.Data.SecurityPrinting).Access;
                    (ReturnValue[i] as SecurityPrinting).RightCode = (list[i] as Valraria.Data.SecurityPrinting).RightCode;
                    (ReturnValue[i] as SecurityPrinting).Key = (list[i] as Valraria.Data.SecurityPrinting).Key;
                }
                else if (list[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    // Role rights are copied with the same three members as the single role
                    // returned by RightAccessGetRightUserRole.
                    ReturnValue[i] = new SecurityRole();
                    (ReturnValue[i] as SecurityRole).Access = (list[i] as Valraria.Data.SecurityRole).Access;
                    (ReturnValue[i] as SecurityRole).RightCode = (list[i] as Valraria.Data.SecurityRole).RightCode;
                    (ReturnValue[i] as SecurityRole).Key = (list[i] as Valraria.Data.SecurityRole).Key;
                }
                else if (list[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    // Privileges copy the same three members as printing and role rights.
                    ReturnValue[i] = new SecurityPrivilege();
                    (ReturnValue[i] as SecurityPrivilege).Access = (list[i] as Valraria.Data.SecurityPrivilege).Access;
                    (ReturnValue[i] as SecurityPrivilege).RightCode = (list[i] as Valraria.Data.SecurityPrivilege).RightCode;
                    (ReturnValue[i] as SecurityPrivilege).Key = (list[i] as Valraria.Data.SecurityPrivilege).Key;
                }
                else
                {
                    // Any other type, including a subclass of the four above, becomes a bare Right
                    // with only Key copied, and every other member of that element is dropped.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].Key = list[i].Key;
                }
            }
        }
        catch (MxException ex)
        {
            // On MxException, ReturnValue keeps whatever had been assigned to it before the throw,
            // which is the caller's array if GetGroupPrintingRights itself failed.
            Result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Result;
    }

    [WebMethod]
    public bool RightAccessGetRightUserRole(string sLoginString, string ownerKey, ref RightCodeUserRoles rightCode, ref SecurityRole ReturnValue, out ErrorMessage errMsg)
    {
        // Fetches the security role the owner holds for one user-role right code, and also sends
        // that code back through the ref rightCode.
        bool Result = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            RightAccess  rightAccess = addressBookMaster.CreateRightAccess(sLoginString);

            rightAccess.PopulateFieldLabels = false;

            // This assignment relies on the service's rightCode converting to the Valraria.Data
            // type.
            Valraria.Data.RightCodeUserRoles code = rightCode;
							   // code goes in without ref, so GetRightUserRole cannot make the
							   // variable refer to anything else; the next line converts it back
							   // into the service type and returns it through rightCode.
							   Valraria.Data.SecurityRole securityRole = rightAccess.GetRightUserRole(ownerKey, code);
							   rightCode = code;
															   // Only Access, RightCode and Key are copied from the
															   // library's SecurityRole into a new service
															   // SecurityRole, the same three members the group
															   // rights list copies for roles.
															   ReturnValue = new SecurityRole();
			  ReturnValue.Access = securityRole.Access;
			  ReturnValue.RightCode = securityRole.RightCode;
			  ReturnValue.Key = securityRole.Key;
		}
        catch (MxException ex)
        {
            // An MxException from GetRightUserRole skips the write-back, so rightCode and
            // ReturnValue return to the caller as they were sent.
            Result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Result;
    }

    [WebMethod]
    public bool EmailAccessGetEmailSignatureOptions(string sLoginString, ref bool enableAutoSignature, ref bool enableForForwardReply, out ErrorMessage errMsg)
    {
        // Reads the two email signature switches for the session; both ref bools go straight to
        // GetEmailSignatureOptions, which can write its answers into them.
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            EmailAccess  emailAccess = addressBookMaster.CreateEmailAccess(sLoginString);

            emailAccess.PopulateFieldLabels = false;

            // Because the parameters are passed by ref, a value the callee sets before throwing
            // stays in them and comes back together with errMsg.
            emailAccess.GetEmailSignatureOptions(ref enableAutoSignature, ref enableForForwardReply);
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

    [WebMethod]
    public bool AddressAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Returns the key of the user the login string belongs to, through the ref ReturnValue.
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            AddressAccess  addressAccess = addressBookMaster.CreateAddressAccess(sLoginString);

            addressAccess.PopulateFieldLabels = false;

            // The assignment runs only if GetLoggedInUserKey returns, so after an MxException
            // ReturnValue still holds the caller's value.
            ReturnValue = addressAccess.GetLoggedInUserKey();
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
