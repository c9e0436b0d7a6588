/*
 * Exposes two SOAP web methods that pass calls through to the address book master returned by
 * GetAddressBookMaster. The currency update builds a fresh Valraria.Data.Currency from the
 * caller's SOAP object and hands it to a currency accessor with a separate rate and effective
 * date. It then copies the server-side field values and field rules back into the same ref
 * parameter, so the SOAP response carries them. Both methods share one error pattern: they return
 * true with a null errMsg on success. An MxException makes them return false with its message and
 * detail placed in errMsg.
 */
using System;

using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService 
{
    #region Currency
    /// <summary>
    /// Takes pCurrency by ref, so ASP.NET web services serialize it back in the response; after a
    /// successful Update the caller receives the server's values and field rules rather than what
    /// it sent.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessUpdate(string sLoginString, ref Currency pCurrency, double rate, DateTime effectiveDate, out ErrorMessage errMsg)
    {
        // Stays true unless an MxException is caught; exceptions of any other type are not caught
        // here and leave the method without reaching the return.
        bool result = true;
        // An out parameter must be assigned on every path, so it is cleared up front and only
        // filled in the catch block.
        errMsg = null;

        try
        {
            // The accessor is created per call from the login string, so any rights the accessor
            // checks come from that login rather than from state kept on this service.
            AddressBookMaster MxAddBkMaster = GetAddressBookMaster();
            CurrencyAccess pCurAccess = MxAddBkMaster.CreateCurrencyAccess(sLoginString);
            // Switched off before Update runs.
            pCurAccess.PopulateFieldLabels = false;

            // A new server-side object is built instead of using pCurrency directly, because
            // pCurrency is the SOAP proxy shape and the accessor's Update takes a
            // Valraria.Data.Currency.
            Valraria.Data.Currency maxCurrency = new Valraria.Data.Currency();

            // A null or empty key leaves whatever key the constructor assigned; only a non-empty
            // key is pushed into the new object.
            if ((pCurrency.Key != null) && (pCurrency.Key.Length > 0))
                maxCurrency.ResetKey(pCurrency.Key);

            // Modifiable is read from the freshly built maxCurrency, not from pCurrency, so a
            // Modifiable flag sent by the client has no effect on whether the field is copied in.
            if (maxCurrency.ShortName.Modifiable)
            {
                // A null incoming value is skipped, so the field keeps the default from the
                // constructor. The Tag below is copied even when the value is null. For example,
                // Value null with Tag "x" leaves the default value and sets Tag to "x".
                if (pCurrency.ShortName.Value != null)
                    maxCurrency.ShortName.Value = pCurrency.ShortName.Value;
                maxCurrency.ShortName.Tag = pCurrency.ShortName.Tag;
            }

            if (maxCurrency.Name.Modifiable)
            {
                if (pCurrency.Name.Value != null)
                    maxCurrency.Name.Value = pCurrency.Name.Value;
                maxCurrency.Name.Tag = pCurrency.Name.Tag;
            }

            if (maxCurrency.Prefix.Modifiable)
            {
                if (pCurrency.Prefix.Value != null)
                    maxCurrency.Prefix.Value = pCurrency.Prefix.Value;
                maxCurrency.Prefix.Tag = pCurrency.Prefix.Tag;
            }

            // Date fields carry three separate parts, and each one is copied only when the client
            // sent it non-null. TimeValue and DateValue are assigned before Value, and this order
            // is kept for all three date fields.
            if (maxCurrency.CreationDate.Modifiable)
            {
                if (pCurrency.CreationDate.TimeValue != null)
                    maxCurrency.CreationDate.TimeValue = pCurrency.CreationDate.TimeValue;
                if (pCurrency.CreationDate.DateValue != null)
                    maxCurrency.CreationDate.DateValue = pCurrency.CreationDate.DateValue;
                if (pCurrency.CreationDate.Value != null)
                    maxCurrency.CreationDate.Value = pCurrency.CreationDate.Value;
                maxCurrency.CreationDate.Tag = pCurrency.CreationDate.Tag;
            }

            if (maxCurrency.LastModifyDate.Modifiable)
            {
                if (pCurrency.LastModifyDate.TimeValue != null)
                    maxCurrency.LastModifyDate.TimeValue = pCurrency.LastModifyDate.TimeValue;
                if (pCurrency.LastModifyDate.DateValue != null)
                    maxCurrency.LastModifyDate.DateValue = pCurrency.LastModifyDate.DateValue;
                if (pCurrency.LastModifyDate.Value != null)
                    maxCurrency.LastModifyDate.Value = pCurrency.LastModifyDate.Value;
                maxCurrency.LastModifyDate.Tag = pCurrency.LastModifyDate.Tag;
            }

            // Creator and ModifiedBy are copied in under the same Modifiable and non-null rules as
            // the text fields.
            if (maxCurrency.Creator.Modifiable)
            {
                if (pCurrency.Creator.Value != null)
                    maxCurrency.Creator.Value = pCurrency.Creator.Value;
                maxCurrency.Creator.Tag = pCurrency.Creator.Tag;
            }

            if (maxCurrency.ModifiedBy.Modifiable)
            {
                if (pCurrency.ModifiedBy.Value != null)
                    maxCurrency.ModifiedBy.Value = pCurrency.ModifiedBy.Value;
                maxCurrency.ModifiedBy.Tag = pCurrency.ModifiedBy.Tag;
            }

            // Unlike the other fields, CurrentRate.Value is copied with no null check, so whatever
            // the client sent is passed in whenever the field is modifiable.
            if (maxCurrency.CurrentRate.Modifiable)
            {
                maxCurrency.CurrentRate.Value = pCurrency.CurrentRate.Value;
                maxCurrency.CurrentRate.Tag = pCurrency.CurrentRate.Tag;
            }

            // The rate's effective date follows the same three-part copy as the other dates. The
            // rate and effectiveDate method parameters are passed to Update on their own,
            // alongside these object fields.
            if (maxCurrency.CurrentRateEffectiveDate.Modifiable)
            {
                if (pCurrency.CurrentRateEffectiveDate.TimeValue != null)
                    maxCurrency.CurrentRateEffectiveDate.TimeValue = pCurrency.CurrentRateEffectiveDate.TimeValue;
                if (pCurrency.CurrentRateEffectiveDate.DateValue != null)
                    maxCurrency.CurrentRateEffectiveDate.DateValue = pCurrency.CurrentRateEffectiveDate.DateValue;
                if (pCurrency.CurrentRateEffectiveDate.Value != null)
                    maxCurrency.CurrentRateEffectiveDate.Value = pCurrency.CurrentRateEffectiveDate.Value;
                maxCurrency.CurrentRateEffectiveDate.Tag = pCurrency.CurrentRateEffectiveDate.Tag;
            }

            // Requestor is the last field copied in. IsCorporateCurrency is never read from
            // pCurrency; it only flows back out after Update.
            if (maxCurrency.Requestor.Modifiable)
            {
                if (pCurrency.Requestor.Value != null)
                    maxCurrency.Requestor.Value = pCurrency.Requestor.Value;
                maxCurrency.Requestor.Tag = pCurrency.Requestor.Tag;
            }

            // If Update throws an MxException, control jumps to the catch before any copy-back, so
            // pCurrency is returned exactly as the client sent it.
            pCurAccess.Update(maxCurrency, rate, effectiveDate);

            // From here every field's value and rules are written back unconditionally, so the
            // response overwrites what the client sent. For example, a Name.Value sent as null
            // comes back holding the server's Name value.
            pCurrency.ShortName.MustBeUserOrGroupKey = maxCurrency.ShortName.MustBeUserOrGroupKey;
            pCurrency.ShortName.MustBeUserKey = maxCurrency.ShortName.MustBeUserKey;
            pCurrency.ShortName.MaximumCharacters = maxCurrency.ShortName.MaximumCharacters;
            pCurrency.ShortName.MinimumCharacters = maxCurrency.ShortName.MinimumCharacters;
            // The value is copied back even for fields that were not modifiable and so were never
            // taken from the request.
            pCurrency.ShortName.Value = maxCurrency.ShortName.Value;
            pCurrency.ShortName.Key = maxCurrency.ShortName.Key;
            pCurrency.ShortName.OptionListDefined = maxCurrency.ShortName.OptionListDefined;
            pCurrency.ShortName.OptionListExclusive = maxCurrency.ShortName.OptionListExclusive;
            pCurrency.ShortName.Mandatory = maxCurrency.ShortName.Mandatory;
            pCurrency.ShortName.OptionListId = maxCurrency.ShortName.OptionListId;
            pCurrency.ShortName.ResourceId = maxCurrency.ShortName.ResourceId;
            pCurrency.ShortName.Modifiable = maxCurrency.ShortName.Modifiable;
            pCurrency.ShortName.FieldLabel = maxCurrency.ShortName.FieldLabel;
            pCurrency.ShortName.FieldName = maxCurrency.ShortName.FieldName;
            pCurrency.ShortName.Tag = maxCurrency.ShortName.Tag;
            pCurrency.Name.MustBeUserOrGroupKey = maxCurrency.Name.MustBeUserOrGroupKey;
            pCurrency.Name.MustBeUserKey = maxCurrency.Name.MustBeUserKey;
            pCurrency.Name.MaximumCharacters = maxCurrency.Name.MaximumCharacters;
            pCurrency.Name.MinimumCharacters = maxCurrency.Name.MinimumCharacters;
            pCurrency.Name.Value = maxCurrency.Name.Value;
            pCurrency.Name.Key = maxCurrency.Name.Key;
            pCurrency.Name.OptionListDefined = maxCurrency.Name.OptionListDefined;
            pCurrency.Name.OptionListExclusive = maxCurrency.Name.OptionListExclusive;
            pCurrency.Name.Mandatory = maxCurrency.Name.Mandatory;
            pCurrency.Name.OptionListId = maxCurrency.Name.OptionListId;
            pCurrency.Name.ResourceId = maxCurrency.Name.ResourceId;
            pCurrency.Name.Modifiable = maxCurrency.Name.Modifiable;
            pCurrency.Name.FieldLabel = maxCurrency.Name.FieldLabel;
            pCurrency.Name.FieldName = maxCurrency.Name.FieldName;
            pCurrency.Name.Tag = maxCurrency.Name.Tag;
            pCurrency.Prefix.MustBeUserOrGroupKey = maxCurrency.Prefix.MustBeUserOrGroupKey;
            pCurrency.Prefix.MustBeUserKey = maxCurrency.Prefix.MustBeUserKey;
            pCurrency.Prefix.MaximumCharacters = maxCurrency.Prefix.MaximumCharacters;
            pCurrency.Prefix.MinimumCharacters = maxCurrency.Prefix.MinimumCharacters;
            pCurrency.Prefix.Value = maxCurrency.Prefix.Value;
            pCurrency.Prefix.Key = maxCurrency.Prefix.Key;
            pCurrency.Prefix.OptionListDefined = maxCurrency.Prefix.OptionListDefined;
            pCurrency.Prefix.OptionListExclusive = maxCurrency.Prefix.OptionListExclusive;
            pCurrency.Prefix.Mandatory = maxCurrency.Prefix.Mandatory;
            pCurrency.Prefix.OptionListId = maxCurrency.Prefix.OptionListId;
            pCurrency.Prefix.ResourceId = maxCurrency.Prefix.ResourceId;
            pCurrency.Prefix.Modifiable = maxCurrency.Prefix.Modifiable;
            pCurrency.Prefix.FieldLabel = maxCurrency.Prefix.FieldLabel;
            pCurrency.Prefix.FieldName = maxCurrency.Prefix.FieldName;
            pCurrency.Prefix.Tag = maxCurrency.Prefix.Tag;
            // Date fields carry NullPossible and the three date parts instead of the
            // character-limit and user-key rules that the text fields return.
            pCurrency.CreationDate.Modifiable = maxCurrency.CreationDate.Modifiable;
            pCurrency.CreationDate.NullPossible = maxCurrency.CreationDate.NullPossible;
            pCurrency.CreationDate.TimeValue = maxCurrency.CreationDate.TimeValue;
            pCurrency.CreationDate.DateValue = maxCurrency.CreationDate.DateValue;
            pCurrency.CreationDate.Value = maxCurrency.CreationDate.Value;
            // The pattern comes from the static MxDateTime.MxDateTimePattern rather than from
            // maxCurrency, so every date field in the response carries the same pattern. The same
            // applies to the other two dates.
            pCurrency.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCurrency.CreationDate.Key = maxCurrency.CreationDate.Key;
            pCurrency.CreationDate.OptionListDefined = maxCurrency.CreationDate.OptionListDefined;
            pCurrency.CreationDate.OptionListExclusive = maxCurrency.CreationDate.OptionListExclusive;
            pCurrency.CreationDate.Mandatory = maxCurrency.CreationDate.Mandatory;
            pCurrency.CreationDate.OptionListId = maxCurrency.CreationDate.OptionListId;
            pCurrency.CreationDate.ResourceId = maxCurrency.CreationDate.ResourceId;
            pCurrency.CreationDate.FieldLabel = maxCurrency.CreationDate.FieldLabel;
            pCurrency.CreationDate.FieldName = maxCurrency.CreationDate.FieldName;
            pCurrency.CreationDate.Tag = maxCurrency.CreationDate.Tag;
            pCurrency.LastModifyDate.Modifiable = maxCurrency.LastModifyDate.Modifiable;
            pCurrency.LastModifyDate.NullPossible = maxCurrency.LastModifyDate.NullPossible;
            pCurrency.LastModifyDate.TimeValue = maxCurrency.LastModifyDate.TimeValue;
            pCurrency.LastModifyDate.DateValue = maxCurrency.LastModifyDate.DateValue;
            pCurrency.LastModifyDate.Value = maxCurrency.LastModifyDate.Value;
            pCurrency.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCurrency.LastModifyDate.Key = maxCurrency.LastModifyDate.Key;
            pCurrency.LastModifyDate.OptionListDefined = maxCurrency.LastModifyDate.OptionListDefined;
            pCurrency.LastModifyDate.OptionListExclusive = maxCurrency.LastModifyDate.OptionListExclusive;
            pCurrency.LastModifyDate.Mandatory = maxCurrency.LastModifyDate.Mandatory;
            pCurrency.LastModifyDate.OptionListId = maxCurrency.LastModifyDate.OptionListId;
            pCurrency.LastModifyDate.ResourceId = maxCurrency.LastModifyDate.ResourceId;
            pCurrency.LastModifyDate.FieldLabel = maxCurrency.LastModifyDate.FieldLabel;
            pCurrency.LastModifyDate.FieldName = maxCurrency.LastModifyDate.FieldName;
            pCurrency.LastModifyDate.Tag = maxCurrency.LastModifyDate.Tag;
            pCurrency.Creator.MustBeUserOrGroupKey = maxCurrency.Creator.MustBeUserOrGroupKey;
            pCurrency.Creator.MustBeUserKey = maxCurrency.Creator.MustBeUserKey;
            pCurrency.Creator.MaximumCharacters = maxCurrency.Creator.MaximumCharacters;
            pCurrency.Creator.MinimumCharacters = maxCurrency.Creator.MinimumCharacters;
            pCurrency.Creator.Value = maxCurrency.Creator.Value;
            pCurrency.Creator.Key = maxCurrency.Creator.Key;
            pCurrency.Creator.OptionListDefined = maxCurrency.Creator.OptionListDefined;
            pCurrency.Creator.OptionListExclusive = maxCurrency.Creator.OptionListExclusive;
            pCurrency.Creator.Mandatory = maxCurrency.Creator.Mandatory;
            pCurrency.Creator.OptionListId = maxCurrency.Creator.OptionListId;
            pCurrency.Creator.ResourceId = maxCurrency.Creator.ResourceId;
            pCurrency.Creator.Modifiable = maxCurrency.Creator.Modifiable;
            pCurrency.Creator.FieldLabel = maxCurrency.Creator.FieldLabel;
            pCurrency.Creator.FieldName = maxCurrency.Creator.FieldName;
            pCurrency.Creator.Tag = maxCurrency.Creator.Tag;
            pCurrency.ModifiedBy.MustBeUserOrGroupKey = maxCurrency.ModifiedBy.MustBeUserOrGroupKey;
            pCurrency.ModifiedBy.MustBeUserKey = maxCurrency.ModifiedBy.MustBeUserKey;
            pCurrency.ModifiedBy.MaximumCharacters = maxCurrency.ModifiedBy.MaximumCharacters;
            pCurrency.ModifiedBy.MinimumCharacters = maxCurrency.ModifiedBy.MinimumCharacters;
            pCurrency.ModifiedBy.Value = maxCurrency.ModifiedBy.Value;
            pCurrency.ModifiedBy.Key = maxCurrency.ModifiedBy.Key;
            pCurrency.ModifiedBy.OptionListDefined = maxCurrency.ModifiedBy.OptionListDefined;
            pCurrency.ModifiedBy.OptionListExclusive = maxCurrency.ModifiedBy.OptionListExclusive;
            pCurrency.ModifiedBy.Mandatory = maxCurrency.ModifiedBy.Mandatory;
            pCurrency.ModifiedBy.OptionListId = maxCurrency.ModifiedBy.OptionListId;
            pCurrency.ModifiedBy.ResourceId = maxCurrency.ModifiedBy.ResourceId;
            pCurrency.ModifiedBy.Modifiable = maxCurrency.ModifiedBy.Modifiable;
            pCurrency.ModifiedBy.FieldLabel = maxCurrency.ModifiedBy.FieldLabel;
            pCurrency.ModifiedBy.FieldName = maxCurrency.ModifiedBy.FieldName;
            pCurrency.ModifiedBy.Tag = maxCurrency.ModifiedBy.Tag;
            // The numeric rate returns DecimalPlaces and its MaximumValue and MinimumValue range
            // in place of character limits, so the client can validate later input against the
            // server's rules.
            pCurrency.CurrentRate.Modifiable = maxCurrency.CurrentRate.Modifiable;
            pCurrency.CurrentRate.DecimalPlaces = maxCurrency.CurrentRate.DecimalPlaces;
            pCurrency.CurrentRate.MaximumValue = maxCurrency.CurrentRate.MaximumValue;
            pCurrency.CurrentRate.MinimumValue = maxCurrency.CurrentRate.MinimumValue;
            pCurrency.CurrentRate.Value = maxCurrency.CurrentRate.Value;
            pCurrency.CurrentRate.Key = maxCurrency.CurrentRate.Key;
            pCurrency.CurrentRate.OptionListDefined = maxCurrency.CurrentRate.OptionListDefined;
            pCurrency.CurrentRate.OptionListExclusive = maxCurrency.CurrentRate.OptionListExclusive;
            pCurrency.CurrentRate.Mandatory = maxCurrency.CurrentRate.Mandatory;
            pCurrency.CurrentRate.OptionListId = maxCurrency.CurrentRate.OptionListId;
            pCurrency.CurrentRate.ResourceId = maxCurrency.CurrentRate.ResourceId;
            pCurrency.CurrentRate.FieldLabel = maxCurrency.CurrentRate.FieldLabel;
            pCurrency.CurrentRate.FieldName = maxCurrency.CurrentRate.FieldName;
            pCurrency.CurrentRate.Tag = maxCurrency.CurrentRate.Tag;
            // The same properties as the other dates are copied, but Modifiable is set further
            // down the list. The order of these independent assignments does not change the
            // result.
            pCurrency.CurrentRateEffectiveDate.NullPossible = maxCurrency.CurrentRateEffectiveDate.NullPossible;
            pCurrency.CurrentRateEffectiveDate.TimeValue = maxCurrency.CurrentRateEffectiveDate.TimeValue;
            pCurrency.CurrentRateEffectiveDate.DateValue = maxCurrency.CurrentRateEffectiveDate.DateValue;
            pCurrency.CurrentRateEffectiveDate.Value = maxCurrency.CurrentRateEffectiveDate.Value;
            pCurrency.CurrentRateEffectiveDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCurrency.CurrentRateEffectiveDate.Key = maxCurrency.CurrentRateEffectiveDate.Key;
            pCurrency.CurrentRateEffectiveDate.OptionListDefined = maxCurrency.CurrentRateEffectiveDate.OptionListDefined;
            pCurrency.CurrentRateEffectiveDate.OptionListExclusive = maxCurrency.CurrentRateEffectiveDate.OptionListExclusive;
            pCurrency.CurrentRateEffectiveDate.Mandatory = maxCurrency.CurrentRateEffectiveDate.Mandatory;
            pCurrency.CurrentRateEffectiveDate.OptionListId = maxCurrency.CurrentRateEffectiveDate.OptionListId;
            pCurrency.CurrentRateEffectiveDate.ResourceId = maxCurrency.CurrentRateEffectiveDate.ResourceId;
            pCurrency.CurrentRateEffectiveDate.Modifiable = maxCurrency.CurrentRateEffectiveDate.Modifiable;
            pCurrency.CurrentRateEffectiveDate.FieldLabel = maxCurrency.CurrentRateEffectiveDate.FieldLabel;
            pCurrency.CurrentRateEffectiveDate.FieldName = maxCurrency.CurrentRateEffectiveDate.FieldName;
            pCurrency.CurrentRateEffectiveDate.Tag = maxCurrency.CurrentRateEffectiveDate.Tag;
            pCurrency.Requestor.MustBeUserOrGroupKey = maxCurrency.Requestor.MustBeUserOrGroupKey;
            pCurrency.Requestor.MustBeUserKey = maxCurrency.Requestor.MustBeUserKey;
            pCurrency.Requestor.MaximumCharacters = maxCurrency.Requestor.MaximumCharacters;
            pCurrency.Requestor.MinimumCharacters = maxCurrency.Requestor.MinimumCharacters;
            pCurrency.Requestor.Value = maxCurrency.Requestor.Value;
            pCurrency.Requestor.Key = maxCurrency.Requestor.Key;
            pCurrency.Requestor.OptionListDefined = maxCurrency.Requestor.OptionListDefined;
            pCurrency.Requestor.OptionListExclusive = maxCurrency.Requestor.OptionListExclusive;
            pCurrency.Requestor.Mandatory = maxCurrency.Requestor.Mandatory;
            pCurrency.Requestor.OptionListId = maxCurrency.Requestor.OptionListId;
            pCurrency.Requestor.ResourceId = maxCurrency.Requestor.ResourceId;
            pCurrency.Requestor.Modifiable = maxCurrency.Requestor.Modifiable;
            pCurrency.Requestor.FieldLabel = maxCurrency.Requestor.FieldLabel;
            pCurrency.Requestor.FieldName = maxCurrency.Requestor.FieldName;
            pCurrency.Requestor.Tag = maxCurrency.Requestor.Tag;
            // This flag is only copied out; it was never taken from the request.
            pCurrency.IsCorporateCurrency = maxCurrency.IsCorporateCurrency;
            // The key is copied last, so the caller gets the key held by maxCurrency after Update,
            // which may differ from the one it sent, for example when it sent none.
            pCurrency.Key = maxCurrency.Key;
        }
        catch (MxException x)
        {
            // The result is false only for MxException; the detail and message are copied into a
            // new ErrorMessage for the SOAP response.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }

        return result;
    }
    #endregion

    #region Address Book Master
    /// <summary>
    /// A thin wrapper: it asks the address book master to clear its customization strings for the
    /// given login, and reports failure with the same bool and ErrorMessage pattern as the currency
    /// update.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterClearCustomizationStrs(string loginString, out ErrorMessage errMsg)
    {
        // The result starts true and errMsg starts null, so a call that throws nothing reports
        // success with no message.
        bool result = true;
        errMsg = null;

        try
        {
            AddressBookMaster MxAddBkMaster = GetAddressBookMaster();
            // No value comes back from this call; success here means only that no MxException was
            // thrown.
            MxAddBkMaster.ClearCustomizationStrs(loginString);
        }
        catch (MxException x)
        {
            // The exception's message and detail go back to the caller through errMsg. Any
            // exception that is not an MxException propagates out of the web method instead.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }

        return result;
    }
    #endregion
}
