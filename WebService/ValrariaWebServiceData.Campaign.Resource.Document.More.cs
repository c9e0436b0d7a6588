/*
 * Exposes four web methods that each build an access object from the address book master for the
 * caller's login string, turn off its PopulateFieldLabels flag, make one query and pass results
 * back through ref parameters. Each method returns true on success. An MxException raised while
 * creating the access object or querying is caught and turned into an ErrorMessage carrying its
 * detail and message, and the method returns false. Other exception types are not caught here.
 * Both group-list methods copy the returned GroupList into a new Group array, field by field,
 * because the web method's result is that array.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the logged-in user's key in ReturnValue; the bool result and errMsg report whether
    /// the call succeeded.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessGetLoggedInUserKey
    (
        string sLoginString,
        ref String ReturnValue,
        out ErrorMessage errMsg
    )
    {
        // Starts as success; only the MxException handler sets it to false, so any path that
        // finishes the try block reports true.
        bool bRet = true;
        // An out parameter must be assigned on every path, and null here means no error for the
        // caller to read.
        errMsg = null;

        try
        {
            AddressBookMaster abmMaster = GetAddressBookMaster();
            // The access object is bound to the caller's login string; if creating it throws an
            // MxException, the handler below reports it like any query failure.
            CampaignAccess campaignAccess = abmMaster.CreateCampaignAccess(sLoginString);
            // Set before the query so the query runs with field labels turned off.
            campaignAccess.PopulateFieldLabels = false;

            // ReturnValue is assigned only if the call completes; if it throws, the caller gets
            // back the value it passed in.
            ReturnValue = campaignAccess.GetLoggedInUserKey();

        }
        catch (MxException mxe)
        {
            // Only MxException is converted into an error result; its ErrorDetail and ErrorMessage
            // are copied into the new ErrorMessage.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        // The bool result tells callers whether to read the ref results or errMsg.
        return bRet;
    }

    /// <summary>
    /// Returns the logged-in user's groups as seen through resource access, as a Group array in
    /// ReturnValue.
    /// </summary>
    [WebMethod]
    public bool ResourceAccessGetGroupListForLoggedInUser
    (
        string sLoginString,
        ref Group[] ReturnValue,
        out ErrorMessage errMsg
    )
    {
        // Same success flag and error pattern as the other methods, so clients can treat every
        // method alike.
        bool bRet = true;
        errMsg = null;

        try
        {
            AddressBookMaster abmMaster = GetAddressBookMaster();
            // Resource access is created for the same login string that is passed again to the
            // query below.
            ResourceAccess resourceAccess = abmMaster.CreateResourceAccess(sLoginString);
            resourceAccess.PopulateFieldLabels = false;

            // The login string is passed again here, as well as when the access object was
            // created.
            GroupList GetGroupListForLoggedInUser_retList = resourceAccess.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized to the list count, so an empty list gives a zero-length array,
            // not null. If the query throws, ReturnValue is left as the caller sent it.
            ReturnValue = new Group[GetGroupListForLoggedInUser_retList.Count];
            for (int i = 0; i < GetGroupListForLoggedInUser_retList.Count; ++i)
            {
                // Each element is a new Group, so no object from the returned list is placed in
                // the array.
                ReturnValue[i] = new Group();
                // Each of InternalGroupId, Name and Id gets the same fifteen members copied: key
                // rules, length limits, value, key, option-list settings, mandatory and modifiable
                // flags, resource id, label, name and tag. For a list of two groups that is 2 × (3
                // × 15 + 1) = 92 assignments.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = GetGroupListForLoggedInUser_retList[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = GetGroupListForLoggedInUser_retList[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = GetGroupListForLoggedInUser_retList[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = GetGroupListForLoggedInUser_retList[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = GetGroupListForLoggedInUser_retList[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = GetGroupListForLoggedInUser_retList[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = GetGroupListForLoggedInUser_retList[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = GetGroupListForLoggedInUser_retList[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = GetGroupListForLoggedInUser_retList[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = GetGroupListForLoggedInUser_retList[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = GetGroupListForLoggedInUser_retList[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = GetGroupListForLoggedInUser_retList[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = GetGroupListForLoggedInUser_retList[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = GetGroupListForLoggedInUser_retList[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = GetGroupListForLoggedInUser_retList[i].InternalGroupId.Tag;
                // Same fifteen-member copy for the Name field, in the same order as
                // InternalGroupId.
                ReturnValue[i].Name.MustBeUserOrGroupKey = GetGroupListForLoggedInUser_retList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = GetGroupListForLoggedInUser_retList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = GetGroupListForLoggedInUser_retList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = GetGroupListForLoggedInUser_retList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = GetGroupListForLoggedInUser_retList[i].Name.Value;
                ReturnValue[i].Name.Key = GetGroupListForLoggedInUser_retList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = GetGroupListForLoggedInUser_retList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = GetGroupListForLoggedInUser_retList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = GetGroupListForLoggedInUser_retList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = GetGroupListForLoggedInUser_retList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = GetGroupListForLoggedInUser_retList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = GetGroupListForLoggedInUser_retList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = GetGroupListForLoggedInUser_retList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = GetGroupListForLoggedInUser_retList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = GetGroupListForLoggedInUser_retList[i].Name.Tag;
                // Same fifteen-member copy for the Id field.
                ReturnValue[i].Id.MustBeUserOrGroupKey = GetGroupListForLoggedInUser_retList[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = GetGroupListForLoggedInUser_retList[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = GetGroupListForLoggedInUser_retList[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = GetGroupListForLoggedInUser_retList[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = GetGroupListForLoggedInUser_retList[i].Id.Value;
                ReturnValue[i].Id.Key = GetGroupListForLoggedInUser_retList[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = GetGroupListForLoggedInUser_retList[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = GetGroupListForLoggedInUser_retList[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = GetGroupListForLoggedInUser_retList[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = GetGroupListForLoggedInUser_retList[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = GetGroupListForLoggedInUser_retList[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = GetGroupListForLoggedInUser_retList[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = GetGroupListForLoggedInUser_retList[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = GetGroupListForLoggedInUser_retList[i].Id.FieldName;
                ReturnValue[i].Id.Tag = GetGroupListForLoggedInUser_retList[i].Id.Tag;
                // The group's own Key is copied last, after its three field objects.
                ReturnValue[i].Key = GetGroupListForLoggedInUser_retList[i].Key;
            }


        }
        catch (MxException mxe)
        {
            // On failure ReturnValue may already have been replaced by the new array, so callers
            // should check the result before reading it.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        // True means ReturnValue holds one Group per list entry, in list order.
        return bRet;
    }

    /// <summary>
    /// Fetches a document's text, text type and date by key. All three are ref parameters passed
    /// straight through, so whatever GetText writes is what the caller receives.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessGetText
    (
        string sLoginString,
        string sKey,
        ref String sText,
        ref String sTextType,
        ref string sDate,
        out ErrorMessage errMsg
    )
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            AddressBookMaster abmMaster = GetAddressBookMaster();
            // Document access is bound to the caller's login; sKey selects the document.
            DocumentAccess daObject = abmMaster.CreateDocumentAccess(sLoginString);
            // As in the other methods, field labels are turned off before the query.
            daObject.PopulateFieldLabels = false;

            // GetText fills the three ref values itself; this method does no conversion, so the
            // date comes back as the string GetText produced.
            daObject.GetText(sKey, ref sText, ref sTextType, ref sDate);

        }
        catch (MxException mxe)
        {
            // If GetText throws after writing some of the ref values, those writes stay visible to
            // the caller alongside the error.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        // The caller reads sText, sTextType and sDate only when this is true.
        return bRet;
    }

    /// <summary>
    /// Returns the logged-in user's groups through currency access. The body matches the resource
    /// version except for the access object used, so a change to the Group copy should be made in
    /// both.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessGetGroupListForLoggedInUser
    (
        string sLoginString,
        ref Group[] ReturnValue,
        out ErrorMessage errMsg
    )
    {
        // Success by default; only the handler below changes it.
        bool bRet = true;
        errMsg = null;

        try
        {
            AddressBookMaster abmMaster = GetAddressBookMaster();
            // Currency access is created from the same login string that the query receives again.
            CurrencyAccess currencyAccess = abmMaster.CreateCurrencyAccess(sLoginString);
            currencyAccess.PopulateFieldLabels = false;

            // As in the resource version, the login string is passed both to create the access
            // object and to the query.
            GroupList GetGroupListForLoggedInUser_retList = currencyAccess.GetGroupListForLoggedInUser(sLoginString);
            // A zero-count list gives an empty array; a query failure leaves ReturnValue
            // unchanged.
            ReturnValue = new Group[GetGroupListForLoggedInUser_retList.Count];
            for (int i = 0; i < GetGroupListForLoggedInUser_retList.Count; ++i)
            {
                // A fresh Group per entry, filled from the matching list entry at the same index.
                ReturnValue[i] = new Group();
                // Fifteen members of InternalGroupId are copied one by one, in the same order as
                // the resource version.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = GetGroupListForLoggedInUser_retList[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = GetGroupListForLoggedInUser_retList[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = GetGroupListForLoggedInUser_retList[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = GetGroupListForLoggedInUser_retList[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = GetGroupListForLoggedInUser_retList[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = GetGroupListForLoggedInUser_retList[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = GetGroupListForLoggedInUser_retList[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = GetGroupListForLoggedInUser_retList[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = GetGroupListForLoggedInUser_retList[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = GetGroupListForLoggedInUser_retList[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = GetGroupListForLoggedInUser_retList[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = GetGroupListForLoggedInUser_retList[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = GetGroupListForLoggedInUser_retList[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = GetGroupListForLoggedInUser_retList[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = GetGroupListForLoggedInUser_retList[i].InternalGroupId.Tag;
                // Fifteen members of Name are copied in the same order.
                ReturnValue[i].Name.MustBeUserOrGroupKey = GetGroupListForLoggedInUser_retList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = GetGroupListForLoggedInUser_retList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = GetGroupListForLoggedInUser_retList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = GetGroupListForLoggedInUser_retList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = GetGroupListForLoggedInUser_retList[i].Name.Value;
                ReturnValue[i].Name.Key = GetGroupListForLoggedInUser_retList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = GetGroupListForLoggedInUser_retList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = GetGroupListForLoggedInUser_retList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = GetGroupListForLoggedInUser_retList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = GetGroupListForLoggedInUser_retList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = GetGroupListForLoggedInUser_retList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = GetGroupListForLoggedInUser_retList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = GetGroupListForLoggedInUser_retList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = GetGroupListForLoggedInUser_retList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = GetGroupListForLoggedInUser_retList[i].Name.Tag;
                // Fifteen members of Id are copied in the same order.
                ReturnValue[i].Id.MustBeUserOrGroupKey = GetGroupListForLoggedInUser_retList[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = GetGroupListForLoggedInUser_retList[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = GetGroupListForLoggedInUser_retList[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = GetGroupListForLoggedInUser_retList[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = GetGroupListForLoggedInUser_retList[i].Id.Value;
                ReturnValue[i].Id.Key = GetGroupListForLoggedInUser_retList[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = GetGroupListForLoggedInUser_retList[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = GetGroupListForLoggedInUser_retList[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = GetGroupListForLoggedInUser_retList[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = GetGroupListForLoggedInUser_retList[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = GetGroupListForLoggedInUser_retList[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = GetGroupListForLoggedInUser_retList[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = GetGroupListForLoggedInUser_retList[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = GetGroupListForLoggedInUser_retList[i].Id.FieldName;
                ReturnValue[i].Id.Tag = GetGroupListForLoggedInUser_retList[i].Id.Tag;
                // The group's Key completes the 46 assignments per element.
                ReturnValue[i].Key = GetGroupListForLoggedInUser_retList[i].Key;
            }


        }
        catch (MxException mxe)
        {
            // The MxException's detail and message become the returned ErrorMessage; the exception
            // itself is not rethrown.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        // False only when an MxException was caught above.
        return bRet;
    }
}
