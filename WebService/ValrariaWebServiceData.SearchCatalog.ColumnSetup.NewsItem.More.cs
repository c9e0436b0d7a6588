/*
 * Exposes five address-book operations as SOAP web methods on the partial ValrariaWebServiceData
 * service: deleting a search catalog entry, reading a currency prefix, reading the campaign column
 * setup list, converting an amount to the corporate currency, and counting visible entries in a
 * favorite list. Every method follows the same path: get the AddressBookMaster, create an access
 * object for the caller's login string, set PopulateFieldLabels to false, then make one call on
 * it. The bool return tells whether that call succeeded. On an MxException the method returns
 * false and fills errMsg from the exception. Other exception types are not caught and propagate to
 * the web service runtime.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Deletes the search catalog record identified by sKey, acting under sLoginString, and reports
    /// the outcome through the return value and errMsg instead of throwing.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
    {
        // Starts as true so that reaching the end of the try block without an MxException means
        // success; only the catch block sets it to false.
        bool success = true;
        // An out parameter must be assigned on every path, so a successful call returns a null
        // errMsg.
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            SearchCatalogAccess searchcatalogaccess = addressbookMaster.CreateSearchCatalogAccess(sLoginString);
            searchcatalogaccess.PopulateFieldLabels = false;
            // Delete returns nothing here, so the only result the caller sees is success or an
            // MxException turned into errMsg.
            searchcatalogaccess.Delete(sKey);
        }
        catch (MxException mxexception)
        {
            // Turns the MxException into a serializable ErrorMessage that carries both its
            // ErrorDetail and its ErrorMessage, so a SOAP client gets false plus a description
            // instead of a fault.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexception.ErrorDetail;
            errMsg.Message = mxexception.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Reads the currency prefix for sCurrencyKey. ReturnValue is ref, so it keeps whatever value
    /// the caller sent unless ReadCurrencyPrefix returns normally.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            ColumnSetupAccess columnSetupAccess = addressbookMaster.CreateColumnSetupAccess(sLoginString);
            columnSetupAccess.PopulateFieldLabels = false;
            // Assigned only after the call returns, so an MxException thrown inside
            // ReadCurrencyPrefix leaves ReturnValue unchanged.
            ReturnValue = columnSetupAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException mxexception)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexception.ErrorDetail;
            errMsg.Message = mxexception.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Reads the campaign column setups and copies each one, field by field, into a new ColumnSetup
    /// array for the SOAP response instead of returning the access layer's list.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessReadCampaignColumnSetupList(string sLoginString, ref ColumnSetup[] ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            ColumnSetupAccess columnSetupAccess = addressbookMaster.CreateColumnSetupAccess(sLoginString);
            columnSetupAccess.PopulateFieldLabels = false;
            // The list comes from the access object created just above, so it reflects what that
            // login string is allowed to read.
            ColumnSetupList columnsetuplist = columnSetupAccess.ReadCampaignColumnSetupList();
            // The array is sized from Count before copying. An empty list yields a zero-length
            // array and success stays true. If an MxException arises during the loop, ReturnValue
            // already holds this partly filled array when false is returned.
            ReturnValue = new ColumnSetup[columnsetuplist.Count];
            for (int i = 0; i < columnsetuplist.Count; i++)
            {
                // The assignments below write into Name, ObjectType, LastModifyDate, Owner,
                // ReadAccess and ColumnSetupId of this new instance. A null sub-member would raise
                // a NullReferenceException, which the MxException handler does not catch.
                ReturnValue[i] = new ColumnSetup();
                // Name, Owner and ReadAccess are copied with the same set of members: the
                // user/group key flags, character limits, value, key, option-list settings,
                // mandatory and modifiable flags, resource id, field label, field name and tag.
                ReturnValue[i].Name.MustBeUserOrGroupKey = columnsetuplist[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = columnsetuplist[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = columnsetuplist[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = columnsetuplist[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = columnsetuplist[i].Name.Value;
                ReturnValue[i].Name.Key = columnsetuplist[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = columnsetuplist[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = columnsetuplist[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = columnsetuplist[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = columnsetuplist[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = columnsetuplist[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = columnsetuplist[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = columnsetuplist[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = columnsetuplist[i].Name.FieldName;
                ReturnValue[i].Name.Tag = columnsetuplist[i].Name.Tag;
                // ObjectType and ColumnSetupId carry MaximumValue and MinimumValue rather than
                // character limits and have no user/group key flags, so they are copied with a
                // different member set.
                ReturnValue[i].ObjectType.Value = columnsetuplist[i].ObjectType.Value;
                ReturnValue[i].ObjectType.MaximumValue = columnsetuplist[i].ObjectType.MaximumValue;
                ReturnValue[i].ObjectType.MinimumValue = columnsetuplist[i].ObjectType.MinimumValue;
                ReturnValue[i].ObjectType.Key = columnsetuplist[i].ObjectType.Key;
                ReturnValue[i].ObjectType.OptionListDefined = columnsetuplist[i].ObjectType.OptionListDefined;
                ReturnValue[i].ObjectType.OptionListExclusive = columnsetuplist[i].ObjectType.OptionListExclusive;
                ReturnValue[i].ObjectType.Mandatory = columnsetuplist[i].ObjectType.Mandatory;
                ReturnValue[i].ObjectType.OptionListId = columnsetuplist[i].ObjectType.OptionListId;
                ReturnValue[i].ObjectType.ResourceId = columnsetuplist[i].ObjectType.ResourceId;
                ReturnValue[i].ObjectType.Modifiable = columnsetuplist[i].ObjectType.Modifiable;
                ReturnValue[i].ObjectType.FieldLabel = columnsetuplist[i].ObjectType.FieldLabel;
                ReturnValue[i].ObjectType.FieldName = columnsetuplist[i].ObjectType.FieldName;
                ReturnValue[i].ObjectType.Tag = columnsetuplist[i].ObjectType.Tag;
                // LastModifyDate copies NullPossible, TimeValue, DateValue and Value as well as
                // the metadata shared with the other fields.
                ReturnValue[i].LastModifyDate.NullPossible = columnsetuplist[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = columnsetuplist[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = columnsetuplist[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = columnsetuplist[i].LastModifyDate.Value;
                // This member is not copied from the source item. Every element gets the same
                // MxDateTimePattern, read from the static MxDateTime.MxDateTimePattern at copy
                // time.
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = columnsetuplist[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = columnsetuplist[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = columnsetuplist[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = columnsetuplist[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = columnsetuplist[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = columnsetuplist[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = columnsetuplist[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = columnsetuplist[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = columnsetuplist[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = columnsetuplist[i].LastModifyDate.Tag;
                ReturnValue[i].Owner.MustBeUserOrGroupKey = columnsetuplist[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = columnsetuplist[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = columnsetuplist[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = columnsetuplist[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = columnsetuplist[i].Owner.Value;
                ReturnValue[i].Owner.Key = columnsetuplist[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = columnsetuplist[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = columnsetuplist[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = columnsetuplist[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = columnsetuplist[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = columnsetuplist[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = columnsetuplist[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = columnsetuplist[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = columnsetuplist[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = columnsetuplist[i].Owner.Tag;
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = columnsetuplist[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = columnsetuplist[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = columnsetuplist[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = columnsetuplist[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = columnsetuplist[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = columnsetuplist[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = columnsetuplist[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = columnsetuplist[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = columnsetuplist[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = columnsetuplist[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = columnsetuplist[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = columnsetuplist[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = columnsetuplist[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = columnsetuplist[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = columnsetuplist[i].ReadAccess.Tag;
                ReturnValue[i].ColumnSetupId.Value = columnsetuplist[i].ColumnSetupId.Value;
                ReturnValue[i].ColumnSetupId.MaximumValue = columnsetuplist[i].ColumnSetupId.MaximumValue;
                ReturnValue[i].ColumnSetupId.MinimumValue = columnsetuplist[i].ColumnSetupId.MinimumValue;
                ReturnValue[i].ColumnSetupId.Key = columnsetuplist[i].ColumnSetupId.Key;
                ReturnValue[i].ColumnSetupId.OptionListDefined = columnsetuplist[i].ColumnSetupId.OptionListDefined;
                ReturnValue[i].ColumnSetupId.OptionListExclusive = columnsetuplist[i].ColumnSetupId.OptionListExclusive;
                ReturnValue[i].ColumnSetupId.Mandatory = columnsetuplist[i].ColumnSetupId.Mandatory;
                ReturnValue[i].ColumnSetupId.OptionListId = columnsetuplist[i].ColumnSetupId.OptionListId;
                ReturnValue[i].ColumnSetupId.ResourceId = columnsetuplist[i].ColumnSetupId.ResourceId;
                ReturnValue[i].ColumnSetupId.Modifiable = columnsetuplist[i].ColumnSetupId.Modifiable;
                ReturnValue[i].ColumnSetupId.FieldLabel = columnsetuplist[i].ColumnSetupId.FieldLabel;
                ReturnValue[i].ColumnSetupId.FieldName = columnsetuplist[i].ColumnSetupId.FieldName;
                ReturnValue[i].ColumnSetupId.Tag = columnsetuplist[i].ColumnSetupId.Tag;
                // DisplayValue and Key belong to the column setup itself rather than to one of its
                // fields, and they are copied last.
                ReturnValue[i].DisplayValue = columnsetuplist[i].DisplayValue;
                ReturnValue[i].Key = columnsetuplist[i].Key;
            }
        }
        catch (MxException mxexception)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexception.ErrorDetail;
            errMsg.Message = mxexception.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Converts dAmount in the currency sCurrencyKey to the corporate currency as of
    /// sEffectiveDateTime. The date is passed on as a string, unparsed, for the access layer to
    /// interpret.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            NewsItemAccess newsItemAccess = addressbookMaster.CreateNewsItemAccess(sLoginString);
            newsItemAccess.PopulateFieldLabels = false;
            // The converted amount is written to the ref ReturnValue only if the calculation
            // returns. On an MxException the caller's original value stays, and only the false
            // result tells the two cases apart.
            ReturnValue = newsItemAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException mxexception)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexception.ErrorDetail;
            errMsg.Message = mxexception.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns, through ReturnValue, how many address book entries in the favorite list
    /// sFavoriteListKey GetNumberOfVisibleAbEntries reports for this login.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessGetNumberOfVisibleAbEntries(string sLoginString, string sFavoriteListKey, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            FavoriteListAccess flaccess = addressbookMaster.CreateFavoriteListAccess(sLoginString);
            flaccess.PopulateFieldLabels = false;
            // A count of zero is a valid successful result and is distinct from failure, which is
            // signalled only by the false return and errMsg.
            ReturnValue = flaccess.GetNumberOfVisibleAbEntries(sFavoriteListKey);
        }
        catch (MxException mxexception)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexception.ErrorDetail;
            errMsg.Message = mxexception.ErrorMessage;
        }
        return success;
    }
}
