/*
 * Exposes five web methods that each forward one call to the Valraria data layer under the
 * caller's login string. Every method follows the same path: it fetches the address book master,
 * creates a typed access object bound to sLoginString, sets PopulateFieldLabels to false, makes
 * one data call and copies the result into a ref parameter. The bool return reports only whether
 * the call finished without a Valraria.Data.MxException, and in that case errMsg carries the
 * exception's message and detail. The currency insert differs from the rest: it first builds a
 * fresh data-layer Currency from the client's object, inserts it, and then writes every field
 * property back into the caller's Currency.
 */
using System;
using System.Web;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Gives two results: the bool says whether the lookup completed, and ReturnValue carries the
    /// answer from IsCSCaseUdfSetupNameTakenInFolder. folderKey, name and ignoreKey are passed to
    /// the data layer unchanged, so this method does no checking of its own on them.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessIsCSCaseUdfSetupNameTakenInFolder(String sLoginString, String folderKey, String name, String ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true, and only the catch block sets it to false, so any normal return reports
        // success.
        bool returnValue = true;
        // errMsg is an out parameter and must be assigned on every path, so it is cleared first;
        // null tells the client that no error occurred.
        errMsg = null;
        try {
            // The master is fetched again on each call, and the access object is created from
            // sLoginString, so the lookup runs in the context of that login.
            Valraria.Data.AddressBookMaster masterAB = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess access = masterAB.CreateDetailFieldAccess(sLoginString);
            // Set before the data call, the same way as in every other method here.
            access.PopulateFieldLabels = false;

            // ReturnValue is assigned only when the call returns normally; if it throws, the
            // client gets back the value it sent in.
            ReturnValue = access.IsCSCaseUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);

        }
        catch (Valraria.Data.MxException ex) {
            // Only MxException is turned into an ErrorMessage; any other exception type is not
            // caught here and leaves the method.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // A false result always comes with a non-null errMsg, and a true result always comes with
        // a null errMsg.
        return returnValue;
    }

    /// <summary>
    /// pCurrency is both input and output. rate and effectiveDate go to Insert as separate
    /// arguments, apart from whatever pCurrency.CurrentRate and CurrentRateEffectiveDate hold.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessInsert(String sLoginString, ref Currency pCurrency, double rate, DateTime effectiveDate, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster masterAB = GetAddressBookMaster();
            Valraria.Data.CurrencyAccess access = masterAB.CreateCurrencyAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // A new data-layer Currency is the target, and its own Modifiable flags decide which
            // client fields are copied. The client's Modifiable values are never read at this
            // point.
            Valraria.Data.Currency inCurrency = new Valraria.Data.Currency();
            // Pattern for string fields: a null or empty Value leaves the new object's default
            // Value in place, but Tag is copied whenever the field is modifiable. Example:
            // ShortName.Value "" with Tag "t" keeps the default Value and sets Tag to "t".
            if (inCurrency.ShortName.Modifiable) {
                if (pCurrency.ShortName.Value != null) {
                    if (pCurrency.ShortName.Value != "") {
                        inCurrency.ShortName.Value = pCurrency.ShortName.Value;
                    }
                }
                inCurrency.ShortName.Tag = pCurrency.ShortName.Tag;
            }
            // Same null and empty rule as ShortName.
            if (inCurrency.Name.Modifiable) {
                if (pCurrency.Name.Value != null) {
                    if (pCurrency.Name.Value != "") {
                        inCurrency.Name.Value = pCurrency.Name.Value;
                    }
                }
                inCurrency.Name.Tag = pCurrency.Name.Tag;
            }
            // Same null and empty rule as ShortName.
            if (inCurrency.Prefix.Modifiable) {
                if (pCurrency.Prefix.Value != null) {
                    if (pCurrency.Prefix.Value != "") {
                        inCurrency.Prefix.Value = pCurrency.Prefix.Value;
                    }
                }
                inCurrency.Prefix.Tag = pCurrency.Prefix.Tag;
            }
            // Date fields copy TimeValue, DateValue and Value in that order, and each is skipped
            // on its own if it is null or empty. Tag is copied afterwards no matter what.
            if (inCurrency.CreationDate.Modifiable) {
                if (pCurrency.CreationDate.TimeValue != null) {
                    if (pCurrency.CreationDate.TimeValue != "") {
                        inCurrency.CreationDate.TimeValue = pCurrency.CreationDate.TimeValue;
                    }
                }
                if (pCurrency.CreationDate.DateValue != null) {
                    if (pCurrency.CreationDate.DateValue != "") {
                        inCurrency.CreationDate.DateValue = pCurrency.CreationDate.DateValue;
                    }
                }
                if (pCurrency.CreationDate.Value != null) {
                    if (pCurrency.CreationDate.Value != "") {
                        inCurrency.CreationDate.Value = pCurrency.CreationDate.Value;
                    }
                }
                inCurrency.CreationDate.Tag = pCurrency.CreationDate.Tag;
            }
            // Same three-part rule as CreationDate.
            if (inCurrency.LastModifyDate.Modifiable) {
                if (pCurrency.LastModifyDate.TimeValue != null) {
                    if (pCurrency.LastModifyDate.TimeValue != "") {
                        inCurrency.LastModifyDate.TimeValue = pCurrency.LastModifyDate.TimeValue;
                    }
                }
                if (pCurrency.LastModifyDate.DateValue != null) {
                    if (pCurrency.LastModifyDate.DateValue != "") {
                        inCurrency.LastModifyDate.DateValue = pCurrency.LastModifyDate.DateValue;
                    }
                }
                if (pCurrency.LastModifyDate.Value != null) {
                    if (pCurrency.LastModifyDate.Value != "") {
                        inCurrency.LastModifyDate.Value = pCurrency.LastModifyDate.Value;
                    }
                }
                inCurrency.LastModifyDate.Tag = pCurrency.LastModifyDate.Tag;
            }
            // Same null and empty rule as ShortName.
            if (inCurrency.Creator.Modifiable) {
                if (pCurrency.Creator.Value != null) {
                    if (pCurrency.Creator.Value != "") {
                        inCurrency.Creator.Value = pCurrency.Creator.Value;
                    }
                }
                inCurrency.Creator.Tag = pCurrency.Creator.Tag;
            }
            // Same null and empty rule as ShortName.
            if (inCurrency.ModifiedBy.Modifiable) {
                if (pCurrency.ModifiedBy.Value != null) {
                    if (pCurrency.ModifiedBy.Value != "") {
                        inCurrency.ModifiedBy.Value = pCurrency.ModifiedBy.Value;
                    }
                }
                inCurrency.ModifiedBy.Tag = pCurrency.ModifiedBy.Tag;
            }
            // Unlike the other fields, CurrentRate.Value is copied with no emptiness test, so the
            // client's value always replaces the default when the field is modifiable.
            if (inCurrency.CurrentRate.Modifiable) {
                inCurrency.CurrentRate.Value = pCurrency.CurrentRate.Value;
                inCurrency.CurrentRate.Tag = pCurrency.CurrentRate.Tag;
            }
            // Same three-part date rule as CreationDate.
            if (inCurrency.CurrentRateEffectiveDate.Modifiable) {
                if (pCurrency.CurrentRateEffectiveDate.TimeValue != null) {
                    if (pCurrency.CurrentRateEffectiveDate.TimeValue != "") {
                        inCurrency.CurrentRateEffectiveDate.TimeValue = pCurrency.CurrentRateEffectiveDate.TimeValue;
                    }
                }
                if (pCurrency.CurrentRateEffectiveDate.DateValue != null) {
                    if (pCurrency.CurrentRateEffectiveDate.DateValue != "") {
                        inCurrency.CurrentRateEffectiveDate.DateValue = pCurrency.CurrentRateEffectiveDate.DateValue;
                    }
                }
                if (pCurrency.CurrentRateEffectiveDate.Value != null) {
                    if (pCurrency.CurrentRateEffectiveDate.Value != "") {
                        inCurrency.CurrentRateEffectiveDate.Value = pCurrency.CurrentRateEffectiveDate.Value;
                    }
                }
                inCurrency.CurrentRateEffectiveDate.Tag = pCurrency.CurrentRateEffectiveDate.Tag;
            }
            // Requestor is the last field copied in. pCurrency.Key and IsCorporateCurrency are not
            // copied in at all, so their values after the call come only from the data layer.
            if (inCurrency.Requestor.Modifiable) {
                if (pCurrency.Requestor.Value != null) {
                    if (pCurrency.Requestor.Value != "") {
                        inCurrency.Requestor.Value = pCurrency.Requestor.Value;
                    }
                }
                inCurrency.Requestor.Tag = pCurrency.Requestor.Tag;
            }

            // All copying into inCurrency is finished before this point. If Insert throws
            // MxException, the copy-back below is skipped and pCurrency returns to the client
            // exactly as it was sent, because nothing above writes to it.
            access.Insert(inCurrency, rate, effectiveDate);

            // The copy-back overwrites every listed property of each client field with the data
            // layer's values, including Value and Modifiable. Example: if ShortName was not
            // modifiable, the client's ShortName.Value is replaced by inCurrency's value, which
            // was never taken from the client.
            pCurrency.ShortName.MustBeUserOrGroupKey = inCurrency.ShortName.MustBeUserOrGroupKey;
            pCurrency.ShortName.MustBeUserKey = inCurrency.ShortName.MustBeUserKey;
            pCurrency.ShortName.MaximumCharacters = inCurrency.ShortName.MaximumCharacters;
            pCurrency.ShortName.MinimumCharacters = inCurrency.ShortName.MinimumCharacters;
            pCurrency.ShortName.Value = inCurrency.ShortName.Value;
            pCurrency.ShortName.Key = inCurrency.ShortName.Key;
            pCurrency.ShortName.OptionListDefined = inCurrency.ShortName.OptionListDefined;
            pCurrency.ShortName.OptionListExclusive = inCurrency.ShortName.OptionListExclusive;
            pCurrency.ShortName.Mandatory = inCurrency.ShortName.Mandatory;
            pCurrency.ShortName.OptionListId = inCurrency.ShortName.OptionListId;
            pCurrency.ShortName.ResourceId = inCurrency.ShortName.ResourceId;
            pCurrency.ShortName.Modifiable = inCurrency.ShortName.Modifiable;
            pCurrency.ShortName.FieldLabel = inCurrency.ShortName.FieldLabel;
            pCurrency.ShortName.FieldName = inCurrency.ShortName.FieldName;
            pCurrency.ShortName.Tag = inCurrency.ShortName.Tag;
            // Name returns the same set of string-field properties as ShortName.
            pCurrency.Name.MustBeUserOrGroupKey = inCurrency.Name.MustBeUserOrGroupKey;
            pCurrency.Name.MustBeUserKey = inCurrency.Name.MustBeUserKey;
            pCurrency.Name.MaximumCharacters = inCurrency.Name.MaximumCharacters;
            pCurrency.Name.MinimumCharacters = inCurrency.Name.MinimumCharacters;
            pCurrency.Name.Value = inCurrency.Name.Value;
            pCurrency.Name.Key = inCurrency.Name.Key;
            pCurrency.Name.OptionListDefined = inCurrency.Name.OptionListDefined;
            pCurrency.Name.OptionListExclusive = inCurrency.Name.OptionListExclusive;
            pCurrency.Name.Mandatory = inCurrency.Name.Mandatory;
            pCurrency.Name.OptionListId = inCurrency.Name.OptionListId;
            pCurrency.Name.ResourceId = inCurrency.Name.ResourceId;
            pCurrency.Name.Modifiable = inCurrency.Name.Modifiable;
            pCurrency.Name.FieldLabel = inCurrency.Name.FieldLabel;
            pCurrency.Name.FieldName = inCurrency.Name.FieldName;
            pCurrency.Name.Tag = inCurrency.Name.Tag;
            // Prefix returns the same set of string-field properties as ShortName.
            pCurrency.Prefix.MustBeUserOrGroupKey = inCurrency.Prefix.MustBeUserOrGroupKey;
            pCurrency.Prefix.MustBeUserKey = inCurrency.Prefix.MustBeUserKey;
            pCurrency.Prefix.MaximumCharacters = inCurrency.Prefix.MaximumCharacters;
            pCurrency.Prefix.MinimumCharacters = inCurrency.Prefix.MinimumCharacters;
            pCurrency.Prefix.Value = inCurrency.Prefix.Value;
            pCurrency.Prefix.Key = inCurrency.Prefix.Key;
            pCurrency.Prefix.OptionListDefined = inCurrency.Prefix.OptionListDefined;
            pCurrency.Prefix.OptionListExclusive = inCurrency.Prefix.OptionListExclusive;
            pCurrency.Prefix.Mandatory = inCurrency.Prefix.Mandatory;
            pCurrency.Prefix.OptionListId = inCurrency.Prefix.OptionListId;
            pCurrency.Prefix.ResourceId = inCurrency.Prefix.ResourceId;
            pCurrency.Prefix.Modifiable = inCurrency.Prefix.Modifiable;
            pCurrency.Prefix.FieldLabel = inCurrency.Prefix.FieldLabel;
            pCurrency.Prefix.FieldName = inCurrency.Prefix.FieldName;
            pCurrency.Prefix.Tag = inCurrency.Prefix.Tag;
            // Date fields return NullPossible and the three value parts in place of the character
            // limits and user-key flags of string fields.
            pCurrency.CreationDate.Modifiable = inCurrency.CreationDate.Modifiable;
            pCurrency.CreationDate.NullPossible = inCurrency.CreationDate.NullPossible;
            pCurrency.CreationDate.TimeValue = inCurrency.CreationDate.TimeValue;
            pCurrency.CreationDate.DateValue = inCurrency.CreationDate.DateValue;
            pCurrency.CreationDate.Value = inCurrency.CreationDate.Value;
            // The pattern comes from the static Valraria.Data.MxDateTime.MxDateTimePattern, not
            // from the inserted field. Every date field therefore gets the same pattern.
            pCurrency.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCurrency.CreationDate.Key = inCurrency.CreationDate.Key;
            pCurrency.CreationDate.OptionListDefined = inCurrency.CreationDate.OptionListDefined;
            pCurrency.CreationDate.OptionListExclusive = inCurrency.CreationDate.OptionListExclusive;
            pCurrency.CreationDate.Mandatory = inCurrency.CreationDate.Mandatory;
            pCurrency.CreationDate.OptionListId = inCurrency.CreationDate.OptionListId;
            pCurrency.CreationDate.ResourceId = inCurrency.CreationDate.ResourceId;
            pCurrency.CreationDate.FieldLabel = inCurrency.CreationDate.FieldLabel;
            pCurrency.CreationDate.FieldName = inCurrency.CreationDate.FieldName;
            pCurrency.CreationDate.Tag = inCurrency.CreationDate.Tag;
            // Same date-field properties as CreationDate, also with the shared static pattern.
            pCurrency.LastModifyDate.Modifiable = inCurrency.LastModifyDate.Modifiable;
            pCurrency.LastModifyDate.NullPossible = inCurrency.LastModifyDate.NullPossible;
            pCurrency.LastModifyDate.TimeValue = inCurrency.LastModifyDate.TimeValue;
            pCurrency.LastModifyDate.DateValue = inCurrency.LastModifyDate.DateValue;
            pCurrency.LastModifyDate.Value = inCurrency.LastModifyDate.Value;
            pCurrency.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCurrency.LastModifyDate.Key = inCurrency.LastModifyDate.Key;
            pCurrency.LastModifyDate.OptionListDefined = inCurrency.LastModifyDate.OptionListDefined;
            pCurrency.LastModifyDate.OptionListExclusive = inCurrency.LastModifyDate.OptionListExclusive;
            pCurrency.LastModifyDate.Mandatory = inCurrency.LastModifyDate.Mandatory;
            pCurrency.LastModifyDate.OptionListId = inCurrency.LastModifyDate.OptionListId;
            pCurrency.LastModifyDate.ResourceId = inCurrency.LastModifyDate.ResourceId;
            pCurrency.LastModifyDate.FieldLabel = inCurrency.LastModifyDate.FieldLabel;
            pCurrency.LastModifyDate.FieldName = inCurrency.LastModifyDate.FieldName;
            pCurrency.LastModifyDate.Tag = inCurrency.LastModifyDate.Tag;
            // Creator returns the same set of string-field properties as ShortName.
            pCurrency.Creator.MustBeUserOrGroupKey = inCurrency.Creator.MustBeUserOrGroupKey;
            pCurrency.Creator.MustBeUserKey = inCurrency.Creator.MustBeUserKey;
            pCurrency.Creator.MaximumCharacters = inCurrency.Creator.MaximumCharacters;
            pCurrency.Creator.MinimumCharacters = inCurrency.Creator.MinimumCharacters;
            pCurrency.Creator.Value = inCurrency.Creator.Value;
            pCurrency.Creator.Key = inCurrency.Creator.Key;
            pCurrency.Creator.OptionListDefined = inCurrency.Creator.OptionListDefined;
            pCurrency.Creator.OptionListExclusive = inCurrency.Creator.OptionListExclusive;
            pCurrency.Creator.Mandatory = inCurrency.Creator.Mandatory;
            pCurrency.Creator.OptionListId = inCurrency.Creator.OptionListId;
            pCurrency.Creator.ResourceId = inCurrency.Creator.ResourceId;
            pCurrency.Creator.Modifiable = inCurrency.Creator.Modifiable;
            pCurrency.Creator.FieldLabel = inCurrency.Creator.FieldLabel;
            pCurrency.Creator.FieldName = inCurrency.Creator.FieldName;
            pCurrency.Creator.Tag = inCurrency.Creator.Tag;
            // ModifiedBy returns the same set of string-field properties as ShortName.
            pCurrency.ModifiedBy.MustBeUserOrGroupKey = inCurrency.ModifiedBy.MustBeUserOrGroupKey;
            pCurrency.ModifiedBy.MustBeUserKey = inCurrency.ModifiedBy.MustBeUserKey;
            pCurrency.ModifiedBy.MaximumCharacters = inCurrency.ModifiedBy.MaximumCharacters;
            pCurrency.ModifiedBy.MinimumCharacters = inCurrency.ModifiedBy.MinimumCharacters;
            pCurrency.ModifiedBy.Value = inCurrency.ModifiedBy.Value;
            pCurrency.ModifiedBy.Key = inCurrency.ModifiedBy.Key;
            pCurrency.ModifiedBy.OptionListDefined = inCurrency.ModifiedBy.OptionListDefined;
            pCurrency.ModifiedBy.OptionListExclusive = inCurrency.ModifiedBy.OptionListExclusive;
            pCurrency.ModifiedBy.Mandatory = inCurrency.ModifiedBy.Mandatory;
            pCurrency.ModifiedBy.OptionListId = inCurrency.ModifiedBy.OptionListId;
            pCurrency.ModifiedBy.ResourceId = inCurrency.ModifiedBy.ResourceId;
            pCurrency.ModifiedBy.Modifiable = inCurrency.ModifiedBy.Modifiable;
            pCurrency.ModifiedBy.FieldLabel = inCurrency.ModifiedBy.FieldLabel;
            pCurrency.ModifiedBy.FieldName = inCurrency.ModifiedBy.FieldName;
            pCurrency.ModifiedBy.Tag = inCurrency.ModifiedBy.Tag;
            // CurrentRate returns DecimalPlaces and the MinimumValue and MaximumValue bounds in
            // place of character limits.
            pCurrency.CurrentRate.Modifiable = inCurrency.CurrentRate.Modifiable;
            pCurrency.CurrentRate.DecimalPlaces = inCurrency.CurrentRate.DecimalPlaces;
            pCurrency.CurrentRate.MaximumValue = inCurrency.CurrentRate.MaximumValue;
            pCurrency.CurrentRate.MinimumValue = inCurrency.CurrentRate.MinimumValue;
            pCurrency.CurrentRate.Value = inCurrency.CurrentRate.Value;
            pCurrency.CurrentRate.Key = inCurrency.CurrentRate.Key;
            pCurrency.CurrentRate.OptionListDefined = inCurrency.CurrentRate.OptionListDefined;
            pCurrency.CurrentRate.OptionListExclusive = inCurrency.CurrentRate.OptionListExclusive;
            pCurrency.CurrentRate.Mandatory = inCurrency.CurrentRate.Mandatory;
            pCurrency.CurrentRate.OptionListId = inCurrency.CurrentRate.OptionListId;
            pCurrency.CurrentRate.ResourceId = inCurrency.CurrentRate.ResourceId;
            pCurrency.CurrentRate.FieldLabel = inCurrency.CurrentRate.FieldLabel;
            pCurrency.CurrentRate.FieldName = inCurrency.CurrentRate.FieldName;
            pCurrency.CurrentRate.Tag = inCurrency.CurrentRate.Tag;
            // Same date-field properties as CreationDate, again with the static pattern.
            pCurrency.CurrentRateEffectiveDate.Modifiable = inCurrency.CurrentRateEffectiveDate.Modifiable;
            pCurrency.CurrentRateEffectiveDate.NullPossible = inCurrency.CurrentRateEffectiveDate.NullPossible;
            pCurrency.CurrentRateEffectiveDate.TimeValue = inCurrency.CurrentRateEffectiveDate.TimeValue;
            pCurrency.CurrentRateEffectiveDate.DateValue = inCurrency.CurrentRateEffectiveDate.DateValue;
            pCurrency.CurrentRateEffectiveDate.Value = inCurrency.CurrentRateEffectiveDate.Value;
            pCurrency.CurrentRateEffectiveDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCurrency.CurrentRateEffectiveDate.Key = inCurrency.CurrentRateEffectiveDate.Key;
            pCurrency.CurrentRateEffectiveDate.OptionListDefined = inCurrency.CurrentRateEffectiveDate.OptionListDefined;
            pCurrency.CurrentRateEffectiveDate.OptionListExclusive = inCurrency.CurrentRateEffectiveDate.OptionListExclusive;
            pCurrency.CurrentRateEffectiveDate.Mandatory = inCurrency.CurrentRateEffectiveDate.Mandatory;
            pCurrency.CurrentRateEffectiveDate.OptionListId = inCurrency.CurrentRateEffectiveDate.OptionListId;
            pCurrency.CurrentRateEffectiveDate.ResourceId = inCurrency.CurrentRateEffectiveDate.ResourceId;
            pCurrency.CurrentRateEffectiveDate.FieldLabel = inCurrency.CurrentRateEffectiveDate.FieldLabel;
            pCurrency.CurrentRateEffectiveDate.FieldName = inCurrency.CurrentRateEffectiveDate.FieldName;
            pCurrency.CurrentRateEffectiveDate.Tag = inCurrency.CurrentRateEffectiveDate.Tag;
            // Requestor returns the same set of string-field properties as ShortName.
            pCurrency.Requestor.MustBeUserOrGroupKey = inCurrency.Requestor.MustBeUserOrGroupKey;
            pCurrency.Requestor.MustBeUserKey = inCurrency.Requestor.MustBeUserKey;
            pCurrency.Requestor.MaximumCharacters = inCurrency.Requestor.MaximumCharacters;
            pCurrency.Requestor.MinimumCharacters = inCurrency.Requestor.MinimumCharacters;
            pCurrency.Requestor.Value = inCurrency.Requestor.Value;
            pCurrency.Requestor.Key = inCurrency.Requestor.Key;
            pCurrency.Requestor.OptionListDefined = inCurrency.Requestor.OptionListDefined;
            pCurrency.Requestor.OptionListExclusive = inCurrency.Requestor.OptionListExclusive;
            pCurrency.Requestor.Mandatory = inCurrency.Requestor.Mandatory;
            pCurrency.Requestor.OptionListId = inCurrency.Requestor.OptionListId;
            pCurrency.Requestor.ResourceId = inCurrency.Requestor.ResourceId;
            pCurrency.Requestor.Modifiable = inCurrency.Requestor.Modifiable;
            pCurrency.Requestor.FieldLabel = inCurrency.Requestor.FieldLabel;
            pCurrency.Requestor.FieldName = inCurrency.Requestor.FieldName;
            pCurrency.Requestor.Tag = inCurrency.Requestor.Tag;
            // These two values are read back only after Insert, so the client receives whatever
            // the data layer holds for them once the insert has finished.
            pCurrency.IsCorporateCurrency = inCurrency.IsCorporateCurrency;
            pCurrency.Key = inCurrency.Key;
        }
        catch (Valraria.Data.MxException ex) {
            // errMsg is filled from the exception's ErrorDetail and ErrorMessage; the client's
            // pCurrency is left untouched.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // true means Insert and the full copy-back both finished.
        return returnValue;
    }

    /// <summary>
    /// Converts the data layer's OptionList into a plain Option array that the web service can
    /// return.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessReadCSCaseUdfColumnSetupMergeFields(String sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster masterAB = GetAddressBookMaster();
            Valraria.Data.ColumnSetupAccess access = masterAB.CreateColumnSetupAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // The result is a Valraria.Data.OptionList. Only the listed Option members are
            // copied, so any other data on the items is not returned.
            Valraria.Data.OptionList tempReturnValue = access.ReadCSCaseUdfColumnSetupMergeFields();

            // The array is sized from Count, so an empty list gives a zero-length array, not null.
            // Example: a list of 3 items fills indexes 0, 1 and 2.
            ReturnValue = new Option[tempReturnValue.Count];
            for (int index = 0; index < tempReturnValue.Count; index++) {
                // Each slot needs its own new Option, because a new array holds only null
                // references.
                ReturnValue[index] = new Option();
                ReturnValue[index].Inactive = tempReturnValue[index].Inactive;
                ReturnValue[index].AlternateSortValue = tempReturnValue[index].AlternateSortValue;
                ReturnValue[index].FieldValue = tempReturnValue[index].FieldValue;
                ReturnValue[index].DisplayValue = tempReturnValue[index].DisplayValue;
                ReturnValue[index].InternalOptionListId = tempReturnValue[index].InternalOptionListId;
                ReturnValue[index].OptionListId = tempReturnValue[index].OptionListId;
                ReturnValue[index].Key = tempReturnValue[index].Key;
            }
        }
        catch (Valraria.Data.MxException ex) {
            // On MxException, ReturnValue keeps whatever the client sent, even if it was null.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnValue;
    }

    /// <summary>
    /// The key string from ReadCorporateCurrencyKey is passed through unchanged, with no check for
    /// null or empty.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessReadCorporateCurrencyKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster masterAB = GetAddressBookMaster();
            Valraria.Data.AppointmentAccess access = masterAB.CreateAppointmentAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // Assigned only when the call succeeds; on MxException the client's own value is sent
            // back.
            ReturnValue = access.ReadCorporateCurrencyKey();

        }
        catch (Valraria.Data.MxException ex) {
            // The error is built the same way as in the other methods.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnValue;
    }

    /// <summary>
    /// The access object is bound to sLoginString, and GetLoggedInUserKey takes no arguments, so
    /// the key returned depends only on that login context.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessGetLoggedInUserKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster masterAB = GetAddressBookMaster();
            Valraria.Data.ConfigSettingAccess access = masterAB.CreateConfigSettingAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // The string goes back unchanged; this method does no conversion or validation.
            ReturnValue = access.GetLoggedInUserKey();

        }
        catch (Valraria.Data.MxException ex) {
            // On MxException, ReturnValue keeps whatever the client sent in.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // As in the other methods, the bool reports only whether MxException was raised; it says
        // nothing about the content of ReturnValue.
        return returnValue;
    }

}
